/*
 * Dialog that previews and prints the rows of a DataGridView, either as an A4 customer list or as
 * sheets of 10 or 12 labels holding name, postal code and address. Setini must be called first: it
 * stores the grid and print kind and fills the printer, paper-source and A4 paper controls, and
 * the printer combo's TextChanged handler refreshes them when the printer changes. The preview
 * button checks the inputs and configures a PrintDocument. It then runs the chosen page handler as
 * a dry run on a background worker, with the string "CALC" as sender, to find the page number and
 * first row of the requested start page. The dry run leaves these in karipagecount and
 * karirowindex, which Pd_BeginPrint reads so that the preview, and any print started from it,
 * begins at that page; the page handlers share pagecount and rowindex as their cursor, and the
 * click's finally block clears all four.
 */
namespace CustomerManager
{
    using System;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Windows.Forms;
    using System.Text;
    using System.Drawing.Text;
    using System.ComponentModel;

    /// <summary>
    /// 一覧印刷のプレビュー＆印刷フォーム
    /// </summary>
    public class PrintForm : Form
    {
        /// <summary>
        /// 親DataGridView
        /// </summary>
        private System.Windows.Forms.DataGridView _parentdatagridview;

        /// <summary>
        /// 印刷種別
        /// </summary>
        private PrintKindType _printtype;

        /// <summary>
        /// Page number reached by the last dry-run page, set only when a page handler runs with the
        /// "CALC" sender. Above zero, it makes Pd_BeginPrint resume there, and it has to stay set
        /// until the preview closes because printing from the preview raises BeginPrint again.
        /// </summary>
        private int karipagecount;

        /// <summary>
        /// First grid row of the page recorded in karipagecount; Pd_BeginPrint copies it into
        /// rowindex.
        /// </summary>
        private int karirowindex;

        /// <summary>
        /// Running page number, raised by one at the start of every page-handler call and reset to
        /// zero when the rows run out or endpage is reached; the dry-run loops stop on that zero.
        /// </summary>
        private int pagecount;

        /// <summary>
        /// Grid row where the next page starts; a page handler stores it before returning with more
        /// pages and clears it when the document ends.
        /// </summary>
        private int rowindex;

        /// <summary>
        /// First page to output, 1 when all pages are chosen; the dry run keeps laying out pages
        /// until pagecount reaches it.
        /// </summary>
        private int startpage;

        /// <summary>
        /// Last page to output; 99999 means no limit, and a page break at or past this number ends
        /// the document.
        /// </summary>
        private int endpage;

        /// <summary>
        /// Designer component container, only ever disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Installed printer names; a change of its text reloads the paper sources, the A4 paper
        /// name and the duplex state for that printer.
        /// </summary>
        private System.Windows.Forms.ComboBox printerComboBox;

        private System.Windows.Forms.Label label1;

        private System.Windows.Forms.Label label2;

        private System.Windows.Forms.Button button1;

        /// <summary>
        /// Read-only display of the printer's A4 paper name. It is empty when the selected printer
        /// lists no A4 size, and the preview button then refuses to go on.
        /// </summary>
        private System.Windows.Forms.TextBox papersizeTextBox;

        private System.Windows.Forms.Label hedderlabel;

        private System.Windows.Forms.Label label3;

        private System.Windows.Forms.NumericUpDown topNumericUpDown;

        private System.Windows.Forms.Label label4;

        private System.Windows.Forms.NumericUpDown leftNumericUpDown;

        /// <summary>
        /// Enabled only when the selected printer reports CanDuplex; its checked state counts only
        /// while it is enabled.
        /// </summary>
        private System.Windows.Forms.CheckBox duplexCheckBox;

        private System.Windows.Forms.Label label5;

        private System.Windows.Forms.Label label7;

        /// <summary>
        /// Copies count, at least 1; its value becomes PrinterSettings.Copies.
        /// </summary>
        private System.Windows.Forms.NumericUpDown busuuNumericUpDown;

        private System.Windows.Forms.Label label6;

        private System.Windows.Forms.Label label8;

        /// <summary>
        /// Paper sources of the selected printer, listed by name; the chosen name is matched back
        /// to a PaperSource object when printing.
        /// </summary>
        private System.Windows.Forms.ComboBox papersourceComboBox;

        private System.Windows.Forms.Label label9;

        private System.Windows.Forms.GroupBox groupBox1;

        /// <summary>
        /// When checked, the start and end boxes become editable and their values set the page
        /// range.
        /// </summary>
        private System.Windows.Forms.RadioButton siteiRadioButton;

        private System.Windows.Forms.RadioButton allRadioButton;

        private System.Windows.Forms.Label label10;

        private System.Windows.Forms.TextBox endTextBox;

        private System.Windows.Forms.TextBox startTextBox;

        private System.Windows.Forms.Button button2;

