// Example caller of VallaVio: logs in, adds a layer with features and reads them back, grants a user the layer, and
// stores and reads a tile through the tile server. The services' root comes from MIRAVIA_SERVICES_ROOT (README).
using System;
using System.Linq;
using System.Windows.Forms;
using VallaVio;
using VallaVio.AdminData;
using VallaVio.Data2;
using TD = VallaVio.BlinkTileData;

namespace VallaVioExample
{
    static class Program
    {
        static Feature Well(string wkt, string name, string depth)
        {
            return new Feature { Geometry = wkt, Attributes = new[] { new VallaVio.Data2.Attribute { Name = "NAME", Value = name },
                new VallaVio.Data2.Attribute { Name = "DEPTH", Value = depth } } };
        }

        [STAThread]
        static int Main()
        {
            // Under Mono a WCF call made on a thread that holds the WinForms synchronization context can wait for ever,
            // so the login form must not install one.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            // Logs in with the saved user and password (user demo, password demo by default); shows the login form when those fail.
            if (!SessionManager.VerifySession())
            {
                Console.WriteLine("Not logged in.");
                return 1;
            }
            string sid = SessionManager.SessionId;
            Console.WriteLine("Logged in as " + SessionManager.UserId);

            AdminDataService admin = new AdminDataService();
            string lid = admin.AddLayer(sid, new VallaVio.AdminData.Layer { Name = "Wells", Table = "wells", EPSG = 4326 }, "NAME varchar(50), DEPTH float").Message;
            VallaVio.DataService data = new VallaVio.DataService();
            data.AppendFeatures(sid, lid, new[] { Well("POINT (-104.70 40.50)", "Well 1", "5200"), Well("POINT (-104.68 40.51)", "Well 2", "7400") });
            admin.UpdateLayerBounds(sid, lid);
            admin.UpdateLayerFeatureCount(sid, lid);
            VallaVio.Data2.Layer layer = data.GetLayer(sid, lid).Layers[0];
            Console.WriteLine("Layer {0} '{1}': {2} features in x {3}..{4}, y {5}..{6}", layer.Id, layer.Name, layer.FeatureCount, layer.XMin, layer.XMax, layer.YMin, layer.YMax);
            foreach (Feature f in data.ReadQueryLayer(sid, lid, "DEPTH > 6000", 0, 0).Features)
                Console.WriteLine("  feature {0} {1}: {2}", f.Id, f.Geometry, string.Join(", ", f.Attributes.Select(a => a.Name + "=" + a.Value)));

            new AdminUserService().AddUser(sid, new VallaVio.AdminUser.User { Id = "jsmith", Password = "secret", Name = "J. Smith" });
            AdminEntitlementService entitlements = new AdminEntitlementService();
            entitlements.AddUserLayer(sid, "jsmith", lid);
            Console.WriteLine("jsmith may use: " + string.Join(", ", entitlements.QueryUserLayers(sid, "jsmith").Layers.Select(l => l.Name)));

            BlinkTileDataService tiles = new BlinkTileDataService();
            BlinkServerSessionManager tileSession = new BlinkServerSessionManager(tiles) { UserId = SessionManager.UserId, Password = SessionManager.Password };
            if (!tileSession.VerifySession())
            {
                Console.WriteLine("Not logged in to the tile server.");
                return 1;
            }
            string uid = tileSession.UserId, tsid = tileSession.SessionId;
            int tileLayer = int.Parse(tiles.InsertTileLayer(uid, tsid, new TD.Layer { Name = "Wells map" }).Message);
            tiles.InsertTile(uid, tsid, tileLayer, new TD.Tile { QuadKey = "0231", Data = new byte[] { 0x89, 0x50, 0x4E, 0x47 } });
            TD.TileResult tile = tiles.GetTile(uid, tsid, tileLayer, "0231");
            Console.WriteLine("Tile {0} of tile layer {1}: {2}, {3} bytes", "0231", tileLayer, tile.Status, tile.Tile.Data.Length);

            tileSession.Logout();
            SessionManager.Logout();
            return 0;
        }
    }
}
