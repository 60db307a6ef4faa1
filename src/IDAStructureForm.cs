/*
 * Collects one structure's status, name, address, damage level, event details, comments and linked
 * photos, and each subclass supplies the layer field names for the drop-down domains. LoadDomains
 * fills the lists from whatever Layer holds, so Layer has to be set before it is called. On Load,
 * SetControlStatus swaps the flood controls for the fire, hazmat or collapsed description list and
 * sets the title. OK runs ValidateData against the housing damage settings and then the depth
 * number check before setting return_value and hiding the form. FormClosing cancels every close
 * request, so the window is only hidden and its controls keep their values for the caller.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ARM360.Core;

namespace ARM360.Extensions.IDA
{
  /// <summary>
  /// Data-entry dialog for initial damage to a residential or commercial structure, shared by
  /// IDAResidentialForm and IDACommercialForm. As with IDAOtherForm the window is never closed by
  /// the user; OK and Cancel only hide it, and the caller reads return_value or return_val
  /// afterwards.
  /// </summary>
  public abstract class IDAStructureForm:Form
  {
    // Local Members

    /// <summary>
    /// The event type received at login, trimmed and lower-cased; empty with the first
    /// constructor.
    /// </summary>
    private string eventType = "";
    /// <summary>
    /// Holds the description field for fire, hazmat or collapsed and is set only by
    /// setEventTypeFieldName.
    /// </summary>
    public string eventTypeFieldName;
    /// <summary>
    /// Filled from the application configuration on Load while still null; ValidateData reads the
    /// housing damage settings through it, so validation depends on Load having run.
    /// </summary>
    private ARM360.ConfigurationManager.ARM360Configuration _arm360Config = null;
    /// <summary>
    /// Set to 1 only by OK_Click, once both validation and the depth check pass.
    /// </summary>
    public int return_value = 0;
    /// <summary>
    /// Set to -1 only by Cancel_Click.
    /// </summary>
    public int return_val = 0;
    private string _kind;
    private string _regionalSetting;
    /// <summary>
    /// When false, Link Photos does not show the photo dialog.
    /// </summary>
    private bool _allowTakingPhotos = true;
    private ESRI.ArcGIS.Mobile.FeatureCaching.FeatureSource _layer;
    /// <summary>
    /// Passed to the photo dialog as the row the photos belong to.
    /// </summary>
    private ESRI.ArcGIS.Mobile.FeatureCaching.FeatureDataRow _feature = null;

    private System.Windows.Forms.Label Status_label;
    public System.Windows.Forms.ComboBox StatusComboBox;
    private System.Windows.Forms.Label NameLabel;
    /// <summary>
    /// Owner's name or business name; the subclass exposes it under its own name.
    /// </summary>
    protected System.Windows.Forms.TextBox NameTextBox;
    private System.Windows.Forms.Label AddressLabel;
    public System.Windows.Forms.TextBox AddressTextBox;
    private System.Windows.Forms.Label DamageLevelLabel;
    public System.Windows.Forms.ComboBox DamageLevelComboBox;
    private System.Windows.Forms.Label FloodDamageLabel;
    public System.Windows.Forms.ComboBox FloodDamageComboBox;
    private System.Windows.Forms.Label DepthLabel;
    public System.Windows.Forms.TextBox FloodLevelTextBox;
    private System.Windows.Forms.Label eventTypeDescriptionLabel;
    public System.Windows.Forms.ComboBox eventTypeDescriptionComboBox;
    private System.Windows.Forms.Label CommentsLabel;
    public System.Windows.Forms.TextBox CommentsTextBox;
    private System.Windows.Forms.Button LinkPhotosButton;
    private System.Windows.Forms.Button ViewPhotosButton;
    public System.Windows.Forms.TextBox txtPhotos;
    private System.Windows.Forms.Button OK;
    private System.Windows.Forms.Button Cancel;

    #region CTOR

    /// <summary>
    /// Used when no event type applies: the event type list is hidden and eventTypeFieldName
    /// stays null. kind ("Residential" or "Commercial") starts the window title and nameLabel
    /// captions NameTextBox.
    /// </summary>
    protected IDAStructureForm(string kind, string nameLabel, string regionalSetting, bool allowTakingPhotos)
    {
      InitializeComponent();

      _kind = kind;
      NameLabel.Text = nameLabel;
      _regionalSetting = regionalSetting;
      _allowTakingPhotos = allowTakingPhotos;

      // Called after _regionalSetting is stored, because SetLabelText reads it.
      SetLabelText();

      // Hidden here. The second constructor shows them again, and SetControlStatus on Load decides
      // their final visibility.
      eventTypeDescriptionLabel.Visible = false;
      eventTypeDescriptionComboBox.Visible = false;
    }

    /// <summary>
    /// event_type picks the layout and the description field the event type list is loaded from.
    /// </summary>
    protected IDAStructureForm(string kind, string nameLabel, string event_type, string regionalSetting, bool allowTakingPhotos)
      : this(kind, nameLabel, regionalSetting, allowTakingPhotos)
    {
      // Load's SetControlStatus overrides this: "flood" or an unknown type hides the list again.
      eventTypeDescriptionLabel.Visible = true;
      eventTypeDescriptionComboBox.Visible = true;

      // Normalised so that "FIRE" or " fire " match the lower-case cases in setEventTypeFieldName,
      // EventTypeName and ValidateData.
      eventType = (event_type ?? "").Trim().ToLower();
      setEventTypeFieldName();
    }

    #endregion

    #region Properties

    /// <summary>
    /// Field names of the layer the subclass edits, used by LoadDomains.
    /// </summary>
    protected abstract string FloodDescriptionFieldName { get; }
    protected abstract string DamageLevelFieldName { get; }
    protected abstract string StatusFieldName { get; }

    public ESRI.ArcGIS.Mobile.FeatureCaching.FeatureSource Layer
    {
      set
      {
        _layer = value;
      }
    }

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
    /// Fills each drop-down from the domain of its field on _layer, so a Layer set after this call
    /// is not used. The event type list is filled only when a description field name was chosen.
    /// </summary>
    public void LoadDomains()
    {
      DomainHelpersClass.LoadDomainValues(FloodDamageComboBox, _layer, FloodDescriptionFieldName);
      DomainHelpersClass.LoadDomainValues(DamageLevelComboBox, _layer, DamageLevelFieldName);

      // Null for flood, for unknown types and with the first constructor.
      if (eventTypeFieldName != null)
        DomainHelpersClass.LoadDomainValues(eventTypeDescriptionComboBox, _layer, eventTypeFieldName);

      DomainHelpersClass.LoadDomainValues(StatusComboBox, _layer, StatusFieldName);
    }

    /// <summary>
    /// "Fire", "HazMat" or "Collapsed" for the event types that replace the flood controls, else
    /// null.
    /// </summary>
    private string EventTypeName()
    {
      switch (eventType)
      {
        case "fire":
          return "Fire";
        case "hazmat":
          return "HazMat";
        case "collapsed":
          return "Collapsed";
        default:
          return null;
      }
    }

    /// <summary>
    /// Field names come from the housing layer details, as in IDAOtherForm. Other types leave the
    /// name null.
    /// </summary>
    private void setEventTypeFieldName()
    {
      switch (eventType)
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
      }
    }

    /// <summary>
    /// Fire, hazmat and collapsed show their description list in place of the flood controls;
    /// flood, no event type and any unknown type get the flood layout.
    /// </summary>
    private void SetControlStatus()
    {
      // A null name means the flood layout. For "hazmat" the label becomes "HazMat Type:", and the
      // flood row controls are hidden.
      string name = EventTypeName();
      bool flood = name == null;
      if (!flood)
        eventTypeDescriptionLabel.Text = name + " Type:";

      FloodDamageLabel.Visible = flood;
      FloodDamageComboBox.Visible = flood;
      DepthLabel.Visible = flood;
      FloodLevelTextBox.Visible = flood;
      eventTypeDescriptionLabel.Visible = !flood;
      eventTypeDescriptionComboBox.Visible = !flood;

      // Under a demo licence the photo controls are disabled whatever _allowTakingPhotos says.
      if (LicenseClass.LicenseType == ARM360.Interfaces.ARM360LicenseClass.APP_LICENSE_TYPE.DEMO)
      {
        txtPhotos.Enabled = false;
        LinkPhotosButton.Enabled = false;
        ViewPhotosButton.Enabled = false;
      }
    }

    /// <summary>
    /// Matches "usa" and "mfb" exactly. Any other value keeps the designer text "Depth (m):".
    /// </summary>
    private void SetLabelText()
    {
      // The match is case-sensitive and untrimmed, unlike the title logic on Load, so "USA" keeps
      // "Depth (m):" while the title still reads IDA.
      switch (this._regionalSetting)
      {
        case "usa":
          this.DepthLabel.Text = "Depth (ft):";
          break;

        case "mfb":
          this.DepthLabel.Text = "Depth (m):";
          break;
      }
    }

    private static bool IsRequired(string setting)
    {
      // Case and surrounding spaces are ignored: " Required" counts as required, while "optional"
      // or an empty value does not.
      return setting.Trim().ToLower() == "required";
    }

    /// <summary>
    /// Checks the event fields against the housing "required" settings. Returns false and lists
    /// the missing fields in a message box when any is empty.
    /// </summary>
    private bool ValidateData()
    {
      var damageConfig = _arm360Config.HousingConfig.GeneralDamageConfig;
      List<string> errors = new List<string>();

      // The flood checks run only for an explicit "flood" type. With the first constructor
      // eventType is empty, so neither branch adds an error.
      if (eventType == "flood")
      {
        if (IsRequired(damageConfig.WaterInStructure) && FloodDamageComboBox.Text.Trim().Length == 0)
          errors.Add("Is (was) there water in the structure");

        // A water level is needed whenever the answer is "yes" in any case, whatever the
        // configured setting says.
        if (FloodDamageComboBox.Text.Trim().ToLower() == "yes" && FloodLevelTextBox.Text.Trim().Length == 0)
          errors.Add("Water level");
      }
      else if (EventTypeName() != null)
      {
        // Hazmat and collapsed reuse the FireDescription setting.
        if (IsRequired(damageConfig.FireDescription) && eventTypeDescriptionComboBox.Text.Trim().Length == 0)
          errors.Add(EventTypeName() + " Type needed");
      }

      if (errors.Count > 0)
      {
        // Each missing field goes on its own line; for example, picking "Yes" with a blank depth
        // lists only "Water level".
        MessageBox.Show("Please complete the following fields on the Comments page:\n\n" + string.Join("\n", errors) + "\n",
          "Fields Required", MessageBoxButtons.OK, MessageBoxIcon.Stop);
        return false;
      }

      return true;
    }

    private void OK_Click(object sender, EventArgs e)
    {
      // On failure return_value stays as it was and the form remains visible for correction.
      if (!ValidateData())
        return;

      // The same check as the depth box's focus check: "12" and "2.5" pass, while "-1" and
      // "1.2.3" fail and the form stays open.
      if (FloodLevelTextBox.Text != "" && !CheckDouble(FloodLevelTextBox.Text))
      {
        MessageBox.Show("Water level must be a number", "Error",
          MessageBoxButtons.OK, MessageBoxIcon.Error);
        return;
      }

      return_value = 1;
      this.Hide();
    }

    private void Cancel_Click(object sender, EventArgs e)
    {
      return_val = -1;
      this.Hide();
    }

    private void IDAStructureForm_FormClosing(object sender, FormClosingEventArgs e)
    {
      // Cancelling every close request makes the title-bar close button do nothing, so OK and
      // Cancel are the ways to dismiss the window.
      e.Cancel = true;
    }

    private void IDAStructureForm_Load(object sender, EventArgs e)
    {
      // This runs on Load rather than in the constructor because the second constructor sets
      // eventType only after the first one has finished. The title is built from kind and setting:
      // for example, "Commercial" with " MFB " gives "Commercial IIA".
      this.SetControlStatus();

      // "mfb" gives IIA; "usa" and anything else give IDA.
      this.Text = _kind + ((_regionalSetting ?? "").Trim().ToLower() == "mfb" ? " IIA" : " IDA");

      // Only fetched while null, so it is read once per form instance.
      if (_arm360Config == null)
        _arm360Config = ARM360.Core.Configuration.ARM360ApplicationConfig;
    }

    private void LinkPhotosButton_Click(object sender, EventArgs e)
    {
      // The photo form is built even when taking photos is not allowed, and its Photos value is
      // still copied back without showing it.
      PhotoMethodForm frmPhotoCapture = new PhotoMethodForm(_feature, this.txtPhotos.Text, _allowTakingPhotos);
      if (_allowTakingPhotos)
        frmPhotoCapture.ShowDialog();
      this.txtPhotos.Text = frmPhotoCapture.Photos;
      frmPhotoCapture.Dispose();
    }

    private void ViewPhotosButton_Click(object sender, EventArgs e)
    {
      // Blank or whitespace-only text counts as having no photo.
      if (this.txtPhotos.Text.Trim().Length == 0)
      {
        MessageBox.Show("No photo linked.  Use Link Photos button to link a photo.");
      }
      else
      {
        // The stored list is comma-separated, so the viewer gets each name separately; its
        // Photos() result then replaces the text, so any changes made in the viewer are kept.
        PreviewPhotoForm viewer = new PreviewPhotoForm(this.txtPhotos.Text.Split(','), true);
        viewer.ShowDialog();
        this.txtPhotos.Text = viewer.Photos();
        viewer.Dispose();
      }
    }

    private void FloodLevelTextBox_LostFocus(object sender, EventArgs e)
    {
      // An empty box is allowed. An invalid entry is cleared and focus is returned, so the box
      // cannot be left holding a non-number.
      if (FloodLevelTextBox.Text != "" && !CheckDouble(FloodLevelTextBox.Text))
      {
        MessageBox.Show("Value must be a number", "Error",
          MessageBoxButtons.OK, MessageBoxIcon.Error);
        FloodLevelTextBox.Text = "";
        FloodLevelTextBox.Focus();
      }
    }

    /// <summary>
    /// Accepts only digits and at most one '.' that parse as a number: "1.2.3", "4a" and "."
    /// fail.
    /// </summary>
    private bool CheckDouble(string value)
    {
      // Counts '.' while scanning, so a second one fails at once; any other non-digit, such as
      // '-', ',' or a space, also fails immediately.
      int dots = 0;
      foreach (char c in value)
      {
        if (c == '.')
          dots++;
        else if (!char.IsDigit(c))
          return false;
        if (dots > 1)
          return false;
      }
      double num;
      // The character scan alone would accept "." and "", so TryParse is what rejects them: both
      // return false here.
      return double.TryParse(value, out num);
    }

    #endregion

    #region Designer generated code
    private void InitializeComponent()
    {
      Font font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.Status_label = new System.Windows.Forms.Label();
      this.StatusComboBox = new System.Windows.Forms.ComboBox();
      this.NameLabel = new System.Windows.Forms.Label();
      this.NameTextBox = new System.Windows.Forms.TextBox();
      this.AddressLabel = new System.Windows.Forms.Label();
      this.AddressTextBox = new System.Windows.Forms.TextBox();
      this.DamageLevelLabel = new System.Windows.Forms.Label();
      this.DamageLevelComboBox = new System.Windows.Forms.ComboBox();
      this.FloodDamageLabel = new System.Windows.Forms.Label();
      this.FloodDamageComboBox = new System.Windows.Forms.ComboBox();
      this.DepthLabel = new System.Windows.Forms.Label();
      this.FloodLevelTextBox = new System.Windows.Forms.TextBox();
      this.eventTypeDescriptionLabel = new System.Windows.Forms.Label();
      this.eventTypeDescriptionComboBox = new System.Windows.Forms.ComboBox();
      this.CommentsLabel = new System.Windows.Forms.Label();
      this.CommentsTextBox = new System.Windows.Forms.TextBox();
      this.LinkPhotosButton = new System.Windows.Forms.Button();
      this.ViewPhotosButton = new System.Windows.Forms.Button();
      this.txtPhotos = new System.Windows.Forms.TextBox();
      this.OK = new System.Windows.Forms.Button();
      this.Cancel = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // Status_label
      // 
      this.Status_label.AutoSize = true;
      this.Status_label.Font = font;
      this.Status_label.ForeColor = Color.White;
      this.Status_label.Location = new Point(9, 15);
      this.Status_label.Text = "Status:";
      // 
      // StatusComboBox
      // 
      this.StatusComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.StatusComboBox.Font = font;
      this.StatusComboBox.Location = new Point(155, 11);
      this.StatusComboBox.Size = new Size(317, 28);
      // 
      // NameLabel (text set by the subclass)
      // 
      this.NameLabel.AutoSize = true;
      this.NameLabel.Font = font;
      this.NameLabel.ForeColor = Color.White;
      this.NameLabel.Location = new Point(9, 61);
      // 
      // NameTextBox
      // 
      this.NameTextBox.Font = font;
      this.NameTextBox.Location = new Point(155, 58);
      this.NameTextBox.MaxLength = 255;
      this.NameTextBox.Size = new Size(317, 26);
      // 
      // AddressLabel
      // 
      this.AddressLabel.AutoSize = true;
      this.AddressLabel.Font = font;
      this.AddressLabel.ForeColor = Color.White;
      this.AddressLabel.Location = new Point(9, 107);
      this.AddressLabel.Text = "Address:";
      // 
      // AddressTextBox
      // 
      this.AddressTextBox.Font = font;
      this.AddressTextBox.Location = new Point(155, 104);
      this.AddressTextBox.MaxLength = 255;
      this.AddressTextBox.Size = new Size(317, 26);
      // 
      // DamageLevelLabel
      // 
      this.DamageLevelLabel.AutoSize = true;
      this.DamageLevelLabel.Font = font;
      this.DamageLevelLabel.ForeColor = Color.White;
      this.DamageLevelLabel.Location = new Point(9, 153);
      this.DamageLevelLabel.Text = "Damage Level:";
      // 
      // DamageLevelComboBox
      // 
      this.DamageLevelComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.DamageLevelComboBox.Font = font;
      this.DamageLevelComboBox.Location = new Point(155, 149);
      this.DamageLevelComboBox.Size = new Size(317, 28);
      // 
      // FloodDamageLabel
      // 
      this.FloodDamageLabel.AutoSize = true;
      this.FloodDamageLabel.Font = font;
      this.FloodDamageLabel.ForeColor = Color.White;
      this.FloodDamageLabel.Location = new Point(9, 199);
      this.FloodDamageLabel.Text = "Flood Damage:";
      // 
      // FloodDamageComboBox
      // 
      this.FloodDamageComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.FloodDamageComboBox.Font = font;
      this.FloodDamageComboBox.Location = new Point(155, 195);
      this.FloodDamageComboBox.Size = new Size(176, 28);
      // 
      // DepthLabel
      // 
      this.DepthLabel.AutoSize = true;
      this.DepthLabel.Font = font;
      this.DepthLabel.ForeColor = Color.White;
      this.DepthLabel.Location = new Point(337, 199);
      this.DepthLabel.Text = "Depth (m):";
      // 
      // FloodLevelTextBox
      // 
      this.FloodLevelTextBox.Font = font;
      this.FloodLevelTextBox.Location = new Point(427, 196);
      this.FloodLevelTextBox.Size = new Size(43, 26);
      this.FloodLevelTextBox.LostFocus += new System.EventHandler(this.FloodLevelTextBox_LostFocus);
      // 
      // eventTypeDescriptionLabel (shares the flood row; text set by SetControlStatus)
      // 
      this.eventTypeDescriptionLabel.AutoSize = true;
      this.eventTypeDescriptionLabel.Font = font;
      this.eventTypeDescriptionLabel.ForeColor = Color.White;
      this.eventTypeDescriptionLabel.Location = new Point(9, 199);
      this.eventTypeDescriptionLabel.Text = "Fire Type:";
      // 
      // eventTypeDescriptionComboBox
      // 
      this.eventTypeDescriptionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.eventTypeDescriptionComboBox.Font = font;
      this.eventTypeDescriptionComboBox.Location = new Point(155, 195);
      this.eventTypeDescriptionComboBox.Size = new Size(317, 28);
      // 
      // CommentsLabel
      // 
      this.CommentsLabel.AutoSize = true;
      this.CommentsLabel.Font = font;
      this.CommentsLabel.ForeColor = Color.White;
      this.CommentsLabel.Location = new Point(9, 245);
      this.CommentsLabel.Text = "Comments:";
      // 
      // CommentsTextBox
      // 
      this.CommentsTextBox.Font = font;
      this.CommentsTextBox.Location = new Point(13, 268);
      this.CommentsTextBox.MaxLength = 255;
      this.CommentsTextBox.Multiline = true;
      this.CommentsTextBox.Size = new Size(330, 76);
      // 
      // LinkPhotosButton
      // 
      this.LinkPhotosButton.Font = font;
      this.LinkPhotosButton.Location = new Point(358, 245);
      this.LinkPhotosButton.Size = new Size(114, 44);
      this.LinkPhotosButton.Text = "Link Photos";
      this.LinkPhotosButton.UseVisualStyleBackColor = true;
      this.LinkPhotosButton.Click += new System.EventHandler(this.LinkPhotosButton_Click);
      // 
      // ViewPhotosButton
      // 
      this.ViewPhotosButton.Font = font;
      this.ViewPhotosButton.Location = new Point(358, 300);
      this.ViewPhotosButton.Size = new Size(114, 44);
      this.ViewPhotosButton.Text = "View Photos";
      this.ViewPhotosButton.UseVisualStyleBackColor = true;
      this.ViewPhotosButton.Click += new System.EventHandler(this.ViewPhotosButton_Click);
      // 
      // txtPhotos (hidden; holds the comma-separated photo names)
      // 
      this.txtPhotos.Font = font;
      this.txtPhotos.Location = new Point(349, 284);
      this.txtPhotos.Multiline = true;
      this.txtPhotos.ReadOnly = true;
      this.txtPhotos.Size = new Size(10, 10);
      this.txtPhotos.Visible = false;
      // 
      // OK
      // 
      this.OK.Font = font;
      this.OK.Location = new Point(66, 358);
      this.OK.Size = new Size(114, 44);
      this.OK.Text = "OK";
      this.OK.UseVisualStyleBackColor = true;
      this.OK.Click += new System.EventHandler(this.OK_Click);
      // 
      // Cancel
      // 
      this.Cancel.Font = font;
      this.Cancel.Location = new Point(305, 358);
      this.Cancel.Size = new Size(114, 44);
      this.Cancel.Text = "Cancel";
      this.Cancel.UseVisualStyleBackColor = true;
      this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
      // 
      // IDAStructureForm (controls added in tab order)
      // 
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = Color.DimGray;
      this.ClientSize = new Size(484, 416);
      this.Controls.Add(this.Status_label);
      this.Controls.Add(this.StatusComboBox);
      this.Controls.Add(this.NameLabel);
      this.Controls.Add(this.NameTextBox);
      this.Controls.Add(this.AddressLabel);
      this.Controls.Add(this.AddressTextBox);
      this.Controls.Add(this.DamageLevelLabel);
      this.Controls.Add(this.DamageLevelComboBox);
      this.Controls.Add(this.FloodDamageLabel);
      this.Controls.Add(this.FloodDamageComboBox);
      this.Controls.Add(this.DepthLabel);
      this.Controls.Add(this.FloodLevelTextBox);
      this.Controls.Add(this.eventTypeDescriptionLabel);
      this.Controls.Add(this.eventTypeDescriptionComboBox);
      this.Controls.Add(this.CommentsLabel);
      this.Controls.Add(this.CommentsTextBox);
      this.Controls.Add(this.LinkPhotosButton);
      this.Controls.Add(this.ViewPhotosButton);
      this.Controls.Add(this.txtPhotos);
      this.Controls.Add(this.OK);
      this.Controls.Add(this.Cancel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.MaximizeBox = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.IDAStructureForm_FormClosing);
      this.Load += new System.EventHandler(this.IDAStructureForm_Load);
      this.ResumeLayout(false);
      this.PerformLayout();
    }
    #endregion
  }
}
