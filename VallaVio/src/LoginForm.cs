namespace VallaVio.Services
{
    /// <summary>
    /// Logon dialog of SessionManager: logs on to the authentication service given to it and
    /// keeps the session id it returns.
    /// </summary>
    internal class LoginForm : CredentialsForm
    {
        private readonly AuthenticationService _service;

        public LoginForm(AuthenticationService service) : base("MiraVia Login")
        {
            _service = service;
        }

        public string UserId
        {
            get { return UserText; }
            set { UserText = value; }
        }

        public string SessionId { get; private set; } = "";

        protected override bool LogOn(string user, string password)
        {
            SessionId = _service.Login(user, password) ?? "";
            return SessionId.Length > 0;
        }
    }
}
