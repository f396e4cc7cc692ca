// Stand-in for the outside COM licence library TBLicenseLib (TBLicenseManagerClass), with only the
// members LorraVex calls. It holds no licence key and accepts none: InstallKey refuses every key,
// so every value a key would carry (USERKEY, TYPE, MODULES, EXPIRES...) reads empty.
using System;
using System.Security.Cryptography;
using System.Text;

namespace TBLicenseLib
{
    public class TBLicenseManagerClass
    {
        /// <summary>
        /// Values of this machine and user; everything else would come from an installed key, and
        /// none is ever installed.
        /// </summary>
        public string GetEnvironment(string name)
        {
            switch ((name ?? "").ToUpperInvariant())
            {
                case "USERNAME":
                    return Environment.UserName;
                case "COMPUTERNAME":
                    return Environment.MachineName;
                case "FINGERPRINT":
                    using (SHA1 sha = SHA1.Create())
                    {
                        byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName.ToUpperInvariant()));
                        return BitConverter.ToString(hash, 0, 8).Replace("-", "");
                    }
                default:
                    return "";
            }
        }

        /// <summary>
        /// This library holds nothing a key could be checked against, so no key is installed.
        /// </summary>
        public bool InstallKey(string user, string key)
        {
            return false;
        }

        /// <summary>
        /// No key is ever installed, so there is nothing to remove.
        /// </summary>
        public void UninstallKey()
        {
        }
    }
}
