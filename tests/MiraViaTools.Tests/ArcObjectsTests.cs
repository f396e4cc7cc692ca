/*
 * Round-trips a polygon with a hole between the TB polygon types and ArcObjects IPolygon, judging
 * ring direction and area with a shoelace sum, and checks which layer LayerUtil picks in an
 * IEditor session. The layer test writes throwaway shapefiles under a unique temp folder and adds
 * them to the focus map of an ApplicationClass. It then starts editing and moves the current layer
 * before each query.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ArcMiraViaTools;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.DataSourcesFile;
using ESRI.ArcGIS.Editor;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using MiraVia.Geometry;
using Xunit;

namespace MiraViaTools.Tests
{
    public class ArcObjectsTests
    {
        /// <summary>
        /// Pairs a flat list into points: Ring(0,0, 0,100, ...) gives (0,0), (0,100) and so on, and
        /// an odd last value is dropped. Each ring here repeats its first point last, which adds
        /// only a zero term to the shoelace sum.
        /// </summary>
        static List<TBPoint> Ring(params double[] xy) =>
            Enumerable.Range(0, xy.Length / 2).Select(i => new TBPoint(xy[2 * i], xy[2 * i + 1])).ToList();

        // Shoelace area, positive for counter-clockwise points.
        static double Shoelace(List<TBPoint> pts) =>
            pts.Select((p, i) => p.X * pts[(i + 1) % pts.Count].Y - pts[(i + 1) % pts.Count].X * p.Y).Sum() / 2;

        [Fact]
        public void ConvertPolygonKeepsTheHoleBothWays()
        {
            TBComplexPolygon tb = new TBComplexPolygon { EPSG = 26914, ExteriorRings = new List<TBExteriorRing>() };
            TBExteriorRing outer = new TBExteriorRing { Points = Ring(0, 0, 0, 100, 100, 100, 100, 0, 0, 0) };
            // The hole arrives in exterior (clockwise) orientation, so the conversion reverses it.
            outer.InteriorRings = new List<TBInteriorRing> { new TBInteriorRing { Points = Ring(40, 40, 40, 60, 60, 60, 60, 40, 40, 40) } };
            tb.ExteriorRings.Add(outer);

            IPolygon arc = ConvertPolygon.TB2ArcPolygon(tb);

            Assert.Equal(26914, arc.SpatialReference.FactoryCode);
            Assert.Equal(1, arc.ExteriorRingCount);
            Assert.Equal(2, ((IGeometryCollection)arc).GeometryCount);
            // The 100 x 100 = 10000 outer square less the 20 x 20 = 400 hole gives 9600, to six
            // decimals.
            Assert.Equal(10000 - 400, ((IArea)arc).Area, 6);

            TBComplexPolygon back = arc.ToTBPolygon();

            Assert.Equal(26914, back.EPSG);
            TBExteriorRing ring = Assert.Single(back.ExteriorRings);
            TBInteriorRing hole = Assert.Single(ring.InteriorRings);
            // The outer ring (0,0), (0,100), (100,100), (100,0) sums to (0 - 10000 - 10000 + 0) /
            // 2 = -10000, so a clockwise exterior reads negative and the reversed hole reads +400.
            Assert.True(Shoelace(ring.Points) < 0, "exterior ring clockwise");
            Assert.True(Shoelace(hole.Points) > 0, "hole counter-clockwise");
            Assert.Equal(10000, -Shoelace(ring.Points), 6);
            Assert.Equal(400, Shoelace(hole.Points), 6);
            // The hole's corner (40, 60) is still a vertex: reversal reorders the points but keeps
            // them.
            Assert.Contains(hole.Points, p => p.X == 40 && p.Y == 60);

            // The single-part conversion sets no spatial reference; such a polygon converts all the same.
            TBPolygon square = new TBPolygon();
            square.AddRange(Ring(0, 0, 0, 10, 10, 10, 10, 0, 0, 0));
            // A 10 x 10 clockwise square comes back with shoelace -100 after the round trip.
            Assert.Equal(100, -Shoelace(Assert.Single(ConvertPolygon.TB2ArcPolygon(square).ToTBPolygon().ExteriorRings).Points), 6);
        }

        /// <summary>
        /// Creates the folder and a shapefile feature class in it, with only a geometry field of
        /// the given type in EPSG 4326, wrapped in a named feature layer. Layers made in the same
        /// folder share one shapefile workspace, and the edit session below relies on that.
        /// </summary>
        static IFeatureLayer ShapefileLayer(string folder, string name, esriGeometryType type)
        {
            Directory.CreateDirectory(folder);
            IFeatureWorkspace ws = (IFeatureWorkspace)new ShapefileWorkspaceFactoryClass().OpenFromFile(folder, 0);
            IFieldsEdit fields = new FieldsClass();
            IFieldEdit shape = new FieldClass();
            shape.Name_2 = "Shape";
            shape.Type_2 = esriFieldType.esriFieldTypeGeometry;
            IGeometryDefEdit def = new GeometryDefClass();
            def.GeometryType_2 = type;
            def.SpatialReference_2 = new SpatialReferenceEnvironmentClass().CreateSpatialReference(4326);
            shape.GeometryDef_2 = def;
            fields.AddField(shape);
            return new FeatureLayerClass { Name = name, FeatureClass = ws.CreateFeatureClass(name, fields, null, null, esriFeatureType.esriFTSimple, "Shape", "") };
        }

        [Fact]
        public void LayerUtilPicksTheCurrentOrElseTheFirstEditableLayer()
        {
            string root = Path.Combine(Path.GetTempPath(), "arcobjects-" + Guid.NewGuid().ToString("N"));
            try
            {
                ApplicationClass app = new ApplicationClass();
                IMap map = app.MxDocument.FocusMap;
                IFeatureLayer parcels = ShapefileLayer(Path.Combine(root, "edit"), "parcels", esriGeometryType.esriGeometryPolygon);
                IFeatureLayer wells = ShapefileLayer(Path.Combine(root, "edit"), "wells", esriGeometryType.esriGeometryPoint);
                // Sections sits in another folder and so in another workspace, outside the edit
                // session started below.
                IFeatureLayer sections = ShapefileLayer(Path.Combine(root, "other"), "sections", esriGeometryType.esriGeometryPolygon);
                map.AddLayer(wells);
                map.AddLayer(parcels);
                map.AddLayer(sections);
                IEditor editor = (IEditor)app.FindExtensionByName("ESRI Object Editor");

                Assert.Null(LayerUtil.GetSelectedEditLayer(editor));

                editor.StartEditing(((IDataset)parcels.FeatureClass).Workspace);
                // Once editing starts on the workspace holding parcels and wells, parcels is both
                // what LayerUtil returns and the editor's current layer, even though wells was
                // added to the map first.
                Assert.Same(parcels, LayerUtil.GetSelectedEditLayer(editor));
                Assert.Same(parcels, ((IEditLayers)editor).CurrentLayer);

                ((IEditLayers)editor).SetCurrentLayer(wells, 0);
                Assert.Same(wells, LayerUtil.GetSelectedEditLayer(editor));
                Assert.True(LayerUtil.VerifyEditLayerSelected(editor));
            }
            finally
            {
                // The Exists check lets cleanup run when the test fails before any folder was
                // made.
                if (Directory.Exists(root)) Directory.Delete(root, true);
            }
        }
    }
}
