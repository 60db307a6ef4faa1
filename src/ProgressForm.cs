using System;
using System.Drawing;
using System.Windows.Forms;

namespace ARM360.Extensions.IDA
{
  /// <summary>
  /// Shows the progress of a long add. The caller shows it, calls Update for each step and closes
  /// it; the user cannot close it.
  /// </summary>
  public class ProgressForm:Form
  {
    private System.Windows.Forms.Label TitleLabel;
    private System.Windows.Forms.Label MessageLabel;
    private System.Windows.Forms.ProgressBar Progress;

    public ProgressForm(string regionalSetting)
    {
      InitializeComponent();
    }

    /// <summary>
    /// Shows title (also as the window text), message under it and value within min..max, then
    /// paints at once, since the caller keeps the UI thread busy.
    /// </summary>
    public void Update(int min, int max, int value, string message, string title)
    {
      this.Text = title;
      TitleLabel.Text = title;
      MessageLabel.Text = message;
      Progress.Minimum = min;
      Progress.Maximum = max;
      Progress.Value = value;
      this.Refresh();
    }

    #region Designer generated code
    private void InitializeComponent()
    {
      Font font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.TitleLabel = new System.Windows.Forms.Label();
      this.MessageLabel = new System.Windows.Forms.Label();
      this.Progress = new System.Windows.Forms.ProgressBar();
      this.SuspendLayout();
      // 
      // TitleLabel
      // 
      this.TitleLabel.Font = font;
      this.TitleLabel.ForeColor = Color.White;
      this.TitleLabel.Location = new Point(12, 12);
      this.TitleLabel.Size = new Size(460, 24);
      // 
      // MessageLabel
      // 
      this.MessageLabel.Font = font;
      this.MessageLabel.ForeColor = Color.White;
      this.MessageLabel.Location = new Point(12, 42);
      this.MessageLabel.Size = new Size(460, 48);
      // 
      // Progress
      // 
      this.Progress.Location = new Point(16, 98);
      this.Progress.Size = new Size(452, 30);
      // 
      // ProgressForm
      // 
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = Color.DimGray;
      this.ClientSize = new Size(484, 142);
      this.ControlBox = false;
      this.Controls.Add(this.TitleLabel);
      this.Controls.Add(this.MessageLabel);
      this.Controls.Add(this.Progress);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.ResumeLayout(false);
    }
    #endregion
  }
}
