/*
 * Shows how many addresses a selected area holds and lets the user pick one damage level from the
 * supplied list to apply to all of them. The constructor builds the message and fills the list,
 * selecting the first entry. Continue or Enter sets _continue and closes; Cancel or Escape clears
 * it and closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ARM360.Extensions.IDA
{
  /// <summary>
  /// Asks for the damage level given to every address in a selected area. The caller reads
  /// _continue and LevelComboBox.SelectedItem after ShowDialog.
  /// </summary>
  public class DamageAreaForm:Form
  {
    /// <summary>
    /// True only after Continue; Cancel or closing the window leaves it false.
    /// </summary>
    public bool _continue = false;
    public System.Windows.Forms.ComboBox LevelComboBox;
    private System.Windows.Forms.Label MessageLabel;
    private System.Windows.Forms.Button Continue;
    private System.Windows.Forms.Button Cancel;

    /// <summary>
    /// levels are the damage-level domain values, count the number of addresses in the area and
    /// idaType "Residential", "Commercial" or "Other".
    /// </summary>
    public DamageAreaForm(List<ARM360.Core.ComboBoxItemClass> levels, int count, string idaType, string regionalSetting)
    {
      InitializeComponent();

      // "mfb" gives IIA; "usa" and anything else give IDA.
      string assessment = (regionalSetting ?? "").Trim().ToLower() == "mfb" ? "IIA" : "IDA";
      // For example, count 1, idaType "Residential" and setting "usa" give "The selected area
      // holds 1 address. Add Residential IDA assessments for all of them at this damage level:",
      // while count 0 takes the plural.
      MessageLabel.Text = string.Format("The selected area holds {0} {1}. Add {2} {3} assessments for all of them at this damage level:",
        count, count == 1 ? "address" : "addresses", idaType, assessment);

      // The items are the caller's own objects, so SelectedItem is one of them; an empty list
      // leaves SelectedItem null.
      LevelComboBox.Items.AddRange(levels.ToArray());
      if (LevelComboBox.Items.Count > 0)
        LevelComboBox.SelectedIndex = 0;
    }

    private void Continue_Click(object sender, EventArgs e)
    {
      _continue = true;
      this.Close();
    }

    private void Cancel_Click(object sender, EventArgs e)
    {
      _continue = false;
      this.Close();
    }

    #region Designer generated code
    private void InitializeComponent()
    {
      Font font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.MessageLabel = new System.Windows.Forms.Label();
      this.LevelComboBox = new System.Windows.Forms.ComboBox();
      this.Continue = new System.Windows.Forms.Button();
      this.Cancel = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // MessageLabel
      // 
      this.MessageLabel.Font = font;
      this.MessageLabel.ForeColor = Color.White;
      this.MessageLabel.Location = new Point(12, 12);
      this.MessageLabel.Size = new Size(460, 72);
      // 
      // LevelComboBox
      // 
      this.LevelComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.LevelComboBox.Font = font;
      this.LevelComboBox.Location = new Point(16, 94);
      this.LevelComboBox.Size = new Size(452, 28);
      // 
      // Continue
      // 
      this.Continue.Font = font;
      this.Continue.Location = new Point(66, 144);
      this.Continue.Size = new Size(114, 44);
      this.Continue.Text = "Continue";
      this.Continue.UseVisualStyleBackColor = true;
      this.Continue.Click += new System.EventHandler(this.Continue_Click);
      // 
      // Cancel
      // 
      this.Cancel.Font = font;
      this.Cancel.Location = new Point(305, 144);
      this.Cancel.Size = new Size(114, 44);
      this.Cancel.Text = "Cancel";
      this.Cancel.UseVisualStyleBackColor = true;
      this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
      // 
      // DamageAreaForm
      // 
      this.AcceptButton = this.Continue;
      this.CancelButton = this.Cancel;
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = Color.DimGray;
      this.ClientSize = new Size(484, 202);
      this.Controls.Add(this.MessageLabel);
      this.Controls.Add(this.LevelComboBox);
      this.Controls.Add(this.Continue);
      this.Controls.Add(this.Cancel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Damage Level";
      this.ResumeLayout(false);
    }
    #endregion
  }
}
