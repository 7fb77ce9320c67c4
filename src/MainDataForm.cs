/*
 * Shows one customer's fields for editing and, on save, writes them into a LineDataClass record
 * and into the matching row of mainForm's grid, then runs mainForm's save. SetData must be called
 * before showing: it fills the boxes and remembers the grid row and record key that button1_Click
 * uses. The grid's Tag holds the dictionary of records keyed by the key number as text. A key of
 * -1 makes save create a new record and a new grid row. The read-only boxes are shown only and are
 * not written back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace CustomerManager
{
	/// <summary>
	/// New and edit customer dialog over one customer's fields. Saving writes them into the grid
	/// row and the customer's record under its key, then saves the data as mainForm's save does.
	/// </summary>
	public class MainDataForm : Form
	{
		mainForm _mf;
		/// <summary>
		/// Grid row of an existing customer; for a new customer the inserted row is written
		/// instead.
		/// </summary>
		int _rowIndex;
		/// <summary>
		/// Record key, or -1 for a new customer.
		/// </summary>
		long _keyIndex;
		/// <summary>
		/// Status table without its first entry, so combo index i maps to _sutatusList[i - 1].
		/// </summary>
		List<MastaSutatus> _sutatusList;

		public MainDataForm()
		{
			InitializeComponent();
			sexComboBox.Items.AddRange(new object[] { "", "男", "女" });
		}

		/// <summary>
		/// keyIndex -1, with the blank last row, opens the dialog for a new customer.
		/// </summary>
		public void SetData(mainForm mf, Ini ini, Enviroment envi, int rowIndex, long keyIndex, string kokyaku, string name, string furigana,
			string tel, string tel2, long sutatus, string sex, string postnumber, string address, string birthday, string mail, string memo,
			long taiousya, string newtaiou, string kaisuu, string subject, string hisnumber, string kaisuuBefore)
		{
			_mf = mf;
			_rowIndex = rowIndex;
			_keyIndex = keyIndex;
			kokyakuTextBox.Text = kokyaku;
			nameTextBox.Text = name;
			furiganaTextBox.Text = furigana;
			telTextBox.Text = tel;
			tel2TextBox.Text = tel2;
			// A stored sex not among the three choices shows as the blank choice.
			sexComboBox.SelectedIndex = Math.Max(0, sexComboBox.Items.IndexOf(sex));
			postnumberTextBox.Text = postnumber;
			addressTextBox.Text = address;
			birthdayTextBox.Text = birthday;
			mailTextBox.Text = mail;
			memoTextBox.Text = memo;
			newtaiouTextBox.Text = newtaiou;
			kaisuuTextBox.Text = kaisuu;
			subjectTextBox.Text = subject;
			hisnumberTextBox.Text = hisnumber;

			// The status table's first, blank entry is left out, as in mainForm's status list.
			TableEngine te = new TableEngine();
			_sutatusList = te.GetMastaSutatusData(ini.TableFolderPath + @"\sutatus.xml");
			if (_sutatusList.Count > 0)
				_sutatusList.RemoveAt(0);
			sutatusComboBox.Items.Add("");
			sutatusComboBox.Items.AddRange(_sutatusList.Select(s => (object)s.Name).ToArray());
			MastaSutatus ms = te.GetMastaSutatusData(_sutatusList, sutatus);
			// Combo index is list position plus one because of the blank at index 0. With a list
			// holding keys 3 and 5 and sutatus 5, the index is 2; an unknown key selects the
			// blank.
			sutatusComboBox.SelectedIndex = ms == null ? 0 : _sutatusList.IndexOf(ms) + 1;
			// The handler is looked up in its table only to show its name.
			MastaTaiousya mt = te.GetMastaTaiousyaData(te.GetMastaTaiousyaData(ini.TableFolderPath + @"\taiou.xml"), taiousya);
			taiousyaTextBox.Text = mt == null ? "" : mt.Name;
		}

		private void button1_Click(object sender, EventArgs e)
		{
			// The grid's own input rules (mainForm DataGridView1_CellValidating and its key filter).
			TextBox[] inputs = { kokyakuTextBox, nameTextBox, furiganaTextBox, telTextBox, tel2TextBox, postnumberTextBox, addressTextBox, birthdayTextBox, mailTextBox, memoTextBox };
			// The first failing check shows a message and keeps the dialog open with nothing
			// written.
			if (inputs.Any(t => t.Text.IndexOfAny(new char[] { ':', '<', '>', '*', '|', '\t', ',' }) >= 0))
			{
				MessageBox.Show("カンマ、タブ、|、*、<、>、: の文字は使えません。");
				return;
			}
			// An empty postal code passes, since Any over no characters is false.
			if (postnumberTextBox.Text.Any(c => c < '0' || '9' < c))
			{
				MessageBox.Show("郵便番号は数字で入力してください。");
				return;
			}
			DateTime birthday = DateTime.MinValue;
			if (birthdayTextBox.Text != "" && !DateTime.TryParse(birthdayTextBox.Text, out birthday))
			{
				MessageBox.Show("誕生日は日付で入力してください。");
				return;
			}
			// A parsed birthday is stored in the current culture's short date form, not as typed.
			string birthdayText = birthdayTextBox.Text == "" ? "" : birthday.ToShortDateString();

			DataGridViewEx grid = _mf.MainFormDataGridView;
			// Records keyed by the key number as text.
			Dictionary<string, LineDataClass> dic = (Dictionary<string, LineDataClass>)grid.Tag;
			LineDataClass line;
			int row = _rowIndex;
			// The values are written into the record here, so the grid's change handler is left out.
			grid.CellValueChanged -= _mf.DataGridView1_CellValueChanged;
			try
			{
				if (_keyIndex == -1)
				{
					// The new key is one past the highest so far; dic.Add throws if that text key
					// already exists.
					_mf.MaxnumberOfkey++;
					line = new LineDataClass(_mf.MaxnumberOfkey, "", "", "", "", "", 0L, "", "", "", "", "", "", "", new List<string>(), 0L, "", "", "", "", "");
					dic.Add(line.KeyIndex.ToString(), line);
					grid.RowsInsert(grid.RowCount - 1, new string[] { "", "", "", "", "", "", "対応詳細", "", "", "", "", "", "", "関連資料", "", "", "", "", "" });
					// The row went in above the new-row placeholder, so it is second from last.
					row = grid.RowCount - 2;
					// Key, documents list, handler and prior count go into the new row's Tags,
					// taken from the fresh record.
					grid["顧客番号", row].Tag = line.KeyIndex;
					grid["関連資料", row].Tag = line.Kanren;
					grid["直近の対応者", row].Tag = line.Taiousya;
					grid["対応回数", row].Tag = line.KaisuuBefore;
				}
				else
				{
					// Throws KeyNotFoundException if the key has no record.
					line = dic[_keyIndex.ToString()];
				}
				line.Kokyaku = kokyakuTextBox.Text;
				line.Namecol = nameTextBox.Text;
				line.Firigana = furiganaTextBox.Text;
				line.Tel = telTextBox.Text;
				line.Tel2 = tel2TextBox.Text;
				// The blank choice stores status 0; otherwise the combo offset of one is undone.
				line.Sutatus = sutatusComboBox.SelectedIndex <= 0 ? 0 : _sutatusList[sutatusComboBox.SelectedIndex - 1].Keyindex;
				line.Sex = sexComboBox.Text;
				line.Postnumber = postnumberTextBox.Text;
				line.Address = addressTextBox.Text;
				line.Birthday = birthdayText;
				line.Mail = mailTextBox.Text;
				line.Memo = memoTextBox.Text;

				grid["顧客番号", row].Value = line.Kokyaku;
				grid["名前", row].Value = line.Namecol;
				grid["ふりがな", row].Value = line.Firigana;
				grid["電話番号", row].Value = line.Tel;
				grid["電話番号2", row].Value = line.Tel2;
				grid["ステータス", row].Tag = line.Sutatus;
				// The status cell keeps the key in Tag and the name as Value.
				grid["ステータス", row].Value = sutatusComboBox.Text;
				grid["性別", row].Value = line.Sex;
				grid["郵便番号", row].Value = line.Postnumber;
				grid["住所", row].Value = line.Address;
				grid["誕生日", row].Value = line.Birthday;
				grid["メールアドレス", row].Value = line.Mail;
				grid["メモ", row].Value = line.Memo;
			}
			finally
			{
				grid.CellValueChanged += _mf.DataGridView1_CellValueChanged;
			}
			// The customer count excludes the placeholder row.
			_mf.ToolStripStatusLabel2Text = (grid.RowCount - 1).ToString();
			// Runs after the handler is reattached and the grid holds the new values.
			_mf.保存ToolStripMenuItem1_Click(this, EventArgs.Empty);
			DialogResult = DialogResult.OK;
			Close();
		}

		private System.ComponentModel.IContainer components = null;
		private Label label1;
		private TextBox kokyakuTextBox;
		private Label label2;
		private TextBox nameTextBox;
		private Label label3;
		private TextBox furiganaTextBox;
		private Label label4;
		private TextBox telTextBox;
		private Label label5;
		private TextBox tel2TextBox;
		private Label label6;
		private ComboBox sutatusComboBox;
		private Label label7;
		private ComboBox sexComboBox;
		private Label label8;
		private TextBox postnumberTextBox;
		private Label label9;
		private TextBox addressTextBox;
		private Label label10;
		private TextBox birthdayTextBox;
		private Label label11;
		private TextBox mailTextBox;
		private Label label12;
		private TextBox memoTextBox;
		private Label label13;
		private TextBox taiousyaTextBox;
		private Label label14;
		private TextBox newtaiouTextBox;
		private Label label15;
		private TextBox kaisuuTextBox;
		private Label label16;
		private TextBox subjectTextBox;
		private Label label17;
		private TextBox hisnumberTextBox;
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
			this.kokyakuTextBox = new TextBox();
			this.label2 = new Label();
			this.nameTextBox = new TextBox();
			this.label3 = new Label();
			this.furiganaTextBox = new TextBox();
			this.label4 = new Label();
			this.telTextBox = new TextBox();
			this.label5 = new Label();
			this.tel2TextBox = new TextBox();
			this.label6 = new Label();
			this.sutatusComboBox = new ComboBox();
			this.label7 = new Label();
			this.sexComboBox = new ComboBox();
			this.label8 = new Label();
			this.postnumberTextBox = new TextBox();
			this.label9 = new Label();
			this.addressTextBox = new TextBox();
			this.label10 = new Label();
			this.birthdayTextBox = new TextBox();
			this.label11 = new Label();
			this.mailTextBox = new TextBox();
			this.label12 = new Label();
			this.memoTextBox = new TextBox();
			this.label13 = new Label();
			this.taiousyaTextBox = new TextBox();
			this.label14 = new Label();
			this.newtaiouTextBox = new TextBox();
			this.label15 = new Label();
			this.kaisuuTextBox = new TextBox();
			this.label16 = new Label();
			this.subjectTextBox = new TextBox();
			this.label17 = new Label();
			this.hisnumberTextBox = new TextBox();
			this.button1 = new Button();
			this.button2 = new Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new Point(12, 15);
			this.label1.Name = "label1";
			this.label1.Text = "顧客番号";
			// 
			// kokyakuTextBox
			// 
			this.kokyakuTextBox.Location = new Point(110, 12);
			this.kokyakuTextBox.MaxLength = 30;
			this.kokyakuTextBox.Name = "kokyakuTextBox";
			this.kokyakuTextBox.Size = new Size(300, 19);
			this.kokyakuTextBox.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new Point(12, 42);
			this.label2.Name = "label2";
			this.label2.Text = "名前";
			// 
			// nameTextBox
			// 
			this.nameTextBox.Location = new Point(110, 39);
			this.nameTextBox.MaxLength = 30;
			this.nameTextBox.Name = "nameTextBox";
			this.nameTextBox.Size = new Size(300, 19);
			this.nameTextBox.TabIndex = 2;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new Point(12, 69);
			this.label3.Name = "label3";
			this.label3.Text = "ふりがな";
			// 
			// furiganaTextBox
			// 
			this.furiganaTextBox.Location = new Point(110, 66);
			this.furiganaTextBox.MaxLength = 30;
			this.furiganaTextBox.Name = "furiganaTextBox";
			this.furiganaTextBox.Size = new Size(300, 19);
			this.furiganaTextBox.TabIndex = 3;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new Point(12, 96);
			this.label4.Name = "label4";
			this.label4.Text = "電話番号";
			// 
			// telTextBox
			// 
			this.telTextBox.Location = new Point(110, 93);
			this.telTextBox.MaxLength = 15;
			this.telTextBox.Name = "telTextBox";
			this.telTextBox.Size = new Size(300, 19);
			this.telTextBox.TabIndex = 4;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new Point(12, 123);
			this.label5.Name = "label5";
			this.label5.Text = "電話番号2";
			// 
			// tel2TextBox
			// 
			this.tel2TextBox.Location = new Point(110, 120);
			this.tel2TextBox.MaxLength = 15;
			this.tel2TextBox.Name = "tel2TextBox";
			this.tel2TextBox.Size = new Size(300, 19);
			this.tel2TextBox.TabIndex = 5;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new Point(12, 150);
			this.label6.Name = "label6";
			this.label6.Text = "ステータス";
			// 
			// sutatusComboBox
			// 
			this.sutatusComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.sutatusComboBox.Location = new Point(110, 147);
			this.sutatusComboBox.Name = "sutatusComboBox";
			this.sutatusComboBox.Size = new Size(300, 20);
			this.sutatusComboBox.TabIndex = 6;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new Point(12, 178);
			this.label7.Name = "label7";
			this.label7.Text = "性別";
			// 
			// sexComboBox
			// 
			this.sexComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.sexComboBox.Location = new Point(110, 175);
			this.sexComboBox.Name = "sexComboBox";
			this.sexComboBox.Size = new Size(300, 20);
			this.sexComboBox.TabIndex = 7;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new Point(12, 206);
			this.label8.Name = "label8";
			this.label8.Text = "郵便番号";
			// 
			// postnumberTextBox
			// 
			this.postnumberTextBox.Location = new Point(110, 203);
			this.postnumberTextBox.MaxLength = 7;
			this.postnumberTextBox.Name = "postnumberTextBox";
			this.postnumberTextBox.Size = new Size(300, 19);
			this.postnumberTextBox.TabIndex = 8;
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new Point(12, 233);
			this.label9.Name = "label9";
			this.label9.Text = "住所";
			// 
			// addressTextBox
			// 
			this.addressTextBox.Location = new Point(110, 230);
			this.addressTextBox.MaxLength = 150;
			this.addressTextBox.Name = "addressTextBox";
			this.addressTextBox.Size = new Size(300, 19);
			this.addressTextBox.TabIndex = 9;
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new Point(12, 260);
			this.label10.Name = "label10";
			this.label10.Text = "誕生日";
			// 
			// birthdayTextBox
			// 
			this.birthdayTextBox.Location = new Point(110, 257);
			this.birthdayTextBox.MaxLength = 10;
			this.birthdayTextBox.Name = "birthdayTextBox";
			this.birthdayTextBox.Size = new Size(300, 19);
			this.birthdayTextBox.TabIndex = 10;
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new Point(12, 287);
			this.label11.Name = "label11";
			this.label11.Text = "メールアドレス";
			// 
			// mailTextBox
			// 
			this.mailTextBox.Location = new Point(110, 284);
			this.mailTextBox.MaxLength = 50;
			this.mailTextBox.Name = "mailTextBox";
			this.mailTextBox.Size = new Size(300, 19);
			this.mailTextBox.TabIndex = 11;
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new Point(12, 314);
			this.label12.Name = "label12";
			this.label12.Text = "メモ";
			// 
			// memoTextBox
			// 
			this.memoTextBox.Location = new Point(110, 311);
			this.memoTextBox.MaxLength = 150;
			this.memoTextBox.Multiline = true;
			this.memoTextBox.Name = "memoTextBox";
			this.memoTextBox.Size = new Size(300, 60);
			this.memoTextBox.TabIndex = 12;
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new Point(12, 382);
			this.label13.Name = "label13";
			this.label13.Text = "直近の対応者";
			// 
			// taiousyaTextBox
			// 
			this.taiousyaTextBox.Location = new Point(110, 379);
			this.taiousyaTextBox.Name = "taiousyaTextBox";
			this.taiousyaTextBox.ReadOnly = true;
			this.taiousyaTextBox.Size = new Size(300, 19);
			this.taiousyaTextBox.TabIndex = 13;
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Location = new Point(12, 409);
			this.label14.Name = "label14";
			this.label14.Text = "最新対応日";
			// 
			// newtaiouTextBox
			// 
			this.newtaiouTextBox.Location = new Point(110, 406);
			this.newtaiouTextBox.Name = "newtaiouTextBox";
			this.newtaiouTextBox.ReadOnly = true;
			this.newtaiouTextBox.Size = new Size(300, 19);
			this.newtaiouTextBox.TabIndex = 14;
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Location = new Point(12, 436);
			this.label15.Name = "label15";
			this.label15.Text = "対応回数";
			// 
			// kaisuuTextBox
			// 
			this.kaisuuTextBox.Location = new Point(110, 433);
			this.kaisuuTextBox.Name = "kaisuuTextBox";
			this.kaisuuTextBox.ReadOnly = true;
			this.kaisuuTextBox.Size = new Size(300, 19);
			this.kaisuuTextBox.TabIndex = 15;
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.Location = new Point(12, 463);
			this.label16.Name = "label16";
			this.label16.Text = "直近の件名";
			// 
			// subjectTextBox
			// 
			this.subjectTextBox.Location = new Point(110, 460);
			this.subjectTextBox.Name = "subjectTextBox";
			this.subjectTextBox.ReadOnly = true;
			this.subjectTextBox.Size = new Size(300, 19);
			this.subjectTextBox.TabIndex = 16;
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.Location = new Point(12, 490);
			this.label17.Name = "label17";
			this.label17.Text = "直近の対応番号";
			// 
			// hisnumberTextBox
			// 
			this.hisnumberTextBox.Location = new Point(110, 487);
			this.hisnumberTextBox.Name = "hisnumberTextBox";
			this.hisnumberTextBox.ReadOnly = true;
			this.hisnumberTextBox.Size = new Size(300, 19);
			this.hisnumberTextBox.TabIndex = 17;
			// 
			// button1
			// 
			this.button1.Location = new Point(254, 518);
			this.button1.Name = "button1";
			this.button1.Size = new Size(75, 23);
			this.button1.TabIndex = 20;
			this.button1.Text = "保存(&S)";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new EventHandler(this.button1_Click);
			// 
			// button2
			// 
			this.button2.DialogResult = DialogResult.Cancel;
			this.button2.Location = new Point(335, 518);
			this.button2.Name = "button2";
			this.button2.Size = new Size(75, 23);
			this.button2.TabIndex = 21;
			this.button2.Text = "キャンセル";
			this.button2.UseVisualStyleBackColor = true;
			// 
			// MainDataForm
			// 
			this.AcceptButton = this.button1;
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.button2;
			this.ClientSize = new Size(424, 553);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.hisnumberTextBox);
			this.Controls.Add(this.label17);
			this.Controls.Add(this.subjectTextBox);
			this.Controls.Add(this.label16);
			this.Controls.Add(this.kaisuuTextBox);
			this.Controls.Add(this.label15);
			this.Controls.Add(this.newtaiouTextBox);
			this.Controls.Add(this.label14);
			this.Controls.Add(this.taiousyaTextBox);
			this.Controls.Add(this.label13);
			this.Controls.Add(this.memoTextBox);
			this.Controls.Add(this.label12);
			this.Controls.Add(this.mailTextBox);
			this.Controls.Add(this.label11);
			this.Controls.Add(this.birthdayTextBox);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.addressTextBox);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.postnumberTextBox);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.sexComboBox);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.sutatusComboBox);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.tel2TextBox);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.telTextBox);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.furiganaTextBox);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.nameTextBox);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.kokyakuTextBox);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MainDataForm";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "顧客データ";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
