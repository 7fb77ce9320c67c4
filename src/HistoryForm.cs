/*
 * Edits one customer's contact history in a grid and, on save, writes it back and refreshes that
 * customer's summary cells in the main grid. SetData must run first: it stores the handler table,
 * main grid, row and file path in fields that the save and change handlers read later. It also
 * loads each history entry as a row whose handler cell shows a name while the cell Tag holds the
 * handler key. The value-changed handler keeps that Tag in step with the chosen name. Saving
 * rebuilds the whole list from the grid rows, writes it, and only after a successful write touches
 * the main grid.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace CustomerManager
{
	/// <summary>
	/// One customer's contact history. Saving writes the history file and brings the main grid's
	/// row up to date from the newest entry.
	/// </summary>
	public class HistoryForm : Form
	{
		/// <summary>
		/// Set when the history file write fails; the form then stays open instead of closing with
		/// OK.
		/// </summary>
		public bool isErrored = false;

		/// <summary>
		/// Handler table used to map between the names shown in the handler column and their keys.
		/// </summary>
		List<MastaTaiousya> _taiouList;
		DataGridViewEx _mainGrid;
		/// <summary>
		/// Row of _mainGrid that belongs to this customer; save writes its summary cells there.
		/// </summary>
		int _row;
		string _historyPath;
		Ini _ini;
		Enviroment _envi;

		public HistoryForm()
		{
			InitializeComponent();
			dataGridViewEx1.CellValidating += new DataGridViewCellValidatingEventHandler(DataGridViewEx1_CellValidating);
			dataGridViewEx1.CellValueChanged += new DataGridViewCellEventHandler(DataGridViewEx1_CellValueChanged);
			dataGridViewEx1.DataError += new DataGridViewDataErrorEventHandler(DataGridViewEx1_DataError);
		}

		public void SetData(List<MastaTaiousya> taiouList, DataGridViewEx mainGrid, int row, int col, string name, string kokyaku,
			List<TaouhistoryClass> history, string historyPath, Ini ini, Enviroment envi, string numberOfrireki)
		{
			_taiouList = taiouList;
			_mainGrid = mainGrid;
			_row = row;
			_historyPath = historyPath;
			_ini = ini;
			_envi = envi;
			label1.Text = "顧客番号：" + kokyaku + "　名前：" + name;

			foreach (MastaTaiousya taiou in taiouList)
				taiouColumn.Items.Add(taiou.Name);
			// A blank choice at index 0 lets a row have no handler; it is added only if the table
			// gave no empty name.
			if (!taiouColumn.Items.Contains(""))
				taiouColumn.Items.Insert(0, "");

			TableEngine te = new TableEngine();
			foreach (TaouhistoryClass entry in history)
			{
				MastaTaiousya taiou = te.GetMastaTaiousyaData(taiouList, entry.Taiousya);
				// Inserting at Rows.Count - 1 puts the row above the new-row placeholder, so
				// Rows.Count - 2 on the next line is the row just added. An entry whose key is not
				// in the table shows a blank name but keeps its key.
				dataGridViewEx1.RowsInsert(dataGridViewEx1.Rows.Count - 1, new string[] { entry.Datestring, entry.Subject, entry.Memo, taiou == null ? "" : taiou.Name, entry.Number });
				// The raw key is written after the insert, so it is the value kept whatever the
				// change handler may have set during the insert.
				dataGridViewEx1["対応者", dataGridViewEx1.Rows.Count - 2].Tag = entry.Taiousya;
			}
		}

		void DataGridViewEx1_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
		{
			// The date is entered as a date; anything else is reverted.
			DateTime date;
			// Only a cell being edited is checked, and CancelEdit restores its previous value;
			// partly filled mask text that does not parse is reverted too.
			if (dataGridViewEx1.Columns[e.ColumnIndex].Name == "対応日" && dataGridViewEx1.IsCurrentCellInEditMode &&
				!DateTime.TryParse(e.FormattedValue.ToString(), out date))
			{
				dataGridViewEx1.CancelEdit();
			}
		}

		void DataGridViewEx1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			// The chosen handler's key goes into the cell Tag, as ImportOfHistoryForm sets it.
			if (e.RowIndex >= 0 && dataGridViewEx1.Columns[e.ColumnIndex].Name == "対応者")
			{
				object name = dataGridViewEx1[e.ColumnIndex, e.RowIndex].Value;
				MastaTaiousya taiou = new TableEngine().GetMastaTaiousyaData(_taiouList, name == null ? "" : name.ToString());
				// A name not found in the table, the blank choice included, gives key 0.
				dataGridViewEx1[e.ColumnIndex, e.RowIndex].Tag = taiou == null ? 0 : taiou.Keyindex;
			}
		}

		void DataGridViewEx1_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			// A handler that is not in the table (an imported one) is shown without an error.
			e.Cancel = true;
		}

		static string CellText(DataGridViewCell cell)
		{
			return cell.Value == null ? "" : cell.Value.ToString();
		}

		private void importButton_Click(object sender, EventArgs e)
		{
			using (ImportOfHistoryForm form = new ImportOfHistoryForm())
			{
				// The import dialog gets this grid itself, so imported rows appear here and are
				// stored only when save is pressed.
				form.SetIni(dataGridViewEx1, _ini);
				form.ShowDialog(this);
			}
		}

		private void saveButton_Click(object sender, EventArgs e)
		{
			// Commits the cell being edited so its value is in the rows read below.
			Validate();
			List<TaouhistoryClass> history = new List<TaouhistoryClass>();
			TaouhistoryClass newest = null;
			DateTime newestDate = DateTime.MinValue;
			foreach (DataGridViewRow row in dataGridViewEx1.Rows)
			{
				if (row.IsNewRow)
					continue;
				TaouhistoryClass entry = new TaouhistoryClass
				{
					Datestring = CellText(row.Cells["対応日"]),
					Subject = CellText(row.Cells["件名"]),
					Memo = CellText(row.Cells["内容"]),
					Taiousya = row.Cells["対応者"].Tag == null ? 0 : Convert.ToInt64(row.Cells["対応者"].Tag),
					Number = CellText(row.Cells["対応番号"])
				};
				history.Add(entry);
				DateTime date;
				bool dated = DateTime.TryParse(entry.Datestring, out date);
				// The first row is taken as a start; after that a dated row replaces it when its
				// date is equal or later, so ties go to the lower row. With dates A, none, A the
				// third row wins. An undated first row leaves newestDate at DateTime.MinValue, so
				// any dated row replaces it.
				if (newest == null || (dated && date >= newestDate))
				{
					newest = entry;
					newestDate = date;
				}
			}
			try
			{
				// The whole file is rewritten from the grid; on failure the main grid is left
				// unchanged.
				new DataReadWriter().DataWriterOfHistory(_historyPath, history);
			}
			catch (Exception ex)
			{
				MessageBox.Show("対応履歴の保存に失敗しました。\r\n" + ex.Message);
				isErrored = true;
				return;
			}

			MastaTaiousya taiou = newest == null ? null : new TableEngine().GetMastaTaiousyaData(_taiouList, newest.Taiousya);
			_mainGrid["直近の対応者", _row].Tag = newest == null ? 0 : newest.Taiousya;
			_mainGrid["直近の対応者", _row].Value = taiou == null ? "" : taiou.Name;
			_mainGrid["最新対応日", _row].Value = newest == null ? "" : newest.Datestring;
			_mainGrid["直近の件名", _row].Value = newest == null ? "" : newest.Subject;
			_mainGrid["直近の対応番号", _row].Value = newest == null ? "" : newest.Number;
			// Count of saved rows without the placeholder; with no rows every summary cell is
			// blanked and the handler Tag is 0.
			_mainGrid["対応回数", _row].Value = history.Count.ToString();
			// The customer's record is kept with the main data, as the related documents are.
			if (_mainGrid["顧客番号", _row].Tag != null)
				((mainForm)_mainGrid.Parent.Parent).SaveData(_envi.SavePath + new DataReadWriter().Maindatafilename);
			DialogResult = DialogResult.OK;
			Close();
		}

		private System.ComponentModel.IContainer components = null;
		private Label label1;
		private DataGridViewEx dataGridViewEx1;
		private DataGridViewMaskedTextBoxColumn dateColumn;
		private DataGridViewTextBoxColumn subjectColumn;
		private DataGridViewTextBoxColumn naiyouColumn;
		private DataGridViewComboBoxColumn taiouColumn;
		private DataGridViewTextBoxColumn numberColumn;
		private Button importButton;
		private Button saveButton;
		private Button closeButton;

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
			this.dataGridViewEx1 = new DataGridViewEx();
			this.dateColumn = new DataGridViewMaskedTextBoxColumn();
			this.subjectColumn = new DataGridViewTextBoxColumn();
			this.naiyouColumn = new DataGridViewTextBoxColumn();
			this.taiouColumn = new DataGridViewComboBoxColumn();
			this.numberColumn = new DataGridViewTextBoxColumn();
			this.importButton = new Button();
			this.saveButton = new Button();
			this.closeButton = new Button();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewEx1)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new Point(12, 12);
			this.label1.Name = "label1";
			// 
			// dataGridViewEx1
			// 
			this.dataGridViewEx1.AllowUserToAddRows = true;
			this.dataGridViewEx1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.dataGridViewEx1.Columns.AddRange(new DataGridViewColumn[] {
			this.dateColumn,
			this.subjectColumn,
			this.naiyouColumn,
			this.taiouColumn,
			this.numberColumn});
			this.dataGridViewEx1.Location = new Point(12, 34);
			this.dataGridViewEx1.Name = "dataGridViewEx1";
			this.dataGridViewEx1.RowHeadersWidth = 30;
			this.dataGridViewEx1.Size = new Size(700, 360);
			this.dataGridViewEx1.TabIndex = 0;
			// 
			// dateColumn
			// 
			this.dateColumn.HeaderText = "対応日";
			this.dateColumn.Mask = "0000/99/99";
			this.dateColumn.Name = "対応日";
			this.dateColumn.Width = 86;
			// 
			// subjectColumn
			// 
			this.subjectColumn.HeaderText = "件名";
			this.subjectColumn.MaxInputLength = 100;
			this.subjectColumn.Name = "件名";
			this.subjectColumn.Width = 150;
			// 
			// naiyouColumn
			// 
			this.naiyouColumn.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
			this.naiyouColumn.HeaderText = "内容";
			this.naiyouColumn.MaxInputLength = 2000;
			this.naiyouColumn.Name = "内容";
			this.naiyouColumn.Width = 250;
			// 
			// taiouColumn
			// 
			this.taiouColumn.HeaderText = "対応者";
			this.taiouColumn.Name = "対応者";
			this.taiouColumn.Width = 100;
			// 
			// numberColumn
			// 
			this.numberColumn.HeaderText = "対応番号";
			this.numberColumn.MaxInputLength = 30;
			this.numberColumn.Name = "対応番号";
			this.numberColumn.Width = 70;
			// 
			// importButton
			// 
			this.importButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.importButton.Location = new Point(12, 402);
			this.importButton.Name = "importButton";
			this.importButton.Size = new Size(100, 23);
			this.importButton.Text = "インポート(&I)...";
			this.importButton.UseVisualStyleBackColor = true;
			this.importButton.Click += new EventHandler(this.importButton_Click);
			// 
			// saveButton
			// 
			this.saveButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.saveButton.Location = new Point(556, 402);
			this.saveButton.Name = "saveButton";
			this.saveButton.Size = new Size(75, 23);
			this.saveButton.Text = "保存(&S)";
			this.saveButton.UseVisualStyleBackColor = true;
			this.saveButton.Click += new EventHandler(this.saveButton_Click);
			// 
			// closeButton
			// 
			this.closeButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.closeButton.DialogResult = DialogResult.Cancel;
			this.closeButton.Location = new Point(637, 402);
			this.closeButton.Name = "closeButton";
			this.closeButton.Size = new Size(75, 23);
			this.closeButton.Text = "閉じる";
			this.closeButton.UseVisualStyleBackColor = true;
			// 
			// HistoryForm
			// 
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.closeButton;
			this.ClientSize = new Size(724, 437);
			this.Controls.Add(this.closeButton);
			this.Controls.Add(this.saveButton);
			this.Controls.Add(this.importButton);
			this.Controls.Add(this.dataGridViewEx1);
			this.Controls.Add(this.label1);
			this.Name = "HistoryForm";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "対応履歴";
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewEx1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
