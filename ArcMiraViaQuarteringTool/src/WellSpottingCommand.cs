/*
 * An ArcMap command, registered for COM under a fixed GUID and ProgId, that opens the well
 * spotting wizard. The constructor checks the license once, and that result drives Enabled and the
 * trial notice in OnClick. OnCreate stores the application hook that OnClick hands to the wizard.
 * With a floating license, OnClick checks a license out before the wizard opens and back in after
 * it closes.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;

using ESRI.ArcGIS.Framework;

using ESRI.ArcGIS.ArcMapUI;
using System.Windows.Forms;
using LorraVex;

namespace ArcMiraViaTools
{
  [Guid("4445557C-BA7A-4850-B0E7-3D8882CB901F")]
  [ClassInterface(ClassInterfaceType.None)]
  [ProgId("MiraViaArc.WellSpottingCommand")]
  public class WellSpottingCommand : ESRI.ArcGIS.SystemUI.ICommand
  {
    const string _moduleId = "WellSpottingTool";

    #region licensing

    private IApplication _app = null;

    /// <summary>
    /// Records trial status and sets _activated false when the license has expired or the module is
    /// not active. If any license call throws, the error is shown and both flags keep whatever
    /// values they had reached.
    /// </summary>
    private void VerifyLicense()
    {
      try
      {
        _activated = true;
        _isTrial = false;

        LicenseManager lm = new LicenseManager();

        _isTrial = lm.IsTrial();

        bool exp = lm.IsExpired();
        if (exp == true)
        {
          _activated = false;
        }

        if (lm.IsModuleActivate(_moduleId) == false)
        {
          _activated = false;
        }

        lm.PostUsage(_moduleId);
      }
      catch (System.Exception eX)
      {
        MessageBox.Show("Error: " + eX.Message);
      }
    }

    #endregion

    private Bitmap m_bitmap = null;
    private IntPtr m_hBitmap;

    public WellSpottingCommand()
    {
      VerifyLicense();

      // Load the bitmap and set the transparency
          m_bitmap = ArcMiraViaTools.Properties.Resources.well_spot;
      // The pixel at (1,1) is taken as the background colour and made transparent before the GDI
      // handle is created.
      m_bitmap.MakeTransparent(m_bitmap.GetPixel(1, 1));
      m_hBitmap = m_bitmap.GetHbitmap();
    }

    /// <summary>
    /// Frees the GDI handle made by GetHbitmap, which garbage collection does not release.
    /// </summary>
    ~WellSpottingCommand()
    {
      try
      {
        if (m_hBitmap.ToInt32() != 0)
        {
          Utility.DeleteObject(m_hBitmap);
        }
      }
      catch (System.Exception eX)
      {
        MessageBox.Show("WellSpotting Command Exception (Cleanup): " + eX.Message);
      }
    }

    #region ICommand Members

    private bool _activated = false;

    bool _isTrial = false;

    /// <summary>
    /// ArcMap reads the icon as an integer bitmap handle.
    /// </summary>
    public int Bitmap
    {
      get
      {
        return m_hBitmap.ToInt32();
      }
    }

    public string Caption
    {
      get { return "Well Spotting Command"; }
    }

    public string Category
    {
      get { return "MiraVia"; }
    }

    public bool Checked
    {
      get { return false; }
    }

    public bool Enabled
    {
      get { return _activated; }
    }

    public int HelpContextID
    {
      get { return 0; }
    }

    public string HelpFile
    {
      get { return ""; }
    }

    public string Message
    {
      get { return "Well Spotting Command"; }
    }

    public string Name
    {
      get { return "Well Spotting Command"; }
    }

    public void OnClick()
    {
      if (_isTrial)
      {
        MessageBox.Show("You are using a trial version of the Well Spotting feature. The output files will be limited to 5 points.");
      }

      // A new manager is created on each click. Checkout is needed only for a floating license,
      // and a failed checkout returns before the wizard opens.
      LicenseManager lm = new LicenseManager();
      if (lm.IsFloatingLicense)
      {
        try
        {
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

      // Exceptions from the wizard are shown, and the check-in below still runs.
      try
      {
        WellSpottingWizard wzd = new WellSpottingWizard();
        wzd.Application = _app;
        wzd.ShowDialog();
      }
      catch (System.Exception eX)
      {
        MessageBox.Show("Unable to complete: " + eX.Message);
      }

      if (lm.IsFloatingLicense)
      {
        lm.CheckinLicense(_moduleId, false);
      }

    }

    /// <summary>
    /// Casts the hook to IApplication. Each click passes it to a new wizard.
    /// </summary>
    public void OnCreate(object hook)
    {
        _app = (IApplication)hook;
    }

    public string Tooltip
    {
      get { return "Well Spotting Command"; }
    }

    #endregion
  }
}
