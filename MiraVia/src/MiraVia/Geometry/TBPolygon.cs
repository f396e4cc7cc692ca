namespace MiraVia.Geometry
{
    /// <summary>
    /// A simple polygon: one ring of points, the first point repeated at the end.
    /// </summary>
    public class TBPolygon : TBPointCollection
    {
        public void Split(TBPoint ptStart, TBPoint ptEnd, out TBPolygon[] leftPolys, out TBPolygon[] rightPolys,
                        out TBPoint[] ptIntersection)
        {
            TBComplexPolygon.FromSimplePolygon(this).Split(ptStart, ptEnd, out leftPolys, out rightPolys, out ptIntersection);
        }
    }
}
