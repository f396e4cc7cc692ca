/*
 * Adds the toolbar command in ArcMap that opens the grid maker wizard. The constructor checks the
 * licence once, caching the activation and trial flags that Enabled and OnClick read, and loads
 * the toolbar bitmap whose GDI handle ArcMap reads through Bitmap and the finalizer frees.
 * OnCreate supplies the application the wizard is given, so it must run before a click.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;

using ESRI.ArcGIS.Framework;

using System.Windows.Forms;
using LorraVex;

namespace ArcMiraViaTools
{
  /// <summary>
  /// The toolbar command that opens the grid maker wizard, licensed like WellSpottingCommand.
  /// </summary>
  [Guid("04BBA302-EA41-42B3-A33A-D2E34B6FE168")]
  [ClassInterface(ClassInterfaceType.None)]
  [ProgId("MiraViaArc.GridMakerCommand")]
  public class GridMakerCommand : ESRI.ArcGIS.SystemUI.ICommand
  {
    /// <summary>
    /// The module name the licence key must list; usage is posted and floating licences are checked
    /// out and in under it.
    /// </summary>
    const string _moduleId = "GRIDMAKERTOOL";

    private IApplication _app = null;
    private bool _activated = false;
    private bool _isTrial = false;
    private Bitmap m_bitmap = null;
    /// <summary>
    /// GDI handle made from m_bitmap and read by ArcMap through Bitmap.
    /// </summary>
    private IntPtr m_hBitmap;

    /// <summary>
    /// Enabled only when the licence is not expired and the module is activated; usage is posted
    /// either way.
    /// </summary>
    private void VerifyLicense()
    {
      try
      {
        // Each check below can only clear this flag.
        _activated = true;
        _isTrial = false;

        LicenseManager lm = new LicenseManager();
        _isTrial = lm.IsTrial();
        // DaysLeft is 0 when the key names no expiry date, so such a key also disables the
        // command.
        if (lm.IsExpired())
          _activated = false;
        // The match ignores letter case, so "gridmakertool" in the key's module list counts.
        if (lm.IsModuleActivate(_moduleId) == false)
          _activated = false;

        // Runs on a background thread, so the constructor never waits for the licence server.
        lm.PostUsage(_moduleId);
      }
      catch (System.Exception eX)
      {
        MessageBox.Show("Error: " + eX.Message);
      }
    }

    public GridMakerCommand()
    {
      VerifyLicense();

      m_bitmap = ArcMiraViaTools.Properties.Resources.GridMakerTool;
      // The pixel at (1, 1) sets the background colour made transparent.
      m_bitmap.MakeTransparent(m_bitmap.GetPixel(1, 1));
      m_hBitmap = m_bitmap.GetHbitmap();
    }

    ~GridMakerCommand()
    {
      try
      {
        // A zero handle means GetHbitmap never ran, so there is nothing to delete.
        if (m_hBitmap.ToInt32() != 0)
          Utility.DeleteObject(m_hBitmap);
      }
      catch (System.Exception eX)
      {
        MessageBox.Show("Grid Maker Command Exception (Cleanup): " + eX.Message);
      }
    }

    #region ICommand Members

    public int Bitmap { get { return m_hBitmap.ToInt32(); } }

    public string Caption { get { return "Grid Maker Command"; } }

    public string Category { get { return "MiraVia"; } }

    public bool Checked { get { return false; } }

    /// <summary>
    /// Computed once in the constructor, so a key installed later only takes effect in a new
    /// instance.
    /// </summary>
    public bool Enabled { get { return _activated; } }

    public int HelpContextID { get { return 0; } }

    public string HelpFile { get { return ""; } }

    public string Message { get { return "Grid Maker Command"; } }

    public string Name { get { return "Grid Maker Command"; } }

    public string Tooltip { get { return "Grid Maker Command"; } }

    /// <summary>
    /// A floating licence is held while the wizard is open.
    /// </summary>
    public void OnClick()
    {
      if (_isTrial)
      {
        // Only a warning; the wizard still opens.
        MessageBox.Show("You are using a trial version of the Grid Maker feature. The output files will be limited to 5 sections.");
      }

      LicenseManager lm = new LicenseManager();
      if (lm.IsFloatingLicense)
      {
        try
        {
          // On failure LastError holds the reason, such as no key installed or the server refusing
          // or being unreachable.
          if (lm.CheckoutLicense(_moduleId) == false)
          {
            MessageBox.Show("Unable to obtain license: " + lm.LastError);
            return;
          }
        }
        catch (System.Exception eX)
        {
          MessageBox.Show("Unable to obtain license: " + eX.Message);
          return;
        }
      }

      try
      {
        GridMakerWizard wzd = new GridMakerWizard();
        wzd.Application = _app;
        // Modal, so the checkin below runs only after the wizard closes.
        wzd.ShowDialog();
      }
      catch
      {
        // Errors from the wizard are swallowed so the checkin still runs.
        ;
      }

      if (lm.IsFloatingLicense)
      {
        // With force false, the licence is returned only if this process recorded the checkout in
        // the shared table.
        lm.CheckinLicense(_moduleId, false);
      }
    }

    public void OnCreate(object hook)
    {
      _app = (IApplication)hook;
    }

    #endregion
  }
}
