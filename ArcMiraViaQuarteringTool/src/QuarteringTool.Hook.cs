/*
 * Connects the quartering tool to ArcMap through EditToolHook: creation attaches its edit and
 * drawing handlers, a licensed click shows its form, and deactivation hides it.
 */
namespace ArcMiraViaTools
{
	public partial class QuarteringTool
	{
		public void OnCreate(object hook)
		{
			EditToolHook.Attach(hook, out _app, out _editor, out m_editEvents, out m_viewEvents,
				m_editEvents_OnStartEditing, m_editEvents_OnStopEditing, m_editEvents_OnSelectionChanged,
				m_editEvents_OnCurrentLayerChanged, m_viewEvents_AfterDraw);
		}

		public void OnClick()
		{
			if (EditToolHook.CheckoutLicense(_moduleId, ref _checkedout))
				_form = EditToolHook.ShowForm(_form, () => new QuarteringToolForm(this));
		}

		public bool Deactivate()
		{
			return EditToolHook.HideForm(_form);
		}
	}
}
