// Stand-in for the host map program: it creates the IDA extension, gives it the map and the
// sample cache (a working copy beside the program, so that saves persist), and drives it through
// IARM360Actions. Options: --gps=X,Y (a GPS fix) or --gps=none (GPS on, no fix); every other
// argument is sent to ExecuteCommand.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ARM360;
using ARM360.Interfaces;
using ESRI.ArcGIS.Mobile.FeatureCaching;
using ESRI.ArcGIS.Mobile.Geometries;
using ESRI.ArcGIS.Mobile.WinForms;

namespace Host
{
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.Run(new HostForm(args));
        }
    }

    public class HostForm : Form
    {
        private readonly IARM360Actions _extension = new ARM360.Extensions.IDA.Controls.ARM360IDAControl();
        private readonly Map _map = new Map { Dock = DockStyle.Fill };
        private readonly List<MobileCache> _caches = new List<MobileCache>();

        public HostForm(string[] args)
        {
            var dir = AppDomain.CurrentDomain.BaseDirectory;
            var cache = Path.Combine(dir, "Cache.xml");
            if (!File.Exists(cache)) File.Copy(Path.Combine(dir, "SampleCache.xml"), cache);
            _caches.Add(new MobileCache(cache));
            _map.MapGraphicLayers.Add(new SketchGraphicLayer());
            _map.Paint += DrawFeatures;
            _map.MouseClick += (s, e) => { if (e.Button == MouseButtons.Right) EditNearest(e.Location); };

            _extension.LicenseType = ARM360.Core.LicenseClass.LicenseType;
            _extension.Map = _map;
            _extension.MobileCaches = _caches;
            _extension.Initialize(new ExtensionConfiguration().GetConfiguration("ARM360.Extensions.ApplicationConfiguration.config"));

            Text = _extension.DisplayText + " " + _extension.Version;
            ClientSize = new Size(800, 600);
            var content = _extension.Content;
            content.Dock = DockStyle.Top;
            content.Visible = false;
            var toolbar = new ToolStrip();
            if (_extension.Order != -1)
            {
                var button = new ToolStripButton(_extension.DisplayImage) { ToolTipText = _extension.DisplayText, Name = _extension.ControlName };
                button.Click += (s, e) => content.Visible = !content.Visible;
                toolbar.Items.Add(button);
            }
            Controls.AddRange(new Control[] { _map, content, toolbar });
            FormClosing += (s, e) => _extension.Shutdown();
            // Mono leaves the owner disabled when a dialog ends by Hide(), as the IDA forms do.
            Application.Idle += (s, e) => { if (!Enabled && !Application.OpenForms.Cast<Form>().Any(f => f.Visible && f.Modal)) Enabled = true; };

            foreach (var arg in args)
            {
                if (arg == "--gps=none")
                    SetGps(null);
                else if (arg.StartsWith("--gps="))
                {
                    var xy = arg.Substring(6).Split(',').Select(double.Parse).ToArray();
                    SetGps(new ESRI.ArcGIS.Mobile.Geometries.Point(new Coordinate(xy[0], xy[1])));
                }
                else if (!arg.StartsWith("--"))
                    _extension.ExecuteCommand(arg);
            }
        }

        private static void SetGps(Geometry fix)
        {
            MessengerClass.UseGPSLocation = true;
            MessengerClass.GPSLocation = new MessengerClass.GPS_LOCATION { IsValid = fix != null, Geometry = fix };
        }

        private IEnumerable<FeatureDataRow> Features(IEnumerable<string> layers)
        {
            return _caches.SelectMany(c => c.Layers).Where(l => layers.Contains(l.Name))
                .SelectMany(l => l.GetDataTable().Rows.Cast<FeatureDataRow>());
        }

        /// <summary>Hands the nearest saved IDA feature within the search tolerance to EditFeature.</summary>
        private void EditNearest(System.Drawing.Point pixel)
        {
            var tap = new ESRI.ArcGIS.Mobile.Geometries.Point(_map.ToMap(pixel));
            var tolerance = double.Parse(_extension.ApplicationConfiguration.GetStringProperty("Search Tolerance"));
            var nearest = Features(_extension.Configuration.Layers).Where(r => r.Geometry.DistanceTo(tap) <= tolerance)
                .OrderBy(r => r.Geometry.DistanceTo(tap)).FirstOrDefault();
            if (nearest != null) _extension.EditFeature(nearest);
            _map.Invalidate();
        }

        /// <summary>Parcels as grey dots, saved assessments as blue rings.</summary>
        private void DrawFeatures(object sender, PaintEventArgs e)
        {
            var ida = _extension.Configuration.Layers;
            foreach (var row in Features(_caches.SelectMany(c => c.Layers).Select(l => l.Name)))
            {
                var c = ((ESRI.ArcGIS.Mobile.Geometries.Point)row.Geometry).Coordinate;
                if (ida.Contains(row.FeatureSource.Name))
                    e.Graphics.DrawEllipse(Pens.Blue, (float)c.X - 8, (float)c.Y - 8, 16, 16);
                else
                    e.Graphics.FillEllipse(Brushes.Gray, (float)c.X - 4, (float)c.Y - 4, 8, 8);
            }
        }
    }
}
