/*
 * Lists the main grid's columns with check boxes that mirror the settings' visibility flags, which
 * are read and written by field name through reflection over Enviroment's public fields.
 * SetListView must be called before the dialog is shown, because it fills the list and keeps the
 * settings object that OK writes into. Cancel closes without touching either.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CustomerManager
{
	/// <summary>
	/// 表示列設定: a check for the visibility of each of the grid's columns. OK writes them into
	/// the settings and sets isChanged.
	/// </summary>
	public class DisplayMainColumnsForm : Form
	{
		public bool isChanged = false;
		Enviroment _envi;

		// Each column of the main grid and the setting that holds its visibility.
		static readonly string[,] VisibleFields = {
			{ "顧客番号", "statusKokyakcolpvisible" }, { "名前", "statusNamecoldisplayvisible" },
			{ "ふりがな", "statusFurinagacolvisible" }, { "電話番号", "statusTelcolindexvisible" },
			{ "電話番号2", "statusTel2colindexvisible" }, { "ステータス", "statusSutatuscolvisible" },
			{ "対応履歴", "statusHistorycolvisiblh" }, { "性別", "statusSexcolvisible" },
			{ "郵便番号", "statusPostnumbercolvisible" }, { "住所", "statusAddresscolvisible" },
			{ "誕生日", "statusTanjyoucolvisible" }, { "メールアドレス", "statusMailcolvisible" },
			{ "メモ", "statusMemocolvisible" }, { "関連資料", "statusKanrencolvisible" },
			{ "直近の対応者", "statusTantoucolvisible" }, { "最新対応日", "statusNewtaioucolvisible" },
			{ "対応回数", "statusKaisuucolvisible" }, { "直近の件名", "statusSubjectcolvisible" },
			{ "直近の対応番号", "statusHisnumbercolvisible" } };

		public DisplayMainColumnsForm()
		{
			InitializeComponent();
		}

		public void SetListView(Enviroment envi)
		{
			_envi = envi;
			listView1.Items.Clear();
			for (int i = 0; i < VisibleFields.GetLength(0); i++)
			{
				ListViewItem item = listView1.Items.Add(VisibleFields[i, 0]);
				// The second name of each pair must match a public bool field of Enviroment
				// exactly, or GetField returns null and this line throws.
				item.Checked = (bool)typeof(Enviroment).GetField(VisibleFields[i, 1]).GetValue(envi);
			}
		}

		private void button1_Click(object sender, EventArgs e)
		{
			for (int i = 0; i < VisibleFields.GetLength(0); i++)
			{
				// Items are matched by position, so this relies on SetListView having added them
				// in the table's order; every column's flag is written, changed or not.
				typeof(Enviroment).GetField(VisibleFields[i, 1]).SetValue(_envi, listView1.Items[i].Checked);
			}
			// Set only here, so Cancel or a title-bar close leaves it false.
			isChanged = true;
			Close();
		}

		private System.ComponentModel.IContainer components = null;
		private ListView listView1;
		private ColumnHeader columnHeader1;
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
			this.listView1 = new ListView();
			this.columnHeader1 = new ColumnHeader();
			this.button1 = new Button();
			this.button2 = new Button();
			this.SuspendLayout();
			// 
			// listView1
			// 
			this.listView1.CheckBoxes = true;
			this.listView1.Columns.AddRange(new ColumnHeader[] { this.columnHeader1 });
			this.listView1.HeaderStyle = ColumnHeaderStyle.Nonclickable;
			this.listView1.Location = new Point(12, 12);
			this.listView1.Name = "listView1";
			this.listView1.Size = new Size(240, 360);
			this.listView1.TabIndex = 0;
			this.listView1.View = View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "表示する列";
			this.columnHeader1.Width = 200;
			// 
			// button1
			// 
			this.button1.DialogResult = DialogResult.OK;
			this.button1.Location = new Point(96, 382);
			this.button1.Name = "button1";
			this.button1.Size = new Size(75, 23);
			this.button1.TabIndex = 1;
			this.button1.Text = "OK";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new EventHandler(this.button1_Click);
			// 
			// button2
			// 
			this.button2.DialogResult = DialogResult.Cancel;
			this.button2.Location = new Point(177, 382);
			this.button2.Name = "button2";
			this.button2.Size = new Size(75, 23);
			this.button2.TabIndex = 2;
			this.button2.Text = "キャンセル";
			this.button2.UseVisualStyleBackColor = true;
			// 
			// DisplayMainColumnsForm
			// 
			this.AcceptButton = this.button1;
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.button2;
			this.ClientSize = new Size(264, 417);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.listView1);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DisplayMainColumnsForm";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "表示列設定";
			this.ResumeLayout(false);
		}
	}
}
