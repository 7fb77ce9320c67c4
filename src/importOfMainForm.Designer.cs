namespace CustomerManager
{
    partial class ImportOfMainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportOfMainForm));
            this.kokyakuCheckBox = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.kanrenNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.sexNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.newtaiounumberNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.memoNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.sutatusNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label13 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.newsubjectNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.mailNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.tel2NumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.telNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label18 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.kaisuuNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.birthdayNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label17 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.furiganaNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.newdateNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.addressNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label19 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.kanrenCheckBox = new System.Windows.Forms.CheckBox();
            this.nameNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label16 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.newtaiounumberCheckBox = new System.Windows.Forms.CheckBox();
            this.sexCheckBox = new System.Windows.Forms.CheckBox();
            this.memoCheckBox = new System.Windows.Forms.CheckBox();
            this.newtaiousyaNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.postnumberNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.newsubjectCheckBox = new System.Windows.Forms.CheckBox();
            this.sutatusCheckBox = new System.Windows.Forms.CheckBox();
            this.mailCheckBox = new System.Windows.Forms.CheckBox();
            this.label15 = new System.Windows.Forms.Label();
            this.kokyakuNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.tel2CheckBox = new System.Windows.Forms.CheckBox();
            this.kaisuuCheckBox = new System.Windows.Forms.CheckBox();
            this.telCheckBox = new System.Windows.Forms.CheckBox();
            this.birthdayCheckBox = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.newdateCheckBox = new System.Windows.Forms.CheckBox();
            this.furiganaCheckBox = new System.Windows.Forms.CheckBox();
            this.addressCheckBox = new System.Windows.Forms.CheckBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.newtaiousyaCheckBox = new System.Windows.Forms.CheckBox();
            this.nameCheckBox = new System.Windows.Forms.CheckBox();
            this.postnumberCheckBox = new System.Windows.Forms.CheckBox();
            this.firstrowCheckBox = new System.Windows.Forms.CheckBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kanrenNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sexNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.newtaiounumberNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sutatusNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.newsubjectNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mailNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tel2NumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.telNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kaisuuNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.birthdayNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.furiganaNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.newdateNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.addressNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.newtaiousyaNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.postnumberNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kokyakuNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // kokyakuCheckBox
            // 
            this.kokyakuCheckBox.AutoSize = true;
            this.kokyakuCheckBox.Checked = true;
            this.kokyakuCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.kokyakuCheckBox.Location = new System.Drawing.Point(8, 63);
            this.kokyakuCheckBox.Name = "kokyakuCheckBox";
            this.kokyakuCheckBox.Size = new System.Drawing.Size(72, 16);
            this.kokyakuCheckBox.TabIndex = 1;
            this.kokyakuCheckBox.Text = "顧客番号";
            this.kokyakuCheckBox.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(146, 67);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = "列目";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 20);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(547, 24);
            this.label3.TabIndex = 4;
            this.label3.Text = "取り込む項目にチェックをつけて、その項目が取り込みたいCSVファイルの何列目に位置しているのか指定してください。\r\n※対応履歴のみ別途、個々の対応履歴画面での対応となります。";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.kanrenNumericUpDown);
            this.groupBox1.Controls.Add(this.sexNumericUpDown);
            this.groupBox1.Controls.Add(this.newtaiounumberNumericUpDown);
            this.groupBox1.Controls.Add(this.memoNumericUpDown);
            this.groupBox1.Controls.Add(this.sutatusNumericUpDown);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.newsubjectNumericUpDown);
            this.groupBox1.Controls.Add(this.mailNumericUpDown);
            this.groupBox1.Controls.Add(this.tel2NumericUpDown);
            this.groupBox1.Controls.Add(this.telNumericUpDown);
            this.groupBox1.Controls.Add(this.label18);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.kaisuuNumericUpDown);
            this.groupBox1.Controls.Add(this.birthdayNumericUpDown);
            this.groupBox1.Controls.Add(this.label17);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.furiganaNumericUpDown);
            this.groupBox1.Controls.Add(this.newdateNumericUpDown);
            this.groupBox1.Controls.Add(this.addressNumericUpDown);
            this.groupBox1.Controls.Add(this.label19);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.kanrenCheckBox);
            this.groupBox1.Controls.Add(this.nameNumericUpDown);
            this.groupBox1.Controls.Add(this.label16);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.newtaiounumberCheckBox);
            this.groupBox1.Controls.Add(this.sexCheckBox);
            this.groupBox1.Controls.Add(this.memoCheckBox);
            this.groupBox1.Controls.Add(this.newtaiousyaNumericUpDown);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.postnumberNumericUpDown);
            this.groupBox1.Controls.Add(this.newsubjectCheckBox);
            this.groupBox1.Controls.Add(this.sutatusCheckBox);
            this.groupBox1.Controls.Add(this.mailCheckBox);
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Controls.Add(this.kokyakuNumericUpDown);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.tel2CheckBox);
            this.groupBox1.Controls.Add(this.kaisuuCheckBox);
            this.groupBox1.Controls.Add(this.telCheckBox);
            this.groupBox1.Controls.Add(this.birthdayCheckBox);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.newdateCheckBox);
            this.groupBox1.Controls.Add(this.furiganaCheckBox);
            this.groupBox1.Controls.Add(this.addressCheckBox);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.newtaiousyaCheckBox);
            this.groupBox1.Controls.Add(this.nameCheckBox);
            this.groupBox1.Controls.Add(this.postnumberCheckBox);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.kokyakuCheckBox);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(676, 268);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "取り込み条件";
            // 
            // kanrenNumericUpDown
            // 
            this.kanrenNumericUpDown.Location = new System.Drawing.Point(545, 65);
            this.kanrenNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.kanrenNumericUpDown.Name = "kanrenNumericUpDown";
            this.kanrenNumericUpDown.Size = new System.Drawing.Size(50, 19);
            this.kanrenNumericUpDown.TabIndex = 26;
            this.kanrenNumericUpDown.Value = new decimal(new int[] { 13, 0, 0, 0 });
            // 
            // sexNumericUpDown
            // 
            this.sexNumericUpDown.Location = new System.Drawing.Point(308, 62);
            this.sexNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.sexNumericUpDown.Name = "sexNumericUpDown";
            this.sexNumericUpDown.Size = new System.Drawing.Size(50, 19);
            this.sexNumericUpDown.TabIndex = 14;
            this.sexNumericUpDown.Value = new decimal(new int[] { 7, 0, 0, 0 });
            // 
            // newtaiounumberNumericUpDown
            // 
            this.newtaiounumberNumericUpDown.Location = new System.Drawing.Point(545, 224);
            this.newtaiounumberNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.newtaiounumberNumericUpDown.Name = "newtaiounumberNumericUpDown";
            this.newtaiounumberNumericUpDown.Size = new System.Drawing.Size(50, 19);
            this.newtaiounumberNumericUpDown.TabIndex = 36;
            this.newtaiounumberNumericUpDown.Value = new decimal(new int[] { 18, 0, 0, 0 });
            // 
            // memoNumericUpDown
            // 
            this.memoNumericUpDown.Location = new System.Drawing.Point(308, 224);
            this.memoNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.memoNumericUpDown.Name = "memoNumericUpDown";
            this.memoNumericUpDown.Size = new System.Drawing.Size(50, 19);
            this.memoNumericUpDown.TabIndex = 24;
            this.memoNumericUpDown.Value = new decimal(new int[] { 12, 0, 0, 0 });
            // 
            // sutatusNumericUpDown
            // 
            this.sutatusNumericUpDown.Location = new System.Drawing.Point(90, 224);
            this.sutatusNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.sutatusNumericUpDown.Name = "sutatusNumericUpDown";
            this.sutatusNumericUpDown.Size = new System.Drawing.Size(50, 19);
            this.sutatusNumericUpDown.TabIndex = 12;
            this.sutatusNumericUpDown.Value = new decimal(new int[] { 6, 0, 0, 0 });
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(601, 70);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(29, 12);
            this.label13.TabIndex = 3;
            this.label13.Text = "列目";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(364, 67);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(29, 12);
            this.label7.TabIndex = 3;
            this.label7.Text = "列目";
            // 
            // newsubjectNumericUpDown
            // 
            this.newsubjectNumericUpDown.Location = new System.Drawing.Point(545, 192);
            this.newsubjectNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.newsubjectNumericUpDown.Name = "newsubjectNumericUpDown";
            this.newsubjectNumericUpDown.Size = new System.Drawing.Size(50, 19);
            this.newsubjectNumericUpDown.TabIndex = 34;
            this.newsubjectNumericUpDown.Value = new decimal(new int[] { 17, 0, 0, 0 });
            // 
            // mailNumericUpDown
            // 
            this.mailNumericUpDown.Location = new System.Drawing.Point(308, 192);
            this.mailNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.mailNumericUpDown.Name = "mailNumericUpDown";
            this.mailNumericUpDown.Size = new System.Drawing.Size(50, 19);
            this.mailNumericUpDown.TabIndex = 22;
            this.mailNumericUpDown.Value = new decimal(new int[] { 11, 0, 0, 0 });
            // 
            // tel2NumericUpDown
            // 
            this.tel2NumericUpDown.Location = new System.Drawing.Point(90, 191);
            this.tel2NumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.tel2NumericUpDown.Name = "tel2NumericUpDown";
            this.tel2NumericUpDown.Size = new System.Drawing.Size(50, 19);
            this.tel2NumericUpDown.TabIndex = 10;
            this.tel2NumericUpDown.Value = new decimal(new int[] { 5, 0, 0, 0 });
            // 
            // telNumericUpDown
            // 
            this.telNumericUpDown.Location = new System.Drawing.Point(90, 158);
            this.telNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.telNumericUpDown.Name = "telNumericUpDown";
            this.telNumericUpDown.Size = new System.Drawing.Size(50, 19);
            this.telNumericUpDown.TabIndex = 8;
            this.telNumericUpDown.Value = new decimal(new int[] { 4, 0, 0, 0 });
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(601, 229);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(29, 12);
            this.label18.TabIndex = 3;
            this.label18.Text = "列目";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(364, 229);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(29, 12);
            this.label12.TabIndex = 3;
            this.label12.Text = "列目";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(146, 229);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(29, 12);
            this.label6.TabIndex = 3;
            this.label6.Text = "列目";
            // 
            // kaisuuNumericUpDown
            // 
            this.kaisuuNumericUpDown.Location = new System.Drawing.Point(545, 161);
            this.kaisuuNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.kaisuuNumericUpDown.Name = "kaisuuNumericUpDown";
            this.kaisuuNumericUpDown.Size = new System.Drawing.Size(50, 19);
            this.kaisuuNumericUpDown.TabIndex = 32;
            this.kaisuuNumericUpDown.Value = new decimal(new int[] { 16, 0, 0, 0 });
            // 
            // birthdayNumericUpDown
            // 
            this.birthdayNumericUpDown.Location = new System.Drawing.Point(308, 161);
            this.birthdayNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.birthdayNumericUpDown.Name = "birthdayNumericUpDown";
            this.birthdayNumericUpDown.Size = new System.Drawing.Size(50, 19);
            this.birthdayNumericUpDown.TabIndex = 20;
            this.birthdayNumericUpDown.Value = new decimal(new int[] { 10, 0, 0, 0 });
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(601, 197);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(29, 12);
            this.label17.TabIndex = 3;
            this.label17.Text = "列目";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(364, 197);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(29, 12);
            this.label11.TabIndex = 3;
            this.label11.Text = "列目";
            // 
            // furiganaNumericUpDown
            // 
            this.furiganaNumericUpDown.Location = new System.Drawing.Point(90, 127);
            this.furiganaNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.furiganaNumericUpDown.Name = "furiganaNumericUpDown";
            this.furiganaNumericUpDown.Size = new System.Drawing.Size(50, 19);
            this.furiganaNumericUpDown.TabIndex = 6;
            this.furiganaNumericUpDown.Value = new decimal(new int[] { 3, 0, 0, 0 });
            // 
            // newdateNumericUpDown
            // 
            this.newdateNumericUpDown.Location = new System.Drawing.Point(545, 130);
            this.newdateNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.newdateNumericUpDown.Name = "newdateNumericUpDown";
            this.newdateNumericUpDown.Size = new System.Drawing.Size(50, 19);
            this.newdateNumericUpDown.TabIndex = 30;
            this.newdateNumericUpDown.Value = new decimal(new int[] { 15, 0, 0, 0 });
            // 
            // addressNumericUpDown
            // 
            this.addressNumericUpDown.Location = new System.Drawing.Point(308, 130);
            this.addressNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.addressNumericUpDown.Name = "addressNumericUpDown";
            this.addressNumericUpDown.Size = new System.Drawing.Size(50, 19);
            this.addressNumericUpDown.TabIndex = 18;
            this.addressNumericUpDown.Value = new decimal(new int[] { 9, 0, 0, 0 });
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(146, 196);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(29, 12);
            this.label19.TabIndex = 3;
            this.label19.Text = "列目";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(146, 163);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(29, 12);
            this.label5.TabIndex = 3;
            this.label5.Text = "列目";
            // 
            // kanrenCheckBox
            // 
            this.kanrenCheckBox.AutoSize = true;
            this.kanrenCheckBox.Checked = true;
            this.kanrenCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.kanrenCheckBox.Location = new System.Drawing.Point(436, 66);
            this.kanrenCheckBox.Name = "kanrenCheckBox";
            this.kanrenCheckBox.Size = new System.Drawing.Size(72, 16);
            this.kanrenCheckBox.TabIndex = 25;
            this.kanrenCheckBox.Text = "関連資料";
            this.kanrenCheckBox.UseVisualStyleBackColor = true;
            // 
            // nameNumericUpDown
            // 
            this.nameNumericUpDown.Location = new System.Drawing.Point(90, 96);
            this.nameNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nameNumericUpDown.Name = "nameNumericUpDown";
            this.nameNumericUpDown.Size = new System.Drawing.Size(50, 19);
            this.nameNumericUpDown.TabIndex = 4;
            this.nameNumericUpDown.Value = new decimal(new int[] { 2, 0, 0, 0 });
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(601, 166);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(29, 12);
            this.label16.TabIndex = 3;
            this.label16.Text = "列目";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(364, 166);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(29, 12);
            this.label10.TabIndex = 3;
            this.label10.Text = "列目";
            // 
            // newtaiounumberCheckBox
            // 
            this.newtaiounumberCheckBox.AutoSize = true;
            this.newtaiounumberCheckBox.Checked = true;
            this.newtaiounumberCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.newtaiounumberCheckBox.Location = new System.Drawing.Point(436, 225);
            this.newtaiounumberCheckBox.Name = "newtaiounumberCheckBox";
            this.newtaiounumberCheckBox.Size = new System.Drawing.Size(106, 16);
            this.newtaiounumberCheckBox.TabIndex = 35;
            this.newtaiounumberCheckBox.Text = "直近の対応番号";
            this.newtaiounumberCheckBox.UseVisualStyleBackColor = true;
            // 
            // sexCheckBox
            // 
            this.sexCheckBox.AutoSize = true;
            this.sexCheckBox.Checked = true;
            this.sexCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.sexCheckBox.Location = new System.Drawing.Point(216, 66);
            this.sexCheckBox.Name = "sexCheckBox";
            this.sexCheckBox.Size = new System.Drawing.Size(48, 16);
            this.sexCheckBox.TabIndex = 13;
            this.sexCheckBox.Text = "性別";
            this.sexCheckBox.UseVisualStyleBackColor = true;
            // 
            // memoCheckBox
            // 
            this.memoCheckBox.AutoSize = true;
            this.memoCheckBox.Checked = true;
            this.memoCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.memoCheckBox.Location = new System.Drawing.Point(216, 225);
            this.memoCheckBox.Name = "memoCheckBox";
            this.memoCheckBox.Size = new System.Drawing.Size(41, 16);
            this.memoCheckBox.TabIndex = 23;
            this.memoCheckBox.Text = "メモ";
            this.memoCheckBox.UseVisualStyleBackColor = true;
            // 
            // newtaiousyaNumericUpDown
            // 
            this.newtaiousyaNumericUpDown.Location = new System.Drawing.Point(545, 96);
            this.newtaiousyaNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.newtaiousyaNumericUpDown.Name = "newtaiousyaNumericUpDown";
            this.newtaiousyaNumericUpDown.Size = new System.Drawing.Size(50, 19);
            this.newtaiousyaNumericUpDown.TabIndex = 28;
            this.newtaiousyaNumericUpDown.Value = new decimal(new int[] { 14, 0, 0, 0 });
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(146, 132);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(29, 12);
            this.label4.TabIndex = 3;
            this.label4.Text = "列目";
            // 
            // postnumberNumericUpDown
            // 
            this.postnumberNumericUpDown.Location = new System.Drawing.Point(308, 96);
            this.postnumberNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.postnumberNumericUpDown.Name = "postnumberNumericUpDown";
            this.postnumberNumericUpDown.Size = new System.Drawing.Size(50, 19);
            this.postnumberNumericUpDown.TabIndex = 16;
            this.postnumberNumericUpDown.Value = new decimal(new int[] { 8, 0, 0, 0 });
            // 
            // newsubjectCheckBox
            // 
            this.newsubjectCheckBox.AutoSize = true;
            this.newsubjectCheckBox.Checked = true;
            this.newsubjectCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.newsubjectCheckBox.Location = new System.Drawing.Point(436, 193);
            this.newsubjectCheckBox.Name = "newsubjectCheckBox";
            this.newsubjectCheckBox.Size = new System.Drawing.Size(82, 16);
            this.newsubjectCheckBox.TabIndex = 33;
            this.newsubjectCheckBox.Text = "直近の件名";
            this.newsubjectCheckBox.UseVisualStyleBackColor = true;
            // 
            // sutatusCheckBox
            // 
            this.sutatusCheckBox.AutoSize = true;
            this.sutatusCheckBox.Checked = true;
            this.sutatusCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.sutatusCheckBox.Location = new System.Drawing.Point(8, 225);
            this.sutatusCheckBox.Name = "sutatusCheckBox";
            this.sutatusCheckBox.Size = new System.Drawing.Size(69, 16);
            this.sutatusCheckBox.TabIndex = 11;
            this.sutatusCheckBox.Text = "ステータス";
            this.sutatusCheckBox.UseVisualStyleBackColor = true;
            // 
            // mailCheckBox
            // 
            this.mailCheckBox.AutoSize = true;
            this.mailCheckBox.Checked = true;
            this.mailCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mailCheckBox.Location = new System.Drawing.Point(216, 193);
            this.mailCheckBox.Name = "mailCheckBox";
            this.mailCheckBox.Size = new System.Drawing.Size(88, 16);
            this.mailCheckBox.TabIndex = 21;
            this.mailCheckBox.Text = "メールアドレス";
            this.mailCheckBox.UseVisualStyleBackColor = true;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(601, 135);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(29, 12);
            this.label15.TabIndex = 3;
            this.label15.Text = "列目";
            // 
            // kokyakuNumericUpDown
            // 
            this.kokyakuNumericUpDown.Location = new System.Drawing.Point(90, 62);
            this.kokyakuNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.kokyakuNumericUpDown.Name = "kokyakuNumericUpDown";
            this.kokyakuNumericUpDown.Size = new System.Drawing.Size(50, 19);
            this.kokyakuNumericUpDown.TabIndex = 2;
            this.kokyakuNumericUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(364, 135);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(29, 12);
            this.label9.TabIndex = 3;
            this.label9.Text = "列目";
            // 
            // tel2CheckBox
            // 
            this.tel2CheckBox.AutoSize = true;
            this.tel2CheckBox.Checked = true;
            this.tel2CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tel2CheckBox.Location = new System.Drawing.Point(8, 192);
            this.tel2CheckBox.Name = "tel2CheckBox";
            this.tel2CheckBox.Size = new System.Drawing.Size(78, 16);
            this.tel2CheckBox.TabIndex = 9;
            this.tel2CheckBox.Text = "電話番号2";
            this.tel2CheckBox.UseVisualStyleBackColor = true;
            // 
            // kaisuuCheckBox
            // 
            this.kaisuuCheckBox.AutoSize = true;
            this.kaisuuCheckBox.Checked = true;
            this.kaisuuCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.kaisuuCheckBox.Location = new System.Drawing.Point(436, 162);
            this.kaisuuCheckBox.Name = "kaisuuCheckBox";
            this.kaisuuCheckBox.Size = new System.Drawing.Size(72, 16);
            this.kaisuuCheckBox.TabIndex = 31;
            this.kaisuuCheckBox.Text = "対応回数";
            this.kaisuuCheckBox.UseVisualStyleBackColor = true;
            // 
            // telCheckBox
            // 
            this.telCheckBox.AutoSize = true;
            this.telCheckBox.Checked = true;
            this.telCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.telCheckBox.Location = new System.Drawing.Point(8, 159);
            this.telCheckBox.Name = "telCheckBox";
            this.telCheckBox.Size = new System.Drawing.Size(72, 16);
            this.telCheckBox.TabIndex = 7;
            this.telCheckBox.Text = "電話番号";
            this.telCheckBox.UseVisualStyleBackColor = true;
            // 
            // birthdayCheckBox
            // 
            this.birthdayCheckBox.AutoSize = true;
            this.birthdayCheckBox.Checked = true;
            this.birthdayCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.birthdayCheckBox.Location = new System.Drawing.Point(216, 162);
            this.birthdayCheckBox.Name = "birthdayCheckBox";
            this.birthdayCheckBox.Size = new System.Drawing.Size(60, 16);
            this.birthdayCheckBox.TabIndex = 19;
            this.birthdayCheckBox.Text = "誕生日";
            this.birthdayCheckBox.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(146, 101);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "列目";
            // 
            // newdateCheckBox
            // 
            this.newdateCheckBox.AutoSize = true;
            this.newdateCheckBox.Checked = true;
            this.newdateCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.newdateCheckBox.Location = new System.Drawing.Point(436, 131);
            this.newdateCheckBox.Name = "newdateCheckBox";
            this.newdateCheckBox.Size = new System.Drawing.Size(84, 16);
            this.newdateCheckBox.TabIndex = 29;
            this.newdateCheckBox.Text = "最新対応日";
            this.newdateCheckBox.UseVisualStyleBackColor = true;
            // 
            // furiganaCheckBox
            // 
            this.furiganaCheckBox.AutoSize = true;
            this.furiganaCheckBox.Checked = true;
            this.furiganaCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.furiganaCheckBox.Location = new System.Drawing.Point(8, 128);
            this.furiganaCheckBox.Name = "furiganaCheckBox";
            this.furiganaCheckBox.Size = new System.Drawing.Size(62, 16);
            this.furiganaCheckBox.TabIndex = 5;
            this.furiganaCheckBox.Text = "ふりがな";
            this.furiganaCheckBox.UseVisualStyleBackColor = true;
            // 
            // addressCheckBox
            // 
            this.addressCheckBox.AutoSize = true;
            this.addressCheckBox.Checked = true;
            this.addressCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.addressCheckBox.Location = new System.Drawing.Point(216, 131);
            this.addressCheckBox.Name = "addressCheckBox";
            this.addressCheckBox.Size = new System.Drawing.Size(48, 16);
            this.addressCheckBox.TabIndex = 17;
            this.addressCheckBox.Text = "住所";
            this.addressCheckBox.UseVisualStyleBackColor = true;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(601, 101);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(29, 12);
            this.label14.TabIndex = 3;
            this.label14.Text = "列目";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(364, 101);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(29, 12);
            this.label8.TabIndex = 3;
            this.label8.Text = "列目";
            // 
            // newtaiousyaCheckBox
            // 
            this.newtaiousyaCheckBox.AutoSize = true;
            this.newtaiousyaCheckBox.Checked = true;
            this.newtaiousyaCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.newtaiousyaCheckBox.Location = new System.Drawing.Point(436, 97);
            this.newtaiousyaCheckBox.Name = "newtaiousyaCheckBox";
            this.newtaiousyaCheckBox.Size = new System.Drawing.Size(94, 16);
            this.newtaiousyaCheckBox.TabIndex = 27;
            this.newtaiousyaCheckBox.Text = "直近の対応者";
            this.newtaiousyaCheckBox.UseVisualStyleBackColor = true;
            // 
            // nameCheckBox
            // 
            this.nameCheckBox.AutoSize = true;
            this.nameCheckBox.Checked = true;
            this.nameCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.nameCheckBox.Location = new System.Drawing.Point(8, 97);
            this.nameCheckBox.Name = "nameCheckBox";
            this.nameCheckBox.Size = new System.Drawing.Size(48, 16);
            this.nameCheckBox.TabIndex = 3;
            this.nameCheckBox.Text = "名前";
            this.nameCheckBox.UseVisualStyleBackColor = true;
            // 
            // postnumberCheckBox
            // 
            this.postnumberCheckBox.AutoSize = true;
            this.postnumberCheckBox.Checked = true;
            this.postnumberCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.postnumberCheckBox.Location = new System.Drawing.Point(216, 97);
            this.postnumberCheckBox.Name = "postnumberCheckBox";
            this.postnumberCheckBox.Size = new System.Drawing.Size(72, 16);
            this.postnumberCheckBox.TabIndex = 15;
            this.postnumberCheckBox.Text = "郵便番号";
            this.postnumberCheckBox.UseVisualStyleBackColor = true;
            // 
            // firstrowCheckBox
            // 
            this.firstrowCheckBox.AutoSize = true;
            this.firstrowCheckBox.Location = new System.Drawing.Point(409, 293);
            this.firstrowCheckBox.Name = "firstrowCheckBox";
            this.firstrowCheckBox.Size = new System.Drawing.Size(111, 16);
            this.firstrowCheckBox.TabIndex = 37;
            this.firstrowCheckBox.Text = "一行目も取り込む";
            this.firstrowCheckBox.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button1.Location = new System.Drawing.Point(532, 289);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 39;
            this.button1.Text = "インポート(&I)";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button2.Location = new System.Drawing.Point(613, 289);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 40;
            this.button2.Text = "キャンセル";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // ImportOfMainForm
            // 
            this.AcceptButton = this.button1;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.button2;
            this.ClientSize = new System.Drawing.Size(694, 321);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.firstrowCheckBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "ImportOfMainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "インポート";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kanrenNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sexNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.newtaiounumberNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sutatusNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.newsubjectNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mailNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tel2NumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.telNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kaisuuNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.birthdayNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.furiganaNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.newdateNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.addressNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.newtaiousyaNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.postnumberNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kokyakuNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox kokyakuCheckBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox firstrowCheckBox;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.NumericUpDown kokyakuNumericUpDown;
        private System.Windows.Forms.NumericUpDown sexNumericUpDown;
        private System.Windows.Forms.NumericUpDown sutatusNumericUpDown;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown telNumericUpDown;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown furiganaNumericUpDown;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown nameNumericUpDown;
        private System.Windows.Forms.CheckBox sexCheckBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox sutatusCheckBox;
        private System.Windows.Forms.CheckBox telCheckBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox furiganaCheckBox;
        private System.Windows.Forms.CheckBox nameCheckBox;
        private System.Windows.Forms.NumericUpDown kanrenNumericUpDown;
        private System.Windows.Forms.NumericUpDown newtaiounumberNumericUpDown;
        private System.Windows.Forms.NumericUpDown memoNumericUpDown;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.NumericUpDown newsubjectNumericUpDown;
        private System.Windows.Forms.NumericUpDown mailNumericUpDown;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.NumericUpDown kaisuuNumericUpDown;
        private System.Windows.Forms.NumericUpDown birthdayNumericUpDown;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.NumericUpDown newdateNumericUpDown;
        private System.Windows.Forms.NumericUpDown addressNumericUpDown;
        private System.Windows.Forms.CheckBox kanrenCheckBox;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.CheckBox newtaiounumberCheckBox;
        private System.Windows.Forms.CheckBox memoCheckBox;
        private System.Windows.Forms.NumericUpDown newtaiousyaNumericUpDown;
        private System.Windows.Forms.NumericUpDown postnumberNumericUpDown;
        private System.Windows.Forms.CheckBox newsubjectCheckBox;
        private System.Windows.Forms.CheckBox mailCheckBox;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.CheckBox kaisuuCheckBox;
        private System.Windows.Forms.CheckBox birthdayCheckBox;
        private System.Windows.Forms.CheckBox newdateCheckBox;
        private System.Windows.Forms.CheckBox addressCheckBox;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.CheckBox newtaiousyaCheckBox;
        private System.Windows.Forms.CheckBox postnumberCheckBox;
        private System.Windows.Forms.NumericUpDown tel2NumericUpDown;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.CheckBox tel2CheckBox;
        private System.Windows.Forms.Button button2;
    }
}
