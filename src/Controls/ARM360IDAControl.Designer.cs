namespace ARM360.Extensions.IDA.Controls
{
    partial class ARM360IDAControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ARM360IDAControl));
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.AddIDAResidentialButton = new System.Windows.Forms.ToolStripSplitButton();
            this.DestroyedButton = new System.Windows.Forms.ToolStripMenuItem();
            this.MajorButton = new System.Windows.Forms.ToolStripMenuItem();
            this.MinorButton = new System.Windows.Forms.ToolStripMenuItem();
            this.AffectedButton = new System.Windows.Forms.ToolStripMenuItem();
            this.NoneButton = new System.Windows.Forms.ToolStripMenuItem();
            this.LeveledButton = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.residentialAreaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AddIDACommercialButton = new System.Windows.Forms.ToolStripSplitButton();
            this.DestroyedCommButton = new System.Windows.Forms.ToolStripMenuItem();
            this.MajorCommButton = new System.Windows.Forms.ToolStripMenuItem();
            this.MinorCommButton = new System.Windows.Forms.ToolStripMenuItem();
            this.AffectedCommButton = new System.Windows.Forms.ToolStripMenuItem();
            this.NoneCommButton = new System.Windows.Forms.ToolStripMenuItem();
            this.LeveledCommButton = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.commercialAreaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AddIDAOtherButton = new System.Windows.Forms.ToolStripSplitButton();
            this.DestroyedOtherButton = new System.Windows.Forms.ToolStripMenuItem();
            this.MajorOtherButton = new System.Windows.Forms.ToolStripMenuItem();
            this.MinorOtherButton = new System.Windows.Forms.ToolStripMenuItem();
            this.AffectedOtherButton = new System.Windows.Forms.ToolStripMenuItem();
            this.NoneOtherButton = new System.Windows.Forms.ToolStripMenuItem();
            this.LeveledOtherButton = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.otherAreaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.toolStrip2.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip2
            // 
            this.toolStrip2.AutoSize = false;
            this.toolStrip2.BackColor = System.Drawing.Color.White;
            this.toolStrip2.CanOverflow = false;
            this.toolStrip2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AddIDAResidentialButton,
            this.AddIDACommercialButton,
            this.AddIDAOtherButton});
            this.toolStrip2.Location = new System.Drawing.Point(0, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(435, 60);
            this.toolStrip2.TabIndex = 29;
            // 
            // AddIDAResidentialButton
            // 
            this.AddIDAResidentialButton.DropDownButtonWidth = 50;
            this.AddIDAResidentialButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DestroyedButton,
            this.MajorButton,
            this.MinorButton,
            this.AffectedButton,
            this.NoneButton,
            this.LeveledButton,
            this.toolStripMenuItem3,
            this.residentialAreaToolStripMenuItem});
            this.AddIDAResidentialButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AddIDAResidentialButton.Image = ((System.Drawing.Image)(resources.GetObject("AddIDAResidentialButton.Image")));
            this.AddIDAResidentialButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.AddIDAResidentialButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AddIDAResidentialButton.Name = "AddIDAResidentialButton";
            this.AddIDAResidentialButton.Size = new System.Drawing.Size(124, 57);
            this.AddIDAResidentialButton.Text = "Residential";
            this.AddIDAResidentialButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.AddIDAResidentialButton.ToolTipText = "Add Residential Damage (IDA)";
            this.AddIDAResidentialButton.ButtonClick += new System.EventHandler(this.AddIDAResidentialButton_ButtonClick);
            // 
            // DestroyedButton
            // 
            this.DestroyedButton.AutoSize = false;
            this.DestroyedButton.CheckOnClick = true;
            this.DestroyedButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DestroyedButton.Image = ((System.Drawing.Image)(resources.GetObject("DestroyedButton.Image")));
            this.DestroyedButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.DestroyedButton.Name = "DestroyedButton";
            this.DestroyedButton.Size = new System.Drawing.Size(168, 38);
            this.DestroyedButton.Text = "Destroyed";
            this.DestroyedButton.Click += new System.EventHandler(this.AddIDAResidentialItem_ItemClicked);
            // 
            // MajorButton
            // 
            this.MajorButton.CheckOnClick = true;
            this.MajorButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MajorButton.Image = ((System.Drawing.Image)(resources.GetObject("MajorButton.Image")));
            this.MajorButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.MajorButton.Name = "MajorButton";
            this.MajorButton.Size = new System.Drawing.Size(191, 38);
            this.MajorButton.Text = "Major";
            this.MajorButton.Click += new System.EventHandler(this.AddIDAResidentialItem_ItemClicked);
            // 
            // MinorButton
            // 
            this.MinorButton.CheckOnClick = true;
            this.MinorButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MinorButton.Image = ((System.Drawing.Image)(resources.GetObject("MinorButton.Image")));
            this.MinorButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.MinorButton.Name = "MinorButton";
            this.MinorButton.Size = new System.Drawing.Size(191, 38);
            this.MinorButton.Text = "Minor";
            this.MinorButton.Click += new System.EventHandler(this.AddIDAResidentialItem_ItemClicked);
            // 
            // AffectedButton
            // 
            this.AffectedButton.AutoSize = false;
            this.AffectedButton.CheckOnClick = true;
            this.AffectedButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AffectedButton.Image = ((System.Drawing.Image)(resources.GetObject("AffectedButton.Image")));
            this.AffectedButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.AffectedButton.Name = "AffectedButton";
            this.AffectedButton.Size = new System.Drawing.Size(168, 38);
            this.AffectedButton.Text = "Affected";
            this.AffectedButton.Click += new System.EventHandler(this.AddIDAResidentialItem_ItemClicked);
            // 
            // NoneButton
            // 
            this.NoneButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.NoneButton.Image = ((System.Drawing.Image)(resources.GetObject("NoneButton.Image")));
            this.NoneButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.NoneButton.Name = "NoneButton";
            this.NoneButton.Size = new System.Drawing.Size(191, 38);
            this.NoneButton.Text = "No Damage";
            this.NoneButton.Click += new System.EventHandler(this.AddIDAResidentialItem_ItemClicked);
            // 
            // LeveledButton
            // 
            this.LeveledButton.CheckOnClick = true;
            this.LeveledButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LeveledButton.Image = ((System.Drawing.Image)(resources.GetObject("LeveledButton.Image")));
            this.LeveledButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.LeveledButton.Name = "LeveledButton";
            this.LeveledButton.Size = new System.Drawing.Size(191, 38);
            this.LeveledButton.Text = "Inaccessible";
            this.LeveledButton.Click += new System.EventHandler(this.AddIDAResidentialItem_ItemClicked);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(188, 6);
            // 
            // residentialAreaToolStripMenuItem
            // 
            this.residentialAreaToolStripMenuItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.residentialAreaToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("residentialAreaToolStripMenuItem.Image")));
            this.residentialAreaToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.residentialAreaToolStripMenuItem.Name = "residentialAreaToolStripMenuItem";
            this.residentialAreaToolStripMenuItem.Size = new System.Drawing.Size(191, 38);
            this.residentialAreaToolStripMenuItem.Tag = "area";
            this.residentialAreaToolStripMenuItem.Text = "Add Multiple";
            this.residentialAreaToolStripMenuItem.CheckedChanged += new System.EventHandler(this.DrawIDAArea_Button_CheckChanged);
            this.residentialAreaToolStripMenuItem.Click += new System.EventHandler(this.residentialAreaToolStripMenuItem_Click);
            // 
            // AddIDACommercialButton
            // 
            this.AddIDACommercialButton.BackColor = System.Drawing.SystemColors.Control;
            this.AddIDACommercialButton.DropDownButtonWidth = 50;
            this.AddIDACommercialButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DestroyedCommButton,
            this.MajorCommButton,
            this.MinorCommButton,
            this.AffectedCommButton,
            this.NoneCommButton,
            this.LeveledCommButton,
            this.toolStripMenuItem2,
            this.commercialAreaToolStripMenuItem});
            this.AddIDACommercialButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AddIDACommercialButton.Image = ((System.Drawing.Image)(resources.GetObject("AddIDACommercialButton.Image")));
            this.AddIDACommercialButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.AddIDACommercialButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AddIDACommercialButton.Name = "AddIDACommercialButton";
            this.AddIDACommercialButton.Size = new System.Drawing.Size(129, 57);
            this.AddIDACommercialButton.Text = "Commercial";
            this.AddIDACommercialButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.AddIDACommercialButton.ToolTipText = "Add Commercial Damage (IDA)";
            this.AddIDACommercialButton.ButtonClick += new System.EventHandler(this.AddIDACommercialButton_ButtonClick);
            // 
            // DestroyedCommButton
            // 
            this.DestroyedCommButton.AutoSize = false;
            this.DestroyedCommButton.CheckOnClick = true;
            this.DestroyedCommButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DestroyedCommButton.Image = ((System.Drawing.Image)(resources.GetObject("DestroyedCommButton.Image")));
            this.DestroyedCommButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.DestroyedCommButton.Name = "DestroyedCommButton";
            this.DestroyedCommButton.Size = new System.Drawing.Size(168, 38);
            this.DestroyedCommButton.Text = "Destroyed";
            this.DestroyedCommButton.Click += new System.EventHandler(this.AddIDACommercialItem_ItemClicked);
            // 
            // MajorCommButton
            // 
            this.MajorCommButton.CheckOnClick = true;
            this.MajorCommButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MajorCommButton.Image = ((System.Drawing.Image)(resources.GetObject("MajorCommButton.Image")));
            this.MajorCommButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.MajorCommButton.Name = "MajorCommButton";
            this.MajorCommButton.Size = new System.Drawing.Size(191, 38);
            this.MajorCommButton.Text = "Major";
            this.MajorCommButton.Click += new System.EventHandler(this.AddIDACommercialItem_ItemClicked);
            // 
            // MinorCommButton
            // 
            this.MinorCommButton.CheckOnClick = true;
            this.MinorCommButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MinorCommButton.Image = ((System.Drawing.Image)(resources.GetObject("MinorCommButton.Image")));
            this.MinorCommButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.MinorCommButton.Name = "MinorCommButton";
            this.MinorCommButton.Size = new System.Drawing.Size(191, 38);
            this.MinorCommButton.Text = "Minor";
            this.MinorCommButton.Click += new System.EventHandler(this.AddIDACommercialItem_ItemClicked);
            // 
            // AffectedCommButton
            // 
            this.AffectedCommButton.AutoSize = false;
            this.AffectedCommButton.BackColor = System.Drawing.SystemColors.Control;
            this.AffectedCommButton.CheckOnClick = true;
            this.AffectedCommButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AffectedCommButton.Image = ((System.Drawing.Image)(resources.GetObject("AffectedCommButton.Image")));
            this.AffectedCommButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.AffectedCommButton.Name = "AffectedCommButton";
            this.AffectedCommButton.Size = new System.Drawing.Size(168, 38);
            this.AffectedCommButton.Text = "Affected";
            this.AffectedCommButton.Click += new System.EventHandler(this.AddIDACommercialItem_ItemClicked);
            // 
            // NoneCommButton
            // 
            this.NoneCommButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.NoneCommButton.Image = ((System.Drawing.Image)(resources.GetObject("NoneCommButton.Image")));
            this.NoneCommButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.NoneCommButton.Name = "NoneCommButton";
            this.NoneCommButton.Size = new System.Drawing.Size(191, 38);
            this.NoneCommButton.Text = "No Damage";
            this.NoneCommButton.Click += new System.EventHandler(this.AddIDACommercialItem_ItemClicked);
            // 
            // LeveledCommButton
            // 
            this.LeveledCommButton.AutoSize = false;
            this.LeveledCommButton.CheckOnClick = true;
            this.LeveledCommButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LeveledCommButton.Image = ((System.Drawing.Image)(resources.GetObject("LeveledCommButton.Image")));
            this.LeveledCommButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.LeveledCommButton.Name = "LeveledCommButton";
            this.LeveledCommButton.Size = new System.Drawing.Size(168, 38);
            this.LeveledCommButton.Text = "Inaccessible";
            this.LeveledCommButton.Click += new System.EventHandler(this.AddIDACommercialItem_ItemClicked);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(188, 6);
            // 
            // commercialAreaToolStripMenuItem
            // 
            this.commercialAreaToolStripMenuItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.commercialAreaToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("commercialAreaToolStripMenuItem.Image")));
            this.commercialAreaToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.commercialAreaToolStripMenuItem.Name = "commercialAreaToolStripMenuItem";
            this.commercialAreaToolStripMenuItem.Size = new System.Drawing.Size(191, 38);
            this.commercialAreaToolStripMenuItem.Tag = "area";
            this.commercialAreaToolStripMenuItem.Text = "Add Multiple";
            this.commercialAreaToolStripMenuItem.CheckedChanged += new System.EventHandler(this.DrawIDAArea_Button_CheckChanged);
            this.commercialAreaToolStripMenuItem.Click += new System.EventHandler(this.commercialAreaToolStripMenuItem_Click);
            // 
            // AddIDAOtherButton
            // 
            this.AddIDAOtherButton.DropDownButtonWidth = 50;
            this.AddIDAOtherButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DestroyedOtherButton,
            this.MajorOtherButton,
            this.MinorOtherButton,
            this.AffectedOtherButton,
            this.NoneOtherButton,
            this.LeveledOtherButton,
            this.toolStripMenuItem1,
            this.otherAreaToolStripMenuItem});
            this.AddIDAOtherButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AddIDAOtherButton.Image = ((System.Drawing.Image)(resources.GetObject("AddIDAOtherButton.Image")));
            this.AddIDAOtherButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.AddIDAOtherButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AddIDAOtherButton.Name = "AddIDAOtherButton";
            this.AddIDAOtherButton.Size = new System.Drawing.Size(150, 57);
            this.AddIDAOtherButton.Text = "Other Structures";
            this.AddIDAOtherButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.AddIDAOtherButton.ToolTipText = "Add Other Damage (IDA)";
            this.AddIDAOtherButton.ButtonClick += new System.EventHandler(this.AddIDAOtherButton_ButtonClick);
            // 
            // DestroyedOtherButton
            // 
            this.DestroyedOtherButton.AutoSize = false;
            this.DestroyedOtherButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DestroyedOtherButton.Image = ((System.Drawing.Image)(resources.GetObject("DestroyedOtherButton.Image")));
            this.DestroyedOtherButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.DestroyedOtherButton.Name = "DestroyedOtherButton";
            this.DestroyedOtherButton.Size = new System.Drawing.Size(168, 38);
            this.DestroyedOtherButton.Text = "Destroyed";
            this.DestroyedOtherButton.Click += new System.EventHandler(this.AddIDAOtherItem_ItemClicked);
            // 
            // MajorOtherButton
            // 
            this.MajorOtherButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MajorOtherButton.Image = ((System.Drawing.Image)(resources.GetObject("MajorOtherButton.Image")));
            this.MajorOtherButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.MajorOtherButton.Name = "MajorOtherButton";
            this.MajorOtherButton.Size = new System.Drawing.Size(191, 38);
            this.MajorOtherButton.Text = "Major";
            this.MajorOtherButton.Click += new System.EventHandler(this.AddIDAOtherItem_ItemClicked);
            // 
            // MinorOtherButton
            // 
            this.MinorOtherButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MinorOtherButton.Image = ((System.Drawing.Image)(resources.GetObject("MinorOtherButton.Image")));
            this.MinorOtherButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.MinorOtherButton.Name = "MinorOtherButton";
            this.MinorOtherButton.Size = new System.Drawing.Size(191, 38);
            this.MinorOtherButton.Text = "Minor";
            this.MinorOtherButton.Click += new System.EventHandler(this.AddIDAOtherItem_ItemClicked);
            // 
            // AffectedOtherButton
            // 
            this.AffectedOtherButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AffectedOtherButton.Image = ((System.Drawing.Image)(resources.GetObject("AffectedOtherButton.Image")));
            this.AffectedOtherButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.AffectedOtherButton.Name = "AffectedOtherButton";
            this.AffectedOtherButton.Size = new System.Drawing.Size(191, 38);
            this.AffectedOtherButton.Text = "Affected";
            this.AffectedOtherButton.Click += new System.EventHandler(this.AddIDAOtherItem_ItemClicked);
            // 
            // NoneOtherButton
            // 
            this.NoneOtherButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.NoneOtherButton.Image = ((System.Drawing.Image)(resources.GetObject("NoneOtherButton.Image")));
            this.NoneOtherButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.NoneOtherButton.Name = "NoneOtherButton";
            this.NoneOtherButton.Size = new System.Drawing.Size(191, 38);
            this.NoneOtherButton.Text = "No Damage";
            this.NoneOtherButton.Click += new System.EventHandler(this.AddIDAOtherItem_ItemClicked);
            // 
            // LeveledOtherButton
            // 
            this.LeveledOtherButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LeveledOtherButton.Image = ((System.Drawing.Image)(resources.GetObject("LeveledOtherButton.Image")));
            this.LeveledOtherButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.LeveledOtherButton.Name = "LeveledOtherButton";
            this.LeveledOtherButton.Size = new System.Drawing.Size(191, 38);
            this.LeveledOtherButton.Text = "Inaccessible";
            this.LeveledOtherButton.Click += new System.EventHandler(this.AddIDAOtherItem_ItemClicked);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(188, 6);
            // 
            // otherAreaToolStripMenuItem
            // 
            this.otherAreaToolStripMenuItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.otherAreaToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("otherAreaToolStripMenuItem.Image")));
            this.otherAreaToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.otherAreaToolStripMenuItem.Name = "otherAreaToolStripMenuItem";
            this.otherAreaToolStripMenuItem.Size = new System.Drawing.Size(191, 38);
            this.otherAreaToolStripMenuItem.Tag = "area";
            this.otherAreaToolStripMenuItem.Text = "Add Multiple";
            this.otherAreaToolStripMenuItem.CheckedChanged += new System.EventHandler(this.DrawIDAArea_Button_CheckChanged);
            this.otherAreaToolStripMenuItem.Click += new System.EventHandler(this.otherAreaToolStripMenuItem_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "destroyed house-32.png");
            // 
            // ARM360IDAControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.toolStrip2);
            this.Name = "ARM360IDAControl";
            this.Size = new System.Drawing.Size(435, 60);
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolStripSplitButton AddIDAResidentialButton;
        private System.Windows.Forms.ToolStripMenuItem AffectedButton;
        private System.Windows.Forms.ToolStripMenuItem MinorButton;
        private System.Windows.Forms.ToolStripMenuItem MajorButton;
        private System.Windows.Forms.ToolStripMenuItem DestroyedButton;
        private System.Windows.Forms.ToolStripMenuItem LeveledButton;
        private System.Windows.Forms.ToolStripSplitButton AddIDACommercialButton;
        private System.Windows.Forms.ToolStripMenuItem AffectedCommButton;
        private System.Windows.Forms.ToolStripMenuItem MinorCommButton;
        private System.Windows.Forms.ToolStripMenuItem MajorCommButton;
        private System.Windows.Forms.ToolStripMenuItem DestroyedCommButton;
        private System.Windows.Forms.ToolStripMenuItem LeveledCommButton;
        private System.Windows.Forms.ToolStripMenuItem NoneButton;
        private System.Windows.Forms.ToolStripMenuItem NoneCommButton;
        private System.Windows.Forms.ToolStripSplitButton AddIDAOtherButton;
        private System.Windows.Forms.ToolStripMenuItem DestroyedOtherButton;
        private System.Windows.Forms.ToolStripMenuItem MajorOtherButton;
        private System.Windows.Forms.ToolStripMenuItem MinorOtherButton;
        private System.Windows.Forms.ToolStripMenuItem AffectedOtherButton;
        private System.Windows.Forms.ToolStripMenuItem NoneOtherButton;
        private System.Windows.Forms.ToolStripMenuItem LeveledOtherButton;
        private System.Windows.Forms.ImageList imageList1;
        public System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripMenuItem residentialAreaToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem commercialAreaToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem otherAreaToolStripMenuItem;
    }
}
