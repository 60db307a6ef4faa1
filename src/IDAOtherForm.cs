/*
 * A Windows Forms dialog that records a structure's damage details: status, name, address, use
 * type, damage level, either flood damage and depth or an event-type description, comments and
 * linked photos. The constructor chosen decides whether an event type is present, and the
 * event-type constructor also picks the layer field behind the event description list. LoadDomains
 * fills the drop-downs from the layer, so Layer must be set before it runs. On Load the form reads
 * the application configuration, removes the last system-menu item and sets which controls are
 * shown and enabled. The form never closes itself: OK and Cancel hide it and leave return_value at
 * 1 or return_val at -1.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ESRI.ArcGIS.Mobile.FeatureCaching;
using ESRI.ArcGIS.Mobile;
using System.Runtime.InteropServices;
using ARM360.Core;

namespace ARM360.Extensions.IDA
{
  public class IDAOtherForm:Form
  {
    #region Windows API definition

    // For blocking close in form title bar
    [DllImport("User32",EntryPoint="RemoveMenu")]
    private static extern int RemoveMenu(
      IntPtr hMenu,
      int nPosition,
      int wFlags) ;
    // For blocking close in form title bar
    [DllImport("User32",EntryPoint="GetSystemMenu")]
    private static extern IntPtr GetSystemMenu(
      IntPtr hWnd,
      bool bRevert) ;
    // For blocking close in form title bar
    [DllImport("User32",EntryPoint="GetMenuItemCount")]
    private static extern int GetMenuItemCount(
      IntPtr hWnd) ;

    #endregion
    /// <summary>
    /// Tells RemoveMenu that nPosition is a zero-based position in the menu rather than a command
    /// id.
    /// </summary>
    private const int MF_BYPOSITION = 0x400;

    // Local Members

    private string eventType;
    /// <summary>
    /// Set only by the event-type constructor, and only for fire, hazmat and collapsed; otherwise
    /// it stays null and LoadDomains skips the event description list.
    /// </summary>
    public string eventTypeFieldName;
    /// <summary>
    /// Null until Load fetches it. SetControlStatus and ValidateData read it, so both depend on
    /// Load having run first.
    /// </summary>
    private ARM360.ConfigurationManager.ARM360Configuration _arm360Config = null;
    /// <summary>
    /// Set to 1 only when OK passes every check, and nothing here resets it, so a reused instance
    /// keeps 1.
    /// </summary>
    public int return_value = 0; // This will signal back saying that the  return value is valid
    /// <summary>
    /// Set to -1 by Cancel. It is a separate field from return_value, so the caller must read both
    /// to tell OK from Cancel.
    /// </summary>
    public int return_val = 0; // Signal back that the user has canceled the IDA Sccreen
    /// <summary>
    /// SetLabelText matches "usa" and "mfb" exactly, but Load trims and lowercases before choosing
    /// the title. "USA" therefore keeps the designer depth label "Depth (m):" and gets the title
    /// "Other IDA".
    /// </summary>
    private string _regionalSetting; 
    /// <summary>
    /// When false, Link Photos still builds the photo dialog and copies its Photos back, but never
    /// shows it.
    /// </summary>
    private bool _allowTakingPhotos = true;
		private ESRI.ArcGIS.Mobile.FeatureCaching.FeatureSource _layer;
    private ESRI.ArcGIS.Mobile.FeatureCaching.FeatureDataRow _feature = null;
    private System.Windows.Forms.Button OK;
    private System.Windows.Forms.Label DamageLevelLabel;
    /// <summary>
    /// These controls are public, so the caller can read or preset the entered values directly.
    /// </summary>
    public System.Windows.Forms.ComboBox DamageLevelComboBox;
    public System.Windows.Forms.TextBox FloodLevelTextBox;
    private System.Windows.Forms.Label DepthLabel;
    public System.Windows.Forms.TextBox AddressTextBox;
    internal System.Windows.Forms.Label label13;
    public System.Windows.Forms.TextBox StructureNameTextBox;
    internal System.Windows.Forms.Label label14;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Button Cancel;
    private System.Windows.Forms.Button LinkPhotosButton;
    public System.Windows.Forms.TextBox txtPhotos;
    public System.Windows.Forms.ComboBox UseTypeComboBox;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Button ViewPhotosButton;
    public System.Windows.Forms.ComboBox StatusComboBox;
    private System.Windows.Forms.Label Status_label;
    public System.Windows.Forms.TextBox CommentsTextBox;
    public System.Windows.Forms.ComboBox FloodDamageComboBox;
    private System.Windows.Forms.Label FloodDamageLabel;

    private System.Windows.Forms.Label eventTypeDescriptionLabel;
    public System.Windows.Forms.ComboBox eventTypeDescriptionComboBox;
    private System.ComponentModel.IContainer components = null;

		#region CTOR and DTOR 
    /// <summary>
    /// With no event type, eventType and eventTypeFieldName stay null. SetControlStatus then gives
    /// the flood layout and ValidateData skips the event checks.
    /// </summary>
    public IDAOtherForm(string regionalSetting, bool allowTakingPhotos)
    {
      InitializeComponent();

      _regionalSetting = regionalSetting;
      _allowTakingPhotos = allowTakingPhotos;

      SetLabelText();

      // IIA doesn't require Event Types
      eventTypeDescriptionLabel.Visible = false;
      // Load overrides this visibility through SetControlStatus, which hides these controls for a
      // null event type anyway.
      eventTypeDescriptionComboBox.Visible = false;
    }

    public IDAOtherForm(string event_type, string regionalSetting, bool allowTakingPhotos)
    {
      InitializeComponent();
      _regionalSetting = regionalSetting;
      _allowTakingPhotos = allowTakingPhotos;

      SetLabelText();

      // OTHER IDA requires Event type
      eventTypeDescriptionLabel.Visible = true;
      eventTypeDescriptionComboBox.Visible = true;

      eventType = event_type;
      // Must follow the eventType assignment above, because setEventTypeFieldName trims eventType
      // and would throw on null.
      setEventTypeFieldName();
    }

    #endregion

		#region Methods
    /// <summary>
    /// Runs from Load. It first chooses a layout by event type, then enables each field unless its
    /// IDAOtherConfig setting reads "not editable" after trimming and lowercasing. A demo licence
    /// then turns the photo controls off last, so the licence wins over the configuration.
    /// </summary>
    private void SetControlStatus()
    {
      try
      {
        // Any exception in this method is swallowed by the empty catch. Controls not yet reached
        // keep whatever state they already had.
        // A null event type (first constructor) gets the default layout, like an empty one.
        string et = (eventType ?? "").ToLower();
        // Only Flood deals with flood depth
        switch(et)
        {
          // Fire, hazmat and collapsed share the same layout and differ only in the label text:
          // flood controls hidden, description shown.
          case "fire":
            eventTypeDescriptionLabel.Text = "Fire Type:";
            DepthLabel.Visible = false;
            FloodDamageComboBox.Visible = false;
            FloodDamageLabel.Visible = false;
            FloodLevelTextBox.Visible = false;
            eventTypeDescriptionLabel.Visible = true;
            eventTypeDescriptionComboBox.Visible = true;
            break;

          case "hazmat":
            eventTypeDescriptionLabel.Text = "HazMat Type:";
            DepthLabel.Visible = false;
            FloodDamageComboBox.Visible = false;
            FloodDamageLabel.Visible = false;
            FloodLevelTextBox.Visible = false;
            eventTypeDescriptionLabel.Visible = true;
            eventTypeDescriptionComboBox.Visible = true;
            break;

           case "collapsed":
            eventTypeDescriptionLabel.Text = "Collapsed Type:";
            DepthLabel.Visible = false;
            FloodDamageComboBox.Visible = false;
            FloodDamageLabel.Visible = false;
            FloodLevelTextBox.Visible = false;
            eventTypeDescriptionLabel.Visible = true;
            eventTypeDescriptionComboBox.Visible = true;
            break;

          // Flood and any unrecognised event type get the flood layout: flood controls shown,
          // event description hidden.
          default:
            DepthLabel.Visible = true;
            FloodDamageComboBox.Visible = true;
            FloodDamageLabel.Visible = true;
            FloodLevelTextBox.Visible = true;
            eventTypeDescriptionLabel.Visible = false;
            eventTypeDescriptionComboBox.Visible = false;

            break;
        }

        // Get the ARM360Configuration to control the enabled status of the controls
        // Owner
        StructureNameTextBox.Enabled = _arm360Config.IDAOtherConfig.Owner.Trim().ToLower() != "not editable";

        // Address
        AddressTextBox.Enabled = _arm360Config.IDAOtherConfig.Address.Trim().ToLower() != "not editable";

        // UseType
        UseTypeComboBox.Enabled = _arm360Config.IDAOtherConfig.UseType.Trim().ToLower() != "not editable";

        // DamageLevel
        DamageLevelComboBox.Enabled = _arm360Config.IDAOtherConfig.DamageLevel.Trim().ToLower() != "not editable";

        // FloodDescription
        if (FloodDamageComboBox.Visible)
        {
          // The flood controls are visible only in the default layout. That visibility chooses
          // which configuration settings apply, so a description list that is not shown keeps its
          // earlier enabled state.
          FloodDamageComboBox.Enabled = _arm360Config.IDAOtherConfig.FloodDescription.Trim().ToLower() != "not editable";
          FloodLevelTextBox.Enabled = _arm360Config.IDAOtherConfig.WaterLevel.Trim().ToLower() != "not editable";
        }
        else
        {
          // All three non-flood event types use the FireDescription setting to decide whether the
          // description can be edited.
          eventTypeDescriptionComboBox.Enabled = _arm360Config.IDAOtherConfig.FireDescription.Trim().ToLower() != "not editable";
        }

        txtPhotos.Enabled = _arm360Config.IDAOtherConfig.Photos.Trim().ToLower() != "not editable";
        // The link button follows the photo box's enabled state, so a "not editable" photo setting
        // also blocks linking.
        LinkPhotosButton.Enabled = txtPhotos.Enabled;

        // Comments
        CommentsTextBox.Enabled = _arm360Config.IDAOtherConfig.Comments.Trim().ToLower() != "not editable";

        // Status
        StatusComboBox.Enabled = _arm360Config.IDAOtherConfig.Status.Trim().ToLower() != "not editable";

        if (LicenseClass.LicenseType == ARM360.Interfaces.ARM360LicenseClass.APP_LICENSE_TYPE.DEMO)
        {
          txtPhotos.Enabled = false;
          ViewPhotosButton.Enabled = false;
          LinkPhotosButton.Enabled = false;
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Collects the display name of each empty field whose setting reads "required", shows them all
    /// in one message and returns false. msg is filled only when an exception is caught, and
    /// OK_Click keeps the form open whenever this returns false.
    /// </summary>
    private bool ValidateData(out string msg)
    {
      msg = "";
      try
      {

        // With no IDAOtherConfig, nothing is checked and the data passes.
        if (_arm360Config.IDAOtherConfig == null)
          return true;

        List<string> errors = new List<string>();


        if (_arm360Config.IDAOtherConfig.Status.Trim().ToLower() == "required" && StatusComboBox.Text.Trim().Length == 0)
          errors.Add("Status");

        if (string.IsNullOrEmpty(this.eventType) == false)
        {
          switch (eventType.ToLower())
          {
            // The flood and event checks read HousingConfig.GeneralDamageConfig, not
            // IDAOtherConfig.
            case "flood":
              if (_arm360Config.HousingConfig.GeneralDamageConfig.WaterInStructure.Trim().ToLower() == "required" &&
                  FloodDamageComboBox.Text.Trim().Length == 0)
                errors.Add("Is (was) there water in the structure");

              // Water level is needed whenever flood damage is "yes", whatever the configuration
              // says. For example, "Yes" with an empty depth adds "Water level".
              if (FloodDamageComboBox.Text.Trim().ToLower() == "yes" && FloodLevelTextBox.Text.Trim().Length == 0)
                errors.Add("Water level");

              break;

            case "fire":
              if (_arm360Config.HousingConfig.GeneralDamageConfig.FireDescription.Trim().ToLower() == "required" &&
                  eventTypeDescriptionComboBox.Text.Trim().Length == 0)
                errors.Add("Fire Type needed");

              break;

            case "hazmat":
              // Hazmat and collapsed reuse the FireDescription setting to decide whether the
              // description is required.
              if (_arm360Config.HousingConfig.GeneralDamageConfig.FireDescription.Trim().ToLower() == "required" &&
                  eventTypeDescriptionComboBox.Text.Trim().Length == 0)
                errors.Add("HazMat Type needed");

              break;

            case "collapsed":
              if (_arm360Config.HousingConfig.GeneralDamageConfig.FireDescription.Trim().ToLower() == "required" &&
                  eventTypeDescriptionComboBox.Text.Trim().Length == 0)
                errors.Add("Collapsed Type needed");

              break;

            default:
              break;
          }
        }

        // Struture Name
        if (_arm360Config.IDAOtherConfig.Owner.Trim().ToLower() == "required" && StructureNameTextBox.Text.Trim().Length == 0)
          errors.Add("Owner's Name");

        // Address
        if (_arm360Config.IDAOtherConfig.Address.Trim().ToLower() == "required" && AddressTextBox.Text.Trim().Length == 0)
          errors.Add("Address");

        // UseType
        if (_arm360Config.IDAOtherConfig.UseType.Trim().ToLower() == "required" && UseTypeComboBox.Text.Trim().Length == 0)
          errors.Add("Use Type");

        // DamageLevel
        if (_arm360Config.IDAOtherConfig.DamageLevel.Trim().ToLower() == "required" && DamageLevelComboBox.Text.Trim().Length == 0)
          errors.Add("Damage Level");

        // Photos
        if (_arm360Config.IDAOtherConfig.Photos.Trim().ToLower() == "required" && txtPhotos.Text.Trim().Length == 0)
          errors.Add("Photos");

        // Comments
        if (_arm360Config.IDAOtherConfig.Comments.Trim().ToLower() == "required" && CommentsTextBox.Text.Trim().Length == 0)
          errors.Add("Comments");


        if(errors.Count > 0)
        {
          // With Status and Address missing, the message reads the heading, a blank line, then
          // "Status" and "Address" each on its own line.
          string toShow = "Please complete the following fields on the Comments page:\n\n";

          for(int i = 0; i < errors.Count; i++)
          {
            toShow += errors[i] + "\n";
          }

          MessageBox.Show(toShow,"Fields Required",MessageBoxButtons.OK,MessageBoxIcon.Stop);
          return false;
        }

        return true;
      }
      catch(Exception exp)
      {
        // An exception from a missing configuration section ends up here, so validation fails.
        msg = exp.Message;
        return false;
      }
    }

    /// <summary>
    /// Each call fills one combo box from the domain of the named field on _layer. The flood,
    /// damage, status and use-type fields come from InitialDamageToOtherLayerDetails, while the
    /// event field was taken from InitialDamageToHousingLayerDetails.
    /// </summary>
    public void LoadDomains()
    {
      DomainHelpersClass.LoadDomainValues(FloodDamageComboBox, _layer, ARM360.ConfigurationManager.InitialDamageToOtherLayerDetails.FloodDescriptionFieldName);
      DomainHelpersClass.LoadDomainValues(DamageLevelComboBox, _layer, ARM360.ConfigurationManager.InitialDamageToOtherLayerDetails.DamageLevelFieldName);

      if (eventTypeFieldName != null)
        DomainHelpersClass.LoadDomainValues(eventTypeDescriptionComboBox, _layer, eventTypeFieldName);

      DomainHelpersClass.LoadDomainValues(StatusComboBox, _layer, ARM360.ConfigurationManager.InitialDamageToOtherLayerDetails.StatusFieldName);
      DomainHelpersClass.LoadDomainValues(UseTypeComboBox, _layer, ARM360.ConfigurationManager.InitialDamageToOtherLayerDetails.UseTypeFieldName);
    }
		#endregion

		#region Properties

    /// <summary>
    /// Write-only. LoadDomains reads it, so it must be set before that call.
    /// </summary>
    public ESRI.ArcGIS.Mobile.FeatureCaching.FeatureSource Layer
    {
      set
      {
        _layer = value;
      }
    }

		/// <summary>
		/// Handed to the photo dialog when linking photos.
		/// </summary>
		public ESRI.ArcGIS.Mobile.FeatureCaching.FeatureDataRow Feature
		{
			get
			{
				return _feature;
			}
			set
			{
				_feature = value;
			}
		}

    #endregion

		#region Methods

    /// <summary>
    /// Exact, case-sensitive match. Any other value keeps the designer text "Depth (m):".
    /// </summary>
    private void SetLabelText()
    {
      switch (this._regionalSetting)
      {
        case "usa":
          this.DepthLabel.Text = "Depth (ft):";
          break;

        case "mfb":
          this.DepthLabel.Text = "Depth (m):";
          break;

        default:
          break;
      }
    }


    /// <summary>
    /// "flood" and any unknown type fall to default and leave eventTypeFieldName null.
    /// </summary>
    private void setEventTypeFieldName()
    {
      string type = eventType.Trim().ToLower();
      switch (type)
      {
        case "fire":
          eventTypeFieldName = ARM360.ConfigurationManager.InitialDamageToHousingLayerDetails.FireDescriptionFieldName;
          break;

        case "hazmat":
          eventTypeFieldName = ARM360.ConfigurationManager.InitialDamageToHousingLayerDetails.HazMatDescriptionFieldName;
          break;

        case "collapsed":
          eventTypeFieldName = ARM360.ConfigurationManager.InitialDamageToHousingLayerDetails.CollapsedDescriptionFieldName;
          break;

        default:
          break;
      }
    }


		/// <summary>
    /// OK result, Validation Category 1 has to be OK
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OK_Click(object sender, EventArgs e)
    {
      // Becomes 1 when the depth check fails, which keeps the form open.
      int status = 0;
      string msg;
      // First run category 1 validation. 
      if (ValidateData(out msg))
      {
        // Secondly, Check to see if Category 2 Validation has been performed
        // OK is enabled so category 2 validation must have taken place.
        // Now run category 3 Validation
        // only need to check the flood level here the rest
        // are check when they are created. category 1 validation
        // should check to see that the neccessary data has been
        // entered before allowing the structure to close
        if (FloodLevelTextBox.Text != "")
        {
          // The same check as the depth box's focus check: "12" and "2.5" pass, while "-1" and
          // "1.2.3" fail and the form stays open.
          if (!CheckDouble(FloodLevelTextBox.Text))
          {
            // The message shows and the form stays open for correction.
            status = 1;
            MessageBox.Show("Water level must be a number", "Error",
              MessageBoxButtons.OK, MessageBoxIcon.Error);
          }
        }

        // Set the return value status to 1 if no errors have been found.
        // This return value will be used by interface code to determine
        // whether the screen s closed as a result of a successfull validation
        // or the cancel button was clicked during exection.
        if (status == 0)
        {
          // Uses Hide rather than Close, because FormClosing cancels every close.
          return_value = 1;
          this.Hide();
        }
      }
    }

    /// <summary>
    /// Every close request that reaches this handler is cancelled, so OK and Cancel must hide the
    /// form instead.
    /// </summary>
    private void IDAOtherForm_FormClosing(object sender, FormClosingEventArgs e)
    {
      e.Cancel = true; // Do not allow the form to close. Called to stop exiting with Alt+F4
    }

    private void Cancel_Click(object sender, EventArgs e)
    {
      // return_value is left as it was, so the caller tells Cancel apart through this field.
      return_val = -1;
      this.Hide();
    }

    /// <summary>
    /// The configuration is fetched only if it is not already set, so a value present beforehand is
    /// kept.
    /// </summary>
    private void IDAOtherForm_Load(object sender, EventArgs e)
    {
      // Get the ARM360Configuration Class 
      if(_arm360Config == null)
      _arm360Config = ARM360.Core.Configuration.ARM360ApplicationConfig;

      // Removes the system menu's last item by position. On the standard system menu that item is
      // Close, and removing it also disables the title-bar close button.
      IntPtr pSysMenu = GetSystemMenu(this.Handle, false);
      int n = GetMenuItemCount(pSysMenu);
      RemoveMenu(pSysMenu, n - 1, MF_BYPOSITION);
      // Must come after the configuration is loaded above, because SetControlStatus reads
      // _arm360Config.
      this.SetControlStatus();

      // Set the form text here so as not to mess with the control indexing
      switch(this._regionalSetting.ToLower().Trim())
      {
        // The setting is trimmed and lowercased here, so " USA" gives "Other IDA", "mfb" gives
        // "Other IIA", and anything else falls back to "Other IDA", replacing the designer title.
        case "usa":
          this.Text = "Other IDA";
          break;

        case "mfb":
          this.Text = "Other IIA";
          break;

        default:
          this.Text = "Other IDA";
          break;
      }

      
    }

    /// <summary>
    /// Passes the current feature and the comma-separated photo list. Whether or not the dialog is
    /// shown, txtPhotos is replaced with the dialog's Photos.
    /// </summary>
    private void LinkPhotosButton_Click(object sender, EventArgs e)
    {
      ARM360.Core.PhotoMethodForm frmPhotoCapture = new ARM360.Core.PhotoMethodForm(_feature, this.txtPhotos.Text, _allowTakingPhotos);
      if(_allowTakingPhotos)
        frmPhotoCapture.ShowDialog();
      this.txtPhotos.Text = frmPhotoCapture.Photos;
      frmPhotoCapture.Dispose();
    }

    private void ViewPhotosButton_Click(object sender, System.EventArgs e)
    {
      if (this.txtPhotos.Text.Trim().Length == 0)
      {
        MessageBox.Show("No photo linked.  Use Link Photos button to link a photo.");
      }
      else
      {
        // Split along the ',' and create an array
        string[] photoNames = this.txtPhotos.Text.Split(',');

        // Send the array to the viewer 
        PreviewPhotoForm viewer = new PreviewPhotoForm(photoNames, true);
        viewer.ShowDialog();

        // The viewer can change the list, so its result replaces the stored text.
        this.txtPhotos.Text = viewer.Photos();
        viewer.Dispose();
        // reset the photos
      }
    }

    /// <summary>
    /// An empty box is accepted. Invalid text such as "abc" or "-1" shows an error, clears the box
    /// and puts focus back on it.
    /// </summary>
    private void FloodLevelTextBox_LostFocus(object sender, System.EventArgs e)
    {
      bool lostFocus = true;
      if (FloodLevelTextBox.Text != "")
      {
        lostFocus = CheckDouble(FloodLevelTextBox.Text);
      }
      if (!lostFocus)
      {

        MessageBox.Show("Value must be a number", "Error",
          MessageBoxButtons.OK, MessageBoxIcon.Error);
        FloodLevelTextBox.Text = "";
        FloodLevelTextBox.Focus();
      }
    }

    /// <summary>
    /// First scans the characters, allowing only digits and at most one dot, so signs, spaces and
    /// commas fail. It then cuts the text to two decimals and requires double.TryParse to succeed.
    /// An empty string passes the scan but fails TryParse, so callers test for empty first.
    /// </summary>
    private bool CheckDouble(string value)
    {
      bool r_value = true;
      int counter = 0;

      foreach (char c in value)
      {
        if (c == '.')
          counter++;
        // The dot count is checked before the digit test, so "1.2.3" fails at the second dot.
        if (counter > 1)
        {
          r_value = false;
          break;
        }
        if (!char.IsDigit(c))
        {
          if (c != '.')
          {
            r_value = false;
            break;
          }

        }
      }
      if (r_value)
      {
        int ind = value.IndexOf(".");
        string tmp;
        if (ind == -1)
          tmp = value;
        else
        {
          try
          {
            // Keeps at most two digits after the dot: "3.14159" becomes "3.14". For "2.5" the
            // length 4 runs past the end, so Substring throws and the catch keeps "2.5".
            tmp = value.Substring(0, ind + 3);
          }
          catch
          {
            // A lone "." also lands here and then fails TryParse, so "." is rejected.
            tmp = value;
          }

        }
        double num;
        // TryParse uses the current culture's number format.
        if (!double.TryParse(tmp, out num))
          r_value = false;
      }
      return r_value;
    }

		#endregion

    #region Windows Form Designer generated code
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Disposes only the designer container, which is null unless components were added to it.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify 
    /// </summary>
    #endregion

    #region Designer generated code
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IDAOtherForm));
      this.OK = new System.Windows.Forms.Button();
      this.DamageLevelLabel = new System.Windows.Forms.Label();
      this.DamageLevelComboBox = new System.Windows.Forms.ComboBox();
      this.FloodLevelTextBox = new System.Windows.Forms.TextBox();
      this.DepthLabel = new System.Windows.Forms.Label();
      this.AddressTextBox = new System.Windows.Forms.TextBox();
      this.label13 = new System.Windows.Forms.Label();
      this.StructureNameTextBox = new System.Windows.Forms.TextBox();
      this.label14 = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this.Cancel = new System.Windows.Forms.Button();
      this.txtPhotos = new System.Windows.Forms.TextBox();
      this.LinkPhotosButton = new System.Windows.Forms.Button();
      this.UseTypeComboBox = new System.Windows.Forms.ComboBox();
      this.label3 = new System.Windows.Forms.Label();
      this.ViewPhotosButton = new System.Windows.Forms.Button();
      this.StatusComboBox = new System.Windows.Forms.ComboBox();
      this.Status_label = new System.Windows.Forms.Label();
      this.CommentsTextBox = new System.Windows.Forms.TextBox();
      this.FloodDamageComboBox = new System.Windows.Forms.ComboBox();
      this.FloodDamageLabel = new System.Windows.Forms.Label();
      this.eventTypeDescriptionComboBox = new System.Windows.Forms.ComboBox();
      this.eventTypeDescriptionLabel = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // OK
      // 
      this.OK.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.OK.Location = new System.Drawing.Point(66, 404);
      this.OK.Name = "OK";
      this.OK.Size = new System.Drawing.Size(114, 44);
      this.OK.TabIndex = 11;
      this.OK.Text = "OK";
      this.OK.UseVisualStyleBackColor = true;
      this.OK.Click += new System.EventHandler(this.OK_Click);
      // 
      // DamageLevelLabel
      // 
      this.DamageLevelLabel.AutoSize = true;
      this.DamageLevelLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.DamageLevelLabel.ForeColor = System.Drawing.Color.White;
      this.DamageLevelLabel.Location = new System.Drawing.Point(9, 199);
      this.DamageLevelLabel.Name = "DamageLevelLabel";
      this.DamageLevelLabel.Size = new System.Drawing.Size(115, 20);
      this.DamageLevelLabel.TabIndex = 94;
      this.DamageLevelLabel.Text = "Damage Level:";
      // 
      // DamageLevelComboBox
      // 
      this.DamageLevelComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.DamageLevelComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.DamageLevelComboBox.FormattingEnabled = true;
      this.DamageLevelComboBox.Location = new System.Drawing.Point(155, 195);
      this.DamageLevelComboBox.Name = "DamageLevelComboBox";
      this.DamageLevelComboBox.Size = new System.Drawing.Size(317, 28);
      this.DamageLevelComboBox.TabIndex = 4;
      // 
      // FloodLevelTextBox
      // 
      this.FloodLevelTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.FloodLevelTextBox.Location = new System.Drawing.Point(427, 242);
      this.FloodLevelTextBox.Name = "FloodLevelTextBox";
      this.FloodLevelTextBox.Size = new System.Drawing.Size(43, 26);
      this.FloodLevelTextBox.TabIndex = 7;
      this.FloodLevelTextBox.LostFocus += new System.EventHandler(this.FloodLevelTextBox_LostFocus);
      // 
      // DepthLabel
      // 
      this.DepthLabel.AutoSize = true;
      this.DepthLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.DepthLabel.ForeColor = System.Drawing.Color.White;
      this.DepthLabel.Location = new System.Drawing.Point(337, 245);
      this.DepthLabel.Name = "DepthLabel";
      this.DepthLabel.Size = new System.Drawing.Size(84, 20);
      this.DepthLabel.TabIndex = 6;
      this.DepthLabel.Text = "Depth (m):";
      // 
      // AddressTextBox
      // 
      this.AddressTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.AddressTextBox.Location = new System.Drawing.Point(155, 104);
      this.AddressTextBox.Margin = new System.Windows.Forms.Padding(2);
      this.AddressTextBox.MaxLength = 255;
      this.AddressTextBox.Name = "AddressTextBox";
      this.AddressTextBox.Size = new System.Drawing.Size(317, 26);
      this.AddressTextBox.TabIndex = 2;
      // 
      // label13
      // 
      this.label13.AutoSize = true;
      this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label13.ForeColor = System.Drawing.Color.White;
      this.label13.Location = new System.Drawing.Point(9, 107);
      this.label13.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
      this.label13.Name = "label13";
      this.label13.Size = new System.Drawing.Size(72, 20);
      this.label13.TabIndex = 105;
      this.label13.Text = "Address:";
      // 
      // StructureNameTextBox
      // 
      this.StructureNameTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.StructureNameTextBox.Location = new System.Drawing.Point(155, 58);
      this.StructureNameTextBox.Margin = new System.Windows.Forms.Padding(2);
      this.StructureNameTextBox.MaxLength = 255;
      this.StructureNameTextBox.Name = "StructureNameTextBox";
      this.StructureNameTextBox.Size = new System.Drawing.Size(317, 26);
      this.StructureNameTextBox.TabIndex = 1;
      // 
      // label14
      // 
      this.label14.AutoSize = true;
      this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label14.ForeColor = System.Drawing.Color.White;
      this.label14.Location = new System.Drawing.Point(9, 61);
      this.label14.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
      this.label14.Name = "label14";
      this.label14.Size = new System.Drawing.Size(125, 20);
      this.label14.TabIndex = 103;
      this.label14.Text = "Structure Name:";
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label1.ForeColor = System.Drawing.Color.White;
      this.label1.Location = new System.Drawing.Point(9, 291);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(90, 20);
      this.label1.TabIndex = 108;
      this.label1.Text = "Comments:";
      // 
      // Cancel
      // 
      this.Cancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Cancel.Location = new System.Drawing.Point(305, 404);
      this.Cancel.Name = "Cancel";
      this.Cancel.Size = new System.Drawing.Size(114, 44);
      this.Cancel.TabIndex = 12;
      this.Cancel.Text = "Cancel";
      this.Cancel.UseVisualStyleBackColor = true;
      this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
      // 
      // txtPhotos
      // 
      this.txtPhotos.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.txtPhotos.Location = new System.Drawing.Point(349, 330);
      this.txtPhotos.Multiline = true;
      this.txtPhotos.Name = "txtPhotos";
      this.txtPhotos.ReadOnly = true;
      this.txtPhotos.Size = new System.Drawing.Size(10, 10);
      this.txtPhotos.TabIndex = 9;
      this.txtPhotos.Visible = false;
      // 
      // LinkPhotosButton
      // 
      this.LinkPhotosButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.LinkPhotosButton.Location = new System.Drawing.Point(358, 291);
      this.LinkPhotosButton.Name = "LinkPhotosButton";
      this.LinkPhotosButton.Size = new System.Drawing.Size(114, 44);
      this.LinkPhotosButton.TabIndex = 8;
      this.LinkPhotosButton.Text = "Link Photos";
      this.LinkPhotosButton.UseVisualStyleBackColor = true;
      this.LinkPhotosButton.Click += new System.EventHandler(this.LinkPhotosButton_Click);
      // 
      // UseTypeComboBox
      // 
      this.UseTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.UseTypeComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.UseTypeComboBox.FormattingEnabled = true;
      this.UseTypeComboBox.Location = new System.Drawing.Point(155, 149);
      this.UseTypeComboBox.Name = "UseTypeComboBox";
      this.UseTypeComboBox.Size = new System.Drawing.Size(317, 28);
      this.UseTypeComboBox.TabIndex = 3;
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label3.ForeColor = System.Drawing.Color.White;
      this.label3.Location = new System.Drawing.Point(9, 153);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(80, 20);
      this.label3.TabIndex = 112;
      this.label3.Text = "Use Type:";
      // 
      // ViewPhotosButton
      // 
      this.ViewPhotosButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.ViewPhotosButton.Location = new System.Drawing.Point(358, 346);
      this.ViewPhotosButton.Name = "ViewPhotosButton";
      this.ViewPhotosButton.Size = new System.Drawing.Size(114, 44);
      this.ViewPhotosButton.TabIndex = 9;
      this.ViewPhotosButton.Text = "View Photos";
      this.ViewPhotosButton.UseVisualStyleBackColor = true;
      this.ViewPhotosButton.Click += new System.EventHandler(this.ViewPhotosButton_Click);
      // 
      // StatusComboBox
      // 
      this.StatusComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.StatusComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.StatusComboBox.FormattingEnabled = true;
      this.StatusComboBox.Location = new System.Drawing.Point(155, 11);
      this.StatusComboBox.Name = "StatusComboBox";
      this.StatusComboBox.Size = new System.Drawing.Size(317, 28);
      this.StatusComboBox.TabIndex = 0;
      // 
      // Status_label
      // 
      this.Status_label.AutoSize = true;
      this.Status_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Status_label.ForeColor = System.Drawing.Color.White;
      this.Status_label.Location = new System.Drawing.Point(9, 15);
      this.Status_label.Name = "Status_label";
      this.Status_label.Size = new System.Drawing.Size(60, 20);
      this.Status_label.TabIndex = 115;
      this.Status_label.Text = "Status:";
      // 
      // CommentsTextBox
      // 
      this.CommentsTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.CommentsTextBox.Location = new System.Drawing.Point(13, 314);
      this.CommentsTextBox.MaxLength = 255;
      this.CommentsTextBox.Multiline = true;
      this.CommentsTextBox.Name = "CommentsTextBox";
      this.CommentsTextBox.Size = new System.Drawing.Size(330, 76);
      this.CommentsTextBox.TabIndex = 10;
      // 
      // FloodDamageComboBox
      // 
      this.FloodDamageComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.FloodDamageComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.FloodDamageComboBox.FormattingEnabled = true;
      this.FloodDamageComboBox.Location = new System.Drawing.Point(155, 241);
      this.FloodDamageComboBox.Name = "FloodDamageComboBox";
      this.FloodDamageComboBox.Size = new System.Drawing.Size(176, 28);
      this.FloodDamageComboBox.TabIndex = 7;
      // 
      // FloodDamageLabel
      // 
      this.FloodDamageLabel.AutoSize = true;
      this.FloodDamageLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.FloodDamageLabel.ForeColor = System.Drawing.Color.White;
      this.FloodDamageLabel.Location = new System.Drawing.Point(9, 245);
      this.FloodDamageLabel.Name = "FloodDamageLabel";
      this.FloodDamageLabel.Size = new System.Drawing.Size(118, 20);
      this.FloodDamageLabel.TabIndex = 134;
      this.FloodDamageLabel.Text = "Flood Damage:";
      // 
      // eventTypeDescriptionComboBox
      // 
      this.eventTypeDescriptionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.eventTypeDescriptionComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.eventTypeDescriptionComboBox.FormattingEnabled = true;
      this.eventTypeDescriptionComboBox.Location = new System.Drawing.Point(155, 241);
      this.eventTypeDescriptionComboBox.Name = "eventTypeDescriptionComboBox";
      this.eventTypeDescriptionComboBox.Size = new System.Drawing.Size(317, 28);
      this.eventTypeDescriptionComboBox.TabIndex = 5;
      // 
      // eventTypeDescriptionLabel
      // 
      this.eventTypeDescriptionLabel.AutoSize = true;
      this.eventTypeDescriptionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.eventTypeDescriptionLabel.ForeColor = System.Drawing.Color.White;
      this.eventTypeDescriptionLabel.Location = new System.Drawing.Point(9, 245);
      this.eventTypeDescriptionLabel.Name = "eventTypeDescriptionLabel";
      this.eventTypeDescriptionLabel.Size = new System.Drawing.Size(78, 20);
      this.eventTypeDescriptionLabel.TabIndex = 142;
      this.eventTypeDescriptionLabel.Text = "Fire Type:";
      // 
      // IDAOtherForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.DimGray;
      this.ClientSize = new System.Drawing.Size(484, 462);
      this.Controls.Add(this.eventTypeDescriptionComboBox);
      this.Controls.Add(this.eventTypeDescriptionLabel);
      this.Controls.Add(this.FloodDamageComboBox);
      this.Controls.Add(this.FloodDamageLabel);
      this.Controls.Add(this.StatusComboBox);
      this.Controls.Add(this.Status_label);
      this.Controls.Add(this.ViewPhotosButton);
      this.Controls.Add(this.label3);
      this.Controls.Add(this.UseTypeComboBox);
      this.Controls.Add(this.LinkPhotosButton);
      this.Controls.Add(this.txtPhotos);
      this.Controls.Add(this.Cancel);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.CommentsTextBox);
      this.Controls.Add(this.AddressTextBox);
      this.Controls.Add(this.label13);
      this.Controls.Add(this.StructureNameTextBox);
      this.Controls.Add(this.label14);
      this.Controls.Add(this.DepthLabel);
      this.Controls.Add(this.FloodLevelTextBox);
      this.Controls.Add(this.DamageLevelComboBox);
      this.Controls.Add(this.DamageLevelLabel);
      this.Controls.Add(this.OK);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.Name = "IDAOtherForm";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Other IIA";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.IDAOtherForm_FormClosing);
      this.Load += new System.EventHandler(this.IDAOtherForm_Load);
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion
  }
}
