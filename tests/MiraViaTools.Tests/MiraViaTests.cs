/*
 * Unit tests for the shared geometry and common helpers: splitting a polygon by a line, the
 * complex-polygon XML round trip, linear and area unit conversion, stored settings, the progress
 * dialog's cancel path, and arc direction on a circle. Square builds the test polygons, and Area
 * measures the pieces that Split returns, so the split assertions rest on both helpers. Most tests
 * build their own objects; Configuration is called statically, and the progress test finds its
 * form through the application-wide Application.OpenForms.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using MiraVia.Geometry;
using MiraViaCommon;
using Xunit;

namespace MiraViaTools.Tests
{
    public class MiraViaTests
    {
        /// <summary>
        /// Returns a size-by-size square, anticlockwise from the origin, as five points whose last
        /// repeats the first; that is why rings built from it count five points in the XML test.
        /// </summary>
        static TBPolygon Square(double size)
        {
            TBPolygon poly = new TBPolygon();
            poly.Add(new TBPoint(0, 0));
            poly.Add(new TBPoint(size, 0));
            poly.Add(new TBPoint(size, size));
            poly.Add(new TBPoint(0, size));
            poly.Add(new TBPoint(0, 0));
            return poly;
        }

        [Fact]
        public void SplitGivesLeftAndRightPartsAndCrossings()
        {
            // The vertical line x = 4 crosses the 10 by 10 square at (4,0) and (4,10), so the left
            // piece is 4 × 10 = 40 and the right 6 × 10 = 60 square units.
            Square(10).Split(new TBPoint(4, -5), new TBPoint(4, 15), out TBPolygon[] left, out TBPolygon[] right, out TBPoint[] crossings);

            Assert.Equal(2, crossings.Length);
            Assert.Contains(crossings, p => p.X == 4 && p.Y == 0);
            Assert.Contains(crossings, p => p.X == 4 && p.Y == 10);
            Assert.Single(left);
            Assert.Single(right);
            Assert.Equal(40, System.Math.Abs(Area(left[0])), 6);
            Assert.Equal(60, System.Math.Abs(Area(right[0])), 6);
            // Both pieces keep the points on the cut, so the side checks use <= and >= rather than
            // strict comparisons.
            Assert.True(left[0].All(p => p.X <= 4));
            Assert.True(right[0].All(p => p.X >= 4));
        }

        [Fact]
        public void SplitByLineThatMissesGivesNothing()
        {
            // The line x = 20 lies outside the square, so no crossings come back and both piece
            // arrays are null rather than empty; callers must check for null.
            Square(10).Split(new TBPoint(20, -5), new TBPoint(20, 15), out TBPolygon[] left, out TBPolygon[] right, out TBPoint[] crossings);
            Assert.Empty(crossings);
            Assert.Null(left);
            Assert.Null(right);
        }

        /// <summary>
        /// Shoelace formula: sums x_i·y_{i+1} − x_{i+1}·y_i over every edge and halves the total.
        /// For Square(10) the four terms are 0, 100, 100 and 0, giving 100. The sign is positive
        /// for anticlockwise rings and negative for clockwise ones, so the tests take the absolute
        /// value.
        /// </summary>
        static double Area(TBPolygon poly)
        {
            List<TBPoint> pts = poly.ToList();
            // Appends the first point when the ring is open, so the closing edge back to the start
            // is counted; Square's rings are already closed and pass through unchanged.
            if (!(pts[0].X == pts[pts.Count - 1].X && pts[0].Y == pts[pts.Count - 1].Y))
                pts.Add(pts[0]);
            double a = 0;
            for (int i = 0; i < pts.Count - 1; i++)
                a += pts[i].X * pts[i + 1].Y - pts[i + 1].X * pts[i].Y;
            return a / 2;
        }

        [Fact]
        public void ComplexPolygonXmlRoundTrip()
        {
            // Builds a 5-unit square exterior with a 1-unit square hole and a coordinate system
            // code, then checks that each survives ToXML and FromXML: point 2 of the exterior is
            // (5,5), point 2 of the hole is (1,1), and the envelope ends at x = 5.
            TBComplexPolygon poly = TBComplexPolygon.FromSimplePolygon(Square(5));
            poly.EPSG = 26913;
            poly.ExteriorRings[0].InteriorRings = new List<TBInteriorRing> { new TBInteriorRing { Points = Square(1).ToList() } };

            TBComplexPolygon back = TBComplexPolygon.FromXML(poly.ToXML());

            Assert.Equal(26913, back.EPSG);
            Assert.Equal(5, back.ExteriorRings[0].Points.Count);
            Assert.Equal(5, back.ExteriorRings[0].Points[2].X);
            Assert.Equal(1, back.ExteriorRings[0].InteriorRings[0].Points[2].Y);
            Assert.Equal(5, back.Envelope.XMax);
        }

        [Fact]
        public void UnitConversions()
        {
            // A chain is 20.1168 m, which is 66 feet at 0.3048 m a foot, and it holds 100 links.
            // An acre of 4046.8564224 m² is 100,000 square links, since a link is a hundredth of a
            // chain.
            Assert.Equal(66, new LinearUnit("Chains", 20.1168, 1).ConvertTo("Feet").Value, 9);
            Assert.Equal(100, new LinearUnit("Chains", 20.1168, 1).ConvertTo("Links").Value, 9);
            Assert.Equal(100000, new AreaUnit("Acres", 4046.8564224, 1).ConvertTo("Sq. Links").Value, 6);
            // One foot plus 12 inches gives 2, so Add converts its argument into the left
            // operand's unit before summing.
            Assert.Equal(2, new LinearUnit("Feet", 0.3048, 1).Add(new LinearUnit("Inches", 0.0254, 12)).Value, 9);
            // An unknown unit name gives null rather than throwing.
            Assert.Null(new LinearUnit("Feet", 0.3048, 1).ConvertTo("Parsecs"));
            // The lower-case name still matches, and the result carries the stored spelling;
            // 4046.85642 ÷ 0.09290304 is 43560 to three places.
            AreaUnit sqFeet = new AreaUnit("Acres", 4046.85642, 1).ConvertTo("sq. feet");
            Assert.Equal(43560, sqFeet.Value, 3);
            Assert.Equal("Sq. Feet", sqFeet.Name);
            // With a value of 1, the text uses the singular of the unit name.
            Assert.Equal("1 Acre", new AreaUnit("Acres", 4046.85642, 1).ToString());
        }

        [Fact]
        public void SettingsAreKept()
        {
            Configuration.SetValue("TestSetting", "kept");
            Assert.Equal("kept", Configuration.GetValue("TestSetting"));
            Assert.Null(Configuration.GetValue("NoSuchSetting"));
        }

        [Fact]
        public void ProgressDialogCancelRaisesAbortOnItsOwnThread()
        {
            // The test later asserts that Abort ran on a different thread, so the dialog's form
            // runs on a thread of its own while Show returns to this one.
            ProgressDialog dlg = new ProgressDialog();
            object abortedBy = null;
            int abortThread = 0;
            dlg.Abort += (s, e) => { abortedBy = s; abortThread = Thread.CurrentThread.ManagedThreadId; };
            dlg.Show();
            dlg.ProgressMaximum = 10;
            dlg.ProgressValue = 5;
            Assert.False(dlg.Cancelled);

            // Invoke runs the click of the form's single button on the form's own thread and waits
            // for it, so the assertions below already see the result.
            ProgressForm form = Application.OpenForms.OfType<ProgressForm>().Single();
            form.Invoke((Action)(() => form.Controls.OfType<Button>().Single().PerformClick()));

            Assert.True(dlg.Cancelled);
            Assert.Same(dlg, abortedBy);
            Assert.NotEqual(Thread.CurrentThread.ManagedThreadId, abortThread);
            // Cancelling leaves the progress value where it was.
            Assert.Equal(5, dlg.ProgressValue);
            dlg.Close();
        }

        /// <summary>
        /// Bearings run clockwise from north. Each expected direction is the shorter turn: 150 to
        /// 60 is 90° back, 60 to 150 is 90° forward, and 300 to 50 goes 110° forward through north
        /// rather than 250° back.
        /// </summary>
        [Theory]
        [InlineData(150, 60, TBCircle.Direction.CounterClockwise)]
        [InlineData(60, 150, TBCircle.Direction.Clockwise)]
        [InlineData(300, 50, TBCircle.Direction.Clockwise)]
        public void CircleRunDirectionFromBearings(double startBearing, double endBearing, TBCircle.Direction expected)
        {
            TBPoint center = new TBPoint(0, 0);
            TBCircle circle = new TBCircle(100, center);
            TBPoint start = center.NewPtPolar(100, TBAngle.FromBearing(startBearing));
            TBPoint end = center.NewPtPolar(100, TBAngle.FromBearing(endBearing));
            Assert.Equal(expected, circle.PointDirection(start, end));
        }
    }
}
