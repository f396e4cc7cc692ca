/*
 * A fixed-size dialog with a label, a progress bar and a Cancel button. Every setter goes through
 * OnUI, so worker code can update the window while it runs on its own thread. Cancel sets
 * Cancelled and then raises Abort. IsLoaded becomes true once the Load event has fired.
 */
using System;
using System.Windows.Forms;

namespace MiraViaCommon
{
    /// <summary>
    /// The window of ProgressDialog: a title, a line of text, a bar (or marquee) and Cancel. It runs on
    /// its own thread; the properties may be set from any thread.
    /// </summary>
    public class ProgressForm : Form
    {
        private Label _label = new Label();
        private ProgressBar _bar = new ProgressBar();
        private Button _cancel = new Button();

        public event EventHandler Abort;

        public ProgressForm()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ControlBox = false;
            ClientSize = new System.Drawing.Size(400, 110);
            _label.SetBounds(12, 12, 376, 20);
            _bar.SetBounds(12, 40, 376, 20);
            _cancel.SetBounds(313, 72, 75, 25);
            _cancel.Text = "Cancel";
            // Cancelled is set before Abort is raised, so Abort handlers already see it as true;
            // Abort may have no subscribers.
            _cancel.Click += (s, e) => { Cancelled = true; Abort?.Invoke(this, EventArgs.Empty); };
            Controls.AddRange(new Control[] { _label, _bar, _cancel });
            Load += (s, e) => IsLoaded = true;
        }

        public bool IsLoaded { get; private set; }
        public bool Cancelled { get; private set; }

        private void OnUI(Action action)
        {
            // Invoke waits until the UI thread has run the action. Before the window handle
            // exists, InvokeRequired is false and the action runs on the calling thread instead.
            if (InvokeRequired)
                Invoke(action);
            else
                action();
        }

        public void SafeClose()
        {
            OnUI(Close);
        }

        public bool AllowCancel
        {
            get { return _cancel.Enabled; }
            set { OnUI(() => _cancel.Enabled = value); }
        }

        public string ProgressText
        {
            get { return _label.Text; }
            set { OnUI(() => _label.Text = value); }
        }

        public string ProgressTitle
        {
            get { return Text; }
            set { OnUI(() => Text = value); }
        }

        public bool ProgressMarquee
        {
            get { return _bar.Style == ProgressBarStyle.Marquee; }
            // False switches the bar back to Blocks, which shows ProgressValue.
            set { OnUI(() => _bar.Style = value ? ProgressBarStyle.Marquee : ProgressBarStyle.Blocks); }
        }

        public int ProgressMinimum
        {
            get { return _bar.Minimum; }
            set { OnUI(() => _bar.Minimum = value); }
        }

        public int ProgressMaximum
        {
            get { return _bar.Maximum; }
            set { OnUI(() => _bar.Maximum = value); }
        }

        public int ProgressValue
        {
            get { return _bar.Value; }
            // A value outside Minimum..Maximum makes ProgressBar throw, so set the range first;
            // through Invoke the exception reaches the caller.
            set { OnUI(() => _bar.Value = value); }
        }
    }
}
