/*
 * Reports usage to a remote license service and acts on its XML reply. ThreadMain sends the
 * license manager's USERNAME joined by a colon to the Windows account name, plus its fingerprint,
 * user key and Extra. Under LICENSECHECK, a DEACTIVATE of TRUE uninstalls the key, a non-empty
 * NEWKEY is installed, and a non-empty MESSAGE is shown. Deactivation runs before installation, so
 * a reply carrying both ends with the new key installed. Any exception is swallowed, so the caller
 * gets no sign of failure.
 */
using System;
using System.Text;
using System.Windows.Forms;
using TBLicenseLib;
using System.ServiceModel;
using System.Xml;
using System.IO;
using System.Security.Principal;

namespace LorraVex
{
    internal class PostUsageThread
    {

        private TBLicenseManagerClass _lm = new TBLicenseManagerClass();
        private SoftwareLicenseServiceClient _client = new SoftwareLicenseServiceClient();


        public PostUsageThread()
        {

            Extra = "";

        }


        public string Extra { get; set; }


        /// <summary>
        /// Returns "unknown" if the identity lookup throws, so the reported user string can still
        /// be built.
        /// </summary>
        public string GetWindowsUser()
        {

            try
            {
                return WindowsIdentity.GetCurrent().Name;
            }
            catch
            {
                return "unknown";
            }

        }


        public void ThreadMain()
        {

            try
            {

                string result = _client.PostUsage(_lm.GetEnvironment("USERNAME") + ":" + GetWindowsUser(), _lm.GetEnvironment("FINGERPRINT"), _lm.GetEnvironment("USERKEY"), Extra);
                MemoryStream stream = new MemoryStream(Encoding.Default.GetBytes(result));
                XmlDocument doc = new XmlDocument();
                // With a null resolver, the parser does not fetch external DTDs or entities named
                // in the reply.
                doc.XmlResolver = null;
                doc.Load(stream);

                XmlNode node;
                bool deactivate = false;
                string newKey = "";
                string message = "";

                node = doc.SelectSingleNode("//LICENSECHECK/DEACTIVATE");
                if (node != null)
                {
                    // The comparison ignores case, so "true" and "True" also count as true.
                    deactivate = node.InnerText.ToUpper() == "TRUE";
                }

                node = doc.SelectSingleNode("//LICENSECHECK/NEWKEY");
                if (node != null)
                {
                    newKey = node.InnerText;
                }

                node = doc.SelectSingleNode("//LICENSECHECK/MESSAGE");
                if (node != null)
                {
                    message = node.InnerText;
                }

                if (deactivate)
                {
                    _lm.UninstallKey();
                }

                if (newKey.Length != 0)
                {
                    _lm.InstallKey(_lm.GetEnvironment("USERNAME"), newKey);
                }

                if (message.Length != 0)
                {
                    MessageBox.Show(message, "MiraVia message");
                }

            }
            catch (Exception)
            {
            }

        }

    }

}
