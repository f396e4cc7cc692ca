/*
 * Integration tests for ToolServiceClient against a local WCF host that serves sections from a
 * shapefile. xUnit makes a new instance for each test, so the constructor writes a fresh
 * two-section shapefile into a temporary folder, starts the host on a free loopback port and
 * points MIRAVIA_TOOLSERVICE_ROOT at it. Dispose then closes the host and removes the folder. The
 * tests check the account call, a section that is found, one that is not, and repeated calls under
 * a Windows Forms synchronization context.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Threading;
using System.Windows.Forms;
using MiraVia.ToolServiceClient;
using MiraVia.ToolServiceClient.ToolServiceReference;
using NetTopologySuite.Features;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO.Esri;
using Xunit;

namespace MiraViaTools.Tests
{
    // Job 14: the wrapper as AutoQuarterWizard uses it, against the tool-service stand-in serving a section shapefile.
    public class ToolServiceTests : IDisposable
    {
        /// <summary>
        /// Written as the shapefile's projection text; the section served from it is expected back
        /// with EPSG 4326.
        /// </summary>
        const string Wgs84 = "GEOGCS[\"GCS_WGS_1984\",DATUM[\"D_WGS_1984\",SPHEROID[\"WGS_1984\",6378137.0,298.257223563]],PRIMEM[\"Greenwich\",0.0],UNIT[\"Degree\",0.0174532925199433]]";
        /// <summary>
        /// Section 6 as a closed ring of five longitude/latitude corners; the constructor derives
        /// section 5 by moving this ring 0.02° east.
        /// </summary>
        static readonly Coordinate[] Sec6 = { new Coordinate(-104.70, 40.50), new Coordinate(-104.70, 40.51), new Coordinate(-104.68, 40.51), new Coordinate(-104.68, 40.50), new Coordinate(-104.70, 40.50) };
        readonly string _dir = Path.Combine(Path.GetTempPath(), "toolsvc_" + Guid.NewGuid().ToString("N"));
        readonly ServiceHost _host;

        public ToolServiceTests()
        {
            Directory.CreateDirectory(_dir);
            var f = new GeometryFactory();
            Coordinate[] sec5 = Sec6.Select(c => new Coordinate(c.X + 0.02, c.Y)).ToArray();
            Shapefile.WriteAllFeatures(new[] { Section(f.CreatePolygon(Sec6), 6), Section(f.CreatePolygon(sec5), 5) },
                Path.Combine(_dir, "sections.shp"), Wgs84);
            // Binding port 0 lets the operating system pick a free port; the listener is stopped
            // so the host can bind the same number.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            _host = ToolServiceStandIn.ToolService.Start(Path.Combine(_dir, "sections.shp"), port);
            // The environment is process-wide, so clients created later in the test find the host
            // through this variable.
            Environment.SetEnvironmentVariable("MIRAVIA_TOOLSERVICE_ROOT", "http://127.0.0.1:" + port + "/");
        }

        static Feature Section(Polygon p, int sec)
        {
            var a = new AttributesTable();
            // These are the values a query must match: meridian 6, township 12 N, range 65 W and
            // the given section number.
            a.Add("MERIDIAN", 6); a.Add("TOWNSHIP", 12); a.Add("TOWNS_DIR", "N");
            a.Add("RANGE", 65); a.Add("RANGE_DIR", "W"); a.Add("SECTION", sec);
            return new Feature(p, a);
        }

        // Built as AutoQuarterWizard builds it from a sheet row.
        static SectionsQuery Query(string rdir, string sec)
        {
            // Codes go as text ("06", "12", "65") although the shapefile stores integers, so the
            // service has to match them by value for the section to be found.
            return new SectionsQuery { MeridianId = "06", Township = "12", TownshipDirection = 'N',
                Range = "65", RangeDirection = rdir[0], SectionNumber = sec, CountyFIPS = 0, StateId = null };
        }

        [Fact]
        public void AccountCheckPassesAndSectionComesBackWithItsRing()
        {
            ToolServiceClient client = new ToolServiceClient();
            Assert.True(client.LG_GetCounties("machine-1", "NN").Success);

            // Only section 6 of the two features matches, and its ring must come back with the
            // same coordinates in the same order.
            SectionsResult res = client.QT_QuerySections("machine-1", Query("W", "6"));

            Assert.True(res.Success, res.Message);
            var poly = Assert.Single(res.Sections).Polygon;
            Assert.Equal(4326, poly.EPSG);
            var ring = Assert.Single(poly.ExteriorRings).Points;
            Assert.Equal(Sec6.Select(c => (c.X, c.Y)), ring.Select(p => (p.X, p.Y)));
        }

        [Fact]
        public void SectionInOtherRangeDirectionIsNotFound()
        {
            // A section that does not match is not an error: Success stays true and the list is
            // empty.
            SectionsResult res = new ToolServiceClient().QT_QuerySections("machine-1", Query("E", "6"));

            Assert.True(res.Success, res.Message);
            Assert.Empty(res.Sections);
        }

        [Fact]
        public void CallsFromAWindowsFormsThreadAllAnswerWithinTheirTimeout()
        {
            // The wizard calls the client on its UI thread, whose context runs posted work only when that thread is free.
            SynchronizationContext context = SynchronizationContext.Current;
            // Ten rounds catch a hang that might not show on the first call; the earlier context
            // is put back in finally, so later tests on this thread are unaffected.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            try
            {
                ToolServiceClient client = new ToolServiceClient();
                for (int i = 0; i < 10; i++)
                {
                    Stopwatch watch = Stopwatch.StartNew();
                    Assert.True(client.LG_GetCounties("machine-1", "NN").Success);
                    Assert.Single(client.QT_QuerySections("machine-1", Query("W", "6")).Sections);
                    Assert.True(watch.ElapsedMilliseconds < 10000, "call " + i + " took " + watch.ElapsedMilliseconds + " ms");
                }
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(context);
            }
        }

        public void Dispose()
        {
            // The host is closed before the folder is deleted, and the recursive delete also
            // removes the shapefile's companion files.
            _host.Close();
            Directory.Delete(_dir, true);
        }
    }
}
