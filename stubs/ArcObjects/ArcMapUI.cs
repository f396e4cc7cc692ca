// Stand-in for ArcObjects (ESRI.ArcGIS.ArcMapUI): the ArcMap document and its events.
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Framework;

namespace ESRI.ArcGIS.ArcMapUI
{
    public interface IMxDocument
    {
        IActiveView ActiveView { get; }
        IMap FocusMap { get; }
    }

    public delegate void IDocumentEvents_NewDocumentEventHandler();
    public delegate void IDocumentEvents_OpenDocumentEventHandler();

    public interface IDocumentEvents_Event
    {
        event IDocumentEvents_NewDocumentEventHandler NewDocument;
        event IDocumentEvents_OpenDocumentEventHandler OpenDocument;
    }
}
