/*
 * Shows a progress window while a BackgroundWorker runs. The caller sets _Argument and attaches
 * DoWork through _BackgroundWorker, because the work starts in Shown. Progress reports move the
 * bar, kept within its range. When the work ends, DialogResult is set, which closes the form when
 * it was opened with ShowDialog. While the working flag is true, any request to close is turned
 * into a request to cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CustomerManager
{
	/// <summary>
	/// Runs a caller's work on _BackgroundWorker with _Argument while it is shown, and closes when
	/// the work ends: OK when it completed, Cancel when it was cancelled, Abort when it threw.
	/// </summary>
	public class ProgressForm : Form
	{
		public object _Argument;
		bool working;

		public ProgressForm()
		{
			InitializeComponent();
			_BackgroundWorker.WorkerReportsProgress = true;
			_BackgroundWorker.WorkerSupportsCancellation = true;
			_BackgroundWorker.ProgressChanged += BackgroundWorker_ProgressChanged;
			_BackgroundWorker.RunWorkerCompleted += BackgroundWorker_RunWorkerCompleted;
			Shown += ProgressForm_Shown;
			FormClosing += ProgressForm_FormClosing;
		}

		public ProgressBar _ProgressBar
		{
			get { return progressBar1; }
		}

		public BackgroundWorker _BackgroundWorker
		{
			get { return backgroundWorker1; }
		}

		void ProgressForm_Shown(object sender, EventArgs e)
		{
			working = true;
			backgroundWorker1.RunWorkerAsync(_Argument);
		}

		void BackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			// The value is clamped, because ProgressBar.Value throws when it is out of range. For
			// example, on the default 0 to 100 bar, 150 becomes 100 and -5 becomes 0.
			progressBar1.Value = Math.Max(progressBar1.Minimum, Math.Min(progressBar1.Maximum, e.ProgressPercentage));
		}

		void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// The flag is cleared before DialogResult is set, because setting it raises
			// FormClosing, which would otherwise cancel the close.
			working = false;
			// Error is checked first, so work that threw reports Abort even if cancellation was
			// also requested.
			if (e.Error != null)
				DialogResult = DialogResult.Abort;
			else if (e.Cancelled)
				DialogResult = DialogResult.Cancel;
			else
				DialogResult = DialogResult.OK;
		}

		void ProgressForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// The window stays until the work has stopped; closing it asks the work to stop.
			if (working)
			{
				backgroundWorker1.CancelAsync();
				e.Cancel = true;
			}
		}

		void button1_Click(object sender, EventArgs e)
		{
			// The button is disabled so the request is sent only once. Cancellation takes effect
			// only if the DoWork code checks CancellationPending.
			button1.Enabled = false;
			backgroundWorker1.CancelAsync();
		}

		private IContainer components = null;
		private ProgressBar progressBar1;
		private BackgroundWorker backgroundWorker1;
		private Label label1;
		private Button button1;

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
			this.progressBar1 = new ProgressBar();
			this.backgroundWorker1 = new BackgroundWorker();
			this.label1 = new Label();
			this.button1 = new Button();
			this.SuspendLayout();
			// 
			// progressBar1
			// 
			this.progressBar1.Location = new Point(12, 34);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new Size(360, 23);
			this.progressBar1.TabIndex = 0;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new Point(12, 12);
			this.label1.Name = "label1";
			this.label1.Text = "処理中です。しばらくお待ちください。";
			// 
			// button1
			// 
			this.button1.Location = new Point(297, 66);
			this.button1.Name = "button1";
			this.button1.Size = new Size(75, 23);
			this.button1.TabIndex = 1;
			this.button1.Text = "キャンセル";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new EventHandler(this.button1_Click);
			// 
			// ProgressForm
			// 
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(384, 101);
			this.ControlBox = false;
			this.Controls.Add(this.button1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.progressBar1);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.Name = "ProgressForm";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "処理中";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
