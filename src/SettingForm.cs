/*
 * Settings dialog. Both properties read and write the controls directly, so values set before
 * showing appear as given, and changes are read back after the dialog closes. Save returns Yes,
 * and cancel or Esc returns Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CustomerManager
{
	/// <summary>
	/// 環境設定: the confirmation check and the data folder, shown. Saving returns Yes.
	/// </summary>
	public class SettingForm : Form
	{
		public SettingForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// True when the detailed search's confirmation is not to be shown.
		/// </summary>
		public bool IsConfirmMesssageBoxShow
		{
			get { return checkBox1.Checked; }
			set { checkBox1.Checked = value; }
		}

		/// <summary>
		/// The text box is read-only, so only code can change this value.
		/// </summary>
		public string SavePlace
		{
			get { return textBox1.Text; }
			set { textBox1.Text = value; }
		}

		private System.ComponentModel.IContainer components = null;
		private CheckBox checkBox1;
		private Label label1;
		private TextBox textBox1;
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
			this.checkBox1 = new CheckBox();
			this.label1 = new Label();
			this.textBox1 = new TextBox();
			this.button1 = new Button();
			this.button2 = new Button();
			this.SuspendLayout();
			// 
			// checkBox1
			// 
			this.checkBox1.AutoSize = true;
			this.checkBox1.Location = new Point(14, 14);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.TabIndex = 0;
			this.checkBox1.Text = "詳細検索の確認メッセージを表示しない";
			this.checkBox1.UseVisualStyleBackColor = true;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new Point(12, 44);
			this.label1.Name = "label1";
			this.label1.Text = "データの保存先";
			// 
			// textBox1
			// 
			this.textBox1.Location = new Point(14, 62);
			this.textBox1.Name = "textBox1";
			this.textBox1.ReadOnly = true;
			this.textBox1.Size = new Size(400, 19);
			this.textBox1.TabIndex = 3;
			// 
			// button1
			// 
			this.button1.DialogResult = DialogResult.Yes;
			this.button1.Location = new Point(258, 94);
			this.button1.Name = "button1";
			this.button1.Size = new Size(75, 23);
			this.button1.TabIndex = 1;
			this.button1.Text = "保存(&S)";
			this.button1.UseVisualStyleBackColor = true;
			// 
			// button2
			// 
			this.button2.DialogResult = DialogResult.Cancel;
			this.button2.Location = new Point(339, 94);
			this.button2.Name = "button2";
			this.button2.Size = new Size(75, 23);
			this.button2.TabIndex = 2;
			this.button2.Text = "キャンセル";
			this.button2.UseVisualStyleBackColor = true;
			// 
			// SettingForm
			// 
			this.AcceptButton = this.button1;
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.button2;
			this.ClientSize = new Size(426, 129);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.checkBox1);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SettingForm";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "環境設定";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
