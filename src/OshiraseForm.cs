/*
 * Loads the reminder settings from an Enviroment object into the controls, and on OK copies them
 * back into that same object and serializes it as XML to the settings file. SetData must run
 * before the form is shown, since OK writes through the fields it sets. Stored values that match
 * no choice or lie outside a box's range are adjusted on load, so saving can change them.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace CustomerManager
{
	/// <summary>
	/// お知らせ設定: the follow-up and birthday reminders of the settings. OK stores them in the
	/// settings file and returns OK; cancel changes nothing.
	/// </summary>
	public class OshiraseForm : Form
	{
		Enviroment _envi;
		Ini _ini;

		public OshiraseForm()
		{
			InitializeComponent();
		}

		public void SetData(Enviroment envi, Ini ini)
		{
			_envi = envi;
			_ini = ini;
			checkBox1.Checked = envi.OshiraseIsbeforetaioudate;
			// Stored text not among the choices selects the first one.
			comboBox1.SelectedIndex = Math.Max(0, comboBox1.Items.IndexOf(envi.OshiraseBeforedatelate));
			SetClamped(numericUpDown1, envi.OshiraseBeforeKaisuu);
			SetClamped(numericUpDown2, envi.OshiraseBeforeKaisuuMax);
			checkBox2.Checked = envi.OshiraseIsbirthday;
			SetClamped(numericUpDown3, envi.OshiraseBirthdaylate);
			SetClamped(numericUpDown4, envi.OshiraseBirthdayKaisuu);
			SetClamped(numericUpDown5, envi.OshiraseBirthdayKaisuuMax);
			comboBox2.SelectedIndex = Math.Max(0, comboBox2.Items.IndexOf(envi.OshiraseBirthdayBefore));
		}

		/// <summary>
		/// Setting a NumericUpDown Value outside Minimum to Maximum throws, so the value is clamped
		/// first; 45 for the 0 to 30 birthday box becomes 30.
		/// </summary>
		static void SetClamped(NumericUpDown box, int value)
		{
			box.Value = Math.Max(box.Minimum, Math.Min(box.Maximum, value));
		}

		private void button1_Click(object sender, EventArgs e)
		{
			_envi.OshiraseIsbeforetaioudate = checkBox1.Checked;
			// Stored as the chosen text, such as 7日後, not as an index.
			_envi.OshiraseBeforedatelate = comboBox1.Text;
			_envi.OshiraseBeforeKaisuu = (int)numericUpDown1.Value;
			_envi.OshiraseBeforeKaisuuMax = (int)numericUpDown2.Value;
			_envi.OshiraseIsbirthday = checkBox2.Checked;
			_envi.OshiraseBirthdaylate = (int)numericUpDown3.Value;
			_envi.OshiraseBirthdayKaisuu = (int)numericUpDown4.Value;
			_envi.OshiraseBirthdayKaisuuMax = (int)numericUpDown5.Value;
			// The first choice, 指定なし, is stored as no limit.
			_envi.OshiraseBirthdayBefore = comboBox2.SelectedIndex <= 0 ? "" : comboBox2.Text;

			// Stored as mainForm stores the settings.
			using (StreamWriter sw = new StreamWriter(_ini.ApplicationPath, false, Encoding.GetEncoding("shift_jis")))
			{
				// Overwrites the file in Shift_JIS; the object already holds the new values even
				// if this write throws.
				new XmlSerializer(typeof(Enviroment)).Serialize(sw, _envi);
			}
			DialogResult = DialogResult.OK;
			Close();
		}

		private System.ComponentModel.IContainer components = null;
		private GroupBox groupBox1;
		private CheckBox checkBox1;
		private Label label1;
		private ComboBox comboBox1;
		private Label label2;
		private NumericUpDown numericUpDown1;
		private Label label3;
		private NumericUpDown numericUpDown2;
		private GroupBox groupBox2;
		private CheckBox checkBox2;
		private Label label4;
		private NumericUpDown numericUpDown3;
		private Label label5;
		private NumericUpDown numericUpDown4;
		private Label label6;
		private NumericUpDown numericUpDown5;
		private Label label7;
		private ComboBox comboBox2;
		private Button button1;
		private Button button2;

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
			this.groupBox1 = new GroupBox();
			this.checkBox1 = new CheckBox();
			this.label1 = new Label();
			this.comboBox1 = new ComboBox();
			this.label2 = new Label();
			this.numericUpDown1 = new NumericUpDown();
			this.label3 = new Label();
			this.numericUpDown2 = new NumericUpDown();
			this.groupBox2 = new GroupBox();
			this.checkBox2 = new CheckBox();
			this.label4 = new Label();
			this.numericUpDown3 = new NumericUpDown();
			this.label5 = new Label();
			this.numericUpDown4 = new NumericUpDown();
			this.label6 = new Label();
			this.numericUpDown5 = new NumericUpDown();
			this.label7 = new Label();
			this.comboBox2 = new ComboBox();
			this.button1 = new Button();
			this.button2 = new Button();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown5)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.checkBox1);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.comboBox1);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.numericUpDown1);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.numericUpDown2);
			this.groupBox1.Location = new Point(12, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new Size(400, 84);
			this.groupBox1.Text = "対応日のお知らせ";
			// 
			// checkBox1
			// 
			this.checkBox1.AutoSize = true;
			this.checkBox1.Location = new Point(10, 20);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Text = "お知らせする";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new Point(120, 23);
			this.label1.Name = "label1";
			this.label1.Text = "最新対応日の";
			// 
			// comboBox1
			// 
			this.comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBox1.Items.AddRange(new object[] { "翌日", "7日後", "14日後", "30日後", "90日後" });
			this.comboBox1.Location = new Point(200, 20);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new Size(80, 20);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new Point(10, 53);
			this.label2.Name = "label2";
			this.label2.Text = "対応回数";
			// 
			// numericUpDown1
			// 
			this.numericUpDown1.Location = new Point(70, 50);
			this.numericUpDown1.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
			this.numericUpDown1.Name = "numericUpDown1";
			this.numericUpDown1.Size = new Size(60, 19);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new Point(136, 53);
			this.label3.Name = "label3";
			this.label3.Text = "回～";
			// 
			// numericUpDown2
			// 
			this.numericUpDown2.Location = new Point(170, 50);
			this.numericUpDown2.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
			this.numericUpDown2.Name = "numericUpDown2";
			this.numericUpDown2.Size = new Size(60, 19);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.checkBox2);
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Controls.Add(this.numericUpDown3);
			this.groupBox2.Controls.Add(this.label5);
			this.groupBox2.Controls.Add(this.numericUpDown4);
			this.groupBox2.Controls.Add(this.label6);
			this.groupBox2.Controls.Add(this.numericUpDown5);
			this.groupBox2.Controls.Add(this.label7);
			this.groupBox2.Controls.Add(this.comboBox2);
			this.groupBox2.Location = new Point(12, 104);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new Size(400, 112);
			this.groupBox2.Text = "誕生日のお知らせ";
			// 
			// checkBox2
			// 
			this.checkBox2.AutoSize = true;
			this.checkBox2.Location = new Point(10, 20);
			this.checkBox2.Name = "checkBox2";
			this.checkBox2.Text = "お知らせする";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new Point(186, 23);
			this.label4.Name = "label4";
			this.label4.Text = "日前（0～30日）";
			// 
			// numericUpDown3
			// 
			this.numericUpDown3.Location = new Point(120, 20);
			this.numericUpDown3.Maximum = new decimal(new int[] { 30, 0, 0, 0 });
			this.numericUpDown3.Name = "numericUpDown3";
			this.numericUpDown3.Size = new Size(60, 19);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new Point(10, 53);
			this.label5.Name = "label5";
			this.label5.Text = "対応回数";
			// 
			// numericUpDown4
			// 
			this.numericUpDown4.Location = new Point(70, 50);
			this.numericUpDown4.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
			this.numericUpDown4.Name = "numericUpDown4";
			this.numericUpDown4.Size = new Size(60, 19);
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new Point(136, 53);
			this.label6.Name = "label6";
			this.label6.Text = "回～";
			// 
			// numericUpDown5
			// 
			this.numericUpDown5.Location = new Point(170, 50);
			this.numericUpDown5.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
			this.numericUpDown5.Name = "numericUpDown5";
			this.numericUpDown5.Size = new Size(60, 19);
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new Point(10, 83);
			this.label7.Name = "label7";
			this.label7.Text = "最新対応日";
			// 
			// comboBox2
			// 
			this.comboBox2.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBox2.Items.AddRange(new object[] { "指定なし", "1年以内", "2年以内", "3年以内", "5年以内", "10年以内" });
			this.comboBox2.Location = new Point(80, 80);
			this.comboBox2.Name = "comboBox2";
			this.comboBox2.Size = new Size(90, 20);
			// 
			// button1
			// 
			this.button1.Location = new Point(256, 226);
			this.button1.Name = "button1";
			this.button1.Size = new Size(75, 23);
			this.button1.TabIndex = 0;
			this.button1.Text = "OK";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new EventHandler(this.button1_Click);
			// 
			// button2
			// 
			this.button2.DialogResult = DialogResult.Cancel;
			this.button2.Location = new Point(337, 226);
			this.button2.Name = "button2";
			this.button2.Size = new Size(75, 23);
			this.button2.TabIndex = 1;
			this.button2.Text = "キャンセル";
			this.button2.UseVisualStyleBackColor = true;
			// 
			// OshiraseForm
			// 
			this.AcceptButton = this.button1;
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.button2;
			this.ClientSize = new Size(424, 261);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OshiraseForm";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "お知らせ設定";
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown5)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
