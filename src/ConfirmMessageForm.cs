/*
 * Shown as a modal Yes/No dialog where Enter answers Yes and Escape answers No through the
 * buttons' DialogResult values; on closing, the check box is reported to mainForm's settings.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CustomerManager
{
	/// <summary>
	/// Asks before a detailed search, which reads every customer's history. The search stops only
	/// on No. Ticking 次回から表示しない turns this confirmation off in the settings.
	/// </summary>
	public class ConfirmMessageForm : Form
	{
		mainForm _mf;

		public ConfirmMessageForm()
		{
			InitializeComponent();
			this.FormClosed += new FormClosedEventHandler(ConfirmMessageForm_FormClosed);
		}

		public void SetIni(mainForm mf)
		{
			_mf = mf;
		}

		void ConfirmMessageForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Runs on every close, whichever button or the title bar ended the dialog, so ticking
			// the box counts even with No; SetIni must come first, as _mf is used here.
			if (checkBox1.Checked)
			{
				_mf.Envimen.IsConfirmMessageboxShow = false;
				_mf.SetEnviroment();
			}
		}

		private System.ComponentModel.IContainer components = null;
		private Label label1;
		private CheckBox checkBox1;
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
			this.label1 = new Label();
			this.checkBox1 = new CheckBox();
			this.button1 = new Button();
			this.button2 = new Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new Point(12, 12);
			this.label1.Name = "label1";
			this.label1.Size = new Size(360, 50);
			this.label1.Text = "詳細検索はすべての顧客の対応履歴を読み込むため、時間がかかることがあります。\r\n検索しますか？";
			// 
			// checkBox1
			// 
			this.checkBox1.AutoSize = true;
			this.checkBox1.Location = new Point(14, 68);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.TabIndex = 2;
			this.checkBox1.Text = "次回から表示しない";
			this.checkBox1.UseVisualStyleBackColor = true;
			// 
			// button1
			// 
			this.button1.DialogResult = DialogResult.Yes;
			this.button1.Location = new Point(216, 96);
			this.button1.Name = "button1";
			this.button1.Size = new Size(75, 23);
			this.button1.TabIndex = 0;
			this.button1.Text = "はい(&Y)";
			this.button1.UseVisualStyleBackColor = true;
			// 
			// button2
			// 
			this.button2.DialogResult = DialogResult.No;
			this.button2.Location = new Point(297, 96);
			this.button2.Name = "button2";
			this.button2.Size = new Size(75, 23);
			this.button2.TabIndex = 1;
			this.button2.Text = "いいえ(&N)";
			this.button2.UseVisualStyleBackColor = true;
			// 
			// ConfirmMessageForm
			// 
			this.AcceptButton = this.button1;
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.button2;
			this.ClientSize = new Size(384, 131);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.checkBox1);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ConfirmMessageForm";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "確認";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
