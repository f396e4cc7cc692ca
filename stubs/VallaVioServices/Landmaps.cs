// Stand-in for the landmaps services (Authentication, AdminData, AdminEntitlement, AdminUser and the ASMX DataService):
// users, sessions, error log, layers with their features, categories and entitlements, all kept in memory.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.ServiceModel;
using System.Text.RegularExpressions;
using VallaVio.AdminData;
using VallaVio.AdminEntitlement;
using VallaVio.AdminUser;
using VallaVio.Authentication;
using D2 = VallaVio.Data2;
using AE = VallaVio.AdminEntitlement;

namespace VallaVioServices
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class Landmaps : AuthenticationServiceSoap, AdminDataServiceSoap, AdminEntitlementServiceSoap, AdminUserServiceSoap
    {
        internal class LayerRecord
        {
            public VallaVio.AdminData.Layer Info;
            public List<D2.Attribute> Fields = new List<D2.Attribute>();
            public List<D2.Feature> Features = new List<D2.Feature>();
            public HashSet<string> Categories = new HashSet<string>();
            public int NextFid = 1;
        }

        readonly object _lock = new object();
        // The account SessionManager falls back to (user "demo", password "demo").
        readonly Dictionary<string, User> _users = new Dictionary<string, User> { ["demo"] = new User { Id = "demo", Password = "demo", Name = "Demo" } };
        readonly Dictionary<string, Session> _sessions = new Dictionary<string, Session>();
        readonly List<Error> _errors = new List<Error>();
        internal readonly Dictionary<string, LayerRecord> Layers = new Dictionary<string, LayerRecord>();
        readonly Dictionary<string, VallaVio.AdminData.Category> _categories = new Dictionary<string, VallaVio.AdminData.Category>();
        readonly Dictionary<string, HashSet<string>> _userLayers = new Dictionary<string, HashSet<string>>();
        readonly Dictionary<string, HashSet<string>> _userCategories = new Dictionary<string, HashSet<string>>();
        int _nextError = 1, _nextId = 1;

        /// <summary>
        /// Runs one call of a valid session: work fills the result and answers null, or answers why it failed. Failures
        /// (an invalid session, a refused call, a bad query) come back as Status Fail and go to the error log.
        /// </summary>
        internal T Do<T>(string sid, Func<T, string> work) where T : new()
        {
            lock (_lock)
            {
                T r = new T();
                string error;
                try { error = sid != null && _sessions.ContainsKey(sid) ? work(r) : "Invalid session"; }
                catch (Exception e) { error = e.Message; }
                return error == null ? r : Outcome.Failed(r, Log(sid, error));
            }
        }

        string Log(string sid, string error)
        {
            _errors.Add(new Error { Id = _nextError++, Time = DateTime.Now, UserId = sid != null && _sessions.TryGetValue(sid, out Session s) ? s.UserId : "", Message = error });
            return error;
        }

        internal LayerRecord Layer(string lid)
        {
            return lid != null && Layers.TryGetValue(lid, out LayerRecord l) ? l : throw new InvalidOperationException("No layer " + lid);
        }

        static string NewId<TValue>(Dictionary<string, TValue> map, string id, ref int next)
        {
            if (string.IsNullOrEmpty(id))
                while (map.ContainsKey(id = (next++).ToString(CultureInfo.InvariantCulture))) { }
            return map.ContainsKey(id) ? throw new InvalidOperationException(id + " exists") : id;
        }

        static HashSet<string> Set(Dictionary<string, HashSet<string>> map, string key)
        {
            if (!map.TryGetValue(key, out HashSet<string> set))
                map[key] = set = new HashSet<string>();
            return set;
        }

        // ---- Authentication: Login answers a session id, or "" when the user or password is wrong.
        public LoginResponse Login(LoginRequest request)
        {
            lock (_lock)
            {
                string sid = "";
                if (request.Body.uid != null && _users.TryGetValue(request.Body.uid, out User u) && u.Password == request.Body.pwd)
                    _sessions[sid = Guid.NewGuid().ToString("N")] = new Session { Id = sid, UserId = u.Id, Started = DateTime.Now };
                else
                    Log(null, "Login failed for " + request.Body.uid);
                return new LoginResponse { Body = new LoginResponseBody { LoginResult = sid } };
            }
        }

        public LogoutResponse Logout(LogoutRequest request)
        {
            lock (_lock)
                _sessions.Remove(request.Body.sid ?? "");
            return new LogoutResponse { Body = new LogoutResponseBody() };
        }

        public IsSessionValidResponse IsSessionValid(IsSessionValidRequest request)
        {
            lock (_lock)
                return new IsSessionValidResponse { Body = new IsSessionValidResponseBody { IsSessionValidResult = _sessions.ContainsKey(request.Body.sid ?? "") } };
        }

        // ---- AdminData: layers (their table's fields come from tableInfo, "NAME varchar(50), DEPTH float") and categories.
        internal static void UpdateBounds(LayerRecord l)
        {
            double[][] xy = l.Features.SelectMany(f => Coordinates(f.Geometry)).ToArray();
            l.Info.XMin = xy.Length == 0 ? 0 : xy.Min(c => c[0]);
            l.Info.XMax = xy.Length == 0 ? 0 : xy.Max(c => c[0]);
            l.Info.YMin = xy.Length == 0 ? 0 : xy.Min(c => c[1]);
            l.Info.YMax = xy.Length == 0 ? 0 : xy.Max(c => c[1]);
        }

        /// <summary>The x y pairs of a WKT geometry.</summary>
        internal static IEnumerable<double[]> Coordinates(string wkt)
        {
            var numbers = Regex.Matches(wkt ?? "", @"-?\d+(\.\d+)?([eE][-+]?\d+)?").Cast<Match>().Select(m => double.Parse(m.Value, CultureInfo.InvariantCulture)).ToArray();
            for (int i = 0; i + 1 < numbers.Length; i += 2)
                yield return new[] { numbers[i], numbers[i + 1] };
        }

        public UpdateLayerBoundsResponse UpdateLayerBounds(UpdateLayerBoundsRequest request)
        {
            var b = request.Body;
            return new UpdateLayerBoundsResponse { Body = new UpdateLayerBoundsResponseBody { UpdateLayerBoundsResult = Do<VallaVio.AdminData.OperationResult>(b.sid, r => { UpdateBounds(Layer(b.lid)); return null; }) } };
        }

        public UpdateLayerFeatureCountResponse UpdateLayerFeatureCount(UpdateLayerFeatureCountRequest request)
        {
            var b = request.Body;
            return new UpdateLayerFeatureCountResponse { Body = new UpdateLayerFeatureCountResponseBody { UpdateLayerFeatureCountResult = Do<VallaVio.AdminData.OperationResult>(b.sid, r =>
            {
                LayerRecord l = Layer(b.lid);
                l.Info.FeatureCount = l.Features.Count;
                return null;
            }) } };
        }

        /// <summary>An auto-updated layer keeps its bounds and feature count current with every feature change.</summary>
        public SetLayerAutoUpdateResponse SetLayerAutoUpdate(SetLayerAutoUpdateRequest request)
        {
            var b = request.Body;
            return new SetLayerAutoUpdateResponse { Body = new SetLayerAutoUpdateResponseBody { SetLayerAutoUpdateResult = Do<VallaVio.AdminData.OperationResult>(b.sid, r =>
            {
                Layer(b.lid).Info.AutoUpdate = b.autoUpdate;
                return null;
            }) } };
        }

        public QueryLayersResponse QueryLayers(QueryLayersRequest request)
        {
            var b = request.Body;
            return new QueryLayersResponse { Body = new QueryLayersResponseBody { QueryLayersResult = Do<VallaVio.AdminData.QueryLayersResult>(b.sid, r =>
            {
                r.Layers = Outcome.Where(Layers.Values.Select(l => l.Info), b.query).ToArray();
                return null;
            }) } };
        }

        public AddLayerResponse AddLayer(AddLayerRequest request)
        {
            var b = request.Body;
            return new AddLayerResponse { Body = new AddLayerResponseBody { AddLayerResult = Do<VallaVio.AdminData.OperationResult>(b.sid, r =>
            {
                if (b.layer == null)
                    return "No layer";
                LayerRecord l = new LayerRecord { Info = b.layer };
                foreach (string column in (b.tableInfo ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] nameType = column.Trim().Split(new[] { ' ' }, 2);
                    l.Fields.Add(new D2.Attribute { Name = nameType[0], Type = nameType.Length > 1 ? nameType[1].Trim() : "varchar" });
                }
                Layers[r.Message = b.layer.Id = NewId(Layers, b.layer.Id, ref _nextId)] = l;
                return null;
            }) } };
        }

        public DeleteLayerResponse DeleteLayer(DeleteLayerRequest request)
        {
            var b = request.Body;
            return new DeleteLayerResponse { Body = new DeleteLayerResponseBody { DeleteLayerResult = Do<VallaVio.AdminData.OperationResult>(b.sid, r =>
            {
                Layers.Remove(Layer(b.lid).Info.Id);
                foreach (HashSet<string> granted in _userLayers.Values)
                    granted.Remove(b.lid);
                return null;
            }) } };
        }

        public UpdateLayerResponse UpdateLayer(UpdateLayerRequest request)
        {
            var b = request.Body;
            return new UpdateLayerResponse { Body = new UpdateLayerResponseBody { UpdateLayerResult = Do<VallaVio.AdminData.OperationResult>(b.sid, r =>
            {
                Layer(b.layer?.Id).Info = b.layer;
                return null;
            }) } };
        }

        public QueryLayerCategoryResponse QueryLayerCategory(QueryLayerCategoryRequest request)
        {
            var b = request.Body;
            return new QueryLayerCategoryResponse { Body = new QueryLayerCategoryResponseBody { QueryLayerCategoryResult = Do<VallaVio.AdminData.QueryCategoriesResult>(b.sid, r =>
            {
                r.Categories = Layer(b.lid).Categories.Select(c => _categories[c]).ToArray();
                return null;
            }) } };
        }

        public AddLayerCategoryResponse AddLayerCategory(AddLayerCategoryRequest request)
        {
            var b = request.Body;
            return new AddLayerCategoryResponse { Body = new AddLayerCategoryResponseBody { AddLayerCategoryResult = Do<VallaVio.AdminData.OperationResult>(b.sid, r =>
                !_categories.ContainsKey(b.cid ?? "") ? "No category " + b.cid : Layer(b.lid).Categories.Add(b.cid) ? null : "Layer " + b.lid + " is in " + b.cid) } };
        }

        public DeleteLayerCategoryResponse DeleteLayerCategory(DeleteLayerCategoryRequest request)
        {
            var b = request.Body;
            return new DeleteLayerCategoryResponse { Body = new DeleteLayerCategoryResponseBody { DeleteLayerCategoryResult = Do<VallaVio.AdminData.OperationResult>(b.sid, r =>
                Layer(b.lid).Categories.Remove(b.cid ?? "") ? null : "Layer " + b.lid + " is not in " + b.cid) } };
        }

        public QueryCategoriesResponse QueryCategories(QueryCategoriesRequest request)
        {
            var b = request.Body;
            return new QueryCategoriesResponse { Body = new QueryCategoriesResponseBody { QueryCategoriesResult = Do<VallaVio.AdminData.QueryCategoriesResult>(b.sid, r =>
            {
                r.Categories = Outcome.Where(_categories.Values, b.query).ToArray();
                return null;
            }) } };
        }

        public DeleteCategoryResponse DeleteCategory(DeleteCategoryRequest request)
        {
            var b = request.Body;
            return new DeleteCategoryResponse { Body = new DeleteCategoryResponseBody { DeleteCategoryResult = Do<VallaVio.AdminData.OperationResult>(b.sid, r =>
            {
                if (!_categories.Remove(b.cid ?? ""))
                    return "No category " + b.cid;
                foreach (HashSet<string> set in Layers.Values.Select(l => l.Categories).Concat(_userCategories.Values))
                    set.Remove(b.cid);
                return null;
            }) } };
        }

        public AddCategoryResponse AddCategory(AddCategoryRequest request)
        {
            var b = request.Body;
            return new AddCategoryResponse { Body = new AddCategoryResponseBody { AddCategoryResult = Do<VallaVio.AdminData.OperationResult>(b.sid, r =>
            {
                if (b.category == null)
                    return "No category";
                _categories[r.Message = b.category.Id = NewId(_categories, b.category.Id, ref _nextId)] = b.category;
                return null;
            }) } };
        }

        public UpdateCategoryResponse UpdateCategory(UpdateCategoryRequest request)
        {
            var b = request.Body;
            return new UpdateCategoryResponse { Body = new UpdateCategoryResponseBody { UpdateCategoryResult = Do<VallaVio.AdminData.OperationResult>(b.sid, r =>
            {
                if (b.category == null || !_categories.ContainsKey(b.category.Id ?? ""))
                    return "No category " + b.category?.Id;
                _categories[b.category.Id] = b.category;
                return null;
            }) } };
        }

        // ---- AdminEntitlement: layers and categories granted to a user; a category grants each of its layers.
        string Grant(Dictionary<string, HashSet<string>> grants, string uid, string id, bool add)
        {
            if (!_users.ContainsKey(uid ?? ""))
                return "No user " + uid;
            if (add && grants == _userLayers)
                Layer(id);
            if (add && grants == _userCategories && !_categories.ContainsKey(id ?? ""))
                return "No category " + id;
            HashSet<string> set = Set(grants, uid);
            return (add ? set.Add(id) : set.Remove(id)) ? null : uid + (add ? " already has " : " does not have ") + id;
        }

        AE.QueryLayersResult UserLayers(string sid, string uid, bool effective)
        {
            return Do<AE.QueryLayersResult>(sid, r =>
            {
                IEnumerable<string> ids = Set(_userLayers, uid ?? "");
                if (effective)
                    ids = ids.Union(Layers.Values.Where(l => l.Categories.Overlaps(Set(_userCategories, uid ?? ""))).Select(l => l.Info.Id));
                r.Layers = ids.Select(id => new AE.Layer { Id = id, Name = Layers[id].Info.Name }).ToArray();
                return null;
            });
        }

        public QueryUserLayersResponse QueryUserLayers(QueryUserLayersRequest request)
        {
            return new QueryUserLayersResponse { Body = new QueryUserLayersResponseBody { QueryUserLayersResult = UserLayers(request.Body.sid, request.Body.uid, false) } };
        }

        public QueryUserLayersEffectiveResponse QueryUserLayersEffective(QueryUserLayersEffectiveRequest request)
        {
            return new QueryUserLayersEffectiveResponse { Body = new QueryUserLayersEffectiveResponseBody { QueryUserLayersEffectiveResult = UserLayers(request.Body.sid, request.Body.uid, true) } };
        }

        public QueryUserCategoriesResponse QueryUserCategories(QueryUserCategoriesRequest request)
        {
            var b = request.Body;
            return new QueryUserCategoriesResponse { Body = new QueryUserCategoriesResponseBody { QueryUserCategoriesResult = Do<AE.QueryCategoriesResult>(b.sid, r =>
            {
                r.Categories = Set(_userCategories, b.uid ?? "").Select(c => new AE.Category { Id = c, Name = _categories[c].Name }).ToArray();
                return null;
            }) } };
        }

        public AddUserLayerResponse AddUserLayer(AddUserLayerRequest request)
        {
            var b = request.Body;
            return new AddUserLayerResponse { Body = new AddUserLayerResponseBody { AddUserLayerResult = Do<AE.OperationResult>(b.sid, r => Grant(_userLayers, b.uid, b.lid, true)) } };
        }

        public DeleteUserLayerResponse DeleteUserLayer(DeleteUserLayerRequest request)
        {
            var b = request.Body;
            return new DeleteUserLayerResponse { Body = new DeleteUserLayerResponseBody { DeleteUserLayerResult = Do<AE.OperationResult>(b.sid, r => Grant(_userLayers, b.uid, b.lid, false)) } };
        }

        public AddUserCategoryResponse AddUserCategory(AddUserCategoryRequest request)
        {
            var b = request.Body;
            return new AddUserCategoryResponse { Body = new AddUserCategoryResponseBody { AddUserCategoryResult = Do<AE.OperationResult>(b.sid, r => Grant(_userCategories, b.uid, b.cid, true)) } };
        }

        public DeleteUserCategoryResponse DeleteUserCategory(DeleteUserCategoryRequest request)
        {
            var b = request.Body;
            return new DeleteUserCategoryResponse { Body = new DeleteUserCategoryResponseBody { DeleteUserCategoryResult = Do<AE.OperationResult>(b.sid, r => Grant(_userCategories, b.uid, b.cid, false)) } };
        }

        // ---- AdminUser: users (passwords are never sent back), the error log and the open sessions.
        public QueryUsersResponse QueryUsers(QueryUsersRequest request)
        {
            var b = request.Body;
            return new QueryUsersResponse { Body = new QueryUsersResponseBody { QueryUsersResult = Do<QueryUsersResult>(b.sid, r =>
            {
                r.Users = Outcome.Where(_users.Values, b.query).Select(u => new User { Id = u.Id, Name = u.Name }).ToArray();
                return null;
            }) } };
        }

        public DeleteUserResponse DeleteUser(DeleteUserRequest request)
        {
            var b = request.Body;
            return new DeleteUserResponse { Body = new DeleteUserResponseBody { DeleteUserResult = Do<VallaVio.AdminUser.OperationResult>(b.sid, r =>
            {
                if (!_users.Remove(b.uid ?? ""))
                    return "No user " + b.uid;
                _userLayers.Remove(b.uid);
                _userCategories.Remove(b.uid);
                foreach (Session s in _sessions.Values.Where(s => s.UserId == b.uid).ToList())
                    _sessions.Remove(s.Id);
                return null;
            }) } };
        }

        public AddUserResponse AddUser(AddUserRequest request)
        {
            var b = request.Body;
            return new AddUserResponse { Body = new AddUserResponseBody { AddUserResult = Do<VallaVio.AdminUser.OperationResult>(b.sid, r =>
            {
                if (string.IsNullOrEmpty(b.user?.Id) || _users.ContainsKey(b.user.Id))
                    return "User id missing or taken: " + b.user?.Id;
                _users[b.user.Id] = b.user;
                return null;
            }) } };
        }

        /// <summary>A user sent without a password keeps the one it has.</summary>
        public UpdateUserResponse UpdateUser(UpdateUserRequest request)
        {
            var b = request.Body;
            return new UpdateUserResponse { Body = new UpdateUserResponseBody { UpdateUserResult = Do<VallaVio.AdminUser.OperationResult>(b.sid, r =>
            {
                if (b.user == null || !_users.TryGetValue(b.user.Id ?? "", out User old))
                    return "No user " + b.user?.Id;
                b.user.Password = b.user.Password ?? old.Password;
                _users[b.user.Id] = b.user;
                return null;
            }) } };
        }

        public QueryErrorsResponse QueryErrors(QueryErrorsRequest request)
        {
            var b = request.Body;
            return new QueryErrorsResponse { Body = new QueryErrorsResponseBody { QueryErrorsResult = Do<QueryErrorsResult>(b.sid, r =>
            {
                r.Errors = Outcome.Where(_errors, b.query).ToArray();
                return null;
            }) } };
        }

        public DeleteErrorResponse DeleteError(DeleteErrorRequest request)
        {
            var b = request.Body;
            return new DeleteErrorResponse { Body = new DeleteErrorResponseBody { DeleteErrorResult = Do<VallaVio.AdminUser.OperationResult>(b.sid, r =>
                _errors.RemoveAll(e => e.Id == b.errorId) > 0 ? null : "No error " + b.errorId) } };
        }

        public QuerySessionsResponse QuerySessions(QuerySessionsRequest request)
        {
            var b = request.Body;
            return new QuerySessionsResponse { Body = new QuerySessionsResponseBody { QuerySessionsResult = Do<QuerySessionsResult>(b.sid, r =>
            {
                r.Sessions = Outcome.Where(_sessions.Values, b.query).ToArray();
                return null;
            }) } };
        }

        public DeleteSessionResponse DeleteSession(DeleteSessionRequest request)
        {
            var b = request.Body;
            return new DeleteSessionResponse { Body = new DeleteSessionResponseBody { DeleteSessionResult = Do<VallaVio.AdminUser.OperationResult>(b.sid, r =>
                _sessions.Remove(b.sid_delete ?? "") ? null : "No session " + b.sid_delete) } };
        }
    }
}
