/*
 * Pins how LicenseManager and SoftwareActivation behave with no licence key: the status queries
 * report unlicensed, checkout fails and records its reason, usage posting returns at once, and
 * both registration paths refuse. The dialog tests run a WinForms timer on the test thread. The
 * modal dialog's message loop fires its ticks, which find the open form and answer or close it so
 * the blocking call returns.
 */
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using LorraVex;
using MiraViaCommon;
using Xunit;

namespace MiraViaTools.Tests
{
    public class LicenseTests
    {
        [Fact]
        public void EveryLicenceCheckAnswersUnlicensed()
        {
            LicenseManager lm = new LicenseManager();

            Assert.False(lm.IsTrial());
            Assert.True(lm.IsExpired());
            Assert.Equal(0, lm.DaysLeft);
            Assert.False(lm.IsFloatingLicense);
            foreach (string module in new[] { "MetesBoundsTool", "QuarteringTool", "WELLSPOTTINGTOOL", "AUTOQUARTERINGTOOL", "GRIDMAKERTOOL" })
                Assert.False(lm.IsModuleActivate(module));
            // ArcMiraViaMetesBoundsTool logs the licence type with ToUpper(), so it must be a string, not null.
            Assert.Equal("", lm.GetEnvironment("TYPE"));
            Assert.Equal("", lm.GetEnvironment("USERKEY"));
            // A machine id is still produced without any licence.
            Assert.NotEqual("", lm.GetMachineId());
        }

        [Fact]
        public void CheckoutFailsWithItsReasonAndCheckinDoesNothing()
        {
            LicenseManager lm = new LicenseManager();

            Assert.False(lm.CheckoutLicense("WELLSPOTTINGTOOL"));
            // The failed checkout leaves its reason in LastError.
            Assert.Contains("No licence key", lm.LastError);

            // With no key, check-in (even forced) goes to no server and leaves the checkout's reason.
            lm.CheckinLicense("WELLSPOTTINGTOOL", false);
            lm.CheckinLicense("WELLSPOTTINGTOOL", true);
            Assert.Equal("No licence key is installed.", lm.LastError);
        }

        [Fact]
        public void PostUsageReturnsAtOnce()
        {
            LicenseManager lm = new LicenseManager();
            Stopwatch watch = Stopwatch.StartNew();

            lm.PostUsage("QuarteringTool");
            lm.PostUsage("MetesBoundsTool");

            // Both calls together must finish within a second, and neither records an error.
            Assert.True(watch.ElapsedMilliseconds < 1000, "PostUsage took " + watch.ElapsedMilliseconds + " ms");
            Assert.Equal("", lm.LastError);
        }

        [Fact]
        public void RegistrationDialogRefusesTheKey()
        {
            LicenseManager lm = new LicenseManager();
            string shown = null;
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // Ticks before the dialog appears find nothing and wait for the next 100 ms tick;
                // once the form is found the timer stops, so it is driven only once.
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "MiraVia Registration");
                if (form == null)
                    return;
                timer.Stop();
                try
                {
                    form.Controls["txtKey"].Text = "ABCD-EFGH-1234-5678";
                    ((Button)form.Controls["btnRegister"]).PerformClick();
                    // The status label is read right after the click, while the form is still
                    // open.
                    shown = form.Controls["lblStatus"].Text;
                }
                finally
                {
                    // Cancel, then a plain Close if it is still shown, lets ShowRegistrationDialog
                    // return even when entering the key threw, so the test cannot hang in the
                    // modal loop.
                    if (form.Visible)
                        ((Button)form.Controls["btnCancel"]).PerformClick();
                    if (form.Visible)
                        form.Close();
                }
            };
            timer.Start();

            DialogResult result = lm.ShowRegistrationDialog();
            timer.Dispose();

            Assert.NotEqual(DialogResult.OK, result);
            Assert.Equal("The licence key was refused.", shown);
            // The refusal shown in the dialog is the same text kept in LastError.
            Assert.Equal(shown, lm.LastError);
            Assert.False(lm.IsModuleActivate("QuarteringTool"));
        }
    
        [Fact]
        public void SoftwareActivationRefusesEveryTime()
        {
            // The failed signature check shows one message box per process: a timer answers it.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // Only forms owned by this thread are touched, and the list is copied first
                // because closing a form changes OpenForms during the loop.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && !f.InvokeRequired).ToList())
                    box.Close();
            };
            timer.Start();
            try
            {
                // A second fresh instance must refuse the same way, so the refusal does not depend
                // on the first.
                for (int i = 0; i < 2; i++)
                {
                    SoftwareActivation activation = new SoftwareActivation();
                    Assert.True(activation.IsExpired());
                    Assert.False(activation.IsModuleActivated("QuarteringTool"));
                    Assert.Equal(DialogResult.Abort, activation.ShowRegistrationDialog());
                }
            }
            finally
            {
                timer.Dispose();
            }
        }
    }
}
