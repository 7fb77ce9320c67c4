/*
 * Lets the user choose which customer fields to import from a CSV file and which 1-based column
 * holds each one, then appends the parsed rows to the main form's grid and its backing dictionary.
 * SetData must run first: it stores the main form and settings and wires each field checkbox so
 * that unchecking it disables the matching column selector. The import button opens a file dialog,
 * whose FileOk handler rejects a path that does not exist. It then reads the file as quoted CSV in
 * code page 932 (Shift_JIS) and turns each selected column into a LineDataClass field. Status and
 * latest-handler values are matched against master tables loaded from the settings' table folder,
 * and unmatched values are blanked.
 */
using Microsoft.VisualBasic.FileIO;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

namespace CustomerManager
{
    public partial class ImportOfMainForm : Form
    {
        /// <summary>
        /// Main form whose grid, key counter and status label the import writes to. It is null
        /// until SetData runs, so the import button depends on SetData having been called.
        /// </summary>
        private mainForm _mainform;
        /// <summary>
        /// Settings object; only its TableFolderPath is read here, to locate the two master table
        /// files.
        /// </summary>
        private Ini _ini;
        public ImportOfMainForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must be called before the form is used. The checkbox handlers are attached here rather
        /// than in InitializeComponent, so before this call toggling a checkbox leaves its column
        /// selector enabled. Each handler only copies Checked to Enabled, so a second call would
        /// add duplicate handlers with the same effect.
        /// </summary>
        public void SetData(mainForm mainF,Ini ini)
        {
            _mainform = mainF;
            _ini = ini;
            this.kokyakuCheckBox.CheckedChanged += new System.EventHandler(this.KokyakuCheckBox_CheckedChanged);
            this.nameCheckBox.CheckedChanged += new System.EventHandler(this.NameCheckBox_CheckedChanged);
            this.furiganaCheckBox.CheckedChanged += new System.EventHandler(this.FuriganaCheckBox_CheckedChanged);
            this.telCheckBox.CheckedChanged += new System.EventHandler(this.TelCheckBox_CheckedChanged);
            this.tel2CheckBox.CheckedChanged += new System.EventHandler(this.Tel2CheckBox_CheckedChanged);
            this.sutatusCheckBox.CheckedChanged += new System.EventHandler(this.SutatusCheckBox_CheckedChanged);
            this.sexCheckBox.CheckedChanged += new System.EventHandler(this.SexCheckBox_CheckedChanged);
            this.postnumberCheckBox.CheckedChanged += new System.EventHandler(this.PostnumberCheckBox_CheckedChanged);
            this.addressCheckBox.CheckedChanged += new System.EventHandler(this.AddressCheckBox_CheckedChanged);
            this.birthdayCheckBox.CheckedChanged += new System.EventHandler(this.BirthdayCheckBox_CheckedChanged);
            this.mailCheckBox.CheckedChanged += new System.EventHandler(this.MailCheckBox_CheckedChanged);
            this.memoCheckBox.CheckedChanged += new System.EventHandler(this.MemoCheckBox_CheckedChanged);
            this.kanrenCheckBox.CheckedChanged += new System.EventHandler(this.KanrenCheckBox_CheckedChanged);
            this.newtaiousyaCheckBox.CheckedChanged += new System.EventHandler(this.NewtaiousyaCheckBox_CheckedChanged);
            this.newdateCheckBox.CheckedChanged += new System.EventHandler(this.NewdateCheckBox_CheckedChanged);
            this.kaisuuCheckBox.CheckedChanged += new System.EventHandler(this.KaisuuCheckBox_CheckedChanged);
            this.newsubjectCheckBox.CheckedChanged += new System.EventHandler(this.NewsubjectCheckBox_CheckedChanged);
            this.newtaiounumberCheckBox.CheckedChanged += new System.EventHandler(this.NewtaiounumberCheckBox_CheckedChanged);
        }

