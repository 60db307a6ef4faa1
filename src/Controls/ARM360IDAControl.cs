/*
 * Records initial damage assessments as point features on three configured map layers:
 * residential, commercial and other structures. The host sets the map, the mobile caches and the
 * license, then calls Initialize, which registers synchronization, loads the multiplier
 * configuration and relabels the designer's drop-down items; a later login command through
 * ExecuteCommand supplies the incident, assessor and agency values stamped on each feature. A
 * damage-level click sets SelectedIDAType and SelectedDamageLevel, and IDAChangeTools then either
 * takes a GPS fix or arms a point or polygon sketch whose change events lead into
 * InitiateAddIDAFeature. That method builds rows through AddIDAFeature, which fills geometry,
 * parcel values, estimated loss and metadata, can open the per-type form, and then saves the
 * table. EditFeature reopens the same forms for existing rows, and the Save methods write the form
 * back and recompute the loss.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ARM360.ConfigurationManager;

namespace ARM360.Extensions.IDA.Controls
{
    public partial class ARM360IDAControl : UserControl, ARM360.Interfaces.IARM360Actions
    {
        #region Private Control Variables

        /// <summary>
        /// File names passed to ExtensionConfiguration.GetConfiguration: the first by
        /// ApplicationConfiguration for shared application settings, the next by Configuration for
        /// this extension's own settings.
        /// </summary>
        private const string APP_CONFIG_FILE_NAME = "ARM360.Extensions.ApplicationConfiguration.config";
        private const string CONFIG_FILE_NAME = "ARM360.Extensions.IDA.config";
        /// <summary>
        /// Static, so it is shared by every instance of this control; each constructor call
        /// replaces it with a fresh helper.
        /// </summary>
        private static ARM360ConfigurationHelperClass _configurationHelper = null;
        /// <summary>
        /// Cached once in the constructor and passed into the forms and the progress and area
        /// dialogs; the form-choice switches below read the setting again instead of using this
        /// copy.
        /// </summary>
        private string _regionalSetting;
        /// <summary>
        /// The assessor, incident and event values start empty and are filled only by a login
        /// command in ExecuteCommand; AddMetaData copies whatever they hold at that moment onto
        /// each new feature.
        /// </summary>
        private string assessor1 = "";
        private string assessor2 = "";
        private string assessor3 = "";
        private string assessor4 = "";
        private string assessorID1 = "";
        private string assessorID2 = "";
        private string assessorID3 = "";
        private string assessorID4 = "";
        private string incident = "";
        private string incident_id = "";
        private string incident_date = "";
        /// <summary>
        /// Passed only into the "mfb" form constructors, which receive it as their first argument.
        /// </summary>
        private string event_type = "";

        /// <summary>
        /// Set by the host through the Map property and read by the sketch tools, GPS handling,
        /// parcel lookups and metadata lookups; Shutdown nulls it.
        /// </summary>
        private ESRI.ArcGIS.Mobile.WinForms.Map _map;
        /// <summary>
        /// The sketch layer last wired by SetupSketchAction; the geometry change handlers read
        /// their geometry from it.
        /// </summary>
        private ESRI.ArcGIS.Mobile.WinForms.SketchGraphicLayer _sketchLayer = null;
        /// <summary>
        /// Set by the host through MobileCaches; every layer lookup by name searches this list.
        /// </summary>
        private List<ESRI.ArcGIS.Mobile.FeatureCaching.MobileCache> _mobileCacheList;

        /// <summary>
        /// These three strings are property keys in the extension configuration, not layer names;
        /// Configuration.GetStringProperty of a key returns the real layer name, which is what is
        /// compared with FeatureSource.Name.
        /// </summary>
        private string IDAResidentialLayerName = "IDA Residential Layer Name";
        private string IDACommercialLayerName = "IDA Business Layer Name";
        private string IDAOtherLayerName = "IDA Other Structure Layer Name";
        /// <summary>
        /// Holds one of the three keys above, chosen by IDAChangeTools from SelectedIDAType; the
        /// key, not the layer name, is compared later to tell residential and commercial apart.
        /// </summary>
        private string SelectedLayerName = "";
        /// <summary>
        /// One of "Residential", "Commercial" or "Other", set by each click handler before
        /// IDAChangeTools runs.
        /// </summary>
        private string SelectedIDAType = "";
        /// <summary>
        /// Either a multiplier category taken from a menu item Tag, or "area" for polygon mode; in
        /// area mode ProcessSelectedArea replaces it with the value picked in the dialog before
        /// rows are written.
        /// </summary>
        private string SelectedDamageLevel = "";
        /// <summary>
        /// Once the user ticks the box on the no-property dialog this stays true for the life of
        /// the control.
        /// </summary>
        private bool NoMessage = false;
        private bool _allowTakingPhotos = true;
        /// <summary>
        /// Handle returned by MobileSynchronizer.Add in Initialize and handed back to Remove in
        /// Shutdown; it stays empty when the sync interval does not parse.
        /// </summary>
        private string _syncID = String.Empty;
        /// <summary>
        /// Loaded in Initialize and loaded again at the start of each InitiateAddIDAFeature, so
        /// multiplier edits made while running take effect on the next add; LoadControl,
        /// GetMultiplierValue and the Save methods read IDAMultipliers from it.
        /// </summary>
        private ARM360Configuration _arm360Config = null;
        private string agency = "";
        /// <summary>
        /// The last polygon sketched in area mode, cached by CompleteIDAAreaEvent, consumed and
        /// cleared by FinishPolygon, and also used by SetGeometry as the area to buffer when
        /// splitting a multipoint.
        /// </summary>
        private ESRI.ArcGIS.Mobile.Geometries.Geometry sketchGeometry = null;
        /// <summary>
        /// Stays NotInitialized until the host sets LicenseType; SetUIForLicense reads it during
        /// Initialize.
        /// </summary>
        private Interfaces.ARM360LicenseClass.APP_LICENSE_TYPE _licenseType = Interfaces.ARM360LicenseClass.APP_LICENSE_TYPE.NotInitialized;

        /// <summary>
        /// Shared by Configuration and ApplicationConfiguration, so after either shows the version
        /// warning neither one shows it again for this instance.
        /// </summary>
        private bool showMessage = true;

        #endregion

        #region Constructor

        /// <summary>
        /// Builds the designer controls first so later setup can reach them. Photo taking is
        /// allowed when the "Allow Taking Photos" setting reads yes after trimming and lowering
        /// case, or when it is empty; any other text, such as "no", turns it off. Every setting
        /// read here goes through ApplicationConfiguration, which may show the version warning
        /// during construction.
        /// </summary>
        public ARM360IDAControl()
        {
            InitializeComponent();
            _configurationHelper = new ARM360ConfigurationHelperClass();
            _regionalSetting = ApplicationConfiguration.GetStringProperty("ARM360 Regional Setting");
            _allowTakingPhotos = ApplicationConfiguration.GetStringProperty("Allow Taking Photos").ToLower().Trim().Equals("yes") || string.IsNullOrEmpty(ApplicationConfiguration.GetStringProperty("Allow Taking Photos"));
        }

        #endregion

        #region IARM360Actions Implementations

        public Interfaces.ARM360LicenseClass.APP_LICENSE_TYPE LicenseType
        {
            set { _licenseType = value; }
        }

        /// <summary>
        /// Runs after the host has set the map, caches and license. Initialize hands the current
        /// _map and _mobileCacheList to the synchronizer, so both setters need to run before it.
        /// Any failure, in sync registration, the configuration file or LoadControl, ends the
        /// method with a message box showing the exception text and leaves the control without its
        /// relabelled menus.
        /// </summary>
        public void Initialize(Interfaces.ExtensionConfiguration arm360AppConfig)
        {
            try
            {
                SetUIForLicense();
                // A missing interval becomes "" so ToString does not fail; "" then fails to parse
                // and no synchronization is registered at all.
                object interval = Configuration.GeneralConfiguration.SyncInterval;
                if (interval == null) interval = "";
                int i;
                // Synchronization is set up only when this extension's own interval parses as an
                // integer. With its own URL it syncs there on that interval; with no URL it falls
                // back to both the URL and the interval from the application configuration passed
                // in by the host, so the extension's interval only acts as the switch in that
                // case.
                if (int.TryParse(interval.ToString(), out i) == true)
                {
                    if (!String.IsNullOrEmpty(Configuration.GeneralConfiguration.URL)) // extension url syncs
                        _syncID = SyncManager.MobileSynchronizer.Add(_mobileCacheList, _map, Configuration.Layers, Configuration.GeneralConfiguration.URL, i);
                    else                     //arm360  config syncs
                        _syncID = SyncManager.MobileSynchronizer.Add(_mobileCacheList, _map, Configuration.Layers, arm360AppConfig.GeneralConfiguration.URL, arm360AppConfig.GeneralConfiguration.SyncInterval);
                }

                // Loaded before LoadControl, which indexes into its IDAMultipliers array to label
                // the drop-down items.
                _arm360Config = ARM360Configuration.Load("ARM360Configuration.xml");
                LoadControl();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        public void Shutdown()
        {
            // Removes the sync registered in Initialize; when none was registered the empty handle
            // is passed.
            SyncManager.MobileSynchronizer.Remove(_syncID);
            //* Null out any remaining references.
            _map = null;
        }

        public UserControl Content
        {
            get { return this; }
        }

        /// <summary>
        /// The actual control name, which will be put into a command when toolbar buttons are click.
        /// </summary>
        public string ControlName
        {
            get { return "IDA"; }
        }

        /// <summary>
        /// File name of this extension's assembly
        /// </summary>
        public string FileName
        {
            get
            {
                System.Reflection.Assembly execAssembly = System.Reflection.Assembly.GetExecutingAssembly();
                return execAssembly.GetName().Name + ".dll";
            }
        }

        /// <summary>
        /// Extension version number
        /// </summary>
        public string Version
        {
            get
            {
                System.Reflection.Assembly execAssembly = System.Reflection.Assembly.GetExecutingAssembly();
                // Returns the full version string, while Configuration compares only the first two
                // dot-separated parts of the same value.
                return execAssembly.GetName().Version.ToString();
            }
        }

        /// <summary>
        /// This text will display in the tooltip on the extension button
        /// </summary>
        public string DisplayText
        {
            get
            {
                // "usa" and any unrecognized region show "IDA"; only "mfb" shows "IIA". The
                // comparison ignores case because the setting is lowered first.
                var regionalSetting = ApplicationConfiguration.GetStringProperty("ARM360 Regional Setting").ToLower();
                switch (regionalSetting)
                {
                    case "usa":
                        return "IDA";
                    case "mfb":
                        return "IIA";
                }
                return "IDA";
            }
        }

        /// <summary>
        /// Display order on the ARM360 toolbar where else if -1, the control will not be displayable
        /// </summary>
        public int Order
        {
            get
            {
                // A configured order of zero or below maps to -1, the value that hides the control
                // from the toolbar; for example 0 becomes -1 and 3 stays 3.
                int order = Configuration.GeneralConfiguration.Order;
                if (order <= 0)
                    return -1;
                else
                    return order;
            }
        }

        /// <summary>
        /// Return the image to be placed on the toolbar button
        /// </summary>
        public Image DisplayImage
        {
            // The first image in the designer's image list; there is one key set in that list.
            get { return imageList1.Images[0]; }
        }

        /// <summary>
        /// The map layers to be added to the project in order for this control to work
        /// </summary>
        public List<string> MapLayers
        {
            // Always an empty list, so the host is asked to add no layers for this control; the
            // three IDA layers and the parcel layers are looked up by configured name instead.
            get { return (new List<string>()); }
        }

        /// <summary>
        /// The current ARM360 map object
        /// </summary>
        public ESRI.ArcGIS.Mobile.WinForms.Map Map
        {
            set { _map = value; }
        }

        /// <summary>
        /// Collection of all map layers in the map
        /// </summary>
        public List<ESRI.ArcGIS.Mobile.FeatureCaching.MobileCache> MobileCaches
        {
            set { _mobileCacheList = value; }
        }

        /// <summary>
        /// When the control is loaded or if another control/extension uses it's own tool and needs to turn off this one which will reset all tool state properties of buttons in the ARM360 interface, this method  will be called.
        /// </summary>
        public void ResetToolStatus()
        {
            // Walks only the top-level items of the tool strip, not the entries inside the
            // drop-downs.
            System.Windows.Forms.ToolStripItemCollection btns = toolStrip2.Items;
            for (int i = 0; i < btns.Count; i++)
            {
                try
                {
                    // The "as" cast gives null for any item that is not a ToolStripButton, and the
                    // exception from setting Checked on it is swallowed, so only plain
                    // ToolStripButton items are unchecked and the loop always reaches the end.
                    ToolStripButton btn = btns[i] as ToolStripButton;
                    btn.Checked = false;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// When another control or extension resets all buttons and action status, this control here can be told to enable or disable one or more of its own toolbar button(s).
        /// controlName is either the name of the item, the mapaction name (buildgraphcom), or the command name (Identify)
        /// </summary>
        /// <param name="controlName"></param>
        /// <param name="enabled"></param>
        public void SetControlStatus(string controlName, bool enabled)
        {
            // Only the three top-level split buttons are searched, so a menu item name from inside
            // a drop-down matches nothing and the call has no effect. Exceptions per item are
            // swallowed so one bad entry does not stop the search.
            System.Windows.Forms.ToolStripItemCollection btns = toolStrip2.Items;
            for (int i = 0; i < btns.Count; i++)
            {
                try
                {
                    // The name match ignores case and surrounding spaces, and only the first
                    // matching button is changed.
                    ToolStripItem btn = btns[i];
                    if (btn.Name.Trim().ToLower() == controlName.Trim().ToLower())
                    {
                        btn.Enabled = enabled;
                        break;
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// If the control was added to the TOC they can then also react to these commands to enable/disable on their own when in edit mode or some other mode
        /// </summary>
        /// <param name="command"></param>
        public void ExecuteCommand(string command)
        {
            // Commands arrive as a name optionally followed by '|' separated parts. When '|' is
            // present the split yields at least two parts, so reading the part after the name is
            // within range.
            string cmd = command;
            string altCmd = "";
            string[] cmds = null;
            string[] vars = null;
            if (command.Contains(@"|"))
            {
                cmds = command.Split('|');
                cmd = cmds[0];
                altCmd = cmds[1];
            }

            
            // The name is matched after trimming and lowering, so "Login" and " login " both reach
            // the login case.
            switch (cmd.Trim().ToLower())
            {
                // The edit branch builds a fresh SelectionMapAction, looks at the first selected
                // entry only when there is one and returns early when it has no rows; it changes
                // no field of this control.
                case "edit":
                    var action = new ESRI.ArcGIS.Mobile.WinForms.SelectionMapAction();
                    if (action == null) return;
                    var selFtrs = action.SelectedFeatures;
                    if (selFtrs.Count > 0)
                    {
                        var selFtr = selFtrs[0];
                        if (selFtr.Rows.Count == 0) return;
                        switch (selFtr.ToString().Trim().ToLower())
                        {
                            case "USAR":

                                break;
                        }
                    }
                    break;
                // Values travel as key^value parts after the name. For example
                // "login|incident^Flood|agency^County" splits into "login", "incident^Flood" and
                // "agency^County"; the first part has no '^' and is skipped, incident becomes
                // "Flood" and agency becomes "County".
                case "login":
                    // This repeats the same '|' split already done above. A login command with no
                    // '|' leaves cmds null and the case ends at the next check without changing
                    // any value.
                    if (command.Contains(@"^"))
                    {
                        cmds = command.Split('|');
                        cmd = cmds[0];
                        altCmd = cmds[1];
                    }
                    if (cmds == null) break;

                    vars = null;
                    string val = "";
                    // Every part is scanned, including the command name itself, but only parts
                    // containing '^' are used. Later parts win, so "incident^A|incident^B" leaves
                    // incident as "B".
                    for (int i = 0; i < cmds.Length; i++)
                    {
                        if (cmds[i].Contains(@"^"))
                        {
                            // Only the text before the first '^' is the key and only the text
                            // between the first and second '^' is the value; "incident^" gives an
                            // empty value, which overwrites any earlier one.
                            vars = cmds[i].Split('^');
                            
                            val = vars[1];
                            // Keys are matched case-sensitively and exactly, so "IncidentID" or
                            // "assessorid1" is ignored; unknown keys change nothing.
                            switch (vars[0])
                            {
                                case "assessor1":
                                    assessor1 = val;
                                    break;
                                case "assessor2":
                                    assessor2 = val;
                                    break;
                                case "assessor3":
                                    assessor3 = val;
                                    break;
                                case "assessor4":
                                    assessor4 = val;
                                    break;
                                case "assessorID1":
                                    assessorID1 = val;
                                    break;
                                case "assessorID2":
                                    assessorID2 = val;
                                    break;
                                case "assessorID3":
                                    assessorID3 = val;
                                    break;
                                case "assessorID4":
                                    assessorID4 = val;
                                    break;
                                case "incident":
                                    incident = val;
                                    break;
                                case "incidentid":
                                    incident_id = val;
                                    break;
                                case "incidentdate":
                                    incident_date = val;
                                    break;
                                case "eventtype":
                                    event_type = val;
                                    break;
                                case "agency":
                                    agency = val;
                                    break;
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Returns this extensions configuration object as an ExtensionConfiguration
        /// </summary>
        public Interfaces.ExtensionConfiguration Configuration
        {
            // Each get builds a new ExtensionConfiguration and calls GetConfiguration again, so
            // every call site in this control repeats the lookup and the version check.
            get
            {
                Interfaces.ExtensionConfiguration econfig = new Interfaces.ExtensionConfiguration();
                Interfaces.ExtensionConfiguration extConfig = econfig.GetConfiguration(CONFIG_FILE_NAME);

                System.Reflection.Assembly execAssembly = System.Reflection.Assembly.GetExecutingAssembly();
                string assemblyVersion = execAssembly.GetName().Version.ToString();
                string[] assemblyVersionParts = assemblyVersion.Split('.');
                string extVersion = assemblyVersionParts[0] + "." + assemblyVersionParts[1];
                object configVersion = extConfig.ExtensionInfo.Version;
                // A configuration with no version skips the check entirely and is returned as is.
                if (configVersion == null) return extConfig;
                string[] configVersionParts = configVersion.ToString().Split('.');
                configVersion = configVersionParts[0] + "." + configVersionParts[1];
                if (extVersion != configVersion.ToString())
                {
                    // The warning is informational only: the mismatched configuration is still
                    // returned and used.
                    if (showMessage)
                    {
                        MessageBox.Show(string.Format("WARNING: Your configuration file {0} does not match the version of the extension you " +
                            "are running in the file {1}.\n\nPlease contact your application administrator for assistance.", extConfig.ExtensionInfo.ConfigFileName, extConfig.ExtensionInfo.FileName),
                                                "ARM360 Configuration Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        showMessage = false;
                    }
                }

                return extConfig;
            }
        }

        /// <summary>
        /// Returns the application configuration object as an ExtensionConfiguration
        /// </summary>
        public Interfaces.ExtensionConfiguration ApplicationConfiguration
        {
            // Same check as Configuration but against the application configuration file; because
            // both share showMessage, at most one warning appears across the two for this
            // instance.
            get
            {
                Interfaces.ExtensionConfiguration econfig = new Interfaces.ExtensionConfiguration();
                Interfaces.ExtensionConfiguration extConfig = econfig.GetConfiguration(APP_CONFIG_FILE_NAME);

                System.Reflection.Assembly execAssembly = System.Reflection.Assembly.GetExecutingAssembly();
                string assemblyVersion = execAssembly.GetName().Version.ToString();
                string[] assemblyVersionParts = assemblyVersion.Split('.');
                string extVersion = assemblyVersionParts[0] + "." + assemblyVersionParts[1];
                object configVersion = extConfig.ExtensionInfo.Version;
                if (configVersion == null) return extConfig;
                string[] configVersionParts = configVersion.ToString().Split('.');
                configVersion = configVersionParts[0] + "." + configVersionParts[1];
                if (extVersion != configVersion.ToString())
                {
                    if (showMessage)
                    {
                        MessageBox.Show(string.Format("WARNING: Your configuration file {0} does not match the version of the extension you " +
                            "are running in the file {1}.\n\nPlease contact your application administrator for assistance.", extConfig.ExtensionInfo.ConfigFileName, extConfig.ExtensionInfo.FileName),
                                                "ARM360 Configuration Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        showMessage = false;
                    }
                }

                return extConfig;
            }
        }

        /// <summary>
        /// Edit this particular feature using this extension
        /// </summary>
        /// <param name="ftrDataRow"></param>
        public void EditFeature(ESRI.ArcGIS.Mobile.FeatureCaching.FeatureDataRow ftrDataRow)
        {
            // The row's source name is compared exactly and case-sensitively with each configured
            // layer name in turn; a row from any other layer is ignored without a message.
            if (string.Equals(ftrDataRow.FeatureSource.Name.ToString(), Configuration.GetStringProperty(IDAResidentialLayerName)))
            {
                EditIDAResidential(ftrDataRow);
            }
            else if (string.Equals(ftrDataRow.FeatureSource.Name.ToString(), Configuration.GetStringProperty(IDACommercialLayerName)))
            {
                EditIDACommercial(ftrDataRow);
            }
            else if (string.Equals(ftrDataRow.FeatureSource.Name.ToString(), Configuration.GetStringProperty(IDAOtherLayerName)))
            {
                EditIDAOther(ftrDataRow);
            }
            else
            {
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Reset all buttons after picking a new one to show which one is active.
        /// </summary>
        private void ResetButtons(object selectedObject)
        {
            try
            {
                // Works only when given a menu item inside a drop-down; anything else leaves item
                // or dropDownButton null and the outer catch ends the method without changing
                // anything.
                System.Windows.Forms.ToolStripMenuItem item = selectedObject as System.Windows.Forms.ToolStripMenuItem;
                System.Windows.Forms.ToolStripDropDownItem dropDownButton = item.OwnerItem as System.Windows.Forms.ToolStripDropDownItem;
                System.Windows.Forms.ToolStripItemCollection items = dropDownButton.DropDownItems;
                foreach (object _dropDownItem in items)
                {
                    try
                    {
                        System.Windows.Forms.ToolStripMenuItem dropDownItem = _dropDownItem as System.Windows.Forms.ToolStripMenuItem;
                        // Items are matched by Name, so exactly the clicked item ends up checked.
                        // The separator casts to null, throws on Name and is skipped by the inner
                        // catch.
                        if (dropDownItem.Name != item.Name)
                            dropDownItem.Checked = false;
                        else
                            dropDownItem.Checked = true;
                    }
                    catch
                    {
                    }
                }

                // Copying the Tag is what lets the split button's own click repeat the last chosen
                // damage level, because the ButtonClick handlers read SelectedDamageLevel from the
                // split button's Tag. The Image copy makes the split button show that level's
                // icon.
                dropDownButton.Tag = item.Tag;
                dropDownButton.Image = item.Image;
                // The background colour is set here and nowhere else in this file; since
                // LoadControl runs this for all three split buttons, each of them turns orange
                // once Initialize has loaded the control.
                dropDownButton.BackColor = System.Drawing.Color.Orange;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Relabels the drop-downs from the configuration; Initialize runs it after _arm360Config
        /// is loaded and before any click can need a Tag.
        /// </summary>
        private void LoadControl()
        {
            #region Configure Add IDA Residential

            // Multiplier entries are matched to drop-down items by position, the same index in all
            // three menus. Each menu holds six level items, then a separator at index 6 and the
            // Add Multiple item at index 7, whose Tag "area" selects polygon mode. With six or
            // fewer entries only level items change; extra level items keep their designer text
            // and get no Tag from here.
            for (int i = 0; i < _arm360Config.GeneralARM360Config.IDAMultipliers.Length; i++)
            {
                AddIDAResidentialButton.DropDownItems[i].Text = _arm360Config.GeneralARM360Config.IDAMultipliers[i].Category;
                AddIDACommercialButton.DropDownItems[i].Text = _arm360Config.GeneralARM360Config.IDAMultipliers[i].Category;
                AddIDAOtherButton.DropDownItems[i].Text = _arm360Config.GeneralARM360Config.IDAMultipliers[i].Category;
                AddIDAResidentialButton.DropDownItems[i].Visible = _arm360Config.GeneralARM360Config.IDAMultipliers[i].Visibility;
                AddIDACommercialButton.DropDownItems[i].Visible = _arm360Config.GeneralARM360Config.IDAMultipliers[i].Visibility;
                AddIDAOtherButton.DropDownItems[i].Visible = _arm360Config.GeneralARM360Config.IDAMultipliers[i].Visibility;
                // The Tag is set to the category text, which becomes SelectedDamageLevel on click
                // and is later matched against IDAMultipliers by GetMultiplierValue, so the label,
                // the stored damage level and the multiplier key all share one string.
                AddIDAResidentialButton.DropDownItems[i].Tag = _arm360Config.GeneralARM360Config.IDAMultipliers[i].Category;
                AddIDACommercialButton.DropDownItems[i].Tag = _arm360Config.GeneralARM360Config.IDAMultipliers[i].Category;
                AddIDAOtherButton.DropDownItems[i].Tag = _arm360Config.GeneralARM360Config.IDAMultipliers[i].Category;

            }

            // Makes the first category the default on each split button, giving its Tag a value
            // before the user can click the button face.
            ResetButtons(AddIDAResidentialButton.DropDownItems[0]);
            ResetButtons(AddIDACommercialButton.DropDownItems[0]);
            ResetButtons(AddIDAOtherButton.DropDownItems[0]);

            #endregion
        }

        /// <summary>
        /// setting up user interface elements according to the provded license
        /// </summary>
        private void SetUIForLicense()
        {
            // None of the cases changes the UI, so the license type has no visible effect in this
            // code.
            switch (_licenseType)
            {
                case Interfaces.ARM360LicenseClass.APP_LICENSE_TYPE.ArcReader:
                    break;

                case Interfaces.ARM360LicenseClass.APP_LICENSE_TYPE.ArcReaderWithEditOrArcMobileWithArcReader:
                    break;

                case Interfaces.ARM360LicenseClass.APP_LICENSE_TYPE.ArcMobileWithArcReader:
                    break;
            }
        }



        /// <summary>
        /// Begin the data collection process by clicking on an IDA button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AddIDAResidentialButton_ButtonClick(object sender, EventArgs e)
        {
            // Clicking the face of the split button reuses the level last copied onto its Tag by
            // ResetButtons, at start the first category set by LoadControl.
            SelectedIDAType = "Residential";
            SelectedDamageLevel = (sender as System.Windows.Forms.ToolStripSplitButton).Tag.ToString();
            IDAChangeTools();
        }

        /// <summary>
        /// ResetButtons runs first so the check marks and the split button's Tag and image already
        /// reflect this choice before the tool is switched.
        /// </summary>
        private void AddIDAResidentialItem_ItemClicked(object sender, EventArgs e)
        {
            ResetButtons(sender);
            SelectedIDAType = "Residential";
            SelectedDamageLevel = (sender as System.Windows.Forms.ToolStripMenuItem).Tag.ToString();
            IDAChangeTools();
        }

        /// <summary>
        /// The Add Multiple item does not go through ResetButtons, so the split button keeps its
        /// last point level; DrawIDAArea sets SelectedDamageLevel from this item's "area" Tag
        /// instead.
        /// </summary>
        private void residentialAreaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SelectedIDAType = "Residential";
            DrawIDAArea(sender as ToolStripMenuItem);
        }

        /// <summary>
        /// Same flow as the residential button, targeting the commercial layer key.
        /// </summary>
        private void AddIDACommercialButton_ButtonClick(object sender, EventArgs e)
        {
            SelectedIDAType = "Commercial";
            SelectedDamageLevel = (sender as System.Windows.Forms.ToolStripSplitButton).Tag.ToString (); 
            IDAChangeTools();
        }

        private void AddIDACommercialItem_ItemClicked(object sender, EventArgs e)
        {
            ResetButtons(sender);
            SelectedIDAType = "Commercial";
            SelectedDamageLevel = (sender as System.Windows.Forms.ToolStripMenuItem).Tag.ToString ();          
            IDAChangeTools();
        }

        private void commercialAreaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SelectedIDAType = "Commercial";
            DrawIDAArea(sender as ToolStripMenuItem);
        }

        /// <summary>
        /// Same flow as the residential button, targeting the other-structures layer key.
        /// </summary>
        private void AddIDAOtherButton_ButtonClick(object sender, EventArgs e)
        {
            SelectedIDAType = "Other";
            SelectedDamageLevel = (sender as System.Windows.Forms.ToolStripSplitButton).Tag.ToString();
            IDAChangeTools();
        }

        private void AddIDAOtherItem_ItemClicked(object sender, EventArgs e)
        {
            ResetButtons(sender);
            SelectedIDAType = "Other";
            SelectedDamageLevel = (sender as System.Windows.Forms.ToolStripMenuItem).Tag.ToString();        
            IDAChangeTools();
        }

        private void otherAreaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SelectedIDAType = "Other";
            DrawIDAArea(sender as ToolStripMenuItem);
        }

        /// <summary>
        /// Based on the button selected change the tools and actions appropriately.
        /// </summary>
        private void IDAChangeTools()
        {
            // Clears any checked tool button before switching the map action.
            ResetToolStatus();

            try
            {
                // Maps the type to a layer key; a type outside the three cases leaves
                // SelectedLayerName at its previous value.
                switch (SelectedIDAType)
                {
                    case "Residential":
                        SelectedLayerName = IDAResidentialLayerName;
                        break;
                    case "Commercial":
                        SelectedLayerName = IDACommercialLayerName;
                        break;
                    case "Other":
                        SelectedLayerName = IDAOtherLayerName;
                        break;
                }

                // Allow GPS Location
                if (MessengerClass.UseGPSLocation && !SelectedDamageLevel.Equals("area"))
                {
                    // In GPS mode a point add uses the current fix instead of a sketch; polygon
                    // mode ignores GPS because its level is "area". With no valid fix the user is
                    // warned and nothing is added or armed.
                    MessengerClass.GPS_LOCATION gpsLocation = MessengerClass.GPSLocation;
                    if (gpsLocation.IsValid == false)
                    {
                        MessageBox.Show("The GPS is not active or unable to acquire a valid GPS fix.  Check your GPS settings and try again.", "Add GPS Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // The GPS geometry goes straight into the add path, so no sketch handler is
                    // involved and the map action is left as it was.
                    InitiateAddIDAFeature(gpsLocation.Geometry);
                }

                    // End GPS Location
                else
                {
                    // The vertex tool is set before the layer check, so it stays active even when
                    // the check below throws and the error box is shown.
                    _map.MapAction = new ESRI.ArcGIS.Mobile.WinForms.AddVertexSketchTool();

                    // The layer is looked up by the name configured under the selected key; a
                    // missing layer raises the "[MISSING LAYER]" exception, which the catch below
                    // turns into an error box.
                    ESRI.ArcGIS.Mobile.FeatureCaching.FeatureSource targetLayer = (ESRI.ArcGIS.Mobile.FeatureCaching.FeatureSource)ARM360.Core.MapHelpers.GetFeatureLayerFromMap(_mobileCacheList, Configuration.GetStringProperty(SelectedLayerName));
                    if (targetLayer == null)
                        throw new Exception("[MISSING LAYER] Unable to locate the map layer named '" + Configuration.GetStringProperty(SelectedLayerName) + "'.");

                    ESRI.ArcGIS.Mobile.Geometries.GeometryType geometryType = targetLayer.GeometryType;

                    // "area" arms a polygon sketch that completes on double-click; every other
                    // level arms a point sketch that adds a feature as soon as a point is placed.
                    if (SelectedDamageLevel != "area")
                        SetupSketchAction(ESRI.ArcGIS.Mobile.Geometries.GeometryType.Point);
                    else
                        SetupSketchAction(ESRI.ArcGIS.Mobile.Geometries.GeometryType.Polygon);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// IDAChangeTools asks only for Point or Polygon. Each call creates a new empty geometry
        /// and assigns it to the sketch layer, so handlers hooked on an earlier geometry are no
        /// longer reached through that layer.
        /// </summary>
        private void SetupSketchAction(ESRI.ArcGIS.Mobile.Geometries.GeometryType type)
        {
            ESRI.ArcGIS.Mobile.Geometries.Geometry geometry = null;
            switch (type)
            {
                case ESRI.ArcGIS.Mobile.Geometries.GeometryType.Point:
                    geometry = new ESRI.ArcGIS.Mobile.Geometries.Point();
                    break;
                case ESRI.ArcGIS.Mobile.Geometries.GeometryType.Polygon:
                    geometry = new ESRI.ArcGIS.Mobile.Geometries.Polygon();
                    break;
                case ESRI.ArcGIS.Mobile.Geometries.GeometryType.Polyline:
                    geometry = new ESRI.ArcGIS.Mobile.Geometries.Polyline();
                    break;
            }

            // Only SketchGraphicLayer entries are touched. For a polygon or polyline the first
            // sketch layer is wired to CompleteIDAAreaEvent and the method returns; for a point
            // every sketch layer gets the new geometry and the point handler, and _sketchLayer
            // ends up as the last one found.
            foreach (ESRI.ArcGIS.Mobile.WinForms.MapGraphicLayer graphicLayer in _map.MapGraphicLayers)
            {
                if (graphicLayer is ESRI.ArcGIS.Mobile.WinForms.SketchGraphicLayer)
                {
                    _sketchLayer = graphicLayer as ESRI.ArcGIS.Mobile.WinForms.SketchGraphicLayer;
                    _sketchLayer.Geometry = geometry;
                    if ((geometry is ESRI.ArcGIS.Mobile.Geometries.Polygon) || (geometry is ESRI.ArcGIS.Mobile.Geometries.Polyline))
                    {
                        _sketchLayer.Geometry.GeometryChanged += CompleteIDAAreaEvent;
                        return;
                    }
                    _sketchLayer.Geometry.GeometryChanged += Geometry_GeometryChanged;
                }
            }
        }



        /// <summary>
        /// Fires on each change of the sketched point and reads the geometry from _sketchLayer
        /// rather than from the sender.
        /// </summary>
        public void Geometry_GeometryChanged(object sender, ESRI.ArcGIS.Mobile.Geometries.GeometryChangedEventArgs e)
        {
            try
            {
                // Only a change that leaves the geometry valid starts an add, so each valid change
                // produces its own new feature.
                if (_sketchLayer.Geometry.IsValid)
                {
                    InitiateAddIDAFeature(_sketchLayer.Geometry);

                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Central add path for all three types, called from the point handler, from the GPS branch
        /// and from FinishPolygon. A point yields at most one new row; a polygon in area mode
        /// yields one row per feature found inside it. Rows are added to the layer's data table and
        /// the whole table is saved once at the end; any exception is shown through
        /// HandleException.
        /// </summary>
        private void InitiateAddIDAFeature(ESRI.ArcGIS.Mobile.Geometries.Geometry geom)
        {
            _arm360Config = ARM360Configuration.Load("ARM360Configuration.xml");
            parcelInfo selectedParcel;
            int searchTolerance;

            // A missing or non-numeric "Search Tolerance" falls back to 50 here; the same setting
            // is parsed again without a fallback in GetFeatures when a point is queried.
            try
            {
                searchTolerance = int.Parse(ApplicationConfiguration.GetStringProperty("Search Tolerance"));
            }
            catch
            {
                searchTolerance = 50;
            }

            try
            {
                // A layer that cannot be found by its configured name ends the add silently,
                // unlike IDAChangeTools which reports it.
                ESRI.ArcGIS.Mobile.FeatureCaching.FeatureSource featureLayer = (ESRI.ArcGIS.Mobile.FeatureCaching.FeatureSource)ARM360.Core.MapHelpers.GetFeatureLayerFromMap(_mobileCacheList, Configuration.GetStringProperty(SelectedLayerName));
                if (featureLayer == null) return;
                ESRI.ArcGIS.Mobile.FeatureCaching.FeatureDataTable fdt = featureLayer.GetDataTable();
                // The combo box is never shown; it only carries the damage level domain values of
                // the matching layer into ProcessSelectedArea, which copies them into the area
                // dialog. A layer matching none of the three names leaves it empty.
                System.Windows.Forms.ComboBox damageLevelcombobox = new System.Windows.Forms.ComboBox();

                if (featureLayer.Name.Equals(Configuration.GetStringProperty(IDAResidentialLayerName)))
                    ARM360.Core.DomainHelpersClass.LoadDomainValues(damageLevelcombobox, featureLayer, InitialDamageToHousingLayerDetails.DamageLevelFieldName);
                else if (featureLayer.Name.Equals(Configuration.GetStringProperty(IDACommercialLayerName)))
                    ARM360.Core.DomainHelpersClass.LoadDomainValues(damageLevelcombobox, featureLayer, InitialDamageToBusinessLayerDetails.DamageLevelFieldName);
                else if (featureLayer.Name.Equals(Configuration.GetStringProperty(IDAOtherLayerName)))
                    ARM360.Core.DomainHelpersClass.LoadDomainValues(damageLevelcombobox, featureLayer, InitialDamageToOtherLayerDetails.DamageLevelFieldName);

                // The parcel and business layers come from application settings; either may be
                // null when its layer is missing. The business layer is used only for commercial
                // area adds.
                ESRI.ArcGIS.Mobile.FeatureCaching.FeatureSource parcelLayer = (ESRI.ArcGIS.Mobile.FeatureCaching.FeatureSource)ARM360.Core.MapHelpers.GetFeatureLayerFromMap(_mobileCacheList, ApplicationConfiguration.GetStringProperty("Layer of Parcel Address Field"));
                ESRI.ArcGIS.Mobile.FeatureCaching.FeatureSource businessLayer = (ESRI.ArcGIS.Mobile.FeatureCaching.FeatureSource)ARM360.Core.MapHelpers.GetFeatureLayerFromMap(_mobileCacheList, ApplicationConfiguration.GetStringProperty("Layer of Business Address Field"));

                if (SelectedDamageLevel == "area")
                {
                    ProgressForm progress = new ProgressForm(_regionalSetting);
                    Dictionary<int, ESRI.ArcGIS.Mobile.FeatureCaching.FeatureDataRow> ftrList = new Dictionary<int, ESRI.ArcGIS.Mobile.FeatureCaching.FeatureDataRow>();
                    int dictCount = 0;
                    int dictIndex = 0;
                    string mesg;
                    try
                    {
                        // Commercial areas select from the business layer when it exists; every
                        // other case, and commercial with no business layer, selects from the
                        // parcel layer.
                        if (SelectedLayerName.Equals(IDACommercialLayerName) && businessLayer != null)
                        {
                            ftrList = ProcessSelectedArea(businessLayer, geom, damageLevelcombobox);
                        }
                        else
                        {
                            ftrList = ProcessSelectedArea(parcelLayer, geom, damageLevelcombobox);
                        }
                        dictIndex = 0;
                        dictCount = ftrList.Count;
                        // The progress window is shown only for two or more features, so a single
                        // hit adds without a progress window.
                        if(dictCount > 1) progress.Show(this);
                        foreach (KeyValuePair<Int32, ESRI.ArcGIS.Mobile.FeatureCaching.FeatureDataRow> f in ftrList)
                        {
                            dictIndex++;
                            // Parcel details are looked up from each found feature's own geometry
                            // and row, with the residential flag true only when the selected key
                            // is the residential one.
                            selectedParcel = GetBaseInfo.GetParcelInfo(_mobileCacheList, _map, f.Value.Geometry, SelectedLayerName.Equals(IDAResidentialLayerName), searchTolerance, f.Value);
                            if (!selectedParcel.isEmpty)
                            {
                                if(!String.IsNullOrEmpty(selectedParcel.primaryaddress))
                                {
                                    // A found feature whose parcel is flagged primary address, "y"
                                    // or "yes" in any case, is skipped and both counters are
                                    // pulled back so the progress text stays consistent. For
                                    // example with five features where the second is flagged: the
                                    // count drops to 4, the index drops back to 1, and the third
                                    // feature is reported as "Adding 2 of 4".
                                    if (selectedParcel.primaryaddress.ToLower().Equals("y") || selectedParcel.primaryaddress.ToLower().Equals("yes"))
                                    {
                                        dictCount = dictCount - 1;
                                        dictIndex = dictIndex - 1;
                                        continue;
                                    }
                                }
                            }
                            mesg = "Adding " + dictIndex.ToString() + " of " + dictCount.ToString() + " IDA " + SelectedIDAType + " assessment points, please wait...";
                            if(dictCount > 1) progress.Update(0, dictCount, dictIndex, mesg, "Adding IDA assessments");
                            // The row is added to the table before AddIDAFeature fills it, so the
                            // table-wide save at the end includes it.
                            ESRI.ArcGIS.Mobile.FeatureCaching.FeatureDataRow newFeature = fdt.NewRow();
                            fdt.Rows.Add(newFeature);
                            // The addMultiple flag is true, which suppresses the no-property
                            // dialog and the automatic form for every row in an area add.
                            AddIDAFeature(featureLayer, fdt, newFeature, f.Value.Geometry, selectedParcel, null, searchTolerance, true);
                        }
                    }
                    catch(Exception e)
                    {
                        HandleException(e);
                    }
                    finally
                    {
                        // Runs after success, after a caught exception and after an empty or
                        // cancelled selection, so the progress window is always closed; Close is
                        // also called when it was never shown.
                        mesg = "Adding " + dictIndex.ToString() + " of " + dictCount.ToString() + " IDA " + SelectedIDAType + " assessment points, please wait...";
                        if(dictCount > 1) progress.Update(0, dictCount, dictIndex, mesg, "Adding IDA assessments");
                        progress.Close();
                    }
                }
                else
                {
                    // The row is added to the table first so AddIDAFeature can remove it again
                    // when the user declines.
                    ESRI.ArcGIS.Mobile.FeatureCaching.FeatureDataRow newFeature = fdt.NewRow();
                    fdt.Rows.Add(newFeature);
                    newFeature[fdt.GeometryColumnIndex] = geom;
                    // Parcel lookup uses the parcel layer only; the point itself was already
                    // written to the geometry column above.
                    selectedParcel = ProcessSelectedPoint(parcelLayer, geom, fdt, searchTolerance, SelectedLayerName.Equals(IDAResidentialLayerName));
                    AddIDAFeature(featureLayer, fdt, newFeature, geom, selectedParcel, null, searchTolerance, false);
                }

                // Save data
                ARM360.Core.DataHelpersClass.SaveData(fdt);
            }
            catch (Exception e)
            {
                HandleException(e);
            }
        }

        /// <summary>
        /// Fills one new row. The order matters: geometry first, then parcel values and estimated
        /// loss, then metadata, which reads the row's geometry for USNG and location; the form, if
        /// shown, is prefilled from those values. Any exception shows a message box and leaves the
        /// row in the table.
        /// </summary>
        private void AddIDAFeature(ESRI.ArcGIS.Mobile.FeatureCaching.FeatureSource featureLayer, ESRI.ArcGIS.Mobile.FeatureCaching.FeatureDataTable fdt, DataRow newFeature, ESRI.ArcGIS.Mobile.Geometries.Geometry sketchedGeometry, parcelInfo selectedParcel, ESRI.ArcGIS.Mobile.FeatureCaching.FeatureDataRow foundParcelFeature, int searchTolerance, bool addMultiple)
        {
            try
            {
                // A multipoint always goes down the multiple path, which also keeps the dialogs
                // away from each point SetGeometry adds from it.
                if (!addMultiple && sketchedGeometry is ESRI.ArcGIS.Mobile.Geometries.Multipoint) addMultiple = true;

                // A null parcel can come back from ProcessSelectedPoint when the lookup finds
                // nothing. When a parcel feature is supplied its details are read through
                // GetParcelInfoSimple; otherwise an empty parcelInfo takes its place.
                if (selectedParcel == null)
                {
                    if (foundParcelFeature != null)
                    {
                        // For a polygon the lookup uses its label point, so parcel details come
                        // from a point inside the area rather than from the outline.
                        if (sketchedGeometry.GeometryType == ESRI.ArcGIS.Mobile.Geometries.GeometryType.Polygon)
                            selectedParcel = GetBaseInfo.GetParcelInfoSimple(_mobileCacheList, _map,
                                (sketchedGeometry as ESRI.ArcGIS.Mobile.Geometries.Polygon).LabelPointForPolygon(), 
                                featureLayer.Name.Equals(IDAResidentialLayerName), searchTolerance, foundParcelFeature);
                        else
                            selectedParcel = GetBaseInfo.GetParcelInfoSimple(_mobileCacheList, _map, sketchedGeometry,
                                featureLayer.Name.Equals(IDAResidentialLayerName), searchTolerance, foundParcelFeature);
                    }
                    else
                    {
                        // A default parcelInfo lets the code below treat the row as having no
                        // property information.
                        selectedParcel = new parcelInfo();
                    }
                }

                // Get multiplier value
                double multiplier = GetMultiplierValue();

                //----------------------------------------
                // set geometry
                //----------------------------------------
                SetGeometry(featureLayer, fdt, selectedParcel, newFeature, sketchedGeometry, fdt.GeometryColumnIndex, searchTolerance);

                //----------------------------------------
                // parcel data
                //----------------------------------------
                if (!selectedParcel.isEmpty)
                {
                    AddParcelData(selectedParcel, newFeature, multiplier);
                }
                else
                {
                    // Ticking the box in the dialog sets NoMessage, which suppresses this dialog
                    // for the rest of the control's life. Declining removes the row and returns
                    // before metadata is written, so nothing is stored for it.
                    if (!NoMessage && !addMultiple)
                    {
                        NoPropertyInfo failMessage = new NoPropertyInfo();
                        failMessage.ShowDialog(this);
                        NoMessage = failMessage.NoMessage.Checked;
                        if (!failMessage.dlgResult)
                        {
                            fdt.Rows.Remove(newFeature);
                            return;
                        }
                    }
                }

                //----------------------------------------
                // Set MetaData
                //----------------------------------------
                AddMetaData(newFeature);

                // The per-type form opens automatically only for single adds and only when "Auto
                // Show IDA Form" reads yes after trimming and lowering case.
                if (!addMultiple && ApplicationConfiguration.GetStringProperty("Auto Show IDA Form").Trim().ToLower().Equals("yes"))
                {
                    // A form that is cancelled or matches no layer returns false, and the row is
                    // removed before InitiateAddIDAFeature saves the table, so nothing is stored
                    // for it.
                    if (!AddIDAFeatureForm(featureLayer, newFeature)) fdt.Rows.Remove(newFeature);
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
        }

        /// <summary>
        /// Opens the form matching the row's layer, prefilled from the values AddIDAFeature has
        /// just written. Returns true only when the form closes with return_value 1, after the Save
        /// method has written the row back; in every other case, including a layer matching none of
        /// the three names, it returns false.
        /// </summary>
        private bool AddIDAFeatureForm(ESRI.ArcGIS.Mobile.FeatureCaching.FeatureSource featureLayer, DataRow newFeature)
        {
            if (featureLayer.Name.Equals(Configuration.GetStringProperty(IDAResidentialLayerName)))
            {
                IDAResidentialForm idaform;
                // Only "mfb" passes the event type from the login command into the form; "usa" and
                // any other region build the same form without it.
                var regionalSetting = ApplicationConfiguration.GetStringProperty("ARM360 Regional Setting").ToLower();
                switch (regionalSetting)
                {
                    case "usa":
                        idaform = new IDAResidentialForm(_regionalSetting, _allowTakingPhotos);
                        break;
                    case "mfb":
                        idaform = new IDAResidentialForm(event_type, _regionalSetting, _allowTakingPhotos);
                        break;
                    default:
                        idaform = new IDAResidentialForm(_regionalSetting, _allowTakingPhotos);
                        break;
                }
                idaform.Feature = newFeature as ESRI.ArcGIS.Mobile.FeatureCaching.FeatureDataRow;

                idaform.Layer = featureLayer;
                idaform.LoadDomains();
                // Prefill reads each column through the configuration helper and calls ToString on
                // the result, so every field listed here has to resolve to a non-null value.
                idaform.OwnerNameTextBox.Text = _configurationHelper.GetRowValue(newFeature, newFeature.Table.TableName, InitialDamageToHousingLayerDetails.OwnerNameFieldName).ToString();
                idaform.AddressTextBox.Text = _configurationHelper.GetRowValue(newFeature, newFeature.Table.TableName, InitialDamageToHousingLayerDetails.PropAddressFieldName).ToString();
                idaform.DamageLevelComboBox.Text = _configurationHelper.GetRowValue(newFeature, newFeature.Table.TableName, InitialDamageToHousingLayerDetails.DamageLevelFieldName).ToString();
                idaform.StatusComboBox.Text = _configurationHelper.GetRowValue(newFeature, newFeature.Table.TableName, InitialDamageToHousingLayerDetails.StatusFieldName).ToString();
                // A flood depth that reads as "0" leaves the box empty; any other value is shown.
                // Because the Save methods write the depth only when the box is not empty, an
                // untouched zero stays as stored.
                if (!_configurationHelper.GetRowValue(newFeature, newFeature.Table.TableName, InitialDamageToHousingLayerDetails.FloodDepthFieldName).ToString().Equals("0")) idaform.FloodLevelTextBox.Text = (_configurationHelper.GetRowValue(newFeature, newFeature.Table.TableName, InitialDamageToHousingLayerDetails.FloodDepthFieldName)).ToString();
                idaform.CommentsTextBox.Text = _configurationHelper.GetRowValue(newFeature, newFeature.Table.TableName, InitialDamageToHousingLayerDetails.CommentsFieldName).ToString();
                idaform.txtPhotos.Text = _configurationHelper.GetRowValue(newFeature, newFeature.Table.TableName, InitialDamageToHousingLayerDetails.PhotoNamesFieldName).ToString();
                idaform.ShowDialog(this);
                // return_value 1 is the only outcome that saves; the form is disposed on both
                // paths.
                if (idaform.return_value == 1)
                {
                    SaveIDAResidential(idaform, newFeature);
                    idaform.Dispose();
                    return true;
                }
                idaform.Dispose();
            }
            else if (featureLayer.Name.Equals(Configuration.GetStringProperty(IDACommercialLayerName)))
            {
                IDACommercialForm idaform;
                var regionalSetting = ApplicationConfiguration.GetStringProperty("ARM360 Regional Setting").ToLower();
                switch (regionalSetting)
                {
                    case "usa":
                        idaform = new IDACommercialForm(_regionalSetting, _allowTakingPhotos);
                        break;
                    case "mfb":
                        idaform = new IDACommercialForm(event_type, _regionalSetting, _allowTakingPhotos);
                        break;
                    default:
                        idaform = new IDACommercialForm(_regionalSetting, _allowTakingPhotos);
                        break;
                }
                idaform.Feature = newFeature as ESRI.ArcGIS.Mobile.FeatureCaching.FeatureDataRow;

                idaform.Layer = featureLayer;
                idaform.LoadDomains();
                idaform.BusinessNameTextBox.Text = _configurationHelper.GetRowValue(newFeature, newFeature.Table.TableName, InitialDamageToBusinessLayerDetails.BusinessNameFieldName).ToString();
                idaform.AddressTextBox.Text = _configurationHelper.GetRowValue(newFeature, newFeature.Table.TableName, InitialDamageToBusinessLayerDetails.PropAddressFieldName).ToString();
                idaform.DamageLevelComboBox.Text = _configurationHelper.GetRowValue(newFeature, newFeature.Table.TableName, InitialDamageToBusinessLayerDetails.DamageLevelFieldName).ToString();
                idaform.StatusComboBox.Text = _configurationHelper.GetRowValue(newFeature, newFeature.Table.TableName, InitialDamageToBusinessLayerDetails.StatusFieldName).ToString();
                if (!_configurationHelper.GetRowValue(newFeature, newFeature.Table.TableName, InitialDamageToBusinessLayerDetails.FloodDepthFieldName).ToString().Equals("0")) idaform.FloodLevelTextBox.Text = (_configurationHelper.GetRowValue(newFeature, newFeature.Table.TableName, InitialDamageToBusinessLayerDetails.FloodDepthFieldName)).ToString();
                idaform.CommentsTextBox.Text = _configurationHelper.GetRowValue(newFeature, newFeature.Table.TableName, InitialDamageToBusinessLayerDetails.CommentsFieldName).ToString();
                idaform.txtPhotos.Text = _configurationHelper.GetRowValue(newFeature, newFeature.Table.TableName, InitialDamageToBusinessLayerDetails.PhotoNamesFieldName).ToString();
                idaform.ShowDialog(this);
                if (idaform.return_value == 1)
                {
                    SaveIDACommercial(idaform, newFeature);
                    idaform.Dispose();
                    return true;
                }
                idaform.Dispose();
            }
            else if (featureLayer.Name.Equals(Configuration.GetStringProperty(IDAOtherLayerName)))
            {
                IDAOtherForm idaform;
                var regionalSetting = ApplicationConfiguration.GetStringProperty("ARM360 Regional Setting").ToLower();
                switch (regionalSetting)
                {
                    case "usa":
                        idaform = new IDAOtherForm(_regionalSetting, _allowTakingPhotos);
                        break;
                    case "mfb":
                        idaform = new IDAOtherForm(event_type, _regionalSetting, _allowTakingPhotos);
                        break;
                    default:
                        idaform = new IDAOtherForm(_regionalSetting, _allowTakingPhotos);
                        break;
                }
                idaform.Feature = newFeature as ESRI.ArcGIS.Mobile.FeatureCaching.FeatureDataRow;
                idaform.Layer = featureLayer;
                idaform.LoadDomains();
                idaform.StatusComboBox.Text = _configurationHelper.GetRowValue(newFeature, newFeature.Table.TableName, InitialDamageToOtherLayerDetails.StatusFieldName).ToString();
                idaform.AddressTextBox.Text = _configurationHelper.GetRowValue(newFeature, newFeature.Table.TableName, InitialDamageToOtherLayerDetails.PropAddressFieldName).ToString();
                idaform.DamageLevelComboBox.Text = _configurationHelper.GetRowValue(newFeature, newFeature.Table.TableName, InitialDamageToOtherLayerDetails.DamageLevelFieldName).ToString();
                if (!_configurationHelper.GetRowValue(newFeature, newFeature.Table.TableName, InitialDamageToOtherLayerDetails.FloodDepthFieldName).ToString().Equals("0")) idaform.FloodLevelTextBox.Text = (_configurationHelper.GetRowValue(newFeature, newFeature.Table.TableName, InitialDamageToOtherLayerDetails.FloodDepthFieldName)).ToString();
                idaform.CommentsTextBox.Text = _configurationHelper.GetRowValue(newFeature, newFeature.Table.TableName, InitialDamageToOtherLayerDetails.CommentsFieldName).ToString();
                idaform.txtPhotos.Text = _configurationHelper.GetRowValue(newFeature, newFeature.Table.TableName, InitialDamageToOtherLayerDetails.PhotoNamesFieldName).ToString();
                idaform.ShowDialog(this);
                if (idaform.return_value == 1)
                {
                    SaveIDAOther(idaform, newFeature);
                    idaform.Dispose();
                    return true;
                }
                idaform.Dispose();
            }
            return false;
        }

        /// <summary>
        /// Writes the parcel's improved value, owner, address, parcel ID and unit onto the row,
        /// plus the structure type for residential rows and the business name for commercial rows.
        /// Estimated loss is multiplier times improved value; for example a multiplier of 0.25 and
        /// an improved value of 200000 give 50000, and a level with no matching category gives a
        /// multiplier of 0 and a loss of 0.
        /// </summary>
        private void AddParcelData(parcelInfo selectedParcel, DataRow newFeature, double multiplier)
        {
            if (((newFeature as ESRI.ArcGIS.Mobile.FeatureCaching.FeatureDataRow).FeatureSource.Name).Equals(Configuration.GetStringProperty(IDAResidentialLayerName)))
            {
                // The improved value and the loss are written together, so the loss is always
                // derived from the same value stored in the row.
                if (!string.IsNullOrEmpty(selectedParcel.improvedVal.ToString()))
                {
                    _configurationHelper.SetRowValue(ref newFeature, selectedParcel.improvedVal.ToString(), Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToHousingLayerDetails.ImprovedValueFieldName);
                    _configurationHelper.SetRowValue(ref newFeature, multiplier * selectedParcel.improvedVal, Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToHousingLayerDetails.EstimatedLossFieldName);
                }
                // Text fields are written only when the parcel holds a non-null value, so a
                // missing owner or address leaves the column untouched.
                if (selectedParcel.owner1 != null) _configurationHelper.SetRowValue(ref newFeature, selectedParcel.owner1.ToString(), Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToHousingLayerDetails.OwnerNameFieldName);
                if (selectedParcel.address != null) _configurationHelper.SetRowValue(ref newFeature, selectedParcel.address.ToString(), Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToHousingLayerDetails.PropAddressFieldName);
                if (selectedParcel.parcelID != null) _configurationHelper.SetRowValue(ref newFeature, selectedParcel.parcelID.ToString(), Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToHousingLayerDetails.ParcelIDFieldName);
                if (selectedParcel.unit != null) _configurationHelper.SetRowValue(ref newFeature, selectedParcel.unit.ToString(), Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToHousingLayerDetails.LotNumberFieldName);
                // The land use code is stored as the structure type on residential rows only.
                if (selectedParcel.landUseCode != null) _configurationHelper.SetRowValue(ref newFeature, selectedParcel.landUseCode.ToString(), Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToHousingLayerDetails.StructTypeFieldName);
            }
            else if (((newFeature as ESRI.ArcGIS.Mobile.FeatureCaching.FeatureDataRow).FeatureSource.Name).Equals(Configuration.GetStringProperty(IDACommercialLayerName)))
            {
                if (!string.IsNullOrEmpty(selectedParcel.improvedVal.ToString()))
                {
                    _configurationHelper.SetRowValue(ref newFeature, selectedParcel.improvedVal.ToString(), Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToBusinessLayerDetails.ImprovedValueFieldName);
                    _configurationHelper.SetRowValue(ref newFeature, multiplier * selectedParcel.improvedVal, Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToBusinessLayerDetails.EstimatedLossFieldName);
                }
                if (selectedParcel.owner1 != null) _configurationHelper.SetRowValue(ref newFeature, selectedParcel.owner1.ToString(), Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToBusinessLayerDetails.OwnerNameFieldName);
                if (selectedParcel.address != null) _configurationHelper.SetRowValue(ref newFeature, selectedParcel.address.ToString(), Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToBusinessLayerDetails.PropAddressFieldName);
                if (selectedParcel.parcelID != null) _configurationHelper.SetRowValue(ref newFeature, selectedParcel.parcelID.ToString(), Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToBusinessLayerDetails.ParcelIDFieldName);
                if (selectedParcel.unit != null) _configurationHelper.SetRowValue(ref newFeature, selectedParcel.unit.ToString(), Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToBusinessLayerDetails.LotNumberFieldName);
                // The business name is written on commercial rows only; rows on the
                // other-structures layer get no name from the parcel.
                if (selectedParcel.businessName != null) _configurationHelper.SetRowValue(ref newFeature, selectedParcel.businessName.ToString(), Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToBusinessLayerDetails.BusinessNameFieldName);
            }
            else if (((newFeature as ESRI.ArcGIS.Mobile.FeatureCaching.FeatureDataRow).FeatureSource.Name).Equals(Configuration.GetStringProperty(IDAOtherLayerName)))
            {
                if (!string.IsNullOrEmpty(selectedParcel.improvedVal.ToString()))
                {
                    _configurationHelper.SetRowValue(ref newFeature, selectedParcel.improvedVal.ToString(), Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToOtherLayerDetails.ImprovedValueFieldName);
                    _configurationHelper.SetRowValue(ref newFeature, multiplier * selectedParcel.improvedVal, Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToOtherLayerDetails.EstimatedLossFieldName);
                }
                if (selectedParcel.owner1 != null) _configurationHelper.SetRowValue(ref newFeature, selectedParcel.owner1.ToString(), Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToOtherLayerDetails.OwnerNameFieldName);
                if (selectedParcel.address != null) _configurationHelper.SetRowValue(ref newFeature, selectedParcel.address.ToString(), Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToOtherLayerDetails.PropAddressFieldName);
                if (selectedParcel.parcelID != null) _configurationHelper.SetRowValue(ref newFeature, selectedParcel.parcelID.ToString(), Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToOtherLayerDetails.ParcelIDFieldName);
                if (selectedParcel.unit != null) _configurationHelper.SetRowValue(ref newFeature, selectedParcel.unit.ToString(), Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToOtherLayerDetails.LotNumberFieldName);
            }
        }

        /// <summary>
        /// Stamps location and session data on a new row. USNG and state, county, city and zip code
        /// are derived from the row's geometry, so SetGeometry has to run first; the status comes
        /// from "Default Status", the damage level from SelectedDamageLevel, and incident,
        /// assessors and agency from the last login command.
        /// </summary>
        private void AddMetaData(DataRow newFeature)
        {
            ESRI.ArcGIS.Mobile.Geometries.Geometry geom = (newFeature as ESRI.ArcGIS.Mobile.FeatureCaching.FeatureDataRow).Geometry ;
            string usng = GetBaseInfo.getUSNG(_map, geom);
            // A null USNG is stored as an empty string.
            if (usng == null) usng = "";
            string state = "";
            string county = "";
            string city = "";
            string zipCode = "";

            // The four location strings start empty and are filled by reference; any the lookup
            // does not set are stored as empty strings.
            GetBaseInfo.GetLocationInfo(_map, _mobileCacheList, geom, ref state, ref county, ref city, ref zipCode);

            if (((newFeature as ESRI.ArcGIS.Mobile.FeatureCaching.FeatureDataRow).FeatureSource.Name).Equals(Configuration.GetStringProperty(IDAResidentialLayerName)))
            {
                _configurationHelper.SetRowValue(ref newFeature, usng, Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToHousingLayerDetails.USNGFieldName);
                // The state is upper-cased before storing; county, city and zip code are stored as
                // returned.
                _configurationHelper.SetRowValue(ref newFeature, state.ToUpper(), Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToHousingLayerDetails.StateFieldName);
                _configurationHelper.SetRowValue(ref newFeature, city, Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToHousingLayerDetails.CityFieldName);
                _configurationHelper.SetRowValue(ref newFeature, county, Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToHousingLayerDetails.CountyFieldName);
                _configurationHelper.SetRowValue(ref newFeature, zipCode, Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToHousingLayerDetails.ZipCodeFieldName);
                // The configured default status is written on every new row, whatever status it
                // had before.
                _configurationHelper.SetRowValue(ref newFeature, Configuration.GetStringProperty("Default Status"), Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToHousingLayerDetails.StatusFieldName);
                // In area mode this is the value chosen in the area dialog; otherwise it is the
                // category from the clicked item's Tag.
                _configurationHelper.SetRowValue(ref newFeature, SelectedDamageLevel, Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToHousingLayerDetails.DamageLevelFieldName);
                _configurationHelper.SetRowValue(ref newFeature, incident, Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToHousingLayerDetails.IncidentFieldName);
                // The incident number and date are written only when a login command supplied
                // them, so otherwise the columns keep whatever the new row started with.
                if (!String.IsNullOrEmpty(incident_id)) _configurationHelper.SetRowValue(ref newFeature, incident_id, Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToHousingLayerDetails.IncidentNumberFieldName);
                if (!String.IsNullOrEmpty(incident_date)) _configurationHelper.SetRowValue(ref newFeature, incident_date, Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToHousingLayerDetails.IncidentDateFieldName);
                // The survey date is the local time at the moment the metadata is written.
                _configurationHelper.SetRowValue(ref newFeature, DateTime.Now, Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToHousingLayerDetails.SurveyDateFieldName);
                _configurationHelper.SetRowValue(ref newFeature, assessor1, Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToHousingLayerDetails.Assessor1FieldName);
                _configurationHelper.SetRowValue(ref newFeature, assessor2, Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToHousingLayerDetails.Assessor2FieldName);
                _configurationHelper.SetRowValue(ref newFeature, assessor3, Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToHousingLayerDetails.Assessor3FieldName);
                _configurationHelper.SetRowValue(ref newFeature, assessor4, Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToHousingLayerDetails.Assessor4FieldName);

                _configurationHelper.SetRowValue(ref newFeature, agency, Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToHousingLayerDetails.AgencyFieldName);
            }
            else if (((newFeature as ESRI.ArcGIS.Mobile.FeatureCaching.FeatureDataRow).FeatureSource.Name).Equals(Configuration.GetStringProperty(IDACommercialLayerName)))
            {
                _configurationHelper.SetRowValue(ref newFeature, usng, Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToBusinessLayerDetails.USNGFieldName);
                _configurationHelper.SetRowValue(ref newFeature, state.ToUpper(), Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToBusinessLayerDetails.StateFieldName);
                _configurationHelper.SetRowValue(ref newFeature, city, Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToBusinessLayerDetails.CityFieldName);
                _configurationHelper.SetRowValue(ref newFeature, county, Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToBusinessLayerDetails.CountyFieldName);
                _configurationHelper.SetRowValue(ref newFeature, zipCode, Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToBusinessLayerDetails.ZipCodeFieldName);
                _configurationHelper.SetRowValue(ref newFeature, Configuration.GetStringProperty("Default Status"), Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToBusinessLayerDetails.StatusFieldName);
                _configurationHelper.SetRowValue(ref newFeature, SelectedDamageLevel, Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToBusinessLayerDetails.DamageLevelFieldName);
                _configurationHelper.SetRowValue(ref newFeature, incident, Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToBusinessLayerDetails.IncidentFieldName);
                if (!String.IsNullOrEmpty(incident_id)) _configurationHelper.SetRowValue(ref newFeature, incident_id, Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToBusinessLayerDetails.IncidentNumberFieldName);
                if (!String.IsNullOrEmpty(incident_date)) _configurationHelper.SetRowValue(ref newFeature, incident_date, Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToBusinessLayerDetails.IncidentDateFieldName);
                _configurationHelper.SetRowValue(ref newFeature, DateTime.Now, Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToBusinessLayerDetails.SurveyDateFieldName);
                _configurationHelper.SetRowValue(ref newFeature, assessor1, Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToBusinessLayerDetails.Assessor1FieldName);
                _configurationHelper.SetRowValue(ref newFeature, assessor2, Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToBusinessLayerDetails.Assessor2FieldName);
                _configurationHelper.SetRowValue(ref newFeature, assessor3, Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToBusinessLayerDetails.Assessor3FieldName);
                _configurationHelper.SetRowValue(ref newFeature, assessor4, Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToBusinessLayerDetails.Assessor4FieldName);

                _configurationHelper.SetRowValue(ref newFeature, agency, Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToBusinessLayerDetails.AgencyFieldName);
            }
            else if (((newFeature as ESRI.ArcGIS.Mobile.FeatureCaching.FeatureDataRow).FeatureSource.Name).Equals(Configuration.GetStringProperty(IDAOtherLayerName)))
            {
                _configurationHelper.SetRowValue(ref newFeature, usng, Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToOtherLayerDetails.USNGFieldName);
                _configurationHelper.SetRowValue(ref newFeature, state.ToUpper(), Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToOtherLayerDetails.StateFieldName);
                _configurationHelper.SetRowValue(ref newFeature, city, Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToOtherLayerDetails.CityFieldName);
                _configurationHelper.SetRowValue(ref newFeature, county, Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToOtherLayerDetails.CountyFieldName);
                _configurationHelper.SetRowValue(ref newFeature, zipCode, Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToOtherLayerDetails.ZipCodeFieldName);
                _configurationHelper.SetRowValue(ref newFeature, Configuration.GetStringProperty("Default Status"), Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToOtherLayerDetails.StatusFieldName);
                _configurationHelper.SetRowValue(ref newFeature, SelectedDamageLevel, Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToOtherLayerDetails.DamageLevelFieldName);
                _configurationHelper.SetRowValue(ref newFeature, incident, Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToOtherLayerDetails.IncidentFieldName);
                if (!String.IsNullOrEmpty(incident_id)) _configurationHelper.SetRowValue(ref newFeature, incident_id, Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToOtherLayerDetails.IncidentNumberFieldName);
                if (!String.IsNullOrEmpty(incident_date)) _configurationHelper.SetRowValue(ref newFeature, incident_date, Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToOtherLayerDetails.IncidentDateFieldName);
                _configurationHelper.SetRowValue(ref newFeature, DateTime.Now, Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToOtherLayerDetails.SurveyDateFieldName);
                _configurationHelper.SetRowValue(ref newFeature, assessor1, Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToOtherLayerDetails.Assessor1FieldName);
                _configurationHelper.SetRowValue(ref newFeature, assessor2, Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToOtherLayerDetails.Assessor2FieldName);
                _configurationHelper.SetRowValue(ref newFeature, assessor3, Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToOtherLayerDetails.Assessor3FieldName);
                _configurationHelper.SetRowValue(ref newFeature, assessor4, Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToOtherLayerDetails.Assessor4FieldName);

                _configurationHelper.SetRowValue(ref newFeature, agency, Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToOtherLayerDetails.AgencyFieldName);
            }
        }

        /// <summary>
        /// Returns the value of the first multiplier whose category equals SelectedDamageLevel
        /// exactly and case-sensitively, or 0 when none matches. For example with categories
        /// Destroyed at 1.0 and Major at 0.5, a level of "Major" gives 0.5, while "area" or "major"
        /// give 0.
        /// </summary>
        private double GetMultiplierValue()
        {
            for (int i = 0; i < _arm360Config.GeneralARM360Config.IDAMultipliers.Length; i++)
            {
                if (_arm360Config.GeneralARM360Config.IDAMultipliers[i].Category.Equals(SelectedDamageLevel))
                {
                    return _arm360Config.GeneralARM360Config.IDAMultipliers[i].Value;
                }
            }
            return 0;
        }

        /// <summary>
        /// Puts a point into the geometry column whatever was sketched. A point is stored as is and
        /// a polygon is reduced to its label point; any other type not listed leaves the column as
        /// the caller set it.
        /// </summary>
        private void SetGeometry(ESRI.ArcGIS.Mobile.FeatureCaching.FeatureSource featureLayer, ESRI.ArcGIS.Mobile.FeatureCaching.FeatureDataTable fdt, parcelInfo selectedParcel, DataRow newFeature, ESRI.ArcGIS.Mobile.Geometries.Geometry sketchedGeometry, int geometryIndex, int searchTolerance)
        {
            // if the geometry comes as point -> take the point as it is
            if (sketchedGeometry is ESRI.ArcGIS.Mobile.Geometries.Point)
            {
                newFeature[geometryIndex] = sketchedGeometry;
            }
            else if (sketchedGeometry is ESRI.ArcGIS.Mobile.Geometries.Polygon)
            {
                newFeature[geometryIndex] = (sketchedGeometry as ESRI.ArcGIS.Mobile.Geometries.Polygon).LabelPointForPolygon();
            }
            else if (sketchedGeometry is ESRI.ArcGIS.Mobile.Geometries.Multipoint)
            {
                // Each coordinate of a multipoint becomes its own point, and only points inside
                // the last drawn area buffered by the search tolerance are handled, each by a
                // further AddIDAFeature call on the same row with addMultiple set.
                foreach (ESRI.ArcGIS.Mobile.Geometries.Coordinate coord in sketchedGeometry.CurrentPart)
                {
                    ESRI.ArcGIS.Mobile.Geometries.Point pnt = new ESRI.ArcGIS.Mobile.Geometries.Point(coord);
                    if (pnt.Intersects(sketchGeometry.BufferGeometry(searchTolerance))) AddIDAFeature(featureLayer, fdt, newFeature, pnt, selectedParcel, null, searchTolerance, true);
                }
            }
        }

        /// <summary>
        /// Collects the features of the given layer inside the area and asks the user for one
        /// damage level for all of them. An empty dictionary means stop: the setting is blank,
        /// nothing was found, over 1000 were found, or the dialog was cancelled. On success
        /// SelectedDamageLevel is replaced by the chosen value.
        /// </summary>
        private Dictionary<Int32, ESRI.ArcGIS.Mobile.FeatureCaching.FeatureDataRow> ProcessSelectedArea(ESRI.ArcGIS.Mobile.FeatureCaching.FeatureSource parcelLayer, ESRI.ArcGIS.Mobile.Geometries.Geometry geom, System.Windows.Forms.ComboBox damageLevelCombobox)
        {
            Dictionary<Int32, ESRI.ArcGIS.Mobile.FeatureCaching.FeatureDataRow> ftrList = new Dictionary<Int32, ESRI.ArcGIS.Mobile.FeatureCaching.FeatureDataRow>();
            // The area path is enabled only when "Layer of Parcel Address Field" is set, even when
            // the business layer is the one being searched.
            if (ApplicationConfiguration.GetStringProperty("Layer of Parcel Address Field").Trim().ToLower() == "")
                return ftrList;
            // GetFeatures returns nothing for an area that is not fully within the layer's full
            // extent, which leads to the "No features found" message below.
            ftrList = GetFeatures(parcelLayer, geom);
            if (ftrList.Count == 0)
            {
                MessageBox.Show(string.Format("No features found from the {0} in the selected area.", parcelLayer.Name));
                return ftrList;
            }

            List<ARM360.Core.ComboBoxItemClass> cmbboxList = new List<ARM360.Core.ComboBoxItemClass>();
            for (int i = 0; i < damageLevelCombobox.Items.Count; i++)
            {
                // Items are copied as ComboBoxItemClass; the dialog's level list is built from
                // this list.
                cmbboxList.Add(damageLevelCombobox.Items[i] as ARM360.Core.ComboBoxItemClass);
            }
            // The limit is strict: 1000 features proceed and 1001 are refused with a message and
            // an empty result.
            if (ftrList.Count > 1000)
            {
                MessageBox.Show("You have selected over 1000 addresses.  Please select a smaller area to continue.", "Select a smaller area", MessageBoxButtons.OK);
                ftrList.Clear();
                return ftrList;
            }
            // The dialog receives the domain values, the number of features found and the IDA
            // type, and reports through _continue whether to go on.
            DamageAreaForm dlg = new DamageAreaForm(cmbboxList, ftrList.Count, SelectedIDAType, _regionalSetting);
            dlg.ShowDialog();
            if (!dlg._continue)
            {
                ftrList.Clear();
                return ftrList;
            }
            // Lets the closed dialog's area repaint before the long add loop starts.
            System.Windows.Forms.Application.DoEvents();
            Refresh();
            ARM360.Core.ComboBoxItemClass selectedValueObject = (dlg.LevelComboBox.SelectedItem as ARM360.Core.ComboBoxItemClass);
            // The chosen item's Value becomes the level written to every row and used for the
            // multiplier, so it needs to equal a multiplier category for the loss to be non-zero.
            SelectedDamageLevel = selectedValueObject.Value;
            return ftrList;
        }

        /// <summary>
        /// Finds the parcel under a sketched or GPS point. A null parcel layer or no feature within
        /// the tolerance gives a default parcelInfo; exactly one feature gives that parcel's
        /// details; more than one gives details looked up from the point alone, which may be null.
        /// </summary>
        private parcelInfo ProcessSelectedPoint(ESRI.ArcGIS.Mobile.FeatureCaching.FeatureSource parcelLayer, ESRI.ArcGIS.Mobile.Geometries.Geometry geom, ESRI.ArcGIS.Mobile.FeatureCaching.FeatureDataTable ftrDataTable, int searchTolerance, bool isResidential)
        {
            Dictionary<Int32, ESRI.ArcGIS.Mobile.FeatureCaching.FeatureDataRow> ftrList = new Dictionary<Int32, ESRI.ArcGIS.Mobile.FeatureCaching.FeatureDataRow>();
            parcelInfo selectedParcel = new parcelInfo();
            if (parcelLayer == null) return selectedParcel;
            ftrList = GetFeatures(parcelLayer, geom);
            if (ftrList.Count > 1) // allow creation of asset with no property info and save address as ""
            {
                // With several parcels near the point no single feature is passed, so the lookup
                // works from the point alone.
                selectedParcel = GetBaseInfo.GetParcelInfo(_mobileCacheList, _map, geom, isResidential, searchTolerance, null);
                if (selectedParcel != null)
                {
                    ftrList.Clear();
                    ESRI.ArcGIS.Mobile.FeatureCaching.FeatureDataRow tmpFeatureDataRow = ftrDataTable.NewRow();
                    tmpFeatureDataRow.Geometry = geom;
                    ftrList.Add(-1, tmpFeatureDataRow);
                }
                else
                {
                    ftrList.Clear();
                }
            }
            else if (ftrList.Count == 1)
            {
                // The single match is pulled out of the dictionary and passed so its details are
                // used directly.
                ESRI.ArcGIS.Mobile.FeatureCaching.FeatureDataRow[] ftrs = new ESRI.ArcGIS.Mobile.FeatureCaching.FeatureDataRow[1];
                ftrList.Values.CopyTo(ftrs, 0);
                selectedParcel = GetBaseInfo.GetParcelInfo(_mobileCacheList, _map, geom, isResidential, searchTolerance, ftrs[0]);
            }
            return selectedParcel;
        }

        /// <summary>
        /// Writes the commercial form back onto the row and saves just that row. The improved value
        /// is read before any change, and the loss is recomputed from the damage level shown in the
        /// form, so a level changed in the form changes the loss.
        /// </summary>
        private void SaveIDACommercial(IDACommercialForm idaform, DataRow dr)
        {
            string status = "";
            string abbrev = "";
            double multiplier = 0;
            string improvedValue = _configurationHelper.GetRowValue(dr, dr.Table.TableName, InitialDamageToBusinessLayerDetails.ImprovedValueFieldName).ToString();

            // Category match is exact and case-sensitive against the form text; no match leaves
            // the multiplier at 0.
            for (int i = 0; i < _arm360Config.GeneralARM360Config.IDAMultipliers.Length; i++)
            {
                if (_arm360Config.GeneralARM360Config.IDAMultipliers[i].Category.Equals(idaform.DamageLevelComboBox.Text))
                {
                    multiplier = _arm360Config.GeneralARM360Config.IDAMultipliers[i].Value;
                    break;
                }
            }

            // SelectedDomainValues fills status and abbrev for the combo box given; the same two
            // variables are reused for each coded field, so each write uses the values from the
            // call just before it.
            ARM360.Core.DomainHelpersClass.SelectedDomainValues(idaform.StatusComboBox, ref status, ref abbrev);
            // Coded fields such as status store the code in abbrev, and only when the box has
            // text, so clearing the box keeps the old value.
            if (idaform.StatusComboBox.Text != "") _configurationHelper.SetRowValue(ref dr, abbrev, Configuration.GetStringProperty(SelectedLayerName), InitialDamageToBusinessLayerDetails.StatusFieldName);
            _configurationHelper.SetRowValue(ref dr, idaform.BusinessNameTextBox.Text, dr.Table.TableName, InitialDamageToBusinessLayerDetails.BusinessNameFieldName);
            _configurationHelper.SetRowValue(ref dr, idaform.AddressTextBox.Text, dr.Table.TableName, InitialDamageToBusinessLayerDetails.PropAddressFieldName);
            ARM360.Core.DomainHelpersClass.SelectedDomainValues(idaform.DamageLevelComboBox, ref status, ref abbrev);
            // The damage level is stored as its display text, the same string the multiplier
            // lookup and the form prefill compare against.
            if (idaform.DamageLevelComboBox.Text != "") _configurationHelper.SetRowValue(ref dr, idaform.DamageLevelComboBox.Text, dr.Table.TableName, InitialDamageToBusinessLayerDetails.DamageLevelFieldName);
            ARM360.Core.DomainHelpersClass.SelectedDomainValues(idaform.FloodDamageComboBox, ref status, ref abbrev);
            if (idaform.FloodDamageComboBox.Text != "") _configurationHelper.SetRowValue(ref dr, abbrev, Configuration.GetStringProperty(SelectedLayerName), InitialDamageToBusinessLayerDetails.FloodDescriptionFieldName);
            // An empty flood depth box leaves the stored depth unchanged.
            if (idaform.FloodLevelTextBox.Text != "") _configurationHelper.SetRowValue(ref dr, idaform.FloodLevelTextBox.Text, dr.Table.TableName, InitialDamageToBusinessLayerDetails.FloodDepthFieldName);

            var regionalSetting = ApplicationConfiguration.GetStringProperty("ARM360 Regional Setting").ToLower();
            switch (regionalSetting)
            {
                case "mfb":
                    if (idaform.eventTypeFieldName != null)
                    {
                        ARM360.Core.DomainHelpersClass.SelectedDomainValues(idaform.eventTypeDescriptionComboBox, ref status, ref abbrev);
                        if (idaform.eventTypeDescriptionComboBox.Text != "") _configurationHelper.SetRowValue(ref dr, abbrev, Configuration.GetStringProperty(SelectedLayerName), idaform.eventTypeFieldName);
                    }
                    break;
            }
            // Comments and photo names are always overwritten, so clearing them in the form clears
            // them on the row.
            _configurationHelper.SetRowValue(ref dr, idaform.CommentsTextBox.Text, dr.Table.TableName, InitialDamageToBusinessLayerDetails.CommentsFieldName);
            _configurationHelper.SetRowValue(ref dr, idaform.txtPhotos.Text, dr.Table.TableName, InitialDamageToBusinessLayerDetails.PhotoNamesFieldName);
            if (!String.IsNullOrEmpty(improvedValue)) _configurationHelper.SetRowValue(ref dr, multiplier * Convert.ToDouble(improvedValue), dr.Table.TableName, InitialDamageToBusinessLayerDetails.EstimatedLossFieldName);
            ARM360.Core.DataHelpersClass.SaveData(dr as ESRI.ArcGIS.Mobile.FeatureCaching.FeatureDataRow);
        }

        /// <summary>
        /// Same flow as SaveIDACommercial for the residential layer, except that the improved value
        /// is also written back unchanged before the loss is recomputed.
        /// </summary>
        private void SaveIDAResidential(IDAResidentialForm idaform, DataRow dr)
        {
            string status = "";
            string abbrev = "";
            string improvedValue = "";
            double multiplier = 0;
            improvedValue = _configurationHelper.GetRowValue(dr, Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToHousingLayerDetails.ImprovedValueFieldName).ToString();
            for (int i = 0; i < _arm360Config.GeneralARM360Config.IDAMultipliers.Length; i++)
            {
                if (_arm360Config.GeneralARM360Config.IDAMultipliers[i].Category.Equals(idaform.DamageLevelComboBox.Text))
                {
                    multiplier = _arm360Config.GeneralARM360Config.IDAMultipliers[i].Value;
                    break;
                }
            }
            ARM360.Core.DomainHelpersClass.SelectedDomainValues(idaform.StatusComboBox, ref status, ref abbrev);
            if (idaform.StatusComboBox.Text != "") _configurationHelper.SetRowValue(ref dr, abbrev, Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToHousingLayerDetails.StatusFieldName);
            _configurationHelper.SetRowValue(ref dr, idaform.OwnerNameTextBox.Text, Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToHousingLayerDetails.OwnerNameFieldName);
            _configurationHelper.SetRowValue(ref dr, idaform.AddressTextBox.Text, Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToHousingLayerDetails.PropAddressFieldName);

            ARM360.Core.DomainHelpersClass.SelectedDomainValues(idaform.DamageLevelComboBox, ref status, ref abbrev);
            if (idaform.DamageLevelComboBox.Text != "") _configurationHelper.SetRowValue(ref dr, idaform.DamageLevelComboBox.Text, Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToHousingLayerDetails.DamageLevelFieldName);
            ARM360.Core.DomainHelpersClass.SelectedDomainValues(idaform.FloodDamageComboBox, ref status, ref abbrev);
            if (idaform.FloodDamageComboBox.Text != "") _configurationHelper.SetRowValue(ref dr, abbrev, Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToHousingLayerDetails.FloodDescriptionFieldName);
            if (idaform.FloodLevelTextBox.Text != "") _configurationHelper.SetRowValue(ref dr, idaform.FloodLevelTextBox.Text, Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToHousingLayerDetails.FloodDepthFieldName);
            var regionalSetting = ApplicationConfiguration.GetStringProperty("ARM360 Regional Setting").ToLower();
            switch (regionalSetting)
            {
                case "mfb":
                    if (idaform.eventTypeFieldName != null)
                    {
                        ARM360.Core.DomainHelpersClass.SelectedDomainValues(idaform.eventTypeDescriptionComboBox, ref status, ref abbrev);
                        if (idaform.eventTypeDescriptionComboBox.Text != "") _configurationHelper.SetRowValue(ref dr, abbrev, Configuration.GetStringProperty(IDAResidentialLayerName), idaform.eventTypeFieldName);
                    }
                    break;
            }
            _configurationHelper.SetRowValue(ref dr, idaform.CommentsTextBox.Text, Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToHousingLayerDetails.CommentsFieldName);
            _configurationHelper.SetRowValue(ref dr, idaform.txtPhotos.Text, Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToHousingLayerDetails.PhotoNamesFieldName);
            _configurationHelper.SetRowValue(ref dr, improvedValue, Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToHousingLayerDetails.ImprovedValueFieldName);
            if (!String.IsNullOrEmpty(improvedValue)) _configurationHelper.SetRowValue(ref dr, multiplier * Convert.ToDouble(improvedValue), Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToHousingLayerDetails.EstimatedLossFieldName);
            ARM360.Core.DataHelpersClass.SaveData(dr as ESRI.ArcGIS.Mobile.FeatureCaching.FeatureDataRow);
        }

        /// <summary>
        /// Same flow as the other Save methods for the other-structures layer; the structure name
        /// goes into the business name column and the use type is stored as its code.
        /// </summary>
        private void SaveIDAOther(IDAOtherForm idaform, DataRow dr)
        {
            string status = "";
            string abbrev = "";
            double multiplier = 0;
            string improvedValue = _configurationHelper.GetRowValue(dr, dr.Table.TableName, InitialDamageToOtherLayerDetails.ImprovedValueFieldName).ToString();
            for (int i = 0; i < _arm360Config.GeneralARM360Config.IDAMultipliers.Length; i++)
            {
                if (_arm360Config.GeneralARM360Config.IDAMultipliers[i].Category.Equals(idaform.DamageLevelComboBox.Text))
                {
                    multiplier = _arm360Config.GeneralARM360Config.IDAMultipliers[i].Value;
                    break;
                }
            }

            ARM360.Core.DomainHelpersClass.SelectedDomainValues(idaform.StatusComboBox, ref status, ref abbrev);
            if (idaform.StatusComboBox.Text != "") _configurationHelper.SetRowValue(ref dr, abbrev, Configuration.GetStringProperty(IDAOtherLayerName), InitialDamageToOtherLayerDetails.StatusFieldName);
            _configurationHelper.SetRowValue(ref dr, idaform.StructureNameTextBox.Text, Configuration.GetStringProperty(IDAOtherLayerName), InitialDamageToOtherLayerDetails.BusinessNameFieldName);
            _configurationHelper.SetRowValue(ref dr, idaform.AddressTextBox.Text, Configuration.GetStringProperty(IDAOtherLayerName), InitialDamageToOtherLayerDetails.PropAddressFieldName);
            ARM360.Core.DomainHelpersClass.SelectedDomainValues(idaform.UseTypeComboBox, ref status, ref abbrev);
            if (idaform.UseTypeComboBox.Text != "") _configurationHelper.SetRowValue(ref dr, abbrev, Configuration.GetStringProperty(IDAOtherLayerName), InitialDamageToOtherLayerDetails.UseTypeFieldName);
            ARM360.Core.DomainHelpersClass.SelectedDomainValues(idaform.DamageLevelComboBox, ref status, ref abbrev);
            if (idaform.DamageLevelComboBox.Text != "") _configurationHelper.SetRowValue(ref dr, idaform.DamageLevelComboBox.Text, Configuration.GetStringProperty(IDAOtherLayerName), InitialDamageToOtherLayerDetails.DamageLevelFieldName);
            ARM360.Core.DomainHelpersClass.SelectedDomainValues(idaform.FloodDamageComboBox, ref status, ref abbrev);
            if (idaform.FloodDamageComboBox.Text != "") _configurationHelper.SetRowValue(ref dr, abbrev, Configuration.GetStringProperty(IDAOtherLayerName), InitialDamageToOtherLayerDetails.FloodDescriptionFieldName);
            if (idaform.FloodLevelTextBox.Text != "") _configurationHelper.SetRowValue(ref dr, idaform.FloodLevelTextBox.Text, Configuration.GetStringProperty(IDAOtherLayerName), InitialDamageToOtherLayerDetails.FloodDepthFieldName);
            var regionalSetting = ApplicationConfiguration.GetStringProperty("ARM360 Regional Setting").ToLower();
            switch (regionalSetting)
            {
                case "mfb":
                    if (idaform.eventTypeFieldName != null)
                    {
                        ARM360.Core.DomainHelpersClass.SelectedDomainValues(idaform.eventTypeDescriptionComboBox, ref status, ref abbrev);
                        if (idaform.eventTypeDescriptionComboBox.Text != "") _configurationHelper.SetRowValue(ref dr, abbrev, Configuration.GetStringProperty(IDAOtherLayerName), idaform.eventTypeFieldName);
                    }
                    break;
            }
            _configurationHelper.SetRowValue(ref dr, idaform.CommentsTextBox.Text, Configuration.GetStringProperty(IDAOtherLayerName), InitialDamageToOtherLayerDetails.CommentsFieldName);
            _configurationHelper.SetRowValue(ref dr, idaform.txtPhotos.Text, Configuration.GetStringProperty(IDAOtherLayerName), InitialDamageToOtherLayerDetails.PhotoNamesFieldName);
            _configurationHelper.SetRowValue(ref dr, improvedValue, Configuration.GetStringProperty(IDAOtherLayerName), InitialDamageToOtherLayerDetails.ImprovedValueFieldName);
            if (!String.IsNullOrEmpty(improvedValue)) _configurationHelper.SetRowValue(ref dr, multiplier * Convert.ToDouble(improvedValue), Configuration.GetStringProperty(IDAOtherLayerName), InitialDamageToOtherLayerDetails.EstimatedLossFieldName);
            ARM360.Core.DataHelpersClass.SaveData(dr as ESRI.ArcGIS.Mobile.FeatureCaching.FeatureDataRow);
        }

        /// <summary>
        /// Opens the residential form on an existing row and saves it through SaveIDAResidential
        /// when the user confirms; failures while filling or saving are shown, and the form is
        /// disposed afterwards either way.
        /// </summary>
        private void EditIDAResidential(DataRow ftrDataRow)
        {
            IDAResidentialForm idaform;
            var regionalSetting = ApplicationConfiguration.GetStringProperty("ARM360 Regional Setting").ToLower();
            switch (regionalSetting)
            {
                case "usa":
                    idaform = new IDAResidentialForm(_regionalSetting, _allowTakingPhotos);
                    break;
                case "mfb":
                    idaform = new IDAResidentialForm(event_type, _regionalSetting, _allowTakingPhotos);
                    break;
                default:
                    idaform = new IDAResidentialForm(_regionalSetting, _allowTakingPhotos);
                    break;
            }
            idaform.Feature = ftrDataRow as ESRI.ArcGIS.Mobile.FeatureCaching.FeatureDataRow;
            // The layer comes from the row itself rather than from a name lookup, so the form's
            // domains match the row being edited.
            idaform.Layer = (ftrDataRow as ESRI.ArcGIS.Mobile.FeatureCaching.FeatureDataRow).FeatureSource;
            idaform.LoadDomains();
            try
            {
                // Coded fields are shown through SetDomainValue, which selects the entry for the
                // stored value, while plain text fields are assigned directly.
                ARM360.Core.DomainHelpersClass.SetDomainValue(idaform.StatusComboBox, _configurationHelper.GetRowValue(ftrDataRow, Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToHousingLayerDetails.StatusFieldName).ToString());
                ARM360.Core.DomainHelpersClass.SetDomainValue(idaform.FloodDamageComboBox, _configurationHelper.GetRowValue(ftrDataRow, Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToHousingLayerDetails.FloodDescriptionFieldName).ToString());
                var regionalSetting1 = ApplicationConfiguration.GetStringProperty("ARM360 Regional Setting").ToLower();
                switch (regionalSetting1)
                {
                    case "mfb":
                        if (idaform.eventTypeFieldName != null)
                            ARM360.Core.DomainHelpersClass.SetDomainValue(idaform.eventTypeDescriptionComboBox, _configurationHelper.GetRowValue(ftrDataRow, Configuration.GetStringProperty(IDAResidentialLayerName), idaform.eventTypeFieldName).ToString());
                        break;
                }
                idaform.OwnerNameTextBox.Text = _configurationHelper.GetRowValue(ftrDataRow, Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToHousingLayerDetails.OwnerNameFieldName).ToString();
                idaform.AddressTextBox.Text = _configurationHelper.GetRowValue(ftrDataRow, Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToHousingLayerDetails.PropAddressFieldName).ToString();
                // The damage level is set as text, matching how the Save methods store it.
                idaform.DamageLevelComboBox.Text = _configurationHelper.GetRowValue(ftrDataRow, Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToHousingLayerDetails.DamageLevelFieldName).ToString();
                if (!ftrDataRow[InitialDamageToHousingLayerDetails.FloodDepthFieldName].Equals(0)) idaform.FloodLevelTextBox.Text = (_configurationHelper.GetRowValue(ftrDataRow, Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToHousingLayerDetails.FloodDepthFieldName)).ToString();
                idaform.CommentsTextBox.Text = _configurationHelper.GetRowValue(ftrDataRow, Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToHousingLayerDetails.CommentsFieldName).ToString();
                idaform.txtPhotos.Text = _configurationHelper.GetRowValue(ftrDataRow, Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToHousingLayerDetails.PhotoNamesFieldName).ToString();
                idaform.ShowDialog(this);
                // Only return_value 1 saves; any other close leaves the row as it was.
                if (idaform.return_value == 1)
                {
                    SaveIDAResidential(idaform, ftrDataRow);
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
            idaform.Dispose();
        }

        /// <summary>
        /// Same flow as EditIDAResidential for commercial rows, saving through SaveIDACommercial.
        /// </summary>
        private void EditIDACommercial(DataRow dr)
        {
            IDACommercialForm idaform;
            var regionalSetting = ApplicationConfiguration.GetStringProperty("ARM360 Regional Setting").ToLower();
            switch (regionalSetting)
            {
                case "usa":
                    idaform = new IDACommercialForm(_regionalSetting, _allowTakingPhotos);
                    break;
                case "mfb":
                    idaform = new IDACommercialForm(event_type, _regionalSetting, _allowTakingPhotos);
                    break;
                default:
                    idaform = new IDACommercialForm(_regionalSetting, _allowTakingPhotos);
                    break;
            }
            idaform.Feature = dr as ESRI.ArcGIS.Mobile.FeatureCaching.FeatureDataRow;
            idaform.Layer = (dr as ESRI.ArcGIS.Mobile.FeatureCaching.FeatureDataRow).FeatureSource;
            idaform.LoadDomains();
            var ftrDataRow = dr as ESRI.ArcGIS.Mobile.FeatureCaching.FeatureDataRow;
            try
            {
                ARM360.Core.DomainHelpersClass.SetDomainValue(idaform.StatusComboBox, _configurationHelper.GetRowValue(ftrDataRow, Configuration.GetStringProperty(IDACommercialLayerName), InitialDamageToBusinessLayerDetails.StatusFieldName).ToString());
                ARM360.Core.DomainHelpersClass.SetDomainValue(idaform.FloodDamageComboBox, _configurationHelper.GetRowValue(ftrDataRow, Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToHousingLayerDetails.FloodDescriptionFieldName).ToString());
                var regionalSetting2 = ApplicationConfiguration.GetStringProperty("ARM360 Regional Setting").ToLower();
                switch (regionalSetting2)
                {
                    case "mfb":
                        if (idaform.eventTypeFieldName != null)
                            ARM360.Core.DomainHelpersClass.SetDomainValue(idaform.eventTypeDescriptionComboBox, _configurationHelper.GetRowValue(ftrDataRow, Configuration.GetStringProperty(IDAResidentialLayerName), idaform.eventTypeFieldName).ToString());
                        break;
                }
                idaform.BusinessNameTextBox.Text = _configurationHelper.GetRowValue(ftrDataRow, Configuration.GetStringProperty(IDACommercialLayerName), InitialDamageToBusinessLayerDetails.BusinessNameFieldName).ToString();
                idaform.AddressTextBox.Text = _configurationHelper.GetRowValue(ftrDataRow, Configuration.GetStringProperty(IDACommercialLayerName), InitialDamageToBusinessLayerDetails.PropAddressFieldName).ToString();
                idaform.DamageLevelComboBox.Text = _configurationHelper.GetRowValue(ftrDataRow, Configuration.GetStringProperty(IDACommercialLayerName), InitialDamageToBusinessLayerDetails.DamageLevelFieldName).ToString();
                if (!ftrDataRow[InitialDamageToBusinessLayerDetails.FloodDepthFieldName].Equals(0)) idaform.FloodLevelTextBox.Text = (_configurationHelper.GetRowValue(ftrDataRow, Configuration.GetStringProperty(IDACommercialLayerName), InitialDamageToBusinessLayerDetails.FloodDepthFieldName)).ToString();
                idaform.CommentsTextBox.Text = _configurationHelper.GetRowValue(ftrDataRow, Configuration.GetStringProperty(IDACommercialLayerName), InitialDamageToBusinessLayerDetails.CommentsFieldName).ToString();
                idaform.txtPhotos.Text = _configurationHelper.GetRowValue(ftrDataRow, Configuration.GetStringProperty(IDACommercialLayerName), InitialDamageToBusinessLayerDetails.PhotoNamesFieldName).ToString();
                idaform.ShowDialog(this);
                if (idaform.return_value == 1)
                {
                    SaveIDACommercial(idaform, dr);
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
            idaform.Dispose();
        }

        /// <summary>
        /// Same flow for other-structures rows; the use type and damage level are read with the
        /// row's own source name and selected through SetDomainValue.
        /// </summary>
        private void EditIDAOther(DataRow dr)
        {
            ESRI.ArcGIS.Mobile.FeatureCaching.FeatureDataRow ftrDataRow = dr as ESRI.ArcGIS.Mobile.FeatureCaching.FeatureDataRow;
            IDAOtherForm idaform;
            var regionalSetting = ApplicationConfiguration.GetStringProperty("ARM360 Regional Setting").ToLower();
            switch (regionalSetting)
            {
                case "usa":
                    idaform = new IDAOtherForm(_regionalSetting, _allowTakingPhotos);
                    break;
                case "mfb":
                    idaform = new IDAOtherForm(event_type, _regionalSetting, _allowTakingPhotos);
                    break;
                default:
                    idaform = new IDAOtherForm(_regionalSetting, _allowTakingPhotos);
                    break;
            }
            idaform.Feature = ftrDataRow;
            idaform.Layer = ftrDataRow.FeatureSource;
            idaform.LoadDomains();
            try
            {
                ARM360.Core.DomainHelpersClass.SetDomainValue(idaform.StatusComboBox, _configurationHelper.GetRowValue(ftrDataRow, Configuration.GetStringProperty(IDAOtherLayerName), InitialDamageToOtherLayerDetails.StatusFieldName).ToString());
                idaform.StructureNameTextBox.Text = _configurationHelper.GetRowValue(ftrDataRow, Configuration.GetStringProperty(IDAOtherLayerName), InitialDamageToOtherLayerDetails.BusinessNameFieldName).ToString();
                idaform.AddressTextBox.Text = _configurationHelper.GetRowValue(ftrDataRow, Configuration.GetStringProperty(IDAOtherLayerName), InitialDamageToOtherLayerDetails.PropAddressFieldName).ToString();
                ARM360.Core.DomainHelpersClass.SetDomainValue(idaform.UseTypeComboBox, _configurationHelper.GetRowValue(ftrDataRow, ftrDataRow.FeatureSource.Name.ToString(), InitialDamageToOtherLayerDetails.UseTypeFieldName).ToString());
                ARM360.Core.DomainHelpersClass.SetDomainValue(idaform.DamageLevelComboBox, _configurationHelper.GetRowValue(ftrDataRow, ftrDataRow.FeatureSource.Name.ToString(), InitialDamageToOtherLayerDetails.DamageLevelFieldName).ToString());
                ARM360.Core.DomainHelpersClass.SetDomainValue(idaform.FloodDamageComboBox, _configurationHelper.GetRowValue(ftrDataRow, Configuration.GetStringProperty(IDAResidentialLayerName), InitialDamageToOtherLayerDetails.FloodDescriptionFieldName).ToString());
                if (!dr[InitialDamageToOtherLayerDetails.FloodDepthFieldName].Equals(0)) idaform.FloodLevelTextBox.Text = (_configurationHelper.GetRowValue(ftrDataRow, Configuration.GetStringProperty(IDAOtherLayerName), InitialDamageToOtherLayerDetails.FloodDepthFieldName)).ToString();
                var regionalSetting1 = ApplicationConfiguration.GetStringProperty("ARM360 Regional Setting").ToLower();
                switch (regionalSetting1)
                {
                    case "mfb":
                        if (idaform.eventTypeFieldName != null)
                            ARM360.Core.DomainHelpersClass.SetDomainValue(idaform.eventTypeDescriptionComboBox, _configurationHelper.GetRowValue(ftrDataRow, Configuration.GetStringProperty(IDAResidentialLayerName), idaform.eventTypeFieldName).ToString());
                        break;
                }
                idaform.CommentsTextBox.Text = _configurationHelper.GetRowValue(ftrDataRow, Configuration.GetStringProperty(IDAOtherLayerName), InitialDamageToOtherLayerDetails.CommentsFieldName).ToString();
                idaform.txtPhotos.Text = _configurationHelper.GetRowValue(ftrDataRow, Configuration.GetStringProperty(IDAOtherLayerName), InitialDamageToOtherLayerDetails.PhotoNamesFieldName).ToString();
                idaform.ShowDialog(this);
                if (idaform.return_value == 1)
                {
                    SaveIDAOther(idaform, ftrDataRow);
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
            idaform.Dispose();
        }



        #endregion

        #region UI Events

        #region Draw Polygon

        /// <summary>
        /// Unchecking an Add Multiple item, which FinishPolygon does after an area add, detaches
        /// the double-click handler so further double-clicks on the map do not try to finish an
        /// area.
        /// </summary>
        private void DrawIDAArea_Button_CheckChanged(object sender, EventArgs e)
        {
            if (!(sender as ToolStripMenuItem).Checked)
                _map.MouseDoubleClick -= _map_MouseDoubleClick;
        }

        /// <summary>
        /// Starts area mode for the item's type; the map's double-click later completes the
        /// polygon.
        /// </summary>
        private void DrawIDAArea(ToolStripMenuItem clickedItem)
        {
            MessengerClass.ResetARM360AreaTools("idaarea");
            ResetToolStatus();
            // The designer gives every Add Multiple item the Tag "area", which makes
            // IDAChangeTools skip GPS and arm a polygon sketch.
            SelectedDamageLevel = clickedItem.Tag.ToString();
            // Checking the item here is what lets FinishPolygon's uncheck raise CheckedChanged and
            // detach the double-click handler.
            clickedItem.Checked = true;
            IDAChangeTools();
        }

        /// <summary>
        /// Runs on every change of the polygon being drawn, keeping the latest shape for
        /// FinishPolygon. Removing before adding keeps exactly one double-click subscription
        /// however many vertices are placed.
        /// </summary>
        private void CompleteIDAAreaEvent(object sender, ESRI.ArcGIS.Mobile.Geometries.GeometryChangedEventArgs e)
        {
            sketchGeometry = _sketchLayer.Geometry;
            _map.MouseDoubleClick -= _map_MouseDoubleClick;
            _map.MouseDoubleClick += _map_MouseDoubleClick;
        }

        /// <summary>
        /// An invalid area raises InvalidOperationException after its message; swallowing it here
        /// keeps the sketch so the user can add vertices and double-click again.
        /// </summary>
        void _map_MouseDoubleClick(object sender, ESRI.ArcGIS.Mobile.MapMouseEventArgs e)
        {
            try
            {
                CompleteIDAAreaClickEvent();
            }
            catch (System.InvalidOperationException)
            {
            
            }
        }

        private void CompleteIDAAreaClickEvent()
        {
            try
            {
                FinishPolygon();
            }
            catch (System.InvalidOperationException)
            {
                
            }
        }

        /// <summary>
        /// Finishes the selected area, forcing its ring to clockwise orientation
        /// </summary>
        private void FinishPolygon()
        {
            // Nothing happens before the first polygon change or after an area has been completed.
            if (sketchGeometry == null) return;
            if (sketchGeometry.IsValid)
            {
                // Only the first ring is checked; a counterclockwise ring is reversed before the
                // add.
                if (sketchGeometry.Parts[0].IsCounterClockwise) sketchGeometry.Parts[0].Reverse();
                // Add Damage
                InitiateAddIDAFeature(sketchGeometry);
                // Reset button states.
                switch (SelectedIDAType)
                {
                    case "Residential":
                        // Unchecking raises CheckedChanged, which detaches the double-click
                        // handler and ends area mode for this type.
                        residentialAreaToolStripMenuItem.Checked = false;
                        break;
                    case "Commercial":
                        commercialAreaToolStripMenuItem.Checked = false;
                        break;
                    case "Other":
                        otherAreaToolStripMenuItem.Checked = false;
                       break;

                }
                // Cleared so a later double-click without a new sketch returns early.
                sketchGeometry = null;
            }
            else
            {
                // The exception after the message is what the double-click handlers catch to leave
                // the sketch in place.
                MessageBox.Show("Invalid area drawn!\n\nPlease include at least 3 points to finish this area.", "Invalid Area Drawn", MessageBoxButtons.OK, MessageBoxIcon.Error);
                throw new InvalidOperationException("Invalid Shape!");
            }
        }

        #endregion

        #endregion

        #region Helper Functions

        /// <summary>
        /// Returns the features of a layer related to the geometry, keyed by feature ID. A geometry
        /// not fully within the layer's full extent returns an empty dictionary without querying.
        /// </summary>
        private Dictionary<Int32, ESRI.ArcGIS.Mobile.FeatureCaching.FeatureDataRow> GetFeatures(ESRI.ArcGIS.Mobile.FeatureCaching.FeatureSource ftrLayer, ESRI.ArcGIS.Mobile.Geometries.Geometry geom)
        {
            Dictionary<Int32, ESRI.ArcGIS.Mobile.FeatureCaching.FeatureDataRow> findFeatures = new Dictionary<Int32, ESRI.ArcGIS.Mobile.FeatureCaching.FeatureDataRow>();

            if (!(geom.Within(ftrLayer.FullExtent)))
                return findFeatures;
            try
            {
                ESRI.ArcGIS.Mobile.FeatureCaching.QueryFilter filter = null;
                if (geom.GeometryType == ESRI.ArcGIS.Mobile.Geometries.GeometryType.Point)
                {
                    // Convert.ToInt32 throws when "Search Tolerance" is not numeric. Unlike
                    // InitiateAddIDAFeature, there is no fallback here.
                    // A point is buffered by the tolerance, and the query returns features whose
                    // relationship to the buffer is Contains.
                    filter = new ESRI.ArcGIS.Mobile.FeatureCaching.QueryFilter(geom.BufferGeometry(Convert.ToInt32(ApplicationConfiguration.GetStringProperty("Search Tolerance"))), ESRI.ArcGIS.Mobile.Geometries.GeometricRelationshipType.Contains);
                }
                else
                {
                    // Areas are queried with the polygon itself and the Contains relationship,
                    // without any tolerance.
                    filter = new ESRI.ArcGIS.Mobile.FeatureCaching.QueryFilter(geom, ESRI.ArcGIS.Mobile.Geometries.GeometricRelationshipType.Contains);
                }

                ESRI.ArcGIS.Mobile.FeatureCaching.FeatureDataTable fdt = ftrLayer.GetDataTable(filter, null);
                // Rows are keyed by Fid; Dictionary.Add would throw on a repeated ID.
                foreach (ESRI.ArcGIS.Mobile.FeatureCaching.FeatureDataRow row in fdt.Rows) findFeatures.Add(row.Fid, row);
                return findFeatures;
            }
            catch
            {
                throw;
            }
        }        
       
        /// <summary>
        /// Shows only the exception message in an error box; the stack and inner exceptions are not
        /// shown.
        /// </summary>
        private void HandleException(Exception ex)
        {
            MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        #endregion
    }
}
