/*
 * Edits the status and handler tables. SetListBox loads each table, keeps its first entry aside
 * and shows the rest in a list box whose Tag holds the matching list. Each button runs EditTable,
 * which opens TableEditForm on that list box. When TableEditForm reports an edit, EditTable
 * rebuilds the whole table with the kept entry at the front and saves it, and the Editted flags
 * record which table was saved.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace CustomerManager
{
	/// <summary>
	/// テーブル ステータス・対応者設定: the status and handler tables, each edited one entry at a time
	/// through TableEditForm and written back through TableEngine.
	/// </summary>
	public class EnviromentForm : Form
	{
		public long MaxnumberOfMastaTaiouKey = 0;
		public long MaxnumberOfMastaSutatusKey = 0;
		public bool IssutasuEditted = false;
		public bool IstaiousyaEditted = false;

		string _taiouPath;
		string _sutatusPath;
		mainForm _mf;
		// The tables' first, blank entries, which the lists leave out as mainForm's lists do.
		MastaSutatus _sutatusHead;
		MastaTaiousya _taiouHead;

		public EnviromentForm()
		{
			InitializeComponent();
		}

		public void SetListBox(string taiouXmlPath, string sutatusXmlPath, mainForm mf)
		{
			_taiouPath = taiouXmlPath;
			_sutatusPath = sutatusXmlPath;
			_mf = mf;
			TableEngine te = new TableEngine();

			List<MastaSutatus> sutatus = te.GetMastaSutatusData(sutatusXmlPath);
			// The next free key is one past the largest key, the first entry included; an empty
			// table gives 1.
			MaxnumberOfMastaSutatusKey = sutatus.Select(s => s.Keyindex).DefaultIfEmpty(0).Max() + 1;
			// If the table is empty, a new blank entry with key 0 takes the first entry's place,
			// so a later save still writes a first entry.
			_sutatusHead = sutatus.Count > 0 ? sutatus[0] : new MastaSutatus(0, "");
			if (sutatus.Count > 0)
				sutatus.RemoveAt(0);
			listBox1.Items.AddRange(sutatus.Select(s => (object)s.Name).ToArray());
			// EditTable saves whatever this list holds after TableEditForm returns, so any changes
			// made to it are what gets written.
			listBox1.Tag = sutatus;

			List<MastaTaiousya> taiou = te.GetMastaTaiousyaData(taiouXmlPath);
			MaxnumberOfMastaTaiouKey = taiou.Select(t => t.Keyindex).DefaultIfEmpty(0).Max() + 1;
			_taiouHead = taiou.Count > 0 ? taiou[0] : new MastaTaiousya(0, "");
			if (taiou.Count > 0)
				taiou.RemoveAt(0);
			listBox2.Items.AddRange(taiou.Select(t => (object)t.Name).ToArray());
			listBox2.Tag = taiou;
		}

		void EditTable(TableType type, TableEditType editType, ListBox listBox)
		{
			// New works without a selection; Edit and Delete stop with a message when nothing is
			// selected.
			if (editType != TableEditType.New && listBox.SelectedIndex < 0)
			{
				MessageBox.Show("データを選択してください。");
				return;
			}
			using (TableEditForm tef = new TableEditForm())
			{
				tef.SetInit(type, editType, listBox, _mf);
				tef.ShowDialog(this);
				// Returning here leaves both the file and the Editted flag untouched when
				// TableEditForm reports no change.
				if (!tef.IsEditted)
					return;
			}
			TableEngine te = new TableEngine();
			if (type == TableType.Sutatus)
			{
				// The entry kept aside by SetListBox goes back in front, so the saved file keeps
				// its first entry in place even though the list never showed it.
				List<MastaSutatus> table = new List<MastaSutatus> { _sutatusHead };
				table.AddRange((List<MastaSutatus>)listBox.Tag);
				te.SetMastaSutatusData(_sutatusPath, table);
				IssutasuEditted = true;
			}
			else
			{
				List<MastaTaiousya> table = new List<MastaTaiousya> { _taiouHead };
				table.AddRange((List<MastaTaiousya>)listBox.Tag);
				te.SetMastaTaiousyaData(_taiouPath, table);
				IstaiousyaEditted = true;
			}
		}

		private void sutatusNewButton_Click(object sender, EventArgs e)
		{
			EditTable(TableType.Sutatus, TableEditType.New, listBox1);
		}

		private void sutatusEditButton_Click(object sender, EventArgs e)
		{
			EditTable(TableType.Sutatus, TableEditType.Edit, listBox1);
		}

		private void sutatusDeleteButton_Click(object sender, EventArgs e)
		{
			EditTable(TableType.Sutatus, TableEditType.Delete, listBox1);
		}

		private void taiouNewButton_Click(object sender, EventArgs e)
		{
			EditTable(TableType.Taiousya, TableEditType.New, listBox2);
		}

		private void taiouEditButton_Click(object sender, EventArgs e)
		{
			EditTable(TableType.Taiousya, TableEditType.Edit, listBox2);
		}

		private void taiouDeleteButton_Click(object sender, EventArgs e)
		{
			EditTable(TableType.Taiousya, TableEditType.Delete, listBox2);
		}

		private System.ComponentModel.IContainer components = null;
		private GroupBox groupBox1;
		private ListBox listBox1;
		private Button sutatusNewButton;
		private Button sutatusEditButton;
		private Button sutatusDeleteButton;
		private GroupBox groupBox2;
		private ListBox listBox2;
		private Button taiouNewButton;
		private Button taiouEditButton;
		private Button taiouDeleteButton;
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
			this.groupBox1 = new GroupBox();
			this.listBox1 = new ListBox();
			this.sutatusNewButton = new Button();
			this.sutatusEditButton = new Button();
			this.sutatusDeleteButton = new Button();
			this.groupBox2 = new GroupBox();
			this.listBox2 = new ListBox();
			this.taiouNewButton = new Button();
			this.taiouEditButton = new Button();
			this.taiouDeleteButton = new Button();
			this.button1 = new Button();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.listBox1);
			this.groupBox1.Controls.Add(this.sutatusNewButton);
			this.groupBox1.Controls.Add(this.sutatusEditButton);
			this.groupBox1.Controls.Add(this.sutatusDeleteButton);
			this.groupBox1.Location = new Point(12, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new Size(250, 260);
			this.groupBox1.Text = "ステータス";
			// 
			// listBox1
			// 
			this.listBox1.Location = new Point(8, 18);
			this.listBox1.Name = "listBox1";
			this.listBox1.Size = new Size(150, 232);
			// 
			// sutatusNewButton
			// 
			this.sutatusNewButton.Location = new Point(166, 18);
			this.sutatusNewButton.Name = "sutatusNewButton";
			this.sutatusNewButton.Size = new Size(75, 23);
			this.sutatusNewButton.Text = "新規(&N)";
			this.sutatusNewButton.Click += new EventHandler(this.sutatusNewButton_Click);
			// 
			// sutatusEditButton
			// 
			this.sutatusEditButton.Location = new Point(166, 47);
			this.sutatusEditButton.Name = "sutatusEditButton";
			this.sutatusEditButton.Size = new Size(75, 23);
			this.sutatusEditButton.Text = "編集(&E)";
			this.sutatusEditButton.Click += new EventHandler(this.sutatusEditButton_Click);
			// 
			// sutatusDeleteButton
			// 
			this.sutatusDeleteButton.Location = new Point(166, 76);
			this.sutatusDeleteButton.Name = "sutatusDeleteButton";
			this.sutatusDeleteButton.Size = new Size(75, 23);
			this.sutatusDeleteButton.Text = "削除(&D)";
			this.sutatusDeleteButton.Click += new EventHandler(this.sutatusDeleteButton_Click);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.listBox2);
			this.groupBox2.Controls.Add(this.taiouNewButton);
			this.groupBox2.Controls.Add(this.taiouEditButton);
			this.groupBox2.Controls.Add(this.taiouDeleteButton);
			this.groupBox2.Location = new Point(270, 12);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new Size(250, 260);
			this.groupBox2.Text = "対応者";
			// 
			// listBox2
			// 
			this.listBox2.Location = new Point(8, 18);
			this.listBox2.Name = "listBox2";
			this.listBox2.Size = new Size(150, 232);
			// 
			// taiouNewButton
			// 
			this.taiouNewButton.Location = new Point(166, 18);
			this.taiouNewButton.Name = "taiouNewButton";
			this.taiouNewButton.Size = new Size(75, 23);
			this.taiouNewButton.Text = "新規(&W)";
			this.taiouNewButton.Click += new EventHandler(this.taiouNewButton_Click);
			// 
			// taiouEditButton
			// 
			this.taiouEditButton.Location = new Point(166, 47);
			this.taiouEditButton.Name = "taiouEditButton";
			this.taiouEditButton.Size = new Size(75, 23);
			this.taiouEditButton.Text = "編集(&T)";
			this.taiouEditButton.Click += new EventHandler(this.taiouEditButton_Click);
			// 
			// taiouDeleteButton
			// 
			this.taiouDeleteButton.Location = new Point(166, 76);
			this.taiouDeleteButton.Name = "taiouDeleteButton";
			this.taiouDeleteButton.Size = new Size(75, 23);
			this.taiouDeleteButton.Text = "削除(&R)";
			this.taiouDeleteButton.Click += new EventHandler(this.taiouDeleteButton_Click);
			// 
			// button1
			// 
			this.button1.DialogResult = DialogResult.Cancel;
			this.button1.Location = new Point(445, 280);
			this.button1.Name = "button1";
			this.button1.Size = new Size(75, 23);
			this.button1.Text = "閉じる";
			this.button1.UseVisualStyleBackColor = true;
			// 
			// EnviromentForm
			// 
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.button1;
			this.ClientSize = new Size(532, 315);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EnviromentForm";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "テーブル ステータス・対応者設定";
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
