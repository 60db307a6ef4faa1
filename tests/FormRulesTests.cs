/*
 * Checks the rules of the three data-entry forms. Each form is built for an event type and a
 * region, its lists are loaded from a private copy of the sample cache, and it is shown modally
 * over the harness window. Show hands the form to a test action that runs once the dialog is open.
 * It records the message boxes the form raises as "caption: text" and ends the form with Cancel if
 * the action leaves it open. Each action stores strings of flags, close results and return values
 * in locals, and the test asserts them only after ShowDialog has returned, together with the
 * ordered list of messages.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Mobile.FeatureCaching;
using Xunit;

namespace ARM360.Extensions.IDA.Tests
{
    /// <summary>
    /// The rules of the data-entry forms, made as the control makes them and shown over the harness
    /// window with the sample settings (ARM360Configuration.xml) and the DEMO licence.
    /// </summary>
    public class FormRulesTests
    {
        /// <summary>
        /// Copies the sample cache under a new GUID name so each call opens its own file, and
        /// returns the layer with the given name. The copy is deleted in finally, so it is removed
        /// even when First throws because no layer has that name.
        /// </summary>
        private static FeatureSource Layer(string name)
        {
            var dir = AppDomain.CurrentDomain.BaseDirectory;
            var path = Path.Combine(dir, "FormRules-" + Guid.NewGuid() + ".xml");
            File.Copy(Path.Combine(dir, "SampleCache.xml"), path);
            try { return new MobileCache(path).Layers.First(l => l.Name == name); }
            finally { File.Delete(path); }
        }

        /// <summary>A child control by name or text (the structure forms' controls have no names).</summary>
        private static Control Find(Control form, string nameOrText)
        {
            // First throws when nothing matches. A match on the name counts the same as a match on
            // the text, so the first control in Harness.All's order that has either wins.
            return Harness.All(form).First(c => c.Name == nameOrText || c.Text == nameOrText);
        }

        /// <summary>"+" or "-" for each control, in order.</summary>
        private static string Flags(Func<Control, bool> on, params Control[] controls)
        {
            // For instance, with Visible as the test and a shown, a hidden and a shown control,
            // the result is "+-+". The tests compare these strings whole.
            return string.Concat(controls.Select(c => on(c) ? "+" : "-"));
        }

        private static string Required(params string[] fields)
        {
            // Builds the exact text of the missing-fields message. Required("Status", "Use Type")
            // gives the heading, a blank line, then "Status\nUse Type\n", so the order of the
            // fields and the trailing newline both matter.
            return "Fields Required: Please complete the following fields on the Comments page:\n\n" + string.Join("\n", fields) + "\n";
        }

        /// <summary>Types value into the box, then moves the focus on; gives the box's text and focus after.</summary>
        private static string TypeAndLeave(TextBox box, Control next, string value)
        {
            // The box is focused before the text is set so that moving the focus away runs the
            // form's leave check. A result of "'' True" means the check cleared the text and kept
            // the focus in the box.
            box.Focus();
            box.Text = value;
            next.Focus();
            return "'" + box.Text + "' " + box.Focused;
        }

        /// <summary>
        /// Shows the form as the control does and runs act on it once it is open. Message boxes are
        /// answered with OK and returned as "caption: text". The form is cancelled if act leaves it open.
        /// </summary>
        private static List<string> Show<T>(T form, Action<T> act) where T : Form
        {
            var log = new List<string>();
            // An exception thrown inside act would surface in the dialog's message loop. It is
            // kept here instead and rethrown, wrapped, once the dialog has returned and the
            // harness is disposed.
            Exception error = null;
            using (var h = new Harness())
            {
                // act runs from the dialog's own loop rather than inside the harness's timer tick (the
                // timer does not tick again until a tick returns), so the next ticks answer its messages.
                h.Expect<T>(f => f.BeginInvoke((Action)(() =>
                {
                    try { act(f); }
                    catch (Exception e) { error = e; }
                    finally { if (f.Visible) Harness.Click(f, "Cancel"); }
                })));
                // Eight OK answers are queued after the form's own. The busiest test here raises
                // four message boxes, and each is appended to log as it is answered.
                for (int i = 0; i < 8; i++)
                    h.Expect<Form>(m => { log.Add(m.Text + ": " + Harness.MessageText(m)); Harness.Click(m, "OK"); });
                form.ShowDialog(h.Window);
                form.Dispose(); // hidden, not closed: else the finalizer disposes it once the fonts are gone
                Assert.Empty(h.Messages);
            }
            if (error != null) throw new Exception("Failed inside the dialog", error);
            return log;
        }

        /// <summary>Close() while shown: gives whether the form stayed visible and the close was cancelled.</summary>
        private static string TryClose(Form f)
        {
            bool cancelled = false;
            // The handler is added last, so cancelled holds the Cancel flag as the handlers before
            // it left it. The tests expect "True True": the form is still shown and the close was
            // refused.
            f.FormClosing += (s, e) => cancelled = e.Cancel;
            f.Close();
            return f.Visible + " " + cancelled;
        }

        [Fact]
        public void OtherFormForUsaAppliesTheSettingsAndTheDemoLicenceRequiresItsFieldsAndCannotBeClosed()
        {
            // The two-argument constructor gives the layout checked below: the title "Other IDA",
            // a depth label in feet, and the flood controls shown without the event-type list.
            var form = new IDAOtherForm("usa", true) { Layer = Layer("IDA_Other") };
            form.LoadDomains();
            string shown = null, enabled = null, closed = null, refused = null, accepted = null;
            var log = Show(form, f =>
            {
                shown = f.Text + " " + Find(f, "DepthLabel").Text + " " +
                    Flags(c => c.Visible, f.FloodDamageComboBox, f.FloodLevelTextBox, f.eventTypeDescriptionComboBox);
                // Address is "not editable"; Owner and UseType are not; photos are off under DEMO.
                enabled = Flags(c => c.Enabled, f.AddressTextBox, f.StructureNameTextBox, f.UseTypeComboBox,
                    f.txtPhotos, Find(f, "Link Photos"), Find(f, "View Photos"));
                closed = TryClose(f);
                // OK with nothing chosen raises one message naming Status, Use Type and Damage
                // Level, in that order. The form stays open with return_value 0.
                Harness.Click(f, "OK");
                refused = f.return_value + " " + f.Visible;
                // Index 0 of each of the three required lists is enough for OK to pass, giving
                // return_value 1 and a hidden form.
                f.StatusComboBox.SelectedIndex = 0;
                f.UseTypeComboBox.SelectedIndex = 0;
                f.DamageLevelComboBox.SelectedIndex = 0;
                Harness.Click(f, "OK");
                accepted = f.return_value + " " + f.Visible;
            });
            Assert.Equal("Other IDA Depth (ft): ++-", shown);
            Assert.Equal("-++---", enabled);
            Assert.Equal("True True", closed);
            Assert.Equal(new[] { Required("Status", "Use Type", "Damage Level") }, log);
            Assert.Equal("0 True", refused);
            Assert.Equal("1 False", accepted);
            // return_val is read after the dialog has ended. It is 0 here for a form accepted with
            // OK, against -1 in the tests that end with Cancel.
            Assert.Equal(0, form.return_val);
        }

        [Fact]
        public void OtherFormForMfbGetsTheLayoutAndTheChecksOfTheEventType()
        {
            // The event type "flood" with "mfb" gives the title "Other IIA", the depth in metres
            // and the flood controls, and OK checks each of these in turn.
            var flood = new IDAOtherForm("flood", "mfb", true) { Layer = Layer("IDA_Other") };
            flood.LoadDomains();
            string floodShown = null, badDepth = null, accepted = null;
            var floodLog = Show(flood, f =>
            {
                floodShown = f.Text + " " + Find(f, "DepthLabel").Text + " " +
                    Flags(c => c.Visible, f.FloodDamageComboBox, f.FloodLevelTextBox, f.eventTypeDescriptionComboBox);
                f.StatusComboBox.SelectedIndex = 0;
                f.UseTypeComboBox.SelectedIndex = 0;
                f.DamageLevelComboBox.SelectedIndex = 0;
                // With the three lists filled, OK first stops at the water question. Once "Yes"
                // (index 0) is chosen, it stops at the empty water level.
                Harness.Click(f, "OK");
                f.FloodDamageComboBox.SelectedIndex = 0;
                Harness.Click(f, "OK");
                // Leaving the box holding "1.2.3" raises "Value must be a number", clears the box
                // and keeps the focus there, giving "Yes '' True".
                badDepth = f.FloodDamageComboBox.Text + " " + TypeAndLeave(f.FloodLevelTextBox, f.CommentsTextBox, "1.2.3");
                f.FloodLevelTextBox.Text = "2.5";
                Harness.Click(f, "OK");
                accepted = f.return_value + " " + f.Visible;
            });
            Assert.Equal("Other IIA Depth (m): ++-", floodShown);
            Assert.Equal(new[] { Required("Is (was) there water in the structure"), Required("Water level"),
                "Error: Value must be a number" }, floodLog);
            Assert.Equal("Yes '' True", badDepth);
            Assert.Equal("1 False", accepted);

            // For "fire" the flood controls and the depth label are hidden, and the event-type
            // list shows the two fire types under "Fire Type:".
            var fire = new IDAOtherForm("fire", "mfb", true) { Layer = Layer("IDA_Other") };
            fire.LoadDomains();
            string fireShown = null;
            var fireLog = Show(fire, f =>
            {
                fireShown = Find(f, "eventTypeDescriptionLabel").Text + " " +
                    string.Join(",", f.eventTypeDescriptionComboBox.Items.Cast<object>()) + " " +
                    Flags(c => c.Visible, f.FloodDamageComboBox, f.FloodLevelTextBox, Find(f, "DepthLabel"),
                        f.eventTypeDescriptionComboBox, Find(f, "eventTypeDescriptionLabel"));
                f.StatusComboBox.SelectedIndex = 0;
                f.UseTypeComboBox.SelectedIndex = 0;
                f.DamageLevelComboBox.SelectedIndex = 0;
                // OK then asks only for the fire type. Cancel ends the form with return_value 0
                // and return_val -1.
                Harness.Click(f, "OK");
                Harness.Click(f, "Cancel");
            });
            Assert.Equal("Fire Type: Structure fire,Wildfire ---++", fireShown);
            Assert.Equal(new[] { Required("Fire Type needed") }, fireLog);
            Assert.Equal("0 -1", fire.return_value + " " + fire.return_val);
        }

        [Fact]
        public void ResidentialFormForFloodChecksTheWaterAndTheDepthAndCannotBeClosed()
        {
            // Status and Damage Level are never filled in this test, yet the log holds no message
            // for them, only the water checks.
            var form = new IDAResidentialForm("flood", "mfb", true) { Layer = Layer("IDA_Residential") };
            form.LoadDomains();
            string shown = null, photos = null, closed = null, letters = null, decimals = null, accepted = null;
            var log = Show(form, f =>
            {
                shown = f.Text + " " + Flags(c => c.Visible, Find(f, "Depth (m):"), f.FloodDamageComboBox,
                    f.FloodLevelTextBox, f.eventTypeDescriptionComboBox);
                // Under the DEMO licence the photo box and both photo buttons are disabled.
                photos = Flags(c => c.Enabled, f.txtPhotos, Find(f, "Link Photos"), Find(f, "View Photos"));
                closed = TryClose(f);
                // Letters fail the leave check: one "Value must be a number" message, an emptied
                // box and the focus kept in it.
                letters = TypeAndLeave(f.FloodLevelTextBox, f.CommentsTextBox, "abc");
                // The first OK asks for the water answer. The second, after "Yes", asks for the
                // level that the leave check emptied.
                Harness.Click(f, "OK");
                f.FloodDamageComboBox.SelectedIndex = 0;
                Harness.Click(f, "OK");
                // The focus check and the OK check both take a decimal and refuse a second dot.
                decimals = TypeAndLeave(f.FloodLevelTextBox, f.CommentsTextBox, "2.5");
                // The text is set without moving the focus, so only OK's check sees the second
                // dot. OK refuses it with its own message, "Water level must be a number", before
                // "2.5" is accepted.
                f.FloodLevelTextBox.Text = "2.5.1";
                Harness.Click(f, "OK");
                f.FloodLevelTextBox.Text = "2.5";
                Harness.Click(f, "OK");
                accepted = f.return_value + " " + f.Visible;
            });
            Assert.Equal("Residential IIA +++-", shown);
            Assert.Equal("---", photos);
            Assert.Equal("True True", closed);
            Assert.Equal("'' True", letters);
            Assert.Equal("'2.5' False", decimals);
            Assert.Equal(new[] { "Error: Value must be a number", Required("Is (was) there water in the structure"),
                Required("Water level"), "Error: Water level must be a number" }, log);
            Assert.Equal("1 False", accepted);
            Assert.Equal(0, form.return_val);
        }

        [Fact]
        public void CommercialFormForHazMatShowsItsListAndRequiresIt()
        {
            // For "hazmat" the flood controls are hidden, and the event-type list offers its two
            // entries under "HazMat Type:".
            var form = new IDACommercialForm("hazmat", "mfb", true) { Layer = Layer("IDA_Commercial") };
            form.LoadDomains();
            string shown = null;
            var log = Show(form, f =>
            {
                shown = f.Text + " " + string.Join(",", f.eventTypeDescriptionComboBox.Items.Cast<object>()) + " " +
                    Flags(c => c.Visible, f.FloodDamageComboBox, f.FloodLevelTextBox, f.eventTypeDescriptionComboBox,
                        Find(f, "HazMat Type:"));
                // OK with nothing chosen raises a single message, for the HazMat type only. Cancel
                // then gives return_value 0 and return_val -1.
                Harness.Click(f, "OK");
                Harness.Click(f, "Cancel");
            });
            Assert.Equal("Commercial IIA Chemical spill,Gas leak --++", shown);
            Assert.Equal(new[] { Required("HazMat Type needed") }, log);
            Assert.Equal("0 -1", form.return_value + " " + form.return_val);
        }
    }
}
