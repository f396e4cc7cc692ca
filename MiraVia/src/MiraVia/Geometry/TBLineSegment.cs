using System;
using System.Collections.Generic;

namespace MiraVia.Geometry
{
    public class TBLineSegment
    {
        public TBLineSegment(TBPoint ptStart, TBPoint ptEnd)
        {
            Start = ptStart;
            End = ptEnd;
        }

        public TBPoint Start { get; set; }
        public TBPoint End { get; set; }

        /// <summary>
        /// The point where the two segments cross, or null when they don't (parallel segments
        /// included).
        /// </summary>
        public TBPoint Intersection(TBLineSegment seg)
        {
            double dx1 = End.X - Start.X;
            double dy1 = End.Y - Start.Y;
            double dx2 = seg.End.X - seg.Start.X;
            double dy2 = seg.End.Y - seg.Start.Y;
            double denom = dx1 * dy2 - dy1 * dx2;
            if (denom == 0)
                return null;
            double t = ((seg.Start.X - Start.X) * dy2 - (seg.Start.Y - Start.Y) * dx2) / denom;
            double u = ((seg.Start.X - Start.X) * dy1 - (seg.Start.Y - Start.Y) * dx1) / denom;
            if (t < 0 || t > 1 || u < 0 || u > 1)
                return null;
            return new TBPoint(Start.X + t * dx1, Start.Y + t * dy1);
        }
    }

    /// <summary>
    /// Orders indexes into a point list by the distance of their points from a start point.
    /// </summary>
    public class SplitDistanceComparer : IComparer<int>
    {
        private List<TBPoint> _points;
        private TBPoint _start;

        public SplitDistanceComparer(List<TBPoint> points, TBPoint start)
        {
            _points = points;
            _start = start;
        }

        public int Compare(int x, int y)
        {
            return _start.Distance(_points[x]).CompareTo(_start.Distance(_points[y]));
        }
    }
}