        #region イベント
        /// <summary>
        /// Each handler below mirrors one field checkbox onto its column selector. Every pair
        /// starts checked and enabled from the designer, so the two stay in step after any toggle.
        /// </summary>
        private void NewtaiounumberCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.newtaiounumberNumericUpDown.Enabled = this.newtaiounumberCheckBox.Checked;
        }

        private void NewsubjectCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.newsubjectNumericUpDown.Enabled = this.newsubjectCheckBox.Checked;
        }

        private void KaisuuCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.kaisuuNumericUpDown.Enabled = this.kaisuuCheckBox.Checked;
        }

        private void NewdateCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.newdateNumericUpDown.Enabled = this.newdateCheckBox.Checked;
        }

        private void NewtaiousyaCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.newtaiousyaNumericUpDown.Enabled = this.newtaiousyaCheckBox.Checked;
        }

        private void KanrenCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.kanrenNumericUpDown.Enabled = this.kanrenCheckBox.Checked;
        }

        private void MemoCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.memoNumericUpDown.Enabled = this.memoCheckBox.Checked;
        }

        private void MailCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.mailNumericUpDown.Enabled = this.mailCheckBox.Checked;
        }

        private void BirthdayCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.birthdayNumericUpDown.Enabled = this.birthdayCheckBox.Checked;
        }

        private void AddressCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.addressNumericUpDown.Enabled = this.addressCheckBox.Checked;
        }

        private void PostnumberCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.postnumberNumericUpDown.Enabled = this.postnumberCheckBox.Checked;
        }

        private void SexCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.sexNumericUpDown.Enabled = this.sexCheckBox.Checked;
        }

        private void SutatusCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.sutatusNumericUpDown.Enabled = this.sutatusCheckBox.Checked;
        }

        private void Tel2CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.tel2NumericUpDown.Enabled = this.tel2CheckBox.Checked;
        }

        private void TelCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.telNumericUpDown.Enabled = this.telCheckBox.Checked;
        }

        private void FuriganaCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.furiganaNumericUpDown.Enabled = this.furiganaCheckBox.Checked;
        }

        private void NameCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.nameNumericUpDown.Enabled = this.nameCheckBox.Checked;
        }

        private void KokyakuCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.kokyakuNumericUpDown.Enabled = this.kokyakuCheckBox.Checked;
        }

        private void button1_Click(object sender, EventArgs e)
        {

            // Any exception in the dialog, parsing or row building lands in the catch below. The
            // message is shown and this form stays open, while rows added before the failure
            // remain in the grid and the dictionary.
            try
            {
                using (OpenFileDialog sfd = new OpenFileDialog())
                {

                    // Defaults to import.csv on the desktop and lists only .csv files.
                    // RestoreDirectory puts the process's current directory back after the dialog
                    // closes.
                    sfd.FileName = "import.csv";
                    sfd.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory);
                    sfd.Filter = "CSVファイル(*.csv)|*.csv";
                    sfd.FilterIndex = 1;
                    sfd.Title = "取り込みたいファイルを選択してください";
                    sfd.RestoreDirectory = true;
                    // Keeps the dialog open when the chosen path does not exist; see Sfd_FileOk.
                    sfd.FileOk += new System.ComponentModel.CancelEventHandler(Sfd_FileOk);
                    if (sfd.ShowDialog() == DialogResult.OK)
                    {
                        // The grid's Tag holds the dictionary of row data keyed by the KeyIndex
                        // string. Each imported row is added to both the dictionary and the grid
                        // so the two stay matched.
                        Dictionary<string, LineDataClass> dirDatGridview = this._mainform.MainFormDataGridView.Tag as Dictionary<string, LineDataClass>;

                        // Code page 932 is Shift_JIS. Quoted fields may contain commas and line
                        // breaks, and surrounding whitespace is trimmed from each field.
                        using (TextFieldParser parser = new TextFieldParser(sfd.FileName, Encoding.GetEncoding(932)))
                        {
                            parser.TextFieldType = FieldType.Delimited;
                            parser.Delimiters = new string[] { "," };
                            parser.HasFieldsEnclosedInQuotes = true;
                            parser.TrimWhiteSpace = true;


                            // Each column setting becomes a 1-based index, or -1 when its checkbox
                            // is unchecked. The designer sets Minimum to 1 and leaves
                            // DecimalPlaces at 0, so Value.ToString() yields a whole number such
                            // as "13" and a selected index is never below 1. The loop treats any
                            // value above 0 as a selected column.
                            int kokyaku = -1;
                            if (this.kokyakuCheckBox.Checked)
                            {
                                decimal dt = this.kokyakuNumericUpDown.Value;
                                kokyaku = int.Parse(dt.ToString());
                            }
                            int namecnt = -1;
                            if (this.nameCheckBox.Checked)
                            {
                                decimal dt = this.nameNumericUpDown.Value;
                                namecnt = int.Parse(dt.ToString());
                            }
                            int fcnt = -1;
                            if (this.furiganaCheckBox.Checked)
                            {
                                decimal dt = this.furiganaNumericUpDown.Value;
                                fcnt = int.Parse(dt.ToString());
                            }
                            int tel = -1;
                            if (this.telCheckBox.Checked)
                            {
                                decimal dt = this.telNumericUpDown.Value;
                                tel = int.Parse(dt.ToString());
                            }
                            int tel2 = -1;
                            if (this.tel2CheckBox.Checked)
                            {
                                decimal dt = this.tel2NumericUpDown.Value;
                                tel2 = int.Parse(dt.ToString());
                            }
                            int sutatusNumber = -1;
                            if (this.sutatusCheckBox.Checked)
                            {
                                decimal dt = this.sutatusNumericUpDown.Value;
                                sutatusNumber = int.Parse(dt.ToString());
                            }
                            int sex = -1;
                            if (this.sexCheckBox.Checked)
                            {
                                decimal dt = this.sexNumericUpDown.Value;
                                sex = int.Parse(dt.ToString());
                            }
                            int postNumber = -1;
                            if (this.postnumberCheckBox.Checked)
                            {
                                decimal dt = this.postnumberNumericUpDown.Value;
                                postNumber = int.Parse(dt.ToString());
                            }
                            int addressNumber = -1;
                            if (this.addressCheckBox.Checked)
                            {
                                decimal dt = this.addressNumericUpDown.Value;
                                addressNumber = int.Parse(dt.ToString());
                            }
                            int birthdayNumber = -1;
                            if (this.birthdayCheckBox.Checked)
                            {
                                decimal dt = this.birthdayNumericUpDown.Value;
                                birthdayNumber = int.Parse(dt.ToString());
                            }
                            int mailNumber = -1;
                            if (this.mailCheckBox.Checked)
                            {
                                decimal dt = this.mailNumericUpDown.Value;
                                mailNumber = int.Parse(dt.ToString());
                            }
                            int memoNumber = -1;
                            if (this.memoCheckBox.Checked)
                            {
                                decimal dt = this.memoNumericUpDown.Value;
                                memoNumber = int.Parse(dt.ToString());
                            }
                            int kanrenNumber = -1;
                            if (this.kanrenCheckBox.Checked)
                            {
                                decimal dt = this.kanrenNumericUpDown.Value;
                                kanrenNumber = int.Parse(dt.ToString());
                            }
                            int newtaiousyaNumber = -1;
                            if (this.newtaiousyaCheckBox.Checked)
                            {
                                decimal dt = this.newtaiousyaNumericUpDown.Value;
                                newtaiousyaNumber = int.Parse(dt.ToString());
                            }
                            int newdateNumber = -1;
                            if (this.newdateCheckBox.Checked)
                            {
                                decimal dt = this.newdateNumericUpDown.Value;
                                newdateNumber = int.Parse(dt.ToString());
                            }
                            int kaisuuNumber = -1;
                            if (this.kaisuuCheckBox.Checked)
                            {
                                decimal dt = this.kaisuuNumericUpDown.Value;
                                kaisuuNumber = int.Parse(dt.ToString());
                            }
                            int newsubjectNumber = -1;
                            if (this.newsubjectCheckBox.Checked)
                            {
                                decimal dt = this.newsubjectNumericUpDown.Value;
                                newsubjectNumber = int.Parse(dt.ToString());
                            }
                            int newtaiounumberNumber = -1;
                            if (this.newtaiounumberCheckBox.Checked)
                            {
                                decimal dt = this.newtaiounumberNumericUpDown.Value;
                                newtaiounumberNumber = int.Parse(dt.ToString());
                            }

                            // Both master lists are read once per import and reused for every
                            // row's lookup.
                            TableEngine tableengine = new TableEngine();
                            List<MastaSutatus> MastaSutatusdic;
                            List<MastaTaiousya> MastaTaiousyadic;
                            MastaSutatusdic = tableengine.GetMastaSutatusData(this._ini.TableFolderPath + "\\sutatus.xml");
                            MastaTaiousyadic = tableengine.GetMastaTaiousyaData(this._ini.TableFolderPath + "\\taiou.xml");

                            // Counts every record read, including a skipped first one. Its only
                            // use is to tell whether the current record is the first row.
                            Int32 filecnt = 0;
                            while (!parser.EndOfData)
                            {
                                string[] fields = parser.ReadFields();

                                LineDataClass ldc = new LineDataClass();
                                string sutatus = "";
                                string taiousya = "";
                                // The first record (filecnt 0) is imported only when the first-row
                                // checkbox is ticked; otherwise it is read and discarded as a
                                // header.
                                if ((filecnt > 0) || ((filecnt == 0) && this.firstrowCheckBox.Checked))
                                {
                                    // The main form's key counter is advanced before anything
                                    // else, so each imported row gets the next key: a counter of
                                    // 41 gives KeyIndex 42. The counter also advances for a row
                                    // that the licence limit below then stops.
                                    this._mainform.MaxnumberOfkey += 1;
                                    ldc.KeyIndex = this._mainform.MaxnumberOfkey;
                                    // Column settings are 1-based, so column 1 maps to fields[0].
                                    // A record with fewer fields than a selected column throws
                                    // IndexOutOfRangeException, which ends the import through the
                                    // catch.
                                    if (kokyaku > 0)
                                        ldc.Kokyaku = fields[kokyaku - 1];
                                    if (namecnt > 0)
                                        ldc.Namecol = fields[namecnt - 1];
                                    if (fcnt > 0)
                                        ldc.Firigana = fields[fcnt - 1];
                                    if (tel > 0)
                                        ldc.Tel = fields[tel - 1];
                                    if (tel2 > 0)
                                        ldc.Tel2 = fields[tel2 - 1];
                                    MastaSutatus ms;
                                    if (sutatusNumber > 0)
                                    {
                                        // The status text is looked up in the status master. On a
                                        // match the row stores the master's Keyindex. Otherwise
                                        // the local text is blanked, so the grid cell shows
                                        // nothing and its tag becomes -1.
                                        sutatus = fields[sutatusNumber - 1];
                                        //ステータスはマスタと整合性をとる
                                        ms = tableengine.GetMastaSutatusData(MastaSutatusdic, sutatus);
                                        if (ms!=null)
                                        {
                                           ldc.Sutatus = ms.Keyindex;
                                        }
                                        else
                                        {
                                            sutatus = "";
                                        }
                                    }
                                    // Only the exact values 男 or 女 are kept; anything else leaves
                                    // Sex unset.
                                    if (sex > 0)
                                        if (fields[sex - 1] == "男" || fields[sex - 1] == "女") { ldc.Sex = fields[sex - 1]; }
                                    // Hyphens and the 〒 mark are stripped, so "〒123-4567" becomes
                                    // "1234567".
                                    if (postNumber > 0)
                                        ldc.Postnumber = fields[postNumber - 1].Replace("-", "").Replace("〒", "");
                                    if (addressNumber > 0)
                                        ldc.Address = fields[addressNumber - 1];
                                    // Parsed with the current culture and stored in its short date
                                    // format; text that does not parse leaves Birthday unset.
                                    if (birthdayNumber > 0)
                                        if (DateTime.TryParse(fields[birthdayNumber - 1], out DateTime sbirth))
                                        {
                                            ldc.Birthday = sbirth.ToShortDateString();
                                        }
                                    if (mailNumber > 0)
                                        ldc.Mail = fields[mailNumber - 1];
                                    if (memoNumber > 0)
                                        ldc.Memo = fields[memoNumber - 1];
                                    if (kanrenNumber > 0)
                                    {
                                        // A quoted cell may hold several lines, and each
                                        // CRLF-separated line becomes one list entry. For example,
                                        // "a\r\nb" gives ["a", "b"], and an empty cell gives a
                                        // single empty string.
                                        var xx = fields[kanrenNumber - 1].Split(new string[] { "\r\n" }, StringSplitOptions.None);
                                        List<string> msg = new List<string>();
                                        foreach (string std in xx)
                                        {
                                            msg.Add(std);
                                        }
                                        ldc.Kanren = msg;
                                    }
                                    //直近の対応者はマスタと整合性をとる
                                    if (newtaiousyaNumber > 0)
                                    {
                                        // Matched against the handler master in the same way as
                                        // status. A match stores the master's Keyindex; no match
                                        // blanks the displayed name, which leads to tag -1.
                                        taiousya = fields[newtaiousyaNumber - 1];
                                        MastaTaiousya msty = tableengine.GetMastaTaiousyaData(MastaTaiousyadic, taiousya);
                                        if (msty!=null)
                                        {
                                            ldc.Taiousya = msty.Keyindex;
                                        }
                                        else
                                        {
                                            taiousya = "";
                                        }
                                    }
                                    // Parsed the same way as the birthday; unparseable text leaves
                                    // Newtaiou unset.
                                    if (newdateNumber > 0)
                                        if (DateTime.TryParse(fields[newdateNumber - 1], out DateTime sdt))
                                        {
                                            ldc.Newtaiou = sdt.ToShortDateString();
                                        }
                                    if (kaisuuNumber > 0)
                                    {
                                        // Normalised through int.TryParse, so "007" becomes "7"
                                        // and "abc" becomes an empty string.
                                        ldc.Kaisuu = fields[kaisuuNumber - 1];
                                        int intsk = 0;
                                        if (int.TryParse(ldc.Kaisuu, out intsk))
                                        {
                                            ldc.Kaisuu = intsk.ToString();
                                        }
                                        else
                                        {
                                            ldc.Kaisuu = ""; //０と"１"の区別がつかないので"１"は数値じゃないという判定にしているため
                                        }
                                    }
                                    if (newsubjectNumber > 0)
                                        ldc.Subject = fields[newsubjectNumber - 1];
                                    if (newtaiounumberNumber > 0)
                                        ldc.Hisnumber = fields[newtaiounumberNumber - 1];

                                    // When unlicensed, the check counts every entry in the
                                    // dictionary, including rows that existed before this import.
                                    // With 95 rows already loaded, five records are added and the
                                    // sixth stops the loop with a message. After the break, the
                                    // code still updates the status label and closes the form with
                                    // OK.
                                    if (!mainForm._IsLicensed)
                                    {
                                        if (dirDatGridview.Count >= 100)
                                        {
                                            MessageBox.Show("ライセンス認証されていないので、100件を超えるデータは読み込めません。\r\n読み込む場合は、ライセンス認証を行ってください。");
                                            break;
                                        }
                                    }
                                    var dt = this._mainform.MaxnumberOfkey;
                                    // Dictionary.Add throws if the key is already present, which
                                    // would end the import through the catch.
                                    dirDatGridview.Add(dt.ToString(), ldc);
                                    // The row is inserted at index RowCount - 1. The tag writes
                                    // below address it as RowCount - 2, which is the inserted
                                    // row's index once RowCount has grown by one. Cell values
                                    // follow the grid's column order, with fixed captions in the
                                    // history and related-material cells.
                                    this._mainform.MainFormDataGridView.RowsInsert(this._mainform.MainFormDataGridView.RowCount - 1,new string[] { ldc.Kokyaku, ldc.Namecol, ldc.Firigana, ldc.Tel, ldc.Tel2, sutatus
                                        ,"対応履歴",ldc.Sex,ldc.Postnumber
                                        ,ldc.Address,ldc.Birthday,ldc.Mail,ldc.Memo,"関連資料",taiousya,ldc.Newtaiou,ldc.Kaisuu,ldc.Subject,ldc.Hisnumber});
                                    // Tags carry the lookup keys behind the displayed text: -1 for
                                    // an unmatched or skipped status or handler, and the master
                                    // Keyindex otherwise.
                                    if (sutatus == "") { this._mainform.MainFormDataGridView["ステータス", this._mainform.MainFormDataGridView.RowCount - 2].Tag = -1; }
                                    else { this._mainform.MainFormDataGridView["ステータス", this._mainform.MainFormDataGridView.RowCount - 2].Tag = ldc.Sutatus; }
                                    if (taiousya == "") { this._mainform.MainFormDataGridView["直近の対応者", this._mainform.MainFormDataGridView.RowCount - 2].Tag = -1; }
                                    else { this._mainform.MainFormDataGridView["直近の対応者", this._mainform.MainFormDataGridView.RowCount - 2].Tag = ldc.Taiousya; }
                                    // The related-material tag is never null: a skipped column
                                    // gets an empty list.
                                    if (ldc.Kanren == null) { this._mainform.MainFormDataGridView["関連資料", this._mainform.MainFormDataGridView.RowCount - 2].Tag = new List<string>(); }
                                    else { this._mainform.MainFormDataGridView["関連資料", this._mainform.MainFormDataGridView.RowCount - 2].Tag = ldc.Kanren; }
                                    // The customer-number cell's tag holds the row's dictionary
                                    // key, which ties the grid row to its dictionary entry.
                                    this._mainform.MainFormDataGridView["顧客番号", this._mainform.MainFormDataGridView.RowCount - 2].Tag = ldc.KeyIndex;
                                    this._mainform.MainFormDataGridView["対応回数", this._mainform.MainFormDataGridView.RowCount - 2].Tag = ldc.KaisuuBefore;
                                }
                                filecnt += 1;
                            }
                            parser.Close();
                            // The status label shows RowCount - 1, which matches the index
                            // arithmetic above.
                            this._mainform.ToolStripStatusLabel2Text = (this._mainform.MainFormDataGridView.RowCount - 1).ToString();
                        }
                    }
                }
                // Reached whether or not a file was chosen, so cancelling the file dialog also
                // closes this form with DialogResult.OK.
                this.DialogResult = DialogResult.OK;
                this.Close();

            }
            catch (Exception ex)
            {
                MessageBox.Show("取り込みに失敗しました。\r\n" + ex.Message);
            }
        }

        /// <summary>
        /// Runs when the user confirms a file in the dialog. Cancelling the event keeps the dialog
        /// open, so ShowDialog returns OK only for a file that exists.
        /// </summary>
        private void Sfd_FileOk(object sender, CancelEventArgs e)
        {
            OpenFileDialog sfd = sender as OpenFileDialog;
            if (sfd != null)
            {
                if (System.IO.File.Exists(sfd.FileName) == false)
                {
                    MessageBox.Show("指定されたファイルが存在しません。");
                    e.Cancel = true;
                }
            }
        }
        #endregion

        /// <summary>
        /// Closes the form without importing; the designer also makes this button the form's cancel
        /// button.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
