namespace VallaVio
{
    /// <summary>
    /// Logon dialog of BlinkServerSessionManager: hands the credentials to the manager, which logs
    /// on to its tile data service and keeps the session.
    /// </summary>
    internal class BlinkServerLoginForm : CredentialsForm
    {
        private readonly BlinkServerSessionManager _manager;

        public BlinkServerLoginForm(BlinkServerSessionManager manager) : base("Tile Server Login")
        {
            _manager = manager;
        }

        public string User
        {
            get { return UserText; }
            set { UserText = value; }
        }

        protected override bool LogOn(string user, string password)
        {
            _manager.UserId = user;
            _manager.Password = password;
            return _manager.VerifySession(false);
        }
    }
}
