using System;
using System.Collections.Generic;
using System.Linq;
using MiraVia.Utility;

namespace MiraVia.Geometry
{
	/////////////////////////////////////////////////////////
	//	This class is used to represent a
	//	polygon that has holes and islands
	//	within it.
	/////////////////////////////////////////////////////////
	//  v1 - single exterior ring w/o interior rings or islands
    //  v2 - single exterior ring with interior rings
    //  v3 - multi exterior rings without interior rings (old holes and islands)
    //  v4 - multi exterior rings with interior rings (combined holes and islands)
   	public class TBComplexPolygon
	{
        /// <summary>
        /// Cached on first access to Envelope and not cleared when the rings change; call
        /// CalculateEnvelope after editing the points.
        /// </summary>
        private TBEnvelope _envelope = null;

        //EPSG and PROJCS are how we determine what geographic coordinate system
        //we are running in, so that any changes in projection are handled 
        //automatically.
        //The EPSG and PROJCS are relatively uninformative for the US state
        //coordinate systems we use, which leads us to the next part of this.
        //Every time we include a new state geographic projection, we need to
        //include a WKT to very specifically name that specific geographic
        //coordinate system because we can't otherwise distinguish between
        //the old versions and the new. For the US, this means that we have
        //to define some additional strings like this:
        //state\CA III\WKT

        public TBComplexPolygon()
        {
            // New polygons default to EPSG 4326 with no rings; ExteriorRings is null until it is
            // assigned.
            EPSG = 4326;
            ExteriorRings = null;
            PROJCS = null;
        }


        public List<TBExteriorRing> ExteriorRings { get; set; }
        public int EPSG { get; set; }
        public string PROJCS { get; set; }
        
        public string ToXML()
        {
            return XMLUtil.SerializeObject<TBComplexPolygon>(this);
        }

        public static TBComplexPolygon FromXML(string xml)
        {
            return XMLUtil.DeserializeObject<TBComplexPolygon>(xml);
        }
        public TBComplexPolygon Clone()
        {
            TBComplexPolygon newPoly = new TBComplexPolygon();
            newPoly.EPSG = EPSG;
            newPoly.PROJCS = PROJCS;
            newPoly.ExteriorRings = new List<TBExteriorRing>();
            // Throws if ExteriorRings is null.
            for (int i = 0; i < ExteriorRings.Count; i++)
            {
                newPoly.ExteriorRings.Add(ExteriorRings[i].Clone());
            }
            return newPoly;
        }
        public TBEnvelope Envelope
        {
            get
            {
                if (_envelope == null)
                    CalculateEnvelope();
                return _envelope;
            }
        }
        public void CalculateEnvelope()
        {
            TBEnvelope env = new TBEnvelope();
            // NaN bounds mean empty; they are returned when there are no rings or the first ring
            // has no points.
            env.YMax = double.NaN;
            env.YMin = double.NaN;
            env.XMax = double.NaN;
            env.XMin = double.NaN;
            if (ExteriorRings == null || ExteriorRings.Count == 0)
            {
                _envelope = env;
                return;
            }
            // Seeds the bounds from the first ring only; if it is empty, points in later rings are
            // ignored.
            if (ExteriorRings[0].Points.Count == 0)
            {
                _envelope = env;
                return;
            }
            env.XMax = ExteriorRings[0].Points[0].X;
            env.XMin = ExteriorRings[0].Points[0].X;
            env.YMax = ExteriorRings[0].Points[0].Y;
            env.YMin = ExteriorRings[0].Points[0].Y;

            for (int i = 0; i < ExteriorRings.Count; i++)
            {
                List<TBPoint> points = ExteriorRings[i].Points;
                for (int j = 0; j < points.Count; j++)
                {
                    TBPoint p = points[j];
                    if (p.X < env.XMin)
                        env.XMin = p.X;
                    if (p.X > env.XMax)
                        env.XMax = p.X;
                    if (p.Y < env.YMin)
                        env.YMin = p.Y;
                    if (p.Y > env.YMax)
                        env.YMax = p.Y;
                }
            }
            _envelope = env;
        }

