using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Editor;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Framework;

namespace ArcMiraViaTools
{
    public partial class MetesBoundsTool
    {
        /// <summary>
        /// The host hands over the application: the tool finds the editor, follows its edit
        /// session and current layer, draws its preview after each view draw, and snaps.
        /// </summary>
        public void OnCreate(object hook)
        {
            _app = hook as IApplication;
            if (_app == null)
            {
                return;
            }
            _editor = FindEditor(_app);

            m_editEvents = _editor as IEditEvents_Event;
            m_editEvents.OnStartEditing += m_editEvents_OnStartEditing;
            m_editEvents.OnStopEditing += m_editEvents_OnStopEditing;
            m_editEvents.OnCurrentLayerChanged += m_editEvents_OnCurrentLayerChanged;

            m_viewEvents = _editor.Map as IActiveViewEvents_Event;
            m_viewEvents.AfterDraw += m_viewEvents_AfterDraw;

            InitSnapping();
        }

        internal static IEditor FindEditor(IApplication app)
        {
            UID editorUid = new UIDClass();
            editorUid.Value = "esriEditor.Editor";
            return app.FindExtensionByCLSID(editorUid) as IEditor;
        }

        /// <summary>
        /// Picking the tool opens its window. Unlicensed, registration is offered and the licence
        /// checked again; the window opens only once licensed. A floating licence is held until
        /// editing stops.
        /// </summary>
        public void OnClick()
        {
            if (!_activated)
            {
                LorraVex.LicenseManager manager = new LorraVex.LicenseManager();
                if (manager.ShowRegistrationDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    VerifyLicense();
                }
                if (!_activated)
                    return;
            }
            if (!_checkedout)
            {
                LorraVex.LicenseManager lic = new LorraVex.LicenseManager();
                if (lic.IsFloatingLicense)
                {
                    _checkedout = lic.CheckoutLicense(_moduleId);
                }
            }
            if (_form == null)
            {
                _form = new MetesBoundsToolForm(this);
            }
            _form.Visible = true;
            DrawPreview();
        }

        public bool Deactivate()
        {
            if (_form != null)
            {
                _form.Visible = false;
            }
            return true;
        }
    }
}