        private System.Windows.Forms.Label label11;
        private Label label12;
        /// <summary>
        /// Honorific appended, after a full-width space, to every non-empty name on all three
        /// layouts; the constructor selects its first entry.
        /// </summary>
        private ComboBox keisyouComboBox;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PrintForm()
        {
            // The controls have to exist before the handlers below can be attached to them.
            this.InitializeComponent();
               // コントロールにイベントを追加
            this.printerComboBox.TextChanged += new System.EventHandler(this.PrinterComboBox_TextChanged);
            // The top, left and copies spinners and both page-range boxes share one key filter,
            // which allows digits only.
            this.topNumericUpDown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericUpDown_KeyPress);
            this.leftNumericUpDown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericUpDown_KeyPress);
            this.busuuNumericUpDown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericUpDown_KeyPress);
            this.startTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericUpDown_KeyPress);
            this.endTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericUpDown_KeyPress);
            // Both radio buttons share one handler that reads only siteiRadioButton, so a change
            // on either one gives the same result.
            this.allRadioButton.CheckedChanged += new System.EventHandler(RadioButton_CheckedChanged);
            this.siteiRadioButton.CheckedChanged += new System.EventHandler(RadioButton_CheckedChanged);

            // Index 0 is the first honorific in the designer list, so names get a suffix unless
            // the user picks the empty entry.
            keisyouComboBox.SelectedIndex = 0;
        
        }

        /// <summary>
        /// ラジオボタンの入力可、不可を切り替える
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="e">イベントパラメータ</param>
        private void RadioButton_CheckedChanged(object sender, System.EventArgs e)
        {
            // The designer makes both boxes read-only at first, to match the initially checked
            // allRadioButton; their text is parsed only when siteiRadioButton is checked.
            startTextBox.ReadOnly = !siteiRadioButton.Checked;
            endTextBox.ReadOnly = !siteiRadioButton.Checked;
        }

        /// <summary>
        /// 入力を数字に制限する
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">event param</param>
        private void NumericUpDown_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Any character outside '0' to '9', other than backspace, is dropped by setting
            // Handled. A minus sign is refused as well, so the negative values the top and left
            // spinners allow are reached through their spin buttons.
            if (e.KeyChar < '0' || '9' < e.KeyChar)
            {
                // BackSpaceを許可する
                if (e.KeyChar != '\b')
                {
                    e.Handled = true;
                }
            }
        }
        
        /// <summary>
        /// プリンタコンボが変わったときの処理
        /// プリンタに合わせて、給紙方法、A4の文言があるかを再取得する
        /// プリンタに合わせて、両面可能かどうか取得する
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="e">イベントパラメータ</param>
        private void PrinterComboBox_TextChanged(object sender, EventArgs e)
        {

            // A fresh PrintDocument is used only to read the named printer's capabilities;
            // assigning PrinterName makes its PrinterSettings describe that printer.
            using (PrintDocument pd = new PrintDocument())
            {
                pd.PrinterSettings.PrinterName = this.printerComboBox.Text;


                // コンボボックスを初期化
                this.papersourceComboBox.Items.Clear();
                // プリンタが持つ給紙方法 (papersource) を列挙
                foreach (System.Drawing.Printing.PaperSource ps in pd.PrinterSettings.PaperSources)
                {
                    // コンボボックスに追加していく
                    this.papersourceComboBox.Items.Add(ps.SourceName);
                }

                // リスト設定時には選択項目が変わるため、最初の項目を選択しておく
                if (this.papersourceComboBox.Items.Count > 0)
                {
                    // Selecting the first source keeps the combo's text non-empty whenever the
                    // printer has any source, and the preview button requires that text.
                    this.papersourceComboBox.SelectedIndex = 0;
                }

                // テキストボックスを初期化
                this.papersizeTextBox.Text = "";
                // プリンタが持つ用紙 (papersize) を列挙
                foreach (System.Drawing.Printing.PaperSize ps in pd.PrinterSettings.PaperSizes)
                {
                    // All three print kinds need A4, so the box ends up holding the name of the
                    // last A4 size the printer lists; for any other kind it stays empty.
                    if (this._printtype == PrintKindType.ALL || this._printtype == PrintKindType.TAKU10 || this._printtype == PrintKindType.TAKU12)
                    {
                        // 必要な用紙がA4のとき
                        // テキストボックスを取得した用紙で変更する
                        if (ps.Kind == PaperKind.A4)
                        {
                            this.papersizeTextBox.Text = ps.PaperName;
                        }
                    }
                }

                // プリンタが両面印刷可能かどうか
                duplexCheckBox.Enabled = pd.PrinterSettings.CanDuplex;
            }
        }

        /// <summary>
        /// 親DataGridViewと印刷種別で初期化する
        /// </summary>
        /// <param name="dgv">親DataGridView</param>
        /// <param name="printtype">印刷種別</param>
        public void Setini(DataGridView dgv, PrintKindType printtype)
        {
            // 親DataGridViewを設定
            this._parentdatagridview = dgv;
            // 印刷種別を設定
            this._printtype = printtype;

            // プリンタコンボボックスを初期化    
            this.printerComboBox.Items.Clear();
            // インストールされているプリンタを列挙
            foreach (string printer in PrinterSettings.InstalledPrinters)
            {
                // プリンタ用コンボボックスに表示
                this.printerComboBox.Items.Add(printer);
            }

            // PrinterName is not set on this document, so it describes the default printer, and
            // the paper lists below are read from that printer.
            using (PrintDocument pd = new PrintDocument())
            {
                // テキストボックスをデフォルトプリンタで初期化
                string dpname = pd.PrinterSettings.PrinterName;
                // If this changes the combo's text, it raises TextChanged, and that handler fills
                // the same controls for the named printer. _printtype is already set above, so the
                // handler's A4 check uses the right kind.
                this.printerComboBox.Text = dpname;

                // コンボボックスを初期化
                this.papersourceComboBox.Items.Clear();
                // プリンタが持つ給紙方法 (papersource) を列挙
                foreach (System.Drawing.Printing.PaperSource ps in pd.PrinterSettings.PaperSources)
                {
                    // コンボボックスに追加していく
                    this.papersourceComboBox.Items.Add(ps.SourceName);
                }

                // リスト設定時には選択項目が変わるため、最初の項目を選択しておく
                if (this.papersourceComboBox.Items.Count > 0)
                {
                    this.papersourceComboBox.SelectedIndex = 0;
                }

                // テキストボックスを初期化
                this.papersizeTextBox.Text = "";
                // プリンタが持つ用紙 (papersize) を列挙
                foreach (System.Drawing.Printing.PaperSize ps in pd.PrinterSettings.PaperSizes)
                {
                    // Same A4 rule as in the TextChanged handler, applied here to the default
                    // printer.
                    if (printtype == PrintKindType.ALL || printtype == PrintKindType.TAKU10 || printtype == PrintKindType.TAKU12)
                    {
                        // 必要な用紙がA4のとき
                        // テキストボックスを取得した用紙で変更する
                        if (ps.Kind == PaperKind.A4)
                        {
                            this.papersizeTextBox.Text = ps.PaperName;
                        }
                    }
                }

                // プリンタが両面印刷可能かどうか
                duplexCheckBox.Enabled = pd.PrinterSettings.CanDuplex;
            }

            // The title and header text name the columns each kind outputs; any other kind keeps
            // the designer's caption.
            if (printtype == PrintKindType.ALL)
            {
                this.Text = "一覧印刷";
                this.hedderlabel.Text = "顧客番号、名前、ふりがな、郵便番号、住所を出力します。\r\n他の列も出力したい場合は、エクスポートしてから他のソフトで印刷してください。";
            }
            else if (printtype == PrintKindType.TAKU10)
            {
                this.Text = "タックシール10面(2列×5段)印刷";
                this.hedderlabel.Text = "名前、郵便番号、住所をタックシール10面に出力します。\r\n他の列も出力したい場合は、エクスポートしてから他のソフトで印刷してください。";
            }
            else if (printtype == PrintKindType.TAKU12)
            {
                this.Text = "タックシール12面(2列×6段)印刷";
                this.hedderlabel.Text = "名前、郵便番号、住所をタックシール12面に出力します。\r\n他の列も出力したい場合は、エクスポートしてから他のソフトで印刷してください。";
            }
        }

        /// <summary>
        /// プレビュー＆印刷ボタンをクリックしたときの処理
        /// BackgroundWorkerを使用して、印刷用のPrintDocumentのBeginPrint、PrintPageイベントを発火させ
        /// 印刷対象数、ページ数を確認する。
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">event param</param>
        private void button1_Click(object sender, EventArgs e)
        {
            // Every early return and every exception still reaches the finally block, which clears
            // the page cursor and the dry-run result so the next click starts fresh.
            try
            {
                // 印刷対象確
                if (_parentdatagridview.RowCount - 1 <= 0)
                {
                    // The grid's last row is left out here and in every page loop, so a grid with
                    // a single row counts as empty.
                    MessageBox.Show("印刷するものがありません。");
                    return;
                }

                // 入力チェック

                // 用紙
                if (string.IsNullOrEmpty(this.papersizeTextBox.Text))
                {
                    // For an A4 kind, an empty paper box means the selected printer lists no A4
                    // size.
                    if (_printtype == PrintKindType.ALL || _printtype == PrintKindType.TAKU10 || _printtype == PrintKindType.TAKU12)
                    {
                        MessageBox.Show("指定されたプリンターは「A4」の出力に対応していません。\r\n他のプリンターを選びなおしてください。");
                    }
                    else
                    {
                        MessageBox.Show("指定されたプリンターは印刷可能な用紙設定に対応していません。\r\n他のプリンターを選びなおしてください。");
                    }
                    return;
                }

                // 給紙方法
                if (string.IsNullOrEmpty(this.papersizeTextBox.Text))
                {
                    MessageBox.Show("A4用紙が設定できるプリンターに対応していません。\r\n他のプリンターを選びなおしてください。");
                    return;
                }
                // The source combo is empty only when the printer reported no paper sources.
                if (string.IsNullOrEmpty(this.papersourceComboBox.Text))
                {
                    MessageBox.Show("給紙方法を設定してください。");
                    // Each refusal returns without closing the form; button1 has no DialogResult,
                    // so the user can correct the input and click again.
                    return;
                }

                // 直接登録/指定ページ
                if (allRadioButton.Checked || string.IsNullOrEmpty(startTextBox.Text))
                {
                    // With all pages chosen, or the start box left empty, output starts at page 1.
                    startpage = 1;
                }
                else
                {
                    // Input is already limited to digits, but parsing can still fail, for example
                    // on a number too large for an int.
                    if (int.TryParse(startTextBox.Text, out startpage) == false)
                    {
                        MessageBox.Show("開始ページには数値を入力してください。");
                        startTextBox.Focus();
                        return;
                    }
                }
                if (allRadioButton.Checked || string.IsNullOrEmpty(endTextBox.Text))
                {
                    // 99999 is the open end; endpage is compared with pagecount only at a page
                    // break.
                    endpage = 99999;
                }
                else
                {
                    if (int.TryParse(endTextBox.Text, out endpage) == false)
                    {
                        MessageBox.Show("終了ページには数値を入力してください。");
                        endTextBox.Focus();
                        return;
                    }
                }
                // The checks run in this order. A start of 5 with an end of 3 reports the order
                // error first, and a start of 0 with the default end of 99999 passes this check
                // and is caught by the next one.
                if (startpage > endpage)
                {
                    MessageBox.Show("開始ページが終了ページより大きい値です。再入力してください。"); 
                    startTextBox.Focus();
                    return;
                }
                if (startpage <= 0)
                {
                    MessageBox.Show("開始ページには1以上を設定してください。"); 
                    startTextBox.Focus();
                    return;
                }
                if (endpage <= 0)
                {
                    MessageBox.Show("終了ページには1以上を設定してください。"); 
                    endTextBox.Focus();
                    return;
                }



                // プレビューダイアログのインスタンスを生成
                using (PrintDocument pd = new PrintDocument())
                using (PrintPreviewDialog ppd = new PrintPreviewDialog())
                {

                    // 設定した値で印刷ドキュメントを更新する
                    ppd.Document = pd;

                    // プリンタ
                    pd.PrinterSettings.PrinterName = this.printerComboBox.Text;

                    // 用紙
                    foreach (PaperSize ps in pd.PrinterSettings.PaperSizes)
                    {
                        // The paper is matched by name to the text the A4 search stored; if no
                        // size has that name, the document keeps its default paper.
                        if (ps.PaperName == this.papersizeTextBox.Text)
                        {
                            pd.DefaultPageSettings.PaperSize = ps;
                            // 用紙が見つかったので終了
                            break;
                        }
                    }

                    // 給紙方法
                    foreach (System.Drawing.Printing.PaperSource ps in pd.PrinterSettings.PaperSources)
                    {
                        // The source is matched by its display name in the same way, and the first
                        // match wins.
                        if (ps.SourceName == this.papersourceComboBox.Text)
                        {
                            pd.DefaultPageSettings.PaperSource = ps;
                            // 給紙方法が見つかったので終了
                            break;
                        }
                    }

                    // カラー
                    try
                    {
                        // Monochrome is requested; if the printer rejects the setting, the failure
                        // is ignored and printing goes on in its default colour mode.
                        pd.DefaultPageSettings.Color = false;
                    }
                    catch
                    {
                        // 失敗しても続行
                    }
                    // 両面印刷
                    // 初期値は片面印刷
                    pd.PrinterSettings.Duplex = Duplex.Simplex;
                    // Duplex leaves simplex only when the printer reported CanDuplex, the same
                    // flag that enabled the box, and the box is checked.
                    if (duplexCheckBox.Enabled && duplexCheckBox.Checked)
                    {
                        if (this._printtype == PrintKindType.ALL)
                        {
                            // 一覧印刷のときは左右
                            pd.PrinterSettings.Duplex = Duplex.Horizontal;
                        }
                        else
                        {
                            // シール印刷のときは上
                            pd.PrinterSettings.Duplex = Duplex.Vertical;
                        }
                    }

                    // 部数
                    pd.PrinterSettings.Copies = short.Parse(this.busuuNumericUpDown.Value.ToString());
                    
                    // Each kind wires BeginPrint to the shared resume logic and PrintPage to its
                    // own layout, then dry-runs that layout to find where startpage begins.
                    if (this._printtype == PrintKindType.ALL)
                    {
                        // 印刷イベントにメソッドを追加する  このメソッド内に印刷するための処理を記述する
                        pd.BeginPrint += new PrintEventHandler(this.Pd_BeginPrint);
                        // ページを印刷する準備ができるたびに、印刷ドキュメントによって発生します。
                        pd.PrintPage += new PrintPageEventHandler(this.Pd_AllPrintPage);
                        // print用orientation
                        // Mono sends CUPS a landscape job with landscape=True as well, which turns
                        // page 2 on; there the paper is given turned, with Landscape left false.
                        if (Type.GetType("Mono.Runtime") == null)
                            pd.DefaultPageSettings.Landscape = true;
                        else
                            pd.DefaultPageSettings.PaperSize = new PaperSize(pd.DefaultPageSettings.PaperSize.PaperName, pd.DefaultPageSettings.PaperSize.Height, pd.DefaultPageSettings.PaperSize.Width);
                        // document名
                        pd.DocumentName = "顧客一覧印刷";


                        // 計算用pd
                        using (PrintDocument pd2 = new PrintDocument())
                        {
                            // 計算用に印刷設定をコピー
                            pd2.PrinterSettings.PrinterName = pd.PrinterSettings.PrinterName;
                            // pd2 takes pd's final page settings, so the dry run lays out the same
                            // paper size and orientation; its Bounds and PageSettings go into the
                            // event arguments below.
                            pd2.DefaultPageSettings.PaperSize = pd.DefaultPageSettings.PaperSize;
                            pd2.DefaultPageSettings.PaperSource = pd.DefaultPageSettings.PaperSource;
                            pd2.DefaultPageSettings.Color = pd.DefaultPageSettings.Color;
                            pd2.PrinterSettings.Duplex = pd.PrinterSettings.Duplex;
                            pd2.DefaultPageSettings.Landscape = pd.DefaultPageSettings.Landscape;

                            // The dry run draws into a Graphics created from label1, so its text
                            // is measured on the screen device rather than on the printer.
                            using (Graphics g = this.label1.CreateGraphics())
                            {
                                // These arguments are passed to the page handler on every dry-run
                                // call. The list layout reads PageBounds and PageSettings from
                                // them, while the label layouts use only Graphics and
                                // HasMorePages.
                                PrintPageEventArgs ppea = new PrintPageEventArgs(g, new System.Drawing.Rectangle(pd2.DefaultPageSettings.Margins.Left, pd2.DefaultPageSettings.Margins.Top, (pd2.DefaultPageSettings.Margins.Right - pd2.DefaultPageSettings.Margins.Left), (pd2.DefaultPageSettings.Margins.Bottom - pd2.DefaultPageSettings.Margins.Top)), pd2.DefaultPageSettings.Bounds, pd2.DefaultPageSettings);

                                // The progress dialog's worker is given the dry-run handler and
                                // these arguments; its bar runs from 0 to startpage.
                                using (ProgressForm pf = new ProgressForm())
                                {
                                    pf._ProgressBar.Maximum = startpage;
                                    pf._ProgressBar.Minimum = 0;

                                    pf._BackgroundWorker.DoWork += new DoWorkEventHandler(this._BackgroundWorker_DoWork_ALL);
                                    pf._Argument = ppea;

                                    System.Windows.Forms.DialogResult dr = pf.ShowDialog();
                                    // A Cancel or Abort result ends the click without showing the
                                    // preview.
                                    if (dr == System.Windows.Forms.DialogResult.Cancel || dr == System.Windows.Forms.DialogResult.Abort)
                                    {
                                        // キャンセルされたら終了
                                        return;
                                    }

                                    // 印刷対象数が0の時またはデータ数が直接登録が想定するページ数に満たないとき
                                    if (karipagecount == 0 || (endpage >= karipagecount && startpage > karipagecount) )
                                    {
                                        // Nothing is printed when the dry run found no page, or
                                        // when the data ran out before startpage. With startpage 3
                                        // and two pages of data, karipagecount is 2, which is not
                                        // above endpage and is below 3, so this message appears.
                                        MessageBox.Show("印刷するものがありません。");
                                        return;
                                    }
                                }
                            }
                        }

                    }
                    else if (this._printtype == PrintKindType.TAKU10)
                    {
                        // 印刷イベントにメソッドを追加する  このメソッド内に印刷するための処理を記述する
                        pd.BeginPrint += new PrintEventHandler(this.Pd_BeginPrint);
                        // ページを印刷する準備ができるたびに、印刷ドキュメントによって発生します。
                        pd.PrintPage += new PrintPageEventHandler(this.Pd_Taku10PrintPage);
                        // print用orientation
                        pd.DefaultPageSettings.Landscape = false;
                        // document名
                        pd.DocumentName = "タックシール10面印刷";


                        // 計算用pd
                        using (PrintDocument pd2 = new PrintDocument())
                        {
                            // 計算用に印刷設定をコピー
                            pd2.PrinterSettings.PrinterName = pd.PrinterSettings.PrinterName;
                            // Same settings copy as for the list, here in portrait.
                            pd2.DefaultPageSettings.PaperSize = pd.DefaultPageSettings.PaperSize;
                            pd2.DefaultPageSettings.PaperSource = pd.DefaultPageSettings.PaperSource;
                            pd2.DefaultPageSettings.Color = pd.DefaultPageSettings.Color;
                            pd2.PrinterSettings.Duplex = pd.PrinterSettings.Duplex;
                            pd2.DefaultPageSettings.Landscape = pd.DefaultPageSettings.Landscape;

                            using (Graphics g = this.label1.CreateGraphics())
                            {
                                PrintPageEventArgs ppea = new PrintPageEventArgs(g, new System.Drawing.Rectangle(pd2.DefaultPageSettings.Margins.Left, pd2.DefaultPageSettings.Margins.Top, (pd2.DefaultPageSettings.Margins.Right - pd2.DefaultPageSettings.Margins.Left), (pd2.DefaultPageSettings.Margins.Bottom - pd2.DefaultPageSettings.Margins.Top)), pd2.DefaultPageSettings.Bounds, pd2.DefaultPageSettings);

                                using (ProgressForm pf = new ProgressForm())
                                {
                                    pf._ProgressBar.Maximum = startpage;
                                    pf._ProgressBar.Minimum = 0;

                                    // The 10-label dry run uses Pd_Taku10PrintPage, the same
                                    // handler that was attached to pd above.
                                    pf._BackgroundWorker.DoWork += new DoWorkEventHandler(this._BackgroundWorker_DoWork_TAKU10);
                                    pf._Argument = ppea;

                                    System.Windows.Forms.DialogResult dr = pf.ShowDialog();
                                    if (dr == System.Windows.Forms.DialogResult.Cancel || dr == System.Windows.Forms.DialogResult.Abort)
                                    {
                                        // キャンセルされたら終了
                                        return;
                                    }

                                    // 印刷対象数が0の時またはデータ数が直接登録が想定するページ数に満たないとき
                                    if (karipagecount == 0 || (endpage >= karipagecount && startpage > karipagecount) )
                                    {
                                        // Same check for no data, or for data that ends before
                                        // startpage, as in the list branch.
                                        MessageBox.Show("印刷するものがありません。");
                                        return;
                                    }
                                }
                            }
                        }

                    }
                    else if (this._printtype == PrintKindType.TAKU12)
                    {
                        // 印刷イベントにメソッドを追加する  このメソッド内に印刷するための処理を記述する
                        pd.BeginPrint += new PrintEventHandler(this.Pd_BeginPrint);
                        // ページを印刷する準備ができるたびに、印刷ドキュメントによって発生します。
                        pd.PrintPage += new PrintPageEventHandler(this.Pd_Taku12PrintPage);
                        // print用orientation
                        pd.DefaultPageSettings.Landscape = false;
                        // document名
                        pd.DocumentName = "タックシール12面印刷";



                        // 計算用pd
                        using (PrintDocument pd2 = new PrintDocument())
                        {
                            // 計算用に印刷設定をコピー
                            pd2.PrinterSettings.PrinterName = pd.PrinterSettings.PrinterName;
                            // Same settings copy again, for the 12-label portrait sheet.
                            pd2.DefaultPageSettings.PaperSize = pd.DefaultPageSettings.PaperSize;
                            pd2.DefaultPageSettings.PaperSource = pd.DefaultPageSettings.PaperSource;
                            pd2.DefaultPageSettings.Color = pd.DefaultPageSettings.Color;
                            pd2.PrinterSettings.Duplex = pd.PrinterSettings.Duplex;
                            pd2.DefaultPageSettings.Landscape = pd.DefaultPageSettings.Landscape;

                            using (Graphics g = this.label1.CreateGraphics())
                            {
                                PrintPageEventArgs ppea = new PrintPageEventArgs(g, new System.Drawing.Rectangle(pd2.DefaultPageSettings.Margins.Left, pd2.DefaultPageSettings.Margins.Top, (pd2.DefaultPageSettings.Margins.Right - pd2.DefaultPageSettings.Margins.Left), (pd2.DefaultPageSettings.Margins.Bottom - pd2.DefaultPageSettings.Margins.Top)), pd2.DefaultPageSettings.Bounds, pd2.DefaultPageSettings);

                                using (ProgressForm pf = new ProgressForm())
                                {
                                    pf._ProgressBar.Maximum = startpage;
                                    pf._ProgressBar.Minimum = 0;

                                    // The 12-label dry run uses Pd_Taku12PrintPage, matching the
                                    // PrintPage handler attached above.
                                    pf._BackgroundWorker.DoWork += new DoWorkEventHandler(this._BackgroundWorker_DoWork_TAKU12);
                                    pf._Argument = ppea;

                                    System.Windows.Forms.DialogResult dr = pf.ShowDialog();
                                    if (dr == System.Windows.Forms.DialogResult.Cancel || dr == System.Windows.Forms.DialogResult.Abort)
                                    {
                                        // キャンセルされたら終了
                                        return;
                                    }

                                    // 印刷対象数が0の時またはデータ数が直接登録が想定するページ数に満たないとき
                                    if (karipagecount == 0 || (endpage >= karipagecount && startpage > karipagecount) )
                                    {
                                        MessageBox.Show("印刷するものがありません。");
                                        return;
                                    }
                                }
                            }
                        }

                    }

                    // 最大化表示する。
                    ppd.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                    // ウィンドウの位置を画面の中央にする
                    ppd.StartPosition = FormStartPosition.CenterParent;

                    // Mono's preview window has a print button (the toolbar's first) that does
                    // nothing; here it prints the document as the Windows button does.
                    foreach (Control c in ppd.Controls)
                    {
                        // Only ToolBar controls among the dialog's direct children get the extra
                        // click handler.
                        ToolBar bar = c as ToolBar;
                        if (bar != null)
                        {
                            // The handler captures pd, which stays undisposed until the using
                            // block ends after the preview dialog has closed.
                            bar.ButtonClick += (s, ev) =>
                            {
                                if (ev.Button == bar.Buttons[0])
                                {
                                    // With StandardPrintController the job goes to the printer
                                    // instead of the preview. Print raises BeginPrint again, and
                                    // because karipagecount is still set, printing restarts from
                                    // the dry-run page.
                                    pd.PrintController = new StandardPrintController();
                                    pd.Print();
                                }
                            };
                        }
                    }

                    // プレビュー表示
                    ppd.ShowDialog();
                    // The form closes once the preview is dismissed, whether or not anything was
                    // printed.
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                // Any exception raised during setup, the dry run or the preview is shown here, and
                // the form stays open.
                MessageBox.Show("印刷に失敗しました。\r\n" + ex.Message);
            }
            finally
            {
                // 印刷情報を初期化
                this.karipagecount = 0;
                this.karirowindex = 0;
                this.pagecount = 0;
                this.rowindex = 0;
            }
        }

        /// <summary>
        /// 印刷動作の開始
        /// 仮ページがある場合は、そのページと行から印刷を始める。
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">event param</param>
        private void Pd_BeginPrint(object sender, PrintEventArgs e)
        {
            // A preview is reached only after the click has checked that karipagecount is not 0,
            // so this branch is taken for every preview and for any print started from it.
            if (this.karipagecount > 0)
            {
                // 仮ページが存在する場合
                this.pagecount = this.karipagecount - 1;
                // pagecount is set one below the start page because each page call increments it
                // first. Example: startpage 3 gives pagecount 2 and the row that began page 3 in
                // the dry run, so the first page drawn is numbered 3.
                this.rowindex = this.karirowindex;
            }
            else
            {
                // Without a dry-run result, the document starts at page 1 and the first data row.
                this.pagecount = 0;
                this.rowindex = 0;
            }
        }

        #region TAKU12

        /// <summary>
        /// 印刷実行
        /// BackgroundWorkerのイベント
        /// 対象データになるまで印刷イベントを実行する
        /// 
        /// 5回ごとにプログレスバーを動かす。min=0、max=「開始ページ」
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">event param</param>
        private void _BackgroundWorker_DoWork_TAKU12(object sender, DoWorkEventArgs e)
        {
            // This runs on the worker thread, which is why the page handlers read the honorific
            // through Invoke.
            BackgroundWorker bw = sender as BackgroundWorker;
            PrintPageEventArgs printPageEventArgs = e.Argument as PrintPageEventArgs;
            int intCancel = 0;
            // The loop continues until pagecount reaches startpage; a handler that runs out of
            // data resets pagecount to 0, and the break below turns that into an exit.
            while (pagecount <= startpage - 1)
            {
                // Cancellation is checked before each page, so a cancelled dry run stops between
                // pages.
                if (bw.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                // Passing the string "CALC" as sender makes the handler record karipagecount and
                // karirowindex.
                Pd_Taku12PrintPage("CALC", printPageEventArgs);
                if (pagecount == 0)
                {
                    break;
                }
                // Progress is reported on iterations 0, 5, 10 and so on, with the iteration count
                // as the value.
                if (intCancel % 5 == 0)
                {
                    bw.ReportProgress(intCancel);
                }
                intCancel++;
            }
        }
        /// <summary>
        /// 印刷イベント
        /// 仕様書より「タックシール12面(2列×6段) 印刷用レイアウト」
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">event param</param>
        private void Pd_Taku12PrintPage(object sender, PrintPageEventArgs e)
        {

            // sender値を取得
            string cnvsender = sender as string;

            // calc判定
            bool calc = false;
            // Only the dry run passes a string; when printing or previewing, the PrintDocument
            // passes itself, so calc stays false.
            if (!string.IsNullOrEmpty(cnvsender))
            {
                if (cnvsender == "CALC")
                {
                    // calc
                    calc = true;
                }
            }


            // ページカウントアップ
            pagecount++;

            // GraphicsUnitをミリメートルに設定
            SetMillimeterPage(e.Graphics, sender);
            // HighQuality
            e.Graphics.TextRenderingHint = TextRenderingHint.AntiAlias;

            // 印字調整位置取得
            // 上位置（ｍｍ）
            float top可変移動量 = float.Parse(this.topNumericUpDown.Value.ToString());
            // 左位置（ｍｍ）
            float left可変移動量 = float.Parse(this.leftNumericUpDown.Value.ToString());

            // 左位置
            float left位置 = 22.0f + left可変移動量;
            // 上位置
            float top位置 = 24.0f + top可変移動量;

            // タイル間隔
            float maed =  4.0f;
            // middle is the gap between the two label columns, so the right column starts 86.4 + 3
            // = 89.4 mm to the right of the left one.
            float middle =  3.0f;
            
            // タイル大きさ
            SizeF sizeF86と40 = new SizeF(86.4f, 42.3f);
            
            // 文字エリア大きさ
            SizeF sizeF78と38 = new SizeF(78.0f, 38.0f);


            string keisyouStr = "";
            // The combo is read through Invoke because the dry run calls this handler on the
            // worker thread; on the UI thread, Invoke runs the delegate directly.
            this.Invoke(new MethodInvoker(() =>
            {
                keisyouStr = keisyouComboBox.Text;
            }));


            int i = 0;
            // Up to 12 labels per page, starting at rowindex; the last grid row is left out, as in
            // the click's empty check.
            for (int intRow = this.rowindex; intRow < this._parentdatagridview.RowCount - 1; intRow++)
            {

                // 12個で次のページ
                if (i == 12)
                {
                    // プリントページが必要か判定

                    if (this.endpage <= this.pagecount)
                    {
                        // A break is found only when a 13th row exists, so exactly 12 remaining
                        // rows end the document after the loop without a blank page. At endpage
                        // the document ends here and the cursor is reset, which also stops the
                        // dry-run loop.
                        e.HasMorePages = false;
                        if (calc)
                        {
                            this.karipagecount = this.pagecount;
                            // karirowindex receives the row this page started at, not the next
                            // one, so Pd_BeginPrint draws this page again when it resumes.
                            this.karirowindex = this.rowindex;
                        }
                        this.pagecount = 0;
                        this.rowindex = 0;
                    }
                    else
                    {
                        e.HasMorePages = true;
                        if (calc)
                        {
                            this.karipagecount = this.pagecount;
                            this.karirowindex = this.rowindex;
                        }
                        // The 13th row, not yet drawn, becomes the first row of the next page.
                        this.rowindex = intRow;
                    }
                    return;
                }

                // 名前取得
                string name = this._parentdatagridview["名前", intRow].Value == null ? "" : this._parentdatagridview["名前", intRow].Value.ToString();
                // Only a non-empty name gets the full-width space and honorific; with the empty
                // honorific the space is still added.
                if (name != "")
                {
                    name = name + "　" + keisyouStr;
                }
                // 郵便番号取得
                string postnumber = this._parentdatagridview["郵便番号", intRow].Value == null ? "" : this._parentdatagridview["郵便番号", intRow].Value.ToString();
                // 整形させたい場合
                postnumber = this.GetTouseizumiPostnumber(postnumber);
                // 住所取得
                string address = this._parentdatagridview["住所", intRow].Value == null ? "" : this._parentdatagridview["住所", intRow].Value.ToString();
                // 整形させたい場合
                address = this.GetTyoseizumiAddress(address);
                
                // 文字の大きさ
                SizeF sf;


                // 各行のy位置を決める
                // iが２で割り切れる場合は左列
                float y3整数部分 = float.Parse(Math.Truncate((double)(i / 2)).ToString());
                // Even label counts go to the left column and odd ones to the right. i / 2 is
                // integer division, so the fifth label (i = 4) sits in row 2, 2 × 42.3 = 84.6 mm
                // below top位置.
                if (i % 2 == 0)
                {
                    // 左列
                    // 郵便番号
                    e.Graphics.DrawString(postnumber, GetPrefferedFont(e.Graphics, postnumber, sizeF78と38.Width, maed, out sf), Brushes.Black, left位置, top位置 + (y3整数部分 * sizeF86と40.Height));
                    // 住所
                    e.Graphics.DrawString(address, GetPrefferedFont(e.Graphics, address, sizeF78と38.Width, sizeF78と38.Height - maed * 4.0f, out sf), Brushes.Black, left位置, top位置 + (y3整数部分 * sizeF86と40.Height + maed * 2.0f));

                    // The postal code sits at the label top and the address 8 mm down, fitted into
                    // 38 − 16 = 22 mm. The name is placed the address's measured height plus 12 mm
                    // below the label top.
                    float height = sf.Height;
                    // 名前
                    e.Graphics.DrawString(name, GetPrefferedFont(e.Graphics, name, sizeF78と38.Width, maed, out sf), Brushes.Black, left位置, top位置 + (y3整数部分 * sizeF86と40.Height + (height + maed * 3.0f)));

                }
                else
                {
                    // 右列
                    // 郵便番号
                    e.Graphics.DrawString(postnumber, GetPrefferedFont(e.Graphics, postnumber, sizeF78と38.Width, maed, out sf), Brushes.Black, left位置 + sizeF86と40.Width + middle, top位置 + (y3整数部分 * sizeF86と40.Height));
                    // 住所
                    e.Graphics.DrawString(address, GetPrefferedFont(e.Graphics, address, sizeF78と38.Width, sizeF78と38.Height - maed * 4.0f, out sf), Brushes.Black, left位置 + sizeF86と40.Width + middle, top位置 + (y3整数部分 * sizeF86と40.Height + maed * 2.0f));

                    // Same layout as the left column, shifted 89.4 mm to the right.
                    float height = sf.Height;
                    // 名前
                    e.Graphics.DrawString(name, GetPrefferedFont(e.Graphics, name, sizeF78と38.Width, maed, out sf), Brushes.Black, left位置 + sizeF86と40.Width + middle, top位置 + (y3整数部分 * sizeF86と40.Height + (height + maed * 3.0f)));
                }
                i++;
            }

            // 印刷時にデータがきれた場合ここにくるので、確実に印刷するようにする。
            e.HasMorePages = false;
            // Reached when the rows run out. The page ends the document, and in the dry run it is
            // recorded as the last page together with the row it started at.
            if (calc)
            {
                this.karipagecount = this.pagecount;
                this.karirowindex = this.rowindex;
            }
            // Resetting pagecount to 0 is the signal the dry-run loop breaks on.
            this.pagecount = 0;
            this.rowindex = 0;
        }
        #endregion

        #region TAKU10

        /// <summary>
        /// 印刷実行
        /// BackgroundWorkerのイベント
        /// 対象データになるまで印刷イベントを実行する
        /// 
        /// 5回ごとにプログレスバーを動かす。min=0、max=「開始ページ」
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">event param</param>
        private void _BackgroundWorker_DoWork_TAKU10(object sender, DoWorkEventArgs e)
        {
            // Same dry-run loop as for 12 labels, calling the 10-label handler instead.
            BackgroundWorker bw = sender as BackgroundWorker;
            PrintPageEventArgs printPageEventArgs = e.Argument as PrintPageEventArgs;
            int intCancel = 0;
            // Loop until startpage has been laid out, or until a page handler resets pagecount to
            // 0 at the end of the data.
            while (pagecount <= startpage - 1)
            {
                if (bw.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                Pd_Taku10PrintPage("CALC", printPageEventArgs);
                if (pagecount == 0)
                {
                    break;
                }
                if (intCancel % 5 == 0)
                {
                    bw.ReportProgress(intCancel);
                }
                intCancel++;
            }
        }

        /// <summary>
        /// 印刷イベント
        /// 
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">event param</param>
        private void Pd_Taku10PrintPage(object sender, PrintPageEventArgs e)
        {
            // sender値を取得
            string cnvsender = sender as string;

            // calc判定
            bool calc = false;
            // When printing, sender is the PrintDocument, so only the dry run sets calc and
            // records the resume point.
            if (!string.IsNullOrEmpty(cnvsender))
            {
                if (cnvsender == "CALC")
                {
                    // calc
                    calc = true;
                }
            }


            // ページカウントアップ
            pagecount++;

            // GraphicsUnitをミリメートルに設定
            SetMillimeterPage(e.Graphics, sender);
            // HighQuality
            e.Graphics.TextRenderingHint = TextRenderingHint.AntiAlias;

            // 印字調整位置取得
            // 上位置（ｍｍ）
            float topずらし = float.Parse(this.topNumericUpDown.Value.ToString());
            // 左位置（ｍｍ）
            float leftずらし = float.Parse(this.leftNumericUpDown.Value.ToString());

            // 左位置
            float left位置 = 22.0f + leftずらし;
            // 上位置
            float top位置 = 28.0f + topずらし;

            // タイル間隔
            float kankaku =  4.0f;
            
            // タイル大きさ
            SizeF sizeF86と40 = new SizeF(86.4f, 50.8f);
            
            // 文字エリア大きさ
            SizeF sizeF74と40 = new SizeF(74.0f, 40.0f);


            string keisyouStr = "";
            // Marshalled to the UI thread for the same reason as in the 12-label handler.
            this.Invoke(new MethodInvoker(() =>
            {
                keisyouStr = keisyouComboBox.Text;
            }));


            int i = 0;
            // Ten labels per page, in five rows of two.
            for (int intRow = this.rowindex; intRow < this._parentdatagridview.RowCount - 1; intRow++)
            {

                // 10個で次のページ
                if (i == 10)
                {
                    // プリントページが必要か判定

                    if (this.endpage <= this.pagecount)
                    {
                        // Same page-break rules as the 12-label handler: at endpage the document
                        // ends; otherwise the undrawn row intRow starts the next page.
                        e.HasMorePages = false;
                        if (calc)
                        {
                            this.karipagecount = this.pagecount;
                            this.karirowindex = this.rowindex;
                        }
                        this.pagecount = 0;
                        this.rowindex = 0;
                    }
                    else
                    {
                        e.HasMorePages = true;
                        if (calc)
                        {
                            this.karipagecount = this.pagecount;
                            this.karirowindex = this.rowindex;
                        }
                        this.rowindex = intRow;
                    }
                    return;
                }

                // 名前取得
                string name = this._parentdatagridview["名前", intRow].Value == null ? "" : this._parentdatagridview["名前", intRow].Value.ToString();
                if (name != "")
                {
                    name = name + "　" + keisyouStr;
                }
                // 郵便番号取得
                string postnumber = this._parentdatagridview["郵便番号", intRow].Value == null ? "" : this._parentdatagridview["郵便番号", intRow].Value.ToString();
                // 整形させたい場合
                postnumber = this.GetTouseizumiPostnumber(postnumber);
                // 住所取得
                string address = this._parentdatagridview["住所", intRow].Value == null ? "" : this._parentdatagridview["住所", intRow].Value.ToString();
                // 整形させたい場合
                address = this.GetTyoseizumiAddress(address);
                
                // 文字の大きさ
                SizeF sf;


                // 各行のy位置を決める
                // iが２で割り切れる場合は左列
                float y3整数部分 = float.Parse(Math.Truncate((double)(i / 2)).ToString());
                // Rows are 50.8 mm apart, so the seventh label (i = 6) is in row 3, 152.4 mm below
                // top位置. The right column has no gap and starts 86.4 mm to the right.
                if (i % 2 == 0)
                {
                    // 左列
                    // 郵便番号
                    e.Graphics.DrawString(postnumber, GetPrefferedFont(e.Graphics, postnumber, sizeF74と40.Width, kankaku, out sf), Brushes.Black, left位置, top位置 + (y3整数部分 * sizeF86と40.Height));
                    // 住所
                    e.Graphics.DrawString(address, GetPrefferedFont(e.Graphics, address, sizeF74と40.Width, sizeF74と40.Height - kankaku * 4.0f, out sf), Brushes.Black, left位置, top位置 + (y3整数部分 * sizeF86と40.Height + kankaku * 2.0f));

                    // The address is fitted into 40 − 16 = 24 mm, and the name is placed its
                    // measured height plus 12 mm below the label top.
                    float height = sf.Height;
                    // 名前
                    e.Graphics.DrawString(name, GetPrefferedFont(e.Graphics, name, sizeF74と40.Width, kankaku, out sf), Brushes.Black, left位置, top位置 + (y3整数部分 * sizeF86と40.Height + (height + kankaku * 3.0f)));

                }
                else
                {
                    // 右列
                    // 郵便番号
                    e.Graphics.DrawString(postnumber, GetPrefferedFont(e.Graphics, postnumber, sizeF74と40.Width, kankaku, out sf), Brushes.Black, left位置 + sizeF86と40.Width, top位置 + (y3整数部分 * sizeF86と40.Height));
                    // 住所
                    e.Graphics.DrawString(address, GetPrefferedFont(e.Graphics, address, sizeF74と40.Width, sizeF74と40.Height - kankaku * 4.0f, out sf), Brushes.Black, left位置 + sizeF86と40.Width, top位置 + (y3整数部分 * sizeF86と40.Height + kankaku * 2.0f));

                    float height = sf.Height;
                    // 名前
                    e.Graphics.DrawString(name, GetPrefferedFont(e.Graphics, name, sizeF74と40.Width, kankaku, out sf), Brushes.Black, left位置 + sizeF86と40.Width, top位置 + (y3整数部分 * sizeF86と40.Height + (height + kankaku * 3.0f)));
                }
                i++;
            }

            // 印刷時にデータがきれた場合ここにくるので、確実に印刷するようにする。
            e.HasMorePages = false;
            // Last page of the data; the dry run records it, and the reset below stops the loop.
            if (calc)
            {
                this.karipagecount = this.pagecount;
                this.karirowindex = this.rowindex;
            }
            this.pagecount = 0;
            this.rowindex = 0;
        }
        #endregion

        #region All

        /// <summary>
        /// 印刷実行
        /// BackgroundWorkerのイベント
        /// 対象データになるまで印刷イベントを実行する
        /// 
        /// 5回ごとにプログレスバーを動かす。min=0、max=「開始ページ」
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">event param</param>
        private void _BackgroundWorker_DoWork_ALL(object sender, DoWorkEventArgs e)
        {
            // Same dry-run loop, driving the list layout.
            BackgroundWorker bw = sender as BackgroundWorker;
            PrintPageEventArgs printPageEventArgs = e.Argument as System.Drawing.Printing.PrintPageEventArgs;
            int intCancel = 0;
            // Trace with startpage 3: page calls 1, 2 and 3 leave karipagecount at 3 and
            // karirowindex at the first row of page 3, then pagecount 3 exceeds 2 and the loop
            // ends. If the data ends on page 2, pagecount drops to 0 and the break fires with
            // karipagecount 2.
            while (pagecount <= startpage - 1)
            {
                if (bw.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                // The list handler takes its page border from the PageBounds in these arguments,
                // which come from pd2's settings.
                Pd_AllPrintPage("CALC", printPageEventArgs);
                if (pagecount == 0)
                {
                    break;
                }
                if (intCancel % 5 == 0)
                {
                    bw.ReportProgress(intCancel);
                }
                intCancel++;
            }
        }

        /// <summary>
        /// 印刷イベント
        /// 
        /// 1ページ目のヘッダー書き込み
        /// データなし			ページカウントリセット	印刷終了　処理終了
        /// データあり	ページカウントアップ			改ページの時は印字繰越
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">event param</param>
        private void Pd_AllPrintPage(object sender, PrintPageEventArgs e)
        {
            // sender値を取得
            string cnvsender = sender as string;
            // calc判定
            bool calc = false;
            // A string sender marks the dry run. When printing, sender is the PrintDocument, which
            // SetMillimeterPage also uses to tell printer from preview under Mono.
            if (!string.IsNullOrEmpty(cnvsender))
            {
                if (cnvsender == "CALC")
                {
                    // calc
                    calc = true;
                }
            }

            // ページカウントアップ
            pagecount++;

            // GraphicsUnitをミリメートルに設定
            SetMillimeterPage(e.Graphics, sender);
            // HighQuality
            e.Graphics.TextRenderingHint = TextRenderingHint.AntiAlias;

            // 印字調整位置取得
            // 上位置（ｍｍ）
            float topずらし = float.Parse(this.topNumericUpDown.Value.ToString()) + (e.PageSettings.HardMarginY / 100 * 25.4F);
            // 左位置（ｍｍ）
            float leftずらし = float.Parse(this.leftNumericUpDown.Value.ToString()) + (e.PageSettings.HardMarginX / 100 * 25.4F);

            // All positions are in millimetres. The offsets above add the hard margin, given in
            // hundredths of an inch, so a margin of 20 becomes 20 / 100 × 25.4 = 5.08 mm. tate is
            // the title's top, yoko the title's x, and line1 = 18 the header row's top.
            int tate = 8;
            int yoko = 120;
            int line1 = tate + 10;
            // heightma is the table's left edge, 10 mm in from the adjusted left offset.
            int heightma = 10;
            // heightに定数 is the height of the row being drawn; it is reset for each row and grows
            // for wrapped addresses, while heightうち stays the 5 mm base.
            int heightに定数 = 5;
            int heightうち = 5;

            // senさま is the 1 mm inset of text from its cell's corner.
            int senさま = 1;

            // Column widths are 26 for the number, 34 for the name, 36 for furigana, 26 for each
            // phone and 120 for the address. Starting at x = 10, the table ends at 278 mm, inside
            // the 297 mm width of landscape A4.
            Size size横26 = new Size(26, heightに定数);
            Size size横34 = new Size(34, heightに定数);
            Size size横36 = new Size(36, heightに定数);
            Size size横66 = new Size(66, heightに定数);

            Size size横120 = new Size(120, heightに定数);

            // Vertical offset of the next row below line1, starting just under the 5 mm header
            // row.
            int 現在行Hのうち = heightうち;

            int i = 0;
            string keisyouStr = "";
            // Read through Invoke, since the dry run calls this handler on the worker thread.
            this.Invoke(new MethodInvoker(() =>
            {
                keisyouStr = keisyouComboBox.Text;
            }));
            // The fonts use MillimeterFontUnit so that 3.4 and 6.0 are millimetres on both
            // runtimes; they and the pen are disposed when the page is done.
            using (Font fontNormal = new Font("ＭＳ ゴシック", 3.4f, FontStyle.Regular, MillimeterFontUnit))
            using (Font fontTitle = new Font("ＭＳ ゴシック", 6.0f, FontStyle.Regular, MillimeterFontUnit))
            using (Pen pen = new Pen(Color.Black, 0.1f))
            {

                // 新規ページの場合のみヘッダー印字する
                // タイトル印字
                e.Graphics.DrawString("顧客一覧", fontTitle, Brushes.Black, new PointF(leftずらし + yoko, topずらし + tate));

                // Date and page number are drawn on every page call. pagecount already holds this
                // page's number, so a print started at page 3 is labelled as page 3.
                System.DateTime nowDate = System.DateTime.Now;
                string date = string.Format("{0}", nowDate.ToShortDateString());
                e.Graphics.DrawString(date + "　　" + pagecount.ToString() + "ページ目", fontNormal, Brushes.Black, new PointF(leftずらし + heightma, topずらし + tate));

                // ヘッダー行

                // 顧客番号
                e.Graphics.DrawRectangle(pen, leftずらし + heightma, topずらし + line1, size横26.Width, size横26.Height);
                // Each header cell's text starts senさま in from the cell's corner, and each cell's
                // x is the sum of the widths to its left.
                e.Graphics.DrawString("顧客番号", fontNormal, Brushes.Black, new PointF(leftずらし + heightma + senさま, topずらし + line1 + senさま));

                // 名前
                e.Graphics.DrawRectangle(pen, leftずらし + heightma + size横26.Width, topずらし + line1, size横34.Width, size横34.Height);
                e.Graphics.DrawString("名前", fontNormal, Brushes.Black, new PointF(leftずらし + heightma + senさま + size横26.Width, topずらし + line1 + senさま));

                // ふりがな
                e.Graphics.DrawRectangle(pen, leftずらし + heightma + size横26.Width + size横34.Width, topずらし + line1, size横36.Width, size横36.Height);
                e.Graphics.DrawString("ふりがな", fontNormal, Brushes.Black, new PointF(leftずらし + heightma + senさま + size横26.Width + size横34.Width, topずらし + line1 + senさま));

                // 電話番号
                e.Graphics.DrawRectangle(pen, leftずらし + heightma + size横26.Width + size横34.Width + size横36.Width, topずらし + line1, size横26.Width, size横26.Height);
                e.Graphics.DrawString("電話番号", fontNormal, Brushes.Black, new PointF(leftずらし + heightma + senさま + size横26.Width + size横34.Width + size横36.Width, topずらし + line1 + senさま));

                // 電話番号2
                e.Graphics.DrawRectangle(pen, leftずらし + heightma + size横26.Width + size横34.Width + size横36.Width + size横26.Width, topずらし + line1, size横26.Width, size横26.Height);
                e.Graphics.DrawString("電話番号2", fontNormal, Brushes.Black, new PointF(leftずらし + heightma + senさま + size横26.Width + size横34.Width + size横36.Width + size横26.Width, topずらし + line1 + senさま));

                // 住所
                e.Graphics.DrawRectangle(pen, leftずらし + heightma + size横26.Width + size横34.Width + size横36.Width + (size横26.Width * 2), topずらし + line1, size横120.Width, size横120.Height);
                // The address header follows the first three columns and the two 26 mm phone
                // columns.
                e.Graphics.DrawString("住所", fontNormal, Brushes.Black, new PointF(leftずらし + heightma + senさま + size横26.Width + size横34.Width + size横36.Width + (size横26.Width * 2), topずらし + line1 + senさま));

                // 表部分

                for (int intRow = this.rowindex; intRow < this._parentdatagridview.RowCount - 1; intRow++)
                {
                    // Each cell is read by column name; a null value prints as an empty string.
                    string no = this._parentdatagridview["顧客番号", intRow].Value == null ? "" : this._parentdatagridview["顧客番号", intRow].Value.ToString();
                    string name = this._parentdatagridview["名前", intRow].Value == null ? "" : this._parentdatagridview["名前", intRow].Value.ToString();
                    if (name != "")
                    {
                        name = name + "　" + keisyouStr;
                    }
                    string furigana = this._parentdatagridview["ふりがな", intRow].Value == null ? "" : this._parentdatagridview["ふりがな", intRow].Value.ToString();
                    string tel = this._parentdatagridview["電話番号", intRow].Value == null ? "" : this._parentdatagridview["電話番号", intRow].Value.ToString();
                    string tel2 = this._parentdatagridview["電話番号2", intRow].Value == null ? "" : this._parentdatagridview["電話番号2", intRow].Value.ToString();
                    string address = this._parentdatagridview["住所", intRow].Value == null ? "" : this._parentdatagridview["住所", intRow].Value.ToString();

                    // Row sizes go back to the 5 mm base before the address length may enlarge
                    // them.
                    heightに定数 = heightうち;
                    size横26.Height = heightうち;
                    size横34.Height = heightうち;
                    size横36.Height = heightうち;
                    size横66.Height = heightうち;

                    size横120.Height = heightうち;

                    // An address over 50 characters gets a line break after character 49 and a 7
                    // mm row.
                    if (address.Length > 50)
                    {
                        address = address.Insert(49, "\r\n");
                        size横26.Height = heightうち + 2;
                        size横34.Height = heightうち + 2;
                        size横36.Height = heightうち + 2;
                        size横66.Height = heightうち + 2;

                        size横120.Height = heightうち + 2;

                        heightに定数 = heightうち + 2;
                    }
                    // This length includes the two characters of the first break, so a
                    // 100-character address becomes 102 characters, gets a second break at 100 and
                    // a 9 mm row.
                    if (address.Length > 101)
                    {
                        address = address.Insert(100, "\r\n");
                        size横26.Height = heightうち + 4;
                        size横34.Height = heightうち + 4;
                        size横36.Height = heightうち + 4;
                        size横66.Height = heightうち + 4;

                        size横120.Height = heightうち + 4;

                        heightに定数 = heightうち + 4;
                    }
                    SizeF sf;
                    // 顧客番号
                    e.Graphics.DrawRectangle(pen, leftずらし + heightma, topずらし + line1 + 現在行Hのうち, size横26.Width, size横26.Height);
                    // Number, name, furigana and address are shrunk to fit their cell less the
                    // inset; the phone columns use the fixed 3.4 mm font.
                    e.Graphics.DrawString(no, GetPrefferedFont(e.Graphics, no, size横26.Width - senさま, size横26.Height, out sf), Brushes.Black, new PointF(leftずらし + heightma + senさま, topずらし + line1 + senさま + 現在行Hのうち));
                    
                    // 名前
                    e.Graphics.DrawRectangle(pen, leftずらし + heightma + size横26.Width, topずらし + line1 + 現在行Hのうち, size横34.Width, size横34.Height);
                    e.Graphics.DrawString(name, GetPrefferedFont(e.Graphics, name, size横34.Width - senさま, size横34.Height, out sf), Brushes.Black, new PointF(leftずらし + heightma + senさま + size横26.Width, topずらし + line1 + senさま + 現在行Hのうち));
                    
                    // ふりがな
                    e.Graphics.DrawRectangle(pen, leftずらし + heightma + size横26.Width + size横34.Width, topずらし + line1 + 現在行Hのうち, size横36.Width, size横36.Height);
                    e.Graphics.DrawString(furigana, GetPrefferedFont(e.Graphics, furigana, size横36.Width - senさま, size横36.Height, out sf), Brushes.Black, new PointF(leftずらし + heightma + senさま + size横26.Width + size横34.Width, topずらし + line1 + senさま + 現在行Hのうち));

                    // 電話番号
                    e.Graphics.DrawRectangle(pen, leftずらし + heightma + size横26.Width + size横34.Width + size横36.Width, topずらし + line1 + 現在行Hのうち, size横26.Width, size横26.Height);
                    e.Graphics.DrawString(tel, fontNormal, Brushes.Black, new PointF(leftずらし + heightma + senさま + size横26.Width + size横34.Width + size横36.Width, topずらし + line1 + senさま + 現在行Hのうち));

                    // 電話番号2
                    e.Graphics.DrawRectangle(pen, leftずらし + heightma + size横26.Width + size横34.Width + size横36.Width + size横26.Width, topずらし + line1 + 現在行Hのうち, size横26.Width, size横26.Height);
                    e.Graphics.DrawString(tel2, fontNormal, Brushes.Black, new PointF(leftずらし + heightma + senさま + size横26.Width + size横34.Width + size横36.Width + size横26.Width, topずらし + line1 + senさま + 現在行Hのうち));

                    // 住所
                    e.Graphics.DrawRectangle(pen, leftずらし + heightma + size横26.Width + size横34.Width + size横36.Width + (size横26.Width * 2), topずらし + line1 + 現在行Hのうち, size横120.Width, size横120.Height);
                    // The address is fitted into a 119 mm box of the row's height, so the inserted
                    // breaks are kept and the text shrinks to fit.
                    e.Graphics.DrawString(address, GetPrefferedFont(e.Graphics, address, size横120.Width - senさま, size横120.Height, out sf), Brushes.Black, new PointF(leftずらし + heightma + senさま + size横26.Width + size横34.Width + size横36.Width + (size横26.Width * 2), topずらし + line1 + senさま + 現在行Hのうち));

                    i++;
                    // The next row starts below this one, moved down by this row's height.
                    現在行Hのうち += heightに定数;
                    
                    // ページ内に収まらなくなったとき改ページする
                    double boader;
                    // PageBounds is in hundredths of an inch, and this expression is computed in
                    // int before the × 25.4. For a landscape A4 height of 827, (827 − 24 − 8) /
                    // 100 = 7, which gives 177.8 mm. Under Mono the dry run's PageBounds leaves out
                    // the margins, so the height is taken from the paper, which is turned there.
                    boader = (((Type.GetType("Mono.Runtime") == null ? e.PageBounds.Height : e.PageSettings.PaperSize.Height) - 24 - tate) / 100 * 25.4);
                    // The page breaks when another row of this row's height would pass the border.
                    // With topずらし 0 and the 177.8 mm border, a page ends once the next row's
                    // offset plus its height passes 169.8 mm.
                    if (boader - topずらし < 現在行Hのうち + heightに定数 + tate + topずらし)
                    {
                        if (endpage <= this.pagecount)
                        {
                            e.HasMorePages = false;
                            if (calc)
                            {
                                this.karipagecount = this.pagecount;
                                // The row recorded for the dry run is the one this page began
                                // with.
                                this.karirowindex = this.rowindex;
                            }
                            this.pagecount = 0;
                            this.rowindex = 0;
                        }
                        else
                        {
                            e.HasMorePages = true;
                            if (calc)
                            {
                                this.karipagecount = this.pagecount;
                                this.karirowindex = this.rowindex;
                            }
                            // Unlike the label layouts, the row just drawn stays on this page, so
                            // the next page starts at intRow + 1.
                            this.rowindex = intRow + 1;
                        }
                        return;
                    }
                }

                // 印刷時にデータがきれた場合ここにくるので、確実に印刷するようにする。
                e.HasMorePages = false;
                // The rows have run out; the dry run records this last page, and resetting
                // pagecount to 0 stops its loop.
                if (calc)
                {
                    this.karipagecount = this.pagecount;
                    this.karirowindex = this.rowindex;
                }
                this.pagecount = 0;
                this.rowindex = 0;
            }
        }
        #endregion

        /// <summary>
        /// 郵便番号を整形された郵便番号に変える
        /// </summary>
        /// <param name="postnumber">郵便番号</param>
        private string GetTouseizumiPostnumber(string postnumber)
        {
            // Empty input is returned unchanged, so a missing code prints without the 〒 mark.
            if (string.IsNullOrEmpty(postnumber))
            {
                return postnumber;
            }
            // With more than three characters, the first three are split off with a hyphen, so
            // "1234567" gives "〒123-4567"; a shorter code such as "12" only gets the mark, as
            // "〒12".
            if (postnumber.Length > 3)
            {
                return "〒" + String.Format("{0}-{1}", postnumber.Substring(0, 3), postnumber.Substring(3));
            }
            return "〒" + postnumber;
        }

        /// <summary>
        /// 行の文字数が指定より大きかった場合に整形する
        /// </summary>
        /// <param name="address">住所</param>
        private string GetTyoseizumiAddress(string address)
        {
            // Breaks are inserted into the builder while the length tests use the original
            // address, so each later insertion point is advanced by the breaks already added.
            StringBuilder sb = new StringBuilder();

            sb.Append(address);
            
            // 文字数により違う
            if (address.Length < 100)
            {
                if (address.Length > 20)
                {
                    sb.Insert(19, "\r\n");
                }
                if (address.Length > 40)
                {
                    sb.Insert(40, "\r\n");
                }
                if (address.Length > 60)
                {
                    sb.Insert(61, "\r\n");
                }
                if (address.Length > 80)
                {
                    sb.Insert(82, "\r\n");
                }
            }
            else
            {
                // At 100 characters or more, positions 29, 60, 91 and 122 are original positions
                // 29, 58, 87 and 116, giving 29-character lines; the first three tests always pass
                // here.
                if (address.Length > 30)
                {
                    sb.Insert(29, "\r\n");
                }
                if (address.Length > 60)
                {
                    sb.Insert(60, "\r\n");
                }
                if (address.Length > 90)
                {
                    sb.Insert(91, "\r\n");
                }
                if (address.Length > 120)
                {
                    sb.Insert(122, "\r\n");
                }
            }

                // Only the text is wrapped here; the label layouts then shrink the font until the
                // whole block fits its area.
                return sb.ToString();
        }

        /// <summary>
        /// The unit of the fonts that SetMillimeterPage makes millimetres.
        /// </summary>
        private static readonly GraphicsUnit MillimeterFontUnit = Type.GetType("Mono.Runtime") == null ? GraphicsUnit.Millimeter : GraphicsUnit.World;

        /// <summary>
        /// Makes a unit of the page, and of a font in MillimeterFontUnit, one millimetre.
        /// Mono's libgdiplus does not apply the page unit to text, which it places in the
        /// device's own units (a printer's points, a screen's or preview's pixels), so under Mono
        /// the page takes the device's unit, a scale transform makes it a millimetre, and the
        /// fonts are sized in world units, which the transform scales as it does the lines.
        /// </summary>
        private static void SetMillimeterPage(Graphics g, object sender)
        {
            // On .NET, one page unit and one font unit of MillimeterFontUnit are both a
            // millimetre, so nothing more is needed.
            g.PageUnit = GraphicsUnit.Millimeter;
            if (Type.GetType("Mono.Runtime") == null)
                return;
            // sender is a PrintDocument only while printing or previewing; the dry run's string
            // sender falls into the screen branch.
            PrintDocument document = sender as PrintDocument;
            // IsPreview tells the preview's controller apart from one that sends output to the
            // printer.
            bool printer = document != null && !document.PrintController.IsPreview;
            g.PageUnit = printer ? GraphicsUnit.Point : GraphicsUnit.Pixel;
            // Resetting first keeps transforms from earlier calls on the same Graphics from
            // building up, since the dry run reuses one Graphics for every page.
            g.ResetTransform();
            // Example: a printer at 72 points per inch gives 72 / 25.4 ≈ 2.83 points per
            // millimetre, and a 96-dpi preview gives 96 / 25.4 ≈ 3.78 pixels per millimetre.
            g.ScaleTransform((printer ? 72 : g.DpiX) / 25.4f, (printer ? 72 : g.DpiY) / 25.4f);
        }

        /// <summary>
        /// 文字の大きさを指定したエリア内に納まるようにして返す
        /// </summary>
        /// <param name="g">描画位置</param>
        /// <param name="text">対象文字</param>
        /// <param name="height">高さ</param>
        /// <param name="width">幅</param>
        /// <param name="sizef">結果sizef</param>
        /// <returns>文字の大きさ</returns>
        private Font GetPrefferedFont(Graphics g, string text, float width, float height, out SizeF sizef)

        {
            // The first font only keeps f assigned; the loop disposes it straight away and creates
            // the 3.4 mm size again.
            Font f = new Font("ＭＳ ゴシック", 3.4f, FontStyle.Regular, MillimeterFontUnit);
            sizef = new SizeF();

            // Sizes step down by 0.1 from 3.4 toward 0.1. The first size whose measured text fits
            // both width and height is returned, with sizef holding that measured size.
            for (float fontSize = 3.4f; fontSize >= 0.1; fontSize -= 0.1f)
            {
                f.Dispose();
                f = new Font("ＭＳ ゴシック", fontSize, FontStyle.Regular, MillimeterFontUnit);
                sizef = g.MeasureString(text, f);

                if(width >= sizef.Width && height >= sizef.Height) return f;
                
             }

             // If no size fits, the smallest size tried is returned with sizef measured for it;
             // each call returns a new Font that the caller owns.
             return f;
        }
 
        
        /// <summary>
        /// バッテンボタンクリック時、フォーム閉じる
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="e">イベントパラメータ</param>
        private void button2_Click(object sender, EventArgs e)
        {
            // button2 is also the form's CancelButton and has DialogResult Cancel, so Escape
            // closes the form in the same way.
            this.Close();
        }

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を、破棄しない場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // components is never assigned in this class, so this check guards a null container.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. button1 has no DialogResult, so a refused input leaves the form open;
        /// its click handler closes the form after the preview.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PrintForm));
            this.printerComboBox = new ComboBox();
            this.label1 = new Label();
            this.label2 = new Label();
            this.button1 = new Button();
            this.papersizeTextBox = new TextBox();
            this.hedderlabel = new Label();
            this.label3 = new Label();
            this.topNumericUpDown = new NumericUpDown();
            this.label4 = new Label();
            this.leftNumericUpDown = new NumericUpDown();
            this.duplexCheckBox = new CheckBox();
            this.label5 = new Label();
            this.label7 = new Label();
            this.busuuNumericUpDown = new NumericUpDown();
            this.label6 = new Label();
            this.label8 = new Label();
            this.papersourceComboBox = new ComboBox();
            this.label9 = new Label();
            this.groupBox1 = new GroupBox();
            this.endTextBox = new TextBox();
            this.startTextBox = new TextBox();
            this.siteiRadioButton = new RadioButton();
            this.allRadioButton = new RadioButton();
            this.label10 = new Label();
            this.button2 = new Button();
            this.label11 = new Label();
            this.label12 = new Label();
            this.keisyouComboBox = new ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.topNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.leftNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.busuuNumericUpDown)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            this.printerComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.printerComboBox.FormattingEnabled = true;
            this.printerComboBox.Location = new System.Drawing.Point(82, 82);
            this.printerComboBox.Name = "printerComboBox";
            this.printerComboBox.Size = new System.Drawing.Size(265, 20);
            this.printerComboBox.TabIndex = 0;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(38, 85);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "プリンタ";
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(47, 114);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "用紙";
            this.button1.DialogResult = DialogResult.None;
            this.button1.Location = new System.Drawing.Point(222, 391);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(108, 23);
            this.button1.TabIndex = 12;
            this.button1.Text = "印刷プレビュー(&P)...";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += this.button1_Click;
            this.papersizeTextBox.BackColor = SystemColors.Window;
            this.papersizeTextBox.Enabled = false;
            this.papersizeTextBox.Location = new System.Drawing.Point(82, 111);
            this.papersizeTextBox.Name = "papersizeTextBox";
            this.papersizeTextBox.ReadOnly = true;
            this.papersizeTextBox.Size = new System.Drawing.Size(265, 19);
            this.papersizeTextBox.TabIndex = 1;
            this.hedderlabel.AutoSize = true;
            this.hedderlabel.Location = new System.Drawing.Point(15, 36);
            this.hedderlabel.Name = "hedderlabel";
            this.hedderlabel.Size = new System.Drawing.Size(35, 12);
            this.hedderlabel.TabIndex = 5;
            this.hedderlabel.Text = "label3";
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 181);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(67, 12);
            this.label3.TabIndex = 6;
            this.label3.Text = "調整上(mm)";
            this.topNumericUpDown.Location = new System.Drawing.Point(81, 176);
            this.topNumericUpDown.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.topNumericUpDown.Name = "topNumericUpDown";
            this.topNumericUpDown.Size = new System.Drawing.Size(51, 19);
            this.topNumericUpDown.TabIndex = 3;
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 206);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(67, 12);
            this.label4.TabIndex = 6;
            this.label4.Text = "調整左(mm)";
            this.leftNumericUpDown.Location = new System.Drawing.Point(81, 201);
            this.leftNumericUpDown.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.leftNumericUpDown.Name = "leftNumericUpDown";
            this.leftNumericUpDown.Size = new System.Drawing.Size(51, 19);
            this.leftNumericUpDown.TabIndex = 4;
            this.duplexCheckBox.AutoSize = true;
            this.duplexCheckBox.Location = new System.Drawing.Point(81, 235);
            this.duplexCheckBox.Name = "duplexCheckBox";
            this.duplexCheckBox.Size = new System.Drawing.Size(15, 14);
            this.duplexCheckBox.TabIndex = 5;
            this.duplexCheckBox.UseVisualStyleBackColor = true;
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(22, 235);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 6;
            this.label5.Text = "両面印刷";
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(23, 260);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(53, 12);
            this.label7.TabIndex = 6;
            this.label7.Text = "印刷部数";
            this.busuuNumericUpDown.Location = new System.Drawing.Point(81, 258);
            this.busuuNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.busuuNumericUpDown.Name = "busuuNumericUpDown";
            this.busuuNumericUpDown.Size = new System.Drawing.Size(51, 19);
            this.busuuNumericUpDown.TabIndex = 6;
            this.busuuNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(138, 181);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(86, 12);
            this.label6.TabIndex = 6;
            this.label6.Text = "開始位置を増減";
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(138, 206);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(86, 12);
            this.label8.TabIndex = 6;
            this.label8.Text = "開始位置を増減";
            this.papersourceComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.papersourceComboBox.FormattingEnabled = true;
            this.papersourceComboBox.Location = new System.Drawing.Point(82, 136);
            this.papersourceComboBox.Name = "papersourceComboBox";
            this.papersourceComboBox.Size = new System.Drawing.Size(265, 20);
            this.papersourceComboBox.TabIndex = 2;
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(23, 139);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(53, 12);
            this.label9.TabIndex = 2;
            this.label9.Text = "給紙方法";
            this.groupBox1.Controls.Add(this.endTextBox);
            this.groupBox1.Controls.Add(this.startTextBox);
            this.groupBox1.Controls.Add(this.siteiRadioButton);
            this.groupBox1.Controls.Add(this.allRadioButton);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Location = new System.Drawing.Point(10, 287);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(306, 66);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "印刷範囲";
            this.endTextBox.Location = new System.Drawing.Point(192, 40);
            this.endTextBox.Name = "endTextBox";
            this.endTextBox.ReadOnly = true;
            this.endTextBox.Size = new System.Drawing.Size(46, 19);
            this.endTextBox.TabIndex = 11;
            this.startTextBox.Location = new System.Drawing.Point(117, 40);
            this.startTextBox.Name = "startTextBox";
            this.startTextBox.ReadOnly = true;
            this.startTextBox.Size = new System.Drawing.Size(46, 19);
            this.startTextBox.TabIndex = 10;
            this.siteiRadioButton.AutoSize = true;
            this.siteiRadioButton.Location = new System.Drawing.Point(15, 41);
            this.siteiRadioButton.Name = "siteiRadioButton";
            this.siteiRadioButton.Size = new System.Drawing.Size(77, 16);
            this.siteiRadioButton.TabIndex = 9;
            this.siteiRadioButton.Text = "ページ指定";
            this.siteiRadioButton.UseVisualStyleBackColor = true;
            this.allRadioButton.AutoSize = true;
            this.allRadioButton.Checked = true;
            this.allRadioButton.Location = new System.Drawing.Point(15, 19);
            this.allRadioButton.Name = "allRadioButton";
            this.allRadioButton.Size = new System.Drawing.Size(52, 16);
            this.allRadioButton.TabIndex = 8;
            this.allRadioButton.TabStop = true;
            this.allRadioButton.Text = "すべて";
            this.allRadioButton.UseVisualStyleBackColor = true;
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(169, 43);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(17, 12);
            this.label10.TabIndex = 6;
            this.label10.Text = "～";
            this.button2.DialogResult = DialogResult.Cancel;
            this.button2.Location = new System.Drawing.Point(336, 391);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 13;
            this.button2.Text = "キャンセル";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += this.button2_Click;
            this.label11.AutoSize = true;
            this.label11.ForeColor = Color.Red;
            this.label11.Location = new System.Drawing.Point(15, 9);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(288, 12);
            this.label11.TabIndex = 14;
            this.label11.Text = "現在表示中の顧客データを以下の印刷方法で印刷します。";
            this.label12.AutoSize = true;
            this.label12.Location = new Point(46, 362);
            this.label12.Name = "label12";
            this.label12.Size = new Size(29, 12);
            this.label12.TabIndex = 15;
            this.label12.Text = "敬称";
            this.keisyouComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.keisyouComboBox.FormattingEnabled = true;
            this.keisyouComboBox.Items.AddRange(new object[] {
            "様",
            "御中",
            ""});
            this.keisyouComboBox.Location = new Point(81, 359);
            this.keisyouComboBox.Name = "keisyouComboBox";
            this.keisyouComboBox.Size = new Size(92, 20);
            this.keisyouComboBox.TabIndex = 16;
            this.AcceptButton = this.button1;
            this.AutoScaleDimensions = new SizeF(6.0f, 12.0f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Window;
            this.CancelButton = this.button2;
            this.ClientSize = new System.Drawing.Size(423, 426);
            this.Controls.Add(this.keisyouComboBox);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.papersourceComboBox);
            this.Controls.Add(this.duplexCheckBox);
            this.Controls.Add(this.busuuNumericUpDown);
            this.Controls.Add(this.leftNumericUpDown);
            this.Controls.Add(this.topNumericUpDown);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.hedderlabel);
            this.Controls.Add(this.papersizeTextBox);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.printerComboBox);
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.Name = "PrintForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "印刷";
            ((System.ComponentModel.ISupportInitialize)(this.topNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.leftNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.busuuNumericUpDown)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
