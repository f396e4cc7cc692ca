/*
 * Pairs a call index with the window-pixel rectangle where its label sits, so mouse clicks can be
 * matched to a label.
 */
using System.Drawing;

namespace ArcMiraViaTools
{
    class MetesBoundsLabelDetail
    {
        public int CallIndex { get; set; }
        /// <summary>
        /// Holds the drawn circle's bounds, or a 1x1 box at the label's anchor point when the label
        /// is hidden.
        /// </summary>
        public Rectangle LabelRectangle { get; set; }
    }

}
