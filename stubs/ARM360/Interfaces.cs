// Stand-in for the host program's library ARM360.Interfaces: the plug-in contract, the licence
// types and the XML settings files.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace ARM360.Interfaces
{
    public interface IARM360Actions
    {
        ARM360LicenseClass.APP_LICENSE_TYPE LicenseType { set; }
        void Initialize(ExtensionConfiguration arm360AppConfig);
        void Shutdown();
        UserControl Content { get; }
        string ControlName { get; }
        string FileName { get; }
        string Version { get; }
        string DisplayText { get; }
        int Order { get; }
        Image DisplayImage { get; }
        List<string> MapLayers { get; }
        ESRI.ArcGIS.Mobile.WinForms.Map Map { set; }
        List<ESRI.ArcGIS.Mobile.FeatureCaching.MobileCache> MobileCaches { set; }
        void ResetToolStatus();
        void SetControlStatus(string controlName, bool enabled);
        void ExecuteCommand(string command);
        ExtensionConfiguration Configuration { get; }
        ExtensionConfiguration ApplicationConfiguration { get; }
        void EditFeature(ESRI.ArcGIS.Mobile.FeatureCaching.FeatureDataRow ftrDataRow);
    }

    public class ARM360LicenseClass
    {
        public enum APP_LICENSE_TYPE { NotInitialized, DEMO, ArcReader, ArcReaderWithEditOrArcMobileWithArcReader, ArcMobileWithArcReader }
    }

    public class ExtensionInfo
    {
        public string Version { get; set; }
        public string ConfigFileName { get; set; }
        public string FileName { get; set; }
    }

    public class GeneralConfiguration
    {
        public string SyncInterval { get; set; }
        public string URL { get; set; }
        public int Order { get; set; }
    }

    /// <summary>
    /// A settings file in the host's folder: &lt;Configuration&gt; with ExtensionInfo and
    /// GeneralConfiguration (attributes), Layers/Layer and Property (Key, Value) elements.
    /// </summary>
    public class ExtensionConfiguration
    {
        private readonly Dictionary<string, string> _properties = new Dictionary<string, string>();

        public ExtensionInfo ExtensionInfo { get; private set; }
        public GeneralConfiguration GeneralConfiguration { get; private set; }
        public List<string> Layers { get; private set; }

        public ExtensionConfiguration GetConfiguration(string fileName)
        {
            var root = XDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName)).Root;
            var info = root.Element("ExtensionInfo") ?? new XElement("ExtensionInfo");
            var general = root.Element("GeneralConfiguration") ?? new XElement("GeneralConfiguration");
            var config = new ExtensionConfiguration
            {
                ExtensionInfo = new ExtensionInfo { Version = (string)info.Attribute("Version"), ConfigFileName = (string)info.Attribute("ConfigFileName"), FileName = (string)info.Attribute("FileName") },
                GeneralConfiguration = new GeneralConfiguration { SyncInterval = (string)general.Attribute("SyncInterval"), URL = (string)general.Attribute("URL"), Order = (int?)general.Attribute("Order") ?? 0 },
                Layers = root.Descendants("Layer").Select(l => l.Value).ToList()
            };
            foreach (var p in root.Elements("Property")) config._properties[(string)p.Attribute("Key")] = (string)p.Attribute("Value");
            return config;
        }

        public string GetStringProperty(string key)
        {
            string value;
            return _properties.TryGetValue(key, out value) ? value : "";
        }
    }
}
