/*
 * Handles editing of the customer grid and saving of its data and layout. Keystrokes are filtered
 * per column, and each committed cell value is copied into the LineDataClass dictionary held in
 * the grid's Tag, keyed by the number stored in the row's 顧客番号 cell Tag. CellEnter remembers the
 * current cell and places the date picker, pictureBox1 and the list boxes over it; the picker's
 * handlers write dates back into the remembered cell. Shared flags tie these together: edits clear
 * isSaved, saving sets it, and isErrored makes closing skip everything. RowDelete queues keys in
 * tobedeletedHistoryList and SaveData deletes their history files.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace CustomerManager
{
	public partial class mainForm : Form
	{
		/// <summary>
		/// Filters keys typed while a grid cell is being edited, based on the current cell's column
		/// name; setting e.Handled drops the key.
		/// </summary>
		private void dataGridViewTextBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (dataGridView1.CurrentCell.OwningColumn.Name == "郵便番号")
			{
				// In the 郵便番号 column only the digits 0–9 and backspace (char code 8) pass, so '5'
				// is accepted while 'a' or '-' is dropped.
				if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
				{
					e.Handled = true;
				}
				return;
			}
			// In the ステータス and 性別 columns every typed key is dropped, so typing cannot change
			// those cells.
			if (dataGridView1.CurrentCell.OwningColumn.Name == "ステータス" || dataGridView1.CurrentCell.OwningColumn.Name == "性別")
			{
				e.Handled = true;
			}
		}

		/// <summary>
		/// Runs for every committed cell change: marks data unsaved, makes sure the row has a
		/// dictionary record, adds a row when the last row is edited, then copies the new value
		/// into the matching LineDataClass property. The grid's Tag must hold the
		/// Dictionary&lt;string, LineDataClass&gt;.
		/// </summary>
		public void DataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			isSaved = false;
			Dictionary<string, LineDataClass> linedic = this.dataGridView1.Tag as Dictionary<string, LineDataClass>;
			// A row whose 顧客番号 cell has no Tag has no record yet. The next key is taken by
			// incrementing MaxnumberOfkey and stored in that Tag, and a blank record is added
			// under its string form. For example, with MaxnumberOfkey at 41 the row gets Tag 42
			// and entry "42". Dictionary.Add throws on a key that already exists, which leads to
			// the restart path.
			if (this.dataGridView1["顧客番号", e.RowIndex].Tag == null)
			{
				MaxnumberOfkey++;
				try
				{
					this.dataGridView1["顧客番号", e.RowIndex].Tag = MaxnumberOfkey;
					((Dictionary<string, LineDataClass>)this.dataGridView1.Tag).Add(MaxnumberOfkey.ToString(), new LineDataClass(MaxnumberOfkey, "", "", "", "", "", 0L, "", "", "", "", "", "", "", new List<string>(), 0L, "", "", "", "", ""));
				}
				catch
				{
					MessageBox.Show("データの追加に失敗しました。アプリケーションを再起動します。（保存されていないデータは失われます。）");
					// isErrored makes mainForm_FormClosing return at once, so a close during the
					// restart shows no save prompt and writes no settings.
					isSaved = true;
					isErrored = true;
					Program.RestartApplication();
				}
			}
			// Editing the last row calls RowsAdd. The status label shows RowCount - 1, the count
			// without the last row, so 10 grid rows display as 9.
			if (e.RowIndex == this.dataGridView1.Rows.Count - 1)
			{
				this.dataGridView1.RowsAdd();
				toolStripStatusLabel2.Text = (dataGridView1.RowCount - 1).ToString();
			}
			// Each branch stores the cell's Value as text, with null becoming "". The dictionary
			// key always comes from the 顧客番号 cell's Tag, so changing the displayed customer number
			// only updates Kokyaku and never re-keys the record.
			if (e.ColumnIndex == this.dataGridView1.Columns["顧客番号"].Index)
			{
				linedic[this.dataGridView1["顧客番号", e.RowIndex].Tag.ToString()].Kokyaku = ((this.dataGridView1[e.ColumnIndex, e.RowIndex].Value == null) ? "" : this.dataGridView1[e.ColumnIndex, e.RowIndex].Value.ToString());
			}
			else if (e.ColumnIndex == this.dataGridView1.Columns["名前"].Index)
			{
				linedic[this.dataGridView1["顧客番号", e.RowIndex].Tag.ToString()].Namecol = ((this.dataGridView1[e.ColumnIndex, e.RowIndex].Value == null) ? "" : this.dataGridView1[e.ColumnIndex, e.RowIndex].Value.ToString());
			}
			else if (e.ColumnIndex == this.dataGridView1.Columns["ふりがな"].Index)
			{
				linedic[this.dataGridView1["顧客番号", e.RowIndex].Tag.ToString()].Firigana = ((this.dataGridView1[e.ColumnIndex, e.RowIndex].Value == null) ? "" : this.dataGridView1[e.ColumnIndex, e.RowIndex].Value.ToString());
			}
			else if (e.ColumnIndex == this.dataGridView1.Columns["電話番号"].Index)
			{
				linedic[this.dataGridView1["顧客番号", e.RowIndex].Tag.ToString()].Tel = ((this.dataGridView1[e.ColumnIndex, e.RowIndex].Value == null) ? "" : this.dataGridView1[e.ColumnIndex, e.RowIndex].Value.ToString());
			}
			else if (e.ColumnIndex == this.dataGridView1.Columns["電話番号2"].Index)
			{
				linedic[this.dataGridView1["顧客番号", e.RowIndex].Tag.ToString()].Tel2 = ((this.dataGridView1[e.ColumnIndex, e.RowIndex].Value == null) ? "" : this.dataGridView1[e.ColumnIndex, e.RowIndex].Value.ToString());
			}
			else if (e.ColumnIndex == this.dataGridView1.Columns["ステータス"].Index)
			{
				// ステータス stores the cell's Tag rather than its displayed text, parsed as a long
				// with null giving 0. long.Parse throws on a non-numeric Tag, and nothing here
				// catches it.
				linedic[this.dataGridView1["顧客番号", e.RowIndex].Tag.ToString()].Sutatus = ((this.dataGridView1[e.ColumnIndex, e.RowIndex].Tag == null) ? 0L : long.Parse(this.dataGridView1[e.ColumnIndex, e.RowIndex].Tag.ToString()));
			}
			else if (e.ColumnIndex == this.dataGridView1.Columns["性別"].Index)
			{
				linedic[this.dataGridView1["顧客番号", e.RowIndex].Tag.ToString()].Sex = ((this.dataGridView1[e.ColumnIndex, e.RowIndex].Value == null) ? "" : this.dataGridView1[e.ColumnIndex, e.RowIndex].Value.ToString());
			}
			else if (e.ColumnIndex == this.dataGridView1.Columns["郵便番号"].Index)
			{
				linedic[this.dataGridView1["顧客番号", e.RowIndex].Tag.ToString()].Postnumber = ((this.dataGridView1[e.ColumnIndex, e.RowIndex].Value == null) ? "" : this.dataGridView1[e.ColumnIndex, e.RowIndex].Value.ToString());
			}
			else if (e.ColumnIndex == this.dataGridView1.Columns["住所"].Index)
			{
				linedic[this.dataGridView1["顧客番号", e.RowIndex].Tag.ToString()].Address = ((this.dataGridView1[e.ColumnIndex, e.RowIndex].Value == null) ? "" : this.dataGridView1[e.ColumnIndex, e.RowIndex].Value.ToString());
			}
			else if (e.ColumnIndex == this.dataGridView1.Columns["誕生日"].Index)
			{
				linedic[this.dataGridView1["顧客番号", e.RowIndex].Tag.ToString()].Birthday = ((this.dataGridView1[e.ColumnIndex, e.RowIndex].Value == null) ? "" : this.dataGridView1[e.ColumnIndex, e.RowIndex].Value.ToString());
			}
			else if (e.ColumnIndex == this.dataGridView1.Columns["メールアドレス"].Index)
			{
				linedic[this.dataGridView1["顧客番号", e.RowIndex].Tag.ToString()].Mail = ((this.dataGridView1[e.ColumnIndex, e.RowIndex].Value == null) ? "" : this.dataGridView1[e.ColumnIndex, e.RowIndex].Value.ToString());
			}
			else if (e.ColumnIndex == this.dataGridView1.Columns["メモ"].Index)
			{
				linedic[this.dataGridView1["顧客番号", e.RowIndex].Tag.ToString()].Memo = ((this.dataGridView1[e.ColumnIndex, e.RowIndex].Value == null) ? "" : this.dataGridView1[e.ColumnIndex, e.RowIndex].Value.ToString());
			}
			else if (e.ColumnIndex == this.dataGridView1.Columns["直近の対応者"].Index)
			{
				// 直近の対応者 follows the same Tag-to-long rule as ステータス, with null giving 0.
				linedic[this.dataGridView1["顧客番号", e.RowIndex].Tag.ToString()].Taiousya = ((this.dataGridView1[e.ColumnIndex, e.RowIndex].Tag == null) ? 0L : long.Parse(this.dataGridView1[e.ColumnIndex, e.RowIndex].Tag.ToString()));
			}
			else if (e.ColumnIndex == this.dataGridView1.Columns["最新対応日"].Index)
			{
				linedic[this.dataGridView1["顧客番号", e.RowIndex].Tag.ToString()].Newtaiou = ((this.dataGridView1[e.ColumnIndex, e.RowIndex].Value == null) ? "" : this.dataGridView1[e.ColumnIndex, e.RowIndex].Value.ToString());
			}
			else if (e.ColumnIndex == this.dataGridView1.Columns["対応回数"].Index)
			{
				// 対応回数 keeps two values: the displayed Value goes to Kaisuu and the cell's Tag
				// goes to KaisuuBefore, each as text with null becoming "".
				linedic[this.dataGridView1["顧客番号", e.RowIndex].Tag.ToString()].Kaisuu = ((this.dataGridView1[e.ColumnIndex, e.RowIndex].Value == null) ? "" : this.dataGridView1[e.ColumnIndex, e.RowIndex].Value.ToString());
				linedic[this.dataGridView1["顧客番号", e.RowIndex].Tag.ToString()].KaisuuBefore = ((this.dataGridView1[e.ColumnIndex, e.RowIndex].Tag == null) ? "" : this.dataGridView1[e.ColumnIndex, e.RowIndex].Tag.ToString());
			}
			else if (e.ColumnIndex == this.dataGridView1.Columns["直近の件名"].Index)
			{
				linedic[this.dataGridView1["顧客番号", e.RowIndex].Tag.ToString()].Subject = ((this.dataGridView1[e.ColumnIndex, e.RowIndex].Value == null) ? "" : this.dataGridView1[e.ColumnIndex, e.RowIndex].Value.ToString());
			}
			else if (e.ColumnIndex == this.dataGridView1.Columns["直近の対応番号"].Index)
			{
				linedic[this.dataGridView1["顧客番号", e.RowIndex].Tag.ToString()].Hisnumber = ((this.dataGridView1[e.ColumnIndex, e.RowIndex].Value == null) ? "" : this.dataGridView1[e.ColumnIndex, e.RowIndex].Value.ToString());
			}
			// SetOshirase runs after every change, including changes in columns that match no
			// branch above.
			SetOshirase();
		}

		/// <summary>
		/// The overlays were placed from cell rectangles computed in CellEnter and would be
		/// misplaced after scrolling, so they are hidden. Validate then runs validation for the
		/// control that has focus.
		/// </summary>
		private void DataGridView1_Scroll(object sender, ScrollEventArgs e)
		{
			this.dateTimePicker1.Visible = false;
			this.pictureBox1.Visible = false;
			this.listBox1.Visible = false;
			this.listBox2.Visible = false;
			Validate();
		}

		private void DataGridView1_CellValidated(object sender, DataGridViewCellEventArgs e)
		{
			// Clears any row error text once a cell in that row passes validation.
			this.dataGridView1.Rows[e.RowIndex].ErrorText = null;
		}

		private void DataGridView1_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
		{
			// Any column rejects text containing a colon, <, >, *, |, a tab or a comma. e.Cancel
			// keeps the cell in edit mode so the user can correct it.
			if (e.FormattedValue.ToString().Contains(":") || e.FormattedValue.ToString().Contains("<") || e.FormattedValue.ToString().Contains(">") || e.FormattedValue.ToString().Contains("*") || e.FormattedValue.ToString().Contains("|") || e.FormattedValue.ToString().Contains("\t") || e.FormattedValue.ToString().Contains(","))
			{
				MessageBox.Show("カンマ、タブ、|、*、<、>、: の文字は使えません。");
				e.Cancel = true;
				return;
			}
			// For 誕生日, text that is not a date is reverted with CancelEdit. A date outside the
			// picker's MinDate–MaxDate range is reverted the same way. "abc" is reverted, while a
			// date inside the range is accepted and copied into the picker.
			if (e.ColumnIndex == this.dataGridView1.Columns["誕生日"].Index)
			{
				string str = (e.FormattedValue == null) ? "" : e.FormattedValue.ToString();
				DateTime value;
				if (!DateTime.TryParse(str, out value))
				{
					this.dataGridView1.CancelEdit();
					return;
				}
				if (this.dateTimePicker1.MinDate <= value && value <= this.dateTimePicker1.MaxDate)
				{
					// ValueChanged is detached while the picker is synced, so
					// DateTimePicker1_ValueChanged does not write back into the cell during
					// validation.
					this.dateTimePicker1.ValueChanged -= new EventHandler(this.DateTimePicker1_ValueChanged);
					this.dateTimePicker1.Value = value;
					this.dateTimePicker1.ValueChanged += new EventHandler(this.DateTimePicker1_ValueChanged);
					return;
				}
				this.dataGridView1.CancelEdit();
			}
		}

		/// <summary>
		/// Writes the picker's date as a short date string into the cell remembered by CellEnter,
		/// but only while the picker is shown and that cell is in 誕生日. The write raises
		/// CellValueChanged, which stores Birthday.
		/// </summary>
		private void DateTimePicker1_ValueChanged(object sender, EventArgs e)
		{
			if (this.dateTimePicker1.Visible && this.selectedColIndexOnCellEner == this.dataGridView1.Columns["誕生日"].Index)
			{
				// Detaching CloseUp and re-adding it afterwards leaves exactly one CloseUp
				// subscription after any date change, even though CellEnter never attaches it.
				this.dateTimePicker1.CloseUp -= new EventHandler(this.DateTimePicker1_CloseUp);
				this.dataGridView1[this.selectedColIndexOnCellEner, this.selectedRowIndexOnCellEner].Value = this.dateTimePicker1.Value.ToShortDateString();
				// Uses the row count as it stands after the write, and calls RowsAdd when the
				// remembered row is still the last one.
				if (this.selectedRowIndexOnCellEner == this.dataGridView1.Rows.Count - 1)
				{
					this.dataGridView1.RowsAdd();
				}
				this.dateTimePicker1.CloseUp += new EventHandler(this.DateTimePicker1_CloseUp);
			}
		}

		private void DateTimePicker1_CloseUp(object sender, EventArgs e)
		{
			// Removes itself so it runs once per date change, then returns focus to the grid.
			this.dateTimePicker1.CloseUp -= new EventHandler(this.DateTimePicker1_CloseUp);
			this.dataGridView1.Select();
		}

		/// <summary>
		/// Records the entered cell for DateTimePicker1_ValueChanged, then shows the overlay that
		/// fits the column: the date picker for 誕生日, or pictureBox1 with a list box for ステータス and
		/// 性別. Other columns hide them.
		/// </summary>
		private void DataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
		{
			this.selectedColIndexOnCellEner = e.ColumnIndex;
			this.selectedRowIndexOnCellEner = e.RowIndex;
			if (e.ColumnIndex == this.dataGridView1.Columns["誕生日"].Index)
			{
				Rectangle cellDisplayRectangle = this.dataGridView1.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
				// Right-aligns the picker with the cell. The cell rectangle is relative to the
				// grid, so the grid's Location.Y is added; a cell at X 300 and width 120 puts a
				// 100-wide picker at X 320.
				this.dateTimePicker1.Location = new Point(cellDisplayRectangle.X + cellDisplayRectangle.Width - this.dateTimePicker1.Width, cellDisplayRectangle.Y + this.dataGridView1.Location.Y);
				this.dateTimePicker1.Visible = true;
				// ValueChanged is detached while the picker loads the cell's date, or the current
				// time when the text does not parse, so entering the cell does not rewrite it.
				this.dateTimePicker1.ValueChanged -= new EventHandler(this.DateTimePicker1_ValueChanged);
				string str = (this.dataGridView1[e.ColumnIndex, e.RowIndex].Value == null) ? "" : this.dataGridView1[e.ColumnIndex, e.RowIndex].Value.ToString();
				DateTime value;
				if (DateTime.TryParse(str, out value))
				{
					this.dateTimePicker1.Value = value;
				}
				else
				{
					this.dateTimePicker1.Value = DateTime.Now;
				}
				this.dateTimePicker1.ValueChanged += new EventHandler(this.DateTimePicker1_ValueChanged);
			}
			else
			{
				this.dateTimePicker1.Visible = false;
			}
			if (e.ColumnIndex == this.dataGridView1.Columns["ステータス"].Index)
			{
				string s = (this.dataGridView1[e.ColumnIndex, e.RowIndex].Value == null) ? "" : this.dataGridView1[e.ColumnIndex, e.RowIndex].Value.ToString();
				// FindString returns the first list item starting with the cell text, or a
				// negative number when none does. A match is selected with the change handler
				// detached, so nothing is written back.
				int num = this.listBox1.FindString(s);
				if (num >= 0)
				{
					this.listBox1.SelectedIndexChanged -= new EventHandler(this.ListBox1_SelectedIndexChanged);
					this.listBox1.SelectedIndex = num;
					this.listBox1.SelectedIndexChanged += new EventHandler(this.ListBox1_SelectedIndexChanged);
				}
				else
				{
					// ClearSelected first makes the selection -1, so setting index 0 is always a
					// change and raises ListBox1_SelectedIndexChanged, which stays attached here.
					this.listBox1.ClearSelected();
					this.listBox1.SelectedIndex = 0;
				}
				Rectangle cellDisplayRectangle2 = this.dataGridView1.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
				this.pictureBox1.Visible = true;
				// pictureBox1 is right-aligned on the cell 2 pixels down, and listBox1 is placed
				// under it with matching right edges. Only pictureBox1 is made visible here.
				this.pictureBox1.Location = new Point(cellDisplayRectangle2.X + cellDisplayRectangle2.Width - this.pictureBox1.Width, cellDisplayRectangle2.Y + this.dataGridView1.Location.Y + 2);
				this.listBox1.Location = new Point(this.pictureBox1.Location.X + this.pictureBox1.Width - this.listBox1.Width, cellDisplayRectangle2.Y + this.dataGridView1.Location.Y + this.pictureBox1.Height + 2);
				this.listBox2.Visible = false;
				// Returning here skips the 性別 handling and the final hiding, which would otherwise
				// hide pictureBox1 again.
				return;
			}
			else
			{
				this.pictureBox1.Visible = false;
				this.listBox1.Visible = false;
			}
			if (e.ColumnIndex == this.dataGridView1.Columns["性別"].Index)
			{
				string s2 = (this.dataGridView1[e.ColumnIndex, e.RowIndex].Value == null) ? "" : this.dataGridView1[e.ColumnIndex, e.RowIndex].Value.ToString();
				// 性別 repeats the ステータス steps with listBox2 and ListBox2_SelectedIndexChanged,
				// using the same prefix match and the same fallback to index 0.
				int num2 = this.listBox2.FindString(s2);
				if (num2 >= 0)
				{
					this.listBox2.SelectedIndexChanged -= new EventHandler(this.ListBox2_SelectedIndexChanged);
					this.listBox2.SelectedIndex = num2;
					this.listBox2.SelectedIndexChanged += new EventHandler(this.ListBox2_SelectedIndexChanged);
				}
				else
				{
					this.listBox2.ClearSelected();
					this.listBox2.SelectedIndex = 0;
				}
				Rectangle cellDisplayRectangle3 = this.dataGridView1.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
				this.pictureBox1.Visible = true;
				this.pictureBox1.Location = new Point(cellDisplayRectangle3.X + cellDisplayRectangle3.Width - this.pictureBox1.Width, cellDisplayRectangle3.Y + this.dataGridView1.Location.Y + 2);
				this.listBox2.Location = new Point(this.pictureBox1.Location.X + this.pictureBox1.Width - this.listBox2.Width, cellDisplayRectangle3.Y + this.dataGridView1.Location.Y + this.pictureBox1.Height + 2);
				return;
			}
			// Reached for any column other than ステータス and 性別, so both the icon and listBox2 are
			// hidden.
			this.pictureBox1.Visible = false;
			this.listBox2.Visible = false;
		}

		/// <summary>
		/// Exposes the settings object that SetEnviroment fills and writes.
		/// </summary>
		public Enviroment Envimen
		{
			get
			{
				return this.envi;
			}
		}

		/// <summary>
		/// Keeps the open dialog open unless the chosen file is named exactly maindata.xml and
		/// exists, so backup.xml is refused.
		/// </summary>
		private void Ofd_FileOk(object sender, CancelEventArgs e)
		{
			OpenFileDialog openFileDialog = sender as OpenFileDialog;
			if (openFileDialog != null && Path.GetFileName(openFileDialog.FileName) != "maindata.xml")
			{
				MessageBox.Show("ファイル名 maindata.xml を指定してください。");
				e.Cancel = true;
				return;
			}
			if (openFileDialog != null && !File.Exists(openFileDialog.FileName))
			{
				MessageBox.Show("指定されたファイルが存在しません。");
				e.Cancel = true;
			}
		}

		public DataGridViewEx MainFormDataGridView
		{
			get
			{
				return this.dataGridView1;
			}
		}

		public TreeView MainFormTreeView
		{
			get
			{
				return this.treeView1;
			}
		}

		/// <summary>
		/// Writes the grid to savefilename. An empty name, or one whose folder does not exist,
		/// first asks for a folder; cancelling that dialog returns without saving and leaves
		/// isSaved unchanged.
		/// </summary>
		public void SaveData(string savefilename)
		{
			try
			{
				if (string.IsNullOrEmpty(savefilename) || !Directory.Exists(Path.GetDirectoryName(savefilename)))
				{
					using (FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog())
					{
						folderBrowserDialog.Description = "フォルダを指定してください。";
						folderBrowserDialog.RootFolder = Environment.SpecialFolder.Desktop;
						// The folder dialog starts at envi.SavePath when it exists; otherwise it
						// starts at ini.savedatadirectoryini, which is created if missing.
						if (string.IsNullOrEmpty(this.envi.SavePath) || !Directory.Exists(this.envi.SavePath))
						{
							string savedatadirectoryini = this.ini.savedatadirectoryini;
							if (!Directory.Exists(savedatadirectoryini))
							{
								Directory.CreateDirectory(savedatadirectoryini);
							}
							folderBrowserDialog.SelectedPath = savedatadirectoryini;
						}
						else
						{
							folderBrowserDialog.SelectedPath = this.envi.SavePath;
						}
						folderBrowserDialog.ShowNewFolderButton = true;
						if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
						{
							// The folder path and drw.Maindatafilename are joined by plain
							// concatenation, with no separator added.
							savefilename = folderBrowserDialog.SelectedPath + this.drw.Maindatafilename;
						}
						else
						{
							return;
						}
					}
				}
				// The steps after the write run only if DataWriter does not throw, so a failed
				// write never deletes history files. SavePath becomes the folder actually used,
				// and the current sort column is recorded.
				this.drw.DataWriter(this.dataGridView1, savefilename);
				this.envi.SavePath = Path.GetDirectoryName(savefilename);
				this.SetEnviSortColumn();
				using (List<string>.Enumerator enumerator = this.tobedeletedHistoryList.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						string path = enumerator.Current;
						// Each queued key is formatted into drw.Historydatafilename and appended
						// to SavePath, and that file is deleted if present.
						string path2 = this.envi.SavePath + string.Format(this.drw.Historydatafilename, path);
						if (File.Exists(path2))
						{
							File.Delete(path2);
						}
					}
				}
				// Clearing the queue stops the same history files from being deleted again on the
				// next save.
				this.tobedeletedHistoryList.Clear();
				this.isSaved = true;
			}
			catch
			{
				// Any exception in the dialog, the write or the deletions shows this message and
				// restarts, with isErrored set so closing skips the prompt and the settings write.
				MessageBox.Show("データの追加に失敗しました。アプリケーションを再起動します。（保存されていないデータは失われます。）");
				this.isSaved = true;
				this.isErrored = true;
				Program.RestartApplication();
			}
		}

		/// <summary>
		/// Records the first column whose header shows a sort glyph: its index goes to Colnumber,
		/// with Sortkind 1 for ascending and 2 for descending. When no column is sorted, envi keeps
		/// its previous values.
		/// </summary>
		private void SetEnviSortColumn()
		{
			for (int i = 0; i < this.dataGridView1.Columns.Count; i++)
			{
				if (this.dataGridView1.Columns[i].HeaderCell.SortGlyphDirection != SortOrder.None)
				{
					this.envi.Colnumber = i;
					if (this.dataGridView1.Columns[i].HeaderCell.SortGlyphDirection == SortOrder.Ascending)
					{
						this.envi.Sortkind = 1;
						return;
					}
					if (this.dataGridView1.Columns[i].HeaderCell.SortGlyphDirection == SortOrder.Descending)
					{
						this.envi.Sortkind = 2;
						return;
					}
					this.envi.Sortkind = 0;
					return;
				}
			}
		}

		private void Sfd_FileOk(object sender, CancelEventArgs e)
		{
			// The extension test is case-sensitive, so data.csv passes but DATA.CSV is refused and
			// the dialog stays open.
			if (Path.GetExtension(((SaveFileDialog)sender).FileName) != ".csv")
			{
				MessageBox.Show("csv形式のファイルを選択してください。");
				e.Cancel = true;
			}
		}

		private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
		{
			// Selecting a tree node reruns the search, just as the search button does.
			searchButton1_Click(sender, e);
		}

		private void mainForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// After an error nothing is saved or written on close.
			if (this.isErrored)
			{
				return;
			}
			// Choosing Cancel only skips saving; e.Cancel is never set, so the form still closes.
			if (!this.isSaved && MessageBox.Show("データを保存しますか？", "保存確認", MessageBoxButtons.OKCancel) == DialogResult.OK)
			{
				this.保存ToolStripMenuItem1_Click(sender, e);
			}
			// The sort column and layout settings are written on every normal close, whether or
			// not the data was saved.
			this.SetEnviSortColumn();
			this.SetEnviroment();
		}

		/// <summary>
		/// Reads the settings XML at ini.ApplicationPath as Shift_JIS, the encoding SetEnviroment
		/// writes. Without the file it returns new settings with SavePath set to
		/// ini.savedatadirectoryini; deserialization errors are not caught here.
		/// </summary>
		private Enviroment GetEnviromentInfo()
		{
			if (File.Exists(this.ini.ApplicationPath))
			{
				XmlSerializer xmlSerializer = new XmlSerializer(typeof(Enviroment));
				Enviroment result;
				using (StreamReader streamReader = new StreamReader(this.ini.ApplicationPath, Encoding.GetEncoding("shift_jis")))
				{
					Enviroment enviroment = (Enviroment)xmlSerializer.Deserialize(streamReader);
					streamReader.Close();
					result = enviroment;
				}
				return result;
			}
			return new Enviroment
			{
				SavePath = this.ini.savedatadirectoryini
			};
		}

		/// <summary>
		/// Captures the form size, the maximized flag and, for each known column name, its
		/// DisplayIndex, Width and Visible into envi. Columns with other names are ignored.
		/// </summary>
		public void SetEnviroment()
		{
			this.envi.MainformSize = base.Size;
			this.envi.IsmainformMaximun = (base.WindowState == FormWindowState.Maximized);
			foreach (DataGridViewColumn dataGridViewColumn in this.dataGridView1.Columns)
			{
				if (dataGridViewColumn.Name == "顧客番号")
				{
					this.envi.DisplayKokyakcolindex = dataGridViewColumn.DisplayIndex;
					this.envi.statusKokyakcolpwidth = dataGridViewColumn.Width;
					this.envi.statusKokyakcolpvisible = dataGridViewColumn.Visible;
				}
				else if (dataGridViewColumn.Name == "名前")
				{
					this.envi.DisplayNamecoldisplayindex = dataGridViewColumn.DisplayIndex;
					this.envi.statusNamecoldisplaywidth = dataGridViewColumn.Width;
					this.envi.statusNamecoldisplayvisible = dataGridViewColumn.Visible;
				}
				else if (dataGridViewColumn.Name == "ふりがな")
				{
					this.envi.DisplayFurinagacolindex = dataGridViewColumn.DisplayIndex;
					this.envi.statusFurinagacolwidth = dataGridViewColumn.Width;
					this.envi.statusFurinagacolvisible = dataGridViewColumn.Visible;
				}
				else if (dataGridViewColumn.Name == "電話番号")
				{
					this.envi.DisplayTelcolindex = dataGridViewColumn.DisplayIndex;
					this.envi.statusTelcolindexwidth = dataGridViewColumn.Width;
					this.envi.statusTelcolindexvisible = dataGridViewColumn.Visible;
				}
				else if (dataGridViewColumn.Name == "電話番号2")
				{
					this.envi.DisplayTel2colindex = dataGridViewColumn.DisplayIndex;
					this.envi.statusTel2colindexwidth = dataGridViewColumn.Width;
					this.envi.statusTel2colindexvisible = dataGridViewColumn.Visible;
				}
				else if (dataGridViewColumn.Name == "ステータス")
				{
					this.envi.DisplaySutatuscolindex = dataGridViewColumn.DisplayIndex;
					this.envi.statusSutatuscolwidth = dataGridViewColumn.Width;
					this.envi.statusSutatuscolvisible = dataGridViewColumn.Visible;
				}
				else if (dataGridViewColumn.Name == "対応履歴")
				{
					this.envi.DisplayHistorycolindex = dataGridViewColumn.DisplayIndex;
					this.envi.statusHistorycolwidth = dataGridViewColumn.Width;
					this.envi.statusHistorycolvisiblh = dataGridViewColumn.Visible;
				}
				else if (dataGridViewColumn.Name == "性別")
				{
					this.envi.DisplaySexcolindex = dataGridViewColumn.DisplayIndex;
					this.envi.statusSexcolwidth = dataGridViewColumn.Width;
					this.envi.statusSexcolvisible = dataGridViewColumn.Visible;
				}
				else if (dataGridViewColumn.Name == "郵便番号")
				{
					this.envi.DisplayPostnumbercolindex = dataGridViewColumn.DisplayIndex;
					this.envi.statusPostnumbercolwidth = dataGridViewColumn.Width;
					this.envi.statusPostnumbercolvisible = dataGridViewColumn.Visible;
				}
				else if (dataGridViewColumn.Name == "住所")
				{
					this.envi.DisplayAddresscolindex = dataGridViewColumn.DisplayIndex;
					this.envi.statusAddresscolwidth = dataGridViewColumn.Width;
					this.envi.statusAddresscolvisible = dataGridViewColumn.Visible;
				}
				else if (dataGridViewColumn.Name == "誕生日")
				{
					this.envi.DisplayTanjyoucolindex = dataGridViewColumn.DisplayIndex;
					this.envi.statusTanjyoucolwidth = dataGridViewColumn.Width;
					this.envi.statusTanjyoucolvisible = dataGridViewColumn.Visible;
				}
				else if (dataGridViewColumn.Name == "メールアドレス")
				{
					this.envi.DisplayMailcolindex = dataGridViewColumn.DisplayIndex;
					this.envi.statusMailcolwidth = dataGridViewColumn.Width;
					this.envi.statusMailcolvisible = dataGridViewColumn.Visible;
				}
				else if (dataGridViewColumn.Name == "メモ")
				{
					this.envi.DisplayMemocolindex = dataGridViewColumn.DisplayIndex;
					this.envi.statusMemocolwidth = dataGridViewColumn.Width;
					this.envi.statusMemocolvisible = dataGridViewColumn.Visible;
				}
				else if (dataGridViewColumn.Name == "関連資料")
				{
					this.envi.DisplayKanrencolindex = dataGridViewColumn.DisplayIndex;
					this.envi.statusKanrencolwidth = dataGridViewColumn.Width;
					this.envi.statusKanrencolvisible = dataGridViewColumn.Visible;
				}
				else if (dataGridViewColumn.Name == "直近の対応者")
				{
					this.envi.DisplayTantoucolindex = dataGridViewColumn.DisplayIndex;
					this.envi.statusTantoucolwidth = dataGridViewColumn.Width;
					this.envi.statusTantoucolvisible = dataGridViewColumn.Visible;
				}
				else if (dataGridViewColumn.Name == "最新対応日")
				{
					this.envi.DisplayNewtaioucolindex = dataGridViewColumn.DisplayIndex;
					this.envi.statusNewtaioucolwidth = dataGridViewColumn.Width;
					this.envi.statusNewtaioucolvisible = dataGridViewColumn.Visible;
				}
				else if (dataGridViewColumn.Name == "対応回数")
				{
					this.envi.DisplayKaisuucolindex = dataGridViewColumn.DisplayIndex;
					this.envi.statusKaisuucolwidth = dataGridViewColumn.Width;
					this.envi.statusKaisuucolvisible = dataGridViewColumn.Visible;
				}
				else if (dataGridViewColumn.Name == "直近の件名")
				{
					this.envi.DisplaySubjectcolindex = dataGridViewColumn.DisplayIndex;
					this.envi.statusSubjectcolwidth = dataGridViewColumn.Width;
					this.envi.statusSubjectcolvisible = dataGridViewColumn.Visible;
				}
				else if (dataGridViewColumn.Name == "直近の対応番号")
				{
					this.envi.DisplayHisnumbercolindex = dataGridViewColumn.DisplayIndex;
					this.envi.statusHisnumbercolwidth = dataGridViewColumn.Width;
					this.envi.statusHisnumbercolvisible = dataGridViewColumn.Visible;
				}
			}
			// Overwrites the settings file (append is false) with envi as Shift_JIS XML, the form
			// GetEnviromentInfo reads back.
			XmlSerializer xmlSerializer = new XmlSerializer(typeof(Enviroment));
			using (StreamWriter streamWriter = new StreamWriter(this.ini.ApplicationPath, false, Encoding.GetEncoding("shift_jis")))
			{
				xmlSerializer.Serialize(streamWriter, this.envi);
				streamWriter.Close();
			}
		}

		/// <summary>
		/// Deletes the selected customers after confirmation, then saves at once. The wait cursor
		/// is restored in finally, even when the user cancels.
		/// </summary>
		private void RowDelete()
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				List<DataGridViewRow> list = new List<DataGridViewRow>();
				// Rows come from both whole-row and single-cell selections, without duplicates,
				// and the grid's last row is never included. With rows 0–4, selecting rows 2 and 4
				// plus a cell in row 2 yields just row 2.
				foreach (DataGridViewRow dataGridViewRow in this.dataGridView1.SelectedRows)
				{
					if (!list.Contains(dataGridViewRow) && dataGridViewRow.Index != this.dataGridView1.RowCount - 1)
					{
						list.Add(dataGridViewRow);
					}
				}
				foreach (DataGridViewCell dataGridViewCell in this.dataGridView1.SelectedCells)
				{
					if (!list.Contains(dataGridViewCell.OwningRow) && dataGridViewCell.OwningRow.Index != this.dataGridView1.RowCount - 1)
					{
						list.Add(dataGridViewCell.OwningRow);
					}
				}
				StringBuilder stringBuilder = new StringBuilder();
				foreach (DataGridViewRow dataGridViewRow2 in list)
				{
					// Each line of the confirmation text reads 顧客番号：number | 名前：name, with empty
					// text for null cells.
					string text = (dataGridViewRow2.Cells["名前"].Value == null) ? "" : dataGridViewRow2.Cells["名前"].Value.ToString();
					string text2 = (dataGridViewRow2.Cells["顧客番号"].Value == null) ? "" : dataGridViewRow2.Cells["顧客番号"].Value.ToString();
					stringBuilder.Append("顧客番号：");
					stringBuilder.Append(text2);
					stringBuilder.Append(" | ");
					stringBuilder.Append("名前：");
					stringBuilder.AppendLine(text);
				}
				using (RowDeleteConfirmForm rowDeleteConfirmForm = new RowDeleteConfirmForm())
				{
					rowDeleteConfirmForm.SetData(stringBuilder.ToString(), list.Count.ToString());
					// Any result other than OK leaves the data untouched.
					if (rowDeleteConfirmForm.ShowDialog() != DialogResult.OK)
					{
						return;
					}
				}
				Dictionary<string, LineDataClass> dictionary = this.dataGridView1.Tag as Dictionary<string, LineDataClass>;
				foreach (DataGridViewRow dataGridViewRow3 in list)
				{
					// The key is read through the row's Index before Rows.Remove, because a
					// removed row no longer has a grid index. Each key is also queued so SaveData
					// can delete its history file.
					dictionary.Remove(this.dataGridView1["顧客番号", dataGridViewRow3.Index].Tag.ToString());
					this.tobedeletedHistoryList.Add(this.dataGridView1["顧客番号", dataGridViewRow3.Index].Tag.ToString());
					this.dataGridView1.Rows.Remove(dataGridViewRow3);
					this.isSaved = false;
				}
				// Saving runs right after removal, even when no rows were selected. The label then
				// shows the new count, which excludes the last row.
				this.保存ToolStripMenuItem1_Click(this, System.EventArgs.Empty);
				toolStripStatusLabel2.Text = (dataGridView1.RowCount - 1).ToString();
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}
	}
}
