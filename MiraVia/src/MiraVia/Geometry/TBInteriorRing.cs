/*
 * Holds one inner boundary as a list of points. Clone copies each point into a new list, so Points
 * must be set before Clone is called.
 */
using System.Collections.Generic;

namespace MiraVia.Geometry
{
    public class TBInteriorRing
    {
        public TBInteriorRing()
        {
        }

        public List<TBPoint> Points { get; set; }

        public TBInteriorRing Clone()
        {
            TBInteriorRing newIr = new TBInteriorRing();
            newIr.Points = new List<TBPoint>();
            for (int k = 0; k < Points.Count; k++)
            {
                newIr.Points.Add(Points[k].Clone());
            }
            return newIr;
        }
    }
}
