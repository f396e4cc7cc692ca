/*
 * Describes a COM-registered toolbar of five items: the tool at position 0, and one command class
 * at positions 1 to 4, told apart by subtype. The host reads ItemCount and then asks GetItemInfo
 * about each position in turn.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.Framework;

namespace ArcMiraViaTools
{
    /// <summary>
    /// The Metes &amp; Bounds toolbar: the tool, then the four subtypes of MiraViaArc.MBCommands
    /// (set start, add call to here, convert feature, convert text).
    /// </summary>
    [
        Guid("625F6199-C9F7-4333-BE9C-C5A30E8E9B04"),
        ClassInterface(ClassInterfaceType.None),
        ProgId("MiraViaArc.MBToolbar")
    ]
    public class MBToolbar : IToolBarDef
    {
        private List<ToolbarItem> _items = new List<ToolbarItem>();

        public MBToolbar()
        {
            _items.Add(new ToolbarItem { ID = "MiraViaArc.MetesBoundsTool", Group = true });
            for (int subType = 1; subType <= 4; subType++)
            {
                // Only the first command starts a group, which separates the tool from the four
                // commands.
                _items.Add(new ToolbarItem { ID = "MiraViaArc.MBCommands", Group = subType == 1 });
            }
        }

        #region COM Registration Function(s)
        [ComRegisterFunction()]
        static void Reg(string regKey)
        {
            // Unregistering first means registration always starts from no earlier entry for this
            // key.
            MxCommandBars.Unregister(regKey);
            MxCommandBars.Register(regKey);
        }

        [ComUnregisterFunction()]
        static void Unreg(string regKey)
        {
            MxCommandBars.Unregister(regKey);
        }
        #endregion

        #region IToolBarDef Members

        public string Caption
        {
            get { return "MiraVia Metes & Bounds Toolbar"; }
        }

        /// <summary>
        /// Item pos of the commands is their subtype, 1 to 4.
        /// </summary>
        public void GetItemInfo(int pos, IItemDef itemDef)
        {
            itemDef.ID = _items[pos].ID;
            itemDef.Group = _items[pos].Group;
            // Position 0, the tool, gets no subtype. Positions 1 to 4 pass their position as the
            // subtype, matching the order in which the constructor added them.
            if (pos > 0)
            {
                itemDef.SubType = pos;
            }
        }

        public int ItemCount
        {
            get { return _items.Count; }
        }

        public string Name
        {
            get { return "MiraViaMetesBoundsToolbar"; }
        }

        #endregion
    }
}
