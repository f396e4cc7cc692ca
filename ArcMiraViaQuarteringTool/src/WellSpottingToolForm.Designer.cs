namespace ArcMiraViaTools
{
    partial class WellSpottingToolForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WellSpottingToolForm));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabDescription = new System.Windows.Forms.TabPage();
            this.lblCoords = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lstEWUnits = new System.Windows.Forms.ComboBox();
            this.listEWSide = new System.Windows.Forms.ComboBox();
            this.txtEWAmount = new System.Windows.Forms.TextBox();
            this.btnZoomSelection = new System.Windows.Forms.Button();
            this.btnCreate = new System.Windows.Forms.Button();
            this.lstNSUnits = new System.Windows.Forms.ComboBox();
            this.listNSSide = new System.Windows.Forms.ComboBox();
            this.txtNSAmount = new System.Windows.Forms.TextBox();
            this.tabAttributes = new System.Windows.Forms.TabPage();
            this.dataGrid = new System.Windows.Forms.DataGridView();
            this.AttributeName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AttributeValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabAbout = new System.Windows.Forms.TabPage();
            this.lblVersion = new System.Windows.Forms.Label();
            this.btnRegistration = new System.Windows.Forms.Button();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.linkWebSite = new System.Windows.Forms.LinkLabel();
            this.linkNeedHelp = new System.Windows.Forms.LinkLabel();
            this.tabControl1.SuspendLayout();
            this.tabDescription.SuspendLayout();
            this.tabAttributes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).BeginInit();
            this.tabAbout.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabDescription);
            this.tabControl1.Controls.Add(this.tabAttributes);
            this.tabControl1.Controls.Add(this.tabAbout);
            this.tabControl1.Location = new System.Drawing.Point(12, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(409, 365);
            this.tabControl1.TabIndex = 25;
            // 
            // tabDescription
            // 
            this.tabDescription.Controls.Add(this.lblCoords);
            this.tabDescription.Controls.Add(this.label2);
            this.tabDescription.Controls.Add(this.lblDescription);
            this.tabDescription.Controls.Add(this.label1);
            this.tabDescription.Controls.Add(this.lstEWUnits);
            this.tabDescription.Controls.Add(this.listEWSide);
            this.tabDescription.Controls.Add(this.txtEWAmount);
            this.tabDescription.Controls.Add(this.btnZoomSelection);
            this.tabDescription.Controls.Add(this.btnCreate);
            this.tabDescription.Controls.Add(this.lstNSUnits);
            this.tabDescription.Controls.Add(this.listNSSide);
            this.tabDescription.Controls.Add(this.txtNSAmount);
            this.tabDescription.Location = new System.Drawing.Point(4, 22);
            this.tabDescription.Name = "tabDescription";
            this.tabDescription.Padding = new System.Windows.Forms.Padding(3);
            this.tabDescription.Size = new System.Drawing.Size(401, 339);
            this.tabDescription.TabIndex = 0;
            this.tabDescription.Text = "Description";
            this.tabDescription.UseVisualStyleBackColor = true;
            this.tabDescription.Click += new System.EventHandler(this.tabDescription_Click);
            // 
            // lstEWUnits
            // 
            this.lstEWUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lstEWUnits.FormattingEnabled = true;
            this.lstEWUnits.Location = new System.Drawing.Point(239, 121);
            this.lstEWUnits.Name = "lstEWUnits";
            this.lstEWUnits.Size = new System.Drawing.Size(130, 21);
            this.lstEWUnits.TabIndex = 55;
            this.lstEWUnits.SelectedIndexChanged += new System.EventHandler(this.lstEWUnits_SelectedIndexChanged);
            // 
            // listEWSide
            // 
            this.listEWSide.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.listEWSide.FormattingEnabled = true;
            this.listEWSide.Items.AddRange(new object[] {
            "East",
            "West"});
            this.listEWSide.Location = new System.Drawing.Point(18, 122);
            this.listEWSide.Name = "listEWSide";
            this.listEWSide.Size = new System.Drawing.Size(107, 21);
            this.listEWSide.TabIndex = 54;
            this.listEWSide.SelectedIndexChanged += new System.EventHandler(this.listEWSide_SelectedIndexChanged);
            // 
            // txtEWAmount
            // 
            this.txtEWAmount.Location = new System.Drawing.Point(145, 122);
            this.txtEWAmount.Name = "txtEWAmount";
            this.txtEWAmount.Size = new System.Drawing.Size(88, 20);
            this.txtEWAmount.TabIndex = 53;
            this.txtEWAmount.TextChanged += new System.EventHandler(this.txtEWAmount_TextChanged);
            this.txtEWAmount.Validating += new System.ComponentModel.CancelEventHandler(this.txtAmount_Validating);
            // 
            // btnZoomSelection
            // 
            this.btnZoomSelection.Location = new System.Drawing.Point(192, 310);
            this.btnZoomSelection.Name = "btnZoomSelection";
            this.btnZoomSelection.Size = new System.Drawing.Size(106, 23);
            this.btnZoomSelection.TabIndex = 52;
            this.btnZoomSelection.Text = "Zoom Selection";
            this.btnZoomSelection.UseVisualStyleBackColor = true;
            this.btnZoomSelection.Click += new System.EventHandler(this.btnZoomSelection_Click);
            // 
            // btnCreate
            // 
            this.btnCreate.Location = new System.Drawing.Point(304, 310);
            this.btnCreate.Name = "btnCreate";
            this.btnCreate.Size = new System.Drawing.Size(91, 23);
            this.btnCreate.TabIndex = 47;
            this.btnCreate.Text = "Create Feature";
            this.btnCreate.UseVisualStyleBackColor = true;
            this.btnCreate.Click += new System.EventHandler(this.btnCreate_Click);
            // 
            // lstNSUnits
            // 
            this.lstNSUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lstNSUnits.FormattingEnabled = true;
            this.lstNSUnits.Location = new System.Drawing.Point(239, 85);
            this.lstNSUnits.Name = "lstNSUnits";
            this.lstNSUnits.Size = new System.Drawing.Size(130, 21);
            this.lstNSUnits.TabIndex = 45;
            this.lstNSUnits.SelectedIndexChanged += new System.EventHandler(this.lstNSUnits_SelectedIndexChanged);
            // 
            // listNSSide
            // 
            this.listNSSide.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.listNSSide.FormattingEnabled = true;
            this.listNSSide.Items.AddRange(new object[] {
            "North",
            "South"});
            this.listNSSide.Location = new System.Drawing.Point(18, 86);
            this.listNSSide.Name = "listNSSide";
            this.listNSSide.Size = new System.Drawing.Size(107, 21);
            this.listNSSide.TabIndex = 44;
            this.listNSSide.SelectedIndexChanged += new System.EventHandler(this.listNSSide_SelectedIndexChanged);
            // 
            // txtNSAmount
            // 
            this.txtNSAmount.Location = new System.Drawing.Point(145, 86);
            this.txtNSAmount.Name = "txtNSAmount";
            this.txtNSAmount.Size = new System.Drawing.Size(88, 20);
            this.txtNSAmount.TabIndex = 43;
            this.txtNSAmount.TextChanged += new System.EventHandler(this.txtNSAmount_TextChanged);
            this.txtNSAmount.Validating += new System.ComponentModel.CancelEventHandler(this.txtAmount_Validating);
            // 
            // tabAttributes
            // 
            this.tabAttributes.Controls.Add(this.dataGrid);
            this.tabAttributes.Location = new System.Drawing.Point(4, 22);
            this.tabAttributes.Name = "tabAttributes";
            this.tabAttributes.Size = new System.Drawing.Size(401, 339);
            this.tabAttributes.TabIndex = 2;
            this.tabAttributes.Text = "Attributes";
            this.tabAttributes.UseVisualStyleBackColor = true;
            this.tabAttributes.Enter += new System.EventHandler(this.tabAttributes_Enter);
            // 
            // dataGrid
            // 
            this.dataGrid.AllowUserToAddRows = false;
            this.dataGrid.AllowUserToDeleteRows = false;
            this.dataGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.AttributeName,
            this.AttributeValue});
            this.dataGrid.Location = new System.Drawing.Point(3, 3);
            this.dataGrid.Name = "dataGrid";
            this.dataGrid.Size = new System.Drawing.Size(397, 333);
            this.dataGrid.TabIndex = 0;
            this.dataGrid.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGrid_CellEndEdit);
            this.dataGrid.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGrid_CellValueChanged);
            // 
            // AttributeName
            // 
            this.AttributeName.HeaderText = "Attribute";
            this.AttributeName.Name = "AttributeName";
            this.AttributeName.ReadOnly = true;
            // 
            // AttributeValue
            // 
            this.AttributeValue.HeaderText = "Value";
            this.AttributeValue.Name = "AttributeValue";
            // 
            // tabAbout
            // 
            this.tabAbout.Controls.Add(this.lblVersion);
            this.tabAbout.Controls.Add(this.btnRegistration);
            this.tabAbout.Controls.Add(this.label18);
            this.tabAbout.Controls.Add(this.label19);
            this.tabAbout.Controls.Add(this.label20);
            this.tabAbout.Controls.Add(this.label21);
            this.tabAbout.Controls.Add(this.linkWebSite);
            this.tabAbout.Location = new System.Drawing.Point(4, 22);
            this.tabAbout.Name = "tabAbout";
            this.tabAbout.Size = new System.Drawing.Size(401, 339);
            this.tabAbout.TabIndex = 4;
            this.tabAbout.Text = "About";
            this.tabAbout.UseVisualStyleBackColor = true;
            this.tabAbout.Click += new System.EventHandler(this.tabAbout_Click);
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.Location = new System.Drawing.Point(10, 318);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(53, 13);
            this.lblVersion.TabIndex = 15;
            this.lblVersion.Text = "<version>";
            // 
            // btnRegistration
            // 
            this.btnRegistration.Location = new System.Drawing.Point(18, 137);
            this.btnRegistration.Name = "btnRegistration";
            this.btnRegistration.Size = new System.Drawing.Size(86, 23);
            this.btnRegistration.TabIndex = 12;
            this.btnRegistration.Text = "Registration...";
            this.btnRegistration.UseVisualStyleBackColor = true;
            this.btnRegistration.Click += new System.EventHandler(this.btnRegistration_Click);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 4F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label18.Location = new System.Drawing.Point(104, 20);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(13, 7);
            this.label18.TabIndex = 11;
            this.label18.Text = "TM";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label19.Location = new System.Drawing.Point(14, 19);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(233, 20);
            this.label19.TabIndex = 10;
            this.label19.Text = "MiraVia    Tools for ArcView";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(14, 76);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(90, 13);
            this.label20.TabIndex = 9;
            this.label20.Text = "All rights reserved";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(14, 54);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(205, 13);
            this.label21.TabIndex = 8;
            this.label21.Text = "Copyright (c) MiraVia, LLC 2008-2012";
            // 
            // linkWebSite
            // 
            this.linkWebSite.AutoSize = true;
            this.linkWebSite.Location = new System.Drawing.Point(14, 100);
            this.linkWebSite.Name = "linkWebSite";
            this.linkWebSite.Size = new System.Drawing.Size(114, 13);
            this.linkWebSite.TabIndex = 0;
            this.linkWebSite.TabStop = true;
            this.linkWebSite.Text = "www.MiraVia.example";
            this.linkWebSite.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkWebSite_LinkClicked);
            // 
            // linkNeedHelp
            // 
            this.linkNeedHelp.AutoSize = true;
            this.linkNeedHelp.Location = new System.Drawing.Point(317, 380);
            this.linkNeedHelp.Name = "linkNeedHelp";
            this.linkNeedHelp.Size = new System.Drawing.Size(104, 13);
            this.linkNeedHelp.TabIndex = 26;
            this.linkNeedHelp.TabStop = true;
            this.linkNeedHelp.Text = "Need Help Drafting?";
            this.linkNeedHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkNeedHelp_LinkClicked);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 176);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 13);
            this.label1.TabIndex = 56;
            this.label1.Text = "Description:";
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new System.Drawing.Point(84, 176);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(86, 13);
            this.lblDescription.TabIndex = 57;
            this.lblDescription.Text = "[DESCRIPTION]";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 214);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(113, 13);
            this.label2.TabIndex = 58;
            this.label2.Text = "Coordinates (WGS84):";
            // 
            // lblCoords
            // 
            this.lblCoords.AutoSize = true;
            this.lblCoords.Location = new System.Drawing.Point(134, 214);
            this.lblCoords.Name = "lblCoords";
            this.lblCoords.Size = new System.Drawing.Size(59, 13);
            this.lblCoords.TabIndex = 59;
            this.lblCoords.Text = "[COORDS]";
            // 
            // WellSpottingToolForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(428, 400);
            this.Controls.Add(this.linkNeedHelp);
            this.Controls.Add(this.tabControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WellSpottingToolForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "MiraVia - Well Spotting Tool";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.WellSpottingToolForm_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabDescription.ResumeLayout(false);
            this.tabDescription.PerformLayout();
            this.tabAttributes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).EndInit();
            this.tabAbout.ResumeLayout(false);
            this.tabAbout.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabDescription;
        private System.Windows.Forms.TabPage tabAttributes;
        private System.Windows.Forms.TabPage tabAbout;
        private System.Windows.Forms.LinkLabel linkWebSite;
        private System.Windows.Forms.Button btnCreate;
        private System.Windows.Forms.ComboBox lstNSUnits;
        private System.Windows.Forms.ComboBox listNSSide;
        private System.Windows.Forms.TextBox txtNSAmount;
        private System.Windows.Forms.DataGridView dataGrid;
        private System.Windows.Forms.DataGridViewTextBoxColumn AttributeName;
        private System.Windows.Forms.DataGridViewTextBoxColumn AttributeValue;
        private System.Windows.Forms.LinkLabel linkNeedHelp;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Button btnZoomSelection;
        private System.Windows.Forms.Button btnRegistration;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.ComboBox lstEWUnits;
        private System.Windows.Forms.ComboBox listEWSide;
        private System.Windows.Forms.TextBox txtEWAmount;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblCoords;
        private System.Windows.Forms.Label label2;
    }
}
