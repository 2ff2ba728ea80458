namespace GUI
{
    partial class frmAbout
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAbout));
            this.AboutWebLink = new System.Windows.Forms.LinkLabel();
            this.LabelAboutVersion = new System.Windows.Forms.Label();
            this.LabelAboutTitle = new System.Windows.Forms.Label();
            this.LabelAboutDisclaimer = new System.Windows.Forms.Label();
            this.LabelAboutDescription = new System.Windows.Forms.Label();
            this.AboutOKButton = new System.Windows.Forms.Button();
            this.AboutProductPicture = new System.Windows.Forms.PictureBox();
            this.CompanyLogo = new System.Windows.Forms.PictureBox();
            this.LabelAboutFirmware = new System.Windows.Forms.Label();
            this.LabelSerialTimeStamp = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.AboutProductPicture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CompanyLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // AboutWebLink
            // 
            this.AboutWebLink.AutoSize = true;
            this.AboutWebLink.BackColor = System.Drawing.Color.Transparent;
            this.AboutWebLink.Location = new System.Drawing.Point(256, 129);
            this.AboutWebLink.Name = "AboutWebLink";
            this.AboutWebLink.Size = new System.Drawing.Size(145, 13);
            this.AboutWebLink.TabIndex = 20;
            this.AboutWebLink.TabStop = true;
            this.AboutWebLink.Text = "http://www.northwind-devices.example";
            this.AboutWebLink.Click += new System.EventHandler(this.AboutWebLink_Click);
            // 
            // LabelAboutVersion
            // 
            this.LabelAboutVersion.AutoSize = true;
            this.LabelAboutVersion.BackColor = System.Drawing.Color.Transparent;
            this.LabelAboutVersion.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelAboutVersion.Location = new System.Drawing.Point(156, 60);
            this.LabelAboutVersion.Name = "LabelAboutVersion";
            this.LabelAboutVersion.Size = new System.Drawing.Size(10, 14);
            this.LabelAboutVersion.TabIndex = 18;
            this.LabelAboutVersion.Text = ".";
            // 
            // LabelAboutTitle
            // 
            this.LabelAboutTitle.AutoSize = true;
            this.LabelAboutTitle.BackColor = System.Drawing.Color.Transparent;
            this.LabelAboutTitle.Font = new System.Drawing.Font("Arial", 15.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelAboutTitle.Location = new System.Drawing.Point(180, 12);
            this.LabelAboutTitle.Name = "LabelAboutTitle";
            this.LabelAboutTitle.Size = new System.Drawing.Size(16, 24);
            this.LabelAboutTitle.TabIndex = 17;
            this.LabelAboutTitle.Text = ".";
            // 
            // LabelAboutDisclaimer
            // 
            this.LabelAboutDisclaimer.BackColor = System.Drawing.Color.Transparent;
            this.LabelAboutDisclaimer.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.LabelAboutDisclaimer.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelAboutDisclaimer.Location = new System.Drawing.Point(10, 152);
            this.LabelAboutDisclaimer.Name = "LabelAboutDisclaimer";
            this.LabelAboutDisclaimer.Size = new System.Drawing.Size(391, 83);
            this.LabelAboutDisclaimer.TabIndex = 15;
            // 
            // LabelAboutDescription
            // 
            this.LabelAboutDescription.AutoSize = true;
            this.LabelAboutDescription.BackColor = System.Drawing.Color.Transparent;
            this.LabelAboutDescription.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelAboutDescription.Location = new System.Drawing.Point(156, 41);
            this.LabelAboutDescription.Name = "LabelAboutDescription";
            this.LabelAboutDescription.Size = new System.Drawing.Size(10, 15);
            this.LabelAboutDescription.TabIndex = 14;
            this.LabelAboutDescription.Text = ".";
            // 
            // AboutOKButton
            // 
            this.AboutOKButton.AutoSize = true;
            this.AboutOKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.AboutOKButton.Location = new System.Drawing.Point(326, 9);
            this.AboutOKButton.Name = "AboutOKButton";
            this.AboutOKButton.Size = new System.Drawing.Size(75, 23);
            this.AboutOKButton.TabIndex = 13;
            this.AboutOKButton.Text = "Close";
            this.AboutOKButton.UseVisualStyleBackColor = true;
            // 
            // AboutProductPicture
            // 
            this.AboutProductPicture.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.AboutProductPicture.ErrorImage = null;
            this.AboutProductPicture.Image = ((System.Drawing.Image)(resources.GetObject("AboutProductPicture.Image")));
            this.AboutProductPicture.Location = new System.Drawing.Point(10, 44);
            this.AboutProductPicture.Name = "AboutProductPicture";
            this.AboutProductPicture.Size = new System.Drawing.Size(134, 79);
            this.AboutProductPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.AboutProductPicture.TabIndex = 19;
            this.AboutProductPicture.TabStop = false;
            // 
            // CompanyLogo
            // 
            this.CompanyLogo.BackColor = System.Drawing.Color.Transparent;
            this.CompanyLogo.Image = ((System.Drawing.Image)(resources.GetObject("CompanyLogo.Image")));
            this.CompanyLogo.Location = new System.Drawing.Point(10, 5);
            this.CompanyLogo.Name = "CompanyLogo";
            this.CompanyLogo.Size = new System.Drawing.Size(164, 30);
            this.CompanyLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.CompanyLogo.TabIndex = 21;
            this.CompanyLogo.TabStop = false;
            // 
            // LabelAboutFirmware
            // 
            this.LabelAboutFirmware.AutoSize = true;
            this.LabelAboutFirmware.BackColor = System.Drawing.Color.Transparent;
            this.LabelAboutFirmware.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelAboutFirmware.Location = new System.Drawing.Point(156, 79);
            this.LabelAboutFirmware.Name = "LabelAboutFirmware";
            this.LabelAboutFirmware.Size = new System.Drawing.Size(10, 14);
            this.LabelAboutFirmware.TabIndex = 22;
            this.LabelAboutFirmware.Text = ".";
            // 
            // LabelSerialTimeStamp
            // 
            this.LabelSerialTimeStamp.AutoSize = true;
            this.LabelSerialTimeStamp.BackColor = System.Drawing.Color.Transparent;
            this.LabelSerialTimeStamp.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelSerialTimeStamp.Location = new System.Drawing.Point(156, 98);
            this.LabelSerialTimeStamp.Name = "LabelSerialTimeStamp";
            this.LabelSerialTimeStamp.Size = new System.Drawing.Size(10, 14);
            this.LabelSerialTimeStamp.TabIndex = 23;
            this.LabelSerialTimeStamp.Text = ".";
            // 
            // frmAbout
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(415, 242);
            this.ControlBox = false;
            this.Controls.Add(this.LabelSerialTimeStamp);
            this.Controls.Add(this.LabelAboutFirmware);
            this.Controls.Add(this.CompanyLogo);
            this.Controls.Add(this.LabelAboutVersion);
            this.Controls.Add(this.LabelAboutTitle);
            this.Controls.Add(this.LabelAboutDisclaimer);
            this.Controls.Add(this.LabelAboutDescription);
            this.Controls.Add(this.AboutOKButton);
            this.Controls.Add(this.AboutWebLink);
            this.Controls.Add(this.AboutProductPicture);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmAbout";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "About AD-340 Audio Delay";
            ((System.ComponentModel.ISupportInitialize)(this.AboutProductPicture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CompanyLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.LinkLabel AboutWebLink;
        private System.Windows.Forms.PictureBox AboutProductPicture;
        private System.Windows.Forms.Label LabelAboutVersion;
        private System.Windows.Forms.Label LabelAboutTitle;
        private System.Windows.Forms.Label LabelAboutDisclaimer;
        private System.Windows.Forms.Label LabelAboutDescription;
        private System.Windows.Forms.PictureBox CompanyLogo;
        private System.Windows.Forms.Label LabelAboutFirmware;
        private System.Windows.Forms.Label LabelSerialTimeStamp;
        private System.Windows.Forms.Button AboutOKButton;
    }
}
