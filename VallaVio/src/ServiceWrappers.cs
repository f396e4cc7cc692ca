/*
 * Wraps several generated SOAP clients and adds a login session helper and a tree node type. Each
 * service wrapper builds its client from a URL and a DefaultBinding. By default the URL is the
 * root from Settings.GetServiceRootURL joined to an .asmx file name; a constructor argument or the
 * ServiceURL setter can replace it. Setting ServiceURL to a different string rebuilds the client,
 * and every public operation forwards its arguments to the client and returns the reply unchanged.
 * BlinkServerSessionManager holds a user id, password and session id and uses a
 * BlinkTileDataService to check the session, log in again or show a login form. CategoryTreeNode
 * is a WinForms tree node that carries a category path string.
 */
namespace VallaVio {
    /// <summary>
    /// Forwards layer and category administration calls to the AdminData SOAP client; each
    /// operation takes the caller's session id as its first argument.
    /// </summary>
    public class AdminDataService {
        private VallaVio.AdminData.AdminDataServiceSoapClient _client;
        /// <summary>
        /// The initializer runs before either constructor body, so Settings.GetServiceRootURL is
        /// called even when the string constructor then overwrites the value. Concat adds no
        /// separator, so a root that ends in a slash yields ".../AdminDataService.asmx", and a root
        /// without one runs the two parts together.
        /// </summary>
        private string _urlService = string.Concat(Settings.GetServiceRootURL(), "AdminDataService.asmx");
        public AdminDataService() {
            this.CreateSoapClient();
        }
        public AdminDataService(string urlService) {
            this._urlService = urlService;
            this.CreateSoapClient();
        }
        /// <summary>
        /// Replaces the client for the current _urlService; callers must set _urlService first.
        /// System.Uri throws on a null, relative or malformed string, so a bad URL makes the
        /// constructor fail.
        /// </summary>
        private void CreateSoapClient() {
            System.ServiceModel.EndpointAddressBuilder builder = new System.ServiceModel.EndpointAddressBuilder();
            builder.Uri = new System.Uri(this._urlService);
            // The old client object is simply dropped and replaced; nothing here closes or aborts
            // it.
            this._client = new VallaVio.AdminData.AdminDataServiceSoapClient(new DefaultBinding(), builder.ToEndpointAddress());
        }
        public string ServiceURL {
            get {
                return this._urlService;
            }
            set {
                // Ordinal string equality, so assigning the same URL keeps the existing client,
                // while a URL that differs only in letter case still rebuilds it.
                if ((this._urlService == value)) {
                    return;
                }
                // The field is set before the rebuild, so if the new URL makes Uri throw,
                // ServiceURL returns the new string while _client still targets the previous
                // endpoint.
                this._urlService = value;
                this.CreateSoapClient();
            }
        }
        /// <summary>
        /// Like every operation below, it makes the call without a try block, so channel and fault
        /// exceptions reach the caller, and the OperationResult is returned without being
        /// inspected.
        /// </summary>
        public VallaVio.AdminData.OperationResult UpdateLayerBounds(string sid, string lid) {
            return this._client.UpdateLayerBounds(sid, lid);
        }
        public VallaVio.AdminData.OperationResult UpdateLayerFeatureCount(string sid, string lid) {
            return this._client.UpdateLayerFeatureCount(sid, lid);
        }
        public VallaVio.AdminData.OperationResult SetLayerAutoUpdate(string sid, string lid, bool autoUpdate) {
            return this._client.SetLayerAutoUpdate(sid, lid, autoUpdate);
        }
        public VallaVio.AdminData.QueryLayersResult QueryLayers(string sid, string query) {
            return this._client.QueryLayers(sid, query);
        }
        /// <summary>
        /// The layer object and the tableInfo string are passed through as given; nothing is
        /// validated or changed here.
        /// </summary>
        public VallaVio.AdminData.OperationResult AddLayer(string sid, VallaVio.AdminData.Layer layer, string tableInfo) {
            return this._client.AddLayer(sid, layer, tableInfo);
        }
        public VallaVio.AdminData.OperationResult DeleteLayer(string sid, string lid) {
            return this._client.DeleteLayer(sid, lid);
        }
        public VallaVio.AdminData.OperationResult UpdateLayer(string sid, VallaVio.AdminData.Layer layer) {
            return this._client.UpdateLayer(sid, layer);
        }
        public VallaVio.AdminData.QueryCategoriesResult QueryLayerCategory(string sid, string lid) {
            return this._client.QueryLayerCategory(sid, lid);
        }
        public VallaVio.AdminData.OperationResult AddLayerCategory(string sid, string lid, string cid) {
            return this._client.AddLayerCategory(sid, lid, cid);
        }
        public VallaVio.AdminData.OperationResult DeleteLayerCategory(string sid, string lid, string cid) {
            return this._client.DeleteLayerCategory(sid, lid, cid);
        }
        public VallaVio.AdminData.QueryCategoriesResult QueryCategories(string sid, string query) {
            return this._client.QueryCategories(sid, query);
        }
        public VallaVio.AdminData.OperationResult DeleteCategory(string sid, string cid) {
            return this._client.DeleteCategory(sid, cid);
        }
        public VallaVio.AdminData.OperationResult AddCategory(string sid, VallaVio.AdminData.Category category) {
            return this._client.AddCategory(sid, category);
        }
        public VallaVio.AdminData.OperationResult UpdateCategory(string sid, VallaVio.AdminData.Category category) {
            return this._client.UpdateCategory(sid, category);
        }
    }
    /// <summary>
    /// Same construction and URL handling as AdminDataService, pointed at
    /// AdminEntitlementService.asmx. It forwards per-user grants of layers and categories, with the
    /// session id first and the target user id second.
    /// </summary>
    public class AdminEntitlementService {
        private VallaVio.AdminEntitlement.AdminEntitlementServiceSoapClient _client;
        /// <summary>
        /// Evaluated before the constructor body, as in the other wrappers.
        /// </summary>
        private string _urlService = string.Concat(Settings.GetServiceRootURL(), "AdminEntitlementService.asmx");
        public AdminEntitlementService() {
            this.CreateSoapClient();
        }
        public AdminEntitlementService(string urlService) {
            this._urlService = urlService;
            this.CreateSoapClient();
        }
        private void CreateSoapClient() {
            System.ServiceModel.EndpointAddressBuilder builder = new System.ServiceModel.EndpointAddressBuilder();
            builder.Uri = new System.Uri(this._urlService);
            this._client = new VallaVio.AdminEntitlement.AdminEntitlementServiceSoapClient(new DefaultBinding(), builder.ToEndpointAddress());
        }
        public string ServiceURL {
            get {
                return this._urlService;
            }
            set {
                // Skips the rebuild when the URL is unchanged. Otherwise the new string is stored
                // first and the client is then rebuilt from it.
                if ((this._urlService == value)) {
                    return;
                }
                this._urlService = value;
                this.CreateSoapClient();
            }
        }
        public VallaVio.AdminEntitlement.QueryLayersResult QueryUserLayers(string sid, string uid) {
            return this._client.QueryUserLayers(sid, uid);
        }
        /// <summary>
        /// A call separate from QueryUserLayers. Both return the same result type, and which layers
        /// each one lists is up to the service.
        /// </summary>
        public VallaVio.AdminEntitlement.QueryLayersResult QueryUserLayersEffective(string sid, string uid) {
            return this._client.QueryUserLayersEffective(sid, uid);
        }
        public VallaVio.AdminEntitlement.QueryCategoriesResult QueryUserCategories(string sid, string uid) {
            return this._client.QueryUserCategories(sid, uid);
        }
        public VallaVio.AdminEntitlement.OperationResult AddUserLayer(string sid, string uid, string lid) {
            return this._client.AddUserLayer(sid, uid, lid);
        }
        public VallaVio.AdminEntitlement.OperationResult DeleteUserLayer(string sid, string uid, string lid) {
            return this._client.DeleteUserLayer(sid, uid, lid);
        }
        public VallaVio.AdminEntitlement.OperationResult AddUserCategory(string sid, string uid, string cid) {
            return this._client.AddUserCategory(sid, uid, cid);
        }
        public VallaVio.AdminEntitlement.OperationResult DeleteUserCategory(string sid, string uid, string cid) {
            return this._client.DeleteUserCategory(sid, uid, cid);
        }
    }
    /// <summary>
    /// Same construction pattern for AdminUserService.asmx. It forwards user, error-log and session
    /// administration calls, each taking the caller's session id first.
    /// </summary>
    public class AdminUserService {
        private VallaVio.AdminUser.AdminUserServiceSoapClient _client;
        private string _urlService = string.Concat(Settings.GetServiceRootURL(), "AdminUserService.asmx");
        public AdminUserService() {
            this.CreateSoapClient();
        }
        public AdminUserService(string urlService) {
            this._urlService = urlService;
            this.CreateSoapClient();
        }
        private void CreateSoapClient() {
            System.ServiceModel.EndpointAddressBuilder builder = new System.ServiceModel.EndpointAddressBuilder();
            builder.Uri = new System.Uri(this._urlService);
            this._client = new VallaVio.AdminUser.AdminUserServiceSoapClient(new DefaultBinding(), builder.ToEndpointAddress());
        }
        public string ServiceURL {
            get {
                return this._urlService;
            }
            set {
                if ((this._urlService == value)) {
                    return;
                }
                this._urlService = value;
                this.CreateSoapClient();
            }
        }
        public VallaVio.AdminUser.QueryUsersResult QueryUsers(string sid, string query) {
            return this._client.QueryUsers(sid, query);
        }
        public VallaVio.AdminUser.OperationResult DeleteUser(string sid, string uid) {
            return this._client.DeleteUser(sid, uid);
        }
        public VallaVio.AdminUser.OperationResult AddUser(string sid, VallaVio.AdminUser.User user) {
            return this._client.AddUser(sid, user);
        }
        public VallaVio.AdminUser.OperationResult UpdateUser(string sid, VallaVio.AdminUser.User user) {
            return this._client.UpdateUser(sid, user);
        }
        public VallaVio.AdminUser.QueryErrorsResult QueryErrors(string sid, string query) {
            return this._client.QueryErrors(sid, query);
        }
        /// <summary>
        /// Errors are addressed by an int id, unlike users and sessions, which use strings.
        /// </summary>
        public VallaVio.AdminUser.OperationResult DeleteError(string sid, int errorId) {
            return this._client.DeleteError(sid, errorId);
        }
        public VallaVio.AdminUser.QuerySessionsResult QuerySessions(string sid, string query) {
            return this._client.QuerySessions(sid, query);
        }
        /// <summary>
        /// The first sid is the caller's own session, which authorizes the call; sid_delete names
        /// the session to remove, so the two can differ.
        /// </summary>
        public VallaVio.AdminUser.OperationResult DeleteSession(string sid, string sid_delete) {
            return this._client.DeleteSession(sid, sid_delete);
        }
    }
    /// <summary>
    /// Same wrapper pattern for Authentication.asmx. Its methods take a user id and password, or a
    /// session id, and return the raw string, void or bool the client gives back.
    /// </summary>
    public class AuthenticationService {
        private VallaVio.Authentication.AuthenticationServiceSoapClient _client;
        /// <summary>
        /// This file name does not follow the "...Service.asmx" form used by the other wrappers.
        /// </summary>
        private string _urlService = string.Concat(Settings.GetServiceRootURL(), "Authentication.asmx");
        public AuthenticationService() {
            this.CreateSoapClient();
        }
        public AuthenticationService(string urlService) {
            this._urlService = urlService;
            this.CreateSoapClient();
        }
        private void CreateSoapClient() {
            System.ServiceModel.EndpointAddressBuilder builder = new System.ServiceModel.EndpointAddressBuilder();
            builder.Uri = new System.Uri(this._urlService);
            this._client = new VallaVio.Authentication.AuthenticationServiceSoapClient(new DefaultBinding(), builder.ToEndpointAddress());
        }
        public string ServiceURL {
            get {
                return this._urlService;
            }
            set {
                if ((this._urlService == value)) {
                    return;
                }
                this._urlService = value;
                this.CreateSoapClient();
            }
        }
        public string Login(string uid, string pwd) {
            return this._client.Login(uid, pwd);
        }
        /// <summary>
        /// Returns nothing, so the only sign of failure is an exception from the client.
        /// </summary>
        public void Logout(string sid) {
            this._client.Logout(sid);
        }
        public bool IsSessionValid(string sid) {
            return this._client.IsSessionValid(sid);
        }
    }
    /// <summary>
    /// Keeps credentials and a session id for the tile data service. VerifySession first checks the
    /// session, then logs in again with the stored credentials, and finally can ask the user
    /// through BlinkServerLoginForm.
    /// </summary>
    public class BlinkServerSessionManager {
        /// <summary>
        /// The service this manager was made with, which its Logout and VerifySession call.
        /// </summary>
        private BlinkTileDataService _service;
        /// <summary>
        /// The three fields start empty rather than null so that the Length checks in VerifySession
        /// work before anything is set. A null assigned through a setter makes those checks throw,
        /// which VerifySession catches and reports.
        /// </summary>
        private string _sid = "";
        private string _uid = "";
        private string _pwd = "";
        public BlinkServerSessionManager(BlinkTileDataService service) {
            this._service = service;
        }
        public string SessionId {
            get {
                return this._sid;
            }
            set {
                // A plain assignment with no server call; VerifySession is what checks this value
                // against the service.
                this._sid = value;
            }
        }
        public string Password {
            get {
                return this._pwd;
            }
            set {
                this._pwd = value;
            }
        }
        public string UserId {
            get {
                return this._uid;
            }
            set {
                // ToLower runs here without a catch, so assigning null throws out of the setter
                // after _uid has already been stored.
                this._uid = value;
                // Any casing of "public" forces the session id to "public", so "Public" gives _sid
                // "public". Changing UserId away from public later does not clear that session id.
                if ((this._uid.ToLower() == "public")) {
                    this._sid = "public";
                }
            }
        }
        /// <summary>
        /// Returns false only when the call throws. The Result from the service is ignored, so a
        /// reply with a failure status still returns true, and _sid is kept either way.
        /// </summary>
        public bool Logout() {
            try {
                this._service.Logout(this._uid, this._sid);
            }
            catch {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Shows the login form pre-filled with the stored user id and password and returns true
        /// only when the dialog ends with OK. Any exception is shown in a message box and gives
        /// false.
        /// </summary>
        public bool ShowLogonDialog() {
            try {
                BlinkServerLoginForm loginForm = new BlinkServerLoginForm(this);
                loginForm.User = this.UserId;
                loginForm.Password = this.Password;
                if ((loginForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)) {
                    return true;
                }
            }
            catch (System.Exception ex) {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
            return false;
        }
        /// <summary>
        /// Same as VerifySession(true), so a failed check can open the login dialog.
        /// </summary>
        public bool VerifySession() {
            return this.VerifySession(true);
        }
        /// <summary>
        /// Tries each step in turn and stops at the first success. One catch covers every step, so
        /// an exception from the first call skips both the re-login and the dialog and returns
        /// false after a message box.
        /// </summary>
        public bool VerifySession(bool askForCredentials) {
            try {
                // Reports success on the server's word alone, using the stored uid and sid as they
                // are, including the "public" session set by the UserId setter.
                if ((this._service.IsSessionValid(this._uid, this._sid).Status == VallaVio.BlinkTileData.Status.Success)) {
                    return true;
                }
                // Re-login is tried only when both user id and password are non-empty. With either
                // one blank this step is skipped and control moves straight to the optional
                // dialog.
                if ((this._uid.Length != 0) 
                            && (this._pwd.Length != 0)) {
                    VallaVio.BlinkTileData.Result result;
                    result = this._service.Login(this._uid, this._pwd);
                    if ((result.Status == VallaVio.BlinkTileData.Status.Success)) {
                        // On success the Message field is taken as the new session id. A failed
                        // login leaves the old _sid in place and falls through to the dialog step.
                        this._sid = result.Message;
                        return true;
                    }
                }
                // With askForCredentials false, a failed check and failed re-login return false
                // without any UI.
                if (askForCredentials) {
                    // The form is handed this manager and disposed by the using block. After OK
                    // this method returns true without checking the session again or reading
                    // anything back from the form.
                    using (BlinkServerLoginForm loginForm = new BlinkServerLoginForm(this)) {
                        loginForm.User = this.UserId;
                        loginForm.Password = this.Password;
                        if ((loginForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)) {
                            return true;
                        }
                    }
                }
            }
            catch (System.Exception ex) {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
            return false;
        }
    }
    /// <summary>
    /// Same construction pattern for TileAdminService.asmx. Unlike the Admin* wrappers, its calls
    /// take the user id before the session id, and both are needed to authorize each operation.
    /// </summary>
    public class BlinkTileAdminService {
        private VallaVio.BlinkTileAdmin.TileAdminServiceSoapClient _client;
        private string _urlService = string.Concat(Settings.GetServiceRootURL(), "TileAdminService.asmx");
        public BlinkTileAdminService() {
            this.CreateSoapClient();
        }
        public BlinkTileAdminService(string urlService) {
            this._urlService = urlService;
            this.CreateSoapClient();
        }
        private void CreateSoapClient() {
            System.ServiceModel.EndpointAddressBuilder builder = new System.ServiceModel.EndpointAddressBuilder();
            builder.Uri = new System.Uri(this._urlService);
            this._client = new VallaVio.BlinkTileAdmin.TileAdminServiceSoapClient(new DefaultBinding(), builder.ToEndpointAddress());
        }
        public string ServiceURL {
            get {
                return this._urlService;
            }
            set {
                if ((this._urlService == value)) {
                    return;
                }
                this._urlService = value;
                this.CreateSoapClient();
            }
        }
        /// <summary>
        /// Entitlements are addressed by an int id, while users are addressed by string ids.
        /// </summary>
        public VallaVio.BlinkTileAdmin.Result DeleteEntitlement(string uid, string sid, int eid) {
            return this._client.DeleteEntitlement(uid, sid, eid);
        }
        /// <summary>
        /// uid and sid identify the caller; duid is the user to delete.
        /// </summary>
        public VallaVio.BlinkTileAdmin.Result DeleteUser(string uid, string sid, string duid) {
            return this._client.DeleteUser(uid, sid, duid);
        }
        public VallaVio.BlinkTileAdmin.EntitlementsResult GetEntitlements(string uid, string sid) {
            return this._client.GetEntitlements(uid, sid);
        }
        public VallaVio.BlinkTileAdmin.EntitlementsResult GetEntitlementsByLayer(string uid, string sid, int lid) {
            return this._client.GetEntitlementsByLayer(uid, sid, lid);
        }
        public VallaVio.BlinkTileAdmin.EntitlementsResult GetEntitlementsByUser(string uid, string sid, string euid) {
            return this._client.GetEntitlementsByUser(uid, sid, euid);
        }
        public VallaVio.BlinkTileAdmin.UserResult GetUser(string uid, string sid, string suid) {
            return this._client.GetUser(uid, sid, suid);
        }
        /// <summary>
        /// The filter string is passed through as given; what it matches is up to the service.
        /// </summary>
        public VallaVio.BlinkTileAdmin.UsersResult GetUsers(string uid, string sid, string filter) {
            return this._client.GetUsers(uid, sid, filter);
        }
        public VallaVio.BlinkTileAdmin.Result InsertEntitlement(string uid, string sid, VallaVio.BlinkTileAdmin.Entitlement entitlement) {
            return this._client.InsertEntitlement(uid, sid, entitlement);
        }
        public VallaVio.BlinkTileAdmin.Result InsertUser(string uid, string sid, VallaVio.BlinkTileAdmin.User user) {
            return this._client.InsertUser(uid, sid, user);
        }
        public VallaVio.BlinkTileAdmin.Result IsSessionValid(string uid, string sid) {
            return this._client.IsSessionValid(uid, sid);
        }
        public VallaVio.BlinkTileAdmin.Result Logout(string uid, string sid) {
            return this._client.Logout(uid, sid);
        }
        /// <summary>
        /// Takes a password instead of a session id. The returned Result's status and message are
        /// what a caller uses to judge the login.
        /// </summary>
        public VallaVio.BlinkTileAdmin.Result Login(string uid, string pwd) {
            return this._client.Login(uid, pwd);
        }
        public VallaVio.BlinkTileAdmin.Result UpdateEntitlement(string uid, string sid, VallaVio.BlinkTileAdmin.Entitlement entitlement) {
            return this._client.UpdateEntitlement(uid, sid, entitlement);
        }
        public VallaVio.BlinkTileAdmin.Result UpdateUser(string uid, string sid, VallaVio.BlinkTileAdmin.User user) {
            return this._client.UpdateUser(uid, sid, user);
        }
    }
    /// <summary>
    /// Same construction pattern for TileDataService.asmx. It forwards session, tile and tile-layer
    /// calls, and BlinkServerSessionManager uses its Login, Logout and IsSessionValid.
    /// </summary>
    public class BlinkTileDataService {
        private VallaVio.BlinkTileData.TileDataServiceSoapClient _client;
        private string _urlService = string.Concat(Settings.GetServiceRootURL(), "TileDataService.asmx");
        public BlinkTileDataService() {
            this.CreateSoapClient();
        }
        public BlinkTileDataService(string urlService) {
            this._urlService = urlService;
            this.CreateSoapClient();
        }
        private void CreateSoapClient() {
            System.ServiceModel.EndpointAddressBuilder builder = new System.ServiceModel.EndpointAddressBuilder();
            builder.Uri = new System.Uri(this._urlService);
            this._client = new VallaVio.BlinkTileData.TileDataServiceSoapClient(new DefaultBinding(), builder.ToEndpointAddress());
        }
        public string ServiceURL {
            get {
                return this._urlService;
            }
            set {
                if ((this._urlService == value)) {
                    return;
                }
                this._urlService = value;
                this.CreateSoapClient();
            }
        }
        /// <summary>
        /// BlinkServerSessionManager stores the Message of a successful result as its session id.
        /// </summary>
        public VallaVio.BlinkTileData.Result Login(string uid, string pwd) {
            return this._client.Login(uid, pwd);
        }
        public VallaVio.BlinkTileData.Result Logout(string uid, string sid) {
            return this._client.Logout(uid, sid);
        }
        public VallaVio.BlinkTileData.Result IsSessionValid(string uid, string sid) {
            return this._client.IsSessionValid(uid, sid);
        }
        /// <summary>
        /// Layers are addressed by int lid; within a layer, DeleteTile and GetTile find a tile by
        /// the string qk.
        /// </summary>
        public VallaVio.BlinkTileData.Result InsertTile(string uid, string sid, int lid, VallaVio.BlinkTileData.Tile tile) {
            return this._client.InsertTile(uid, sid, lid, tile);
        }
        public VallaVio.BlinkTileData.Result DeleteTile(string uid, string sid, int lid, string qk) {
            return this._client.DeleteTile(uid, sid, lid, qk);
        }
        public VallaVio.BlinkTileData.Result UpdateTile(string uid, string sid, int lid, VallaVio.BlinkTileData.Tile tile) {
            return this._client.UpdateTile(uid, sid, lid, tile);
        }
        public VallaVio.BlinkTileData.TileResult GetTile(string uid, string sid, int lid, string qk) {
            return this._client.GetTile(uid, sid, lid, qk);
        }
        public VallaVio.BlinkTileData.LayerResult GetTileLayer(string uid, string sid, int lid) {
            return this._client.GetTileLayer(uid, sid, lid);
        }
        /// <summary>
        /// As with the admin wrappers, the filter is forwarded unchanged.
        /// </summary>
        public VallaVio.BlinkTileData.LayersResult GetTileLayers(string uid, string sid, string filter) {
            return this._client.GetTileLayers(uid, sid, filter);
        }
        public VallaVio.BlinkTileData.Result InsertTileLayer(string uid, string sid, VallaVio.BlinkTileData.Layer layer) {
            return this._client.InsertTileLayer(uid, sid, layer);
        }
        public VallaVio.BlinkTileData.Result DeleteTileLayer(string uid, string sid, int lid) {
            return this._client.DeleteTileLayer(uid, sid, lid);
        }
        public VallaVio.BlinkTileData.Result UpdateTileLayer(string uid, string sid, VallaVio.BlinkTileData.Layer layer) {
            return this._client.UpdateTileLayer(uid, sid, layer);
        }
    }
    /// <summary>
    /// The path is kept apart from the visible caption in Text, so a node can show one string while
    /// its Category holds another.
    /// </summary>
    internal class CategoryTreeNode : System.Windows.Forms.TreeNode {
        private string _path = "";
        /// <summary>
        /// Leaves the path as an empty string and the caption at the TreeNode default.
        /// </summary>
        public CategoryTreeNode() {
        }
        public CategoryTreeNode(string caption, string path) {
            this.Text = caption;
            this._path = path;
        }
        /// <summary>
        /// Reads and writes the same _path that the two-argument constructor sets.
        /// </summary>
        public string Category {
            get {
                return this._path;
            }
            set {
                this._path = value;
            }
        }
    }
}
