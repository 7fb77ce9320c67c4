/*
 * Tallies the customer rows held in the parent grid's Tag by one of four keys (age band, postal
 * code, time since the latest contact, or contact count), with each key split by sex. The user can
 * then select tally rows to get the matching customers back. SetIni must run first: it stores the
 * tally type, the parent grid and the settings, and builds the count columns and the two-tier
 * header. On Shown, a BackgroundWorker handler picked by the tally type walks every row, counts
 * into string-keyed tables, files each row into a per-bucket list, and adds grid rows through
 * Invoke. FindList maps the selected tally rows back to those lists, and the toolbar button writes
 * the grid to a Shift_JIS CSV file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace CustomerManager
{
	/// <summary>
	/// The form owns both the tally grid and the per-bucket row lists. Closing a modal form only
	/// hides it, so the rows counted in the background stay reachable through FindList after the
	/// dialog closes with OK.
	/// </summary>
	public class SyukeiForm : Form
	{
		public SyukeiForm()
		{
			InitializeComponent();

			// These grid options are set after InitializeComponent so that they override the
			// values set there. For example, the row height of 21 becomes 30.
			this.dataGridViewEx1.AllowUserToAddRows = false;
			this.dataGridViewEx1.AllowUserToResizeColumns = true;
			this.dataGridViewEx1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			this.dataGridViewEx1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.dataGridViewEx1.RowHeadersWidth = 30;
			this.dataGridViewEx1.RowTemplate.Height = 30;

			// Counting starts from Shown rather than from the constructor, because the tally type
			// and the parent grid only arrive through SetIni, which can only be called after
			// construction.
			this.Shown += new EventHandler(SyukeiForm_Shown);

			// The count columns need this comparer because their cells would otherwise compare as
			// text, which puts "10" before "9".
			this.dataGridViewEx1.SortCompare += new DataGridViewSortCompareEventHandler(DataGridViewEx1_SortCompare);
			this.dataGridViewEx1.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
			// A double-click on a data row acts like pressing the show button.
			this.dataGridViewEx1.CellDoubleClick += new DataGridViewCellEventHandler(DataGridViewEx1_CellDoubleClick);
		}
		/// <summary>
		/// Each label array sets the order and label text of the tally rows. The same text, with 男,
		/// 女 or 該当無し appended, is the key in the workers' count tables, and FindList compares
		/// against it literally. A label change has to be made in the array, in the worker's
		/// literal keys and in FindList.
		/// </summary>
		string[] oldheders = { "18歳以下", "19～24歳", "25～29歳", "30～34歳", "35～39歳", "40代", "50代", "60代", "70代以降", "該当無し" };
		string[] dateheders = { "1ヵ月以内", "1ヵ月を超えて～3ヵ月以内", "3ヵ月を超えて～6ヵ月以内", "6ヵ月を超えて～1年以内", "1年を超える", "該当無し" };
		string[] kaisuuheders = { "1回", "2回", "3回", "4回", "5回", "6～10回", "11～20回", "21回以上", "該当無し" };

		/// <summary>
		/// These are the age-band row lists. The age worker puts each row into exactly one of them,
		/// and FindList returns the lists behind the selected rows.
		/// </summary>
		List<LineDataClass> _nendai0018list = new List<LineDataClass>();
		List<LineDataClass> _nendai1924list = new List<LineDataClass>();
		List<LineDataClass> _nendai2529list = new List<LineDataClass>();
		List<LineDataClass> _nendai3034list = new List<LineDataClass>();
		List<LineDataClass> _nendai3539list = new List<LineDataClass>();
		List<LineDataClass> _nendai4049list = new List<LineDataClass>();
		List<LineDataClass> _nendai5059list = new List<LineDataClass>();
		List<LineDataClass> _nendai6069list = new List<LineDataClass>();
		List<LineDataClass> _nendai7000list = new List<LineDataClass>();
		List<LineDataClass> _nendaiNotlist = new List<LineDataClass>();
		/// <summary>
		/// These are the contact-period lists, in the order of GetKikan results 0 to 4. A date that
		/// cannot be parsed or lies after today goes into _kikanNotlist.
		/// </summary>
		List<LineDataClass> _kikan01list = new List<LineDataClass>();
		List<LineDataClass> _kikan13list = new List<LineDataClass>();
		List<LineDataClass> _kikan36list = new List<LineDataClass>();
		List<LineDataClass> _kikan612list = new List<LineDataClass>();
		List<LineDataClass> _kikan120list = new List<LineDataClass>();
		List<LineDataClass> _kikanNotlist = new List<LineDataClass>();
		/// <summary>
		/// Groups rows by the postal code as stored, using the empty string when the code is
		/// missing. The first pass of the postal worker creates the keys and the second pass fills
		/// the lists.
		/// </summary>
		Dictionary<string, List<LineDataClass>> _postnumberList = new Dictionary<string, List<LineDataClass>>();
		/// <summary>
		/// These are the contact-count lists for 1 to 5, 6-10, 11-20 and 21 or more. Values that do
		/// not parse, and values of zero or less, go into _kaisuuNotlist.
		/// </summary>
		List<LineDataClass> _kaisuu1list = new List<LineDataClass>();
		List<LineDataClass> _kaisuu2list = new List<LineDataClass>();
		List<LineDataClass> _kaisuu3list = new List<LineDataClass>();
		List<LineDataClass> _kaisuu4list = new List<LineDataClass>();
		List<LineDataClass> _kaisuu5list = new List<LineDataClass>();
		List<LineDataClass> _kaisuu610list = new List<LineDataClass>();
		List<LineDataClass> _kaisuu1120list = new List<LineDataClass>();
		List<LineDataClass> _kaisuu21list = new List<LineDataClass>();
		List<LineDataClass> _kaisuuNotlist = new List<LineDataClass>();

		/// <summary>
		/// Holds the tally type chosen in SetIni. Shown, FindList and the export all branch on it,
		/// and a type that matches no branch does nothing in any of them.
		/// </summary>
		SyukeiType _syukeitpye;
		/// <summary>
		/// The Tag of this grid is the search-result dictionary that every worker reads. Its Invoke
		/// runs the grid updates on the thread that owns that grid.
		/// </summary>
		DataGridView _parentDataGridView;
		/// <summary>
		/// Supplies the folder of the postal-code master CSV, which only the postal tally reads.
		/// </summary>
		Ini _ini;

		private IContainer components = null;
		private DataGridViewEx dataGridViewEx1;
		private Panel panel1;
		private Label label1;
		private Button button1;
		private ToolStrip toolStrip1;
		private ToolStripButton toolStripButton1;

		/// <summary>
		/// Row index -1 is the column header, so a double-click on a header does not close the
		/// form.
		/// </summary>
		private void DataGridViewEx1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex >= 0)
			{
				this.button1_Click_1(sender, e);
			}
		}

		/// <summary>
		/// Compares every column except the label and address columns as integers. For example, "9"
		/// and "10" give 9 - 10 = -1, so 9 sorts first. An empty or non-numeric value makes
		/// int.Parse throw, and the catch then treats the pair as equal. The label and address
		/// columns keep the grid's default comparison because Handled stays false for them.
		/// </summary>
		private void DataGridViewEx1_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
		{
			try
			{
				if (e.Column.Name != "データヘッダー" && e.Column.Name != "住所")
				{
					// A null cell becomes "", which then fails int.Parse and ends in the
					// equal-result catch.
					string v1 = e.CellValue1 == null ? "" : e.CellValue1.ToString();
					string v2 = e.CellValue2 == null ? "" : e.CellValue2.ToString();
					int value1 = int.Parse(v1);
					int value2 = int.Parse(v2);
					e.SortResult = value1 - value2;
					e.Handled = true; // 自分で比較したことを通知
				}
			}
			catch
			{
				e.SortResult = 0;
				e.Handled = true;
			}
		}

		/// <summary>
		/// Sets the caption and the label-column header for the chosen tally, attaches the matching
		/// worker to a new ProgressForm and shows it modally. The age, period and count tallies
		/// size the bar to the number of rows, because their workers report a running row count.
		/// The postal tally uses 0 to 100 because its worker reports a percentage across several
		/// phases.
		/// </summary>
		private void SyukeiForm_Shown(object sender, EventArgs e)
		{
			if (_syukeitpye == SyukeiType.Old)
			{
				this.Text = "年代別";
				this.dataGridViewEx1.Columns["データヘッダー"].HeaderText = "年代";
				using (ProgressForm progressform = new ProgressForm())
				{
					// The Tag has to be a Dictionary<string, LineDataClass>. The cast uses as, so
					// any other Tag gives null and dic.Count throws.
					var dic = _parentDataGridView.Tag as Dictionary<string, LineDataClass>; //検索結果に表示されている全てのデータ
					progressform._ProgressBar.Maximum = dic.Count;
					progressform._ProgressBar.Minimum = 0;

					//バックグラウンドで実行したい処理
					progressform._BackgroundWorker.DoWork += _BackgroundWorker_DoWork_Nendai;

					DialogResult dr = progressform.ShowDialog();
					// A Cancel or Abort result closes this form straight away, so no tally is left
					// to select.
					if (dr == DialogResult.Cancel || dr == DialogResult.Abort)
					{
						this.Close();
					}
				}

			}
			else if (_syukeitpye == SyukeiType.Post)
			{
				this.Text = "郵便番号別";
				this.dataGridViewEx1.Columns["データヘッダー"].HeaderText = "郵便番号";
				this.dataGridViewEx1.Columns["データヘッダー"].Width = 80;
				// The postal tally alone adds an address column. DisplayIndex 1 shows it right
				// after the postal code, while its column index stays 5, after the four counts and
				// the label.
				this.dataGridViewEx1.Columns.Add("住所", "住所");
				this.dataGridViewEx1.Columns["住所"].DisplayIndex = 1;
				this.dataGridViewEx1.Columns["住所"].Width = 160;
				this.dataGridViewEx1.Columns["住所"].ReadOnly = true;
				using (ProgressForm progressform = new ProgressForm())
				{
					// The postal worker reports its own percentages, 0 to 100, so the bar is not
					// tied to the row count here.
					progressform._ProgressBar.Maximum = 100;
					progressform._ProgressBar.Minimum = 0;

					//バックグラウンドで実行したい処理
					progressform._BackgroundWorker.DoWork += _BackgroundWorker_DoWork_Post;

					DialogResult dr = progressform.ShowDialog();
					if (dr == DialogResult.Cancel || dr == DialogResult.Abort)
					{
						this.Close();
					}
				}
			}
			else if (_syukeitpye == SyukeiType.Date)
			{

				this.Text = "対応時期別";
				this.dataGridViewEx1.Columns["データヘッダー"].HeaderText = "対応時期";
				this.dataGridViewEx1.Columns["データヘッダー"].Width = 160;
				using (ProgressForm progressform = new ProgressForm())
				{
					var dic = _parentDataGridView.Tag as Dictionary<string, LineDataClass>; //検索結果に表示されている全てのデータ
					progressform._ProgressBar.Maximum = dic.Count;
					progressform._ProgressBar.Minimum = 0;

					//バックグラウンドで実行したい処理
					progressform._BackgroundWorker.DoWork += _BackgroundWorker_DoWork_Kikan;

					DialogResult dr = progressform.ShowDialog();
					if (dr == DialogResult.Cancel || dr == DialogResult.Abort)
					{
						this.Close();
					}
				}
			}
			else if (_syukeitpye == SyukeiType.Kaisuu)
			{

				this.Text = "対応回数別";
				this.dataGridViewEx1.Columns["データヘッダー"].HeaderText = "対応回数";
				this.dataGridViewEx1.Columns["データヘッダー"].Width = 100;
				using (ProgressForm progressform = new ProgressForm())
				{
					var dic = _parentDataGridView.Tag as Dictionary<string, LineDataClass>; //検索結果に表示されている全てのデータ
					progressform._ProgressBar.Maximum = dic.Count;
					progressform._ProgressBar.Minimum = 0;

					//バックグラウンドで実行したい処理
					progressform._BackgroundWorker.DoWork += _BackgroundWorker_DoWork_Kaisuu;

					DialogResult dr = progressform.ShowDialog();
					if (dr == DialogResult.Cancel || dr == DialogResult.Abort)
					{
						this.Close();
					}
				}
			}
		}
		/// <summary>
		/// Builds the columns and the two-tier header. The four count columns are added before the
		/// label column, so they take indexes 0 to 3 and the label takes 4. DisplayIndex 0 still
		/// shows the label first. The string arrays in the workers follow this index order, not the
		/// display order.
		/// </summary>
		private void DgvColumnHeaderMerge_Load(object sender, EventArgs e)
		{
			dataGridViewEx1.Columns.Add("対応合計", "合計");
			dataGridViewEx1.Columns.Add("対応男", "男");
			dataGridViewEx1.Columns.Add("対応女", "女");
			dataGridViewEx1.Columns.Add("対応該当無し", "該当無し");
			dataGridViewEx1.Columns.Add("データヘッダー", "");
			dataGridViewEx1.Columns["データヘッダー"].DisplayIndex = 0;


			dataGridViewEx1.Columns["対応合計"].Width = 80;
			dataGridViewEx1.Columns["対応合計"].ReadOnly = true;
			dataGridViewEx1.Columns["対応男"].Width = 80;
			dataGridViewEx1.Columns["対応男"].ReadOnly = true;
			dataGridViewEx1.Columns["対応女"].Width = 80;
			dataGridViewEx1.Columns["対応女"].ReadOnly = true;
			dataGridViewEx1.Columns["対応該当無し"].Width = 80;
			dataGridViewEx1.Columns["対応該当無し"].ReadOnly = true;
			dataGridViewEx1.Columns["データヘッダー"].Width = 120;
			dataGridViewEx1.Columns["データヘッダー"].ReadOnly = true;
			// The four count columns share a width of 80 and cannot be resized.
			// dataGridView1_Paint spans its captions by multiplying the width of one column, so
			// the bands line up only while the widths stay equal.
			dataGridViewEx1.Columns["対応合計"].Resizable = DataGridViewTriState.False;
			dataGridViewEx1.Columns["対応男"].Resizable = DataGridViewTriState.False;
			dataGridViewEx1.Columns["対応女"].Resizable = DataGridViewTriState.False;
			dataGridViewEx1.Columns["対応該当無し"].Resizable = DataGridViewTriState.False;

			//ヘッダーの高さを二倍にする
			//大きさを設定する前にMode変更しないと例外発生する
			dataGridViewEx1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
			//ヘッダーの高さを変更する
			dataGridViewEx1.ColumnHeadersHeight = dataGridViewEx1.ColumnHeadersHeight * 2 + 10;
			//大きさが手動で変更可能にすると自動で二倍にしてくれない。なので一時的に手動で変更不能とする
			dataGridViewEx1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;

			//テキストの縦位置を調整。
			dataGridViewEx1.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomCenter;

			//NOTE - セルの色・セルの結合。
			dataGridViewEx1.CellPainting += new DataGridViewCellPaintingEventHandler(dataGridView1_CellPainting);
			// Paint runs after the grid has drawn itself, so the merged captions land on top of
			// the header. CellPainting leaves the upper part of each header cell empty for them.
			dataGridViewEx1.Paint += new PaintEventHandler(dataGridView1_Paint);
		}

		/// <summary>
		/// テキストの表示なども含めてセルを描画するイベントハンドラ
		/// </summary>
		private void dataGridView1_Paint(object sender, PaintEventArgs e)
		{
			//二行目を描画。
			string[] nendai2line = new string[] { "対応人数" };
			// The loop runs once, with i = 0, which is the total column. It draws the top band
			// over that column and the three after it. For example, with 80-pixel columns the band
			// is 80 * 4 - 2 = 318 pixels wide, and its height is half the header height minus 12.
			for (int i = 0; i < 1; i = i + 4)
			{
				Rectangle r = dataGridViewEx1.GetCellDisplayRectangle(i, -1, true);
				r.X += 1;
				r.Y += 1;
				r.Width = r.Width * 4 - 2;
				r.Height = r.Height / 2 - 12;
				e.Graphics.FillRectangle(new SolidBrush(dataGridViewEx1.ColumnHeadersDefaultCellStyle.BackColor), r);
				StringFormat sf = new StringFormat();
				sf.Alignment = StringAlignment.Center;
				sf.LineAlignment = StringAlignment.Center;
				e.Graphics.DrawString(nendai2line[i / 4],
									  dataGridViewEx1.ColumnHeadersDefaultCellStyle.Font,
									  new SolidBrush(dataGridViewEx1.ColumnHeadersDefaultCellStyle.ForeColor),
									  r, sf);
			}
			string[] nendai3line = new string[] { "内訳（性別）" };
			for (int i = 0; i < 1; i = i + 4)
			{
				// The second band starts one column to the right (X plus width minus 1) and 16
				// pixels down, and spans the three sex columns. Its fill is inset 2 pixels on the
				// left and stops 6 pixels short at the bottom, so the column borders stay visible.
				Rectangle r = dataGridViewEx1.GetCellDisplayRectangle(i, -1, true);
				r.X += r.Width - 1;
				r.Y += 16;
				r.Height = r.Height / 2 - 14;
				int width1 = r.Width;
				r.Width = r.Width * 3 - 1;
				e.Graphics.FillRectangle(new SolidBrush(dataGridViewEx1.ColumnHeadersDefaultCellStyle.BackColor), r.X + 2, r.Y,
										 r.Width - 2, r.Height - 6);

				// This line marks the top edge of the sex band, separating it from the band above.
				e.Graphics.DrawLine(Pens.DarkGray, r.X, r.Y, r.X + r.Width, r.Y);
				StringFormat sf = new StringFormat();
				sf.Alignment = StringAlignment.Center;
				sf.LineAlignment = StringAlignment.Center;
				e.Graphics.DrawString(nendai3line[i / 4],
									  dataGridViewEx1.ColumnHeadersDefaultCellStyle.Font,
									  new SolidBrush(dataGridViewEx1.ColumnHeadersDefaultCellStyle.ForeColor),
									  r, sf);
			}
		}
		/// <summary>
		/// Handles header cells only; the top-left corner has column -1 and is excluded. It paints
		/// the background normally but draws the caption and sort glyph in a rectangle moved down,
		/// so the per-column captions sit below the bands from dataGridView1_Paint. Handled = true
		/// stops the default painting from putting the caption back in the middle.
		/// </summary>
		private void dataGridView1_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
		{
			if ((e.RowIndex == -1) && (e.ColumnIndex > -1))
			{
				e.PaintBackground(e.CellBounds, false);
				Rectangle cutBounds = e.CellBounds;
				// The content rectangle starts half the cell height plus 28 pixels below the top
				// and is half the cell height tall.
				cutBounds.Y = cutBounds.Y + (e.CellBounds.Height / 2 + 28);
				cutBounds.Height = (e.CellBounds.Height / 2);
				e.PaintContent(cutBounds);
				e.Handled = true;

			}
		}
		/// <summary>
		/// Must be called before the form is shown. It stores the tally type, parent grid and
		/// settings that Shown and the workers read, empties the grid, and builds the columns and
		/// the header.
		/// </summary>
		public void SetIni(SyukeiType syukeiType,
						   DataGridView parentDataGridView,
						   Ini ini)
		{
			_ini = ini;
			_parentDataGridView = parentDataGridView;
			_syukeitpye = syukeiType;
			// Clearing here removes any rows left from an earlier tally in this grid before the
			// columns are set up.
			dataGridViewEx1.Rows.Clear();
			dataGridViewEx1.RowCount = 0;

			//NOTE - 高さを二行に増やす処理
			DgvColumnHeaderMerge_Load(this, EventArgs.Empty);
		}
		#region workder

		/// <summary>
		/// Counts rows by contact count and sex on the worker thread. Grid rows are added only
		/// after the whole loop, so a cancel or an error leaves the grid empty. Any sex value other
		/// than exactly 男 or 女, including empty, is counted in the 該当無し column.
		/// </summary>
		void _BackgroundWorker_DoWork_Kaisuu(object sender, DoWorkEventArgs e)
		{
			BackgroundWorker worker = sender as BackgroundWorker;

			try
			{
				// Every label gets three keys at zero before counting, so the output loop can read
				// any key without checking whether it exists, and buckets with no rows still
				// appear with 0.
				Dictionary<string, int> keyValuePairs = new Dictionary<string, int>();
				foreach (var h in kaisuuheders)
				{
					keyValuePairs.Add(h + "男", 0);
					keyValuePairs.Add(h + "女", 0);
					keyValuePairs.Add(h + "該当無し", 0);
				}
				int count = 0;
				foreach (LineDataClass row in (_parentDataGridView.Tag as Dictionary<string, LineDataClass>).Values)
				{
					if (worker.CancellationPending)
					{
						//キャンセル時の処理
						e.Cancel = true;
						return;
					}
					// A null count becomes "", which fails TryParse and is counted as not
					// applicable.
					string kaisuu = row.Kaisuu == null ? "" : row.Kaisuu;
					string sex = row.Sex == null ? "" : row.Sex;
					int k;
					// A value that does not parse as an int counts as not applicable, and so does
					// zero or a negative number, through the final else. For example, "7" with sex
					// 女 increments 6～10回女 and the row goes into _kaisuu610list.
					if (!int.TryParse(kaisuu, out k))
					{
						if (sex == "男")
						{
							keyValuePairs["該当無し男"]++;
						}
						else if (sex == "女")
						{
							keyValuePairs["該当無し女"]++;
						}
						else
						{
							keyValuePairs["該当無し該当無し"]++;
						}
						_kaisuuNotlist.Add(row);
					}
					else if (k == 1)
					{
						if (sex == "男")
						{
							keyValuePairs["1回男"]++;
						}
						else if (sex == "女")
						{
							keyValuePairs["1回女"]++;
						}
						else
						{
							keyValuePairs["1回該当無し"]++;
						}
						_kaisuu1list.Add(row);
					}
					else if (k == 2)
					{
						if (sex == "男")
						{
							keyValuePairs["2回男"]++;
						}
						else if (sex == "女")
						{
							keyValuePairs["2回女"]++;
						}
						else
						{
							keyValuePairs["2回該当無し"]++;
						}
						_kaisuu2list.Add(row);
					}
					else if (k == 3)
					{
						if (sex == "男")
						{
							keyValuePairs["3回男"]++;
						}
						else if (sex == "女")
						{
							keyValuePairs["3回女"]++;
						}
						else
						{
							keyValuePairs["3回該当無し"]++;
						}
						_kaisuu3list.Add(row);
					}
					else if (k == 4)
					{
						if (sex == "男")
						{
							keyValuePairs["4回男"]++;
						}
						else if (sex == "女")
						{
							keyValuePairs["4回女"]++;
						}
						else
						{
							keyValuePairs["4回該当無し"]++;
						}
						_kaisuu4list.Add(row);
					}
					else if (k == 5)
					{
						if (sex == "男")
						{
							keyValuePairs["5回男"]++;
						}
						else if (sex == "女")
						{
							keyValuePairs["5回女"]++;
						}
						else
						{
							keyValuePairs["5回該当無し"]++;
						}
						_kaisuu5list.Add(row);
					}
					else if (6 <= k && k <= 10)
					{
						if (sex == "男")
						{
							keyValuePairs["6～10回男"]++;
						}
						else if (sex == "女")
						{
							keyValuePairs["6～10回女"]++;
						}
						else
						{
							keyValuePairs["6～10回該当無し"]++;
						}
						_kaisuu610list.Add(row);
					}
					else if (11 <= k && k <= 20)
					{
						if (sex == "男")
						{
							keyValuePairs["11～20回男"]++;
						}
						else if (sex == "女")
						{
							keyValuePairs["11～20回女"]++;
						}
						else
						{
							keyValuePairs["11～20回該当無し"]++;
						}
						_kaisuu1120list.Add(row);
					}
					else if (21 <= k)
					{
						if (sex == "男")
						{
							keyValuePairs["21回以上男"]++;
						}
						else if (sex == "女")
						{
							keyValuePairs["21回以上女"]++;
						}
						else
						{
							keyValuePairs["21回以上該当無し"]++;
						}
						_kaisuu21list.Add(row);
					}
					else
					{
						if (sex == "男")
						{
							keyValuePairs["該当無し男"]++;
						}
						else if (sex == "女")
						{
							keyValuePairs["該当無し女"]++;
						}
						else
						{
							keyValuePairs["該当無し該当無し"]++;
						}
						_kaisuuNotlist.Add(row);
					}
					count++;
					// Progress is the running row count, reported every 20 rows to match the bar
					// maximum set in Shown. The last few rows (up to 19) are not reported.
					if ((count % 20) == 0)
					{
						worker.ReportProgress(count);//進捗報告
					}
				}
				// DoWork runs on a worker thread, so the rows are added inside the parent grid's
				// Invoke, which runs the block on the thread that owns that grid.
				_parentDataGridView.Invoke((MethodInvoker)(() =>
				{
					for (int ik = 0; ik < kaisuuheders.Length; ik++)
					{
						// The array is total, male, female, not applicable, then label, matching
						// the column indexes. The total is the sum of the three sex counts, and
						// the rows follow the order of kaisuuheders.
						dataGridViewEx1.RowsAdd(
							new string[] {
								(keyValuePairs[kaisuuheders[ik] + "男"] + keyValuePairs[kaisuuheders[ik] + "女"] + keyValuePairs[kaisuuheders[ik] + "該当無し"]).ToString(),
								keyValuePairs[kaisuuheders[ik] + "男"].ToString(),
								keyValuePairs[kaisuuheders[ik] + "女"].ToString(),
								keyValuePairs[kaisuuheders[ik] + "該当無し"].ToString(),
								kaisuuheders[ik]
							});
					}
				}));
			}
			catch (Exception ex)
			{
				// The catch shows the message from the worker thread and does not rethrow, so
				// DoWork itself ends without an exception.
				MessageBox.Show("対応回数別集計に失敗しました。\r\n" + ex.Message);
			}
		}

		/// <summary>
		/// Follows the contact-count flow, but the bucket comes from GetKikan applied to the latest
		/// contact date.
		/// </summary>
		private void _BackgroundWorker_DoWork_Kikan(object sender, DoWorkEventArgs e)
		{
			BackgroundWorker worker = sender as BackgroundWorker;

			try
			{
				Dictionary<string, int> keyValuePairs = new Dictionary<string, int>();
				foreach (var h in dateheders)
				{
					keyValuePairs.Add(h + "男", 0);
					keyValuePairs.Add(h + "女", 0);
					keyValuePairs.Add(h + "該当無し", 0);
				}

				// Today is read once, so every row is measured against the same day even if the
				// run passes midnight.
				DateTime today = DateTime.Today;
				int count = 0;
				foreach (LineDataClass row in (_parentDataGridView.Tag as Dictionary<string, LineDataClass>).Values)
				{
					if (worker.CancellationPending)
					{
						//キャンセル時の処理
						e.Cancel = true;
						return;
					}
					string newtaioudate = row.Newtaiou == null ? "" : row.Newtaiou;
					string sex = row.Sex == null ? "" : row.Sex;
					DateTime taioudate;
					// A date string that DateTime.TryParse rejects counts as not applicable. This
					// includes a null value, which has become "".
					if (!DateTime.TryParse(newtaioudate, out taioudate))
					{
						if (sex == "男")
						{
							keyValuePairs["該当無し男"]++;
						}
						else if (sex == "女")
						{
							keyValuePairs["該当無し女"]++;
						}
						else
						{
							keyValuePairs["該当無し該当無し"]++;
						}
						_kikanNotlist.Add(row);
					}
					else
					{
						// GetKikan returns 0 to 4 for the five period labels in dateheders order.
						// It returns 5 for a contact date after today, which falls to the
						// not-applicable else.
						var kikan = GetKikan(taioudate, today);
						if (kikan == 0)
						{
							if (sex == "男")
							{
								keyValuePairs["1ヵ月以内男"]++;
							}
							else if (sex == "女")
							{
								keyValuePairs["1ヵ月以内女"]++;
							}
							else
							{
								keyValuePairs["1ヵ月以内該当無し"]++;
							}
							_kikan01list.Add(row);
						}
						else if (kikan == 1)
						{
							if (sex == "男")
							{
								keyValuePairs["1ヵ月を超えて～3ヵ月以内男"]++;
							}
							else if (sex == "女")
							{
								keyValuePairs["1ヵ月を超えて～3ヵ月以内女"]++;
							}
							else
							{
								keyValuePairs["1ヵ月を超えて～3ヵ月以内該当無し"]++;
							}
							_kikan13list.Add(row);
						}
						else if (kikan == 2)
						{
							if (sex == "男")
							{
								keyValuePairs["3ヵ月を超えて～6ヵ月以内男"]++;
							}
							else if (sex == "女")
							{
								keyValuePairs["3ヵ月を超えて～6ヵ月以内女"]++;
							}
							else
							{
								keyValuePairs["3ヵ月を超えて～6ヵ月以内該当無し"]++;
							}
							_kikan36list.Add(row);
						}
						else if (kikan == 3)
						{
							if (sex == "男")
							{
								keyValuePairs["6ヵ月を超えて～1年以内男"]++;
							}
							else if (sex == "女")
							{
								keyValuePairs["6ヵ月を超えて～1年以内女"]++;
							}
							else
							{
								keyValuePairs["6ヵ月を超えて～1年以内該当無し"]++;
							}
							_kikan612list.Add(row);
						}
						else if (kikan == 4)
						{
							if (sex == "男")
							{
								keyValuePairs["1年を超える男"]++;
							}
							else if (sex == "女")
							{
								keyValuePairs["1年を超える女"]++;
							}
							else
							{
								keyValuePairs["1年を超える該当無し"]++;
							}
							_kikan120list.Add(row);
						}
						else
						{
							if (sex == "男")
							{
								keyValuePairs["該当無し男"]++;
							}
							else if (sex == "女")
							{
								keyValuePairs["該当無し女"]++;
							}
							else
							{
								keyValuePairs["該当無し該当無し"]++;
							}
							_kikanNotlist.Add(row);
						}
					}
					count++;
					if ((count % 20) == 0)
					{
						worker.ReportProgress(count);//進捗報告
					}
				}
				// The rows are added in dateheders order, ending with the not-applicable row.
				_parentDataGridView.Invoke((MethodInvoker)(() =>
				{
					for (int ik = 0; ik < dateheders.Length; ik++)
					{
						dataGridViewEx1.RowsAdd(
							new string[] {
								(keyValuePairs[dateheders[ik] + "男"]+ keyValuePairs[dateheders[ik] + "女"]+ keyValuePairs[dateheders[ik] + "該当無し"]).ToString(),
								keyValuePairs[dateheders[ik] + "男"].ToString(),
								keyValuePairs[dateheders[ik] + "女"].ToString(),
								keyValuePairs[dateheders[ik] + "該当無し"].ToString(),
								dateheders[ik]
							});
					}
				}));
			}
			catch (Exception ex)
			{
				MessageBox.Show("対応期間別集計に失敗しました。\r\n" + ex.Message);
			}
		}

		/// <summary>
		/// Tallies by postal code in two passes over the search results, a lookup in the
		/// postal-code master, and a final loop. Pass one collects the distinct codes and their
		/// totals. Pass two counts each code by sex and files the rows. The master then maps codes
		/// to addresses, and the final loop adds one grid row per code before sorting by code.
		/// Progress runs 0-20, 20-50, 50-80 around the master read, then 80-100.
		/// </summary>
		void _BackgroundWorker_DoWork_Post(object sender, DoWorkEventArgs e)
		{
			BackgroundWorker worker = sender as BackgroundWorker;

			try
			{
				//Keyは郵便番号、Valueはその郵便番号の件数
				SortedDictionary<string, int> listnumberonly = new SortedDictionary<string, int>();
				// The keys are the code followed by the sex label, for example "1234567男". A key
				// that is absent means a count of zero.
				Dictionary<string, int> numberandsex = new Dictionary<string, int>();
				int currnt = 0;
				int sum = 0;

				// Both passes iterate this same dictionary, so pass two sees the same codes as
				// pass one.
				Dictionary<string, LineDataClass> CurrentSearchResult = _parentDataGridView.Tag as Dictionary<string, LineDataClass>;

				//重複をはじいた対象者郵便番号一覧を作成
				foreach (LineDataClass row in CurrentSearchResult.Values)
				{
					if (worker.CancellationPending)
					{
						//キャンセル時の処理
						e.Cancel = true;
						return;
					}
					string postnumber = row.Postnumber == null ? "" : row.Postnumber;
					string sex = row.Sex == null ? "" : row.Sex;
					// A missing code is tallied under the empty string, which later becomes the
					// 該当無し row.
					if (listnumberonly.ContainsKey(postnumber))
					{
						listnumberonly[postnumber]++;
					}
					else
					{
						listnumberonly.Add(postnumber, 1);
						// The row list for a code is created the first time that code is seen and
						// is filled in pass two.
						_postnumberList.Add(postnumber, new List<LineDataClass>());
					}
					currnt++;
					if ((currnt % 50) == 0)
					{
						// Reports up to 20, scaled by position. For example, with 1000 rows in the
						// parent grid, row 500 reports 0 + Truncate(500 * 20.0 / 1000) = 10. The
						// scale uses the parent grid's row count, not the dictionary's count.
						worker.ReportProgress(sum + (int.Parse(Math.Truncate(currnt * (20.0 / _parentDataGridView.Rows.Count)).ToString())));//進捗報告
					}
				}
				sum = 20;
				worker.ReportProgress(sum);
				currnt = 0;

				//同じデータをもう一度走査する(逐次でIntを加えていくので、全データの分母をもとめるという無駄を省くため)
				//郵便番号と性別のキーに見合う性別の人数をカウント(性別:人数)
				foreach (LineDataClass row in CurrentSearchResult.Values)
				{
					if (worker.CancellationPending)
					{
						//キャンセル時の処理
						e.Cancel = true;
						return;
					}
					string postnumber = row.Postnumber == null ? "" : row.Postnumber;
					string sex = row.Sex == null ? "" : row.Sex;
					// Pass one added every code from the same dictionary, so this check passes for
					// each row.
					if (listnumberonly.ContainsKey(postnumber))
					{
						if (sex == "男")
						{
							if (numberandsex.ContainsKey(postnumber + "男"))
							{
								numberandsex[postnumber + "男"]++;
							}
							else
							{
								numberandsex.Add(postnumber + "男", 1);
							}
						}
						else if (sex == "女")
						{
							if (numberandsex.ContainsKey(postnumber + "女"))
							{
								numberandsex[postnumber + "女"]++;
							}
							else
							{
								numberandsex.Add(postnumber + "女", 1);
							}
						}
						else
						{

							if (numberandsex.ContainsKey(postnumber + "該当無し"))
							{
								numberandsex[postnumber + "該当無し"]++;
							}
							else
							{
								numberandsex.Add(postnumber + "該当無し", 1);
							}
						}
						// Each row is filed under its raw code, so FindList can return the
						// customers behind one postal row.
						_postnumberList[postnumber].Add(row);
					}

					currnt++;
					if ((currnt % 50) == 0)
					{
						// Adds up to 30 on top of 20. For example, with 1000 rows in the parent
						// grid, row 500 reports 20 + Truncate(500 * 30.0 / 1000) = 35.
						worker.ReportProgress(sum + (int.Parse(Math.Truncate(currnt * (30.0 / _parentDataGridView.Rows.Count)).ToString())));//進捗報告
					}
				}
				sum = 50;
				worker.ReportProgress(sum);

				//郵便番号マスタを読み込み、
				DataReadWriter datareadwriter = new DataReadWriter();

				// The master path is the configured folder plus a fixed file name. The worker and
				// the base of 50 are passed along, and the next report jumps to 80 once the call
				// returns. The result is looked up by the raw code.
				Dictionary<string, string> allpostlist = datareadwriter.GetAddressFromAllPostnumberMasta(_ini.PostnumberMastaCsvFolderPath + "\\ken_all_kanjionly_edit.csv", worker, sum);

				sum = 80;
				worker.ReportProgress(sum);

				currnt = 0;
				//郵便番号と性別のキーに見合う性別の人数と照合して、表示用のグリッドに追加。
				foreach (string key in listnumberonly.Keys)
				{
					if (worker.CancellationPending)
					{
						//キャンセル時の処理
						e.Cancel = true;
						return;
					}
					// Each sex count defaults to 0 when no row of that sex had this code.
					int man = 0;
					int woman = 0;
					int noname = 0;
					if (numberandsex.ContainsKey(key + "男"))
					{
						man = numberandsex[key + "男"];
					}
					if (numberandsex.ContainsKey(key + "女"))
					{
						woman = numberandsex[key + "女"];
					}
					if (numberandsex.ContainsKey(key + "該当無し"))
					{
						noname = numberandsex[key + "該当無し"];
					}
					// Each code's row is added in its own Invoke call, using the counts captured
					// for that iteration.
					_parentDataGridView.Invoke((MethodInvoker)(() =>
					{
						// The empty code gets the label 該当無し and an empty address, and FindList
						// turns that label back into the empty key.
						if (string.IsNullOrEmpty(key))//（空白）
						{

							dataGridViewEx1.RowsAdd(
								new string[] {
									listnumberonly[key].ToString(),
									man.ToString(),
									woman.ToString(),
									noname.ToString(),
									"該当無し",
									""
								});
						}
						else
						{
							string keyWithDash = key;
							// A code longer than 3 characters gets a dash after the third
							// character. For example, "1234567" shows as 〒123-4567, while "12"
							// stays 〒12.
							if (key.Length > 3)
							{
								keyWithDash = string.Format("{0}-{1}", key.Substring(0, 3), key.Substring(3));
							}
							// Only codes of exactly 7 characters are looked up in the master. A
							// code that is found shows its address; any other code gets an empty
							// address.
							if (key.Length == 7)
							{
								if (allpostlist.ContainsKey(key))
								{
									dataGridViewEx1.RowsAdd(
										new string[] {
											listnumberonly[key].ToString(),
											man.ToString(),
											woman.ToString(),
											noname.ToString(),
											"〒" + keyWithDash,
											allpostlist[key]
										});
								}
								else
								{
									dataGridViewEx1.RowsAdd(
										new string[] {
											listnumberonly[key].ToString(),
											man.ToString(),
											woman.ToString(),
											noname.ToString(),
											"〒" + keyWithDash,
											""
										});
								}
							}
							else
							{
								dataGridViewEx1.RowsAdd(
									new string[] {
											listnumberonly[key].ToString(),
											man.ToString(),
											woman.ToString(),
											noname.ToString(),
											"〒" + keyWithDash,
											""
										});
							}
						}
					}));
					currnt++;
					if ((currnt % 10) == 0)
					{
						// The last phase adds up to 20 on top of 80, by position among the
						// distinct codes. For example, with 40 codes, code 20 reports 80 + 20 * 20
						// / 40 = 90.
						worker.ReportProgress(sum + (currnt * 20 / listnumberonly.Count));//進捗報告
					}
				}
				// Sorts by the label column with the grid's default comparison, because
				// SortCompare leaves that column alone. The rows end up in label-text order, not
				// count order.
				_parentDataGridView.Invoke((MethodInvoker)(() =>
				{
					dataGridViewEx1.Sort(dataGridViewEx1.Columns["データヘッダー"], ListSortDirection.Ascending);
				}));
			}
			catch (Exception ex)
			{
				MessageBox.Show("郵便番号集計に失敗しました。\r\n" + ex.Message);
			}
		}

		/// <summary>
		/// Counts rows by age band and sex, following the contact-count flow. The bands are 18 or
		/// less, 19-24, 25-29, 30-34, 35-39, then ten-year bands for 40-69, and 70 or more.
		/// </summary>
		private void _BackgroundWorker_DoWork_Nendai(object sender, DoWorkEventArgs e)
		{
			BackgroundWorker worker = sender as BackgroundWorker;

			try
			{
				Dictionary<string, int> keyValuePairs = new Dictionary<string, int>();
				foreach (var h in oldheders)
				{
					keyValuePairs.Add(h + "男", 0);
					keyValuePairs.Add(h + "女", 0);
					keyValuePairs.Add(h + "該当無し", 0);
				}

				// Today is read once, so every age in the run uses the same day.
				DateTime today = DateTime.Today;
				int count = 0;
				foreach (LineDataClass row in (_parentDataGridView.Tag as Dictionary<string, LineDataClass>).Values)
				{
					if (worker.CancellationPending)
					{
						//キャンセル時の処理
						e.Cancel = true;
						return;
					}
					string birthday = row.Birthday == null ? "" : row.Birthday;
					string sex = row.Sex == null ? "" : row.Sex;
					DateTime birohtdate;
					// A birthday that DateTime.TryParse rejects, including a null value turned
					// into "", counts as not applicable.
					if (!DateTime.TryParse(birthday, out birohtdate))
					{
						if (sex == "男")
						{
							keyValuePairs["該当無し男"]++;
						}
						else if (sex == "女")
						{
							keyValuePairs["該当無し女"]++;
						}
						else
						{
							keyValuePairs["該当無し該当無し"]++;
						}
						_nendaiNotlist.Add(row);
					}
					else
					{
						var age = GetAge(birohtdate, today);
						// An age of 18 or less, including a negative age from a future birthday,
						// lands in the first band. For example, age 24 counts under 19～24歳 and age
						// 45 under 40代.
						if (age <= 18)
						{
							if (sex == "男")
							{
								keyValuePairs["18歳以下男"]++;
							}
							else if (sex == "女")
							{
								keyValuePairs["18歳以下女"]++;
							}
							else
							{
								keyValuePairs["18歳以下該当無し"]++;
							}
							_nendai0018list.Add(row);
						}
						else if (19 <= age && age <= 24)
						{
							if (sex == "男")
							{
								keyValuePairs["19～24歳男"]++;
							}
							else if (sex == "女")
							{
								keyValuePairs["19～24歳女"]++;
							}
							else
							{
								keyValuePairs["19～24歳該当無し"]++;
							}
							_nendai1924list.Add(row);
						}
						else if (25 <= age && age <= 29)
						{
							if (sex == "男")
							{
								keyValuePairs["25～29歳男"]++;
							}
							else if (sex == "女")
							{
								keyValuePairs["25～29歳女"]++;
							}
							else
							{
								keyValuePairs["25～29歳該当無し"]++;
							}
							_nendai2529list.Add(row);
						}
						else if (30 <= age && age <= 34)
						{
							if (sex == "男")
							{
								keyValuePairs["30～34歳男"]++;
							}
							else if (sex == "女")
							{
								keyValuePairs["30～34歳女"]++;
							}
							else
							{
								keyValuePairs["30～34歳該当無し"]++;
							}
							_nendai3034list.Add(row);
						}
						else if (35 <= age && age <= 39)
						{
							if (sex == "男")
							{
								keyValuePairs["35～39歳男"]++;
							}
							else if (sex == "女")
							{
								keyValuePairs["35～39歳女"]++;
							}
							else
							{
								keyValuePairs["35～39歳該当無し"]++;
							}
							_nendai3539list.Add(row);
						}
						else if (40 <= age && age <= 49)
						{
							if (sex == "男")
							{
								keyValuePairs["40代男"]++;
							}
							else if (sex == "女")
							{
								keyValuePairs["40代女"]++;
							}
							else
							{
								keyValuePairs["40代該当無し"]++;
							}
							_nendai4049list.Add(row);
						}
						else if (50 <= age && age <= 59)
						{
							if (sex == "男")
							{
								keyValuePairs["50代男"]++;
							}
							else if (sex == "女")
							{
								keyValuePairs["50代女"]++;
							}
							else
							{
								keyValuePairs["50代該当無し"]++;
							}
							_nendai5059list.Add(row);
						}
						else if (60 <= age && age <= 69)
						{
							if (sex == "男")
							{
								keyValuePairs["60代男"]++;
							}
							else if (sex == "女")
							{
								keyValuePairs["60代女"]++;
							}
							else
							{
								keyValuePairs["60代該当無し"]++;
							}
							_nendai6069list.Add(row);
						}
						else if (70 <= age)
						{
							if (sex == "男")
							{
								keyValuePairs["70代以降男"]++;
							}
							else if (sex == "女")
							{
								keyValuePairs["70代以降女"]++;
							}
							else
							{
								keyValuePairs["70代以降該当無し"]++;
							}
							_nendai7000list.Add(row);
						}
						else
						{
							if (sex == "男")
							{
								keyValuePairs["該当無し男"]++;
							}
							else if (sex == "女")
							{
								keyValuePairs["該当無し女"]++;
							}
							else
							{
								keyValuePairs["該当無し該当無し"]++;
							}
							_nendaiNotlist.Add(row);
						}
					}
					count++;
					if ((count % 20) == 0)
					{
						worker.ReportProgress(count);//進捗報告
					}
				}
				// The rows are added in oldheders order, with the not-applicable row last.
				_parentDataGridView.Invoke((MethodInvoker)(() =>
				{
					for (int ik = 0; ik < oldheders.Length; ik++)
					{
						dataGridViewEx1.RowsAdd(
							new string[] {
								(keyValuePairs[oldheders[ik] + "男"]+ keyValuePairs[oldheders[ik] + "女"]+ keyValuePairs[oldheders[ik] + "該当無し"]).ToString(),
								keyValuePairs[oldheders[ik] + "男"].ToString(),
								keyValuePairs[oldheders[ik] + "女"].ToString(),
								keyValuePairs[oldheders[ik] + "該当無し"].ToString(),
								oldheders[ik]
							});
					}
				}));
			}
			catch (Exception ex)
			{
				MessageBox.Show("年代別集計に失敗しました。\r\n" + ex.Message);
			}
		}

		#endregion
		/// <summary>
		/// Returns age in completed years: the year difference, minus one when today's month and
		/// day come before the birthday's month and day. For example, a year difference of 30 with
		/// the birthday still ahead this year gives 29.
		/// </summary>
		public int GetAge(DateTime birthDate, DateTime today)
		{
			int age = today.Year - birthDate.Year;
			// A leap-day birthday counts as reached on the first day of March in non-leap years,
			// because in February the day comparison still subtracts one.
			if (today.Month < birthDate.Month || (today.Month == birthDate.Month && today.Day < birthDate.Day))
			{
				age--;
			}
			return age;
		}

		/// <summary>
		/// Classifies the gap from the contact day to today. It returns 0 for up to one month, 1
		/// for up to three months, 2 for up to six, 3 for up to a year and 4 for more than a year.
		/// It returns 5 for a contact day after today. The bounds are inclusive and use calendar
		/// months: a contact exactly one month ago gives 0, and one day earlier gives 1.
		/// </summary>
		public int GetKikan(DateTime taiouDate, DateTime today)
		{
			int kikan = 5;

			// Rebuilding both values from year, month and day drops any time of day, so the
			// comparisons are by whole days only.
			DateTime taiou = new DateTime(taiouDate.Year, taiouDate.Month, taiouDate.Day);
			DateTime tod = new DateTime(today.Year, today.Month, today.Day);
			// A contact day after today skips every branch and keeps the starting value of 5.
			if (taiou <= tod)
			{
				if (taiou.AddMonths(1) >= tod)
				{
					kikan = 0;
				}
				else if (taiou.AddMonths(3) >= tod)
				{
					kikan = 1;
				}
				else if (taiou.AddMonths(6) >= tod)
				{
					kikan = 2;
				}
				else if (taiou.AddYears(1) >= tod)
				{
					kikan = 3;
				}
				else if (taiou.AddYears(1) < tod)
				{
					kikan = 4;
				}
			}
			return kikan;
		}

		/// <summary>
		/// Collects the customer rows behind the selected tally rows by matching each selected
		/// label to its bucket list. The lists are appended in selection order, so selecting two
		/// rows returns both lists joined. For the age, period and count tallies, a label that
		/// matches none of the named buckets returns the not-applicable list. The lists are filled
		/// by the workers, so the result is empty until a tally has run.
		/// </summary>
		public List<LineDataClass> FindList
		{
			get
			{
				List<LineDataClass> list = new List<LineDataClass>();
				foreach (DataGridViewRow row in dataGridViewEx1.SelectedRows)
				{
					if (_syukeitpye == SyukeiType.Old)
					{
						if (row.Cells["データヘッダー"].Value.ToString() == "18歳以下")
						{
							list.AddRange(_nendai0018list);
						}
						else if (row.Cells["データヘッダー"].Value.ToString() == "19～24歳")
						{
							list.AddRange(_nendai1924list);
						}
						else if (row.Cells["データヘッダー"].Value.ToString() == "25～29歳")
						{
							list.AddRange(_nendai2529list);
						}
						else if (row.Cells["データヘッダー"].Value.ToString() == "30～34歳")
						{
							list.AddRange(_nendai3034list);
						}
						else if (row.Cells["データヘッダー"].Value.ToString() == "35～39歳")
						{
							list.AddRange(_nendai3539list);
						}
						else if (row.Cells["データヘッダー"].Value.ToString() == "40代")
						{
							list.AddRange(_nendai4049list);
						}
						else if (row.Cells["データヘッダー"].Value.ToString() == "50代")
						{
							list.AddRange(_nendai5059list);
						}
						else if (row.Cells["データヘッダー"].Value.ToString() == "60代")
						{
							list.AddRange(_nendai6069list);
						}
						else if (row.Cells["データヘッダー"].Value.ToString() == "70代以降")
						{
							list.AddRange(_nendai7000list);
						}
						else
						{
							list.AddRange(_nendaiNotlist);
						}
					}
					else if (_syukeitpye == SyukeiType.Date)
					{
						if (row.Cells["データヘッダー"].Value.ToString() == "1ヵ月以内")
						{
							list.AddRange(_kikan01list);
						}
						else if (row.Cells["データヘッダー"].Value.ToString() == "1ヵ月を超えて～3ヵ月以内")
						{
							list.AddRange(_kikan13list);
						}
						else if (row.Cells["データヘッダー"].Value.ToString() == "3ヵ月を超えて～6ヵ月以内")
						{
							list.AddRange(_kikan36list);
						}
						else if (row.Cells["データヘッダー"].Value.ToString() == "6ヵ月を超えて～1年以内")
						{
							list.AddRange(_kikan612list);
						}
						else if (row.Cells["データヘッダー"].Value.ToString() == "1年を超える")
						{
							list.AddRange(_kikan120list);
						}
						else
						{
							list.AddRange(_kikanNotlist);
						}
					}
					else if (_syukeitpye == SyukeiType.Post)
					{
						// Strips 〒, dashes and 該当無し to get back the raw key. For example,
						// 〒123-4567 becomes 1234567, and 該当無し becomes the empty key used for rows
						// without a code.
						string v = row.Cells["データヘッダー"].Value.ToString();
						v = v.Replace("〒", "");
						v = v.Replace("-", "");
						v = v.Replace("該当無し", "");
						// A label whose key is not in the dictionary adds nothing.
						if (_postnumberList.ContainsKey(v))
						{
							list.AddRange(_postnumberList[v]);
						}
					}
					else if (_syukeitpye == SyukeiType.Kaisuu)
					{
						if (row.Cells["データヘッダー"].Value.ToString() == "1回")
						{
							list.AddRange(_kaisuu1list);
						}
						else if (row.Cells["データヘッダー"].Value.ToString() == "2回")
						{
							list.AddRange(_kaisuu2list);
						}
						else if (row.Cells["データヘッダー"].Value.ToString() == "3回")
						{
							list.AddRange(_kaisuu3list);
						}
						else if (row.Cells["データヘッダー"].Value.ToString() == "4回")
						{
							list.AddRange(_kaisuu4list);
						}
						else if (row.Cells["データヘッダー"].Value.ToString() == "5回")
						{
							list.AddRange(_kaisuu5list);
						}
						else if (row.Cells["データヘッダー"].Value.ToString() == "6～10回")
						{
							list.AddRange(_kaisuu610list);
						}
						else if (row.Cells["データヘッダー"].Value.ToString() == "11～20回")
						{
							list.AddRange(_kaisuu1120list);
						}
						else if (row.Cells["データヘッダー"].Value.ToString() == "21回以上")
						{
							list.AddRange(_kaisuu21list);
						}
						else
						{
							list.AddRange(_kaisuuNotlist);
						}
					}
				}
				return list;
			}
		}

		/// <summary>
		/// Needs at least one selected row. Otherwise it shows a prompt and keeps the form open.
		/// </summary>
		private void button1_Click_1(object sender, EventArgs e)
		{
			if (dataGridViewEx1.SelectedRows == null || dataGridViewEx1.SelectedRows.Count == 0)
			{
				MessageBox.Show("表示したい行のヘッダーを選択してください。");
				return;
			}
			// Setting DialogResult to OK tells a modal caller that rows were chosen. Closing a
			// modal dialog does not dispose it, so FindList can still be read.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// Writes the grid to a CSV file chosen by the user, encoded as Shift_JIS and replacing any
		/// existing file. Each tally type writes a title row, a column header row, then one line
		/// per grid row in the order currently shown. Cell text is written as it is, joined by
		/// commas.
		/// </summary>
		private void toolStripButton1_Click(object sender, EventArgs e)
		{
			using (SaveFileDialog saveFileDialog1 = new SaveFileDialog())
			{
				// The dialog offers export.csv on the desktop as the default name and location.
				saveFileDialog1.FileName = "export.csv";
				// RestoreDirectory = trueを指定しても、ユーザが移動したディレクトリは記憶してくれない。

				saveFileDialog1.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);

				saveFileDialog1.Filter =
					"CSVファイル(*.csv)|*.csv";
				saveFileDialog1.FilterIndex = 1;
				saveFileDialog1.Title = "保存先のファイルを選択してください";
				saveFileDialog1.RestoreDirectory = true;

				if (saveFileDialog1.ShowDialog() == DialogResult.OK)
				{
					try
					{
						Cursor.Current = Cursors.WaitCursor;
						if (_syukeitpye == SyukeiType.Old)
						{
							using (StreamWriter sw = new StreamWriter(saveFileDialog1.FileName, false, Encoding.GetEncoding("shift_jis")))
							{
								// The same StringBuilder is reused, with Length reset to 0 before
								// each line.
								StringBuilder sb = new StringBuilder();
								sb.Length = 0;
								sb.Append("");
								sb.Append(",");
								sb.Append("");
								sb.Append(",");
								sb.Append("年代別");
								sb.Append(",");
								sb.Append("");
								sb.Append(",");
								sb.Append("");
								sw.WriteLine(sb.ToString());

								sb.Length = 0;
								sb.Append("");
								sb.Append(",");
								sb.Append("合計");
								sb.Append(",");
								sb.Append("男");
								sb.Append(",");
								sb.Append("女");
								sb.Append(",");
								sb.Append("該当無し");
								sw.WriteLine(sb.ToString());

								// Rows are read by index, so a sort the user applied in the grid
								// carries over to the file. The label comes first, before the
								// counts.
								for (int i = 0; i < this.dataGridViewEx1.RowCount; i++)
								{
									sb.Length = 0;
									sb.Append(this.dataGridViewEx1["データヘッダー", i].Value.ToString());
									sb.Append(",");
									sb.Append(this.dataGridViewEx1["対応合計", i].Value.ToString());
									sb.Append(",");
									sb.Append(this.dataGridViewEx1["対応男", i].Value.ToString());
									sb.Append(",");
									sb.Append(this.dataGridViewEx1["対応女", i].Value.ToString());
									sb.Append(",");
									sb.Append(this.dataGridViewEx1["対応該当無し", i].Value.ToString());
									sw.WriteLine(sb.ToString());
								}

								//閉じる
								sw.Close();
							}
						}
						else if (_syukeitpye == SyukeiType.Post)
						{
							// The postal export has an extra address column after the code, so its
							// title and header rows carry one more leading blank cell to stay
							// aligned.
							using (StreamWriter sw = new StreamWriter(saveFileDialog1.FileName, false, Encoding.GetEncoding("shift_jis")))
							{
								StringBuilder sb = new StringBuilder();
								sb.Length = 0;
								sb.Append("");
								sb.Append(",");
								sb.Append("");
								sb.Append(",");
								sb.Append("");
								sb.Append(",");
								sb.Append("郵便番号別");
								sb.Append(",");
								sb.Append("");
								sb.Append(",");
								sb.Append("");
								sw.WriteLine(sb.ToString());

								sb.Length = 0;
								sb.Append("");
								sb.Append(",");
								sb.Append("");
								sb.Append(",");
								sb.Append("合計");
								sb.Append(",");
								sb.Append("男");
								sb.Append(",");
								sb.Append("女");
								sb.Append(",");
								sb.Append("該当無し");
								sw.WriteLine(sb.ToString());

								for (int i = 0; i < this.dataGridViewEx1.RowCount; i++)
								{
									sb.Length = 0;
									sb.Append(this.dataGridViewEx1["データヘッダー", i].Value.ToString());
									sb.Append(",");
									sb.Append(this.dataGridViewEx1["住所", i].Value.ToString());
									sb.Append(",");
									sb.Append(this.dataGridViewEx1["対応合計", i].Value.ToString());
									sb.Append(",");
									sb.Append(this.dataGridViewEx1["対応男", i].Value.ToString());
									sb.Append(",");
									sb.Append(this.dataGridViewEx1["対応女", i].Value.ToString());
									sb.Append(",");
									sb.Append(this.dataGridViewEx1["対応該当無し", i].Value.ToString());
									sw.WriteLine(sb.ToString());
								}

								//閉じる
								sw.Close();
							}
						}
						else if (_syukeitpye == SyukeiType.Date)
						{
							using (StreamWriter sw = new StreamWriter(saveFileDialog1.FileName, false, Encoding.GetEncoding("shift_jis")))
							{
								StringBuilder sb = new StringBuilder();
								sb.Length = 0;
								sb.Append("");
								sb.Append(",");
								sb.Append("");
								sb.Append(",");
								sb.Append("対応時期別");
								sb.Append(",");
								sb.Append("");
								sb.Append(",");
								sb.Append("");
								sw.WriteLine(sb.ToString());

								sb.Length = 0;
								sb.Append("");
								sb.Append(",");
								sb.Append("合計");
								sb.Append(",");
								sb.Append("男");
								sb.Append(",");
								sb.Append("女");
								sb.Append(",");
								sb.Append("該当無し");
								sw.WriteLine(sb.ToString());

								for (int i = 0; i < this.dataGridViewEx1.RowCount; i++)
								{
									sb.Length = 0;
									sb.Append(this.dataGridViewEx1["データヘッダー", i].Value.ToString());
									sb.Append(",");
									sb.Append(this.dataGridViewEx1["対応合計", i].Value.ToString());
									sb.Append(",");
									sb.Append(this.dataGridViewEx1["対応男", i].Value.ToString());
									sb.Append(",");
									sb.Append(this.dataGridViewEx1["対応女", i].Value.ToString());
									sb.Append(",");
									sb.Append(this.dataGridViewEx1["対応該当無し", i].Value.ToString());
									sw.WriteLine(sb.ToString());
								}

								//閉じる
								sw.Close();
							}
						}
						else if (_syukeitpye == SyukeiType.Kaisuu)
						{
							using (StreamWriter sw = new StreamWriter(saveFileDialog1.FileName, false, Encoding.GetEncoding("shift_jis")))
							{
								StringBuilder sb = new StringBuilder();
								sb.Length = 0;
								sb.Append("");
								sb.Append(",");
								sb.Append("");
								sb.Append(",");
								sb.Append("対応回数別");
								sb.Append(",");
								sb.Append("");
								sb.Append(",");
								sb.Append("");
								sw.WriteLine(sb.ToString());

								sb.Length = 0;
								sb.Append("");
								sb.Append(",");
								sb.Append("合計");
								sb.Append(",");
								sb.Append("男");
								sb.Append(",");
								sb.Append("女");
								sb.Append(",");
								sb.Append("該当無し");
								sw.WriteLine(sb.ToString());

								for (int i = 0; i < this.dataGridViewEx1.RowCount; i++)
								{
									sb.Length = 0;
									sb.Append(this.dataGridViewEx1["データヘッダー", i].Value.ToString());
									sb.Append(",");
									sb.Append(this.dataGridViewEx1["対応合計", i].Value.ToString());
									sb.Append(",");
									sb.Append(this.dataGridViewEx1["対応男", i].Value.ToString());
									sb.Append(",");
									sb.Append(this.dataGridViewEx1["対応女", i].Value.ToString());
									sb.Append(",");
									sb.Append(this.dataGridViewEx1["対応該当無し", i].Value.ToString());
									sw.WriteLine(sb.ToString());
								}

								//閉じる
								sw.Close();
							}
						}
						MessageBox.Show("集計結果をエクスポートしました。");
					}
					finally
					{
						// The cursor is restored even when writing throws. With no catch block,
						// the exception then leaves the click handler.
						Cursor.Current = Cursors.Default;
					}
				}
			}
		}

		/// <summary>
		/// components is never assigned in InitializeComponent, so only base.Dispose runs here. It
		/// disposes the child controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates and lays out the controls: a toolbar with the export button at the top, the show
		/// button and a note label below it, and the grid inside an anchored panel that grows with
		/// the form. AcceptButton makes Enter press the show button. The header size mode and row
		/// height set here are overridden later by the constructor and DgvColumnHeaderMerge_Load.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(SyukeiForm));
			this.panel1 = new Panel();
			this.dataGridViewEx1 = new DataGridViewEx();
			this.button1 = new Button();
			this.label1 = new Label();
			this.toolStrip1 = new ToolStrip();
			this.toolStripButton1 = new ToolStripButton();
			this.panel1.SuspendLayout();
			((ISupportInitialize)(this.dataGridViewEx1)).BeginInit();
			this.toolStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
			| AnchorStyles.Left)
			| AnchorStyles.Right)));
			this.panel1.Controls.Add(this.dataGridViewEx1);
			this.panel1.Location = new Point(0, 101);
			this.panel1.Name = "panel1";
			this.panel1.Size = new Size(596, 444);
			this.panel1.TabIndex = 2;
			// 
			// dataGridViewEx1
			// 
			this.dataGridViewEx1.AllowUserToDeleteRows = false;
			this.dataGridViewEx1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
			| AnchorStyles.Left)
			| AnchorStyles.Right)));
			this.dataGridViewEx1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridViewEx1.Location = new Point(3, 1);
			this.dataGridViewEx1.Name = "dataGridViewEx1";
			this.dataGridViewEx1.RowTemplate.Height = 21;
			this.dataGridViewEx1.Size = new Size(590, 440);
			this.dataGridViewEx1.TabIndex = 0;
			// 
			// button1
			// 
			this.button1.Location = new Point(12, 68);
			this.button1.Name = "button1";
			this.button1.Size = new Size(234, 23);
			this.button1.TabIndex = 2;
			this.button1.Text = "選択行の顧客データを検索結果へ表示(&H)";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new EventHandler(this.button1_Click_1);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.ForeColor = SystemColors.ControlText;
			this.label1.Location = new Point(257, 73);
			this.label1.Name = "label1";
			this.label1.Size = new Size(81, 12);
			this.label1.TabIndex = 1;
			this.label1.Text = "※全データ対象";
			// 
			// toolStrip1
			// 
			this.toolStrip1.ImageScalingSize = new Size(32, 32);
			this.toolStrip1.Items.AddRange(new ToolStripItem[] {
			this.toolStripButton1});
			this.toolStrip1.Location = new Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new Size(596, 57);
			this.toolStrip1.TabIndex = 3;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// toolStripButton1
			// 
			this.toolStripButton1.Image = ((Image)(resources.GetObject("toolStripButton1.Image")));
			this.toolStripButton1.ImageTransparentColor = Color.Magenta;
			this.toolStripButton1.Name = "toolStripButton1";
			this.toolStripButton1.Size = new Size(84, 54);
			this.toolStripButton1.Text = "エクスポート";
			this.toolStripButton1.TextImageRelation = TextImageRelation.ImageAboveText;
			this.toolStripButton1.Click += new EventHandler(this.toolStripButton1_Click);
			// 
			// SyukeiForm
			// 
			this.AcceptButton = this.button1;
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = SystemColors.Window;
			this.ClientSize = new Size(596, 544);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.panel1);
			this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "SyukeiForm";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "集計";
			this.panel1.ResumeLayout(false);
			((ISupportInitialize)(this.dataGridViewEx1)).EndInit();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}

}
