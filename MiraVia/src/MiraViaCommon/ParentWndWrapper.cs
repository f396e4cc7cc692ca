/*
 * Wraps a raw window handle given as a long so it can be passed wherever WinForms expects an
 * IWin32Window.
 */
using System;
using System.Windows.Forms;

namespace MiraViaCommon
{
    public class ParentWndWrapper : IWin32Window
    {
        private System.IntPtr m_Handle;

        public ParentWndWrapper(long pParent)
        {
            m_Handle = new System.IntPtr(pParent);
        }

        #region IWin32Window Members

        public System.IntPtr Handle
        {
            get { return m_Handle; }
        }

        #endregion
    }
}
