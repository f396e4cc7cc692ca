/*
 * Holds one outer boundary as a list of points, with optional inner rings inside it. Clone makes a
 * deep copy: it copies every point and every inner ring, and an InteriorRings list that is null
 * stays null. Clone needs Points to be set.
 */
using System.Collections.Generic;

namespace MiraVia.Geometry
{
    public class TBExteriorRing
    {
        public TBExteriorRing()
        {
            InteriorRings = null;
        }

        public List<TBPoint> Points { get; set; }
        /// <summary>
        /// May be null
        /// </summary>
        public List<TBInteriorRing> InteriorRings { get; set; }

        public TBExteriorRing Clone()
        {
            TBExteriorRing newEr = new TBExteriorRing();
            newEr.Points = new List<TBPoint>();
            for (int k = 0; k < Points.Count; k++)
            {
                newEr.Points.Add(Points[k].Clone());
            }
            if (InteriorRings != null)
            {
                newEr.InteriorRings = new List<TBInteriorRing>();
                for (int i = 0; i < InteriorRings.Count; i++)
                {
                    newEr.InteriorRings.Add(InteriorRings[i].Clone());
                }
            }
            return newEr;
        }
    }
}
