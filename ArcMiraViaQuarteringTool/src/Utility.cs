/*
 * Static helpers around ArcGIS geodatabase and geometry objects. They open, create and delete
 * shapefiles, file geodatabase workspaces and feature classes, build attribute fields from OleDb
 * types, and build spatial references. Most helpers catch exceptions and return null or do
 * nothing, so callers must check results rather than expect exceptions. The coordinate helpers
 * work as a pair: TransformCoordinatesToCCS projects a polygon in place into a custom system in
 * feet centred on its WGS84 extent, and TransformCoordinatesFromCCS projects it into a reference
 * the caller supplies. DeleteObject frees bitmap handles made for the command icon.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;
using System.IO;
using ESRI.ArcGIS.DataSourcesFile;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Framework;
using System.Data.OleDb;


namespace ArcMiraViaTools
{
	public class Utility
	{
		/// <summary>
		/// Frees a GDI handle such as one from Bitmap.GetHbitmap. The garbage collector does not
		/// release GDI objects.
		/// </summary>
		[DllImport("gdi32.dll")]
		public static extern bool DeleteObject(IntPtr hObject);

		/// <summary>
		/// Returns null when the object does not implement IClone and also when Clone throws, so a
		/// caller that casts the result must expect null.
		/// </summary>
		public static object ArcClone(object esriObject)
		{
			try
			{
				IClone pClone = (IClone)esriObject;
				return pClone.Clone();
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Releases the COM reference and sets the caller's variable to null through ref. If the
		/// release throws, the error is swallowed and fc keeps its value.
		/// </summary>
		public static void ReleaseShapefileLayer(ref IFeatureClass fc)
		{
			try
			{
				System.Runtime.InteropServices.Marshal.ReleaseComObject(fc);
				fc = null;
			}
			catch (System.Exception ignoreEx) { ; }
		}

		public static void DeleteFileGeoDatabase(string filename)
		{
		}

		public static void DeleteShapefile(string filename)
		{
			// Strips the last three characters, so filename must end in a three-letter extension.
			// For example, 'C:\data\wells.shp' becomes 'C:\data\wells.' and each suffix is
			// appended to that stem.
			string filenameNoExt = filename.Substring(0, filename.Length - 3);

			List<string> suffixes = new List<string>();
			suffixes.Add("shp");
			suffixes.Add("shx");
			suffixes.Add("dbf");
			suffixes.Add("xml");
			suffixes.Add("prj");
			suffixes.Add("sbn");
			suffixes.Add("sbx");

			// Each delete is tried on its own, so one companion file that fails does not stop the
			// rest. File.Delete does not throw for a file that is missing.
			foreach (string suff in suffixes)
			{
				try
				{
					File.Delete(filenameNoExt + suff);
				}
				catch
				{
					;
				}
			}
		}

		/// <summary>
		/// The folder becomes the workspace, and the file name without its extension becomes the
		/// feature class name. featureWorkspace stays set when OpenFeatureClass then fails and null
		/// is returned.
		/// </summary>
		public static IFeatureClass OpenShapefileLayer(
			IApplication app, string shapefilename, out IFeatureWorkspace featureWorkspace)
		{
			featureWorkspace = null;
			try
			{
				Type factoryType = typeof(ShapefileWorkspaceFactoryClass);
				factoryType.GUID.ToString("B");

				string shapefileName = Path.GetFileNameWithoutExtension(shapefilename);
				string shapefileWorkspaceName = Path.GetDirectoryName(shapefilename);

				IWorkspaceFactory workspaceFactory = new ShapefileWorkspaceFactoryClass();
				IWorkspace workspace = workspaceFactory.OpenFromFile(shapefileWorkspaceName, 0);

				featureWorkspace = workspace as IFeatureWorkspace;

				IFeatureClass featureClass = featureWorkspace.OpenFeatureClass(shapefileName);

				return featureClass;
			}
			catch (System.Exception ignoreEx) { ; }

			return null;
		}

		public static IWorkspace CreateOrOpenFileGdbWorkspace(string path, string filename)
		{
			// Appends .gdb only when it is missing, with the check ignoring case, so 'Work' and
			// 'Work.GDB' both open a folder ending in .gdb.
			if (filename.ToLower().EndsWith(".gdb") == false)
			{
				filename += ".gdb";
			}

			Type factoryType = typeof(ESRI.ArcGIS.DataSourcesGDB.FileGDBWorkspaceFactoryClass);
			IWorkspaceFactory workspaceFactory = (IWorkspaceFactory)Activator.CreateInstance(factoryType);

			// The workspace is opened first. When opening throws or returns null, it is created
			// under path and opened through its name. Errors from Create and Open are not caught
			// and reach the caller.
			try
			{
				IWorkspace workspace1 = workspaceFactory.OpenFromFile(
				Path.Combine(path, filename), 0);			// Failed condition will raise an exception
				if (workspace1 != null)
				{
					return workspace1;
				}
			}
			catch (System.Exception ignoreEx) { ; }

			IWorkspaceName workspaceName = workspaceFactory.Create(path,
				filename, null, 0);
			IName name = (IName)workspaceName;
			IWorkspace workspace = (IWorkspace)name.Open();

			return workspace;
		}

		// Delete a feature class inside a workspace (shapefile, mdb, filegeo)
		public static void DeleteStandaloneFeatureClass(IWorkspace workspace, string featureClassName)
		{
			// Any failure, including a class that does not exist, is swallowed, so the caller
			// cannot tell whether anything was deleted.
			try
			{
				IFeatureWorkspace featureWorkspace = (IFeatureWorkspace)workspace;
				IFeatureClass featureClass = featureWorkspace.OpenFeatureClass(featureClassName);

				IDataset dataset = featureClass as IDataset;

				dataset.Delete();
			}
			catch (System.Exception ignoreEx) { ; }
		}

		// Create a feature class inside a workspace (shapefile, mdb, filegeo) with no attributes
		public static IFeatureClass CreateStandaloneFeatureClass(IWorkspace workspace, string featureClassName, esriGeometryType geoType,
			ISpatialReference spatialRef, IFields fieldsCollection, out string fieldErrors)
		{
			// Starts from the description's required fields, sets the shape field's geometry type
			// and spatial reference, then appends each caller field. On any exception the message
			// goes to fieldErrors and null is returned.
			fieldErrors = null;

			try
			{
				IFeatureWorkspace featureWorkspace = (IFeatureWorkspace)workspace;
				IFeatureClassDescription fcDescription = new FeatureClassDescriptionClass();
				IObjectClassDescription ocDescription = (IObjectClassDescription)fcDescription;
				IFields requiredFields = ocDescription.RequiredFields;
				IFieldsEdit fieldsEdit = (IFieldsEdit)requiredFields;    //Cast to become editable

				// Define a geometry for the feature class
				int shapeFieldIndex = requiredFields.FindField(fcDescription.ShapeFieldName);
				IField shapeField = requiredFields.get_Field(shapeFieldIndex);
				IGeometryDef geometryDef = shapeField.GeometryDef;
				IGeometryDefEdit geometryDefEdit = (IGeometryDefEdit)geometryDef;

				geometryDefEdit.GeometryType_2 = geoType;
				geometryDefEdit.SpatialReference_2 = spatialRef;

				// Add additional fields to the feature class fields collection
				for (int i = 0; i < fieldsCollection.FieldCount; i++)
				{
					IField field = fieldsCollection.get_Field(i);
					fieldsEdit.AddField(field);
				}

				IFeatureClass newFeatureClass =
					featureWorkspace.CreateFeatureClass(
					featureClassName, requiredFields,					// field collection
					ocDescription.InstanceCLSID, ocDescription.ClassExtensionCLSID, 	// UIDs
					esriFeatureType.esriFTSimple, fcDescription.ShapeFieldName, "");          // configuration keyword

				return newFeatureClass;
			}
			catch (System.Exception ex) { fieldErrors = ex.Message; }

			return null;
		}

		public static IFeatureClass CreateShapefile(string fileFolder, string fileName, esriGeometryType geoType, 
			ISpatialReference spatialRef, IFields attrFields, out string fieldErrors)
		{
			// Builds a Shape geometry field plus the caller's fields, validates them against the
			// target folder, and creates the class from the validated copy. Validation problems
			// are reported in fieldErrors, one 'name has error code X' per line, but creation
			// still goes ahead. An exception returns null and leaves fieldErrors as far as it was
			// filled.
			fieldErrors = null;

			try
			{
				IWorkspaceFactory pWSF = new ShapefileWorkspaceFactoryClass();
				IWorkspace pWS = pWSF.OpenFromFile(fileFolder, 0);
				IFeatureWorkspace pFWS = pWS as IFeatureWorkspace;

				IFields pFields = new FieldsClass();
				IFieldsEdit pFieldsEdit = pFields as IFieldsEdit;
				IFieldEdit pField = new FieldClass();
				pField.Name_2 = "Shape";
				pField.Type_2 = esriFieldType.esriFieldTypeGeometry;
				IGeometryDefEdit pGeoDef = new GeometryDefClass();
				pGeoDef.GeometryType_2 = geoType;
				pGeoDef.SpatialReference_2 = spatialRef;

				pField.GeometryDef_2 = pGeoDef;
				pFieldsEdit.AddField(pField);
				for (int i = 0; i < attrFields.FieldCount; i++)
				{
					pFieldsEdit.AddField(attrFields.get_Field(i));
				}

				string sErrorMessage = null;
				IFieldChecker pFC = new FieldCheckerClass();
				IEnumFieldError pEnumFieldError = null;
				IFields pValidatedFields = null;

				// Binding the checker to the target workspace makes validation follow that
				// workspace's rules when it builds pValidatedFields.
				pFC.ValidateWorkspace_2 = pFWS as IWorkspace;

				pFC.Validate(pFields, out pEnumFieldError, out pValidatedFields);
				if (pEnumFieldError != null)
				{
					sErrorMessage = "";
					pEnumFieldError.Reset();
					IFieldError pFieldError = pEnumFieldError.Next();
					while (pFieldError != null)
					{
						if (sErrorMessage != "")
						{
							sErrorMessage += "\r\n";
						}
						sErrorMessage += pFields.get_Field(pFieldError.FieldIndex).Name + " has error code " + pFieldError.FieldError.ToString();
						pFieldError = pEnumFieldError.Next();
					}
					fieldErrors = sErrorMessage;
				}

				IFeatureClass fc = pFWS.CreateFeatureClass(
					fileName,
					pValidatedFields,
					null,
					null,
					esriFeatureType.esriFTSimple,
					"Shape",
					"");

				return fc;
			}
			catch (System.Exception ignoreEx) { ; }

			return null;
		}

		/// <summary>
		/// Maps an OleDb column type to an ArcGIS field type. Text types and any unlisted type
		/// become strings of the given length. Decimal and Double become doubles, Integer becomes
		/// an integer and Date becomes a date. Every field is nullable.
		/// </summary>
		public static IField CreateField(string fname, OleDbType atype, int length, int precision)
		{
			Field field = new FieldClass();

			IFieldEdit fieldEdit = (IFieldEdit)field;

			fieldEdit.Name_2 = fname;

			switch (atype)
			{
				case System.Data.OleDb.OleDbType.BSTR:
				case System.Data.OleDb.OleDbType.Char:
				case System.Data.OleDb.OleDbType.LongVarChar:
				case System.Data.OleDb.OleDbType.LongVarWChar:
				case System.Data.OleDb.OleDbType.VarWChar:
				case System.Data.OleDb.OleDbType.WChar:
				case System.Data.OleDb.OleDbType.VarChar:
					fieldEdit.Length_2 = length;
					fieldEdit.Type_2 = esriFieldType.esriFieldTypeString;
					fieldEdit.IsNullable_2 = true;
					break;

				case System.Data.OleDb.OleDbType.Decimal:
				case System.Data.OleDb.OleDbType.Double:
					// Numeric and date widths are fixed, so the length argument matters only for
					// string fields.
					fieldEdit.Length_2 = 8;
					fieldEdit.Type_2 = esriFieldType.esriFieldTypeDouble;
					fieldEdit.IsNullable_2 = true;
					break;

				case System.Data.OleDb.OleDbType.Integer:
					fieldEdit.Length_2 = 4;
					fieldEdit.Type_2 = esriFieldType.esriFieldTypeInteger;
					fieldEdit.IsNullable_2 = true;
					break;

				case System.Data.OleDb.OleDbType.Date:
					fieldEdit.Length_2 = 8;
					fieldEdit.Type_2 = esriFieldType.esriFieldTypeDate;
					fieldEdit.IsNullable_2 = true;
					break;

				default:
					fieldEdit.Length_2 = length;
					fieldEdit.Type_2 = esriFieldType.esriFieldTypeString;
					fieldEdit.IsNullable_2 = true;
					break;
			}

			return field;
		}

		public static ISpatialReference GetSpatialReferenceFromDataset(IDataset dataset)
		{
			try
			{
				// Returns null for a dataset that is not an IGeoDataset, and also when reading
				// SpatialReference throws.
				if (dataset is IGeoDataset)
				{
					IGeoDataset geoDataset = (IGeoDataset)dataset;
					return geoDataset.SpatialReference;
				}
				else
				{
					return null;
				}
			}
			catch
			{
				;
			}
			return null;
		}

		public static ISpatialReference CreateCSWGS84()
		{
			ISpatialReferenceFactory2 pSRFactory = new SpatialReferenceEnvironmentClass();
			ISpatialReference pSR = pSRFactory.CreateSpatialReference((int)esriSRGeoCSType.esriSRGeoCS_WGS1984);	// WGS84
			return pSR;
		}

		public static ISpatialReference CreateCSEPSG(int EPSG)
		{
			ISpatialReferenceFactory2 pSRFactory = new SpatialReferenceEnvironmentClass();
			ISpatialReference pSR = pSRFactory.CreateSpatialReference(EPSG);	
			return pSR;
		}

		/// <summary>
		/// Works on a clone, so the caller's polygon keeps its own spatial reference. The new
		/// system is centred on the clone's WGS84 envelope.
		/// </summary>
		public static IProjectedCoordinateSystem CreateProjectedCoordinateSystem(IPolygon poly)
		{
			// Convert polygon to WGS84
			IPolygon clone = (IPolygon)Utility.ArcClone(poly);
			ISpatialReference pSR = Utility.CreateCSWGS84();
			clone.Project(pSR);

			return CreateProjectedCoordinateSystem(clone.Envelope);
		}

		/// <summary>
		/// The envelope must be in WGS84 degrees, because its midpoints become the two parameter
		/// values. For example, XMin -102 and XMax -100 give a central meridian of -101.
		/// </summary>
		public static IProjectedCoordinateSystem CreateProjectedCoordinateSystem(IEnvelope envelopeWGS84)
		{
			// Create a projected coordinate system centered on the given WGS84 envelope
			ISpatialReferenceFactory2 pSRFactory = new SpatialReferenceEnvironmentClass();
			IProjectionGEN pProjection = pSRFactory.CreateProjection(43032) as IProjectionGEN;

			IGeographicCoordinateSystem geoCS = pSRFactory.CreateGeographicCoordinateSystem((int)esriSRGeoCSType.esriSRGeoCS_WGS1984); // WGS84
			ILinearUnit linearUnit = pSRFactory.CreateUnit((int)esriSRUnitType.esriSRUnit_Foot) as ILinearUnit;

			// Set up the central meridian and origin latitude
			IParameter[] pParameter = new IParameter[2];
			pParameter[0] = pSRFactory.CreateParameter((int)esriSRParameterType.esriSRParameter_CentralMeridian);
			pParameter[0].Value = (envelopeWGS84.XMin + envelopeWGS84.XMax) / 2.0;
			pParameter[1] = pSRFactory.CreateParameter(100020);
			pParameter[1].Value = (envelopeWGS84.YMin + envelopeWGS84.YMax) / 2.0;

			IProjectedCoordinateSystemEdit ccs = new ProjectedCoordinateSystemClass();

			object o_name = "MiraVia Custom System";
			object o_alias = "TB_CCS";
			object o_abbrev = "TB_CCS";
			object o_remarks = "Used internally by MiraVia tools";
			object o_usage = "This coordinate system should not be used outside of the MiraVia tools";
			object o_geoCS = geoCS;
			object o_linearUnit = linearUnit;
			object o_projection = pProjection;

			object o_ccs_params = pParameter;

			ccs.Define(
				ref o_name, // ref Name
				ref o_alias, //ref Alias
				ref o_abbrev, //ref Abbreviation
				ref o_remarks, //ref Remarks
				ref o_usage, //ref Usage
				ref o_geoCS, //ref GeographicCoordinateSystem
				ref o_linearUnit, //ref LinearUnit
				ref o_projection, //ref Projection
				ref o_ccs_params); // ref ReferenceParameters

			IProjectedCoordinateSystem custCoordSys = (IProjectedCoordinateSystem)ccs;
			ISpatialReference pSpatialReference = custCoordSys;

			// Need to create the horizon and resolution parameters it seems!
			ISpatialReferenceResolution pCCSSRR =
				pSpatialReference as ISpatialReferenceResolution;
			// Horizon and default resolution are built before the tolerance is set. A failure here
			// is ignored, and the tolerance below is still applied.
			try // Might fail for invalid parameter ... the distance should always be the same prob.
			{
				pCCSSRR.ConstructFromHorizon();
				pCCSSRR.SetDefaultXYResolution();
			}
			catch (System.Exception ignoreEx) { ; }

			// Set up a max tolerance distance of 10 units for that CCS
			ISpatialReferenceTolerance pCCSSRT = pSpatialReference as ISpatialReferenceTolerance;
			// The linear unit is feet, so this tolerance is ten feet.
			pCCSSRT.XYTolerance = 10;

			return custCoordSys;
		}

		/// <summary>
		/// Changes the polygon in place and always returns true. Only the cloned envelope goes to
		/// WGS84, so the polygon is projected straight from its own reference into the custom
		/// system. The caller has to keep that original reference to project back later.
		/// </summary>
		public static bool TransformCoordinatesToCCS(IPolygon polygon)
		{
			ISpatialReferenceFactory2 pSRFactory = new SpatialReferenceEnvironmentClass();
			ISpatialReference geoSR = pSRFactory.CreateSpatialReference((int)esriSRGeoCSType.esriSRGeoCS_WGS1984);	// WGS84

			// Clone the envelope
			IEnvelope env = (IEnvelope)((IClone)polygon.Envelope).Clone();

			// Create a copy and project it to WGS84
			env.Project(geoSR);

			// Create a custom CCS appropriate for that envelope WGS84 Coordinates
			IProjectedCoordinateSystem custCoordSys = CreateProjectedCoordinateSystem(env);

			// Project the polygon coordinates into the custom CCS
			IGeometry2 geom2 = (IGeometry2)polygon;
			geom2.Project(custCoordSys);

			return true;
		}

		/// <summary>
		/// Projects the polygon in place into dstSR and always returns true. Passing the polygon's
		/// former reference undoes TransformCoordinatesToCCS.
		/// </summary>
		public static bool TransformCoordinatesFromCCS(IPolygon polygon, ISpatialReference dstSR)
		{
			IGeometry2 geom2 = (IGeometry2)polygon;
			geom2.Project(dstSR);
			return true;
		}
	}
}
