using System;
using System.Drawing;
using System.Windows.Forms;
using TBLicenseLib;

namespace LorraVex
{
    /// <summary>
    /// Takes a licence key for this machine and hands it to the licence library. A refused key
    /// leaves the dialog open with the reason shown; it closes with OK only once a key is installed.
    /// </summary>
    internal class RegistrationForm : Form
    {
        private TBLicenseManagerClass _lm;
        private TextBox txtKey;
        private Label lblStatus;

        public RegistrationForm(TBLicenseManagerClass lm)
        {
            _lm = lm;
            Refusal = "";

            Text = "MiraVia Registration";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(420, 150);

            Label lblMachine = new Label { Left = 12, Top = 12, Width = 396, Text = "Machine ID: " + lm.GetEnvironment("FINGERPRINT") };
            Label lblKey = new Label { Left = 12, Top = 40, Width = 396, Text = "Licence key:" };
            txtKey = new TextBox { Name = "txtKey", Left = 12, Top = 60, Width = 396 };
            lblStatus = new Label { Name = "lblStatus", Left = 12, Top = 88, Width = 396, ForeColor = Color.DarkRed };
            Button btnRegister = new Button { Name = "btnRegister", Text = "Register", Left = 252, Top = 114, Width = 75 };
            Button btnCancel = new Button { Name = "btnCancel", Text = "Cancel", Left = 333, Top = 114, Width = 75, DialogResult = DialogResult.Cancel };
            btnRegister.Click += btnRegister_Click;

            Controls.AddRange(new Control[] { lblMachine, lblKey, txtKey, lblStatus, btnRegister, btnCancel });
            AcceptButton = btnRegister;
            CancelButton = btnCancel;
        }

        /// <summary>Why the last key given was not installed; empty when none was refused.</summary>
        public string Refusal { get; private set; }

        private void btnRegister_Click(object sender, EventArgs e)
        {
            string key = txtKey.Text.Trim();
            if (key.Length == 0)
            {
                lblStatus.Text = "Enter a licence key.";
                return;
            }
            if (_lm.InstallKey(_lm.GetEnvironment("USERNAME"), key))
            {
                DialogResult = DialogResult.OK;
                return;
            }
            Refusal = "The licence key was refused.";
            lblStatus.Text = Refusal;
        }
    }
}
