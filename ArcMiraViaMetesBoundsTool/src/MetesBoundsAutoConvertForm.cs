using System.Windows.Forms;

namespace ArcMiraViaTools
{
    /// <summary>
    /// Takes call text, one call a line, and on OK leaves the calls it reads in Feature.
    /// </summary>
    public class MetesBoundsAutoConvertForm : CallDialog
    {
        private TextBox txtCalls;

        public MetesBoundsAutoConvertForm() : base("Convert Text to Metes & Bounds")
        {
            txtCalls = AddWide(NewCallsBox(), 200);
            AddButtons();
        }

        public MetesBoundsFeature Feature { get; private set; }

        protected override bool ValidateData()
        {
            Feature = MetesBoundsFeature.FromShorthand(txtCalls.Text);
            return Check(txtCalls, Feature != null && Feature.Calls.ValidCalls > 0, "No call could be read from the text");
        }
    }
}
