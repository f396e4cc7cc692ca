// Stand-in for ArcObjects (ESRI.ArcGIS.esriSystem): cloning and UIDs as the MiraVia tools use them.
using System;
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.esriSystem
{
    public interface IClone
    {
        IClone Clone();
    }

    /// <summary>A class or interface id: a GUID string in braces or a ProgId, and a subtype.</summary>
    [ComImport, Guid("5A1E4C0B-2F6B-4D57-9D4B-3E7C1C2A0100"), CoClass(typeof(UIDClass))]
    public interface UID
    {
        object Value { get; set; }
        int SubType { get; set; }
    }

    /// <summary>
    /// Raises a host event the way ArcMap does for its add-ins: each handler in turn, an exception in one
    /// being reported (on standard error) without stopping the others or the host.
    /// </summary>
    internal static class HostEvents
    {
        public static void Raise(Delegate handlers, params object[] args)
        {
            if (handlers == null) return;
            foreach (Delegate d in handlers.GetInvocationList())
            {
                try { d.DynamicInvoke(args); }
                catch (System.Reflection.TargetInvocationException e) { Console.Error.WriteLine("Add-in event handler failed: " + e.InnerException); }
            }
        }
    }

    public class UIDClass : UID
    {
        public object Value { get; set; }
        public int SubType { get; set; }
    }
}
