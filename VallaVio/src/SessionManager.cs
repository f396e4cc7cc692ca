using System;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using System.ServiceModel;
using System.ServiceModel.Channels;
using VallaVio.Services;

namespace VallaVio
{
	public class SessionManager
	{
        static AuthenticationService _service = new AuthenticationService();
        static string _sid = "";
         static string _uid = "";
        static string _pwd = "";

        public static string SessionId
        {
            get
            {
                return _sid;
            }
            set
            {
                _sid = value;
            }
        }

        public static string Password
        {
            get
            {
                if (_pwd == "")
                {
                    using (RegistryKey key = Registry.CurrentUser.OpenSubKey("SOFTWARE\\MiraVia\\Account"))
                    if (key != null)
                    {
                        object o = key.GetValue("pwd");
                        // Kept encrypted for this Windows user (DPAPI); one saved in plain text before is read as it is.
                        if (o != null)
                            try { _pwd = Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(o.ToString()), null, DataProtectionScope.CurrentUser)); }
                            catch (Exception) { _pwd = o.ToString(); }
                    }
                    if (_pwd == null)
                        _pwd = "";
                }

                return _pwd;
            }
            set
            {
                _pwd = value;
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey("SOFTWARE\\MiraVia\\Account"))
                    key.SetValue("pwd", Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(_pwd), null, DataProtectionScope.CurrentUser)));
            }
        }

        public static string UserId
        {
            get
            {
                if (_uid == "")
                {
                    using (RegistryKey key = Registry.CurrentUser.OpenSubKey("SOFTWARE\\MiraVia\\Account"))
                    if (key != null)
                    {
                        object o = key.GetValue("userid");
                        if (o != null)
                        {
                            _uid = o.ToString();
                        }
                    }
                    if (_uid == null || _uid == "")
                        _uid = "demo";
                }
                // if running as demo, ignore password and pass demo.
                if (_uid == "demo") {
                    _pwd = "demo";                
                }
               

                return _uid;
            }
            set
            {
                _uid = value;
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey("SOFTWARE\\MiraVia\\Account"))
                    key.SetValue("userid", _uid);
            }
        }

        public static bool Logout()
        {
            try
            {
                _service.Logout(_sid);
            }
            catch
            {
                return false;
            }

            return true;
        }

		/// <summary>
		/// Show Logon dialog box and get proper session logon parms. Use if NOT validating prior to calls (and want to detect that it IS logged in first)
		/// </summary>
		/// <returns></returns>
		public static bool ShowLogonDialog()
		{
			try
			{
				LoginForm loginForm = new LoginForm(_service);
				loginForm.UserId = UserId;
				loginForm.Password = Password;

				if (loginForm.ShowDialog () == DialogResult.OK)
				{
					UserId = loginForm.UserId;
					_sid = loginForm.SessionId;
					Password = loginForm.Password;
					return true;
				}
			}
			catch (System.Exception ex)
			{
				MessageBox.Show (ex.Message);
			}

			return false;
		}
		
		/// <summary>
		/// This code generated user dialog box if needed to establish valid session ID. Use BEFORE each WebService call.
		/// </summary>
		/// <returns></returns>
		public static bool VerifySession()
		{
				try
				{
					if (_service.IsSessionValid(_sid))
						return true;

					//If no uid or pwd then appears an authorized summary did not exist, so we simply pop up the dialog box.
					if (UserId.Length > 0 && Password.Length > 0)
					{
						string sid = _service.Login(UserId, Password);
						if (sid.Length > 0)
						{
							_sid = sid;
							return true;
						}
					}

					//Get logon parms from user (session validator will store for next time).
					LoginForm loginForm = new LoginForm(_service);
					loginForm.UserId = UserId;
					loginForm.Password = Password;

					if (loginForm.ShowDialog () == DialogResult.OK)
					{
						UserId = loginForm.UserId;
						_sid = loginForm.SessionId;
						Password = loginForm.Password;
						return true;
					}
				}
				catch (System.Exception ex)
				{
					MessageBox.Show (ex.Message);
				}

			return false;
		}
	}
}
