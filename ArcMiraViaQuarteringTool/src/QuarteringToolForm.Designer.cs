namespace ArcMiraViaTools
{
    partial class QuarteringToolForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ArcMiraViaTools.QuarteringToolForm));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabDescription = new System.Windows.Forms.TabPage();
            this.btnZoomSelection = new System.Windows.Forms.Button();
            this.lblResultingArea = new System.Windows.Forms.Label();
            this.lblSelectedArea = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.btnCreate = new System.Windows.Forms.Button();
            this.btnCustAdd = new System.Windows.Forms.Button();
            this.listUnits = new System.Windows.Forms.ComboBox();
            this.listSide = new System.Windows.Forms.ComboBox();
            this.txtAmount = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnAll = new System.Windows.Forms.Button();
            this.btnLess = new System.Windows.Forms.Button();
            this.btnAnd = new System.Windows.Forms.Button();
            this.btnSE2 = new System.Windows.Forms.Button();
            this.btnSW2 = new System.Windows.Forms.Button();
            this.btnNE2 = new System.Windows.Forms.Button();
            this.btnNW2 = new System.Windows.Forms.Button();
            this.btnSE4 = new System.Windows.Forms.Button();
            this.btnS2 = new System.Windows.Forms.Button();
            this.btnSW4 = new System.Windows.Forms.Button();
            this.btnE2 = new System.Windows.Forms.Button();
            this.btnW2 = new System.Windows.Forms.Button();
            this.btnNE4 = new System.Windows.Forms.Button();
            this.btnN2 = new System.Windows.Forms.Button();
            this.btnNW4 = new System.Windows.Forms.Button();
            this.tabCornerPosts = new System.Windows.Forms.TabPage();
            this.linkLR = new System.Windows.Forms.LinkLabel();
            this.linkLL = new System.Windows.Forms.LinkLabel();
            this.linkUR = new System.Windows.Forms.LinkLabel();
            this.linkUL = new System.Windows.Forms.LinkLabel();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.txtLRY = new System.Windows.Forms.TextBox();
            this.txtLRX = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.txtLLY = new System.Windows.Forms.TextBox();
            this.txtLLX = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.txtURY = new System.Windows.Forms.TextBox();
            this.txtURX = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.checkAuto = new System.Windows.Forms.CheckBox();
            this.txtULY = new System.Windows.Forms.TextBox();
            this.txtULX = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.tabAttributes = new System.Windows.Forms.TabPage();
            this.dataGrid = new System.Windows.Forms.DataGridView();
            this.AttributeName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AttributeValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabSettings = new System.Windows.Forms.TabPage();
            this.chkUseSelectedAttributes = new System.Windows.Forms.CheckBox();
            this.chkNotifySave = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbCutMode = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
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
            this.tabCornerPosts.SuspendLayout();
            this.tabAttributes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).BeginInit();
            this.tabSettings.SuspendLayout();
            this.tabAbout.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabDescription);
            this.tabControl1.Controls.Add(this.tabCornerPosts);
            this.tabControl1.Controls.Add(this.tabAttributes);
            this.tabControl1.Controls.Add(this.tabSettings);
            this.tabControl1.Controls.Add(this.tabAbout);
            this.tabControl1.Location = new System.Drawing.Point(12, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(409, 365);
            this.tabControl1.TabIndex = 25;
            this.tabControl1.Click += new System.EventHandler(this.tabControl1_Click);
            // 
            // tabDescription
            // 
            this.tabDescription.Controls.Add(this.btnZoomSelection);
            this.tabDescription.Controls.Add(this.lblResultingArea);
            this.tabDescription.Controls.Add(this.lblSelectedArea);
            this.tabDescription.Controls.Add(this.label17);
            this.tabDescription.Controls.Add(this.label16);
            this.tabDescription.Controls.Add(this.btnCreate);
            this.tabDescription.Controls.Add(this.btnCustAdd);
            this.tabDescription.Controls.Add(this.listUnits);
            this.tabDescription.Controls.Add(this.listSide);
            this.tabDescription.Controls.Add(this.txtAmount);
            this.tabDescription.Controls.Add(this.label1);
            this.tabDescription.Controls.Add(this.txtDescription);
            this.tabDescription.Controls.Add(this.btnClear);
            this.tabDescription.Controls.Add(this.btnAll);
            this.tabDescription.Controls.Add(this.btnLess);
            this.tabDescription.Controls.Add(this.btnAnd);
            this.tabDescription.Controls.Add(this.btnSE2);
            this.tabDescription.Controls.Add(this.btnSW2);
            this.tabDescription.Controls.Add(this.btnNE2);
            this.tabDescription.Controls.Add(this.btnNW2);
            this.tabDescription.Controls.Add(this.btnSE4);
            this.tabDescription.Controls.Add(this.btnS2);
            this.tabDescription.Controls.Add(this.btnSW4);
            this.tabDescription.Controls.Add(this.btnE2);
            this.tabDescription.Controls.Add(this.btnW2);
            this.tabDescription.Controls.Add(this.btnNE4);
            this.tabDescription.Controls.Add(this.btnN2);
            this.tabDescription.Controls.Add(this.btnNW4);
            this.tabDescription.Location = new System.Drawing.Point(4, 22);
            this.tabDescription.Name = "tabDescription";
            this.tabDescription.Padding = new System.Windows.Forms.Padding(3);
            this.tabDescription.Size = new System.Drawing.Size(401, 339);
            this.tabDescription.TabIndex = 0;
            this.tabDescription.Text = "Description";
            this.tabDescription.UseVisualStyleBackColor = true;
            this.tabDescription.Click += new System.EventHandler(this.tabDescription_Click);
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
            // lblResultingArea
            // 
            this.lblResultingArea.AutoSize = true;
            this.lblResultingArea.Location = new System.Drawing.Point(93, 321);
            this.lblResultingArea.Name = "lblResultingArea";
            this.lblResultingArea.Size = new System.Drawing.Size(91, 13);
            this.lblResultingArea.TabIndex = 51;
            this.lblResultingArea.Text = "                            ";
            // 
            // lblSelectedArea
            // 
            this.lblSelectedArea.AutoSize = true;
            this.lblSelectedArea.Location = new System.Drawing.Point(93, 290);
            this.lblSelectedArea.Name = "lblSelectedArea";
            this.lblSelectedArea.Size = new System.Drawing.Size(100, 13);
            this.lblSelectedArea.TabIndex = 50;
            this.lblSelectedArea.Text = "                               ";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(11, 321);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(79, 13);
            this.label17.TabIndex = 49;
            this.label17.Text = "Resulting Area:";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(10, 290);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(77, 13);
            this.label16.TabIndex = 48;
            this.label16.Text = "Selected Area:";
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
            // btnCustAdd
            // 
            this.btnCustAdd.Location = new System.Drawing.Point(302, 112);
            this.btnCustAdd.Name = "btnCustAdd";
            this.btnCustAdd.Size = new System.Drawing.Size(66, 23);
            this.btnCustAdd.TabIndex = 46;
            this.btnCustAdd.Text = "Add";
            this.btnCustAdd.UseVisualStyleBackColor = true;
            this.btnCustAdd.Click += new System.EventHandler(this.btnCustAdd_Click);
            // 
            // listUnits
            // 
            this.listUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.listUnits.FormattingEnabled = true;
            this.listUnits.Location = new System.Drawing.Point(166, 113);
            this.listUnits.Name = "listUnits";
            this.listUnits.Size = new System.Drawing.Size(130, 21);
            this.listUnits.TabIndex = 45;
            // 
            // listSide
            // 
            this.listSide.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.listSide.FormattingEnabled = true;
            this.listSide.Location = new System.Drawing.Point(14, 114);
            this.listSide.Name = "listSide";
            this.listSide.Size = new System.Drawing.Size(40, 21);
            this.listSide.TabIndex = 44;
            // 
            // txtAmount
            // 
            this.txtAmount.Location = new System.Drawing.Point(60, 114);
            this.txtAmount.Name = "txtAmount";
            this.txtAmount.Size = new System.Drawing.Size(88, 20);
            this.txtAmount.TabIndex = 43;
            this.txtAmount.Validating += new System.ComponentModel.CancelEventHandler(this.txtAmount_Validating);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 181);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 13);
            this.label1.TabIndex = 42;
            this.label1.Text = "Description:";
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(80, 178);
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(288, 93);
            this.txtDescription.TabIndex = 41;
            this.txtDescription.TextChanged += new System.EventHandler(this.txtDescription_TextChanged);
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(327, 149);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(41, 23);
            this.btnClear.TabIndex = 40;
            this.btnClear.Text = "Clear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Visible = false;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnAll
            // 
            this.btnAll.Location = new System.Drawing.Point(60, 44);
            this.btnAll.Name = "btnAll";
            this.btnAll.Size = new System.Drawing.Size(41, 23);
            this.btnAll.TabIndex = 39;
            this.btnAll.Text = "All";
            this.btnAll.UseVisualStyleBackColor = true;
            this.btnAll.Click += new System.EventHandler(this.btnAll_Click);
            // 
            // btnLess
            // 
            this.btnLess.Location = new System.Drawing.Point(182, 44);
            this.btnLess.Name = "btnLess";
            this.btnLess.Size = new System.Drawing.Size(41, 23);
            this.btnLess.TabIndex = 38;
            this.btnLess.Text = "Less";
            this.btnLess.UseVisualStyleBackColor = true;
            this.btnLess.Click += new System.EventHandler(this.btnLess_Click);
            // 
            // btnAnd
            // 
            this.btnAnd.Location = new System.Drawing.Point(182, 15);
            this.btnAnd.Name = "btnAnd";
            this.btnAnd.Size = new System.Drawing.Size(41, 23);
            this.btnAnd.TabIndex = 37;
            this.btnAnd.Text = "And";
            this.btnAnd.UseVisualStyleBackColor = true;
            this.btnAnd.Click += new System.EventHandler(this.btnAnd_Click);
            // 
            // btnSE2
            // 
            this.btnSE2.Location = new System.Drawing.Point(302, 44);
            this.btnSE2.Name = "btnSE2";
            this.btnSE2.Size = new System.Drawing.Size(41, 23);
            this.btnSE2.TabIndex = 36;
            this.btnSE2.Text = "SE2";
            this.btnSE2.UseVisualStyleBackColor = true;
            this.btnSE2.Click += new System.EventHandler(this.btnSE2_Click);
            // 
            // btnSW2
            // 
            this.btnSW2.Location = new System.Drawing.Point(255, 44);
            this.btnSW2.Name = "btnSW2";
            this.btnSW2.Size = new System.Drawing.Size(41, 23);
            this.btnSW2.TabIndex = 35;
            this.btnSW2.Text = "SW2";
            this.btnSW2.UseVisualStyleBackColor = true;
            this.btnSW2.Click += new System.EventHandler(this.btnSW2_Click);
            // 
            // btnNE2
            // 
            this.btnNE2.Location = new System.Drawing.Point(302, 15);
            this.btnNE2.Name = "btnNE2";
            this.btnNE2.Size = new System.Drawing.Size(41, 23);
            this.btnNE2.TabIndex = 34;
            this.btnNE2.Text = "NE2";
            this.btnNE2.UseVisualStyleBackColor = true;
            this.btnNE2.Click += new System.EventHandler(this.btnNE2_Click);
            // 
            // btnNW2
            // 
            this.btnNW2.Location = new System.Drawing.Point(255, 15);
            this.btnNW2.Name = "btnNW2";
            this.btnNW2.Size = new System.Drawing.Size(41, 23);
            this.btnNW2.TabIndex = 33;
            this.btnNW2.Text = "NW2";
            this.btnNW2.UseVisualStyleBackColor = true;
            this.btnNW2.Click += new System.EventHandler(this.btnNW2_Click);
            // 
            // btnSE4
            // 
            this.btnSE4.Location = new System.Drawing.Point(107, 73);
            this.btnSE4.Name = "btnSE4";
            this.btnSE4.Size = new System.Drawing.Size(41, 23);
            this.btnSE4.TabIndex = 32;
            this.btnSE4.Text = "SE4";
            this.btnSE4.UseVisualStyleBackColor = true;
            this.btnSE4.Click += new System.EventHandler(this.btnSE4_Click);
            // 
            // btnS2
            // 
            this.btnS2.Location = new System.Drawing.Point(60, 73);
            this.btnS2.Name = "btnS2";
            this.btnS2.Size = new System.Drawing.Size(41, 23);
            this.btnS2.TabIndex = 31;
            this.btnS2.Text = "S2";
            this.btnS2.UseVisualStyleBackColor = true;
            this.btnS2.Click += new System.EventHandler(this.btnS2_Click);
            // 
            // btnSW4
            // 
            this.btnSW4.Location = new System.Drawing.Point(13, 73);
            this.btnSW4.Name = "btnSW4";
            this.btnSW4.Size = new System.Drawing.Size(41, 23);
            this.btnSW4.TabIndex = 30;
            this.btnSW4.Text = "SW4";
            this.btnSW4.UseVisualStyleBackColor = true;
            this.btnSW4.Click += new System.EventHandler(this.btnSW4_Click);
            // 
            // btnE2
            // 
            this.btnE2.Location = new System.Drawing.Point(107, 44);
            this.btnE2.Name = "btnE2";
            this.btnE2.Size = new System.Drawing.Size(41, 23);
            this.btnE2.TabIndex = 29;
            this.btnE2.Text = "E2";
            this.btnE2.UseVisualStyleBackColor = true;
            this.btnE2.Click += new System.EventHandler(this.btnE2_Click);
            // 
            // btnW2
            // 
            this.btnW2.Location = new System.Drawing.Point(13, 44);
            this.btnW2.Name = "btnW2";
            this.btnW2.Size = new System.Drawing.Size(41, 23);
            this.btnW2.TabIndex = 28;
            this.btnW2.Text = "W2";
            this.btnW2.UseVisualStyleBackColor = true;
            this.btnW2.Click += new System.EventHandler(this.btnW2_Click);
            // 
            // btnNE4
            // 
            this.btnNE4.Location = new System.Drawing.Point(107, 15);
            this.btnNE4.Name = "btnNE4";
            this.btnNE4.Size = new System.Drawing.Size(41, 23);
            this.btnNE4.TabIndex = 27;
            this.btnNE4.Text = "NE4";
            this.btnNE4.UseVisualStyleBackColor = true;
            this.btnNE4.Click += new System.EventHandler(this.btnNE4_Click);
            // 
            // btnN2
            // 
            this.btnN2.Location = new System.Drawing.Point(60, 15);
            this.btnN2.Name = "btnN2";
            this.btnN2.Size = new System.Drawing.Size(41, 23);
            this.btnN2.TabIndex = 26;
            this.btnN2.Text = "N2";
            this.btnN2.UseVisualStyleBackColor = true;
            this.btnN2.Click += new System.EventHandler(this.btnN2_Click);
            // 
            // btnNW4
            // 
            this.btnNW4.Location = new System.Drawing.Point(13, 15);
            this.btnNW4.Name = "btnNW4";
            this.btnNW4.Size = new System.Drawing.Size(41, 23);
            this.btnNW4.TabIndex = 25;
            this.btnNW4.Text = "NW4";
            this.btnNW4.UseVisualStyleBackColor = true;
            this.btnNW4.Click += new System.EventHandler(this.btnNW4_Click);
            // 
            // tabCornerPosts
            // 
            this.tabCornerPosts.Controls.Add(this.linkLR);
            this.tabCornerPosts.Controls.Add(this.linkLL);
            this.tabCornerPosts.Controls.Add(this.linkUR);
            this.tabCornerPosts.Controls.Add(this.linkUL);
            this.tabCornerPosts.Controls.Add(this.label14);
            this.tabCornerPosts.Controls.Add(this.label15);
            this.tabCornerPosts.Controls.Add(this.txtLRY);
            this.tabCornerPosts.Controls.Add(this.txtLRX);
            this.tabCornerPosts.Controls.Add(this.label12);
            this.tabCornerPosts.Controls.Add(this.label13);
            this.tabCornerPosts.Controls.Add(this.txtLLY);
            this.tabCornerPosts.Controls.Add(this.txtLLX);
            this.tabCornerPosts.Controls.Add(this.label10);
            this.tabCornerPosts.Controls.Add(this.label11);
            this.tabCornerPosts.Controls.Add(this.txtURY);
            this.tabCornerPosts.Controls.Add(this.txtURX);
            this.tabCornerPosts.Controls.Add(this.label9);
            this.tabCornerPosts.Controls.Add(this.label8);
            this.tabCornerPosts.Controls.Add(this.checkAuto);
            this.tabCornerPosts.Controls.Add(this.txtULY);
            this.tabCornerPosts.Controls.Add(this.txtULX);
            this.tabCornerPosts.Controls.Add(this.label7);
            this.tabCornerPosts.Controls.Add(this.label6);
            this.tabCornerPosts.Controls.Add(this.label5);
            this.tabCornerPosts.Controls.Add(this.label4);
            this.tabCornerPosts.Location = new System.Drawing.Point(4, 22);
            this.tabCornerPosts.Name = "tabCornerPosts";
            this.tabCornerPosts.Padding = new System.Windows.Forms.Padding(3);
            this.tabCornerPosts.Size = new System.Drawing.Size(401, 339);
            this.tabCornerPosts.TabIndex = 1;
            this.tabCornerPosts.Text = "Corner Posts";
            this.tabCornerPosts.UseVisualStyleBackColor = true;
            this.tabCornerPosts.Click += new System.EventHandler(this.tabCornerPosts_Click);
            this.tabCornerPosts.Enter += new System.EventHandler(this.tabCornerPosts_Enter);
            // 
            // linkLR
            // 
            this.linkLR.AutoSize = true;
            this.linkLR.Location = new System.Drawing.Point(306, 185);
            this.linkLR.Name = "linkLR";
            this.linkLR.Size = new System.Drawing.Size(62, 13);
            this.linkLR.TabIndex = 24;
            this.linkLR.TabStop = true;
            this.linkLR.Text = "Use Pointer";
            this.linkLR.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLR_LinkClicked);
            // 
            // linkLL
            // 
            this.linkLL.AutoSize = true;
            this.linkLL.Location = new System.Drawing.Point(81, 185);
            this.linkLL.Name = "linkLL";
            this.linkLL.Size = new System.Drawing.Size(62, 13);
            this.linkLL.TabIndex = 23;
            this.linkLL.TabStop = true;
            this.linkLL.Text = "Use Pointer";
            this.linkLL.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLL_LinkClicked);
            // 
            // linkUR
            // 
            this.linkUR.AutoSize = true;
            this.linkUR.Location = new System.Drawing.Point(306, 61);
            this.linkUR.Name = "linkUR";
            this.linkUR.Size = new System.Drawing.Size(62, 13);
            this.linkUR.TabIndex = 22;
            this.linkUR.TabStop = true;
            this.linkUR.Text = "Use Pointer";
            this.linkUR.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkUR_LinkClicked);
            // 
            // linkUL
            // 
            this.linkUL.AutoSize = true;
            this.linkUL.Location = new System.Drawing.Point(80, 61);
            this.linkUL.Name = "linkUL";
            this.linkUL.Size = new System.Drawing.Size(62, 13);
            this.linkUL.TabIndex = 21;
            this.linkUL.TabStop = true;
            this.linkUL.Text = "Use Pointer";
            this.linkUL.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkUL_LinkClicked);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(236, 241);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(17, 13);
            this.label14.TabIndex = 20;
            this.label14.Text = "Y:";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(235, 215);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(17, 13);
            this.label15.TabIndex = 19;
            this.label15.Text = "X:";
            // 
            // txtLRY
            // 
            this.txtLRY.Location = new System.Drawing.Point(259, 238);
            this.txtLRY.Name = "txtLRY";
            this.txtLRY.Size = new System.Drawing.Size(100, 20);
            this.txtLRY.TabIndex = 18;
            // 
            // txtLRX
            // 
            this.txtLRX.Location = new System.Drawing.Point(259, 212);
            this.txtLRX.Name = "txtLRX";
            this.txtLRX.Size = new System.Drawing.Size(100, 20);
            this.txtLRX.TabIndex = 17;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(19, 241);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(17, 13);
            this.label12.TabIndex = 16;
            this.label12.Text = "Y:";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(18, 215);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(17, 13);
            this.label13.TabIndex = 15;
            this.label13.Text = "X:";
            // 
            // txtLLY
            // 
            this.txtLLY.Location = new System.Drawing.Point(42, 238);
            this.txtLLY.Name = "txtLLY";
            this.txtLLY.Size = new System.Drawing.Size(100, 20);
            this.txtLLY.TabIndex = 14;
            // 
            // txtLLX
            // 
            this.txtLLX.Location = new System.Drawing.Point(42, 212);
            this.txtLLX.Name = "txtLLX";
            this.txtLLX.Size = new System.Drawing.Size(100, 20);
            this.txtLLX.TabIndex = 13;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(236, 116);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(17, 13);
            this.label10.TabIndex = 12;
            this.label10.Text = "Y:";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(235, 90);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(17, 13);
            this.label11.TabIndex = 11;
            this.label11.Text = "X:";
            // 
            // txtURY
            // 
            this.txtURY.Location = new System.Drawing.Point(259, 113);
            this.txtURY.Name = "txtURY";
            this.txtURY.Size = new System.Drawing.Size(100, 20);
            this.txtURY.TabIndex = 10;
            // 
            // txtURX
            // 
            this.txtURX.Location = new System.Drawing.Point(259, 87);
            this.txtURX.Name = "txtURX";
            this.txtURX.Size = new System.Drawing.Size(100, 20);
            this.txtURX.TabIndex = 9;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(19, 116);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(17, 13);
            this.label9.TabIndex = 8;
            this.label9.Text = "Y:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(18, 90);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(17, 13);
            this.label8.TabIndex = 7;
            this.label8.Text = "X:";
            // 
            // checkAuto
            // 
            this.checkAuto.AutoSize = true;
            this.checkAuto.Location = new System.Drawing.Point(21, 22);
            this.checkAuto.Name = "checkAuto";
            this.checkAuto.Size = new System.Drawing.Size(174, 17);
            this.checkAuto.TabIndex = 6;
            this.checkAuto.Text = "Calculate Corners Automatically";
            this.checkAuto.UseVisualStyleBackColor = true;
            this.checkAuto.CheckedChanged += new System.EventHandler(this.checkAuto_CheckedChanged);
            // 
            // txtULY
            // 
            this.txtULY.Location = new System.Drawing.Point(42, 113);
            this.txtULY.Name = "txtULY";
            this.txtULY.Size = new System.Drawing.Size(100, 20);
            this.txtULY.TabIndex = 5;
            // 
            // txtULX
            // 
            this.txtULX.Location = new System.Drawing.Point(42, 87);
            this.txtULX.Name = "txtULX";
            this.txtULX.Size = new System.Drawing.Size(100, 20);
            this.txtULX.TabIndex = 4;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(236, 185);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(64, 13);
            this.label7.TabIndex = 3;
            this.label7.Text = "Lower Right";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(236, 61);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(64, 13);
            this.label6.TabIndex = 2;
            this.label6.Text = "Upper Right";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(18, 185);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(57, 13);
            this.label5.TabIndex = 1;
            this.label5.Text = "Lower Left";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(18, 61);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(57, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Upper Left";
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
            // tabSettings
            // 
            this.tabSettings.Controls.Add(this.chkUseSelectedAttributes);
            this.tabSettings.Controls.Add(this.chkNotifySave);
            this.tabSettings.Controls.Add(this.label3);
            this.tabSettings.Controls.Add(this.cmbCutMode);
            this.tabSettings.Controls.Add(this.label2);
            this.tabSettings.Location = new System.Drawing.Point(4, 22);
            this.tabSettings.Name = "tabSettings";
            this.tabSettings.Padding = new System.Windows.Forms.Padding(3);
            this.tabSettings.Size = new System.Drawing.Size(401, 339);
            this.tabSettings.TabIndex = 5;
            this.tabSettings.Text = "Settings";
            this.tabSettings.UseVisualStyleBackColor = true;
            // 
            // chkUseSelectedAttributes
            // 
            this.chkUseSelectedAttributes.AutoSize = true;
            this.chkUseSelectedAttributes.Location = new System.Drawing.Point(32, 186);
            this.chkUseSelectedAttributes.Name = "chkUseSelectedAttributes";
            this.chkUseSelectedAttributes.Size = new System.Drawing.Size(278, 17);
            this.chkUseSelectedAttributes.TabIndex = 4;
            this.chkUseSelectedAttributes.Text = "Automatically use attribute values of selected section.";
            this.chkUseSelectedAttributes.UseVisualStyleBackColor = true;
            this.chkUseSelectedAttributes.CheckedChanged += new System.EventHandler(this.chkUseSelectedAttributes_CheckedChanged);
            // 
            // chkNotifySave
            // 
            this.chkNotifySave.AutoSize = true;
            this.chkNotifySave.Location = new System.Drawing.Point(32, 153);
            this.chkNotifySave.Name = "chkNotifySave";
            this.chkNotifySave.Size = new System.Drawing.Size(189, 17);
            this.chkNotifySave.TabIndex = 3;
            this.chkNotifySave.Text = "Notify me when a feature is saved.";
            this.chkNotifySave.UseVisualStyleBackColor = true;
            this.chkNotifySave.CheckedChanged += new System.EventHandler(this.chkNotifySave_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(29, 104);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(301, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "The cutting mode specifies how the tool will divide the section.";
            // 
            // cmbCutMode
            // 
            this.cmbCutMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCutMode.FormattingEnabled = true;
            this.cmbCutMode.Items.AddRange(new object[] {
            "Equal",
            "2640 Rule - South East",
            "2640 Rule - South West",
            "2640 Rule - North East",
            "2640 Rule - North West",
            "2640 Rule - North",
            "2640 Rule - South",
            "2640 Rule - East",
            "2640 Rule - West"});
            this.cmbCutMode.Location = new System.Drawing.Point(108, 52);
            this.cmbCutMode.Name = "cmbCutMode";
            this.cmbCutMode.Size = new System.Drawing.Size(185, 21);
            this.cmbCutMode.TabIndex = 1;
            this.cmbCutMode.SelectedIndexChanged += new System.EventHandler(this.cmbCutMode_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(29, 55);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(73, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Cutting Mode:";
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
            this.label19.Size = new System.Drawing.Size(228, 20);
            this.label19.TabIndex = 10;
            this.label19.Text = "MiraVia    Tools for ArcGIS";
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
            this.label21.Text = "Copyright (c) MiraVia, LLC 2008-2014";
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
            // QuarteringToolForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(428, 400);
            this.Controls.Add(this.linkNeedHelp);
            this.Controls.Add(this.tabControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "QuarteringToolForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "MiraVia - Quartering Tool";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.QuarteringToolForm_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabDescription.ResumeLayout(false);
            this.tabDescription.PerformLayout();
            this.tabCornerPosts.ResumeLayout(false);
            this.tabCornerPosts.PerformLayout();
            this.tabAttributes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).EndInit();
            this.tabSettings.ResumeLayout(false);
            this.tabSettings.PerformLayout();
            this.tabAbout.ResumeLayout(false);
            this.tabAbout.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabDescription;
        private System.Windows.Forms.TabPage tabCornerPosts;
        private System.Windows.Forms.Button btnAll;
        private System.Windows.Forms.Button btnLess;
        private System.Windows.Forms.Button btnAnd;
        private System.Windows.Forms.Button btnSE2;
        private System.Windows.Forms.Button btnSW2;
        private System.Windows.Forms.Button btnNE2;
        private System.Windows.Forms.Button btnNW2;
        private System.Windows.Forms.Button btnSE4;
        private System.Windows.Forms.Button btnS2;
        private System.Windows.Forms.Button btnSW4;
        private System.Windows.Forms.Button btnE2;
        private System.Windows.Forms.Button btnW2;
        private System.Windows.Forms.Button btnNE4;
        private System.Windows.Forms.Button btnN2;
        private System.Windows.Forms.Button btnNW4;
        private System.Windows.Forms.Button btnCreate;
        private System.Windows.Forms.Button btnCustAdd;
        private System.Windows.Forms.ComboBox listUnits;
        private System.Windows.Forms.ComboBox listSide;
        private System.Windows.Forms.TextBox txtAmount;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.TabPage tabAttributes;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txtLRY;
        private System.Windows.Forms.TextBox txtLRX;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtLLY;
        private System.Windows.Forms.TextBox txtLLX;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtURY;
        private System.Windows.Forms.TextBox txtURX;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.CheckBox checkAuto;
        private System.Windows.Forms.TextBox txtULY;
        private System.Windows.Forms.TextBox txtULX;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.LinkLabel linkLR;
        private System.Windows.Forms.LinkLabel linkLL;
        private System.Windows.Forms.LinkLabel linkUR;
        private System.Windows.Forms.LinkLabel linkUL;
        private System.Windows.Forms.TabPage tabAbout;
        private System.Windows.Forms.LinkLabel linkWebSite;
        private System.Windows.Forms.Label lblResultingArea;
        private System.Windows.Forms.Label lblSelectedArea;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label16;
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
        private System.Windows.Forms.TabPage tabSettings;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmbCutMode;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox chkNotifySave;
        private System.Windows.Forms.CheckBox chkUseSelectedAttributes;
    }
}
