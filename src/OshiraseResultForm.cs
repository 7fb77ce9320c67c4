/*
 * A fixed dialog that shows one summary line for each of the two reminders, filled in by SetData.
 * Its list button, or Enter, returns OK, and its close button, or Esc, returns Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CustomerManager
{
	/// <summary>
	/// Shows how many customers each reminder finds today, with its conditions. OK lists them.
	/// </summary>
	public class OshiraseResultForm : Form
	{
		public OshiraseResultForm()
		{
			InitializeComponent();
		}

		public void SetData(bool isBefore, string beforeDatelate, int beforeKaisuu, int beforeKaisuuMax, int beforeCount,
			bool isBirthday, int birthdayLate, int birthdayKaisuu, int birthdayKaisuuMax, int birthdayCount, string birthdayBefore)
		{
			// When a reminder is turned off, its line shows a fixed not-set message and the other
			// arguments for that reminder are ignored.
			label1.Text = isBefore
				? string.Format("最新対応日の{0}のお客様（対応回数{1}～{2}回）：{3}件", beforeDatelate, beforeKaisuu, beforeKaisuuMax, beforeCount)
				: "対応日のお知らせ：設定されていません";
			// The latest-visit condition is added only when birthdayBefore is not empty. For
			// example, birthdayLate 7, a range of 1 to 5, count 3 and no birthdayBefore give
			// 誕生日の7日前のお客様（対応回数1～5回）：3件.
			label2.Text = isBirthday
				? string.Format("誕生日の{0}日前のお客様（対応回数{1}～{2}回{3}）：{4}件", birthdayLate, birthdayKaisuu, birthdayKaisuuMax,
					string.IsNullOrEmpty(birthdayBefore) ? "" : "、最新対応日が" + birthdayBefore, birthdayCount)
				: "誕生日のお知らせ：設定されていません";
		}

		private System.ComponentModel.IContainer components = null;
		private Label label1;
		private Label label2;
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
			this.label2 = new Label();
			this.button1 = new Button();
			this.button2 = new Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new Point(12, 16);
			this.label1.Name = "label1";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new Point(12, 44);
			this.label2.Name = "label2";
			// 
			// button1
			// 
			this.button1.DialogResult = DialogResult.OK;
			this.button1.Location = new Point(290, 76);
			this.button1.Name = "button1";
			this.button1.Size = new Size(90, 23);
			this.button1.TabIndex = 0;
			this.button1.Text = "一覧表示(&L)";
			this.button1.UseVisualStyleBackColor = true;
			// 
			// button2
			// 
			this.button2.DialogResult = DialogResult.Cancel;
			this.button2.Location = new Point(386, 76);
			this.button2.Name = "button2";
			this.button2.Size = new Size(75, 23);
			this.button2.TabIndex = 1;
			this.button2.Text = "閉じる";
			this.button2.UseVisualStyleBackColor = true;
			// 
			// OshiraseResultForm
			// 
			this.AcceptButton = this.button1;
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.button2;
			this.ClientSize = new Size(473, 111);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OshiraseResultForm";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "お知らせ";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
