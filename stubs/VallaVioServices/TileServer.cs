// Stand-in for the tile server (TileAdminService and TileDataService): its users, sessions, tile layers, tiles by quadkey
// and entitlements (a user to a layer), kept in memory. Calls name the user and the session, which must belong together;
// user "public" has the session "public" without logging in.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.ServiceModel;
using VallaVio.BlinkTileAdmin;
using VallaVio.BlinkTileData;
using TA = VallaVio.BlinkTileAdmin;
using TD = VallaVio.BlinkTileData;

namespace VallaVioServices
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class TileServer : TileAdminServiceSoap, TileDataServiceSoap
    {
        class TileLayer
        {
            public TD.Layer Info;
            public Dictionary<string, Tile> Tiles = new Dictionary<string, Tile>();
        }

        readonly object _lock = new object();
        readonly Dictionary<string, TA.User> _users = new Dictionary<string, TA.User>(StringComparer.OrdinalIgnoreCase)
            { ["demo"] = new TA.User { Id = "demo", Password = "demo", Name = "Demo" } };
        readonly Dictionary<string, string> _sessions = new Dictionary<string, string> { ["public"] = "public" };
        readonly Dictionary<int, TileLayer> _layers = new Dictionary<int, TileLayer>();
        readonly List<Entitlement> _entitlements = new List<Entitlement>();
        int _nextId = 1;

        T Do<T>(string uid, string sid, Func<T, string> work) where T : new()
        {
            lock (_lock)
            {
                T r = new T();
                string error;
                try { error = Valid(uid, sid) ? work(r) : "Invalid session"; }
                catch (Exception e) { error = e.Message; }
                return error == null ? r : Outcome.Failed(r, error);
            }
        }

        bool Valid(string uid, string sid)
        {
            return sid != null && _sessions.TryGetValue(sid, out string owner) && string.Equals(owner, uid, StringComparison.OrdinalIgnoreCase);
        }

        TileLayer Layer(int lid)
        {
            return _layers.TryGetValue(lid, out TileLayer l) ? l : throw new InvalidOperationException("No tile layer " + lid);
        }

        static TA.User Public(TA.User u)
        {
            return new TA.User { Id = u.Id, Name = u.Name };
        }

        // ---- Sessions, the same for both services: Login answers the new session id in Message.
        T Login<T>(string uid, string pwd) where T : new()
        {
            lock (_lock)
            {
                if (uid == null || !_users.TryGetValue(uid, out TA.User u) || u.Password != pwd)
                    return Outcome.Of<T>("Login failed for " + uid);
                string sid = Guid.NewGuid().ToString("N");
                _sessions[sid] = u.Id;
                return Outcome.Of<T>(null, sid);
            }
        }

        T Logout<T>(string uid, string sid) where T : new()
        {
            return Do<T>(uid, sid, r => sid == "public" ? null : _sessions.Remove(sid) ? null : "No session " + sid);
        }

        T IsSessionValid<T>(string uid, string sid) where T : new()
        {
            return Do<T>(uid, sid, r => null);
        }

        TA.LoginResponse TileAdminServiceSoap.Login(TA.LoginRequest request)
        {
            return new TA.LoginResponse { Body = new TA.LoginResponseBody { LoginResult = Login<TA.Result>(request.Body.uid, request.Body.pwd) } };
        }

        TD.LoginResponse TileDataServiceSoap.Login(TD.LoginRequest request)
        {
            return new TD.LoginResponse { Body = new TD.LoginResponseBody { LoginResult = Login<TD.Result>(request.Body.uid, request.Body.pwd) } };
        }

        TA.LogoutResponse TileAdminServiceSoap.Logout(TA.LogoutRequest request)
        {
            return new TA.LogoutResponse { Body = new TA.LogoutResponseBody { LogoutResult = Logout<TA.Result>(request.Body.uid, request.Body.sid) } };
        }

        TD.LogoutResponse TileDataServiceSoap.Logout(TD.LogoutRequest request)
        {
            return new TD.LogoutResponse { Body = new TD.LogoutResponseBody { LogoutResult = Logout<TD.Result>(request.Body.uid, request.Body.sid) } };
        }

        TA.IsSessionValidResponse TileAdminServiceSoap.IsSessionValid(TA.IsSessionValidRequest request)
        {
            return new TA.IsSessionValidResponse { Body = new TA.IsSessionValidResponseBody { IsSessionValidResult = IsSessionValid<TA.Result>(request.Body.uid, request.Body.sid) } };
        }

        TD.IsSessionValidResponse TileDataServiceSoap.IsSessionValid(TD.IsSessionValidRequest request)
        {
            return new TD.IsSessionValidResponse { Body = new TD.IsSessionValidResponseBody { IsSessionValidResult = IsSessionValid<TD.Result>(request.Body.uid, request.Body.sid) } };
        }

        // ---- TileAdmin: users (passwords are never sent back) and entitlements.
        public HelloWorldResponse HelloWorld(HelloWorldRequest request)
        {
            return new HelloWorldResponse { Body = new HelloWorldResponseBody { HelloWorldResult = "Hello World" } };
        }

        public GetUserResponse GetUser(GetUserRequest request)
        {
            var b = request.Body;
            return new GetUserResponse { Body = new GetUserResponseBody { GetUserResult = Do<UserResult>(b.uid, b.sid, r =>
            {
                r.User = b.suid != null && _users.TryGetValue(b.suid, out TA.User u) ? Public(u) : null;
                return r.User == null ? "No user " + b.suid : null;
            }) } };
        }

        public GetUsersResponse GetUsers(GetUsersRequest request)
        {
            var b = request.Body;
            return new GetUsersResponse { Body = new GetUsersResponseBody { GetUsersResult = Do<UsersResult>(b.uid, b.sid, r =>
            {
                r.Users = Outcome.Where(_users.Values, b.filter).Select(Public).ToArray();
                return null;
            }) } };
        }

        public InsertUserResponse InsertUser(InsertUserRequest request)
        {
            var b = request.Body;
            return new InsertUserResponse { Body = new InsertUserResponseBody { InsertUserResult = Do<TA.Result>(b.uid, b.sid, r =>
            {
                if (string.IsNullOrEmpty(b.user?.Id) || _users.ContainsKey(b.user.Id) || b.user.Id.Equals("public", StringComparison.OrdinalIgnoreCase))
                    return "User id missing or taken: " + b.user?.Id;
                _users[b.user.Id] = b.user;
                return null;
            }) } };
        }

        public DeleteUserResponse DeleteUser(DeleteUserRequest request)
        {
            var b = request.Body;
            return new DeleteUserResponse { Body = new DeleteUserResponseBody { DeleteUserResult = Do<TA.Result>(b.uid, b.sid, r =>
            {
                if (b.duid == null || !_users.Remove(b.duid))
                    return "No user " + b.duid;
                _entitlements.RemoveAll(e => string.Equals(e.UserId, b.duid, StringComparison.OrdinalIgnoreCase));
                foreach (var s in _sessions.Where(s => string.Equals(s.Value, b.duid, StringComparison.OrdinalIgnoreCase)).ToList())
                    _sessions.Remove(s.Key);
                return null;
            }) } };
        }

        /// <summary>A user sent without a password keeps the one it has.</summary>
        public UpdateUserResponse UpdateUser(UpdateUserRequest request)
        {
            var b = request.Body;
            return new UpdateUserResponse { Body = new UpdateUserResponseBody { UpdateUserResult = Do<TA.Result>(b.uid, b.sid, r =>
            {
                if (b.user?.Id == null || !_users.TryGetValue(b.user.Id, out TA.User old))
                    return "No user " + b.user?.Id;
                b.user.Password = b.user.Password ?? old.Password;
                _users[b.user.Id] = b.user;
                return null;
            }) } };
        }

        EntitlementsResult Entitlements(string uid, string sid, Func<Entitlement, bool> which)
        {
            return Do<EntitlementsResult>(uid, sid, r => { r.Entitlements = _entitlements.Where(which).ToArray(); return null; });
        }

        public GetEntitlementsResponse GetEntitlements(GetEntitlementsRequest request)
        {
            return new GetEntitlementsResponse { Body = new GetEntitlementsResponseBody { GetEntitlementsResult = Entitlements(request.Body.uid, request.Body.sid, e => true) } };
        }

        public GetEntitlementsByUserResponse GetEntitlementsByUser(GetEntitlementsByUserRequest request)
        {
            var b = request.Body;
            return new GetEntitlementsByUserResponse { Body = new GetEntitlementsByUserResponseBody { GetEntitlementsByUserResult =
                Entitlements(b.uid, b.sid, e => string.Equals(e.UserId, b.euid, StringComparison.OrdinalIgnoreCase)) } };
        }

        public GetEntitlementsByLayerResponse GetEntitlementsByLayer(GetEntitlementsByLayerRequest request)
        {
            var b = request.Body;
            return new GetEntitlementsByLayerResponse { Body = new GetEntitlementsByLayerResponseBody { GetEntitlementsByLayerResult = Entitlements(b.uid, b.sid, e => e.LayerId == b.lid) } };
        }

        /// <summary>Why the entitlement can't be stored (no such user or layer), or null.</summary>
        string Check(Entitlement e)
        {
            if (e == null)
                return "No entitlement";
            if (e.UserId == null || !(_users.ContainsKey(e.UserId) || e.UserId.Equals("public", StringComparison.OrdinalIgnoreCase)))
                return "No user " + e.UserId;
            return _layers.ContainsKey(e.LayerId) ? null : "No tile layer " + e.LayerId;
        }

        /// <summary>The new entitlement's id comes back in Message.</summary>
        public InsertEntitlementResponse InsertEntitlement(InsertEntitlementRequest request)
        {
            var b = request.Body;
            return new InsertEntitlementResponse { Body = new InsertEntitlementResponseBody { InsertEntitlementResult = Do<TA.Result>(b.uid, b.sid, r =>
            {
                string error = Check(b.entitlement);
                if (error != null)
                    return error;
                b.entitlement.Id = _nextId++;
                _entitlements.Add(b.entitlement);
                r.Message = b.entitlement.Id.ToString(CultureInfo.InvariantCulture);
                return null;
            }) } };
        }

        public DeleteEntitlementResponse DeleteEntitlement(DeleteEntitlementRequest request)
        {
            var b = request.Body;
            return new DeleteEntitlementResponse { Body = new DeleteEntitlementResponseBody { DeleteEntitlementResult = Do<TA.Result>(b.uid, b.sid, r =>
                _entitlements.RemoveAll(e => e.Id == b.eid) > 0 ? null : "No entitlement " + b.eid) } };
        }

        public UpdateEntitlementResponse UpdateEntitlement(UpdateEntitlementRequest request)
        {
            var b = request.Body;
            return new UpdateEntitlementResponse { Body = new UpdateEntitlementResponseBody { UpdateEntitlementResult = Do<TA.Result>(b.uid, b.sid, r =>
            {
                int i = b.entitlement == null ? -1 : _entitlements.FindIndex(e => e.Id == b.entitlement.Id);
                if (i < 0)
                    return "No entitlement " + b.entitlement?.Id;
                string error = Check(b.entitlement);
                if (error == null)
                    _entitlements[i] = b.entitlement;
                return error;
            }) } };
        }

        // ---- TileData: tile layers and their tiles, each keyed by its quadkey.
        static string QuadKeyError(Tile tile)
        {
            return string.IsNullOrEmpty(tile?.QuadKey) || tile.QuadKey.Any(c => c < '0' || c > '3') ? "Bad quadkey " + tile?.QuadKey : null;
        }

        public InsertTileResponse InsertTile(InsertTileRequest request)
        {
            var b = request.Body;
            return new InsertTileResponse { Body = new InsertTileResponseBody { InsertTileResult = Do<TD.Result>(b.uid, b.sid, r =>
            {
                TileLayer l = Layer(b.lid);
                string error = QuadKeyError(b.tile) ?? (l.Tiles.ContainsKey(b.tile.QuadKey) ? "Tile " + b.tile.QuadKey + " exists" : null);
                if (error == null)
                    l.Tiles[b.tile.QuadKey] = b.tile;
                return error;
            }) } };
        }

        public DeleteTileResponse DeleteTile(DeleteTileRequest request)
        {
            var b = request.Body;
            return new DeleteTileResponse { Body = new DeleteTileResponseBody { DeleteTileResult = Do<TD.Result>(b.uid, b.sid, r =>
                Layer(b.lid).Tiles.Remove(b.qk ?? "") ? null : "No tile " + b.qk) } };
        }

        public UpdateTileResponse UpdateTile(UpdateTileRequest request)
        {
            var b = request.Body;
            return new UpdateTileResponse { Body = new UpdateTileResponseBody { UpdateTileResult = Do<TD.Result>(b.uid, b.sid, r =>
            {
                TileLayer l = Layer(b.lid);
                if (b.tile?.QuadKey == null || !l.Tiles.ContainsKey(b.tile.QuadKey))
                    return "No tile " + b.tile?.QuadKey;
                l.Tiles[b.tile.QuadKey] = b.tile;
                return null;
            }) } };
        }

        public GetTileResponse GetTile(GetTileRequest request)
        {
            var b = request.Body;
            return new GetTileResponse { Body = new GetTileResponseBody { GetTileResult = Do<TileResult>(b.uid, b.sid, r =>
            {
                if (!Layer(b.lid).Tiles.TryGetValue(b.qk ?? "", out Tile t))
                    return "No tile " + b.qk;
                r.Tile = t;
                return null;
            }) } };
        }

        public GetTileLayerResponse GetTileLayer(GetTileLayerRequest request)
        {
            var b = request.Body;
            return new GetTileLayerResponse { Body = new GetTileLayerResponseBody { GetTileLayerResult = Do<LayerResult>(b.uid, b.sid, r =>
            {
                r.Layer = Layer(b.lid).Info;
                return null;
            }) } };
        }

        public GetTileLayersResponse GetTileLayers(GetTileLayersRequest request)
        {
            var b = request.Body;
            return new GetTileLayersResponse { Body = new GetTileLayersResponseBody { GetTileLayersResult = Do<LayersResult>(b.uid, b.sid, r =>
            {
                r.Layers = Outcome.Where(_layers.Values.Select(l => l.Info), b.filter).ToArray();
                return null;
            }) } };
        }

        /// <summary>The new layer's id comes back in Message.</summary>
        public InsertTileLayerResponse InsertTileLayer(InsertTileLayerRequest request)
        {
            var b = request.Body;
            return new InsertTileLayerResponse { Body = new InsertTileLayerResponseBody { InsertTileLayerResult = Do<TD.Result>(b.uid, b.sid, r =>
            {
                if (b.layer == null)
                    return "No layer";
                b.layer.Id = _nextId++;
                _layers[b.layer.Id] = new TileLayer { Info = b.layer };
                r.Message = b.layer.Id.ToString(CultureInfo.InvariantCulture);
                return null;
            }) } };
        }

        public DeleteTileLayerResponse DeleteTileLayer(DeleteTileLayerRequest request)
        {
            var b = request.Body;
            return new DeleteTileLayerResponse { Body = new DeleteTileLayerResponseBody { DeleteTileLayerResult = Do<TD.Result>(b.uid, b.sid, r =>
            {
                _layers.Remove(Layer(b.lid).Info.Id);
                _entitlements.RemoveAll(e => e.LayerId == b.lid);
                return null;
            }) } };
        }

        public UpdateTileLayerResponse UpdateTileLayer(UpdateTileLayerRequest request)
        {
            var b = request.Body;
            return new UpdateTileLayerResponse { Body = new UpdateTileLayerResponseBody { UpdateTileLayerResult = Do<TD.Result>(b.uid, b.sid, r =>
            {
                Layer(b.layer?.Id ?? 0).Info = b.layer;
                return null;
            }) } };
        }
    }
}