        public static TBComplexPolygon FromSimplePolygon(TBPolygon poly)
        {
            TBComplexPolygon complexPoly = new TBComplexPolygon();
            complexPoly.ExteriorRings = new List<TBExteriorRing>();
            TBExteriorRing exRing = new TBExteriorRing();
            complexPoly.ExteriorRings.Add(exRing);
            exRing.Points = new List<TBPoint>();
            // Adds the same point instances, so the new ring shares its points with the source
            // polygon.
            exRing.Points.AddRange(poly);
            return complexPoly;
        }
        
        public void Split(TBPoint ptStart, TBPoint ptEnd, out TBPolygon[] leftPolys, out TBPolygon[] rightPolys)
        {
            TBPoint[] intersections = null;
            Split(ptStart, ptEnd, out leftPolys, out rightPolys, out intersections);
        }

        /// <summary>
        /// Cuts the first exterior ring by the segment ptStart to ptEnd. Interior rings and further
        /// exterior rings are not used. All outputs are null when there are no crossings or an odd
        /// number of them; otherwise the pieces are sorted by the side of the line their centre
        /// falls on.
        /// </summary>
        public void Split(TBPoint ptStart, TBPoint ptEnd, out TBPolygon[] leftPolys, out TBPolygon[] rightPolys,
                        out TBPoint[] ptIntersection)
        {
         		leftPolys = null;
		        rightPolys = null;
                ptIntersection = null;
                // Works on a copy of the list, because crossing points are inserted into it.
                List<TBPoint> points = new List<TBPoint>(ExteriorRings[0].Points.ToArray());
                List<TBPoint> intersections = new List<TBPoint>();
		        TBLineSegment lineSeg = new TBLineSegment(ptStart, ptEnd);

		        List<int> intersectingSegments = new List<int>();

		        int i;
		        TBPoint ptIP;
                for (i = 0; i < points.Count - 1; i++)
                {
                    TBLineSegment segment = new TBLineSegment(points[i], points[i+1]);
                    ptIP = lineSeg.Intersection(segment);
                    if (ptIP != null)
                    {
                        intersectingSegments.Add(i+1);
                        intersections.Add(ptIP);
                        // The crossing point is inserted after vertex i and i is advanced past it,
                        // so the new sub-segment is not tested again. intersectingSegments holds
                        // the index of each inserted crossing.
                        points.Insert(i+1, ptIP);
                        i++;
                    }
                }

                ptIntersection = intersections.ToArray();

                // An odd count means the line ends inside the ring, so it does not cleanly divide
                // it.
                if (intersections.Count % 2 != 0)
                    return;
                
                if (intersections.Count == 0)
                    return;

                // Orders the crossing indices by distance from ptStart, so consecutive entries
                // pair up as the entry and exit of each chord across the polygon.
                intersectingSegments.Sort(new SplitDistanceComparer(points, ptStart));
			
		        List<TBPolygon> leftOverPolys = new List<TBPolygon>();
		        // Two passes: j = 0 walks the ring backwards and j = 1 forwards, tracing the
		        // pieces on each side of the cut.
		        for (int j = 0; j <= 1; j++)
		        {
			        int n = 0;
			        List<bool> visited = new List<bool>(); 
                    for (i = 0; i < intersectingSegments.Count; i++)
				        visited.Add(false);

			        while (n < intersectingSegments.Count)
			        {
				        TBPolygon poly = new TBPolygon();
                        int index = intersectingSegments[n];
				        visited[n] = true;
                        do
                        {
                            poly.Add(points[index]);
                            bool bFoundANextPoint = false;
                            int mostRecentMatch = 0;
                            for (i = visited.Count - 1; i > n; i--)
                            {
								 if (index == intersectingSegments[i])
								 {
									if (j == 0)
                                    {
                                        if (!bFoundANextPoint)
										    mostRecentMatch = i;
                                        visited[i] = true;
                                        bFoundANextPoint = true;
                                    }
                                    else
                                    {
                                        if (!bFoundANextPoint || (bFoundANextPoint &&
                                            mostRecentMatch % 2 == 0))
										    mostRecentMatch = i;
                                        visited[i] = true;
                                        bFoundANextPoint = true;
                                    }
								 };
                              }
                            // The walk stays on the ring unless it reached a crossing matched at
                            // an odd sorted position; in that case it jumps along the cut to its
                            // partner crossing at the previous position.
                            if (!bFoundANextPoint || (bFoundANextPoint && mostRecentMatch % 2 == 0))
                            {
						        if (j == 0)
							        index -=1;
						        else
							        index +=1;
						        // Wraps around the ends of the point list in either direction.
						        if (index < 0)
							        index = points.Count - 1;
						        else if (index >= points.Count)
							        index = 0;
                            }
                            else
						        index = intersectingSegments[mostRecentMatch - 1]; ;
				        }
				        while (index != intersectingSegments[n+1]);
				        poly.Add(points[index]);	
				        leftOverPolys.Add(poly);
				        visited[n+1] = true;

				        // Moves on to the next crossing not yet used as the start of a piece.
				        for (; n < intersectingSegments.Count && visited[n] == true; n++){};
			        }
		        }


                List<TBPolygon> leftPolysEn = new List<TBPolygon>();
                List<TBPolygon> rightPolysEn = new List<TBPolygon>();
                // Rotating by the negative line angle lays the line along +X, so a positive Y
                // means the centre is left of the direction from ptStart to ptEnd.
                double lineAngle = ptStart.Angle(ptEnd);

                for (int ii = 0; ii < leftOverPolys.Count; ii++)
                {
                    TBPolygon poly = leftOverPolys[ii];
                    bool bLeft = false;
                    TBPoint ptcenter = poly.Center();
                    ptcenter.X -= ptStart.X;
                    ptcenter.Y -= ptStart.Y;
                    ptcenter = ptcenter.Rotate2DAround(-lineAngle, new TBPoint(0, 0, 0));

                    int ret = (ptcenter.Y > 0) ? 1 : 0;

                    if (ret == 1)
                        bLeft = true;

                    if (bLeft)
                        leftPolysEn.Add(poly);
                    else
                        rightPolysEn.Add(poly);
                }



                //This if statement is here to do something when the
                //center of a splitted polygon is right on the line.
                //You end up with one list containing 0 polygons.
                //The previous revision of this would arbitrarily store all the polygons
                //in the left list, and zero polygons in the right list.
                //The problem with this is that there were many cases
                //where a concave edge would intersect a boundary with many short lines
                //crossing it that would have the wrong polygon in the right side.
                //We are going to try just switching the lists for a particular polygon.
                if ((leftPolysEn.Count == 0 || rightPolysEn.Count == 0) && (leftOverPolys.Count > 1))
                {
                    // Repeats the classification with the bounding-box centre instead.
                    leftPolysEn.Clear();
                    rightPolysEn.Clear();
                    for (int ii = 0; ii < leftOverPolys.Count; ii++)
                    {
                        TBPolygon poly = leftOverPolys[ii];
                        bool bLeft = false;
                        TBPoint ptcenter = poly.CenterAlt();
                        ptcenter.X -= ptStart.X;
                        ptcenter.Y -= ptStart.Y;
                        ptcenter = ptcenter.Rotate2DAround(-lineAngle, new TBPoint(0, 0, 0));

                        int ret = (ptcenter.Y > 0) ? 1 : 0;

                        if (ret == 1)
                            bLeft = true;

                        if (bLeft)
                            leftPolysEn.Add(poly);
                        else
                            rightPolysEn.Add(poly);
                    }
                }

                leftPolys = leftPolysEn.ToArray();
                rightPolys = rightPolysEn.ToArray();
        }
	}
}
