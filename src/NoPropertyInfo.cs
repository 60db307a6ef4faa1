/*
 * Asks a yes/no question when a location has no property information and offers a check box to
 * suppress the question. Yes or Enter sets dlgResult and closes; No or Escape clears it and
 * closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ARM360.Extensions.IDA
{
  /// <summary>
  /// Asks whether to add an assessment where no property information was found. The caller reads
  /// dlgResult and NoMessage.Checked after ShowDialog.
  /// </summary>
  public class NoPropertyInfo:Form
  {
    /// <summary>
    /// True only after Yes; No or closing the window leaves it false.
    /// </summary>
    public bool dlgResult = false;
    /// <summary>
    /// Its checked state is kept whichever button is pressed, so the caller can honour it after No
    /// as well as after Yes.
    /// </summary>
    public System.Windows.Forms.CheckBox NoMessage;
    private System.Windows.Forms.Label MessageLabel;
    private System.Windows.Forms.Button Yes;
    private System.Windows.Forms.Button No;

    public NoPropertyInfo()
    {
      InitializeComponent();
    }

    private void Yes_Click(object sender, EventArgs e)
    {
      dlgResult = true;
      this.Close();
    }

    private void No_Click(object sender, EventArgs e)
    {
      dlgResult = false;
      this.Close();
    }

    #region Designer generated code
    private void InitializeComponent()
    {
      Font font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.MessageLabel = new System.Windows.Forms.Label();
      this.NoMessage = new System.Windows.Forms.CheckBox();
      this.Yes = new System.Windows.Forms.Button();
      this.No = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // MessageLabel
      // 
      this.MessageLabel.Font = font;
      this.MessageLabel.ForeColor = Color.White;
      this.MessageLabel.Location = new Point(12, 12);
      this.MessageLabel.Size = new Size(460, 72);
      this.MessageLabel.Text = "No property information was found at this location.\n\nDo you want to add the assessment anyway?";
      // 
      // NoMessage
      // 
      this.NoMessage.AutoSize = true;
      this.NoMessage.Font = font;
      this.NoMessage.ForeColor = Color.White;
      this.NoMessage.Location = new Point(16, 94);
      this.NoMessage.Text = "Do not show this message again";
      // 
      // Yes
      // 
      this.Yes.Font = font;
      this.Yes.Location = new Point(66, 136);
      this.Yes.Size = new Size(114, 44);
      this.Yes.Text = "Yes";
      this.Yes.UseVisualStyleBackColor = true;
      this.Yes.Click += new System.EventHandler(this.Yes_Click);
      // 
      // No
      // 
      this.No.Font = font;
      this.No.Location = new Point(305, 136);
      this.No.Size = new Size(114, 44);
      this.No.Text = "No";
      this.No.UseVisualStyleBackColor = true;
      this.No.Click += new System.EventHandler(this.No_Click);
      // 
      // NoPropertyInfo
      // 
      this.AcceptButton = this.Yes;
      this.CancelButton = this.No;
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = Color.DimGray;
      this.ClientSize = new Size(484, 194);
      this.Controls.Add(this.MessageLabel);
      this.Controls.Add(this.NoMessage);
      this.Controls.Add(this.Yes);
      this.Controls.Add(this.No);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "No Property Information";
      this.ResumeLayout(false);
      this.PerformLayout();
    }
    #endregion
  }
}
