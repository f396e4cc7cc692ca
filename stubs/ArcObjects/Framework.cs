// Stand-in for ArcObjects (ESRI.ArcGIS.Framework): the application, its document and command bars, and the
// toolbar definition interface the add-ins implement.
using System;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.SystemUI;

namespace ESRI.ArcGIS.Framework
{
    public enum esriCmdBarType { esriCmdBarTypeToolbar = 0, esriCmdBarTypeMenu = 1, esriCmdBarTypeShortcutMenu = 2 }

    public interface IApplication
    {
        IDocument Document { get; }
        ICommandItem CurrentTool { get; set; }
        object FindExtensionByName(string extensionName);
        object FindExtensionByCLSID(UID extensionCLSID);
    }

    public interface IDocument
    {
        ICommandBars CommandBars { get; }
        IApplication Parent { get; }
    }

    public interface ICommandItem
    {
        string Name { get; }
        string Caption { get; }
        ICommand Command { get; }
        void Execute();
    }

    public interface ICommandBar
    {
        ICommandItem Add(UID identifier, ref object index);
        object Popup(int X, int Y);
    }

    public interface ICommandBars
    {
        ICommandItem Find(object identifier, bool noRecurse, bool noCreate);
        ICommandBar Create(string Name, esriCmdBarType barType);
    }

    public interface IItemDef
    {
        string ID { get; set; }
        bool Group { get; set; }
        int SubType { get; set; }
    }

    public interface IToolBarDef
    {
        string Caption { get; }
        string Name { get; }
        int ItemCount { get; }
        void GetItemInfo(int pos, IItemDef itemDef);
    }
}
