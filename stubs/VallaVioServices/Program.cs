// Stand-in for the web services VallaVio calls (landmaps, tile server, licence): hosts them on 127.0.0.1 until stopped.
using System;
using System.Threading;

namespace VallaVioServices
{
    static class Program
    {
        static void Main(string[] args)
        {
            StandIn standIn = StandIn.Start(args.Length > 0 ? int.Parse(args[0]) : 8731);
            Console.WriteLine("VallaVio services stand-in at " + standIn.Root + " (user demo, password demo)");
            Console.WriteLine("Point the client at it with MIRAVIA_SERVICES_ROOT=" + standIn.Root);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
