// Stand-in for ArcObjects (ESRI.ArcGIS.CatalogUI): the spatial reference dialog.
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.CatalogUI
{
    public interface ISpatialReferenceDialog2
    {
        ISpatialReference DoModalCreate(bool allowProjected, bool allowUnknown, bool allowVertical, int hWnd);
    }
}

namespace ESRI.ArcGIS.CatalogUI
{
    using System.Windows.Forms;

    /// <summary>A plain dialog that takes an EPSG code; null when cancelled.</summary>
    public class SpatialReferenceDialogClass : ISpatialReferenceDialog2
    {
        /// <summary>
        /// All four arguments are ignored: this dialog asks only for an EPSG code (4326 by
        /// default), asks again after a code that does not parse or is rejected, and gives null on
        /// Cancel, whereas the ArcObjects dialog applies the projected, unknown and vertical
        /// options.
        /// </summary>
        public ISpatialReference DoModalCreate(bool allowProjected, bool allowUnknown, bool allowVertical, int hWnd)
        {
            using (Form form = new Form { Text = "Spatial Reference", Width = 320, Height = 130, FormBorderStyle = FormBorderStyle.FixedDialog })
            {
                Label label = new Label { Text = "EPSG code:", Left = 10, Top = 14, Width = 80 };
                TextBox code = new TextBox { Left = 95, Top = 10, Width = 200, Text = "4326" };
                Button ok = new Button { Text = "OK", Left = 140, Top = 50, DialogResult = DialogResult.OK };
                Button cancel = new Button { Text = "Cancel", Left = 220, Top = 50, DialogResult = DialogResult.Cancel };
                form.Controls.AddRange(new Control[] { label, code, ok, cancel });
                form.AcceptButton = ok; form.CancelButton = cancel;
                while (form.ShowDialog() == DialogResult.OK)
                {
                    if (int.TryParse(code.Text.Trim(), out int epsg))
                    {
                        try { return new SpatialReferenceEnvironmentClass().CreateSpatialReference(epsg); }
                        catch (System.ArgumentException) { }
                    }
                    MessageBox.Show(form, "Unknown EPSG code: " + code.Text);
                }
                return null;
            }
        }
    }
}
