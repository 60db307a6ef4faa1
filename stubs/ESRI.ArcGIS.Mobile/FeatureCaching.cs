// Stand-in for the GIS SDK's feature cache, written from the extension's calls. A cache is a
// DataSet file: the table LayerInfo lists the layers (Name, GeometryType, Extent as WKT), the
// table Domains holds the coded values (Field, Code, Name), and each layer is a table with a FID
// column and its shape as WKT in the column SHAPE.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ESRI.ArcGIS.Mobile.Geometries;

namespace ESRI.ArcGIS.Mobile.FeatureCaching
{
    public class MobileCache
    {
        private readonly string _path;
        private readonly DataSet _data = new DataSet();

        public MobileCache(string path)
        {
            _path = path;
            _data.ReadXml(path, XmlReadMode.ReadSchema);
            Layers = _data.Tables["LayerInfo"].Rows.Cast<DataRow>().Select(r => new FeatureSource(this, r)).ToList();
        }

        public List<FeatureSource> Layers { get; private set; }

        internal DataTable Table(string name) { return _data.Tables[name]; }

        public void Save() { _data.WriteXml(_path, XmlWriteMode.WriteSchema); }
    }

    public class FeatureSource
    {
        private readonly MobileCache _cache;
        private readonly DataTable _store;

        internal FeatureSource(MobileCache cache, DataRow info)
        {
            _cache = cache;
            Name = (string)info["Name"];
            GeometryType = (GeometryType)Enum.Parse(typeof(GeometryType), (string)info["GeometryType"]);
            FullExtent = Geometry.FromWkt((string)info["Extent"]);
            _store = cache.Table(Name);
        }

        public string Name { get; private set; }
        public GeometryType GeometryType { get; private set; }
        public Geometry FullExtent { get; private set; }

        /// <summary>The coded values (code, name) of a field.</summary>
        public List<KeyValuePair<string, string>> GetDomain(string field)
        {
            return _cache.Table("Domains").Rows.Cast<DataRow>().Where(r => (string)r["Field"] == field)
                .Select(r => new KeyValuePair<string, string>((string)r["Code"], (string)r["Name"])).ToList();
        }

        public FeatureDataTable GetDataTable() { return GetDataTable(null, null); }

        /// <summary>The features whose shape the filter's geometry has the filter's relationship with.</summary>
        public FeatureDataTable GetDataTable(QueryFilter filter, string[] fields)
        {
            var table = new FeatureDataTable(this);
            // Every stored column is copied whatever the fields argument lists, unlike the SDK,
            // whose query returns only the fields it is asked for.
            foreach (DataColumn c in _store.Columns)
                table.Columns.Add(c.ColumnName, c.ColumnName == "SHAPE" ? typeof(object) : c.DataType);
            foreach (DataRow stored in _store.Rows)
            {
                var row = table.NewRow();
                foreach (DataColumn c in _store.Columns)
                    row[c.ColumnName] = c.ColumnName == "SHAPE" ? (object)Geometry.FromWkt((string)stored[c]) : stored[c];
                if (filter != null && !filter.Geometry.Contains(row.Geometry)) continue;
                table.Rows.Add(row);
            }
            table.AcceptChanges();
            return table;
        }

        /// <summary>Writes added, changed and deleted rows to the layer, and the layer to its cache file.</summary>
        public void Save(IEnumerable<FeatureDataRow> rows)
        {
            foreach (var row in rows.ToList())
            {
                if (row.RowState == DataRowState.Unchanged || row.RowState == DataRowState.Detached) continue;
                var fid = row.RowState == DataRowState.Deleted ? row["FID", DataRowVersion.Original] : row["FID"];
                var stored = _store.Rows.Cast<DataRow>().FirstOrDefault(r => r["FID"].Equals(fid));
                if (row.RowState == DataRowState.Deleted)
                {
                    if (stored != null) _store.Rows.Remove(stored);
                }
                else
                {
                    if (stored == null)
                    {
                        row["FID"] = _store.Rows.Count == 0 ? 1 : _store.Rows.Cast<DataRow>().Max(r => (int)r["FID"]) + 1;
                        stored = _store.Rows.Add();
                    }
                    foreach (DataColumn c in _store.Columns)
                        stored[c] = c.ColumnName == "SHAPE" ? (row.Geometry == null ? (object)DBNull.Value : row.Geometry.ToWkt()) : row[c.ColumnName];
                }
                row.AcceptChanges();
            }
            _store.AcceptChanges();
            _cache.Save();
        }
    }

    public class QueryFilter
    {
        public QueryFilter(Geometry geometry, GeometricRelationshipType relationship)
        {
            // The relationship argument is dropped, so every filter in this stub tests whether its
            // geometry contains the feature, unlike the SDK, whose query filter applies the
            // relationship it is given.
            Geometry = geometry;
        }

        /// <summary>The only relationship asked for is Contains.</summary>
        public Geometry Geometry { get; private set; }
    }

    public class FeatureDataTable : DataTable
    {
        public FeatureDataTable(FeatureSource source) : base(source.Name)
        {
            FeatureSource = source;
            // A geometry written into a row is kept as a copy.
            ColumnChanging += (s, e) =>
            {
                if (e.Column.Ordinal == GeometryColumnIndex && e.ProposedValue is Geometry)
                    e.ProposedValue = ((Geometry)e.ProposedValue).Clone();
            };
        }

        public FeatureSource FeatureSource { get; private set; }
        public int GeometryColumnIndex { get { return Columns.IndexOf("SHAPE"); } }

        public new FeatureDataRow NewRow() { return (FeatureDataRow)base.NewRow(); }
        protected override Type GetRowType() { return typeof(FeatureDataRow); }
        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new FeatureDataRow(builder); }
    }

    public class FeatureDataRow : DataRow
    {
        internal FeatureDataRow(DataRowBuilder builder) : base(builder) { }

        private FeatureDataTable FeatureTable { get { return (FeatureDataTable)Table; } }
        public FeatureSource FeatureSource { get { return FeatureTable.FeatureSource; } }
        public int Fid { get { return this["FID"] is int ? (int)this["FID"] : -1; } }

        public Geometry Geometry
        {
            get { return this[FeatureTable.GeometryColumnIndex] as Geometry; }
            set { this[FeatureTable.GeometryColumnIndex] = value; }
        }
    }
}
