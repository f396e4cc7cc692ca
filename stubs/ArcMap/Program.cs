// Stand-in for the ArcMap application window: its start. The command line names the shapefiles to open as layers.
using System;
using System.Windows.Forms;

namespace ArcMap
{
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            // An add-in's error is reported and the window goes on, as ArcMap does.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.ThreadException += (s, e) => Console.Error.WriteLine(e.Exception);
            Application.EnableVisualStyles();
            Application.Run(new ArcMapWindow(args));
        }
    }
}
