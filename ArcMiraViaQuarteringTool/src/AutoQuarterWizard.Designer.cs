namespace ArcMiraViaTools
{
    partial class AutoQuarterWizard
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutoQuarterWizard));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabAbout = new System.Windows.Forms.TabPage();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.tabWellInput = new System.Windows.Forms.TabPage();
            this.lnkSampleTexas = new System.Windows.Forms.LinkLabel();
            this.label8 = new System.Windows.Forms.Label();
            this.lnkSampleWellFile = new System.Windows.Forms.LinkLabel();
            this.btnBrowseWell = new System.Windows.Forms.Button();
            this.txtWellFile = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tabSectionInput = new System.Windows.Forms.TabPage();
            this.radioTBO = new System.Windows.Forms.RadioButton();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.cmbLayer = new System.Windows.Forms.ComboBox();
            this.radioLayer = new System.Windows.Forms.RadioButton();
            this.radioFile = new System.Windows.Forms.RadioButton();
            this.lnkFGDC = new System.Windows.Forms.LinkLabel();
            this.lnkBLM = new System.Windows.Forms.LinkLabel();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.btnBrowseSection = new System.Windows.Forms.Button();
            this.txtSectionFile = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tabOutput = new System.Windows.Forms.TabPage();
            this.txtCoordSystemDescription = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.btnSelectCoords = new System.Windows.Forms.Button();
            this.chkIncludeError = new System.Windows.Forms.CheckBox();
            this.txtOutput = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnBrowseOutputDir = new System.Windows.Forms.Button();
            this.txtOutputDir = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.lnkHelp = new System.Windows.Forms.LinkLabel();
            this.cmbOutputType = new System.Windows.Forms.ComboBox();
            this.label17 = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.tabAbout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tabWellInput.SuspendLayout();
            this.tabSectionInput.SuspendLayout();
            this.tabOutput.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabAbout);
            this.tabControl1.Controls.Add(this.tabWellInput);
            this.tabControl1.Controls.Add(this.tabSectionInput);
            this.tabControl1.Controls.Add(this.tabOutput);
            this.tabControl1.Location = new System.Drawing.Point(12, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(609, 357);
            this.tabControl1.TabIndex = 0;
            // 
            // tabAbout
            // 
            this.tabAbout.Controls.Add(this.label13);
            this.tabAbout.Controls.Add(this.label12);
            this.tabAbout.Controls.Add(this.pictureBox3);
            this.tabAbout.Controls.Add(this.pictureBox2);
            this.tabAbout.Controls.Add(this.pictureBox1);
            this.tabAbout.Controls.Add(this.label7);
            this.tabAbout.Controls.Add(this.label6);
            this.tabAbout.Location = new System.Drawing.Point(4, 22);
            this.tabAbout.Name = "tabAbout";
            this.tabAbout.Padding = new System.Windows.Forms.Padding(3);
            this.tabAbout.Size = new System.Drawing.Size(601, 331);
            this.tabAbout.TabIndex = 0;
            this.tabAbout.Text = "About";
            this.tabAbout.UseVisualStyleBackColor = true;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(272, 104);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(50, 13);
            this.label13.TabIndex = 14;
            this.label13.Text = "Polygons";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(58, 104);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(70, 13);
            this.label12.TabIndex = 13;
            this.label12.Text = "Excel well file";
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = global::ArcMiraViaTools.Properties.Resources.ArrowRight;
            this.pictureBox3.Location = new System.Drawing.Point(189, 145);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(36, 42);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox3.TabIndex = 12;
            this.pictureBox3.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::ArcMiraViaTools.Properties.Resources.xlslogo;
            this.pictureBox2.Location = new System.Drawing.Point(61, 120);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(76, 93);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox2.TabIndex = 11;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::ArcMiraViaTools.Properties.Resources.AQaboutpage;
            this.pictureBox1.Location = new System.Drawing.Point(275, 120);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(307, 184);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 10;
            this.pictureBox1.TabStop = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(23, 68);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(151, 13);
            this.label7.TabIndex = 9;
            this.label7.Text = "and create polygon shapefiles.";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(23, 42);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(451, 13);
            this.label6.TabIndex = 8;
            this.label6.Text = "The Auto Quartering Command allows you to take an Excel spreadsheet of aliquot descriptions";
            // 
            // tabWellInput
            // 
            this.tabWellInput.Controls.Add(this.lnkSampleTexas);
            this.tabWellInput.Controls.Add(this.label8);
            this.tabWellInput.Controls.Add(this.lnkSampleWellFile);
            this.tabWellInput.Controls.Add(this.btnBrowseWell);
            this.tabWellInput.Controls.Add(this.txtWellFile);
            this.tabWellInput.Controls.Add(this.label5);
            this.tabWellInput.Location = new System.Drawing.Point(4, 22);
            this.tabWellInput.Name = "tabWellInput";
            this.tabWellInput.Padding = new System.Windows.Forms.Padding(3);
            this.tabWellInput.Size = new System.Drawing.Size(601, 331);
            this.tabWellInput.TabIndex = 1;
            this.tabWellInput.Text = "Input File";
            this.tabWellInput.UseVisualStyleBackColor = true;
            // 
            // lnkSampleTexas
            // 
            this.lnkSampleTexas.AutoSize = true;
            this.lnkSampleTexas.Location = new System.Drawing.Point(21, 182);
            this.lnkSampleTexas.Name = "lnkSampleTexas";
            this.lnkSampleTexas.Size = new System.Drawing.Size(215, 13);
            this.lnkSampleTexas.TabIndex = 12;
            this.lnkSampleTexas.TabStop = true;
            this.lnkSampleTexas.Text = "Click here to open a sample Texas input file.";
            this.lnkSampleTexas.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSampleTexas_LinkClicked);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(21, 101);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(525, 13);
            this.label8.TabIndex = 11;
            this.label8.Text = "The well file is a specially formatted Excel spreadsheet.  The well file must be in the proper format to be usable.";
            // 
            // lnkSampleWellFile
            // 
            this.lnkSampleWellFile.AutoSize = true;
            this.lnkSampleWellFile.Location = new System.Drawing.Point(21, 144);
            this.lnkSampleWellFile.Name = "lnkSampleWellFile";
            this.lnkSampleWellFile.Size = new System.Drawing.Size(213, 13);
            this.lnkSampleWellFile.TabIndex = 10;
            this.lnkSampleWellFile.TabStop = true;
            this.lnkSampleWellFile.Text = "Click here to open a sample PLSS input file.";
            this.lnkSampleWellFile.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSampleWellFile_LinkClicked);
            // 
            // btnBrowseWell
            // 
            this.btnBrowseWell.Location = new System.Drawing.Point(528, 34);
            this.btnBrowseWell.Name = "btnBrowseWell";
            this.btnBrowseWell.Size = new System.Drawing.Size(34, 23);
            this.btnBrowseWell.TabIndex = 9;
            this.btnBrowseWell.Text = "...";
            this.btnBrowseWell.UseVisualStyleBackColor = true;
            this.btnBrowseWell.Click += new System.EventHandler(this.btnBrowseWell_Click);
            // 
            // txtWellFile
            // 
            this.txtWellFile.Location = new System.Drawing.Point(105, 37);
            this.txtWellFile.Name = "txtWellFile";
            this.txtWellFile.Size = new System.Drawing.Size(417, 20);
            this.txtWellFile.TabIndex = 8;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 40);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 13);
            this.label5.TabIndex = 7;
            this.label5.Text = "Input File:";
            // 
            // tabSectionInput
            // 
            this.tabSectionInput.Controls.Add(this.radioTBO);
            this.tabSectionInput.Controls.Add(this.label15);
            this.tabSectionInput.Controls.Add(this.label14);
            this.tabSectionInput.Controls.Add(this.cmbLayer);
            this.tabSectionInput.Controls.Add(this.radioLayer);
            this.tabSectionInput.Controls.Add(this.radioFile);
            this.tabSectionInput.Controls.Add(this.lnkFGDC);
            this.tabSectionInput.Controls.Add(this.lnkBLM);
            this.tabSectionInput.Controls.Add(this.label11);
            this.tabSectionInput.Controls.Add(this.label10);
            this.tabSectionInput.Controls.Add(this.label9);
            this.tabSectionInput.Controls.Add(this.label4);
            this.tabSectionInput.Controls.Add(this.btnBrowseSection);
            this.tabSectionInput.Controls.Add(this.txtSectionFile);
            this.tabSectionInput.Controls.Add(this.label3);
            this.tabSectionInput.Location = new System.Drawing.Point(4, 22);
            this.tabSectionInput.Name = "tabSectionInput";
            this.tabSectionInput.Size = new System.Drawing.Size(601, 331);
            this.tabSectionInput.TabIndex = 2;
            this.tabSectionInput.Text = "Section File";
            this.tabSectionInput.UseVisualStyleBackColor = true;
            // 
            // radioTBO
            // 
            this.radioTBO.AutoSize = true;
            this.radioTBO.Location = new System.Drawing.Point(15, 147);
            this.radioTBO.Name = "radioTBO";
            this.radioTBO.Size = new System.Drawing.Size(274, 17);
            this.radioTBO.TabIndex = 20;
            this.radioTBO.TabStop = true;
            this.radioTBO.Text = "Use MiraVia Online Database (requires account)";
            this.radioTBO.UseVisualStyleBackColor = true;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(291, 276);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(144, 13);
            this.label15.TabIndex = 19;
            this.label15.Text = "Texas Rail Road Commission";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(58, 118);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(36, 13);
            this.label14.TabIndex = 18;
            this.label14.Text = "Layer:";
            // 
            // cmbLayer
            // 
            this.cmbLayer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLayer.FormattingEnabled = true;
            this.cmbLayer.Location = new System.Drawing.Point(151, 110);
            this.cmbLayer.Name = "cmbLayer";
            this.cmbLayer.Size = new System.Drawing.Size(354, 21);
            this.cmbLayer.TabIndex = 17;
            // 
            // radioLayer
            // 
            this.radioLayer.AutoSize = true;
            this.radioLayer.Location = new System.Drawing.Point(15, 84);
            this.radioLayer.Name = "radioLayer";
            this.radioLayer.Size = new System.Drawing.Size(109, 17);
            this.radioLayer.TabIndex = 16;
            this.radioLayer.TabStop = true;
            this.radioLayer.Text = "Use Project Layer";
            this.radioLayer.UseVisualStyleBackColor = true;
            this.radioLayer.CheckedChanged += new System.EventHandler(this.radioLayer_CheckedChanged);
            // 
            // radioFile
            // 
            this.radioFile.AutoSize = true;
            this.radioFile.Location = new System.Drawing.Point(15, 23);
            this.radioFile.Name = "radioFile";
            this.radioFile.Size = new System.Drawing.Size(63, 17);
            this.radioFile.TabIndex = 15;
            this.radioFile.TabStop = true;
            this.radioFile.Text = "Use File";
            this.radioFile.UseVisualStyleBackColor = true;
            this.radioFile.CheckedChanged += new System.EventHandler(this.radioFile_CheckedChanged);
            // 
            // lnkFGDC
            // 
            this.lnkFGDC.AutoSize = true;
            this.lnkFGDC.Location = new System.Drawing.Point(78, 252);
            this.lnkFGDC.Name = "lnkFGDC";
            this.lnkFGDC.Size = new System.Drawing.Size(297, 13);
            this.lnkFGDC.TabIndex = 14;
            this.lnkFGDC.TabStop = true;
            this.lnkFGDC.Text = "Federal Geographic Data Committee (FGDC) - Recommended";
            this.lnkFGDC.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkFGDC_LinkClicked);
            // 
            // lnkBLM
            // 
            this.lnkBLM.AutoSize = true;
            this.lnkBLM.Location = new System.Drawing.Point(78, 226);
            this.lnkBLM.Name = "lnkBLM";
            this.lnkBLM.Size = new System.Drawing.Size(176, 13);
            this.lnkBLM.TabIndex = 13;
            this.lnkBLM.TabStop = true;
            this.lnkBLM.Text = "Bureau of Land Management (BLM)";
            this.lnkBLM.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkBLM_LinkClicked);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(78, 300);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(54, 13);
            this.label11.TabIndex = 10;
            this.label11.Text = "WhiteStar";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(78, 276);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(34, 13);
            this.label10.TabIndex = 9;
            this.label10.Text = "Tobin";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(12, 197);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(99, 13);
            this.label9.TabIndex = 8;
            this.label9.Text = "Supported Formats:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 178);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(215, 13);
            this.label4.TabIndex = 7;
            this.label4.Text = "The sections file must be of a known format.";
            // 
            // btnBrowseSection
            // 
            this.btnBrowseSection.Location = new System.Drawing.Point(511, 46);
            this.btnBrowseSection.Name = "btnBrowseSection";
            this.btnBrowseSection.Size = new System.Drawing.Size(34, 23);
            this.btnBrowseSection.TabIndex = 6;
            this.btnBrowseSection.Text = "...";
            this.btnBrowseSection.UseVisualStyleBackColor = true;
            this.btnBrowseSection.Click += new System.EventHandler(this.btnBrowseSection_Click);
            // 
            // txtSectionFile
            // 
            this.txtSectionFile.Location = new System.Drawing.Point(151, 49);
            this.txtSectionFile.Name = "txtSectionFile";
            this.txtSectionFile.Size = new System.Drawing.Size(354, 20);
            this.txtSectionFile.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(58, 52);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(70, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Sections File:";
            // 
            // tabOutput
            // 
            this.tabOutput.Controls.Add(this.label17);
            this.tabOutput.Controls.Add(this.cmbOutputType);
            this.tabOutput.Controls.Add(this.txtCoordSystemDescription);
            this.tabOutput.Controls.Add(this.label16);
            this.tabOutput.Controls.Add(this.btnSelectCoords);
            this.tabOutput.Controls.Add(this.chkIncludeError);
            this.tabOutput.Controls.Add(this.txtOutput);
            this.tabOutput.Controls.Add(this.label2);
            this.tabOutput.Controls.Add(this.btnBrowseOutputDir);
            this.tabOutput.Controls.Add(this.txtOutputDir);
            this.tabOutput.Controls.Add(this.label1);
            this.tabOutput.Location = new System.Drawing.Point(4, 22);
            this.tabOutput.Name = "tabOutput";
            this.tabOutput.Size = new System.Drawing.Size(601, 331);
            this.tabOutput.TabIndex = 3;
            this.tabOutput.Text = "Output";
            this.tabOutput.UseVisualStyleBackColor = true;
            // 
            // txtCoordSystemDescription
            // 
            this.txtCoordSystemDescription.Location = new System.Drawing.Point(129, 142);
            this.txtCoordSystemDescription.Name = "txtCoordSystemDescription";
            this.txtCoordSystemDescription.ReadOnly = true;
            this.txtCoordSystemDescription.Size = new System.Drawing.Size(399, 20);
            this.txtCoordSystemDescription.TabIndex = 16;
            this.txtCoordSystemDescription.Text = "[Coord System Description]";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(18, 144);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(98, 13);
            this.label16.TabIndex = 15;
            this.label16.Text = "Coordinate System:";
            // 
            // btnSelectCoords
            // 
            this.btnSelectCoords.Location = new System.Drawing.Point(534, 139);
            this.btnSelectCoords.Name = "btnSelectCoords";
            this.btnSelectCoords.Size = new System.Drawing.Size(34, 23);
            this.btnSelectCoords.TabIndex = 14;
            this.btnSelectCoords.Text = "...";
            this.btnSelectCoords.UseVisualStyleBackColor = true;
            this.btnSelectCoords.Click += new System.EventHandler(this.btnSelectCoords_Click);
            // 
            // chkIncludeError
            // 
            this.chkIncludeError.AutoSize = true;
            this.chkIncludeError.Checked = true;
            this.chkIncludeError.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIncludeError.Location = new System.Drawing.Point(21, 177);
            this.chkIncludeError.Name = "chkIncludeError";
            this.chkIncludeError.Size = new System.Drawing.Size(221, 17);
            this.chkIncludeError.TabIndex = 6;
            this.chkIncludeError.Text = "Use entire section for invalid descriptions.";
            this.chkIncludeError.UseVisualStyleBackColor = true;
            // 
            // txtOutput
            // 
            this.txtOutput.Location = new System.Drawing.Point(129, 64);
            this.txtOutput.Name = "txtOutput";
            this.txtOutput.Size = new System.Drawing.Size(399, 20);
            this.txtOutput.TabIndex = 5;
            this.txtOutput.Text = "Polygon";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(18, 67);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(52, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Filename:";
            // 
            // btnBrowseOutputDir
            // 
            this.btnBrowseOutputDir.Location = new System.Drawing.Point(534, 22);
            this.btnBrowseOutputDir.Name = "btnBrowseOutputDir";
            this.btnBrowseOutputDir.Size = new System.Drawing.Size(34, 23);
            this.btnBrowseOutputDir.TabIndex = 3;
            this.btnBrowseOutputDir.Text = "...";
            this.btnBrowseOutputDir.UseVisualStyleBackColor = true;
            this.btnBrowseOutputDir.Click += new System.EventHandler(this.btnBrowseOutputDir_Click);
            // 
            // txtOutputDir
            // 
            this.txtOutputDir.Location = new System.Drawing.Point(129, 25);
            this.txtOutputDir.Name = "txtOutputDir";
            this.txtOutputDir.Size = new System.Drawing.Size(399, 20);
            this.txtOutputDir.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(18, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(87, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Output Directory:";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(542, 375);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "Create";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // lnkHelp
            // 
            this.lnkHelp.AutoSize = true;
            this.lnkHelp.Location = new System.Drawing.Point(13, 380);
            this.lnkHelp.Name = "lnkHelp";
            this.lnkHelp.Size = new System.Drawing.Size(203, 13);
            this.lnkHelp.TabIndex = 11;
            this.lnkHelp.TabStop = true;
            this.lnkHelp.Text = "Need customizations or help? Contact us!";
            this.lnkHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkHelp_LinkClicked);
            // 
            // cmbOutputType
            // 
            this.cmbOutputType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOutputType.FormattingEnabled = true;
            this.cmbOutputType.Items.AddRange(new object[] {
            "Shapefile",
            "File GeoDatabase"});
            this.cmbOutputType.Location = new System.Drawing.Point(129, 101);
            this.cmbOutputType.Name = "cmbOutputType";
            this.cmbOutputType.Size = new System.Drawing.Size(143, 21);
            this.cmbOutputType.TabIndex = 17;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(18, 104);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(69, 13);
            this.label17.TabIndex = 18;
            this.label17.Text = "Output Type:";
            // 
            // AutoQuarterWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(633, 408);
            this.Controls.Add(this.lnkHelp);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AutoQuarterWizard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Auto Quartering Wizard";
            this.tabControl1.ResumeLayout(false);
            this.tabAbout.ResumeLayout(false);
            this.tabAbout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tabWellInput.ResumeLayout(false);
            this.tabWellInput.PerformLayout();
            this.tabSectionInput.ResumeLayout(false);
            this.tabSectionInput.PerformLayout();
            this.tabOutput.ResumeLayout(false);
            this.tabOutput.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabAbout;
        private System.Windows.Forms.TabPage tabWellInput;
        private System.Windows.Forms.Button btnBrowseWell;
        private System.Windows.Forms.TextBox txtWellFile;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TabPage tabSectionInput;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnBrowseSection;
        private System.Windows.Forms.TextBox txtSectionFile;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TabPage tabOutput;
        private System.Windows.Forms.TextBox txtOutput;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnBrowseOutputDir;
        private System.Windows.Forms.TextBox txtOutputDir;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.LinkLabel lnkSampleWellFile;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.LinkLabel lnkFGDC;
        private System.Windows.Forms.LinkLabel lnkBLM;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.LinkLabel lnkHelp;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ComboBox cmbLayer;
        private System.Windows.Forms.RadioButton radioLayer;
        private System.Windows.Forms.RadioButton radioFile;
        private System.Windows.Forms.LinkLabel lnkSampleTexas;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.RadioButton radioTBO;
        private System.Windows.Forms.CheckBox chkIncludeError;
        private System.Windows.Forms.TextBox txtCoordSystemDescription;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Button btnSelectCoords;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ComboBox cmbOutputType;
    }
}
