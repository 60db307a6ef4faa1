/*
 * Checks what Initialize builds: the drop-down of damage levels on each type's button, and the
 * name and order the extension reports, first with the sample settings and then with two of them
 * overridden.
 */
using System.Linq;
using System.Windows.Forms;
using ARM360.Interfaces;
using Xunit;

namespace ARM360.Extensions.IDA.Tests
{
    public class LoadingTests
    {
        [Fact]
        public void InitializeLaysOutTheLevelsFromTheMultipliers()
        {
            using (var h = new Harness())
            {
                foreach (var type in new[] { "Residential", "Commercial", "Other" })
                {
                    // Only the first six items are levels; the rest of the drop-down is not
                    // checked.
                    var items = h.Button(type).DropDownItems.Cast<ToolStripItem>().Take(6).ToArray();
                    Assert.Equal(new[] { "Destroyed", "Major", "Minor", "Affected", "No Damage", "Inaccessible" }, items.Select(i => i.Text));
                    Assert.Equal(items.Select(i => i.Text), items.Select(i => (string)i.Tag));
                    // Inaccessible is the one level not available, and Destroyed is both checked
                    // and the button's Tag.
                    Assert.Equal(new[] { true, true, true, true, true, false }, items.Select(i => i.Available));
                    Assert.Equal("Destroyed", h.Button(type).Tag);
                    Assert.True(((ToolStripMenuItem)items[0]).Checked);
                }
                var host = (IARM360Actions)h.Control;
                Assert.Equal("IDA", host.DisplayText);
                Assert.Equal(1, host.Order);
            }
        }

        [Fact]
        public void RegionalSettingAndOrderComeFromTheSettingsFiles()
        {
            // Each file, key, value triple overrides one setting: region mfb turns the name into
            // IIA, and order 0 is reported as -1.
            using (var h = new Harness(Harness.App, "ARM360 Regional Setting", "mfb", Harness.Ext, "GeneralConfiguration@Order", "0"))
            {
                var host = (IARM360Actions)h.Control;
                Assert.Equal("IIA", host.DisplayText);
                Assert.Equal(-1, host.Order);
            }
        }
    }
}
