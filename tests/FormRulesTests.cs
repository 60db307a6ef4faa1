using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Mobile.FeatureCaching;
using Xunit;

namespace ARM360.Extensions.IDA.Tests
{
    /// <summary>The rules of the data-entry forms, shown as the control shows them.</summary>
    public class FormRulesTests
    {
        private static FeatureSource Layer(string name)
        {
            var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "rules-" + Guid.NewGuid() + ".xml");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SampleCache.xml"), path);
            try { return new MobileCache(path).Layers.First(l => l.Name == name); }
            finally { File.Delete(path); }
        }

        private static Control Find(Control form, string nameOrText)
        {
            return Harness.All(form).First(c => c.Name == nameOrText || c.Text == nameOrText);
        }

        /// <summary>Shows the form and runs act on it while open; the messages it raises are answered
        /// with OK and logged as "caption: text". The form is cancelled if act leaves it open.</summary>
        private static List<string> Show<T>(T form, Action<T> act) where T : Form
        {
            var log = new List<string>();
            Exception error = null;
            using (var h = new Harness())
            {
                h.Expect<T>(f =>
                {
                    try { act(f); }
                    catch (Exception e) { error = e; }
                    finally { if (f.Visible) Harness.Click(f, "Cancel"); }
                });
                for (int i = 0; i < 8; i++)
                    h.Expect<Form>(m => { log.Add(m.Text + ": " + Harness.MessageText(m)); Harness.Click(m, "OK"); });
                form.ShowDialog(h.Window);
                Assert.Empty(h.Messages);
            }
            if (error != null) throw new Exception("inside the dialog", error);
            return log;
        }

        [Fact]
        public void FocusProbe()
        {
            var form = new IDAResidentialForm("flood", "mfb", true) { Layer = Layer("IDA_Residential") };
            form.LoadDomains();
            bool focused = false; string after = null;
            var log = Show(form, f =>
            {
                f.FloodLevelTextBox.Focus();
                focused = f.FloodLevelTextBox.Focused;
                f.FloodLevelTextBox.Text = "abc";
                f.CommentsTextBox.Focus();
                Application.DoEvents();
                after = f.FloodLevelTextBox.Text;
            });
            Assert.Equal("x", focused + "|" + after + "|" + string.Join(";", log));
        }
    }
}
