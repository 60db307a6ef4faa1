// Stand-in for the host program's library ARM360.Core: licence, coded-value domains, layer look-up,
// saving to the cache and the photo forms (there is no camera: they edit the photo names).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ARM360.ConfigurationManager;
using ESRI.ArcGIS.Mobile.FeatureCaching;

namespace ARM360.Core
{
    public static class Configuration
    {
        public static ARM360Configuration ARM360ApplicationConfig
        {
            get { return ARM360Configuration.Load("ARM360Configuration.xml"); }
        }
    }

    /// <summary>The licence server is not here: the check always refuses, so the licence is DEMO.</summary>
    public static class LicenseClass
    {
        public static Interfaces.ARM360LicenseClass.APP_LICENSE_TYPE LicenseType
        {
            get { return Interfaces.ARM360LicenseClass.APP_LICENSE_TYPE.DEMO; }
        }
    }

    /// <summary>A coded value shown by its name.</summary>
    public class ComboBoxItemClass
    {
        public ComboBoxItemClass(string value, string code)
        {
            Value = value;
            Code = code;
        }

        public string Value { get; private set; }
        public string Code { get; private set; }
        public override string ToString() { return Value; }
    }

    public static class DomainHelpersClass
    {
        public static void LoadDomainValues(ComboBox combo, FeatureSource layer, string field)
        {
            combo.Items.Clear();
            foreach (var coded in layer.GetDomain(field)) combo.Items.Add(new ComboBoxItemClass(coded.Value, coded.Key));
        }

        public static void SelectedDomainValues(ComboBox combo, ref string value, ref string code)
        {
            var item = combo.SelectedItem as ComboBoxItemClass;
            value = item == null ? "" : item.Value;
            code = item == null ? "" : item.Code;
        }

        public static void SetDomainValue(ComboBox combo, string code)
        {
            combo.SelectedItem = combo.Items.Cast<ComboBoxItemClass>().FirstOrDefault(i => i.Code == code);
        }
    }

    public static class MapHelpers
    {
        public static FeatureSource GetFeatureLayerFromMap(List<MobileCache> caches, string name)
        {
            return caches.SelectMany(c => c.Layers).FirstOrDefault(l => l.Name == name);
        }
    }

    public static class DataHelpersClass
    {
        public static void SaveData(FeatureDataTable table)
        {
            table.FeatureSource.Save(table.Rows.Cast<FeatureDataRow>());
        }

        public static void SaveData(FeatureDataRow row)
        {
            row.FeatureSource.Save(new[] { row });
        }
    }

    /// <summary>Edits the comma-separated photo names of a feature.</summary>
    public class PhotoMethodForm : Form
    {
        private readonly TextBox _names = new TextBox { Dock = DockStyle.Top };

        public PhotoMethodForm(FeatureDataRow row, string photos, bool allowTakingPhotos)
        {
            Text = "Link Photos";
            _names.Text = photos;
            var ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            Controls.AddRange(new Control[] { _names, ok });
            AcceptButton = ok;
            ClientSize = new System.Drawing.Size(300, 60);
        }

        public string Photos { get { return _names.Text; } }
    }

    /// <summary>Lists the photo names; Remove drops the selected one.</summary>
    public class PreviewPhotoForm : Form
    {
        private readonly ListBox _list = new ListBox { Dock = DockStyle.Fill };

        public PreviewPhotoForm(string[] names, bool allowDelete)
        {
            Text = "View Photos";
            _list.Items.AddRange(names);
            var remove = new Button { Text = "Remove", Dock = DockStyle.Bottom, Enabled = allowDelete };
            remove.Click += (s, e) => _list.Items.Remove(_list.SelectedItem);
            Controls.AddRange(new Control[] { _list, remove });
        }

        public string Photos() { return string.Join(",", _list.Items.Cast<string>()); }
    }
}
