namespace CustomerManager
{
    partial class ImportOfHistoryForm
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportOfHistoryForm));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.numberNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.taiousyaNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.naiyouNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.numberCheckBox = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.taiousyaCheckBox = new System.Windows.Forms.CheckBox();
            this.subjectNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.naiyouCheckBox = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.subjectCheckBox = new System.Windows.Forms.CheckBox();
            this.dateNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.dateCheckBox = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.firstrowCheckBox = new System.Windows.Forms.CheckBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numberNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.taiousyaNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.naiyouNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.subjectNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.numberNumericUpDown);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.taiousyaNumericUpDown);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.naiyouNumericUpDown);
            this.groupBox1.Controls.Add(this.numberCheckBox);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.taiousyaCheckBox);
            this.groupBox1.Controls.Add(this.subjectNumericUpDown);
            this.groupBox1.Controls.Add(this.naiyouCheckBox);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.subjectCheckBox);
            this.groupBox1.Controls.Add(this.dateNumericUpDown);
            this.groupBox1.Controls.Add(this.dateCheckBox);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(13, 13);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(586, 217);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "取り込み条件";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(137, 175);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(29, 12);
            this.label6.TabIndex = 3;
            this.label6.Text = "列目";
            // 
            // numberNumericUpDown
            // 
            this.numberNumericUpDown.Location = new System.Drawing.Point(86, 173);
            this.numberNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numberNumericUpDown.Name = "numberNumericUpDown";
            this.numberNumericUpDown.Size = new System.Drawing.Size(45, 19);
            this.numberNumericUpDown.TabIndex = 10;
            this.numberNumericUpDown.Value = new decimal(new int[] { 5, 0, 0, 0 });
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(137, 143);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(29, 12);
            this.label5.TabIndex = 3;
            this.label5.Text = "列目";
            // 
            // taiousyaNumericUpDown
            // 
            this.taiousyaNumericUpDown.Location = new System.Drawing.Point(86, 141);
            this.taiousyaNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.taiousyaNumericUpDown.Name = "taiousyaNumericUpDown";
            this.taiousyaNumericUpDown.Size = new System.Drawing.Size(45, 19);
            this.taiousyaNumericUpDown.TabIndex = 8;
            this.taiousyaNumericUpDown.Value = new decimal(new int[] { 4, 0, 0, 0 });
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(137, 112);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(29, 12);
            this.label4.TabIndex = 3;
            this.label4.Text = "列目";
            // 
            // naiyouNumericUpDown
            // 
            this.naiyouNumericUpDown.Location = new System.Drawing.Point(86, 110);
            this.naiyouNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.naiyouNumericUpDown.Name = "naiyouNumericUpDown";
            this.naiyouNumericUpDown.Size = new System.Drawing.Size(45, 19);
            this.naiyouNumericUpDown.TabIndex = 6;
            this.naiyouNumericUpDown.Value = new decimal(new int[] { 3, 0, 0, 0 });
            // 
            // numberCheckBox
            // 
            this.numberCheckBox.AutoSize = true;
            this.numberCheckBox.Checked = true;
            this.numberCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.numberCheckBox.Location = new System.Drawing.Point(8, 173);
            this.numberCheckBox.Name = "numberCheckBox";
            this.numberCheckBox.Size = new System.Drawing.Size(72, 16);
            this.numberCheckBox.TabIndex = 9;
            this.numberCheckBox.Text = "対応番号";
            this.numberCheckBox.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(137, 82);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 12);
            this.label3.TabIndex = 3;
            this.label3.Text = "列目";
            // 
            // taiousyaCheckBox
            // 
            this.taiousyaCheckBox.AutoSize = true;
            this.taiousyaCheckBox.Checked = true;
            this.taiousyaCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.taiousyaCheckBox.Location = new System.Drawing.Point(8, 141);
            this.taiousyaCheckBox.Name = "taiousyaCheckBox";
            this.taiousyaCheckBox.Size = new System.Drawing.Size(60, 16);
            this.taiousyaCheckBox.TabIndex = 7;
            this.taiousyaCheckBox.Text = "対応者";
            this.taiousyaCheckBox.UseVisualStyleBackColor = true;
            // 
            // subjectNumericUpDown
            // 
            this.subjectNumericUpDown.Location = new System.Drawing.Point(86, 80);
            this.subjectNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.subjectNumericUpDown.Name = "subjectNumericUpDown";
            this.subjectNumericUpDown.Size = new System.Drawing.Size(45, 19);
            this.subjectNumericUpDown.TabIndex = 4;
            this.subjectNumericUpDown.Value = new decimal(new int[] { 2, 0, 0, 0 });
            // 
            // naiyouCheckBox
            // 
            this.naiyouCheckBox.AutoSize = true;
            this.naiyouCheckBox.Checked = true;
            this.naiyouCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.naiyouCheckBox.Location = new System.Drawing.Point(8, 110);
            this.naiyouCheckBox.Name = "naiyouCheckBox";
            this.naiyouCheckBox.Size = new System.Drawing.Size(72, 16);
            this.naiyouCheckBox.TabIndex = 5;
            this.naiyouCheckBox.Text = "対応内容";
            this.naiyouCheckBox.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(137, 53);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "列目";
            // 
            // subjectCheckBox
            // 
            this.subjectCheckBox.AutoSize = true;
            this.subjectCheckBox.Checked = true;
            this.subjectCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.subjectCheckBox.Location = new System.Drawing.Point(8, 80);
            this.subjectCheckBox.Name = "subjectCheckBox";
            this.subjectCheckBox.Size = new System.Drawing.Size(72, 16);
            this.subjectCheckBox.TabIndex = 3;
            this.subjectCheckBox.Text = "対応件名";
            this.subjectCheckBox.UseVisualStyleBackColor = true;
            // 
            // dateNumericUpDown
            // 
            this.dateNumericUpDown.Location = new System.Drawing.Point(86, 51);
            this.dateNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.dateNumericUpDown.Name = "dateNumericUpDown";
            this.dateNumericUpDown.Size = new System.Drawing.Size(45, 19);
            this.dateNumericUpDown.TabIndex = 2;
            this.dateNumericUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // dateCheckBox
            // 
            this.dateCheckBox.AutoSize = true;
            this.dateCheckBox.Checked = true;
            this.dateCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.dateCheckBox.Location = new System.Drawing.Point(8, 51);
            this.dateCheckBox.Name = "dateCheckBox";
            this.dateCheckBox.Size = new System.Drawing.Size(72, 16);
            this.dateCheckBox.TabIndex = 1;
            this.dateCheckBox.Text = "対応日時";
            this.dateCheckBox.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(547, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "取り込む項目にチェックをつけて、その項目が取り込みたいCSVファイルの何列目に位置しているのか指定してください。";
            // 
            // firstrowCheckBox
            // 
            this.firstrowCheckBox.AutoSize = true;
            this.firstrowCheckBox.Location = new System.Drawing.Point(313, 251);
            this.firstrowCheckBox.Name = "firstrowCheckBox";
            this.firstrowCheckBox.Size = new System.Drawing.Size(111, 16);
            this.firstrowCheckBox.TabIndex = 11;
            this.firstrowCheckBox.Text = "一行目も取り込む";
            this.firstrowCheckBox.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(443, 247);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 12;
            this.button1.Text = "インポート(&I)";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button2.Location = new System.Drawing.Point(524, 247);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 13;
            this.button2.Text = "キャンセル";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // ImportOfHistoryForm
            // 
            this.AcceptButton = this.button1;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.button2;
            this.ClientSize = new System.Drawing.Size(607, 280);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.firstrowCheckBox);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "ImportOfHistoryForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "インポート";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numberNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.taiousyaNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.naiyouNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.subjectNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox dateCheckBox;
        private System.Windows.Forms.NumericUpDown dateNumericUpDown;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown numberNumericUpDown;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown taiousyaNumericUpDown;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown naiyouNumericUpDown;
        private System.Windows.Forms.CheckBox numberCheckBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox taiousyaCheckBox;
        private System.Windows.Forms.NumericUpDown subjectNumericUpDown;
        private System.Windows.Forms.CheckBox naiyouCheckBox;
        private System.Windows.Forms.CheckBox subjectCheckBox;
        private System.Windows.Forms.CheckBox firstrowCheckBox;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
    }
}
