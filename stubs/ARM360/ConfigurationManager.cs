// Stand-in for the host program's library ARM360.ConfigurationManager: ARM360Configuration.xml,
// the row helpers and the IDA layers' field names.
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Xml.Serialization;

namespace ARM360.ConfigurationManager
{
    public class ARM360Configuration
    {
        public GeneralARM360Config GeneralARM360Config { get; set; }
        public IDAOtherConfig IDAOtherConfig { get; set; }
        public HousingConfig HousingConfig { get; set; }

        public static ARM360Configuration Load(string file)
        {
            using (var stream = File.OpenRead(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file)))
                return (ARM360Configuration)new XmlSerializer(typeof(ARM360Configuration)).Deserialize(stream);
        }
    }

    public class GeneralARM360Config
    {
        public IDAMultiplier[] IDAMultipliers { get; set; }
    }

    public class IDAMultiplier
    {
        [XmlAttribute] public string Category { get; set; }
        [XmlAttribute] public double Value { get; set; }
        [XmlAttribute] public bool Visibility { get; set; }
    }

    /// <summary>Each setting is "required", "not editable" or "editable".</summary>
    public class IDAOtherConfig
    {
        [XmlAttribute] public string Owner { get; set; }
        [XmlAttribute] public string Address { get; set; }
        [XmlAttribute] public string UseType { get; set; }
        [XmlAttribute] public string DamageLevel { get; set; }
        [XmlAttribute] public string FloodDescription { get; set; }
        [XmlAttribute] public string WaterLevel { get; set; }
        [XmlAttribute] public string FireDescription { get; set; }
        [XmlAttribute] public string Photos { get; set; }
        [XmlAttribute] public string Comments { get; set; }
        [XmlAttribute] public string Status { get; set; }
    }

    public class HousingConfig
    {
        public GeneralDamageConfig GeneralDamageConfig { get; set; }
    }

    public class GeneralDamageConfig
    {
        [XmlAttribute] public string WaterInStructure { get; set; }
        [XmlAttribute] public string FireDescription { get; set; }
    }

    public class ARM360ConfigurationHelperClass
    {
        public object GetRowValue(DataRow row, string layer, string field)
        {
            return row[field];
        }

        /// <summary>Writes the value converted to the column's type; "" clears a column that is not text.</summary>
        public void SetRowValue(ref DataRow row, object value, string layer, string field)
        {
            var type = row.Table.Columns[field].DataType;
            if (type != typeof(string) && "".Equals(value)) row[field] = DBNull.Value;
            else row[field] = Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>The three IDA layers share one set of field names.</summary>
    public class IDALayerFieldNames
    {
        public const string StatusFieldName = "Status";
        public const string OwnerNameFieldName = "OwnerName";
        public const string BusinessNameFieldName = "BusinessName";
        public const string PropAddressFieldName = "PropAddress";
        public const string ParcelIDFieldName = "ParcelID";
        public const string LotNumberFieldName = "LotNumber";
        public const string StructTypeFieldName = "StructType";
        public const string UseTypeFieldName = "UseType";
        public const string DamageLevelFieldName = "DamageLevel";
        public const string FloodDescriptionFieldName = "FloodDescription";
        public const string FloodDepthFieldName = "FloodDepth";
        public const string FireDescriptionFieldName = "FireDescription";
        public const string HazMatDescriptionFieldName = "HazMatDescription";
        public const string CollapsedDescriptionFieldName = "CollapsedDescription";
        public const string ImprovedValueFieldName = "ImprovedValue";
        public const string EstimatedLossFieldName = "EstimatedLoss";
        public const string CommentsFieldName = "Comments";
        public const string PhotoNamesFieldName = "PhotoNames";
        public const string USNGFieldName = "USNG";
        public const string StateFieldName = "State";
        public const string CountyFieldName = "County";
        public const string CityFieldName = "City";
        public const string ZipCodeFieldName = "ZipCode";
        public const string IncidentFieldName = "Incident";
        public const string IncidentNumberFieldName = "IncidentNumber";
        public const string IncidentDateFieldName = "IncidentDate";
        public const string SurveyDateFieldName = "SurveyDate";
        public const string Assessor1FieldName = "Assessor1";
        public const string Assessor2FieldName = "Assessor2";
        public const string Assessor3FieldName = "Assessor3";
        public const string Assessor4FieldName = "Assessor4";
        public const string AgencyFieldName = "Agency";
    }

    public class InitialDamageToHousingLayerDetails : IDALayerFieldNames { }
    public class InitialDamageToBusinessLayerDetails : IDALayerFieldNames { }
    public class InitialDamageToOtherLayerDetails : IDALayerFieldNames { }
}
