/*
 * Drives the IDA extension in tests through a real map window. The constructor applies setting
 * overrides, copies the sample cache to a temporary file, then gives the control the license, map
 * and cache and initializes it. A timer calls Answer to settle each newly visible form against a
 * queue filled by Expect and ExpectMessage. A message box with no matching expectation at the head
 * of the queue is clicked through with its first button, so a test must queue its expectations
 * before the action that opens them. Dispose restores every settings file touched by Set and
 * deletes the cache copy.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using ARM360.Extensions.IDA.Controls;
using ESRI.ArcGIS.Mobile.FeatureCaching;
using ESRI.ArcGIS.Mobile.WinForms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ARM360.Extensions.IDA.Tests
{
    /// <summary>A map whose taps the tests make.</summary>
    public class TestMap : Map
    {
        /// <summary>
        /// Raises a single left click at client point (x, y) through the map's own mouse handler.
        /// </summary>
        public void Tap(int x, int y) { OnMouseClick(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0)); }
        public void DoubleTap(int x, int y) { OnMouseDoubleClick(new MouseEventArgs(MouseButtons.Left, 2, x, y, 0)); }
    }

    /// <summary>
    /// Joins the extension to a map window and a working copy of the sample cache as the host does,
    /// and answers the dialogs it opens: each expected dialog in turn, any other message box with its
    /// first button (its text is kept in Messages).
    /// </summary>
    public class Harness : IDisposable
    {
        private static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;
        private readonly string _cachePath = Path.GetTempFileName();
        private readonly Queue<KeyValuePair<Func<Form, bool>, Action<Form>>> _expected = new Queue<KeyValuePair<Func<Form, bool>, Action<Form>>>();
        private readonly Timer _timer = new Timer { Interval = 20 };
        private readonly List<MobileCache> _caches;
        private readonly Dictionary<string, string> _savedFiles = new Dictionary<string, string>();
        public readonly List<string> Messages = new List<string>();
        /// <summary>
        /// Forms already handled, so each dialog is answered only once; a form that matched nothing
        /// is taken out again.
        /// </summary>
        public readonly List<Form> Seen = new List<Form>();
        public readonly ARM360IDAControl Control;
        public readonly TestMap Map = new TestMap { Dock = DockStyle.Fill };
        public readonly Form Window = new Form();

        public Harness(params string[] settings)
        {
            // Settings come in triples of file, key and value, applied before the cache and
            // control exist; four strings throw on the partial second triple.
            for (int i = 0; i < settings.Length; i += 3) Set(settings[i], settings[i + 1], settings[i + 2]);
            // GetTempFileName has already created an empty file, so the copy must overwrite it.
            File.Copy(Path.Combine(Dir, "SampleCache.xml"), _cachePath, true);
            Map.MapGraphicLayers.Add(new SketchGraphicLayer());
            Control = new ARM360IDAControl { Dock = DockStyle.Top };
            Window.Controls.AddRange(new Control[] { Map, Control });
            Window.Show();
            // WinForms timers tick in the message loop of a modal dialog too, so a ShowDialog made
            // by the extension is answered while it blocks the test.
            _timer.Tick += Answer;
            _timer.Start();
            var host = (ARM360.Interfaces.IARM360Actions)Control;
            host.LicenseType = ARM360.Core.LicenseClass.LicenseType;
            host.Map = Map;
            _caches = new List<MobileCache> { new MobileCache(_cachePath) };
            host.MobileCaches = _caches;
            host.Initialize(new ARM360.Interfaces.ExtensionConfiguration().GetConfiguration("ARM360.Extensions.ApplicationConfiguration.config"));
        }

        /// <summary>Sets a Property (or an attribute "Element@Attribute") of a settings file beside the tests until Dispose.</summary>
        public void Set(string file, string key, string value)
        {
            var path = Path.Combine(Dir, file);
            // Only the first Set of a file saves its text, so Dispose restores the original even
            // after several changes to one file.
            if (!_savedFiles.ContainsKey(path)) _savedFiles[path] = File.ReadAllText(path);
            var doc = XDocument.Load(path);
            // "Element@Attribute" sets that attribute on the root's first child of that name; any
            // other key must match a Property's Key, or First throws.
            if (key.Contains("@"))
                doc.Root.Element(key.Split('@')[0]).SetAttributeValue(key.Split('@')[1], value);
            else
                doc.Root.Elements("Property").First(p => (string)p.Attribute("Key") == key).SetAttributeValue("Value", value);
            doc.Save(path);
        }

        public const string App = "ARM360.Extensions.ApplicationConfiguration.config";
        public const string Ext = "ARM360.Extensions.IDA.config";

        public void Expect<T>(Action<T> answer) where T : Form
        {
            // The "is" test also matches subclasses of T.
            _expected.Enqueue(new KeyValuePair<Func<Form, bool>, Action<Form>>(f => f is T, f => answer((T)f)));
        }

        /// <summary>Expects a message box and answers it with the button of that text.</summary>
        public void ExpectMessage(string button, Action<string> check = null)
        {
            _expected.Enqueue(new KeyValuePair<Func<Form, bool>, Action<Form>>(f => MessageText(f) != null, f =>
            {
                if (check != null) check(MessageText(f));
                Click(f, button);
            }));
        }

        public bool AllAnswered { get { return _expected.Count == 0; } }

        private void Answer(object sender, EventArgs e)
        {
            // Takes the most recently opened visible form not yet handled, so a dialog opened over
            // another is settled first.
            var open = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f != Window && !Seen.Contains(f));
            if (open == null) return;
            Seen.Add(open);
            // Only the head of the queue is tried; a non-message form that fails it is dropped
            // from Seen and looked at again on later ticks, until an expectation for it is queued
            // or it closes.
            if (_expected.Count > 0 && _expected.Peek().Key(open))
                _expected.Dequeue().Value(open);
            else if (MessageText(open) != null)
            {
                Messages.Add(MessageText(open));
                Click(open, null);
            }
            else Seen.Remove(open);
        }

        public static string MessageText(Form f)
        {
            // A form counts as a message box only when reflection finds a non-public instance
            // field msgbox_text on its type; any other form gives null.
            var field = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            return field == null ? null : (string)field.GetValue(f);
        }

        /// <summary>Clicks the button of that text (the first button when null).</summary>
        public static void Click(Control parent, string text)
        {
            // Mnemonic '&' is stripped before comparing, and First throws when no button matches.
            All(parent).OfType<Button>().First(b => text == null || b.Text.Replace("&", "") == text).PerformClick();
        }

        public static IEnumerable<Control> All(Control parent)
        {
            // Depth-first, each control before its children.
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (var child in All(c)) yield return child;
            }
        }

        public ToolStripSplitButton Button(string type)
        {
            // Type "X" looks for the split button named "AddIDAXButton".
            return Control.toolStrip2.Items.OfType<ToolStripSplitButton>().First(b => b.Name == "AddIDA" + type + "Button");
        }

        /// <summary>Picks the damage level (or "Add Multiple") of an IDA type from its drop-down.</summary>
        public void Pick(string type, string item)
        {
            Button(type).DropDownItems.OfType<ToolStripMenuItem>().First(i => i.Text == item).PerformClick();
        }

        /// <summary>A layer of the cache that the extension was given.</summary>
        public FeatureSource Layer(string name)
        {
            // Looks the layer up in the same cache list handed to the extension, unlike Saved.
            return ARM360.Core.MapHelpers.GetFeatureLayerFromMap(_caches, name);
        }

        /// <summary>The saved rows of a layer, read back from the cache file.</summary>
        public FeatureDataRow[] Saved(string layer)
        {
            // Opens a fresh MobileCache on the file, so only rows written to disk appear.
            return new MobileCache(_cachePath).Layers.First(l => l.Name == layer).GetDataTable().Rows.Cast<FeatureDataRow>().ToArray();
        }

        public void Dispose()
        {
            // Stopped first so no tick answers a form while forms are being disposed.
            _timer.Stop();
            foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f != Window).ToList()) f.Dispose();
            Window.Dispose();
            // Writes back the text saved by the first Set of each file.
            foreach (var saved in _savedFiles) File.WriteAllText(saved.Key, saved.Value);
            File.Delete(_cachePath);
            // This static flag outlives the harness, so it is reset for the next test.
            ARM360.MessengerClass.UseGPSLocation = false;
        }
    }
}
