/*
 * Runs a ProgressForm modally on its own background thread while the caller keeps working. Show
 * blocks, polling every 100 ms, until the thread has created the form and the form reports it is
 * loaded. The property wrappers read _form without a null check, so they must be used only after
 * Show returns. The form's Abort is raised again as this object's Abort.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace MiraViaCommon
{
    public class ProgressDialog
    {
        ProgressForm _form;
        Thread _thread;

        public event EventHandler Abort;

        public void Show()
        {
            // Clears any earlier form so the wait loops wait for the new one.
            _form = null;
            _thread = new Thread(ThreadMain);
            // WinForms dialogs need a single-threaded apartment thread.
            _thread.SetApartmentState(ApartmentState.STA);
            // A background thread does not keep the process alive if the dialog is never closed.
            _thread.IsBackground = true;
            _thread.Start();
            while (_form == null) System.Threading.Thread.Sleep(100);
            while (!_form.IsLoaded) System.Threading.Thread.Sleep(100);
        }

        public void Close()
        {
            // Does nothing before Show has run.
            if (_thread != null && _form != null)
                _form.SafeClose();
        }

        public bool AllowCancel
        {
            get { return _form.AllowCancel; }
            set { _form.AllowCancel = value; }
        }

        public bool Cancelled {
            // Returns false before a form exists.
            get { return _form != null && _form.Cancelled; }
        }

        private void ThreadMain()
        {
            _form = new ProgressForm();
            _form.Abort += _form_Abort;
            _form.ShowDialog();
        }

        void _form_Abort(object sender, EventArgs e)
        {
            // Skipped when nothing has subscribed; the event args are passed as null.
            if (Abort != null)
                Abort(this, null);
        }

        public string ProgressText
        {
            get { return _form.ProgressText; }
            set { _form.ProgressText = value; }
        }

        public string ProgressTitle
        {
            get { return _form.ProgressTitle; }
            set { _form.ProgressTitle = value; }
        }

        public bool ProgressMarquee
        {
            get { return _form.ProgressMarquee; }
            set { _form.ProgressMarquee = value; }
        }

        public int ProgressMinimum
        {
            get { return _form.ProgressMinimum; }
            set { _form.ProgressMinimum = value; }
        }

        public int ProgressMaximum
        {
            get { return _form.ProgressMaximum; }
            set { _form.ProgressMaximum = value; }
        }

        public int ProgressValue
        {
            get { return _form.ProgressValue; }
            set { _form.ProgressValue = value; }
        }
    }
}
