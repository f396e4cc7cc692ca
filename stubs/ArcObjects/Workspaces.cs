// Stand-in for ArcObjects (ESRI.ArcGIS.Geodatabase, DataSourcesFile, DataSourcesGDB): shapefile workspaces (a folder
// of .shp/.dbf/.prj files) and file geodatabase workspaces (a <name>.gdb folder holding one shapefile per class).
using System;
using System.Collections.Generic;
using System.IO;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
    public abstract class WorkspaceBase : IWorkspace, IFeatureWorkspace, IWorkspaceName, IName
    {
        private readonly Dictionary<string, FeatureClassImpl> _open = new Dictionary<string, FeatureClassImpl>(StringComparer.OrdinalIgnoreCase);
        protected WorkspaceBase(string path) { PathName = path; }
        public string PathName { get; }
        public object Open() => this;
        internal virtual int MaxFieldNameLength => 64;

        private static string ClassName(string name) => name.EndsWith(".shp", StringComparison.OrdinalIgnoreCase) ? name.Substring(0, name.Length - 4) : name;
        internal string ShpPath(string name) => Path.Combine(PathName, ClassName(name) + ".shp");

        public IFeatureClass OpenFeatureClass(string name)
        {
            name = ClassName(name);
            if (_open.TryGetValue(name, out FeatureClassImpl fc) && File.Exists(ShpPath(name))) return fc;
            // A missing class throws FileNotFoundException in this stub, unlike ArcObjects, which
            // reports such failures as a COMException.
            if (!File.Exists(ShpPath(name))) throw new FileNotFoundException("Feature class not found", ShpPath(name));
            fc = ShapefileIO.Read(ShpPath(name), this is FileGdbWorkspace);
            fc.Name = name; fc.OwnerWorkspace = this;
            _open[name] = fc;
            return fc;
        }

        /// <summary>
        /// This stub ignores the CLSID, EXTCLSID, featureType, shapeFieldName and configKeyword
        /// arguments and keeps only the fields, putting an FID object-id field first when none is
        /// given; ArcObjects uses these arguments to set the class's behaviour and to name its
        /// geometry field.
        /// </summary>
        public IFeatureClass CreateFeatureClass(string name, IFields fields, UID CLSID, UID EXTCLSID, esriFeatureType featureType,
            string shapeFieldName, string configKeyword)
        {
            name = ClassName(name);
            if (File.Exists(ShpPath(name))) throw new IOException("Feature class " + name + " already exists.");
            FieldsClass list = new FieldsClass();
            for (int i = 0; i < fields.FieldCount; i++) list.AddField(fields.get_Field(i));
            if (list.List.TrueForAll(f => f.Type != esriFieldType.esriFieldTypeOID)) list.List.Insert(0, FieldClass.Of("FID", esriFieldType.esriFieldTypeOID));
            FeatureClassImpl fc = new FeatureClassImpl { Name = name, OwnerWorkspace = this, FieldList = list };
            Save(fc);
            _open[name] = fc;
            return fc;
        }

        internal void Save(FeatureClassImpl fc) => ShapefileIO.Write(fc, ShpPath(fc.Name), this is FileGdbWorkspace);

        internal void DeleteClass(FeatureClassImpl fc)
        {
            foreach (string ext in new[] { ".shp", ".shx", ".dbf", ".prj", ".cpg", ".fields" })
                File.Delete(Path.ChangeExtension(ShpPath(fc.Name), ext));
            _open.Remove(fc.Name);
        }
    }

    public class ShapefileWorkspace : WorkspaceBase
    {
        internal ShapefileWorkspace(string path) : base(path) { }
    }

    public class FileGdbWorkspace : WorkspaceBase
    {
        internal FileGdbWorkspace(string path) : base(path) { }
    }
}

namespace ESRI.ArcGIS.DataSourcesFile
{
    using ESRI.ArcGIS.Geodatabase;

    public class ShapefileWorkspaceFactoryClass : IWorkspaceFactory
    {
        public IWorkspace OpenFromFile(string fileName, int hWnd)
        {
            if (!Directory.Exists(fileName)) throw new DirectoryNotFoundException("Workspace not found: " + fileName);
            return new ShapefileWorkspace(fileName);
        }

        public IWorkspaceName Create(string parentDirectory, string name, object connectionProperties, int hWnd)
        {
            string path = Path.Combine(parentDirectory, name);
            Directory.CreateDirectory(path);
            return new ShapefileWorkspace(path);
        }
    }
}

namespace ESRI.ArcGIS.DataSourcesGDB
{
    using ESRI.ArcGIS.Geodatabase;

    public class FileGDBWorkspaceFactoryClass : IWorkspaceFactory
    {
        public IWorkspace OpenFromFile(string fileName, int hWnd)
        {
            if (!Directory.Exists(fileName) || !fileName.TrimEnd('/', '\\').EndsWith(".gdb", StringComparison.OrdinalIgnoreCase))
                throw new DirectoryNotFoundException("File geodatabase not found: " + fileName);
            return new FileGdbWorkspace(fileName);
        }

        public IWorkspaceName Create(string parentDirectory, string name, object connectionProperties, int hWnd)
        {
            string path = Path.Combine(parentDirectory, name.EndsWith(".gdb", StringComparison.OrdinalIgnoreCase) ? name : name + ".gdb");
            if (Directory.Exists(path)) throw new IOException("File geodatabase already exists: " + path);
            Directory.CreateDirectory(path);
            return new FileGdbWorkspace(path);
        }
    }
}
