// Stand-in for the MiraVia online tool service (ToolService1.asmx): serves the sections of one shapefile on 127.0.0.1.
using System;
using System.Threading;

namespace ToolServiceStandIn
{
    /// <summary>
    /// Starts ToolService for the given shapefile and port, default 8085, then blocks forever.
    /// </summary>
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: mono ToolService.exe <sections.shp> [port]");
                return 1;
            }
            int port = args.Length > 1 ? int.Parse(args[1]) : 8085;
            ToolService.Start(args[0], port);
            Console.WriteLine("Tool service stand-in at http://127.0.0.1:" + port + "/ToolService1.asmx");
            Console.WriteLine("Point the client at it with MIRAVIA_TOOLSERVICE_ROOT=http://127.0.0.1:" + port + "/");
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
