#pragma warning disable 1591

namespace BRIVIMEX.ES.SWAT.LicenseCounter
{
    partial class MainForm
    {
        // The control fields, components and Dispose are declared in MainForm.cs and MainForm.DateTimeChecks.cs.

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tbxInputPath = new System.Windows.Forms.TextBox();
            this.btnInput = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.tbxOutputPath = new System.Windows.Forms.TextBox();
            this.btnOutput = new System.Windows.Forms.Button();
            this.checkLog = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.startDate = new System.Windows.Forms.DateTimePicker();
            this.label19 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.EndDate = new System.Windows.Forms.DateTimePicker();
            this.groupBoxShiborikomi = new System.Windows.Forms.GroupBox();
            this.label20 = new System.Windows.Forms.Label();
            this.cmbstrH = new System.Windows.Forms.ComboBox();
            this.label21 = new System.Windows.Forms.Label();
            this.cmbstrM = new System.Windows.Forms.ComboBox();
            this.label22 = new System.Windows.Forms.Label();
            this.cmbendH = new System.Windows.Forms.ComboBox();
            this.label23 = new System.Windows.Forms.Label();
            this.cmbendM = new System.Windows.Forms.ComboBox();
            this.label24 = new System.Windows.Forms.Label();
            this.checkSun = new System.Windows.Forms.CheckBox();
            this.checkMon = new System.Windows.Forms.CheckBox();
            this.checkTue = new System.Windows.Forms.CheckBox();
            this.checkWed = new System.Windows.Forms.CheckBox();
            this.checkThu = new System.Windows.Forms.CheckBox();
            this.checkFri = new System.Windows.Forms.CheckBox();
            this.checkSat = new System.Windows.Forms.CheckBox();
            this.groupBoxTanni = new System.Windows.Forms.GroupBox();
            this.rdbMM = new System.Windows.Forms.RadioButton();
            this.rdbDD = new System.Windows.Forms.RadioButton();
            this.rdbHH = new System.Windows.Forms.RadioButton();
            this.groupBoxKubunn = new System.Windows.Forms.GroupBox();
            this.radioFullName = new System.Windows.Forms.RadioButton();
            this.radioLogin = new System.Windows.Forms.RadioButton();
            this.radioMachine = new System.Windows.Forms.RadioButton();
            this.groupBoxLank = new System.Windows.Forms.GroupBox();
            this.label17 = new System.Windows.Forms.Label();
            this.numRank = new System.Windows.Forms.NumericUpDown();
            this.label18 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.label9 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.numLicSt = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.numLicPro = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.numLicPrm = new System.Windows.Forms.NumericUpDown();
            this.label32 = new System.Windows.Forms.Label();
            this.numLicPrmWithSimPro = new System.Windows.Forms.NumericUpDown();
            this.label33 = new System.Windows.Forms.Label();
            this.numLicPrmWithSimPrm = new System.Windows.Forms.NumericUpDown();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.label34 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.numLicPDMStdCE = new System.Windows.Forms.NumericUpDown();
            this.label14 = new System.Windows.Forms.Label();
            this.numLicPDMStdCB = new System.Windows.Forms.NumericUpDown();
            this.label15 = new System.Windows.Forms.Label();
            this.numLicPDMStdVW = new System.Windows.Forms.NumericUpDown();
            this.label16 = new System.Windows.Forms.Label();
            this.numLicPDMProCE = new System.Windows.Forms.NumericUpDown();
            this.label25 = new System.Windows.Forms.Label();
            this.numLicPDMProCEW = new System.Windows.Forms.NumericUpDown();
            this.label26 = new System.Windows.Forms.Label();
            this.numLicPDMProCB = new System.Windows.Forms.NumericUpDown();
            this.label27 = new System.Windows.Forms.Label();
            this.numLicPDMProCBW = new System.Windows.Forms.NumericUpDown();
            this.label28 = new System.Windows.Forms.Label();
            this.numLicPDMProVW = new System.Windows.Forms.NumericUpDown();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.label42 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.numLicCOMP = new System.Windows.Forms.NumericUpDown();
            this.label37 = new System.Windows.Forms.Label();
            this.numLicCOMPCK = new System.Windows.Forms.NumericUpDown();
            this.label38 = new System.Windows.Forms.Label();
            this.numLicCOMPPT = new System.Windows.Forms.NumericUpDown();
            this.label39 = new System.Windows.Forms.Label();
            this.numLicCOMPPY = new System.Windows.Forms.NumericUpDown();
            this.label40 = new System.Windows.Forms.Label();
            this.numLicCOMPSY = new System.Windows.Forms.NumericUpDown();
            this.label41 = new System.Windows.Forms.Label();
            this.numLicCOMPEPSY = new System.Windows.Forms.NumericUpDown();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.label30 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.numLicSimStd = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.numLicSimPro = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.numLicSimPrm = new System.Windows.Forms.NumericUpDown();
            this.label29 = new System.Windows.Forms.Label();
            this.numLicSimFlw = new System.Windows.Forms.NumericUpDown();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnVersion = new System.Windows.Forms.Button();
            this.btnLanguage = new System.Windows.Forms.Button();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBoxShiborikomi.SuspendLayout();
            this.groupBoxTanni.SuspendLayout();
            this.groupBoxKubunn.SuspendLayout();
            this.groupBoxLank.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numRank)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLicSt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLicPro)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLicPrm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLicPrmWithSimPro)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLicPrmWithSimPrm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLicPDMStdCE)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLicPDMStdCB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLicPDMStdVW)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLicPDMProCE)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLicPDMProCEW)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLicPDMProCB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLicPDMProCBW)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLicPDMProVW)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLicCOMP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLicCOMPCK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLicCOMPPT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLicCOMPPY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLicCOMPSY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLicCOMPEPSY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLicSimStd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLicSimPro)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLicSimPrm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLicSimFlw)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.tbxInputPath);
            this.groupBox2.Controls.Add(this.btnInput);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.tbxOutputPath);
            this.groupBox2.Controls.Add(this.btnOutput);
            this.groupBox2.Controls.Add(this.checkLog);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tbxInputPath
            // 
            resources.ApplyResources(this.tbxInputPath, "tbxInputPath");
            this.tbxInputPath.BackColor = System.Drawing.SystemColors.Window;
            this.tbxInputPath.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbxInputPath.Name = "tbxInputPath";
            this.tbxInputPath.ReadOnly = true;
            this.tbxInputPath.TabStop = false;
            // 
            // btnInput
            // 
            resources.ApplyResources(this.btnInput, "btnInput");
            this.btnInput.Name = "btnInput";
            this.btnInput.UseVisualStyleBackColor = true;
            this.btnInput.Click += new System.EventHandler(this.btnInput_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // tbxOutputPath
            // 
            resources.ApplyResources(this.tbxOutputPath, "tbxOutputPath");
            this.tbxOutputPath.BackColor = System.Drawing.SystemColors.Window;
            this.tbxOutputPath.Name = "tbxOutputPath";
            this.tbxOutputPath.ReadOnly = true;
            this.tbxOutputPath.TabStop = false;
            // 
            // btnOutput
            // 
            resources.ApplyResources(this.btnOutput, "btnOutput");
            this.btnOutput.Name = "btnOutput";
            this.btnOutput.UseVisualStyleBackColor = true;
            this.btnOutput.Click += new System.EventHandler(this.btnOutput_Click);
            // 
            // checkLog
            // 
            resources.ApplyResources(this.checkLog, "checkLog");
            this.checkLog.Name = "checkLog";
            this.checkLog.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.startDate);
            this.groupBox1.Controls.Add(this.label19);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.EndDate);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // startDate
            // 
            resources.ApplyResources(this.startDate, "startDate");
            this.startDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.startDate.Name = "startDate";
            this.startDate.Value = new System.DateTime(2012, 7, 26, 0, 0, 0, 0);
            this.startDate.CloseUp += new System.EventHandler(this.dateTimePicker_CloseUp);
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // EndDate
            // 
            resources.ApplyResources(this.EndDate, "EndDate");
            this.EndDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.EndDate.Name = "EndDate";
            this.EndDate.Value = new System.DateTime(2012, 7, 26, 0, 0, 0, 0);
            this.EndDate.CloseUp += new System.EventHandler(this.dateTimePicker_CloseUp);
            // 
            // groupBoxShiborikomi
            // 
            resources.ApplyResources(this.groupBoxShiborikomi, "groupBoxShiborikomi");
            this.groupBoxShiborikomi.Controls.Add(this.label20);
            this.groupBoxShiborikomi.Controls.Add(this.cmbstrH);
            this.groupBoxShiborikomi.Controls.Add(this.label21);
            this.groupBoxShiborikomi.Controls.Add(this.cmbstrM);
            this.groupBoxShiborikomi.Controls.Add(this.label22);
            this.groupBoxShiborikomi.Controls.Add(this.cmbendH);
            this.groupBoxShiborikomi.Controls.Add(this.label23);
            this.groupBoxShiborikomi.Controls.Add(this.cmbendM);
            this.groupBoxShiborikomi.Controls.Add(this.label24);
            this.groupBoxShiborikomi.Controls.Add(this.checkSun);
            this.groupBoxShiborikomi.Controls.Add(this.checkMon);
            this.groupBoxShiborikomi.Controls.Add(this.checkTue);
            this.groupBoxShiborikomi.Controls.Add(this.checkWed);
            this.groupBoxShiborikomi.Controls.Add(this.checkThu);
            this.groupBoxShiborikomi.Controls.Add(this.checkFri);
            this.groupBoxShiborikomi.Controls.Add(this.checkSat);
            this.groupBoxShiborikomi.Name = "groupBoxShiborikomi";
            this.groupBoxShiborikomi.TabStop = false;
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // cmbstrH
            // 
            resources.ApplyResources(this.cmbstrH, "cmbstrH");
            this.cmbstrH.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbstrH.FormattingEnabled = true;
            this.cmbstrH.Items.AddRange(new object[] {
            resources.GetString("cmbstrH.Items"),
            resources.GetString("cmbstrH.Items1"),
            resources.GetString("cmbstrH.Items2"),
            resources.GetString("cmbstrH.Items3"),
            resources.GetString("cmbstrH.Items4"),
            resources.GetString("cmbstrH.Items5"),
            resources.GetString("cmbstrH.Items6"),
            resources.GetString("cmbstrH.Items7"),
            resources.GetString("cmbstrH.Items8"),
            resources.GetString("cmbstrH.Items9"),
            resources.GetString("cmbstrH.Items10"),
            resources.GetString("cmbstrH.Items11"),
            resources.GetString("cmbstrH.Items12"),
            resources.GetString("cmbstrH.Items13"),
            resources.GetString("cmbstrH.Items14"),
            resources.GetString("cmbstrH.Items15"),
            resources.GetString("cmbstrH.Items16"),
            resources.GetString("cmbstrH.Items17"),
            resources.GetString("cmbstrH.Items18"),
            resources.GetString("cmbstrH.Items19"),
            resources.GetString("cmbstrH.Items20"),
            resources.GetString("cmbstrH.Items21"),
            resources.GetString("cmbstrH.Items22"),
            resources.GetString("cmbstrH.Items23")});
            this.cmbstrH.Name = "cmbstrH";
            this.cmbstrH.SelectedValueChanged += new System.EventHandler(this.cmbHM_SelectedValueChanged);
            this.cmbstrH.Validating += new System.ComponentModel.CancelEventHandler(this.cmbH_Validating);
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // cmbstrM
            // 
            resources.ApplyResources(this.cmbstrM, "cmbstrM");
            this.cmbstrM.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbstrM.FormattingEnabled = true;
            this.cmbstrM.Items.AddRange(new object[] {
            resources.GetString("cmbstrM.Items"),
            resources.GetString("cmbstrM.Items1"),
            resources.GetString("cmbstrM.Items2"),
            resources.GetString("cmbstrM.Items3")});
            this.cmbstrM.Name = "cmbstrM";
            this.cmbstrM.SelectedValueChanged += new System.EventHandler(this.cmbHM_SelectedValueChanged);
            this.cmbstrM.Validating += new System.ComponentModel.CancelEventHandler(this.cmbM_Validating);
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // cmbendH
            // 
            resources.ApplyResources(this.cmbendH, "cmbendH");
            this.cmbendH.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbendH.FormattingEnabled = true;
            this.cmbendH.Items.AddRange(new object[] {
            resources.GetString("cmbendH.Items"),
            resources.GetString("cmbendH.Items1"),
            resources.GetString("cmbendH.Items2"),
            resources.GetString("cmbendH.Items3"),
            resources.GetString("cmbendH.Items4"),
            resources.GetString("cmbendH.Items5"),
            resources.GetString("cmbendH.Items6"),
            resources.GetString("cmbendH.Items7"),
            resources.GetString("cmbendH.Items8"),
            resources.GetString("cmbendH.Items9"),
            resources.GetString("cmbendH.Items10"),
            resources.GetString("cmbendH.Items11"),
            resources.GetString("cmbendH.Items12"),
            resources.GetString("cmbendH.Items13"),
            resources.GetString("cmbendH.Items14"),
            resources.GetString("cmbendH.Items15"),
            resources.GetString("cmbendH.Items16"),
            resources.GetString("cmbendH.Items17"),
            resources.GetString("cmbendH.Items18"),
            resources.GetString("cmbendH.Items19"),
            resources.GetString("cmbendH.Items20"),
            resources.GetString("cmbendH.Items21"),
            resources.GetString("cmbendH.Items22"),
            resources.GetString("cmbendH.Items23")});
            this.cmbendH.Name = "cmbendH";
            this.cmbendH.SelectedValueChanged += new System.EventHandler(this.cmbHM_SelectedValueChanged);
            this.cmbendH.Validating += new System.ComponentModel.CancelEventHandler(this.cmbH_Validating);
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // cmbendM
            // 
            resources.ApplyResources(this.cmbendM, "cmbendM");
            this.cmbendM.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbendM.FormattingEnabled = true;
            this.cmbendM.Items.AddRange(new object[] {
            resources.GetString("cmbendM.Items"),
            resources.GetString("cmbendM.Items1"),
            resources.GetString("cmbendM.Items2"),
            resources.GetString("cmbendM.Items3")});
            this.cmbendM.Name = "cmbendM";
            this.cmbendM.SelectedValueChanged += new System.EventHandler(this.cmbHM_SelectedValueChanged);
            this.cmbendM.Validating += new System.ComponentModel.CancelEventHandler(this.cmbM_Validating);
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            // 
            // checkSun
            // 
            resources.ApplyResources(this.checkSun, "checkSun");
            this.checkSun.Name = "checkSun";
            this.checkSun.UseVisualStyleBackColor = true;
            // 
            // checkMon
            // 
            resources.ApplyResources(this.checkMon, "checkMon");
            this.checkMon.Name = "checkMon";
            this.checkMon.UseVisualStyleBackColor = true;
            // 
            // checkTue
            // 
            resources.ApplyResources(this.checkTue, "checkTue");
            this.checkTue.Name = "checkTue";
            this.checkTue.UseVisualStyleBackColor = true;
            // 
            // checkWed
            // 
            resources.ApplyResources(this.checkWed, "checkWed");
            this.checkWed.Name = "checkWed";
            this.checkWed.UseVisualStyleBackColor = true;
            // 
            // checkThu
            // 
            resources.ApplyResources(this.checkThu, "checkThu");
            this.checkThu.Name = "checkThu";
            this.checkThu.UseVisualStyleBackColor = true;
            // 
            // checkFri
            // 
            resources.ApplyResources(this.checkFri, "checkFri");
            this.checkFri.Name = "checkFri";
            this.checkFri.UseVisualStyleBackColor = true;
            // 
            // checkSat
            // 
            resources.ApplyResources(this.checkSat, "checkSat");
            this.checkSat.Name = "checkSat";
            this.checkSat.UseVisualStyleBackColor = true;
            // 
            // groupBoxTanni
            // 
            resources.ApplyResources(this.groupBoxTanni, "groupBoxTanni");
            this.groupBoxTanni.Controls.Add(this.rdbMM);
            this.groupBoxTanni.Controls.Add(this.rdbDD);
            this.groupBoxTanni.Controls.Add(this.rdbHH);
            this.groupBoxTanni.Name = "groupBoxTanni";
            this.groupBoxTanni.TabStop = false;
            // 
            // rdbMM
            // 
            resources.ApplyResources(this.rdbMM, "rdbMM");
            this.rdbMM.Checked = true;
            this.rdbMM.Name = "rdbMM";
            this.rdbMM.TabStop = true;
            this.rdbMM.UseVisualStyleBackColor = true;
            // 
            // rdbDD
            // 
            resources.ApplyResources(this.rdbDD, "rdbDD");
            this.rdbDD.Name = "rdbDD";
            this.rdbDD.UseVisualStyleBackColor = true;
            // 
            // rdbHH
            // 
            resources.ApplyResources(this.rdbHH, "rdbHH");
            this.rdbHH.Name = "rdbHH";
            this.rdbHH.UseVisualStyleBackColor = true;
            // 
            // groupBoxKubunn
            // 
            resources.ApplyResources(this.groupBoxKubunn, "groupBoxKubunn");
            this.groupBoxKubunn.Controls.Add(this.radioFullName);
            this.groupBoxKubunn.Controls.Add(this.radioLogin);
            this.groupBoxKubunn.Controls.Add(this.radioMachine);
            this.groupBoxKubunn.Name = "groupBoxKubunn";
            this.groupBoxKubunn.TabStop = false;
            // 
            // radioFullName
            // 
            resources.ApplyResources(this.radioFullName, "radioFullName");
            this.radioFullName.Checked = true;
            this.radioFullName.Name = "radioFullName";
            this.radioFullName.TabStop = true;
            this.radioFullName.UseVisualStyleBackColor = true;
            // 
            // radioLogin
            // 
            resources.ApplyResources(this.radioLogin, "radioLogin");
            this.radioLogin.Name = "radioLogin";
            this.radioLogin.UseVisualStyleBackColor = true;
            // 
            // radioMachine
            // 
            resources.ApplyResources(this.radioMachine, "radioMachine");
            this.radioMachine.Name = "radioMachine";
            this.radioMachine.UseVisualStyleBackColor = true;
            // 
            // groupBoxLank
            // 
            resources.ApplyResources(this.groupBoxLank, "groupBoxLank");
            this.groupBoxLank.Controls.Add(this.label17);
            this.groupBoxLank.Controls.Add(this.numRank);
            this.groupBoxLank.Controls.Add(this.label18);
            this.groupBoxLank.Name = "groupBoxLank";
            this.groupBoxLank.TabStop = false;
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // numRank
            // 
            resources.ApplyResources(this.numRank, "numRank");
            this.numRank.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numRank.Name = "numRank";
            this.numRank.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.tabControl1);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Controls.Add(this.label9);
            this.tabPage1.Controls.Add(this.label11);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.numLicSt);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.numLicPro);
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Controls.Add(this.numLicPrm);
            this.tabPage1.Controls.Add(this.label32);
            this.tabPage1.Controls.Add(this.numLicPrmWithSimPro);
            this.tabPage1.Controls.Add(this.label33);
            this.tabPage1.Controls.Add(this.numLicPrmWithSimPrm);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.BackColor = System.Drawing.SystemColors.GrayText;
            this.label9.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label9.Name = "label9";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.BackColor = System.Drawing.SystemColors.GrayText;
            this.label11.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label11.Name = "label11";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.BackColor = System.Drawing.SystemColors.Window;
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label3.Name = "label3";
            // 
            // numLicSt
            // 
            resources.ApplyResources(this.numLicSt, "numLicSt");
            this.numLicSt.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numLicSt.Name = "numLicSt";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.BackColor = System.Drawing.SystemColors.Window;
            this.label4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label4.Name = "label4";
            // 
            // numLicPro
            // 
            resources.ApplyResources(this.numLicPro, "numLicPro");
            this.numLicPro.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numLicPro.Name = "numLicPro";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.BackColor = System.Drawing.SystemColors.Window;
            this.label5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label5.Name = "label5";
            // 
            // numLicPrm
            // 
            resources.ApplyResources(this.numLicPrm, "numLicPrm");
            this.numLicPrm.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numLicPrm.Name = "numLicPrm";
            // 
            // label32
            // 
            resources.ApplyResources(this.label32, "label32");
            this.label32.BackColor = System.Drawing.SystemColors.Window;
            this.label32.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label32.Name = "label32";
            // 
            // numLicPrmWithSimPro
            // 
            resources.ApplyResources(this.numLicPrmWithSimPro, "numLicPrmWithSimPro");
            this.numLicPrmWithSimPro.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numLicPrmWithSimPro.Name = "numLicPrmWithSimPro";
            // 
            // label33
            // 
            resources.ApplyResources(this.label33, "label33");
            this.label33.BackColor = System.Drawing.SystemColors.Window;
            this.label33.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label33.Name = "label33";
            // 
            // numLicPrmWithSimPrm
            // 
            resources.ApplyResources(this.numLicPrmWithSimPrm, "numLicPrmWithSimPrm");
            this.numLicPrmWithSimPrm.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numLicPrmWithSimPrm.Name = "numLicPrmWithSimPrm";
            // 
            // tabPage2
            // 
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Controls.Add(this.label34);
            this.tabPage2.Controls.Add(this.label35);
            this.tabPage2.Controls.Add(this.label13);
            this.tabPage2.Controls.Add(this.numLicPDMStdCE);
            this.tabPage2.Controls.Add(this.label14);
            this.tabPage2.Controls.Add(this.numLicPDMStdCB);
            this.tabPage2.Controls.Add(this.label15);
            this.tabPage2.Controls.Add(this.numLicPDMStdVW);
            this.tabPage2.Controls.Add(this.label16);
            this.tabPage2.Controls.Add(this.numLicPDMProCE);
            this.tabPage2.Controls.Add(this.label25);
            this.tabPage2.Controls.Add(this.numLicPDMProCEW);
            this.tabPage2.Controls.Add(this.label26);
            this.tabPage2.Controls.Add(this.numLicPDMProCB);
            this.tabPage2.Controls.Add(this.label27);
            this.tabPage2.Controls.Add(this.numLicPDMProCBW);
            this.tabPage2.Controls.Add(this.label28);
            this.tabPage2.Controls.Add(this.numLicPDMProVW);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // label34
            // 
            resources.ApplyResources(this.label34, "label34");
            this.label34.BackColor = System.Drawing.SystemColors.GrayText;
            this.label34.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label34.Name = "label34";
            // 
            // label35
            // 
            resources.ApplyResources(this.label35, "label35");
            this.label35.BackColor = System.Drawing.SystemColors.GrayText;
            this.label35.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label35.Name = "label35";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.BackColor = System.Drawing.SystemColors.Window;
            this.label13.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label13.Name = "label13";
            // 
            // numLicPDMStdCE
            // 
            resources.ApplyResources(this.numLicPDMStdCE, "numLicPDMStdCE");
            this.numLicPDMStdCE.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numLicPDMStdCE.Name = "numLicPDMStdCE";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.BackColor = System.Drawing.SystemColors.Window;
            this.label14.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label14.Name = "label14";
            // 
            // numLicPDMStdCB
            // 
            resources.ApplyResources(this.numLicPDMStdCB, "numLicPDMStdCB");
            this.numLicPDMStdCB.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numLicPDMStdCB.Name = "numLicPDMStdCB";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.BackColor = System.Drawing.SystemColors.Window;
            this.label15.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label15.Name = "label15";
            // 
            // numLicPDMStdVW
            // 
            resources.ApplyResources(this.numLicPDMStdVW, "numLicPDMStdVW");
            this.numLicPDMStdVW.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numLicPDMStdVW.Name = "numLicPDMStdVW";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.BackColor = System.Drawing.SystemColors.Window;
            this.label16.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label16.Name = "label16";
            // 
            // numLicPDMProCE
            // 
            resources.ApplyResources(this.numLicPDMProCE, "numLicPDMProCE");
            this.numLicPDMProCE.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numLicPDMProCE.Name = "numLicPDMProCE";
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.BackColor = System.Drawing.SystemColors.Window;
            this.label25.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label25.Name = "label25";
            // 
            // numLicPDMProCEW
            // 
            resources.ApplyResources(this.numLicPDMProCEW, "numLicPDMProCEW");
            this.numLicPDMProCEW.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numLicPDMProCEW.Name = "numLicPDMProCEW";
            // 
            // label26
            // 
            resources.ApplyResources(this.label26, "label26");
            this.label26.BackColor = System.Drawing.SystemColors.Window;
            this.label26.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label26.Name = "label26";
            // 
            // numLicPDMProCB
            // 
            resources.ApplyResources(this.numLicPDMProCB, "numLicPDMProCB");
            this.numLicPDMProCB.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numLicPDMProCB.Name = "numLicPDMProCB";
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.label27.BackColor = System.Drawing.SystemColors.Window;
            this.label27.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label27.Name = "label27";
            // 
            // numLicPDMProCBW
            // 
            resources.ApplyResources(this.numLicPDMProCBW, "numLicPDMProCBW");
            this.numLicPDMProCBW.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numLicPDMProCBW.Name = "numLicPDMProCBW";
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.BackColor = System.Drawing.SystemColors.Window;
            this.label28.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label28.Name = "label28";
            // 
            // numLicPDMProVW
            // 
            resources.ApplyResources(this.numLicPDMProVW, "numLicPDMProVW");
            this.numLicPDMProVW.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numLicPDMProVW.Name = "numLicPDMProVW";
            // 
            // tabPage3
            // 
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Controls.Add(this.label42);
            this.tabPage3.Controls.Add(this.label43);
            this.tabPage3.Controls.Add(this.label36);
            this.tabPage3.Controls.Add(this.numLicCOMP);
            this.tabPage3.Controls.Add(this.label37);
            this.tabPage3.Controls.Add(this.numLicCOMPCK);
            this.tabPage3.Controls.Add(this.label38);
            this.tabPage3.Controls.Add(this.numLicCOMPPT);
            this.tabPage3.Controls.Add(this.label39);
            this.tabPage3.Controls.Add(this.numLicCOMPPY);
            this.tabPage3.Controls.Add(this.label40);
            this.tabPage3.Controls.Add(this.numLicCOMPSY);
            this.tabPage3.Controls.Add(this.label41);
            this.tabPage3.Controls.Add(this.numLicCOMPEPSY);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // label42
            // 
            resources.ApplyResources(this.label42, "label42");
            this.label42.BackColor = System.Drawing.SystemColors.GrayText;
            this.label42.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label42.Name = "label42";
            // 
            // label43
            // 
            resources.ApplyResources(this.label43, "label43");
            this.label43.BackColor = System.Drawing.SystemColors.GrayText;
            this.label43.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label43.Name = "label43";
            // 
            // label36
            // 
            resources.ApplyResources(this.label36, "label36");
            this.label36.BackColor = System.Drawing.SystemColors.Window;
            this.label36.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label36.Name = "label36";
            // 
            // numLicCOMP
            // 
            resources.ApplyResources(this.numLicCOMP, "numLicCOMP");
            this.numLicCOMP.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numLicCOMP.Name = "numLicCOMP";
            // 
            // label37
            // 
            resources.ApplyResources(this.label37, "label37");
            this.label37.BackColor = System.Drawing.SystemColors.Window;
            this.label37.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label37.Name = "label37";
            // 
            // numLicCOMPCK
            // 
            resources.ApplyResources(this.numLicCOMPCK, "numLicCOMPCK");
            this.numLicCOMPCK.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numLicCOMPCK.Name = "numLicCOMPCK";
            // 
            // label38
            // 
            resources.ApplyResources(this.label38, "label38");
            this.label38.BackColor = System.Drawing.SystemColors.Window;
            this.label38.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label38.Name = "label38";
            // 
            // numLicCOMPPT
            // 
            resources.ApplyResources(this.numLicCOMPPT, "numLicCOMPPT");
            this.numLicCOMPPT.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numLicCOMPPT.Name = "numLicCOMPPT";
            // 
            // label39
            // 
            resources.ApplyResources(this.label39, "label39");
            this.label39.BackColor = System.Drawing.SystemColors.Window;
            this.label39.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label39.Name = "label39";
            // 
            // numLicCOMPPY
            // 
            resources.ApplyResources(this.numLicCOMPPY, "numLicCOMPPY");
            this.numLicCOMPPY.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numLicCOMPPY.Name = "numLicCOMPPY";
            // 
            // label40
            // 
            resources.ApplyResources(this.label40, "label40");
            this.label40.BackColor = System.Drawing.SystemColors.Window;
            this.label40.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label40.Name = "label40";
            // 
            // numLicCOMPSY
            // 
            resources.ApplyResources(this.numLicCOMPSY, "numLicCOMPSY");
            this.numLicCOMPSY.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numLicCOMPSY.Name = "numLicCOMPSY";
            // 
            // label41
            // 
            resources.ApplyResources(this.label41, "label41");
            this.label41.BackColor = System.Drawing.SystemColors.Window;
            this.label41.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label41.Name = "label41";
            // 
            // numLicCOMPEPSY
            // 
            resources.ApplyResources(this.numLicCOMPEPSY, "numLicCOMPEPSY");
            this.numLicCOMPEPSY.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numLicCOMPEPSY.Name = "numLicCOMPEPSY";
            // 
            // tabPage4
            // 
            resources.ApplyResources(this.tabPage4, "tabPage4");
            this.tabPage4.Controls.Add(this.label30);
            this.tabPage4.Controls.Add(this.label31);
            this.tabPage4.Controls.Add(this.label6);
            this.tabPage4.Controls.Add(this.numLicSimStd);
            this.tabPage4.Controls.Add(this.label7);
            this.tabPage4.Controls.Add(this.numLicSimPro);
            this.tabPage4.Controls.Add(this.label8);
            this.tabPage4.Controls.Add(this.numLicSimPrm);
            this.tabPage4.Controls.Add(this.label29);
            this.tabPage4.Controls.Add(this.numLicSimFlw);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // label30
            // 
            resources.ApplyResources(this.label30, "label30");
            this.label30.BackColor = System.Drawing.SystemColors.GrayText;
            this.label30.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label30.Name = "label30";
            // 
            // label31
            // 
            resources.ApplyResources(this.label31, "label31");
            this.label31.BackColor = System.Drawing.SystemColors.GrayText;
            this.label31.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label31.Name = "label31";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.BackColor = System.Drawing.SystemColors.Window;
            this.label6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label6.Name = "label6";
            // 
            // numLicSimStd
            // 
            resources.ApplyResources(this.numLicSimStd, "numLicSimStd");
            this.numLicSimStd.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numLicSimStd.Name = "numLicSimStd";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.BackColor = System.Drawing.SystemColors.Window;
            this.label7.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label7.Name = "label7";
            // 
            // numLicSimPro
            // 
            resources.ApplyResources(this.numLicSimPro, "numLicSimPro");
            this.numLicSimPro.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numLicSimPro.Name = "numLicSimPro";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.BackColor = System.Drawing.SystemColors.Window;
            this.label8.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label8.Name = "label8";
            // 
            // numLicSimPrm
            // 
            resources.ApplyResources(this.numLicSimPrm, "numLicSimPrm");
            this.numLicSimPrm.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numLicSimPrm.Name = "numLicSimPrm";
            // 
            // label29
            // 
            resources.ApplyResources(this.label29, "label29");
            this.label29.BackColor = System.Drawing.SystemColors.Window;
            this.label29.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label29.Name = "label29";
            // 
            // numLicSimFlw
            // 
            resources.ApplyResources(this.numLicSimFlw, "numLicSimFlw");
            this.numLicSimFlw.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numLicSimFlw.Name = "numLicSimFlw";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnVersion
            // 
            resources.ApplyResources(this.btnVersion, "btnVersion");
            this.btnVersion.Name = "btnVersion";
            this.btnVersion.UseVisualStyleBackColor = true;
            this.btnVersion.Click += new System.EventHandler(this.btnVersion_Click);
            // 
            // btnLanguage
            // 
            resources.ApplyResources(this.btnLanguage, "btnLanguage");
            this.btnLanguage.Name = "btnLanguage";
            this.btnLanguage.UseVisualStyleBackColor = true;
            this.btnLanguage.Click += new System.EventHandler(this.btnLanguage_Click);
            // 
            // MainForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.Controls.Add(this.btnLanguage);
            this.Controls.Add(this.btnVersion);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBoxLank);
            this.Controls.Add(this.groupBoxKubunn);
            this.Controls.Add(this.groupBoxTanni);
            this.Controls.Add(this.groupBoxShiborikomi);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MainForm";
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBoxShiborikomi.ResumeLayout(false);
            this.groupBoxShiborikomi.PerformLayout();
            this.groupBoxTanni.ResumeLayout(false);
            this.groupBoxTanni.PerformLayout();
            this.groupBoxKubunn.ResumeLayout(false);
            this.groupBoxKubunn.PerformLayout();
            this.groupBoxLank.ResumeLayout(false);
            this.groupBoxLank.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numRank)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numLicSt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLicPro)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLicPrm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLicPrmWithSimPro)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLicPrmWithSimPrm)).EndInit();
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numLicPDMStdCE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLicPDMStdCB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLicPDMStdVW)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLicPDMProCE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLicPDMProCEW)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLicPDMProCB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLicPDMProCBW)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLicPDMProVW)).EndInit();
            this.tabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numLicCOMP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLicCOMPCK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLicCOMPPT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLicCOMPPY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLicCOMPSY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLicCOMPEPSY)).EndInit();
            this.tabPage4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numLicSimStd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLicSimPro)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLicSimPrm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLicSimFlw)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}

#pragma warning restore 1591
