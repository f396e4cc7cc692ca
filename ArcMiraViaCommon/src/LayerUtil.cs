using ESRI.ArcGIS.Editor;
using ESRI.ArcGIS.Carto;

namespace ArcMiraViaTools
{
    public class LayerUtil
    {
        /// <summary>
        /// Ensures an edit layer is selected. Returns false if there is no editable selected layer.
        /// </summary>
        /// <param name="editor"></param>
        /// <returns></returns>
        public static bool VerifyEditLayerSelected(IEditor editor)
        {
            return GetSelectedEditLayer(editor) != null;
        }

        /// <summary>
        /// Searches the editor's current layer selection for an edit layer.
        /// If there is no selected edit layer, the first edit layer on the current map is returned.
        /// </summary>
        /// <param name="editor"></param>
        /// <returns></returns>
        public static ILayer GetSelectedEditLayer(IEditor editor)
        {
            // Returns the current edit layer if one is set. If not, it makes the first editable
            // feature layer in the map the current layer, which has a side effect on the editor
            // state.
            IEditLayers layers = editor as IEditLayers;

            //try to find the selected edit layer as the targeted edit layer
            if (layers.CurrentLayer == null)
            {
                //if no edit layer is selected, select the first edit layer
                IEnumLayer mapLayers = editor.Map.get_Layers(null, true);
                mapLayers.Reset();
                bool foundEditableLayer = false;
                ILayer testLayer = null;
                do
                {
                    // Next returns null when the layers run out. The null check in the loop
                    // condition then stops the loop.
                    testLayer = mapLayers.Next();
                    IFeatureLayer fLayer = testLayer as IFeatureLayer;
                    if (fLayer != null)
                    {
                        if (layers.IsEditable(fLayer))
                        {
                            foundEditableLayer = true;
                            // The search stops at the first editable feature layer, and testLayer
                            // still holds that layer when the loop ends.
                            layers.SetCurrentLayer(fLayer, 0);
                        }
                    }
                }
                while (!foundEditableLayer && testLayer != null);

                //if we cannot find an edit layer do not proceed
                if (!foundEditableLayer) return null;

                //return the first layer we've selected
                return testLayer;
            }
            else
            {
                //otherwise return the currently selected edit layer
                return layers.CurrentLayer;
            }
        }
    }
}
