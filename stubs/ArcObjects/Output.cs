// Stand-in for ArcObjects (ESRI.ArcGIS.Output and the ESRI.ArcGIS root namespace): the files import these
// namespaces but call nothing in them.
namespace ESRI.ArcGIS.Output
{
    internal static class OutputNamespace { }
}

namespace ESRI.ArcGIS
{
    internal static class RootNamespace { }
}
