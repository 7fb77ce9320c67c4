/*
 * A confirmation dialog. SetData fills a read-only list and a count message. The delete button
 * returns OK, and cancel or Esc returns Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CustomerManager
{
	/// <summary>
	/// Lists the customers about to be deleted; the rows go only on OK.
	/// </summary>
	public class RowDeleteConfirmForm : Form
	{
		public RowDeleteConfirmForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The count is put into the message exactly as given, so the caller must format it.
		/// </summary>
		public void SetData(string text, string count)
		{
			textBox1.Text = text;
			label1.Text = count + "件のデータを削除します。よろしいですか？";
		}

		private System.ComponentModel.IContainer components = null;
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
			this.label1 = new Label();
			this.textBox1 = new TextBox();
			this.button1 = new Button();
			this.button2 = new Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new Point(12, 12);
			this.label1.Name = "label1";
			// 
			// textBox1
			// 
			this.textBox1.Location = new Point(12, 34);
			this.textBox1.Multiline = true;
			this.textBox1.Name = "textBox1";
			this.textBox1.ReadOnly = true;
			this.textBox1.ScrollBars = ScrollBars.Vertical;
			this.textBox1.Size = new Size(400, 180);
			this.textBox1.TabIndex = 2;
			// 
			// button1
			// 
			this.button1.DialogResult = DialogResult.OK;
			this.button1.Location = new Point(256, 224);
			this.button1.Name = "button1";
			this.button1.Size = new Size(75, 23);
			this.button1.TabIndex = 0;
			this.button1.Text = "削除(&D)";
			this.button1.UseVisualStyleBackColor = true;
			// 
			// button2
			// 
			this.button2.DialogResult = DialogResult.Cancel;
			this.button2.Location = new Point(337, 224);
			this.button2.Name = "button2";
			this.button2.Size = new Size(75, 23);
			this.button2.TabIndex = 1;
			this.button2.Text = "キャンセル";
			this.button2.UseVisualStyleBackColor = true;
			// 
			// RowDeleteConfirmForm
			// 
			this.AcceptButton = this.button1;
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.button2;
			this.ClientSize = new Size(424, 259);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RowDeleteConfirmForm";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "削除の確認";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
