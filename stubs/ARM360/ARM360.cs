// Stand-in for the host program's GPS messenger, parcel look-ups and sync manager.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ESRI.ArcGIS.Mobile.FeatureCaching;
using ESRI.ArcGIS.Mobile.Geometries;
using ESRI.ArcGIS.Mobile.WinForms;

namespace ARM360
{
    /// <summary>The GPS device's stand-in: the host sets the fix from its command line.</summary>
    public static class MessengerClass
    {
        public class GPS_LOCATION
        {
            public bool IsValid { get; set; }
            public Geometry Geometry { get; set; }
        }

        public static bool UseGPSLocation { get; set; }
        public static GPS_LOCATION GPSLocation { get; set; }

        /// <summary>Tells the host's other area tools to stand down; this host has none.</summary>
        public static void ResetARM360AreaTools(string name) { }
    }

    public class parcelInfo
    {
        public bool isEmpty = true;
        public string primaryaddress;
        public double improvedVal;
        public string owner1;
        public string address;
        public string parcelID;
        public string unit;
        public string landUseCode;
        public string businessName;
    }

    /// <summary>Reads the parcel layer named by the setting "Layer of Parcel Address Field".</summary>
    public static class GetBaseInfo
    {
        public static parcelInfo GetParcelInfo(List<MobileCache> caches, Map map, Geometry geometry, bool isResidential, int tolerance, FeatureDataRow parcelRow)
        {
            var parcel = parcelRow ?? NearestParcel(caches, geometry, tolerance);
            var info = new parcelInfo();
            if (parcel == null) return info;
            info.isEmpty = false;
            info.primaryaddress = Text(parcel, "PRIMARYADDR");
            info.owner1 = Text(parcel, "OWNER1");
            info.address = Text(parcel, "ADDRESS");
            info.parcelID = Text(parcel, "PARCELID");
            info.unit = Text(parcel, "UNIT");
            info.landUseCode = Text(parcel, "LANDUSE");
            info.businessName = Text(parcel, "BUSNAME");
            double.TryParse(Text(parcel, "IMPROVEDVAL"), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out info.improvedVal);
            return info;
        }

        public static parcelInfo GetParcelInfoSimple(List<MobileCache> caches, Map map, Geometry geometry, bool isResidential, int tolerance, FeatureDataRow parcelRow)
        {
            return GetParcelInfo(caches, map, geometry, isResidential, tolerance, parcelRow);
        }

        public static void GetLocationInfo(Map map, List<MobileCache> caches, Geometry geometry, ref string state, ref string county, ref string city, ref string zip)
        {
            int tolerance;
            if (!int.TryParse(Setting("Search Tolerance"), out tolerance)) tolerance = 50;
            var parcel = NearestParcel(caches, geometry, tolerance);
            if (parcel == null) return;
            state = Text(parcel, "STATE") ?? "";
            county = Text(parcel, "COUNTY") ?? "";
            city = Text(parcel, "CITY") ?? "";
            zip = Text(parcel, "ZIP") ?? "";
        }

        /// <summary>The stand-in map has no geographic reference, so there is no grid reference.</summary>
        public static string getUSNG(Map map, Geometry geometry) { return null; }

        private static string Setting(string key)
        {
            return new Interfaces.ExtensionConfiguration().GetConfiguration("ARM360.Extensions.ApplicationConfiguration.config").GetStringProperty(key);
        }

        private static FeatureDataRow NearestParcel(List<MobileCache> caches, Geometry geometry, int tolerance)
        {
            var layer = Core.MapHelpers.GetFeatureLayerFromMap(caches, Setting("Layer of Parcel Address Field"));
            if (layer == null || geometry == null) return null;
            return layer.GetDataTable().Rows.Cast<FeatureDataRow>()
                .Select(r => new { Row = r, Distance = r.Geometry.DistanceTo(geometry) })
                .Where(r => r.Distance <= tolerance).OrderBy(r => r.Distance).Select(r => r.Row).FirstOrDefault();
        }

        private static string Text(DataRow row, string column)
        {
            return row.Table.Columns.Contains(column) && row[column] != DBNull.Value ? row[column].ToString() : null;
        }
    }
}

namespace ARM360.SyncManager
{
    /// <summary>The sync server is not here: the jobs are kept and nothing is sent.</summary>
    public static class MobileSynchronizer
    {
        private static readonly Dictionary<string, string> _jobs = new Dictionary<string, string>();

        public static string Add(List<MobileCache> caches, Map map, List<string> layers, string url, object interval)
        {
            var id = Guid.NewGuid().ToString();
            _jobs[id] = url;
            return id;
        }

        public static void Remove(string id)
        {
            if (!string.IsNullOrEmpty(id)) _jobs.Remove(id);
        }
    }
}
