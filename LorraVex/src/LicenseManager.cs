using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using TBLicenseLib;
using LorraVex.SoftwareLicenseService;

namespace LorraVex
{
    /// <summary>
    /// The licence client every tool asks. Answers come from the installed key of the licence
    /// library; floating licences are checked out and in with the licence web service, and usage is
    /// reported to it in the background.
    /// </summary>
    public class LicenseManager
    {
        private const int CheckoutMinutes = 60;

        // Checkouts are kept for the whole process: the tools check out with one instance and check
        // in with another.
        private static readonly Dictionary<string, LicenseCheckoutInfo> _checkouts = new Dictionary<string, LicenseCheckoutInfo>(StringComparer.OrdinalIgnoreCase);

        private TBLicenseManagerClass _lm = new TBLicenseManagerClass();

        public LicenseManager()
        {
            LastError = "";
        }

        public string LastError { get; private set; }

        public string GetEnvironment(string name)
        {
            return _lm.GetEnvironment(name);
        }

        public string GetUser()
        {
            return _lm.GetEnvironment("USERNAME");
        }

        public string GetMachineId()
        {
            return _lm.GetEnvironment("FINGERPRINT");
        }

        public bool IsTrial()
        {
            return _lm.GetEnvironment("TYPE").ToUpper() == "TRIAL";
        }

        public bool IsFloatingLicense
        {
            get { return _lm.GetEnvironment("TYPE").ToUpper() == "FLOATING"; }
        }

        /// <summary>
        /// Whole days until the key's expiry date; 0 when the key names no date or it has passed.
        /// </summary>
        public int DaysLeft
        {
            get
            {
                DateTime expires;
                if (!DateTime.TryParse(_lm.GetEnvironment("EXPIRES"), CultureInfo.InvariantCulture, DateTimeStyles.None, out expires))
                    return 0;
                return Math.Max(0, (expires.Date - DateTime.Today).Days);
            }
        }

        public bool IsExpired()
        {
            return DaysLeft <= 0;
        }

        /// <summary>
        /// A module is activated when the key lists it (any letter case) and has not expired.
        /// </summary>
        public bool IsModuleActivate(string module)
        {
            string[] modules = _lm.GetEnvironment("MODULES").Split(new[] { ',', ';', ' ' }, StringSplitOptions.RemoveEmptyEntries);
            return !IsExpired() && Array.Exists(modules, m => string.Equals(m, module, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Reports the use of a module on a background thread; the caller never waits for the
        /// licence server and never sees its errors.
        /// </summary>
        public void PostUsage(string module)
        {
            Thread thread = new Thread(() =>
            {
                try
                {
                    PostUsageThread usage = new PostUsageThread();
                    usage.Extra = module;
                    usage.ThreadMain();
                }
                catch (Exception)
                {
                }
            });
            thread.IsBackground = true;
            try
            {
                thread.Start();
            }
            catch (Exception ex)
            {
                LastError = ex.Message;
            }
        }

        /// <summary>
        /// Takes a floating licence of the module from the licence server; LastError says why when
        /// none is given.
        /// </summary>
        public bool CheckoutLicense(string module)
        {
            string key = _lm.GetEnvironment("USERKEY");
            if (key.Length == 0)
            {
                LastError = "No licence key is installed.";
                return false;
            }
            if (!IsFloatingLicense)
            {
                LastError = "The installed licence is not a floating licence.";
                return false;
            }
            try
            {
                LicenseResult result = new SoftwareLicenseServiceClient().CheckoutLicense(GetMachineId(), GetUser(), Environment.MachineName, key, module, CheckoutMinutes);
                if (result == null || result.Status != StatusEnum.Success)
                {
                    LastError = result == null || string.IsNullOrEmpty(result.Message) ? "The licence server refused the checkout." : result.Message;
                    return false;
                }
            }
            catch (Exception ex)
            {
                LastError = "The licence server could not be reached: " + ex.Message;
                return false;
            }
            lock (_checkouts)
            {
                _checkouts[module] = new LicenseCheckoutInfo { Module = module, ValidUntil = DateTime.Now.AddMinutes(CheckoutMinutes) };
            }
            return true;
        }

        /// <summary>
        /// Returns a checked-out module to the licence server. Unless forced, only a module this
        /// process checked out is returned.
        /// </summary>
        public void CheckinLicense(string module, bool force)
        {
            lock (_checkouts)
            {
                if (!_checkouts.Remove(module) && !force)
                    return;
            }
            string key = _lm.GetEnvironment("USERKEY");
            if (key.Length == 0)
                return;
            try
            {
                Result result = new SoftwareLicenseServiceClient().CheckinLicense(GetMachineId(), GetUser(), Environment.MachineName, key, module);
                if (result != null && result.Status != StatusEnum.Success)
                    LastError = result.Message;
            }
            catch (Exception ex)
            {
                LastError = ex.Message;
            }
        }

        /// <summary>
        /// Asks the user for a licence key and hands it to the licence library. OK only when the
        /// library installed the key.
        /// </summary>
        public DialogResult ShowRegistrationDialog()
        {
            using (RegistrationForm form = new RegistrationForm(_lm))
            {
                DialogResult result = form.ShowDialog();
                if (form.Refusal.Length != 0)
                    LastError = form.Refusal;
                return result;
            }
        }
    }
}
