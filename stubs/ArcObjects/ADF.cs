// Stand-in for ArcObjects (ESRI.ArcGIS.ADF, ESRI.ArcGIS.ADF.CATIDs): component category registration. There is
// no COM category registry here, so registering and unregistering have nothing to do.
namespace ESRI.ArcGIS.ADF
{
    /// <summary>Marks the namespace; the files import it but call nothing in it.</summary>
    internal static class AdfNamespace { }
}

namespace ESRI.ArcGIS.ADF.CATIDs
{
    public static class MxCommands
    {
        public static void Register(string regKey) { }
        public static void Unregister(string regKey) { }
    }

    public static class MxCommandBars
    {
        public static void Register(string regKey) { }
        public static void Unregister(string regKey) { }
    }

    public static class EditTasks
    {
        public static void Register(string regKey) { }
        public static void Unregister(string regKey) { }
    }

    public static class EditorExtensions
    {
        public static void Register(string regKey) { }
        public static void Unregister(string regKey) { }
    }
}
