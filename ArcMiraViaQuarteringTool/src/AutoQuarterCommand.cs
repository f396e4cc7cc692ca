/*
 * Provides an ArcMap command that opens the auto-quartering wizard when licensed, plus helpers
 * that convert or check text against a geodatabase field type. The constructor checks the license
 * once and loads the toolbar icon, and Enabled reports that result so ArcMap greys the button out
 * when it fails. OnCreate stores the application hook, which OnClick later hands to the wizard.
 * For floating licenses, OnClick checks a license out before showing the wizard and checks it back
 * in afterwards. The utility class parses integer, double and date field types and passes other
 * types through as text.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Timers;
using System.Drawing;

using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.SystemUI;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.DataSourcesFile;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Output;
using ESRI.ArcGIS.ADF;

using ESRI.ArcGIS.ArcMapUI;

using ESRI.ArcGIS.CatalogUI;
using ESRI.ArcGIS.Editor;

using MiraVia.ToolServiceClient;

namespace ArcMiraViaTools
{
    /// <summary>
    /// A command to enable AutoQuartering 
    /// </summary>
    [Guid("69A4EAF4-D882-4431-A8B0-31A8F9DCF98B")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("MiraViaArc.AutoQuarterCommand")]
    public class AutoQuarterCommand : ICommand
    {
        /// <summary>
        /// Module key passed to every license call (activation check, usage post, checkout and
        /// checkin), so they all refer to the same licensed feature.
        /// </summary>
        private const string _moduleId = "AutoQuarteringTool";
        /// <summary>
        /// Set by OnCreate and null until ArcMap calls it; OnClick passes whatever it holds to the
        /// wizard.
        /// </summary>
        private IApplication _app = null;

        Bitmap m_bitmap;
        /// <summary>
        /// GDI handle made from m_bitmap in the constructor and returned by Bitmap; the finalizer
        /// releases it.
        /// </summary>
        IntPtr m_hBitmap;

        /// <summary>
        /// Result of VerifyLicense, read by Enabled; it is computed only once, in the constructor.
        /// </summary>
        bool _activated = false;
        bool _isTrial = false;
        /// <summary>
        /// Starts with _activated true and clears it if the license is expired or the module is not
        /// activated. Both checks run, so either one alone disables the command. Usage is posted
        /// whether or not activation passed. If a call throws, the error is shown and the flags
        /// keep the values set before the throw.
        /// </summary>
        private void VerifyLicense()
        {
            try
            {
                _activated = true;
                _isTrial = false;
                LorraVex.LicenseManager lmgr = new LorraVex.LicenseManager();
                _isTrial = lmgr.IsTrial();
                bool expired = lmgr.IsExpired();
                if (expired)
                {
                    _activated = false;
                }
                if (!lmgr.IsModuleActivate(_moduleId))
                {
                    _activated = false;

                }
                lmgr.PostUsage(_moduleId);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: " + ex.Message);
            }
        }

        public AutoQuarterCommand()
        {
            VerifyLicense();

            m_bitmap = Properties.Resources.AQTool_Icon;
            // Pixel (1,1) is taken as the background colour and made transparent, so the icon's
            // corner colour does not show on the toolbar.
            m_bitmap.MakeTransparent(m_bitmap.GetPixel(1, 1));
            m_hBitmap = m_bitmap.GetHbitmap();
        }

        ~AutoQuarterCommand()
        {
            try
            {
                // A zero handle means no GDI object was created, so there is nothing to delete.
                if (m_hBitmap.ToInt32() != 0)
                {
                    Utility.DeleteObject(m_hBitmap);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("AutoQuarter Command Exception (Cleanup): " + ex.Message);
            }
        }

        #region ICommand Members

        public int Bitmap
        {
            // ArcMap takes the icon as an integer handle, so the handle from GetHbitmap is
            // returned as an int.
            get { return m_hBitmap.ToInt32(); }
        }

        public string Caption
        {
            get { return "Auto Quartering Command"; }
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
            // Reflects the license state captured at construction, so a license change takes
            // effect only in a new instance.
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
            get { return "Auto Quartering Command"; }
        }

        public string Name
        {
            get { return "Auto Quartering Command"; }
        }

        /// <summary>
        /// The trial notice appears on each click, before any checkout. Floating licenses are
        /// checked out around the wizard; embedded ones skip both checkout and checkin.
        /// </summary>
        public void OnClick()
        {
            // alert the user that this is a trial version, if applicable
            if (_isTrial)
            {
                MessageBox.Show("You are using a trial version of the Auto Quartering feature. The output files will be limited to 5 rows.");
            }

            // Check that there is a valid license (floating or embedded).  All actions in the toolbar
            // require its own license
            LorraVex.LicenseManager lmgr = new LorraVex.LicenseManager();
            if (lmgr.IsFloatingLicense)
            {
                try
                {
                    // A false return ends the click before the wizard opens, so no checkin follows
                    // for a license never obtained. If the checkout throws instead, execution
                    // continues to the wizard.
                    if (!lmgr.CheckoutLicense(_moduleId))
                    {
                        MessageBox.Show("Unable to obtain license: " + lmgr.LastError);
                        return;
                    }
                }
                catch (Exception ex)
                {
                }
            }

            // Start the tool
            try
            {
                AutoQuarterWizard pWizard = new AutoQuarterWizard();
                pWizard.Application = this._app;
                // ShowDialog blocks until the wizard closes, so the checkin below runs only after
                // the user is done with it.
                pWizard.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: " + ex.Message);
            }

            // Runs even when the wizard threw, because that exception is caught above.
            if (lmgr.IsFloatingLicense)
                lmgr.CheckinLicense(_moduleId, false);
        }

        public void OnCreate(object hook)
        {
            this._app = (IApplication)hook;
        }

        public string Tooltip
        {
            get { return "Auto Quartering Command"; }
        }

        #endregion
    }

    /// <summary>
    /// A set of utilities for working with ArcMap data
    /// </summary>
    class ArcUtil
    {
        /// <summary>
        /// Returns a boxed value of the type the field expects: int for small and regular integer
        /// fields, double, or DateTime. It returns null when the text does not parse for that type,
        /// and the original string for every other type. For example, "42" on an integer field
        /// gives 42, while "4.2" gives null.
        /// </summary>
        public static object CreateValueObjectForField(IField field, string value)
        {
            // cast the incoming data to the correct object type 
            // for setting the field value
            int intValue;
            double doubleValue;
            DateTime dateValue;

            switch (field.Type)
            {
                case ESRI.ArcGIS.Geodatabase.esriFieldType.esriFieldTypeSmallInteger:
                    if (int.TryParse(value, out intValue))
                        return intValue;
                    else
                        return null;
                case ESRI.ArcGIS.Geodatabase.esriFieldType.esriFieldTypeInteger:
                    if (int.TryParse(value, out intValue))
                        return intValue;
                    else
                        return null;
                case ESRI.ArcGIS.Geodatabase.esriFieldType.esriFieldTypeDouble:
                    // Parsing follows the current culture, so whether "1,5" reads as one and a
                    // half depends on the machine's settings.
                    if (double.TryParse(value, out doubleValue))
                        return doubleValue;
                    else
                        return null;
                case ESRI.ArcGIS.Geodatabase.esriFieldType.esriFieldTypeDate:
                    if (DateTime.TryParse(value, out dateValue))
                        return dateValue;
                    else
                        return null;
                // Text and every other unlisted type keep the raw string.
                default:
                    return value;
            }
        }

        /// <summary>
        /// Delegates to the overload that takes only the field type.
        /// </summary>
        public static bool VerifyFieldValue(IField field, string value)
        {
            return VerifyFieldValue(field.Type, value);
        }

        /// <summary>
        /// Applies the same parsing as CreateValueObjectForField but returns only whether it
        /// succeeds. The two therefore agree on which inputs parse for the integer, double and date
        /// types.
        /// </summary>
        public static bool VerifyFieldValue(esriFieldType fieldType, string value)
        {
            int intValue;
            double doubleValue;
            DateTime dateValue;

            switch (fieldType)
            {
                case ESRI.ArcGIS.Geodatabase.esriFieldType.esriFieldTypeSmallInteger:
                    if (int.TryParse(value, out intValue))
                        return true;
                    else
                        return false;
                case ESRI.ArcGIS.Geodatabase.esriFieldType.esriFieldTypeInteger:
                    if (int.TryParse(value, out intValue))
                        return true;
                    else
                        return false;
                case ESRI.ArcGIS.Geodatabase.esriFieldType.esriFieldTypeDouble:
                    if (double.TryParse(value, out doubleValue))
                        return true;
                    else
                        return false;
                case ESRI.ArcGIS.Geodatabase.esriFieldType.esriFieldTypeDate:
                    if (DateTime.TryParse(value, out dateValue))
                        return true;
                    else
                        return false;
                default:
                    // Any other type accepts all input, including empty text.
                    return true;
            }
        }
    }
}
