/*
 * This is the main window of a customer manager. The constructor wires the events, loads the
 * customers into dataGridView1 through ini.DataSet, fills the status and handler choices from the
 * XML tables (writing default tables when they are missing), and sets the notice toolbar button.
 * Editing of the 誕生日, ステータス and 性別 columns uses the overlay controls dateTimePicker1, pictureBox1,
 * listBox1 and listBox2. These overlays are hidden when focus goes to another control, when a
 * toolbar item is clicked, when one of those columns is resized, or during a drag on their header
 * edges. The list handlers write into the cell whose column and row are stored in
 * selectedColIndexOnCellEner and selectedRowIndexOnCellEner. A row whose 顧客番号 cell has no Tag is
 * the blank entry row: it is marked with "*" and sorts last.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;

namespace CustomerManager
{
	/// <summary>
	/// Description of mainForm.
	/// </summary>
	public partial class mainForm : Form
	{
		DataReadWriter drw = new DataReadWriter();
		/// <summary>
		/// Supplies TableFolderPath for the XML tables and fills the grid through DataSet.
		/// </summary>
		Ini ini = new Ini();
		/// <summary>
		/// Settings read in the constructor and passed to ini.DataSet. SetOshirase also normalises
		/// some of its notice values in place.
		/// </summary>
		Enviroment envi;
		public long MaxnumberOfkey = 0;
		public List<string> tobedeletedHistoryList = new List<string>();
		public bool isErrored = false;
		public bool isSaved = true;
		/// <summary>
		/// Static, so it is shared by every instance of the form. It is set once per construction
		/// by SetLincensed from LicenseForm.
		/// </summary>
		public static bool _IsLicensed = false;
		/// <summary>
		/// Set by DataGridView1_MouseDown when a left press lands within 5 px of either edge of the
		/// header of 誕生日, ステータス or 性別. MouseMove reads it, and MouseUp clears it.
		/// </summary>
		bool isheaderlineclick = false;
		/// <summary>
		/// Records that a drag hid an overlay, so that DataGridView1_MouseUp knows to call
		/// Validate.
		/// </summary>
		bool isbackpickervisible = false;
		/// <summary>
		/// Column and row of the cell the list and picture handlers act on. ListBox1, ListBox2 and
		/// PictureBox1 read them instead of CurrentCell.
		/// </summary>
		int selectedColIndexOnCellEner;
		int selectedRowIndexOnCellEner;

		IContainer components;
		Panel panel1;
		TreeView treeView1;
		Panel panel2;
		DataGridViewEx dataGridView1;
		Panel panel3;
		TextBox kokyakuTextBox;
		DateTimePicker dateTimePicker1;
		ListBox listBox1;
		ListBox listBox2;
		GroupBox groupBox1;
		Label label1;
		Label label2;
		TextBox nameTextBox;
		StatusStrip statusStrip1;
		ToolStripStatusLabel toolStripStatusLabel1;
		ToolStripStatusLabel toolStripStatusLabel2;
		Button newButton;
		Label label3;
		TextBox furiganaTextBox;
		Label label4;
		TextBox telTextBox;
		ComboBox sutatusComboBox;
		Label label5;
		ComboBox sexComboBox;
		Label label6;
		Label label7;
		TextBox postnumberTextBox;
		Label label8;
		TextBox addressTextBox;
		Label label10;
		Label label11;
		TextBox mailTextBox;
		Label label12;
		TextBox memoTextBox;
		Label label13;
		TextBox kanrenTextBox;
		DateTimePicker taioumaxDateTimePicker;
		DateTimePicker taiouminDateTimePicker;
		Label label15;
		Label taiounitijilabel;
		Label taiousubjectlabel;
		TextBox taiousubjectTextBox;
		Label taiounaiyoulabel;
		TextBox taiounaiyouTextBox;
		ComboBox taiousyaComboBox;
		Label taiousyalabel;
		Label taiounumberlabel;
		TextBox taiounumberTextBox;
		Label label20;
		TextBox kaisuuminTextBox;
		Label label21;
		TextBox kaisuumaxTextBox;
		Button editButton;
		Button deleteButton;
		Label label22;
		CheckBox detailsearchCheckBox;
		PictureBox pictureBox1;
		TextBox birthdayMonthTextBox;
		ToolStrip toolStrip1;
		ToolStripDropDownButton toolStripDropDownButton1;
		ToolStripDropDownButton toolStripDropDownButton2;
		ToolStripDropDownButton toolStripDropDownButton3;
		ToolStripDropDownButton toolStripDropDownButton4;
		ToolStripDropDownButton toolStripDropDownButton5;
		ToolStripDropDownButton toolStripDropDownButton6;
		ToolStripButton toolStripButton1;
		ToolStripMenuItem 新規データ作成ToolStripMenuItem1;
		ToolStripMenuItem 開くToolStripMenuItem1;
		ToolStripMenuItem 保存ToolStripMenuItem1;
		ToolStripMenuItem 名前をつけて保存ToolStripMenuItem;
		ToolStripMenuItem 終了ToolStripMenuItem1;
		ToolStripMenuItem インポートToolStripMenuItem;
		ToolStripMenuItem エクスポートToolStripMenuItem;
		ToolStripMenuItem 一覧印刷ToolStripMenuItem1;
		ToolStripMenuItem タックッシール印刷ToolStripMenuItem;
		ToolStripMenuItem 面2列5段ToolStripMenuItem1;
		ToolStripMenuItem 面2列6段ToolStripMenuItem1;
		ToolStripMenuItem 年代別対応回数ToolStripMenuItem;
		ToolStripMenuItem 郵便番号別対応回数ToolStripMenuItem;
		ToolStripMenuItem 対応時期別対応回数ToolStripMenuItem;
		ToolStripMenuItem 表示列設定ToolStripMenuItem;
		ToolStripMenuItem テーブルステータス対応者設定ToolStripMenuItem;
		ToolStripMenuItem お知らせ設定ToolStripMenuItem1;
		ToolStripMenuItem 環境設定ToolStripMenuItem1;
		ToolStripMenuItem ライセンス認証ToolStripMenuItem1;
		ToolStripMenuItem 機能紹介ToolStripMenuItem1;
		ToolStripMenuItem バージョンToolStripMenuItem1;
		ToolStripSeparator toolStripSeparator1;
		ToolStripSeparator toolStripSeparator2;
		ContextMenuStrip contextMenuStrip1;
		ToolStripMenuItem 保存SToolStripMenuItem;
		ToolStripSeparator toolStripMenuItem1;
		ToolStripMenuItem 新規追加NToolStripMenuItem;
		ToolStripMenuItem 編集EToolStripMenuItem;
		ToolStripMenuItem 削除DToolStripMenuItem;
		ToolStripMenuItem すべての行選択AToolStripMenuItem;
		ToolStripSeparator toolStripMenuItem2;
		ToolStripMenuItem 検索実行FToolStripMenuItem;
		ToolStripMenuItem 表示リセットRToolStripMenuItem;
		Button searchButton1;
		Button searchClearButton1;
		ToolStripMenuItem 最新情報確認ToolStripMenuItem;
		ToolStripMenuItem 対応回数別KToolStripMenuItem;

		public mainForm()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
			
			// Must run before ini.DataSet and SetOshirase, which both read envi.
			envi = GetEnviromentInfo();
			
			//////////
			//
			//DataGrid
			//
			//////////
			SetDataGridEvent(dataGridView1);
			
			dateTimePicker1.ValueChanged += DateTimePicker1_ValueChanged;
			
			pictureBox1.Click += PictureBox1_Click;
			listBox1.SelectedIndexChanged += ListBox1_SelectedIndexChanged;
			listBox2.SelectedIndexChanged += ListBox2_SelectedIndexChanged;
			
			// Each non-grid control that can take focus hides all four overlays through
			// NotDataGridView_GotFocus, so no picker or list is left over a cell after focus
			// leaves the grid.
			newButton.GotFocus += NotDataGridView_GotFocus;
			editButton.GotFocus += NotDataGridView_GotFocus;
			deleteButton.GotFocus += NotDataGridView_GotFocus;
			treeView1.GotFocus += NotDataGridView_GotFocus;
			searchButton1.GotFocus += NotDataGridView_GotFocus;
			searchClearButton1.GotFocus += NotDataGridView_GotFocus;
			kokyakuTextBox.GotFocus += NotDataGridView_GotFocus;
			nameTextBox.GotFocus += NotDataGridView_GotFocus;
			furiganaTextBox.GotFocus += NotDataGridView_GotFocus;
			telTextBox.GotFocus += NotDataGridView_GotFocus;
			sutatusComboBox.GotFocus += NotDataGridView_GotFocus;
			sexComboBox.GotFocus += NotDataGridView_GotFocus;
			postnumberTextBox.GotFocus += NotDataGridView_GotFocus;
			addressTextBox.GotFocus += NotDataGridView_GotFocus;
			birthdayMonthTextBox.GotFocus += NotDataGridView_GotFocus;
			mailTextBox.GotFocus += NotDataGridView_GotFocus;
			memoTextBox.GotFocus += NotDataGridView_GotFocus;
			kanrenTextBox.GotFocus += NotDataGridView_GotFocus;
			taiouminDateTimePicker.GotFocus += NotDataGridView_GotFocus;
			taioumaxDateTimePicker.GotFocus += NotDataGridView_GotFocus;
			taiousubjectTextBox.GotFocus += NotDataGridView_GotFocus;
			taiounaiyouTextBox.GotFocus += NotDataGridView_GotFocus;
			taiousyaComboBox.GotFocus += NotDataGridView_GotFocus;
			taiounumberTextBox.GotFocus += NotDataGridView_GotFocus;
			kaisuuminTextBox.GotFocus += NotDataGridView_GotFocus;
			kaisuumaxTextBox.GotFocus += NotDataGridView_GotFocus;
			
			// One digits-only filter is shared by the two count boxes, the postal number box and
			// the birthday month box.
			kaisuuminTextBox.KeyPress += KaisuuTextBox_KeyPress;
			kaisuumaxTextBox.KeyPress += KaisuuTextBox_KeyPress;
			
			taioumaxDateTimePicker.Value = DateTime.Now;
		
			postnumberTextBox.KeyPress += KaisuuTextBox_KeyPress;
			
			birthdayMonthTextBox.KeyPress += KaisuuTextBox_KeyPress;
			
			toolStrip1.ItemClicked += ToolStrip1_ItemClicked;
			
			SetLincensed();
			
			// The change handler is detached while DataSet writes the loaded values, so loading
			// does not count as an edit. It is reattached right after.
			dataGridView1.CellValueChanged -= DataGridView1_CellValueChanged;
			ini.DataSet(dataGridView1,envi);
			// The last row is the blank entry row and is not counted; for example, 11 grid rows
			// show "10".
			toolStripStatusLabel2.Text = (dataGridView1.RowCount-1).ToString();
			dataGridView1.CellValueChanged += DataGridView1_CellValueChanged;
			
			//////////
			//
			//treeView1
			//
			//////////
			treeView1.HideSelection = false;
			// The tree must already hold at least one root node here, or this indexing throws.
			treeView1.Nodes[0].Expand();
			
			Load += MainForm_Load;
			
			// SetOshirase reads the customers that ini.DataSet placed in the grid's Tag, so it
			// must run after the load above.
			SetSutatusListbox();
			SetTaiouCombobox();
			SetOshirase();
			ライセンス認証ToolStripMenuItem1.Visible = false;
		}

		void ToolStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			// Pending grid edits are committed and overlays closed before any toolbar command
			// runs. Mono's Validate() does nothing, so the grid's edit is also ended directly.
			Validate();
			dataGridView1.EndEdit();
			dateTimePicker1.Visible = false;
			pictureBox1.Visible = false;
			listBox1.Visible = false;
			listBox2.Visible = false;
		}
				
		void SetLincensed()
		{
			// The license form is only used to read state and is disposed without being shown.
			// SetIni has to run before IsLicensedAndFileExists is read.
			using(LicenseForm lcf = new LicenseForm())
			{
				lcf.SetIni();
				_IsLicensed = lcf.IsLicensedAndFileExists;
			}
		}
		
		/// <summary>
		/// Resets the notice button to the no-notice text in black, then scans the loaded
		/// customers. At the first customer that meets either the follow-up rule or the birthday
		/// rule, it turns the button red with the notice text and returns.
		/// </summary>
		void SetOshirase()
		{
			toolStrip1.Items["toolStripButton1"].Text = "お知らせ無し(&U)...";
			toolStrip1.Items["toolStripButton1"].ForeColor = Color.Black;
			
			// Any value other than the five known offsets is replaced in envi itself, so later
			// reads of the setting see a known value.
			if(envi.OshiraseBeforedatelate != "翌日" &&
				envi.OshiraseBeforedatelate != "7日後" &&
				envi.OshiraseBeforedatelate != "14日後" &&
				envi.OshiraseBeforedatelate != "30日後" &&
				envi.OshiraseBeforedatelate != "90日後")
			{
				envi.OshiraseBeforedatelate = "翌日";
			}
			
			// The birthday lead time is clamped to 0..30 days; for example, 45 becomes 30 and -2
			// becomes 0.
			if(envi.OshiraseBirthdaylate < 0)
				envi.OshiraseBirthdaylate = 0;
			else if(envi.OshiraseBirthdaylate > 30)
				envi.OshiraseBirthdaylate = 30;
			
			// The grid's Tag holds the loaded customers keyed by string, as placed there by
			// ini.DataSet.
			var tag = dataGridView1.Tag as Dictionary<string, LineDataClass>;
			
			DateTime today = DateTime.Now;
			foreach(var val in tag.Values)
			{
				DateTime dt;
				// Follow-up rule: Newtaiou must parse as a date, Kaisuu must parse and lie in the
				// inclusive range OshiraseBeforeKaisuu..OshiraseBeforeKaisuuMax, and the date plus
				// the chosen offset must fall on today. Dates are compared as short date strings,
				// so the time of day is ignored. For example, with "7日後" and Newtaiou of 1 March,
				// the notice shows on 8 March.
				if(envi.OshiraseIsbeforetaioudate)
				{
					if(DateTime.TryParse(val.Newtaiou, out dt))
					{
						int k = 0;
						if(int.TryParse(val.Kaisuu, out k))
						{
							if(envi.OshiraseBeforeKaisuu <= k && k <= envi.OshiraseBeforeKaisuuMax)
							{
								if((envi.OshiraseBeforedatelate == "翌日" && dt.AddDays(1).ToShortDateString() == today.ToShortDateString()) ||
									(envi.OshiraseBeforedatelate == "7日後" && dt.AddDays(7).ToShortDateString() == today.ToShortDateString()) ||
									(envi.OshiraseBeforedatelate == "14日後" && dt.AddDays(14).ToShortDateString() == today.ToShortDateString()) ||
									(envi.OshiraseBeforedatelate == "30日後" && dt.AddDays(30).ToShortDateString() == today.ToShortDateString()) ||
									(envi.OshiraseBeforedatelate == "90日後" && dt.AddDays(90).ToShortDateString() == today.ToShortDateString()) ||
									(string.IsNullOrEmpty(envi.OshiraseBeforedatelate) && dt.ToShortDateString() == today.ToShortDateString()))
								{
									toolStrip1.Items["toolStripButton1"].Text = "お知らせ有り(&U)...";
									toolStrip1.Items["toolStripButton1"].ForeColor = Color.Red;
									return;
								}
							}
						}
					}
				}
				
				if(envi.OshiraseIsbirthday)
				{
					// A null Newtaiou becomes an empty string, which fails every TryParse in the
					// "年以内" checks below.
					string nt = val.Newtaiou == null ? "" : val.Newtaiou;
					if(DateTime.TryParse(val.Birthday, out dt))
					{
						int k = 0;
						if(int.TryParse(val.Kaisuu, out k))
						{
							if(envi.OshiraseBirthdayKaisuu <= k && k <= envi.OshiraseBirthdayKaisuuMax)
							{
								// The birthday is moved to the year of the day OshiraseBirthdaylate
								// days ahead, so a January birthday is found in December, with the
								// day capped to the month's length. A 29 February birthday becomes
								// 28 February in a non-leap year, and an invalid date is never built.
								int year = today.AddDays(envi.OshiraseBirthdaylate).Year;
								DateTime dt2 = new DateTime(year, dt.Month, Math.Min(dt.Day, DateTime.DaysInMonth(year, dt.Month)));
								// Worked case: with a 3-day lead, today 29 Dec 2023 and a birthday
								// of 1 Jan, year becomes 2024 and dt2 is 1 Jan 2024. Three days
								// earlier is 29 Dec 2023, which matches.
								if(dt2.AddDays(-envi.OshiraseBirthdaylate).ToShortDateString() == today.ToShortDateString())
								{
									// An empty OshiraseBirthdayBefore accepts any customer. "N年以内"
									// needs the last handling date to parse and lie within the
									// past N years. Any other value gives no birthday notice. dt2
									// is reused here as the out target.
									if(string.IsNullOrEmpty(envi.OshiraseBirthdayBefore) ||
									   (envi.OshiraseBirthdayBefore == "1年以内" && DateTime.TryParse(nt, out dt2) && dt2 >= DateTime.Now.AddYears(-1)) ||
									   (envi.OshiraseBirthdayBefore == "2年以内" && DateTime.TryParse(nt, out dt2) && dt2 >= DateTime.Now.AddYears(-2)) ||
									   (envi.OshiraseBirthdayBefore == "3年以内" && DateTime.TryParse(nt, out dt2) && dt2 >= DateTime.Now.AddYears(-3)) ||
									   (envi.OshiraseBirthdayBefore == "5年以内" && DateTime.TryParse(nt, out dt2) && dt2 >= DateTime.Now.AddYears(-5)) ||
									   (envi.OshiraseBirthdayBefore == "10年以内" && DateTime.TryParse(nt, out dt2) && dt2 >= DateTime.Now.AddYears(-10))
									   ) {
										toolStrip1.Items["toolStripButton1"].Text = "お知らせ有り(&U)...";
										toolStrip1.Items["toolStripButton1"].ForeColor = Color.Red;
										return;
									}
								}
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Lets only '0' through '9' and Backspace through; every other typed character is marked
		/// handled and dropped.
		/// </summary>
		void KaisuuTextBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar < '0' || '9' < e.KeyChar)
			{
				if (e.KeyChar != (char)Keys.Back) e.Handled = true;
			}
		}
		
		/// <summary>
		/// Reads taiou.xml. When the file yields null or nothing, it writes a default table: a
		/// blank entry with key 4 followed by three named handlers.
		/// </summary>
		void SetTaiouCombobox()
		{
			TableEngine te = new TableEngine();
			List<MastaTaiousya> taiou = te.GetMastaTaiousyaData(ini.TableFolderPath + @"\taiou.xml");
			if(taiou == null || (taiou != null && taiou.Count == 0))
			{
				taiou = new List<MastaTaiousya>();
				taiou.Add(new MastaTaiousya(4,""));
				taiou.Add(new MastaTaiousya(1,"マネージャー"));
				taiou.Add(new MastaTaiousya(2,"サブマネージャー"));
				taiou.Add(new MastaTaiousya(3,"スタッフ"));
				te.SetMastaTaiousyaData(ini.TableFolderPath + @"\taiou.xml", taiou);
			}
			
			// The combo box gets a single leading blank. Entries with an empty name are skipped,
			// so the blank table entry does not add a second blank item.
			taiousyaComboBox.Items.Clear();
			taiousyaComboBox.Items.Add("");
			foreach(var val in taiou)
			{
				if(!val.Name.Equals("")) taiousyaComboBox.Items.Add(val.Name);
			}
		}
		
		//////
		//
		//対応状況設定
		//初めに{""}を入れて、次にテーブルを読み込んで設定する
		//テーブルを読み込めない場合は、テーブルを作成する
		//
		//////
		void SetSutatusListbox()
		{
			TableEngine te = new TableEngine();
			// Same load-or-create pattern as SetTaiouCombobox, using sutatus.xml.
			List<MastaSutatus> sutatus = te.GetMastaSutatusData(ini.TableFolderPath + @"\sutatus.xml");
			if(sutatus == null || (sutatus != null && sutatus.Count == 0))
			{
				sutatus = new List<MastaSutatus>();
				sutatus.Add(new MastaSutatus(4,""));
				sutatus.Add(new MastaSutatus(1,"未対応"));
				sutatus.Add(new MastaSutatus(2,"完了"));
				sutatus.Add(new MastaSutatus(3,"要注意"));
				te.SetMastaSutatusData(ini.TableFolderPath + @"\sutatus.xml", sutatus);
			}
			
			//////
			//
			//対応状態設定(listBox1)・空欄を追加
			//
			//////
			listBox1.Items.Clear();
			listBox1.Items.Add("");
			if(sutatus != null)
			{
				foreach(var val in sutatus)
				{
					if(!val.Name.Equals("")) listBox1.Items.Add(val.Name);
				}
				// After listBox1 is filled, the first table entry is removed, so listBox1 item i
				// pairs with sutatus[i-1]. This pairing holds when the table's first entry is the
				// one with an empty name, as in the defaults: items "", 未対応, 完了, 要注意 pair with
				// keys 1, 2, 3.
				if(sutatus.Count > 0)
					sutatus.RemoveAt(0);
			}
			// ListBox1_SelectedIndexChanged reads this trimmed list to find the Keyindex stored in
			// the cell's Tag.
			listBox1.Tag = sutatus;
			
			//////
			//
			//対応状態設定(statusComboBox1)・空欄を追加
			//
			//////
			sutatusComboBox.Items.Clear();
			sutatusComboBox.Items.Add("");
			// Filled from the trimmed list, with the same leading blank as listBox1.
			foreach(var val in sutatus)
			{
				if(!val.Name.Equals("")) sutatusComboBox.Items.Add(val.Name);
			}
		}
		
		void SetDataGridEvent(DataGridView dataGridView)
		{
			// Users cannot add rows directly. A new entry row is appended through RowsAdd when a
			// value is set in the last row.
			dataGridView.AllowUserToAddRows = false;
			dataGridView.RowTemplate.Height = 30;
			dataGridView.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
			((DataGridViewEx)dataGridView).SetDoubleBuffered(true);
			// Rows are never shorter than dateTimePicker1.
			dataGridView.RowTemplate.MinimumHeight = dateTimePicker1.Height;
			
			dataGridView.AllowUserToResizeRows = false;
			dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
			dataGridView.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
			dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
			dataGridView.ColumnHeadersHeight = 50;
			dataGridView.RowHeadersWidth = 30;
			dataGridView.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			
			dataGridView.CellEnter += DataGridView1_CellEnter;
			
			dataGridView.CellValidating += DataGridView1_CellValidating;
			
			dataGridView.CellValidated += DataGridView1_CellValidated;

			dataGridView.Scroll += DataGridView1_Scroll;
			
			dataGridView.MouseDown += DataGridView1_MouseDown;

			dataGridView.MouseMove += DataGridView1_MouseMove;

			dataGridView.MouseUp += DataGridView1_MouseUp;
			
			dataGridView.ColumnHeaderMouseClick += DataGridView1_ColumnHeaderMouseClick;
			
			//////
			//
			//列・行共に編集を行うと発生する
			//dataGridView1.CellValueChangedイベントハンドラ
			//
			//////
			dataGridView.CellValueChanged += DataGridView1_CellValueChanged;
			
			dataGridView.EditingControlShowing += DataGridView1_EditingControlShowing;
			
			dataGridView.DataError += DataGridView1_DataError;

			dataGridView.SortCompare += DataGridView_SortCompare;
			dataGridView.CellPainting += DataGridView_CellPainting;
			dataGridView.ColumnWidthChanged += DataGridView_ColumnWidthChanged;
		}
		
		/// <summary>
		/// Resizing one of the three columns that use overlays hides every overlay and validates
		/// the form.
		/// </summary>
		void DataGridView_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
		{
			if(e.Column.Name == "性別" ||
				e.Column.Name == "ステータス" ||
				e.Column.Name == "誕生日")
			{
				dateTimePicker1.Visible = false;
				pictureBox1.Visible = false;
				listBox1.Visible = false;
				listBox2.Visible = false;
				Validate();
			}
		}
		
		/// <summary>
		/// For each row whose 顧客番号 cell has no Tag, the default row header is painted first. Then
		/// "*" is drawn right-aligned inside bounds inset by 2 px. Handled stops the grid from
		/// painting over the mark.
		/// </summary>
		void DataGridView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
		{
			if (e.ColumnIndex < 0 && e.RowIndex >= 0 && dataGridView1["顧客番号",e.RowIndex].Tag == null)
			{
				e.Paint(e.ClipBounds, DataGridViewPaintParts.All);
				Rectangle mark = e.CellBounds;
				mark.Inflate(-2, -2);
				TextRenderer.DrawText(e.Graphics, "*", e.CellStyle.Font, mark, e.CellStyle.ForeColor, TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
				e.Handled = true;
			}
		}
		
		void DataGridView_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
		{
			// The trailing entry row, the one row without a key, sorts after every customer in
			// either direction; the grid turns SortResult round for a descending sort.
			bool isEntry1 = dataGridView1["顧客番号", e.RowIndex1].Tag == null;
			bool isEntry2 = dataGridView1["顧客番号", e.RowIndex2].Tag == null;
			if(isEntry1 || isEntry2)
			{
				// Worked case: row1 is the entry row and row2 is a customer, so an ascending sort
				// gives (1-0)*1 = 1 and row1 goes later. A descending sort gives -1, which the
				// grid reverses, so the entry row is still last. Two entry rows compare as 0.
				e.SortResult = ((isEntry1 ? 1 : 0) - (isEntry2 ? 1 : 0)) * (dataGridView1.SortOrder == SortOrder.Descending ? -1 : 1);
				e.Handled = true;
				return;
			}
			////////
			//
			//対応回数列は空文字を0として数値で比較する
			//
			////////
			try
			{
				// Numeric order means "10" sorts after "9". A non-numeric value throws and is
				// treated as equal (0). Other columns are not handled here and use the grid's
				// default comparison.
				if(e.Column.Name == "対応回数")
				{
					string cv1 = e.CellValue1 == null ? "" : e.CellValue1.ToString();
					string cv2 = e.CellValue2 == null ? "" : e.CellValue2.ToString();
					int val1 = 0;
					if(cv1 != "")
						val1 = int.Parse(cv1);
					int val2 = 0;
					if(cv2 != "")
						val2 = int.Parse(cv2);
					
					e.SortResult = val1-val2;
					e.Handled = true;
				}
			}
			catch
			{
				e.SortResult = 0;
				e.Handled = true;
			}
		}
		
		void NotDataGridView_GotFocus(object sender, EventArgs e)
		{
			dateTimePicker1.Visible = false;
			pictureBox1.Visible = false;
			listBox1.Visible = false;
			listBox2.Visible = false;
		}
		
		/// <summary>
		/// Opens the list for the column of the last entered cell: listBox1 for ステータス, listBox2 for
		/// 性別. Any other column does nothing.
		/// </summary>
		void PictureBox1_Click(object sender, EventArgs e)
		{
			if(selectedColIndexOnCellEner == dataGridView1.Columns["ステータス"].Index)
			{listBox1.Visible = true;return;}
			if(selectedColIndexOnCellEner == dataGridView1.Columns["性別"].Index)
			{listBox2.Visible = true;return;}
		}

		void ListBox2_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Writes the selected item into the 性別 cell of the remembered row. It is not taken
			// from the current cell.
			dataGridView1["性別",selectedRowIndexOnCellEner].Value = listBox2.SelectedItem;
			
			//////
			//
			//最終行で値が入ると最終行の後に行を追加
			//
			//////
			if(selectedRowIndexOnCellEner == dataGridView1.Rows.Count-1)
			{
				dataGridView1.RowsAdd();
			}
			
			listBox2.Visible = false;
			
			// Puts the grid back into edit mode with the cell text selected.
			dataGridView1.BeginEdit(true);
		}
		
		void ListBox1_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Index 0 is the blank item and -1 means no selection; both store key 0 in the cell's
			// Tag. Otherwise the key comes from the trimmed list; for example, index 2 gives
			// sutatus[1].Keyindex.
			if(listBox1.SelectedIndex <= 0)
			{
				dataGridView1["ステータス",selectedRowIndexOnCellEner].Tag = 0;
			}
			else
			{
				dataGridView1["ステータス",selectedRowIndexOnCellEner].Tag = ((List<MastaSutatus>)listBox1.Tag)[listBox1.SelectedIndex-1].Keyindex;
			}
			dataGridView1["ステータス",selectedRowIndexOnCellEner].Value = listBox1.SelectedItem;
			
			//////
			//
			//最終行で値が入ると最終行の後に行を追加
			//
			//////
			if(selectedRowIndexOnCellEner == dataGridView1.Rows.Count-1)
			{
				dataGridView1.RowsAdd();
			}
			
			listBox1.Visible = false;
			
			dataGridView1.BeginEdit(true);
		}
		
		void DataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			// Commits pending edits before the grid sorts on the header click.
			Validate();
		}
		
		void DataGridView1_MouseUp(object sender, MouseEventArgs e)
		{
			// Validates only when the drag on a header edge actually hid an overlay.
			if(isbackpickervisible)
				Validate();
			isheaderlineclick = false;
			isbackpickervisible = false;
		}
		void DataGridView1_MouseMove(object sender, MouseEventArgs e)
		{
			// e.Clicks is 0 during a move. So a left-button drag that began on a header edge hides
			// either the picker, or the picture box together with both lists.
			if(isheaderlineclick && e.Clicks == 0 && e.Button == MouseButtons.Left)
			{
				if(dateTimePicker1.Visible)
				{
					isbackpickervisible = true;
					dateTimePicker1.Visible = false;
				}
				else if(pictureBox1.Visible)
				{
					isbackpickervisible = true;
					pictureBox1.Visible = false;
					listBox1.Visible = false;
					listBox2.Visible = false;
				}
			}
		}
		
		void DataGridView1_MouseDown(object sender, MouseEventArgs e)
		{
			isheaderlineclick = false;
			isbackpickervisible = false;
			if(e.Clicks == 1 && e.Button == MouseButtons.Left)
			{
				// The edge bands are 10 px wide and centred on each header edge. For example, a
				// header at X=200 that is 80 wide gives a right band of 275..285 and a left band
				// of 195..205, spanning the header's height.
				Rectangle re = dataGridView1.GetCellDisplayRectangle(dataGridView1.Columns["誕生日"].Index,-1,false);
				if((re.X + re.Width - 5) <= e.X && e.X <= re.Location.X + re.Width + 5 &&
					re.Y <= e.Y && e.Y <= (re.Y + re.Height))
				{
					isheaderlineclick = true;
					return;
				}
				if((re.X - 5) <= e.X && e.X <= re.Location.X + 5 &&
					re.Y <= e.Y && e.Y <= (re.Y + re.Height))
				{
					isheaderlineclick = true;
					return;
				}
				
				re = dataGridView1.GetCellDisplayRectangle(dataGridView1.Columns["ステータス"].Index,-1,false);
				if((re.X + re.Width - 5) <= e.X && e.X <= re.Location.X + re.Width + 5 &&
					re.Y <= e.Y && e.Y <= (re.Y + re.Height))
				{
					isheaderlineclick = true;
					return;
				}
				if((re.X - 5) <= e.X && e.X <= re.Location.X + 5 &&
					re.Y <= e.Y && e.Y <= (re.Y + re.Height))
				{
					isheaderlineclick = true;
					return;
				}
				re = dataGridView1.GetCellDisplayRectangle(dataGridView1.Columns["性別"].Index,-1,false);
				if((re.X + re.Width - 5) <= e.X && e.X <= re.Location.X + re.Width + 5 &&
					re.Y <= e.Y && e.Y <= (re.Y + re.Height))
				{
					isheaderlineclick = true;
					return;
				}
				if((re.X - 5) <= e.X && e.X <= re.Location.X + 5 &&
					re.Y <= e.Y && e.Y <= (re.Y + re.Height))
				{
					isheaderlineclick = true;
					return;
				}
			}
		}
		void DataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			// Every grid data error is absorbed here with Cancel set. Because a handler exists,
			// the grid shows no error dialog.
			e.Cancel = true;
		}
		void MainForm_Load(object sender, EventArgs e)
		{
			// Runs the cell-enter handling for column 0, row 0 once at load, then focuses the
			// grid.
			DataGridView1_CellEnter(sender, new DataGridViewCellEventArgs(0,0));
			dataGridView1.Select();
		}
		
		void DataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
		{
			var tb = e.Control as DataGridViewTextBoxEditingControl;
			if(tb != null)
			{
				// Removing before adding keeps a single subscription when the grid reuses the same
				// editing control.
				tb.KeyPress -= dataGridViewTextBox_KeyPress;
				tb.KeyPress += dataGridViewTextBox_KeyPress;
			}
			
			// For the 誕生日 column's masked editing control, the picker is made visible and the
			// cell-enter handling is rerun for the remembered cell.
			if(e.Control is DataGridViewMaskedTextBoxEditingControl &&
			   dataGridView1.CurrentCell.OwningColumn.Name == "誕生日")
			{
				if(!dateTimePicker1.Visible)
					dateTimePicker1.Visible = true;
				DataGridView1_CellEnter(sender, 
				                        new DataGridViewCellEventArgs(selectedColIndexOnCellEner,
				                                                      selectedRowIndexOnCellEner));
			}
			else if(e.Control is DataGridViewTextBoxEditingControl)
			{
				var tbec = (DataGridViewTextBoxEditingControl)e.Control;
				
				if(dataGridView1.CurrentCell.OwningColumn.Name == "ステータス" ||
				   dataGridView1.CurrentCell.OwningColumn.Name == "性別")
				{
					// The key handler is detached while the picture box is shown and the
					// cell-enter handling reruns, then reattached. The control still ends with
					// exactly one subscription.
					tbec.KeyPress -= dataGridViewTextBox_KeyPress;
					if(!pictureBox1.Visible)
						pictureBox1.Visible = true;
					DataGridView1_CellEnter(sender, 
					                        new DataGridViewCellEventArgs(selectedColIndexOnCellEner,
					                                                      selectedRowIndexOnCellEner));
					tbec.KeyPress += dataGridViewTextBox_KeyPress;
				}
			}
		}
	}
}
