namespace OnlineShopping
{
    partial class Configuration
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lstSites = new System.Windows.Forms.ListBox();
            this.lblSiteName = new System.Windows.Forms.Label();
            this.txtSiteName = new System.Windows.Forms.TextBox();
            this.lblSiteUrl = new System.Windows.Forms.Label();
            this.txtSiteUrl = new System.Windows.Forms.TextBox();
            this.lblCatUrl = new System.Windows.Forms.Label();
            this.txtCatUrl = new System.Windows.Forms.TextBox();
            this.lblSiteLogo = new System.Windows.Forms.Label();
            this.txtSiteLogo = new System.Windows.Forms.TextBox();
            this.lblStrIdent = new System.Windows.Forms.Label();
            this.txtStrIdent = new System.Windows.Forms.TextBox();
            this.lblStrReg = new System.Windows.Forms.Label();
            this.txtStrReg = new System.Windows.Forms.TextBox();
            this.lblStrSubIdent = new System.Windows.Forms.Label();
            this.txtStrSubIdent = new System.Windows.Forms.TextBox();
            this.lblStrSubReg = new System.Windows.Forms.Label();
            this.txtStrSubReg = new System.Windows.Forms.TextBox();
            this.lblSubCatUrl = new System.Windows.Forms.Label();
            this.txtSubCatUrl = new System.Windows.Forms.TextBox();
            this.lblListingTag = new System.Windows.Forms.Label();
            this.txtListingTag = new System.Windows.Forms.TextBox();
            this.lblListingReg = new System.Windows.Forms.Label();
            this.txtListingReg = new System.Windows.Forms.TextBox();
            this.lblItemsTag = new System.Windows.Forms.Label();
            this.txtItemsTag = new System.Windows.Forms.TextBox();
            this.lblItemsReg = new System.Windows.Forms.Label();
            this.txtItemsReg = new System.Windows.Forms.TextBox();
            this.chkUseStaticCats = new System.Windows.Forms.CheckBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lstSites
            // 
            this.lstSites.FormattingEnabled = true;
            this.lstSites.Location = new System.Drawing.Point(12, 12);
            this.lstSites.Name = "lstSites";
            this.lstSites.Size = new System.Drawing.Size(180, 394);
            this.lstSites.TabIndex = 0;
            this.lstSites.SelectedIndexChanged += new System.EventHandler(this.lstSites_SelectedIndexChanged);
            // 
            // lblSiteName
            // 
            this.lblSiteName.AutoSize = true;
            this.lblSiteName.Location = new System.Drawing.Point(210, 15);
            this.lblSiteName.Name = "lblSiteName";
            this.lblSiteName.Size = new System.Drawing.Size(100, 13);
            this.lblSiteName.TabIndex = 1;
            this.lblSiteName.Text = "Site name";
            // 
            // txtSiteName
            // 
            this.txtSiteName.Location = new System.Drawing.Point(330, 12);
            this.txtSiteName.Name = "txtSiteName";
            this.txtSiteName.Size = new System.Drawing.Size(270, 20);
            this.txtSiteName.TabIndex = 2;
            // 
            // lblSiteUrl
            // 
            this.lblSiteUrl.AutoSize = true;
            this.lblSiteUrl.Location = new System.Drawing.Point(210, 41);
            this.lblSiteUrl.Name = "lblSiteUrl";
            this.lblSiteUrl.Size = new System.Drawing.Size(100, 13);
            this.lblSiteUrl.TabIndex = 3;
            this.lblSiteUrl.Text = "Site URL";
            // 
            // txtSiteUrl
            // 
            this.txtSiteUrl.Location = new System.Drawing.Point(330, 38);
            this.txtSiteUrl.Name = "txtSiteUrl";
            this.txtSiteUrl.Size = new System.Drawing.Size(270, 20);
            this.txtSiteUrl.TabIndex = 4;
            // 
            // lblCatUrl
            // 
            this.lblCatUrl.AutoSize = true;
            this.lblCatUrl.Location = new System.Drawing.Point(210, 67);
            this.lblCatUrl.Name = "lblCatUrl";
            this.lblCatUrl.Size = new System.Drawing.Size(100, 13);
            this.lblCatUrl.TabIndex = 5;
            this.lblCatUrl.Text = "Category URL";
            // 
            // txtCatUrl
            // 
            this.txtCatUrl.Location = new System.Drawing.Point(330, 64);
            this.txtCatUrl.Name = "txtCatUrl";
            this.txtCatUrl.Size = new System.Drawing.Size(270, 20);
            this.txtCatUrl.TabIndex = 6;
            // 
            // lblSiteLogo
            // 
            this.lblSiteLogo.AutoSize = true;
            this.lblSiteLogo.Location = new System.Drawing.Point(210, 93);
            this.lblSiteLogo.Name = "lblSiteLogo";
            this.lblSiteLogo.Size = new System.Drawing.Size(100, 13);
            this.lblSiteLogo.TabIndex = 7;
            this.lblSiteLogo.Text = "Site logo";
            // 
            // txtSiteLogo
            // 
            this.txtSiteLogo.Location = new System.Drawing.Point(330, 90);
            this.txtSiteLogo.Name = "txtSiteLogo";
            this.txtSiteLogo.Size = new System.Drawing.Size(270, 20);
            this.txtSiteLogo.TabIndex = 8;
            // 
            // lblStrIdent
            // 
            this.lblStrIdent.AutoSize = true;
            this.lblStrIdent.Location = new System.Drawing.Point(210, 119);
            this.lblStrIdent.Name = "lblStrIdent";
            this.lblStrIdent.Size = new System.Drawing.Size(100, 13);
            this.lblStrIdent.TabIndex = 9;
            this.lblStrIdent.Text = "Category block";
            // 
            // txtStrIdent
            // 
            this.txtStrIdent.Location = new System.Drawing.Point(330, 116);
            this.txtStrIdent.Name = "txtStrIdent";
            this.txtStrIdent.Size = new System.Drawing.Size(270, 20);
            this.txtStrIdent.TabIndex = 10;
            // 
            // lblStrReg
            // 
            this.lblStrReg.AutoSize = true;
            this.lblStrReg.Location = new System.Drawing.Point(210, 145);
            this.lblStrReg.Name = "lblStrReg";
            this.lblStrReg.Size = new System.Drawing.Size(100, 13);
            this.lblStrReg.TabIndex = 11;
            this.lblStrReg.Text = "Category entry";
            // 
            // txtStrReg
            // 
            this.txtStrReg.Location = new System.Drawing.Point(330, 142);
            this.txtStrReg.Name = "txtStrReg";
            this.txtStrReg.Size = new System.Drawing.Size(270, 20);
            this.txtStrReg.TabIndex = 12;
            // 
            // lblStrSubIdent
            // 
            this.lblStrSubIdent.AutoSize = true;
            this.lblStrSubIdent.Location = new System.Drawing.Point(210, 171);
            this.lblStrSubIdent.Name = "lblStrSubIdent";
            this.lblStrSubIdent.Size = new System.Drawing.Size(100, 13);
            this.lblStrSubIdent.TabIndex = 13;
            this.lblStrSubIdent.Text = "Sub-category block";
            // 
            // txtStrSubIdent
            // 
            this.txtStrSubIdent.Location = new System.Drawing.Point(330, 168);
            this.txtStrSubIdent.Name = "txtStrSubIdent";
            this.txtStrSubIdent.Size = new System.Drawing.Size(270, 20);
            this.txtStrSubIdent.TabIndex = 14;
            // 
            // lblStrSubReg
            // 
            this.lblStrSubReg.AutoSize = true;
            this.lblStrSubReg.Location = new System.Drawing.Point(210, 197);
            this.lblStrSubReg.Name = "lblStrSubReg";
            this.lblStrSubReg.Size = new System.Drawing.Size(100, 13);
            this.lblStrSubReg.TabIndex = 15;
            this.lblStrSubReg.Text = "Sub-category entry";
            // 
            // txtStrSubReg
            // 
            this.txtStrSubReg.Location = new System.Drawing.Point(330, 194);
            this.txtStrSubReg.Name = "txtStrSubReg";
            this.txtStrSubReg.Size = new System.Drawing.Size(270, 20);
            this.txtStrSubReg.TabIndex = 16;
            // 
            // lblSubCatUrl
            // 
            this.lblSubCatUrl.AutoSize = true;
            this.lblSubCatUrl.Location = new System.Drawing.Point(210, 223);
            this.lblSubCatUrl.Name = "lblSubCatUrl";
            this.lblSubCatUrl.Size = new System.Drawing.Size(100, 13);
            this.lblSubCatUrl.TabIndex = 17;
            this.lblSubCatUrl.Text = "Sub-category URL";
            // 
            // txtSubCatUrl
            // 
            this.txtSubCatUrl.Location = new System.Drawing.Point(330, 220);
            this.txtSubCatUrl.Name = "txtSubCatUrl";
            this.txtSubCatUrl.Size = new System.Drawing.Size(270, 20);
            this.txtSubCatUrl.TabIndex = 18;
            // 
            // lblListingTag
            // 
            this.lblListingTag.AutoSize = true;
            this.lblListingTag.Location = new System.Drawing.Point(210, 249);
            this.lblListingTag.Name = "lblListingTag";
            this.lblListingTag.Size = new System.Drawing.Size(100, 13);
            this.lblListingTag.TabIndex = 19;
            this.lblListingTag.Text = "Listing block";
            // 
            // txtListingTag
            // 
            this.txtListingTag.Location = new System.Drawing.Point(330, 246);
            this.txtListingTag.Name = "txtListingTag";
            this.txtListingTag.Size = new System.Drawing.Size(270, 20);
            this.txtListingTag.TabIndex = 20;
            // 
            // lblListingReg
            // 
            this.lblListingReg.AutoSize = true;
            this.lblListingReg.Location = new System.Drawing.Point(210, 275);
            this.lblListingReg.Name = "lblListingReg";
            this.lblListingReg.Size = new System.Drawing.Size(100, 13);
            this.lblListingReg.TabIndex = 21;
            this.lblListingReg.Text = "Listing fields";
            // 
            // txtListingReg
            // 
            this.txtListingReg.Location = new System.Drawing.Point(330, 272);
            this.txtListingReg.Name = "txtListingReg";
            this.txtListingReg.Size = new System.Drawing.Size(270, 20);
            this.txtListingReg.TabIndex = 22;
            // 
            // lblItemsTag
            // 
            this.lblItemsTag.AutoSize = true;
            this.lblItemsTag.Location = new System.Drawing.Point(210, 301);
            this.lblItemsTag.Name = "lblItemsTag";
            this.lblItemsTag.Size = new System.Drawing.Size(100, 13);
            this.lblItemsTag.TabIndex = 23;
            this.lblItemsTag.Text = "Item block";
            // 
            // txtItemsTag
            // 
            this.txtItemsTag.Location = new System.Drawing.Point(330, 298);
            this.txtItemsTag.Name = "txtItemsTag";
            this.txtItemsTag.Size = new System.Drawing.Size(270, 20);
            this.txtItemsTag.TabIndex = 24;
            // 
            // lblItemsReg
            // 
            this.lblItemsReg.AutoSize = true;
            this.lblItemsReg.Location = new System.Drawing.Point(210, 327);
            this.lblItemsReg.Name = "lblItemsReg";
            this.lblItemsReg.Size = new System.Drawing.Size(100, 13);
            this.lblItemsReg.TabIndex = 25;
            this.lblItemsReg.Text = "Item fields";
            // 
            // txtItemsReg
            // 
            this.txtItemsReg.Location = new System.Drawing.Point(330, 324);
            this.txtItemsReg.Name = "txtItemsReg";
            this.txtItemsReg.Size = new System.Drawing.Size(270, 20);
            this.txtItemsReg.TabIndex = 26;
            // 
            // chkUseStaticCats
            // 
            this.chkUseStaticCats.AutoSize = true;
            this.chkUseStaticCats.Location = new System.Drawing.Point(330, 350);
            this.chkUseStaticCats.Name = "chkUseStaticCats";
            this.chkUseStaticCats.Size = new System.Drawing.Size(130, 17);
            this.chkUseStaticCats.TabIndex = 27;
            this.chkUseStaticCats.Text = "Use static categories";
            this.chkUseStaticCats.UseVisualStyleBackColor = true;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(330, 383);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 28;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(420, 383);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 29;
            this.btnDelete.Text = "Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // Configuration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(614, 418);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.chkUseStaticCats);
            this.Controls.Add(this.txtItemsReg);
            this.Controls.Add(this.lblItemsReg);
            this.Controls.Add(this.txtItemsTag);
            this.Controls.Add(this.lblItemsTag);
            this.Controls.Add(this.txtListingReg);
            this.Controls.Add(this.lblListingReg);
            this.Controls.Add(this.txtListingTag);
            this.Controls.Add(this.lblListingTag);
            this.Controls.Add(this.txtSubCatUrl);
            this.Controls.Add(this.lblSubCatUrl);
            this.Controls.Add(this.txtStrSubReg);
            this.Controls.Add(this.lblStrSubReg);
            this.Controls.Add(this.txtStrSubIdent);
            this.Controls.Add(this.lblStrSubIdent);
            this.Controls.Add(this.txtStrReg);
            this.Controls.Add(this.lblStrReg);
            this.Controls.Add(this.txtStrIdent);
            this.Controls.Add(this.lblStrIdent);
            this.Controls.Add(this.txtSiteLogo);
            this.Controls.Add(this.lblSiteLogo);
            this.Controls.Add(this.txtCatUrl);
            this.Controls.Add(this.lblCatUrl);
            this.Controls.Add(this.txtSiteUrl);
            this.Controls.Add(this.lblSiteUrl);
            this.Controls.Add(this.txtSiteName);
            this.Controls.Add(this.lblSiteName);
            this.Controls.Add(this.lstSites);
            this.Name = "Configuration";
            this.Text = "Online Shopping Setup";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ListBox lstSites;
        private System.Windows.Forms.Label lblSiteName;
        private System.Windows.Forms.TextBox txtSiteName;
        private System.Windows.Forms.Label lblSiteUrl;
        private System.Windows.Forms.TextBox txtSiteUrl;
        private System.Windows.Forms.Label lblCatUrl;
        private System.Windows.Forms.TextBox txtCatUrl;
        private System.Windows.Forms.Label lblSiteLogo;
        private System.Windows.Forms.TextBox txtSiteLogo;
        private System.Windows.Forms.Label lblStrIdent;
        private System.Windows.Forms.TextBox txtStrIdent;
        private System.Windows.Forms.Label lblStrReg;
        private System.Windows.Forms.TextBox txtStrReg;
        private System.Windows.Forms.Label lblStrSubIdent;
        private System.Windows.Forms.TextBox txtStrSubIdent;
        private System.Windows.Forms.Label lblStrSubReg;
        private System.Windows.Forms.TextBox txtStrSubReg;
        private System.Windows.Forms.Label lblSubCatUrl;
        private System.Windows.Forms.TextBox txtSubCatUrl;
        private System.Windows.Forms.Label lblListingTag;
        private System.Windows.Forms.TextBox txtListingTag;
        private System.Windows.Forms.Label lblListingReg;
        private System.Windows.Forms.TextBox txtListingReg;
        private System.Windows.Forms.Label lblItemsTag;
        private System.Windows.Forms.TextBox txtItemsTag;
        private System.Windows.Forms.Label lblItemsReg;
        private System.Windows.Forms.TextBox txtItemsReg;
        private System.Windows.Forms.CheckBox chkUseStaticCats;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnDelete;
    }
}
