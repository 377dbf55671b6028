#pragma warning disable 1591

namespace BRIVIMEX.ES.SWAT.LicenseCounter
{
    partial class MainForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;



        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.tbxInputPath = new System.Windows.Forms.TextBox();
            this.btnInput = new System.Windows.Forms.Button();
            this.tbxOutputPath = new System.Windows.Forms.TextBox();
            this.btnOutput = new System.Windows.Forms.Button();
            this.checkMon = new System.Windows.Forms.CheckBox();
            this.checkTue = new System.Windows.Forms.CheckBox();
            this.checkWed = new System.Windows.Forms.CheckBox();
            this.checkThu = new System.Windows.Forms.CheckBox();
            this.checkFri = new System.Windows.Forms.CheckBox();
            this.checkSat = new System.Windows.Forms.CheckBox();
            this.checkSun = new System.Windows.Forms.CheckBox();
            this.groupBoxTanni = new System.Windows.Forms.GroupBox();
            this.rdbHH = new System.Windows.Forms.RadioButton();
            this.rdbDD = new System.Windows.Forms.RadioButton();
            this.rdbMM = new System.Windows.Forms.RadioButton();
            this.groupBoxKubunn = new System.Windows.Forms.GroupBox();
            this.radioFullName = new System.Windows.Forms.RadioButton();
            this.radioMachine = new System.Windows.Forms.RadioButton();
            this.radioLogin = new System.Windows.Forms.RadioButton();
            this.groupBoxShiborikomi = new System.Windows.Forms.GroupBox();
            this.label24 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.cmbendM = new System.Windows.Forms.ComboBox();
            this.cmbstrM = new System.Windows.Forms.ComboBox();
            this.cmbendH = new System.Windows.Forms.ComboBox();
            this.cmbstrH = new System.Windows.Forms.ComboBox();
            this.groupBoxLank = new System.Windows.Forms.GroupBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.numRank = new System.Windows.Forms.NumericUpDown();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.EndDate = new System.Windows.Forms.DateTimePicker();
            this.startDate = new System.Windows.Forms.DateTimePicker();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.checkLog = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnLisenceInfo = new System.Windows.Forms.Button();
            this.numLicName_1 = new System.Windows.Forms.NumericUpDown();
            this.numLicName_6 = new System.Windows.Forms.NumericUpDown();
            this.numLicName_5 = new System.Windows.Forms.NumericUpDown();
            this.numLicName_4 = new System.Windows.Forms.NumericUpDown();
            this.numLicName_3 = new System.Windows.Forms.NumericUpDown();
            this.numLicName_2 = new System.Windows.Forms.NumericUpDown();
            this.lbl_LicenseName_6 = new System.Windows.Forms.Label();
            this.lbl_LicenseName_5 = new System.Windows.Forms.Label();
            this.lbl_LicenseName_4 = new System.Windows.Forms.Label();
            this.lbl_LicenseName_3 = new System.Windows.Forms.Label();
            this.lbl_LicenseName_2 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.lbl_LicenseName_1 = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnVersion = new System.Windows.Forms.Button();
            this.btnLanguage = new System.Windows.Forms.Button();
            this.groupBoxTanni.SuspendLayout();
            this.groupBoxKubunn.SuspendLayout();
            this.groupBoxShiborikomi.SuspendLayout();
            this.groupBoxLank.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numRank)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numLicName_1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLicName_6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLicName_5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLicName_4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLicName_3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLicName_2)).BeginInit();
            this.SuspendLayout();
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
            // checkSun
            // 
            resources.ApplyResources(this.checkSun, "checkSun");
            this.checkSun.Name = "checkSun";
            this.checkSun.UseVisualStyleBackColor = true;
            // 
            // groupBoxTanni
            // 
            resources.ApplyResources(this.groupBoxTanni, "groupBoxTanni");
            this.groupBoxTanni.Controls.Add(this.rdbHH);
            this.groupBoxTanni.Controls.Add(this.rdbDD);
            this.groupBoxTanni.Controls.Add(this.rdbMM);
            this.groupBoxTanni.Name = "groupBoxTanni";
            this.groupBoxTanni.TabStop = false;
            // 
            // rdbHH
            // 
            resources.ApplyResources(this.rdbHH, "rdbHH");
            this.rdbHH.Name = "rdbHH";
            this.rdbHH.UseVisualStyleBackColor = true;
            // 
            // rdbDD
            // 
            resources.ApplyResources(this.rdbDD, "rdbDD");
            this.rdbDD.Name = "rdbDD";
            this.rdbDD.UseVisualStyleBackColor = true;
            // 
            // rdbMM
            // 
            resources.ApplyResources(this.rdbMM, "rdbMM");
            this.rdbMM.Checked = true;
            this.rdbMM.Name = "rdbMM";
            this.rdbMM.TabStop = true;
            this.rdbMM.UseVisualStyleBackColor = true;
            // 
            // groupBoxKubunn
            // 
            resources.ApplyResources(this.groupBoxKubunn, "groupBoxKubunn");
            this.groupBoxKubunn.Controls.Add(this.radioFullName);
            this.groupBoxKubunn.Controls.Add(this.radioMachine);
            this.groupBoxKubunn.Controls.Add(this.radioLogin);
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
            // radioMachine
            // 
            resources.ApplyResources(this.radioMachine, "radioMachine");
            this.radioMachine.Name = "radioMachine";
            this.radioMachine.UseVisualStyleBackColor = true;
            // 
            // radioLogin
            // 
            resources.ApplyResources(this.radioLogin, "radioLogin");
            this.radioLogin.Name = "radioLogin";
            this.radioLogin.UseVisualStyleBackColor = true;
            // 
            // groupBoxShiborikomi
            // 
            resources.ApplyResources(this.groupBoxShiborikomi, "groupBoxShiborikomi");
            this.groupBoxShiborikomi.Controls.Add(this.label24);
            this.groupBoxShiborikomi.Controls.Add(this.label22);
            this.groupBoxShiborikomi.Controls.Add(this.label23);
            this.groupBoxShiborikomi.Controls.Add(this.label21);
            this.groupBoxShiborikomi.Controls.Add(this.label20);
            this.groupBoxShiborikomi.Controls.Add(this.cmbendM);
            this.groupBoxShiborikomi.Controls.Add(this.cmbstrM);
            this.groupBoxShiborikomi.Controls.Add(this.cmbendH);
            this.groupBoxShiborikomi.Controls.Add(this.cmbstrH);
            this.groupBoxShiborikomi.Controls.Add(this.checkMon);
            this.groupBoxShiborikomi.Controls.Add(this.checkTue);
            this.groupBoxShiborikomi.Controls.Add(this.checkWed);
            this.groupBoxShiborikomi.Controls.Add(this.checkThu);
            this.groupBoxShiborikomi.Controls.Add(this.checkFri);
            this.groupBoxShiborikomi.Controls.Add(this.checkSat);
            this.groupBoxShiborikomi.Controls.Add(this.checkSun);
            this.groupBoxShiborikomi.Name = "groupBoxShiborikomi";
            this.groupBoxShiborikomi.TabStop = false;
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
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
            // groupBoxLank
            // 
            resources.ApplyResources(this.groupBoxLank, "groupBoxLank");
            this.groupBoxLank.Controls.Add(this.label18);
            this.groupBoxLank.Controls.Add(this.label17);
            this.groupBoxLank.Controls.Add(this.numRank);
            this.groupBoxLank.Name = "groupBoxLank";
            this.groupBoxLank.TabStop = false;
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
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
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.label19);
            this.groupBox1.Controls.Add(this.EndDate);
            this.groupBox1.Controls.Add(this.startDate);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // EndDate
            // 
            resources.ApplyResources(this.EndDate, "EndDate");
            this.EndDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.EndDate.Name = "EndDate";
            this.EndDate.Value = new System.DateTime(2012, 7, 26, 0, 0, 0, 0);
            this.EndDate.CloseUp += new System.EventHandler(this.dateTimePicker_CloseUp);
            // 
            // startDate
            // 
            resources.ApplyResources(this.startDate, "startDate");
            this.startDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.startDate.Name = "startDate";
            this.startDate.Value = new System.DateTime(2012, 7, 26, 0, 0, 0, 0);
            this.startDate.CloseUp += new System.EventHandler(this.dateTimePicker_CloseUp);
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.checkLog);
            this.groupBox2.Controls.Add(this.btnOutput);
            this.groupBox2.Controls.Add(this.tbxInputPath);
            this.groupBox2.Controls.Add(this.btnInput);
            this.groupBox2.Controls.Add(this.tbxOutputPath);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // checkLog
            // 
            resources.ApplyResources(this.checkLog, "checkLog");
            this.checkLog.Name = "checkLog";
            this.checkLog.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.btnLisenceInfo);
            this.groupBox3.Controls.Add(this.numLicName_1);
            this.groupBox3.Controls.Add(this.numLicName_6);
            this.groupBox3.Controls.Add(this.numLicName_5);
            this.groupBox3.Controls.Add(this.numLicName_4);
            this.groupBox3.Controls.Add(this.numLicName_3);
            this.groupBox3.Controls.Add(this.numLicName_2);
            this.groupBox3.Controls.Add(this.lbl_LicenseName_6);
            this.groupBox3.Controls.Add(this.lbl_LicenseName_5);
            this.groupBox3.Controls.Add(this.lbl_LicenseName_4);
            this.groupBox3.Controls.Add(this.lbl_LicenseName_3);
            this.groupBox3.Controls.Add(this.lbl_LicenseName_2);
            this.groupBox3.Controls.Add(this.label11);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Controls.Add(this.lbl_LicenseName_1);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // btnLisenceInfo
            // 
            resources.ApplyResources(this.btnLisenceInfo, "btnLisenceInfo");
            this.btnLisenceInfo.Name = "btnLisenceInfo";
            this.btnLisenceInfo.UseVisualStyleBackColor = true;
            this.btnLisenceInfo.Click += new System.EventHandler(this.btnLisenceInfo_Click);
            // 
            // numLicName_1
            // 
            resources.ApplyResources(this.numLicName_1, "numLicName_1");
            this.numLicName_1.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numLicName_1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numLicName_1.Name = "numLicName_1";
            this.numLicName_1.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // numLicName_6
            // 
            resources.ApplyResources(this.numLicName_6, "numLicName_6");
            this.numLicName_6.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numLicName_6.Name = "numLicName_6";
            // 
            // numLicName_5
            // 
            resources.ApplyResources(this.numLicName_5, "numLicName_5");
            this.numLicName_5.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numLicName_5.Name = "numLicName_5";
            // 
            // numLicName_4
            // 
            resources.ApplyResources(this.numLicName_4, "numLicName_4");
            this.numLicName_4.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numLicName_4.Name = "numLicName_4";
            // 
            // numLicName_3
            // 
            resources.ApplyResources(this.numLicName_3, "numLicName_3");
            this.numLicName_3.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numLicName_3.Name = "numLicName_3";
            // 
            // numLicName_2
            // 
            resources.ApplyResources(this.numLicName_2, "numLicName_2");
            this.numLicName_2.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numLicName_2.Name = "numLicName_2";
            // 
            // lbl_LicenseName_6
            // 
            resources.ApplyResources(this.lbl_LicenseName_6, "lbl_LicenseName_6");
            this.lbl_LicenseName_6.BackColor = System.Drawing.SystemColors.Window;
            this.lbl_LicenseName_6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbl_LicenseName_6.Name = "lbl_LicenseName_6";
            // 
            // lbl_LicenseName_5
            // 
            resources.ApplyResources(this.lbl_LicenseName_5, "lbl_LicenseName_5");
            this.lbl_LicenseName_5.BackColor = System.Drawing.SystemColors.Window;
            this.lbl_LicenseName_5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbl_LicenseName_5.Name = "lbl_LicenseName_5";
            // 
            // lbl_LicenseName_4
            // 
            resources.ApplyResources(this.lbl_LicenseName_4, "lbl_LicenseName_4");
            this.lbl_LicenseName_4.BackColor = System.Drawing.SystemColors.Window;
            this.lbl_LicenseName_4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbl_LicenseName_4.Name = "lbl_LicenseName_4";
            // 
            // lbl_LicenseName_3
            // 
            resources.ApplyResources(this.lbl_LicenseName_3, "lbl_LicenseName_3");
            this.lbl_LicenseName_3.BackColor = System.Drawing.SystemColors.Window;
            this.lbl_LicenseName_3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbl_LicenseName_3.Name = "lbl_LicenseName_3";
            // 
            // lbl_LicenseName_2
            // 
            resources.ApplyResources(this.lbl_LicenseName_2, "lbl_LicenseName_2");
            this.lbl_LicenseName_2.BackColor = System.Drawing.SystemColors.Window;
            this.lbl_LicenseName_2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbl_LicenseName_2.Name = "lbl_LicenseName_2";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.BackColor = System.Drawing.SystemColors.GrayText;
            this.label11.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label11.Name = "label11";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.BackColor = System.Drawing.SystemColors.GrayText;
            this.label9.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label9.Name = "label9";
            // 
            // lbl_LicenseName_1
            // 
            resources.ApplyResources(this.lbl_LicenseName_1, "lbl_LicenseName_1");
            this.lbl_LicenseName_1.BackColor = System.Drawing.SystemColors.Window;
            this.lbl_LicenseName_1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbl_LicenseName_1.Name = "lbl_LicenseName_1";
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
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBoxLank);
            this.Controls.Add(this.groupBoxShiborikomi);
            this.Controls.Add(this.groupBoxKubunn);
            this.Controls.Add(this.groupBoxTanni);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MainForm";
            this.groupBoxTanni.ResumeLayout(false);
            this.groupBoxTanni.PerformLayout();
            this.groupBoxKubunn.ResumeLayout(false);
            this.groupBoxKubunn.PerformLayout();
            this.groupBoxShiborikomi.ResumeLayout(false);
            this.groupBoxShiborikomi.PerformLayout();
            this.groupBoxLank.ResumeLayout(false);
            this.groupBoxLank.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numRank)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numLicName_1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLicName_6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLicName_5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLicName_4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLicName_3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLicName_2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TextBox tbxInputPath;
        private System.Windows.Forms.Button btnInput;
        private System.Windows.Forms.TextBox tbxOutputPath;
        private System.Windows.Forms.Button btnOutput;
        private System.Windows.Forms.CheckBox checkMon;
        private System.Windows.Forms.CheckBox checkTue;
        private System.Windows.Forms.CheckBox checkWed;
        private System.Windows.Forms.CheckBox checkThu;
        private System.Windows.Forms.CheckBox checkFri;
        private System.Windows.Forms.CheckBox checkSat;
        private System.Windows.Forms.CheckBox checkSun;
        private System.Windows.Forms.GroupBox groupBoxTanni;
        private System.Windows.Forms.RadioButton rdbHH;
        private System.Windows.Forms.RadioButton rdbDD;
        private System.Windows.Forms.RadioButton rdbMM;
        private System.Windows.Forms.GroupBox groupBoxKubunn;
        private System.Windows.Forms.RadioButton radioFullName;
        private System.Windows.Forms.RadioButton radioMachine;
        private System.Windows.Forms.RadioButton radioLogin;
        private System.Windows.Forms.GroupBox groupBoxShiborikomi;
        private System.Windows.Forms.GroupBox groupBoxLank;
        private System.Windows.Forms.NumericUpDown numRank;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox checkLog;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker EndDate;
        private System.Windows.Forms.DateTimePicker startDate;
        private System.Windows.Forms.ComboBox cmbstrH;
        private System.Windows.Forms.ComboBox cmbstrM;
        private System.Windows.Forms.ComboBox cmbendM;
        private System.Windows.Forms.ComboBox cmbendH;
        private System.Windows.Forms.Label lbl_LicenseName_3;
        private System.Windows.Forms.Label lbl_LicenseName_2;
        private System.Windows.Forms.Label lbl_LicenseName_1;
        private System.Windows.Forms.Label lbl_LicenseName_4;
        private System.Windows.Forms.Label lbl_LicenseName_6;
        private System.Windows.Forms.Label lbl_LicenseName_5;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.NumericUpDown numLicName_1;
        private System.Windows.Forms.NumericUpDown numLicName_6;
        private System.Windows.Forms.NumericUpDown numLicName_5;
        private System.Windows.Forms.NumericUpDown numLicName_4;
        private System.Windows.Forms.NumericUpDown numLicName_3;
        private System.Windows.Forms.NumericUpDown numLicName_2;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button btnVersion;
        private System.Windows.Forms.Button btnLanguage;
        private System.Windows.Forms.Button btnLisenceInfo;
    }
}

#pragma warning restore 1591
