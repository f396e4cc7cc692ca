/*
 * Supplies ArcMap with a toolbar definition whose item list is built once, in the constructor,
 * from license state. ArcMap then reads Caption, Name and ItemCount, and calls GetItemInfo for
 * each position against that fixed list. A trial license enables every optional item; otherwise
 * each module activation adds its item. The COM functions add the class to the ArcMap command bar
 * category and remove it again, and registration also writes a per-user settings key named by the
 * class GUID.
 */
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.SystemUI;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ArcMiraViaTools
{
    [
        Guid("5C59F76A-62A4-46b0-BEE7-4EA38F259BAF"),
        ClassInterface(ClassInterfaceType.None), 
        ProgId("MiraViaArc.QToolbar")
    ]
    public class MiraViaToolbar: IToolBarDef
    {
        #region GUID
        /// <summary>
        /// Must stay identical to the Guid attribute, because Reg builds a registry key name from
        /// it.
        /// </summary>
        private const string _GUID = "5C59F76A-62A4-46b0-BEE7-4EA38F259BAF";
        #endregion
        /// <summary>
        /// The list order is the button order, and GetItemInfo indexes this list directly.
        /// </summary>
        private List<ToolbarItem> _items = new List<ToolbarItem>();

        public MiraViaToolbar()
        {
            InitToolbar();
        }

        private void InitToolbar()
        {
            // Any exception is swallowed and keeps the items added so far, so a throwing license
            // manager leaves ItemCount at zero.
            try
            {
                bool bWellSpottingTool = false;
                bool bAutoQuarterCommand = false;
                bool bGridMakerTool = false;
                bool bWellSpottingCommand = false;

                LorraVex.LicenseManager tb = new LorraVex.LicenseManager();

                if (tb.IsTrial())
                {
                    //Turn it all on
                    bWellSpottingTool = true;
                    bAutoQuarterCommand = true;
                    bGridMakerTool = true;
                    bWellSpottingCommand = true;

                }
                else
                {
                    // This flag is already true before any module check, so in the licensed path
                    // the item it guards is added whenever nothing throws.
                    bWellSpottingCommand = true;
                    if (tb.IsModuleActivate("WELLSPOTTINGTOOLMANUAL")) { bWellSpottingCommand = true; }
                    if (tb.IsModuleActivate("WELLSPOTTINGTOOL")) { bWellSpottingTool = true; }
                    if (tb.IsModuleActivate("AUTOQUARTERINGTOOL")) { bAutoQuarterCommand = true; }
                    if (tb.IsModuleActivate("GRIDMAKERTOOL")) { bGridMakerTool = true; }
                }

                // The quartering tool item is always first and needs no license check.
                ToolbarItem item = new ToolbarItem();
                item.ID = "MiraViaArc.QuarteringTool";
                item.Group = true;
                _items.Add(item);

                // This flag adds the item with ID WellSpottingTool, and bWellSpottingTool below
                // adds WellSpottingCommand.
                if (bWellSpottingCommand)
                {
                    ToolbarItem item5 = new ToolbarItem();
                    item5.ID = "MiraViaArc.WellSpottingTool";
                    item5.Group = true;
                    _items.Add(item5);
                }

                if (bWellSpottingTool)
                {
                    ToolbarItem item3 = new ToolbarItem();
                    item3.ID = "MiraViaArc.WellSpottingCommand";
                    item3.Group = true;
                    _items.Add(item3);
                }

                if (bAutoQuarterCommand)
                {
                    ToolbarItem item2 = new ToolbarItem();
                    item2.ID = "MiraViaArc.AutoQuarterCommand";
                    item2.Group = true;
                    _items.Add(item2);
                }

                if (bGridMakerTool)
                {
                    ToolbarItem item4 = new ToolbarItem();
                    item4.ID = "MiraViaArc.GridMakerCommand";
                    item4.Group = true;
                    _items.Add(item4);
                }

            }
            catch (Exception)
            {
            }
        }

        #region COM Registration Function(s)
        [ComRegisterFunction()]
        static void Reg(string regKey)
        {
            //Now re-add the GUID to the ESRI CommandBars registry.
            MxCommandBars.Unregister(regKey);


            MxCommandBars.Register(regKey);

            //Now recreate our compatiblity key
            try
            {
                // Nothing is written when Software\ESRI is absent for the current user, and
                // registry errors are ignored so registration still completes.
                RegistryKey posKey = Registry.CurrentUser.OpenSubKey(@"Software\ESRI", true);
                if (posKey != null)
                {
                    // CreateSubKey also opens an existing key, so registering again does not fail.
                    RegistryKey regKey2 = posKey.CreateSubKey(@"ArcMap\Settings\PremierToolbars\{" + _GUID + "}");
                    regKey2.Close();
                    posKey.Close();
                }
            }
            catch
            { }

        }

        /// <summary>
        /// Only the command bar entry is removed; the PremierToolbars key created in Reg stays.
        /// </summary>
        [ComUnregisterFunction()]
        static void Unreg(string regKey)
        {
            MxCommandBars.Unregister(regKey);
        }
        #endregion

        #region IToolBarDef Members

        public string Caption
        {
            get { return "MiraVia Quartering Toolbar"; }
        }

        /// <summary>
        /// pos must lie in 0 to ItemCount-1, or the list indexer throws. Every item is marked
        /// Group, so each starts a new group.
        /// </summary>
        public void GetItemInfo(int pos, IItemDef itemDef)
        {
            itemDef.ID = _items[pos].ID;
            itemDef.Group = _items[pos].Group;
        }

        public int ItemCount
        {
            get { return _items.Count; }
        }

        public string Name
        {
            get { return "MiraViaQuarteringToolbar"; }
        }

        #endregion
    }
}
