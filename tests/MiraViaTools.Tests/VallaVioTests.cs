/*
 * Integration tests for the VallaVio service wrappers: authentication and sessions, layer data and
 * tiles, layer and category administration, users and entitlements, the tile server, and the
 * licence service. VallaVioStandIn is a class fixture, so xUnit starts one set of services for the
 * whole class, and every test shares their state. Each test therefore creates its own layers,
 * users and categories and works with the ids the calls return. Every test body goes through Run,
 * which clears the synchronization context, and calls that may show a dialog go through Dialogs,
 * which answers the dialogs and counts them.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using VallaVio;
using Xunit;
using AD = VallaVio.AdminData;
using AU = VallaVio.AdminUser;
using D2 = VallaVio.Data2;
using TA = VallaVio.BlinkTileAdmin;
using TD = VallaVio.BlinkTileData;

namespace MiraViaTools.Tests
{
    /// <summary>The VallaVio services stand-in on a free loopback port; MIRAVIA_SERVICES_ROOT points the wrappers at it.</summary>
    public sealed class VallaVioStandIn : IDisposable
    {
        /// <summary>
        /// Owns the running services; Dispose stops them once all of the class's tests are done.
        /// </summary>
        readonly VallaVioServices.StandIn _standIn;

        public VallaVioStandIn()
        {
            // Port 0 lets the operating system choose a free port, which is released before the
            // services bind it.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            _standIn = VallaVioServices.StandIn.Start(port);
            Environment.SetEnvironmentVariable("MIRAVIA_SERVICES_ROOT", _standIn.Root);
        }

        public void Dispose()
        {
            _standIn.Dispose();
        }
    }

    // Job 15: the VallaVio wrappers, default-constructed as a caller makes them, against the stand-in services.
    public class VallaVioTests : IClassFixture<VallaVioStandIn>
    {
        // Mono's WCF client finishes a call through the thread's synchronization context, which a thread blocked in the
        // call never runs: each job runs with none, and the login forms must not install the WinForms one.
        static void Run(Action job)
        {
            // The current context and the AutoInstall flag are both saved, so finally can restore
            // them even when an assertion inside the job throws; they are restored in reverse
            // order of the changes.
            SynchronizationContext context = SynchronizationContext.Current;
            bool autoInstall = WindowsFormsSynchronizationContext.AutoInstall;
            SynchronizationContext.SetSynchronizationContext(null);
            WindowsFormsSynchronizationContext.AutoInstall = false;
            try { job(); }
            finally
            {
                WindowsFormsSynchronizationContext.AutoInstall = autoInstall;
                SynchronizationContext.SetSynchronizationContext(context);
            }
        }

        /// <summary>Runs open, answering each dialog it shows with OK (closing it after five tries); returns how many answers it took.</summary>
        static int Dialogs(Action open)
        {
            // A System.Windows.Forms.Timer ticks only through a message loop on this thread. It
            // fires while a modal dialog pumps messages, but not while open runs without one, so a
            // call that shows no dialog returns 0.
            int answers = 0;
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    // OpenForms is copied to a list because closing a form changes the collection
                    // during the loop. Each form handled adds one to answers. After five, or for a
                    // form with no accept button, the form is closed instead of clicked, so open
                    // cannot stay stuck.
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                        if (++answers > 5 || f.AcceptButton == null) f.Close(); else f.AcceptButton.PerformClick();
                };
                timer.Start();
                open();
            }
            // A count of 1 means the first click on OK closed the only dialog.
            return answers;
        }

        static string Login()
        {
            // Returns the session id; a refused login gives an empty string, as the logon test
            // shows.
            return new AuthenticationService().Login("demo", "demo");
        }

        static D2.Feature Feature(string wkt, params string[] nameValues)
        {
            // Pairs arrive flat as name, value, name, value: ("NAME", "W1", "DEPTH", "5200") gives
            // two attributes, and the integer division drops an odd trailing name.
            return new D2.Feature { Geometry = wkt, Attributes = Enumerable.Range(0, nameValues.Length / 2)
                .Select(i => new D2.Attribute { Name = nameValues[2 * i], Value = nameValues[2 * i + 1] }).ToArray() };
        }

        static string AddLayer(string sid, string name, string tableInfo)
        {
            // The table name is the lower-cased layer name, and the layer uses EPSG 4326; the
            // returned Message is the new layer's id.
            return new AdminDataService().AddLayer(sid, new AD.Layer { Name = name, Table = name.ToLower(), EPSG = 4326 }, tableInfo).Message;
        }

        [Fact]
        public void LogonDialogGivesSessionThatLogoutEndsAndVerifyRenews()
        {
            Run(() =>
            {
                bool ok = false;
                // The user id is set before the dialog opens; exactly one dialog is shown and
                // accepted.
                SessionManager.UserId = "demo";
                Assert.Equal(1, Dialogs(() => ok = SessionManager.ShowLogonDialog()));
                Assert.True(ok);
                // The saved password is encrypted, not the typed text.
                using (var key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE\\MiraVia\\Account"))
                    Assert.NotEqual("demo", key.GetValue("pwd"));
                var auth = new AuthenticationService();
                string first = SessionManager.SessionId;
                Assert.True(auth.IsSessionValid(first));
                // A session that is still valid is kept without any dialog.
                Assert.Equal(0, Dialogs(() => ok = SessionManager.VerifySession()));
                Assert.True(ok);

                // Logout ends the session on the server too, so the old id then fails
                // IsSessionValid.
                Assert.True(SessionManager.Logout());
                Assert.False(auth.IsSessionValid(first));
                // The kept credentials log in again without a dialog.
                Assert.Equal(0, Dialogs(() => ok = SessionManager.VerifySession()));
                Assert.True(ok);
                Assert.NotEqual(first, SessionManager.SessionId);
                Assert.Equal("", auth.Login("demo", "wrong"));
            });
        }

        [Fact]
        public void LayerFeaturesAreAppendedQueriedUpdatedDeletedAndReadByTile()
        {
            Run(() =>
            {
                string sid = Login();
                // Columns are given as SQL-style text, and GetLayerAttributes lists them in the
                // order declared.
                string lid = AddLayer(sid, "Wells", "NAME varchar(50), DEPTH float");
                var data = new DataService();
                Assert.Equal(new[] { "NAME", "DEPTH" }, data.GetLayerAttributes(sid, lid).Attributes.Select(a => a.Name));
                // The returned ids count from 1 within the new layer, even though other tests in
                // the class add features to other layers.
                Assert.Equal("1,2,3", data.AppendFeatures(sid, lid, new[] { Feature("POINT (-104.70 40.50)", "NAME", "W1", "DEPTH", "5200"),
                    Feature("POINT (-104.68 40.51)", "NAME", "W2", "DEPTH", "7400"), Feature("POINT (10 50)", "NAME", "W3", "DEPTH", "300") }).Message);

                // With an empty filter, the last two arguments narrow the id list: (2, 0) gives
                // ids 2 and 3, and (0, 1) only id 1; zeros keep every match.
                Assert.Equal(new[] { 2 }, data.QueryLayer(sid, lid, "DEPTH > 6000", 0, 0).Ids);
                Assert.Equal(new[] { 2, 3 }, data.QueryLayer(sid, lid, "", 2, 0).Ids);
                Assert.Equal(new[] { 1 }, data.QueryLayer(sid, lid, "", 0, 1).Ids);
                Assert.Equal("W3", data.ReadLayer(sid, lid, new[] { 3 }).Features.Single().Attributes[0].Value);

                // Update matches by Id, so Id is set on the built feature. Raising W1's depth to
                // 6100 makes both W1 and W2 pass the filter, and they come back in id order.
                Assert.Equal(D2.Status.Success, data.UpdateFeatures(sid, lid, new[] { Feature("POINT (-104.70 40.50)", "NAME", "W1", "DEPTH", "6100") }.Select(f => { f.Id = 1; return f; }).ToArray()).Status);
                Assert.Equal(new[] { "W1", "W2" }, data.ReadQueryLayer(sid, lid, "DEPTH > 6000", 0, 0).Features.Select(f => f.Attributes[0].Value));
                // Appends are refused for an attribute the layer lacks and for text in the float
                // column.
                Assert.Equal(D2.Status.Fail, data.AppendFeatures(sid, lid, new[] { Feature("POINT (0 0)", "COLOR", "red") }).Status);
                Assert.Equal(D2.Status.Fail, data.AppendFeatures(sid, lid, new[] { Feature("POINT (0 0)", "DEPTH", "deep") }).Status);

                // Quadkey 023 is the level-3 tile over Colorado.
                Assert.Equal(new[] { 1, 2 }, data.ReadTile(sid, lid, "023").Features.Select(f => f.Id));
                // Only W3 at (10, 50) lay outside that tile; deleting it leaves ids 1 and 2 in the
                // full list.
                Assert.Equal(D2.Status.Success, data.DeleteFeatures(sid, lid, new[] { 3 }).Status);
                Assert.Equal(new[] { 1, 2 }, data.QueryLayer(sid, lid, "", 0, 0).Ids);
                // An unknown session id is refused with Fail rather than an exception.
                Assert.Equal(D2.Status.Fail, data.GetLayers("no-session").Status);
            });
        }

        [Fact]
        public void LayerAndCategoryAdministration()
        {
            Run(() =>
            {
                string sid = Login();
                var admin = new AdminDataService();
                string lid = AddLayer(sid, "Parcels", "APN varchar(20)");
                // Category ids, like layer ids, come back in Message.
                string cid = admin.AddCategory(sid, new AD.Category { Name = "Cadastre" }).Message;
                Assert.Equal(AD.Status.Success, admin.AddLayerCategory(sid, lid, cid).Status);
                // Linking a layer to an unknown category fails.
                Assert.Equal(AD.Status.Fail, admin.AddLayerCategory(sid, lid, "no-such-category").Status);
                Assert.Equal("Cadastre", admin.QueryLayerCategory(sid, lid).Categories.Single().Name);
                Assert.Equal(new[] { cid }, new DataService().GetLayer(sid, lid).Layers[0].Categories);

                // With auto-update on, an append refreshes the layer's extent and count. The
                // triangle spans x 1–3 and y 2–5, so the layer reads 1, 3, 2, 5 and one feature.
                admin.SetLayerAutoUpdate(sid, lid, true);
                new DataService().AppendFeatures(sid, lid, new[] { Feature("POLYGON ((1 2, 3 2, 3 5, 1 2))", "APN", "001-002") });
                AD.Layer layer = admin.QueryLayers(sid, "Name = 'Parcels'").Layers.Single();
                Assert.Equal(new[] { 1.0, 3, 2, 5, 1 }, new[] { layer.XMin, layer.XMax, layer.YMin, layer.YMax, layer.FeatureCount });

                layer.Name = "Parcels 2024";
                admin.UpdateLayer(sid, layer);
                // In query text, * is the LIKE wildcard, and the renamed layer keeps its id.
                Assert.Equal(lid, admin.QueryLayers(sid, "Name LIKE 'Parcels 2*'").Layers.Single().Id);
                admin.UpdateCategory(sid, new AD.Category { Id = cid, Name = "Land" });
                Assert.Equal(cid, admin.QueryCategories(sid, "Name = 'Land'").Categories.Single().Id);

                // Deleting a category also removes its link to the layer.
                Assert.Equal(AD.Status.Success, admin.DeleteCategory(sid, cid).Status);
                Assert.Empty(admin.QueryLayerCategory(sid, lid).Categories);
                Assert.Equal(AD.Status.Success, admin.DeleteLayer(sid, lid).Status);
                Assert.Empty(admin.QueryLayers(sid, "Name = 'Parcels 2024'").Layers);
            });
        }

        [Fact]
        public void EntitlementsGrantLayersDirectlyAndThroughCategories()
        {
            Run(() =>
            {
                string sid = Login();
                var admin = new AdminDataService();
                var grants = new AdminEntitlementService();
                // The new user starts with no grants, so each list below holds only what this test
                // adds.
                new AdminUserService().AddUser(sid, new AU.User { Id = "ann", Password = "pw", Name = "Ann" });
                string roads = AddLayer(sid, "Roads", ""), rivers = AddLayer(sid, "Rivers", "");
                string water = admin.AddCategory(sid, new AD.Category { Name = "Water" }).Message;
                admin.AddLayerCategory(sid, rivers, water);

                // Granting the same layer twice fails, and so does a grant to an unknown user.
                Assert.Equal(VallaVio.AdminEntitlement.Status.Success, grants.AddUserLayer(sid, "ann", roads).Status);
                Assert.Equal(VallaVio.AdminEntitlement.Status.Fail, grants.AddUserLayer(sid, "ann", roads).Status);
                Assert.Equal(VallaVio.AdminEntitlement.Status.Fail, grants.AddUserLayer(sid, "nobody", roads).Status);
                grants.AddUserCategory(sid, "ann", water);
                Assert.Equal(new[] { "Roads" }, grants.QueryUserLayers(sid, "ann").Layers.Select(l => l.Name));
                Assert.Equal(new[] { "Water" }, grants.QueryUserCategories(sid, "ann").Categories.Select(c => c.Name));
                // The effective list joins direct grants (Roads) with layers reached through
                // granted categories (Rivers, through Water).
                Assert.Equal(new[] { "Roads", "Rivers" }, grants.QueryUserLayersEffective(sid, "ann").Layers.Select(l => l.Name));

                // Removing either route removes only its own layer; with both gone, the list is
                // empty.
                grants.DeleteUserLayer(sid, "ann", roads);
                Assert.Equal(new[] { "Rivers" }, grants.QueryUserLayersEffective(sid, "ann").Layers.Select(l => l.Name));
                grants.DeleteUserCategory(sid, "ann", water);
                Assert.Empty(grants.QueryUserLayersEffective(sid, "ann").Layers);
            });
        }

        [Fact]
        public void UsersErrorsAndSessions()
        {
            Run(() =>
            {
                string sid = Login();
                var users = new AdminUserService();
                var auth = new AuthenticationService();
                Assert.Equal(AU.Status.Success, users.AddUser(sid, new AU.User { Id = "bob", Password = "pw1", Name = "Bob" }).Status);
                // A second user with the same Id is refused.
                Assert.Equal(AU.Status.Fail, users.AddUser(sid, new AU.User { Id = "bob", Password = "x" }).Status);
                AU.User bob = users.QueryUsers(sid, "Id = 'bob'").Users.Single();
                // The queried user comes back without its password.
                Assert.Null(bob.Password);
                bob.Name = "Robert";
                // The queried object is sent back with only Name changed.
                users.UpdateUser(sid, bob);
                Assert.Equal("Robert", users.QueryUsers(sid, "Id = 'bob'").Users.Single().Name);
                string bobSid = auth.Login("bob", "pw1");
                Assert.NotEqual("", bobSid);

                // A failed login records an error with this message; the test finds it and then
                // deletes it by id.
                Assert.Equal("", auth.Login("bob", "wrong"));
                AU.Error error = users.QueryErrors(sid, "Message = 'Login failed for bob'").Errors.Single();
                users.DeleteError(sid, error.Id);
                Assert.Empty(users.QueryErrors(sid, "Message = 'Login failed for bob'").Errors);

                // The user's login shows up as a session that an administrator can delete, after
                // which it is no longer valid.
                Assert.Equal(bobSid, users.QuerySessions(sid, "UserId = 'bob'").Sessions.Single().Id);
                users.DeleteSession(sid, bobSid);
                Assert.False(auth.IsSessionValid(bobSid));
                // After DeleteUser, the old password no longer logs in.
                users.DeleteUser(sid, "bob");
                Assert.Equal("", auth.Login("bob", "pw1"));
                Assert.Equal(AU.Status.Fail, users.QueryUsers("no-session", "").Status);
            });
        }

        [Fact]
        public void TileServerSessionByCredentialsDialogAndPublicUser()
        {
            Run(() =>
            {
                bool ok = false;
                var tiles = new BlinkTileDataService();
                // With credentials set, VerifySession(false) logs in without any dialog.
                var manager = new BlinkServerSessionManager(tiles) { UserId = "demo", Password = "demo" };
                Assert.Equal(0, Dialogs(() => ok = manager.VerifySession(false)));
                Assert.True(ok);
                // A session is checked together with its user id, so the same session under
                // another user fails.
                Assert.Equal(TD.Status.Success, tiles.IsSessionValid("demo", manager.SessionId).Status);
                Assert.Equal(TD.Status.Fail, tiles.IsSessionValid("someone", manager.SessionId).Status);
                Assert.True(manager.Logout());
                Assert.Equal(TD.Status.Fail, tiles.IsSessionValid("demo", manager.SessionId).Status);

                // ShowLogonDialog shows the dialog even with credentials preset, and one OK
                // accepts them.
                var prompted = new BlinkServerSessionManager(tiles) { UserId = "demo", Password = "demo" };
                Assert.Equal(1, Dialogs(() => ok = prompted.ShowLogonDialog()));
                Assert.True(ok);
                Assert.Equal(TD.Status.Success, tiles.IsSessionValid("demo", prompted.SessionId).Status);

                // A wrong password returns false, while the Public user verifies with no password
                // set.
                Assert.False(new BlinkServerSessionManager(tiles) { UserId = "demo", Password = "bad" }.VerifySession(false));
                Assert.True(new BlinkServerSessionManager(tiles) { UserId = "Public" }.VerifySession(false));
            });
        }

        [Fact]
        public void TileAdminUsersAndEntitlements()
        {
            Run(() =>
            {
                var admin = new BlinkTileAdminService();
                // Tile-service calls take the caller's user id plus the session id that Login
                // returns in Message.
                string sid = admin.Login("demo", "demo").Message;
                Assert.Equal(TA.Status.Success, admin.InsertUser("demo", sid, new TA.User { Id = "carol", Password = "pw", Name = "Carol" }).Status);
                // Inserting an existing user id fails, and a read leaves the password out.
                Assert.Equal(TA.Status.Fail, admin.InsertUser("demo", sid, new TA.User { Id = "carol" }).Status);
                Assert.Null(admin.GetUser("demo", sid, "carol").User.Password);
                // An update with only Id and Name set renames the user, and the stored password
                // still logs in afterwards.
                admin.UpdateUser("demo", sid, new TA.User { Id = "carol", Name = "Caroline" });
                Assert.Equal("carol", admin.GetUsers("demo", sid, "Name = 'Caroline'").Users.Single().Id);
                Assert.Equal(TA.Status.Success, admin.Login("carol", "pw").Status);

                // Layer and entitlement ids come back as integer text in Message.
                int lid = int.Parse(new BlinkTileDataService().InsertTileLayer("demo", sid, new TD.Layer { Name = "Base" }).Message);
                int eid = int.Parse(admin.InsertEntitlement("demo", sid, new TA.Entitlement { UserId = "carol", LayerId = lid }).Message);
                // An entitlement to a layer id that does not exist (-1) is refused.
                Assert.Equal(TA.Status.Fail, admin.InsertEntitlement("demo", sid, new TA.Entitlement { UserId = "carol", LayerId = -1 }).Status);
                Assert.Equal(lid, admin.GetEntitlementsByUser("demo", sid, "carol").Entitlements.Single().LayerId);
                Assert.Equal("carol", admin.GetEntitlementsByLayer("demo", sid, lid).Entitlements.Single().UserId);
                // Moving the entitlement to another user leaves this user's list empty.
                admin.UpdateEntitlement("demo", sid, new TA.Entitlement { Id = eid, UserId = "demo", LayerId = lid });
                Assert.Empty(admin.GetEntitlementsByUser("demo", sid, "carol").Entitlements);
                admin.DeleteEntitlement("demo", sid, eid);
                Assert.DoesNotContain(admin.GetEntitlements("demo", sid).Entitlements, e => e.Id == eid);

                // Once deleted, the user can no longer log in, and an unknown session is refused.
                admin.DeleteUser("demo", sid, "carol");
                Assert.Equal(TA.Status.Fail, admin.Login("carol", "pw").Status);
                Assert.Equal(TA.Status.Fail, admin.GetUsers("demo", "no-session", "").Status);
            });
        }

        [Fact]
        public void TilesAreStoredByQuadkeyReadUpdatedAndDeleted()
        {
            Run(() =>
            {
                var tiles = new BlinkTileDataService();
                string sid = tiles.Login("demo", "demo").Message;
                int lid = int.Parse(tiles.InsertTileLayer("demo", sid, new TD.Layer { Name = "Imagery" }).Message);
                // A quadkey holds a tile only once: a second insert fails, and UpdateTile is the
                // way to replace the bytes.
                Assert.Equal(TD.Status.Success, tiles.InsertTile("demo", sid, lid, new TD.Tile { QuadKey = "0231", Data = new byte[] { 1, 2, 3 } }).Status);
                Assert.Equal(TD.Status.Fail, tiles.InsertTile("demo", sid, lid, new TD.Tile { QuadKey = "0231", Data = new byte[] { 4 } }).Status);
                // Refused: the key has a digit outside the quadkey range 0–3, and the tile carries
                // no data.
                Assert.Equal(TD.Status.Fail, tiles.InsertTile("demo", sid, lid, new TD.Tile { QuadKey = "0291" }).Status);
                Assert.Equal(new byte[] { 1, 2, 3 }, tiles.GetTile("demo", sid, lid, "0231").Tile.Data);
                tiles.UpdateTile("demo", sid, lid, new TD.Tile { QuadKey = "0231", Data = new byte[] { 9 } });
                Assert.Equal(new byte[] { 9 }, tiles.GetTile("demo", sid, lid, "0231").Tile.Data);

                tiles.UpdateTileLayer("demo", sid, new TD.Layer { Id = lid, Name = "Imagery 2024" });
                Assert.Equal("Imagery 2024", tiles.GetTileLayer("demo", sid, lid).Layer.Name);
                Assert.Equal(lid, tiles.GetTileLayers("demo", sid, "Name = 'Imagery 2024'").Layers.Single().Id);
                // Deleting the tile, and then the layer, makes each later read fail.
                tiles.DeleteTile("demo", sid, lid, "0231");
                Assert.Equal(TD.Status.Fail, tiles.GetTile("demo", sid, lid, "0231").Status);
                tiles.DeleteTileLayer("demo", sid, lid);
                Assert.Equal(TD.Status.Fail, tiles.GetTileLayer("demo", sid, lid).Status);
            });
        }

        [Fact]
        public void LicenceServiceRefusesCheckoutAndCheckin()
        {
            Run(() =>
            {
                // Both checkout and checkin come back with Fail for these arguments.
                var licence = new SoftwareLicenseService();
                Assert.Equal(VallaVio.SoftwareLicense.Status.Fail, licence.CheckoutLicense("mid", "user", "pc", "key", "QT", 60).Status);
                Assert.Equal(VallaVio.SoftwareLicense.Status.Fail, licence.CheckinLicense("mid", "user", "pc", "key", "QT").Status);
            });
        }
    }
}
