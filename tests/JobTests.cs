/*
 * Runs the IDA control through the harness as a user would. A type and a damage level are picked
 * from the toolbar, and answers for the dialogs that will open are queued with Expect before the
 * pick, tap or edit that opens them. The rows saved to the IDA layers are then read back. Taps are
 * given in pixels, and the saved points carry the same numbers as map coordinates. The parcels sit
 * at fixed places in the sample cache, so coordinates recur across tests, such as 105,103 for
 * P-1001 and 222,101 for P-1002.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ARM360.Interfaces;
using ESRI.ArcGIS.Mobile.Geometries;
using Xunit;

namespace ARM360.Extensions.IDA.Tests
{
    /// <summary>The jobs: adding by a tap, by an area and by GPS, the IDA form, and editing.</summary>
    public class JobTests
    {
        /// <summary>Answers the IDA form of any type with OK, choosing the other form's required lists.</summary>
        private static void AnswerOK(Form f)
        {
            // Only the other form needs Status and Use Type chosen here. Damage Level is left
            // alone, and the saved rows carry the level picked from the toolbar, as the
            // DamageLevel assertions show.
            var other = f as IDAOtherForm;
            if (other != null)
            {
                other.StatusComboBox.SelectedIndex = 0;
                other.UseTypeComboBox.SelectedIndex = 0;
            }
            Harness.Click(f, "OK");
        }

        [Fact]
        public void LoginValuesGoOnTheNextAssessmentAndPersistForKeysALaterLoginLeavesOut()
        {
            using (var h = new Harness())
            {
                // Keys and values are joined by ^ and the pairs by |. The second login leaves out
                // assessor1 and agency, so their values from the first login remain, while
                // incident is replaced by "Hail".
                h.Control.ExecuteCommand("login|assessor1^Joe Park|incident^Spring Flood|agency^County EM");
                h.Control.ExecuteCommand("login|incident^Hail|incidentid^23|incidentdate^2026-05-01");
                h.Pick("Residential", "Major");
                h.Expect<IDAResidentialForm>(AnswerOK);
                h.Map.Tap(105, 103);
                var row = h.Saved("IDA_Residential").Single();
                Assert.Equal("Joe Park", row["Assessor1"]);
                Assert.Equal("County EM", row["Agency"]);
                Assert.Equal("Hail", row["Incident"]);
                Assert.Equal("23", row["IncidentNumber"]);
                Assert.Equal("2026-05-01", row["IncidentDate"]);
            }
        }

        /// <summary>
        /// Each row gives a parcel of the layer's type at a tap point. The loss at Major is half
        /// the improved value, for instance 200000 gives 100000.
        /// </summary>
        [Theory]
        [InlineData("Residential", 105, 103, "P-1001", 200000.0, "OwnerName", "Ann Lee")]
        [InlineData("Commercial", 100, 262, "P-2001", 400000.0, "BusinessName", "Hart Bakery")]
        [InlineData("Other", 342, 262, "P-3001", 900000.0, "OwnerName", "County of Travis")]
        public void ATapAddsAnAssessmentWithTheParcelsDataLossAndMetadata(string type, int x, int y, string parcel, double value, string nameField, string name)
        {
            using (var h = new Harness())
            {
                h.Pick(type, "Major");
                h.Expect<Form>(AnswerOK);
                h.Map.Tap(x, y);
                Assert.True(h.AllAnswered);
                var row = h.Saved("IDA_" + type).Single();
                Assert.Equal(parcel, row["ParcelID"]);
                Assert.Equal(name, row[nameField]);
                Assert.Equal(value, row["ImprovedValue"]);
                Assert.Equal(0.5 * value, row["EstimatedLoss"]);
                Assert.Equal("Major", row["DamageLevel"]);
                Assert.Equal("N", row["Status"]);
                Assert.Equal(new[] { "TX", "Travis", "Austin", "78701" }, new[] { row["State"], row["County"], row["City"], row["ZipCode"] });
                Assert.IsType<DateTime>(row["SurveyDate"]);
                // The saved point equals the tap's pixel position, because the map's ToMap returns
                // pixel coordinates unchanged.
                var at = ((Point)row.Geometry).Coordinate;
                Assert.Equal(new[] { (double)x, y }, new[] { at.X, at.Y });
            }
        }

        [Fact]
        public void ATapWithNoParcelAsksOnceUntilTheUserTicksDoNotShowAgain()
        {
            using (var h = new Harness())
            {
                // At 700,550 there is no parcel, so the control first asks through NoPropertyInfo.
                // Answering No stops there and nothing is saved.
                h.Pick("Residential", "Minor");
                h.Expect<NoPropertyInfo>(f => Harness.Click(f, "No"));
                h.Map.Tap(700, 550);
                Assert.Empty(h.Saved("IDA_Residential"));
                // Ticking NoMessage and answering Yes lets the form open. After that the third tap
                // goes straight to the form, so NoPropertyInfo is seen twice in all. Both forms
                // are cancelled, leaving no row.
                h.Expect<NoPropertyInfo>(f => { f.NoMessage.Checked = true; Harness.Click(f, "Yes"); });
                h.Expect<IDAResidentialForm>(f => Harness.Click(f, "Cancel"));
                h.Map.Tap(700, 500);
                Assert.True(h.AllAnswered);
                h.Expect<IDAResidentialForm>(f => Harness.Click(f, "Cancel"));
                h.Map.Tap(700, 450);
                Assert.Equal(2, h.Seen.OfType<NoPropertyInfo>().Count());
                Assert.Empty(h.Saved("IDA_Residential"));
            }
        }

        [Fact]
        public void AMissingLayerGivesItsError()
        {
            // The harness constructor takes a settings file, a key and a value. Here the
            // residential layer name is overridden with one that no cache has, and the pick gives
            // exactly one message.
            using (var h = new Harness(Harness.Ext, "IDA Residential Layer Name", "Nowhere"))
            {
                h.Pick("Residential", "Major");
                Assert.Equal("[MISSING LAYER] Unable to locate the map layer named 'Nowhere'.", h.Messages.Single());
            }
        }

        private static void DrawArea(Harness h, string type, params int[] corners)
        {
            h.Pick(type, "Add Multiple");
            for (int i = 0; i < corners.Length; i += 2) h.Map.Tap(corners[i], corners[i + 1]);
            h.Map.DoubleTap(corners[0], corners[1]);
        }

        [Fact]
        public void AnAreaAddsTheParcelsInsideAtTheChosenLevelSkippingThePrimaryAddress()
        {
            using (var h = new Harness())
            {
                int offered = 0;
                // Six levels are offered, in the toolbar's order, so index 1 is Major. The
                // rectangle 60..520 by 60..140 then yields three parcels, each at half its value,
                // such as 100000 for P-1001 with its 200000.
                h.Expect<DamageAreaForm>(f => { offered = f.LevelComboBox.Items.Count; f.LevelComboBox.SelectedIndex = 1; Harness.Click(f, "Continue"); });
                DrawArea(h, "Residential", 60, 60, 520, 60, 520, 140, 60, 140);
                Assert.Equal(6, offered);
                var rows = h.Saved("IDA_Residential");
                Assert.Equal(new[] { "P-1001", "P-1002", "P-1004" }, rows.Select(r => r["ParcelID"]));
                Assert.All(rows, r => Assert.Equal("Major", r["DamageLevel"]));
                Assert.Equal(new object[] { 100000.0, 75000.0, 160000.0 }, rows.Select(r => r["EstimatedLoss"]));

                // A commercial area takes the business layer: two businesses among four parcels.
                h.Expect<DamageAreaForm>(f => Harness.Click(f, "Continue"));
                DrawArea(h, "Commercial", 60, 220, 520, 220, 520, 300, 60, 300);
                Assert.Equal(new[] { "Hart Bakery", "Ng Hardware" }, h.Saved("IDA_Commercial").Select(r => r["BusinessName"]));
            }
        }

        [Fact]
        public void ACancelledAreaOrOneOfFewerThanThreePointsAddsNothing()
        {
            using (var h = new Harness())
            {
                // Cancel on the level form ends the first area with nothing added. The second area
                // has only two corners and gives the "Invalid area drawn!" message instead of the
                // form.
                h.Expect<DamageAreaForm>(f => Harness.Click(f, "Cancel"));
                DrawArea(h, "Other", 60, 220, 520, 220, 520, 300, 60, 300);
                Assert.True(h.AllAnswered);
                DrawArea(h, "Other", 60, 220, 520, 220);
                Assert.StartsWith("Invalid area drawn!", h.Messages.Single());
                Assert.Empty(h.Saved("IDA_Other"));
            }
        }

        [Fact]
        public void TheIDAFormSavesItsValuesAsCodesOrLeavesNoRowWhenCancelled()
        {
            using (var h = new Harness())
            {
                h.Pick("Residential", "Major");
                h.Expect<IDAResidentialForm>(f =>
                {
                    // Index 1 of Status is saved as the code "R" and Yes (index 0) as "Y". Minor
                    // replaces the picked Major, so the loss is a quarter of 200000, which is
                    // 50000.
                    f.StatusComboBox.SelectedIndex = 1;
                    f.DamageLevelComboBox.Text = "Minor";
                    f.FloodDamageComboBox.SelectedIndex = 0;
                    f.FloodLevelTextBox.Text = "2.5";
                    f.CommentsTextBox.Text = "Roof gone";
                    Harness.Click(f, "OK");
                });
                h.Map.Tap(105, 103);
                // The second tap, on P-1002, is cancelled, so Single finds only the first row.
                h.Expect<IDAResidentialForm>(f => Harness.Click(f, "Cancel"));
                h.Map.Tap(222, 101);
                var row = h.Saved("IDA_Residential").Single();
                Assert.Equal(new object[] { "R", "Minor", "Y", 2.5, "Roof gone", 50000.0 },
                    new[] { row["Status"], row["DamageLevel"], row["FloodDescription"], row["FloodDepth"], row["Comments"], row["EstimatedLoss"] });
            }
        }

        [Theory]
        [InlineData("Residential", 105, 103, 200000.0)]
        [InlineData("Commercial", 100, 262, 400000.0)]
        [InlineData("Other", 342, 262, 900000.0)]
        public void EditingASavedAssessmentLoadsItIntoTheFormAndSavesTheChanges(string type, int x, int y, double value)
        {
            using (var h = new Harness())
            {
                h.Pick(type, "Major");
                h.Expect<Form>(f =>
                {
                    // dynamic is used because the form's type depends on the theory row, while all
                    // three share these control names. Only the other form also needs a Use Type.
                    dynamic form = f;
                    form.StatusComboBox.SelectedIndex = 1;
                    if (f is IDAOtherForm) form.UseTypeComboBox.SelectedIndex = 0;
                    Harness.Click(f, "OK");
                });
                h.Map.Tap(x, y);
                string status = null, level = null;
                // This answer is for the form that EditFeature opens. It records what the saved
                // row shows, "Reviewed" for the status saved from index 1 and the Major that was
                // picked, and then changes the level.
                h.Expect<Form>(f =>
                {
                    dynamic form = f;
                    status = form.StatusComboBox.Text;
                    level = form.DamageLevelComboBox.Text;
                    form.DamageLevelComboBox.Text = "Minor";
                    form.CommentsTextBox.Text = "Edited";
                    Harness.Click(f, "OK");
                });
                var saved = h.Layer("IDA_" + type).GetDataTable().Rows.Cast<ESRI.ArcGIS.Mobile.FeatureCaching.FeatureDataRow>().Single();
                ((IARM360Actions)h.Control).EditFeature(saved);
                Assert.Equal(new[] { "Reviewed", "Major" }, new[] { status, level });
                var row = h.Saved("IDA_" + type).Single();
                Assert.Equal(new object[] { "R", "Minor", "Edited", 0.25 * value }, new[] { row["Status"], row["DamageLevel"], row["Comments"], row["EstimatedLoss"] });
            }
        }

        [Fact]
        public void SetControlStatusSwitchesAToolbarButtonByName()
        {
            using (var h = new Harness())
            {
                ((IARM360Actions)h.Control).SetControlStatus(" addIDACommercialButton ", false);
                Assert.False(h.Button("Commercial").Enabled);
                Assert.True(h.Button("Residential").Enabled);
            }
        }

        [Fact]
        public void WithGPSOnALevelAddsAtTheFixOrSaysThereIsNone()
        {
            using (var h = new Harness())
            {
                // The GPS settings are static on MessengerClass. With a valid position, picking a
                // level adds an assessment at that position without any tap, here 222,101, where
                // P-1002 lies.
                MessengerClass.UseGPSLocation = true;
                MessengerClass.GPSLocation = new MessengerClass.GPS_LOCATION { IsValid = true, Geometry = new Point(new Coordinate(222, 101)) };
                h.Expect<IDACommercialForm>(AnswerOK);
                h.Pick("Commercial", "Minor");
                Assert.Equal("P-1002", h.Saved("IDA_Commercial").Single()["ParcelID"]);

                // An invalid position gives the no-GPS message as soon as a level is picked, and
                // nothing is saved.
                MessengerClass.GPSLocation = new MessengerClass.GPS_LOCATION { IsValid = false };
                h.Pick("Other", "Minor");
                Assert.StartsWith("The GPS is not active", h.Messages.Single());
                Assert.Empty(h.Saved("IDA_Other"));
            }
        }
    }
}
