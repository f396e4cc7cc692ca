/*
 * Tests QuarteringTool, which cuts a section polygon down to the part that a legal description
 * names and reports both the selected and the resulting area. Each case builds a fresh one-mile
 * square in UTM metres and runs CreateFeatureFromDescription. It then compares the share of area
 * kept and the result's envelope with the expected fractions of the square.
 */
using System;
using ArcMiraViaTools;
using ESRI.ArcGIS.Geometry;
using MiraVia.Geometry;
using Xunit;

namespace MiraViaTools.Tests
{
    public class QuarteringTests
    {
        // A one-mile section in UTM 13N (metres); the tool measures in feet on the ground.
        const double X0 = 500000, Y0 = 4400000, Side = 1609.344, Feet = 0.3048;

        /// <summary>
        /// Corners run south-west, north-west, north-east, south-east, with no closing point; the
        /// spatial reference is set after conversion, so the test can check that the result keeps
        /// its code.
        /// </summary>
        static IPolygon Section()
        {
            TBPolygon tb = new TBPolygon();
            tb.Add(new TBPoint(X0, Y0));
            tb.Add(new TBPoint(X0, Y0 + Side));
            tb.Add(new TBPoint(X0 + Side, Y0 + Side));
            tb.Add(new TBPoint(X0 + Side, Y0));
            IPolygon poly = ConvertPolygon.TB2ArcPolygon(tb);
            poly.SpatialReference = Utility.CreateCSEPSG(32613);
            return poly;
        }

        /// <summary>
        /// The share of the section's area that the description keeps, and where the result lies
        /// (its envelope in section widths from the south-west corner).
        /// </summary>
        [Theory]
        [InlineData("NE4", 0.25, 0.5, 0.5, 1, 1)]
        [InlineData("N2", 0.5, 0, 0.5, 1, 1)]
        [InlineData("NE4 SW4", 0.0625, 0.25, 0.25, 0.5, 0.5)]
        [InlineData("ALL LESS NE4", 0.75, 0, 0, 1, 1)]
        [InlineData("N330Feet", 330.0 / 5280, 0, 1 - 330.0 / 5280, 1, 1)]
        [InlineData("E2 AND SW4", 0.75, 0, 0, 1, 1)]
        public void DescriptionCutsTheSection(string description, double share, double xmin, double ymin, double xmax, double ymax)
        {
            // Terms read from right to left: NE4 SW4 is the north-east quarter of the south-west
            // quarter, a sixteenth lying 0.25–0.5 across. A 330-foot north strip of a 5280-foot
            // section keeps 330/5280 = 0.0625.
            QuarteringTool tool = new QuarteringTool();
            IPolygon section = Section();

            Assert.True(tool.CreateFeatureFromDescription(section, description, out IPolygon result), tool.LastError);

            Assert.Equal(share, tool.ResultArea / tool.SelectedArea, 0.002);
            // A section is 640 acres; SelectedArea is in square feet, so dividing by 43560 gives
            // acres, and the range leaves slack around 640.
            Assert.InRange(tool.SelectedArea / 43560, 639, 642);
            Assert.Equal(section.SpatialReference.FactoryCode, result.SpatialReference.FactoryCode);
            IEnvelope env = result.Envelope;
            Assert.Equal(X0 + xmin * Side, env.XMin, 0.5);
            Assert.Equal(Y0 + ymin * Side, env.YMin, 0.5);
            Assert.Equal(X0 + xmax * Side, env.XMax, 0.5);
            Assert.Equal(Y0 + ymax * Side, env.YMax, 0.5);
        }

        [Fact]
        public void AHalfOfTheEastHalfKeepsOnlyTheStrip()
        {
            QuarteringTool tool = new QuarteringTool();

            // E2 covers 0.5–1 across and its east quarter-width strip covers 0.75–1, which leaves
            // 0.5–0.75, a quarter of the section.
            Assert.True(tool.CreateFeatureFromDescription(Section(), "E2 LESS E1/4", out IPolygon result));

            Assert.Equal(0.25, tool.ResultArea / tool.SelectedArea, 0.002);
            Assert.Equal(X0 + Side / 2, result.Envelope.XMin, 0.5);
            Assert.Equal(X0 + Side * 3 / 4, result.Envelope.XMax, 0.5);
        }

        [Theory]
        [InlineData("XYZ")]
        [InlineData("N0Feet")]
        [InlineData("N1/0")]
        public void ABadDescriptionIsRefused(string description)
        {
            // Refused for an unknown term, a zero distance and a zero denominator; the output
            // polygon is not checked once the call fails.
            QuarteringTool tool = new QuarteringTool();

            Assert.False(tool.CreateFeatureFromDescription(Section(), description, out IPolygon result));
        }
    }
}
