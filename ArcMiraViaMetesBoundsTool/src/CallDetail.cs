/*
 * Mutable record that ties one metes-and-bounds call to where it sits. It holds the call itself,
 * its index among calls, the indices of its start and end points in a point list, and start, end
 * and mid points in feet as single-precision PointF values. It only holds data: each setter stores
 * its value without checks.
 */
using System.Drawing;

namespace ArcMiraViaTools
{
    public class CallDetail
    {
        private IMetesBoundsCall _call;
        private int _callIndex;
        private int _startPointIndex;
        private int _endPointIndex;

        private PointF _ptStartFt;
        private PointF _ptEndFt;
        private PointF _ptMidFt;

       

        public CallDetail()
        {
            // Indices start at -1, which no zero-based position uses, and the points start at the
            // origin until a caller fills them in.
            _call = null;
            _callIndex = -1;
            _startPointIndex = -1;
            _endPointIndex = -1;

            _ptStartFt = new PointF(0.0F, 0.0F);
            _ptEndFt = new PointF(0.0F, 0.0F);
            _ptMidFt = new PointF(0.0F, 0.0F);
        }

        public IMetesBoundsCall Call
        {
            get { return _call; }
            set { _call = value; }

        }

        public int CallIndex
        {
            get { return _callIndex; }
            set { _callIndex = value; }
        }

        public int StartPointIndex
        {
            get { return _startPointIndex; }
            set { _startPointIndex = value; }
        }

        public int EndPointIndex
        {
            get { return _endPointIndex; }
            set { _endPointIndex = value; }
        }

        public System.Drawing.PointF StartPointFt
        {
            get { return _ptStartFt; }
            set { _ptStartFt = value; }
        }

        public System.Drawing.PointF EndPointFt
        {
            get { return _ptEndFt; }
            set { _ptEndFt = value; }
        }

        public System.Drawing.PointF MidPointFt
        {
            get { return _ptMidFt; }
            set { _ptMidFt = value; }
        }

    }
}
