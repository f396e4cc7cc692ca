using ESRI.ArcGIS.Carto;

namespace ArcMiraViaTools
{
    /// <summary>
    /// A map layer in a wizard's layer list, shown by its name.
    /// </summary>
    internal class LayerListItem
    {
        public LayerListItem(IFeatureLayer layer)
        {
            Layer = layer;
        }

        public IFeatureLayer Layer { get; private set; }

        public override string ToString()
        {
            return Layer.Name;
        }
    }
}
