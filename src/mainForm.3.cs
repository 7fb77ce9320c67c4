/*
 * Runs the customer search and the aggregate listing on BackgroundWorker threads, and handles the
 * menu and button actions that create, open, save and edit data. Every read of a form control and
 * every grid change from the worker thread goes through Invoke. The search walks the customer
 * dictionary kept in dataGridView1.Tag and passes each record through a nested chain of filters
 * taken from the form. Matching rows are added to the grid, followed by one trailing empty row,
 * and the stored sort is then applied. When detail search is on, helper methods read a customer's
 * history file into a shared list, and an isGot flag passed between them lets later checks reuse
 * that list instead of reading the file again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace CustomerManager {
    public partial class mainForm : Form {

        // 検索
        void _BackgroundWorker_DoWork(object sender, DoWorkEventArgs e) {
            // The worker passed as sender is needed for the cancellation checks and progress
            // reports in the loop below.
            BackgroundWorker _bw = sender as BackgroundWorker;
            Console.WriteLine("検索開始:" + DateTime.Now.ToLongTimeString());

            // An exception from any step, including a failed date parse on a stored record, ends
            // the search in the catch block. The finally block still restores the grid handler and
            // the cursor.
            try {
                // data削除
                this.Invoke(new MethodInvoker(() => {
                    Cursor.Current = Cursors.WaitCursor;

                    // The CellValueChanged handler is detached while rows are cleared and
                    // refilled, so bulk loading does not trigger it. The finally block attaches it
                    // again whether the search succeeds, fails or is cancelled.
                    this.dataGridView1.CellValueChanged -= new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView1_CellValueChanged);

                    this.dataGridView1.Rows.Clear();
                    // Setting RowCount to 0 after Clear leaves the grid with no rows, so
                    // rowaddedcounter below starts counting from index 0.
                    this.dataGridView1.RowCount = 0;
                }));

                // If the Tag does not hold this dictionary type, maindata is null and the foreach
                // below throws, which ends in the catch block's message box.
                Dictionary<string, LineDataClass> maindata = this.dataGridView1.Tag as Dictionary<string, LineDataClass>;

                // A blank or non-numeric lower bound means 0. A blank or non-numeric upper bound
                // means 9999999. Both bounds are inclusive when compared below. The boxes are read
                // on the UI thread.
                int kaisuumin = 0;
                int kaisuumax = 0;
                this.Invoke(new MethodInvoker(() => {
                    if (!int.TryParse(kaisuuminTextBox.Text, out kaisuumin)) {
                        kaisuumin = 0;
                    }
                    if (!int.TryParse(kaisuumaxTextBox.Text, out kaisuumax)) {
                        kaisuumax = 9999999;
                    }
                }));


                // focusnodeで検索
                TableEngine TE = new TableEngine();
                // The status master list is taken from listBox1.Tag. The responder master list is
                // loaded fresh from taiou.xml on each search.
                List<MastaSutatus> mastaSutatusList = listBox1.Tag as List<MastaSutatus>;
                List<MastaTaiousya> mastaTaiousyaList = TE.GetMastaTaiousyaData(this.ini.TableFolderPath + "\\taiou.xml");
                // The first responder entry is dropped before any lookup. The Count check keeps an
                // empty list from throwing ArgumentOutOfRangeException.
                if (mastaTaiousyaList.Count > 0) {
                    mastaTaiousyaList.RemoveAt(0);
                }
                int cnt = 0;


                // This is the grid index of the next matching row. It is used to tag the cells of
                // the row just added, so it must advance only when a row is actually added.
                int rowaddedcounter = 0;

                // These locals receive copies of the filter inputs, filled in on the UI thread by
                // the Invoke below. The loop then compares against the copies without touching the
                // controls from the worker thread.
                string kokyakuText = "";
                string namaeText = "";
                string friganaText = "";
                string telText = "";
                string sutatusText = "";
                string sexText = "";
                string postnumberText = "";
                string addressText = "";
                string birthdayMonthText = "";
                string mailText = "";
                string memoText = "";
                string kanrenText = "";
                DateTime taiouminDateTime = DateTime.Now;
                DateTime taioumaxDateTime = DateTime.Now;
                string taiousubjectText = "";
                string taiousyaText = "";
                string taiounumberText = "";
                string taiounaiyouText = "";
                // The current time is captured in the same Invoke as the pickers. The date test
                // compares the maximum picker's short date against this captured value.
                DateTime datetimenow = DateTime.Now;

                // With no tree node selected, the node text stays "すべて", so the All branch of the
                // letter filter is used.
                string nodeStr = "すべて";
                this.Invoke(new MethodInvoker(() => {
                    if (this.treeView1.SelectedNode != null) {
                        nodeStr = this.treeView1.SelectedNode.Text;
                    }
                    kokyakuText = kokyakuTextBox.Text;
                    namaeText = nameTextBox.Text;
                    friganaText = furiganaTextBox.Text;
                    telText = telTextBox.Text;
                    sutatusText = sutatusComboBox.Text;
                    sexText = sexComboBox.Text;
                    postnumberText = postnumberTextBox.Text;
                    addressText = addressTextBox.Text;
                    birthdayMonthText = birthdayMonthTextBox.Text;

                    mailText = mailTextBox.Text;
                    memoText = memoTextBox.Text;
                    kanrenText = kanrenTextBox.Text;

                    taiouminDateTime = taiouminDateTimePicker.Value;
                    taioumaxDateTime = taioumaxDateTimePicker.Value;

                    taiousubjectText = taiousubjectTextBox.Text;
                    taiousyaText = taiousyaComboBox.Text;
                    taiounumberText = taiounumberTextBox.Text;
                    taiounaiyouText = taiounaiyouTextBox.Text;

                    datetimenow = DateTime.Now;
                }));

                // Each record in the dictionary is checked once. Cancellation and progress are
                // handled at the bottom of the loop whether or not the record matched.
                foreach (LineDataClass line in maindata.Values) {
                    bool isFindLine = false;

                    // 調べる字行リスト
                    if (nodeStr.Contains("すべて")) {
                        // The node text picks the hiragana mode. Text containing "すべて" uses All,
                        // other text containing "行" uses Gyou, and anything else uses Child. For
                        // example, a node reading "か行" takes the Gyou branch. The result alone
                        // decides whether the field filters run for this record.
                        isFindLine = drw.ContainsHiragana(nodeStr, line.Firigana, HiraganaType.All);
                    }
                    else if (nodeStr.Contains("行")) {
                        isFindLine = drw.ContainsHiragana(nodeStr, line.Firigana, HiraganaType.Gyou);
                    }
                    else {
                        isFindLine = drw.ContainsHiragana(nodeStr, line.Firigana, HiraganaType.Child);
                    }

                    // 列
                    if (isFindLine) {
                        // Null fields become empty strings, so the Contains calls below never run
                        // on null. An empty field still fails any non-empty filter.
                        string wkKokyakuStrData = line.Kokyaku == null ? "" : line.Kokyaku;
                        String wkNameStrData = line.Namecol == null ? "" : line.Namecol;
                        String wkFiriganaStrData = line.Firigana == null ? "" : line.Firigana;
                        String wkTelStrData = line.Tel == null ? "" : line.Tel;
                        String wkTel2StrData = line.Tel2 == null ? "" : line.Tel2;
                        long wkSutatusLngData = line.Sutatus;
                        String wkSexStrData = line.Sex == null ? "" : line.Sex;
                        String wkPostnumberStrData = line.Postnumber == null ? "" : line.Postnumber;
                        String wkAddressStrData = line.Address == null ? "" : line.Address;
                        String wkBirthdayStrData = line.Birthday == null ? "" : line.Birthday;
                        String wkMailStrData = line.Mail == null ? "" : line.Mail;
                        String wkMemoStrData = line.Memo == null ? "" : line.Memo;
                        List<string> wkKanrenListData = line.Kanren==null ? new List<string>() : line.Kanren;

                        String wkTaiouSubjectStrData = line.Subject ==null ? "" : line.Subject;
                        long wkTaiouSyaLngData = line.Taiousya;
                        String wktaiounumber = line.Hisnumber == null ? "" : line.Hisnumber;
                        // A null count becomes "0", and a count that is not numeric parses to 0.
                        // Such a record therefore passes the default count range of 0 to 9999999.
                        string wkTaiouKaisuuStrData = line.Kaisuu == null ? "0" : line.Kaisuu;
                        int wkTaiouKaisuuStrData2 = 0;

                        if (!int.TryParse(wkTaiouKaisuuStrData, out wkTaiouKaisuuStrData2)) {
                            wkTaiouKaisuuStrData2 = 0;
                        }

                        // check!
                        if (String.IsNullOrEmpty(friganaText) || wkFiriganaStrData.Contains(friganaText)) {
                            if (string.IsNullOrEmpty(namaeText) || wkNameStrData.Contains(namaeText)) {
                                if (String.IsNullOrEmpty(telText) || wkTelStrData.Contains(telText) || wkTel2StrData.Contains(telText)) {
                                    if (String.IsNullOrEmpty(addressText) || wkAddressStrData.Contains(addressText)) {
                                        if ((String.IsNullOrEmpty(postnumberText) || wkPostnumberStrData.Contains(postnumberText))) {
                                            // 誕生日月
                                            bool isBirthdayMatch = true;
                                            if (!String.IsNullOrEmpty(birthdayMonthText)) {
                                                // The month is compared as text, and
                                                // Month.ToString() has no leading zero. So an input
                                                // of "3" matches a March birthday, while "03"
                                                // matches nothing. A stored birthday that
                                                // DateTime.Parse cannot read throws and ends the
                                                // whole search.
                                                if (String.IsNullOrEmpty(wkBirthdayStrData) || birthdayMonthText != DateTime.Parse(wkBirthdayStrData).Month.ToString()) {
                                                    isBirthdayMatch = false;
                                                }
                                            }

                                            // Example: with the minimum box blank and the maximum
                                            // box at "5", a record with count 5 passes and a
                                            // record with count 6 is skipped.
                                            if (isBirthdayMatch && kaisuumin <= wkTaiouKaisuuStrData2 && wkTaiouKaisuuStrData2 <= kaisuumax) {
                                                // The chosen status text is turned into its key
                                                // through the master list. That key is compared with
                                                // the record's numeric status, not with the status
                                                // name.
                                                if (String.IsNullOrEmpty(sutatusText) || TE.GetSutatusKeyindex(mastaSutatusList, sutatusText) == wkSutatusLngData) {
                                                    if (String.IsNullOrEmpty(sexText) || wkSexStrData.Contains(sexText)) {
                                                        if (String.IsNullOrEmpty(mailText) || wkMailStrData.Contains(mailText)) {
                                                            if (String.IsNullOrEmpty(memoText) || wkMemoStrData.Contains(memoText)) {
                                                                // The related-items filter passes if any single
                                                                // entry of the record's list contains the input.
                                                                if (String.IsNullOrEmpty(kanrenText) || IsKanrenContains(wkKanrenListData, kanrenText)) {
                                                                    // 顧客は部分一致でよい
                                                                    if (String.IsNullOrEmpty(kokyakuText) || wkKokyakuStrData.Contains(kokyakuText)) {
                                                                        // Each customer has its own history file, named by
                                                                        // formatting Historydatafilename with the record's
                                                                        // KeyIndex and appending it to the save folder.
                                                                        string historypath = this.envi.SavePath + String.Format(this.drw.Historydatafilename, line.KeyIndex);

                                                                        // isGot records whether this customer's history file
                                                                        // has already been read into taiouLineListTmp. Each
                                                                        // later history check reads the file only while
                                                                        // isGot is false.
                                                                        bool isGot = false;

                                                                        // The subject test passes if the box is empty, or if
                                                                        // the latest subject contains the input. It also
                                                                        // passes when detail search is on, the parsed count
                                                                        // is above 1 and any history entry's subject
                                                                        // contains the input. IsHistorySubject always loads
                                                                        // the file and sets isGot.
                                                                        List<TaouhistoryClass> taiouLineListTmp = new List<TaouhistoryClass>();

                                                                        // 対応履歴の件名に含む
                                                                        if (string.IsNullOrEmpty(taiousubjectText) || wkTaiouSubjectStrData.Contains(taiousubjectText)
                                                                            || (this.detailsearchCheckBox.Checked && wkTaiouKaisuuStrData2>1 && IsHistorySubject(historypath, taiousubjectText, taiouLineListTmp, out isGot))) {

                                                                            // 対応番号
                                                                            bool isGot2 = false;
                                                                            // The number test follows the same pattern: the
                                                                            // latest number first, then the history entries,
                                                                            // reusing the list loaded by the subject check when
                                                                            // isGot is true.
                                                                            if (String.IsNullOrEmpty(taiounumberText) || wktaiounumber.Contains(taiounumberText) 
                                                                                || (this.detailsearchCheckBox.Checked && wkTaiouKaisuuStrData2>1 && IsHistoryNumber(historypath, taiounumberText, taiouLineListTmp, isGot, out isGot2))) {
                                                                                // Folding isGot2 into isGot marks the history list
                                                                                // as loaded for the checks that follow. Resetting
                                                                                // isGot2 means a later check that is skipped by
                                                                                // short-circuiting cannot pass on a stale true.
                                                                                isGot |= isGot2;
                                                                                isGot2 = false;

                                                                                // 対応者
                                                                                long taiousyaniddata = 0;
                                                                                // When the responder box is not empty,
                                                                                // GetTaiousyaKeyindex runs first and fills
                                                                                // taiousyaniddata. Because || evaluates left to
                                                                                // right, that id is already set when
                                                                                // IsHistoryTaiousya compares it against the history
                                                                                // entries.
                                                                                if (String.IsNullOrEmpty(taiousyaText) || TE.GetTaiousyaKeyindex(mastaTaiousyaList, taiousyaText, out taiousyaniddata) == line.Taiousya
                                                                                    || (this.detailsearchCheckBox.Checked && wkTaiouKaisuuStrData2 > 1 && IsHistoryTaiousya(historypath, taiousyaniddata, taiouLineListTmp, isGot, out isGot2))) {
                                                                                    isGot |= isGot2;
                                                                                    isGot2 = false;

                                                                                    // 対応日
                                                                                    if ((taiouminDateTime.ToShortDateString() == "1800/01/01" && taioumaxDateTime.ToShortDateString() == datetimenow.ToShortDateString())
                                                                                        || (!string.IsNullOrEmpty(line.Newtaiou) && taiouminDateTime<=DateTime.Parse(line.Newtaiou) && DateTime.Parse(line.Newtaiou)<=taioumaxDateTime)
                                                                                        || (this.detailsearchCheckBox.Checked && wkTaiouKaisuuStrData2 > 1 && IsHistoryTaioudate(historypath, taiouminDateTime, taioumaxDateTime, taiouLineListTmp, isGot, out isGot2))) {
                                                                                        // The date test passes in three cases. The first is
                                                                                        // when the minimum picker's short date equals the
                                                                                        // literal in the test and the maximum picker shows
                                                                                        // today's date. The second is when the latest
                                                                                        // response date lies within the picker range, both
                                                                                        // ends inclusive. The third is when detail search
                                                                                        // finds a history entry dated within that range. The
                                                                                        // short-date strings depend on the current culture's
                                                                                        // format.
                                                                                        isGot |= isGot2;
                                                                                        isGot2 = false;

                                                                                        // 近況RTF
                                                                                        if (String.IsNullOrEmpty(taiounaiyouText) || (this.detailsearchCheckBox.Checked && wkTaiouKaisuuStrData2 > 0 && IsHistoryNaioyou(historypath, taiounaiyouText, taiouLineListTmp, isGot, out isGot2))) {
                                                                                            // dgv
                                                                                            MastaSutatus mastatusdata = TE.GetMastaSutatusData(mastaSutatusList, line.Sutatus);
                                                                                            // The content filter has no latest-record fallback,
                                                                                            // and it needs a count above 0 rather than above 1.
                                                                                            // A non-empty content box therefore matches only
                                                                                            // through history in detail mode; turning detail
                                                                                            // mode off clears and hides that box. A status with
                                                                                            // no master entry is shown with an empty name.
                                                                                            string sutatusname = mastatusdata == null ? "" : mastatusdata.Name;

                                                                                            MastaTaiousya mastataiousyadata = TE.GetMastaTaiousyaData(mastaTaiousyaList, line.Taiousya);
                                                                                            string taiousyaname = mastataiousyadata == null ? "" : mastataiousyadata.Name;
                                                                                            // The order of values must match the grid's column
                                                                                            // order. The two fixed texts fill the history-detail
                                                                                            // and related-items cells of every row.
                                                                                            String[] dataline = new String[] { line.Kokyaku, line.Namecol, line.Firigana, line.Tel, line.Tel2, sutatusname, "対応詳細", line.Sex, line.Postnumber, line.Address, line.Birthday, line.Mail, line.Memo, "関連資料", taiousyaname, line.Newtaiou, line.Kaisuu, line.Subject, line.Hisnumber };
                                                                                            this.Invoke(new MethodInvoker(() => {
                                                                                                this.dataGridView1.RowsAdd(dataline);
                                                                                                // The cell Tags hold the raw key, related list,
                                                                                                // status id, responder id and previous count.
                                                                                                // editButton_Click reads them back, and it parses
                                                                                                // the 顧客番号 Tag as a long.
                                                                                                this.dataGridView1["顧客番号", rowaddedcounter].Tag = line.KeyIndex;
                                                                                                this.dataGridView1["関連資料", rowaddedcounter].Tag = line.Kanren;
                                                                                                this.dataGridView1["ステータス", rowaddedcounter].Tag = line.Sutatus;
                                                                                                this.dataGridView1["直近の対応者", rowaddedcounter].Tag = line.Taiousya;
                                                                                                this.dataGridView1["対応回数", rowaddedcounter].Tag = line.KaisuuBefore;
                                                                                            }));

                                                                                            // The counter advances only after the Invoke has
                                                                                            // added and tagged the row, so it keeps matching the
                                                                                            // index of the next new row.
                                                                                            rowaddedcounter++;
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Cancellation is checked after each record, so the loop stops after the
                    // current record. The rows already added stay, and the trailing row and sort
                    // below still run.
                    if (_bw.CancellationPending) {
                        e.Cancel = true;
                        break;
                    }
                    cnt++;
                    // Progress is reported every 100 records. The value passed is the running
                    // record count, not a percentage.
                    if (cnt % 100 == 0) {
                        _bw.ReportProgress(cnt, e.Argument);
                    }
                }

                // 行追加
                this.Invoke(new MethodInvoker(() => {
                    // A final empty row is always appended. The count shown in the status label
                    // subtracts it, and the edit and new actions treat the last row as this empty
                    // row.
                    this.dataGridView1.RowsAdd();
                    toolStripStatusLabel2.Text = (this.dataGridView1.RowCount - 1).ToString();

                    // sort
                    if (envi.Sortkind == 1) {
                        dataGridView1.Columns[envi.Colnumber].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                        dataGridView1.Sort(dataGridView1.Columns[envi.Colnumber], ListSortDirection.Ascending);
                    }
                    else if (envi.Sortkind == 2) {
                        dataGridView1.Columns[envi.Colnumber].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                        dataGridView1.Sort(dataGridView1.Columns[envi.Colnumber], ListSortDirection.Descending);
                    }
                    else {
                        dataGridView1.Columns[envi.Colnumber].HeaderCell.SortGlyphDirection = SortOrder.None;
                    }
                }));
                }

            catch (Exception ex) {
                // This message box is shown from the worker thread, not through Invoke.
                MessageBox.Show("検索に失敗しました。\r\n" + ex.Message);
                }

            finally {
                // The handler is attached and the cursor restored through Invoke, because the
                // finally block also runs on the worker thread.
                this.Invoke(new MethodInvoker(() => {
                    this.dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView1_CellValueChanged);
                    Cursor.Current = Cursors.Default;
                }));
                }
            Console.WriteLine("検索終了:" + DateTime.Now.ToLongTimeString());
        }

        /// <summary>
        /// A null list or an empty list both return false. Otherwise the method returns true at the
        /// first entry that contains the search text.
        /// </summary>
        private bool IsKanrenContains(List<string> kanrenlist, string searchKanrenStr) {
            if (kanrenlist == null) {
                return false;
            }
            foreach (string kanrendata in kanrenlist) {
                if (kanrendata.Contains(searchKanrenStr)) {
                    return true;
                }
            }
            return false;
            }

        /// <summary>
        /// This method always reads the file and appends its entries to the shared list. It sets
        /// isGot to true even when nothing matches, so the later checks search that list instead of
        /// reading the file again. It returns true at the first subject that contains the text.
        /// </summary>
        private bool IsHistorySubject(string filename, string subject, List<TaouhistoryClass> taioulist, out bool isGot) {
            List<TaouhistoryClass> Ltmp = drw.DataReaderOfHistory(filename);
            taioulist.AddRange(Ltmp);
            isGot = true;
            foreach (TaouhistoryClass thdata in Ltmp) {
                if (thdata.Subject.Contains(subject)) {
                    return true;
                    }
                }
            return false;
            }

        /// <summary>
        /// The file is read and appended only when no earlier check has loaded it; otherwise the
        /// shared list is searched directly. isGotOut is always true afterward, because the list is
        /// loaded on every path.
        /// </summary>
        private bool IsHistoryNumber(string filename, string taiounumber, List<TaouhistoryClass> taioulist, bool isGot, out bool isGotOut) {
            isGotOut = true;
            List<TaouhistoryClass> Ltmp;
            if (!isGot) {
                Ltmp = drw.DataReaderOfHistory(filename);
                taioulist.AddRange(Ltmp);
                }
            else {
                Ltmp = taioulist;
                }
            foreach (TaouhistoryClass thdata in Ltmp) {
                if (thdata.Number.Contains(taiounumber)) {
                    return true;
                    }
                }
            return false;
            }

        /// <summary>
        /// The responder id compared here is the one that GetTaiousyaKeyindex produced from the
        /// combo text. A history entry matches only on that exact id.
        /// </summary>
        private bool IsHistoryTaiousya(string filename, long taiousya, List<TaouhistoryClass> taioulist, bool isGot, out bool isGotOut) {
            isGotOut = true;
            List<TaouhistoryClass> Ltmp;
            if (!isGot) {
                Ltmp = drw.DataReaderOfHistory(filename);
                taioulist.AddRange(Ltmp);
                }
            else {
                Ltmp = taioulist;
                }
            foreach (TaouhistoryClass thdata in Ltmp) {
                if (thdata.Taiousya ==taiousya) {
                    return true;
                    }
                }
            return false;
            }

        /// <summary>
        /// Entries with an empty date are skipped. The range is inclusive at both ends, and a
        /// malformed date string makes DateTime.Parse throw, which ends the search.
        /// </summary>
        private bool IsHistoryTaioudate(string filename, DateTime mindate, DateTime maxdate, List<TaouhistoryClass> taioulist, bool isGot, out bool isGotOut) {
            isGotOut = true;
            List<TaouhistoryClass> Ltmp;
            if (!isGot) {
                Ltmp = drw.DataReaderOfHistory(filename);
                taioulist.AddRange(Ltmp);
                }
            else {
                Ltmp = taioulist;
                }
            foreach (TaouhistoryClass thdata in Ltmp) {
                if (!string.IsNullOrEmpty(thdata.Datestring)&&mindate<=DateTime.Parse(thdata.Datestring) && DateTime.Parse(thdata.Datestring) <= maxdate) {
                    return true;
                    }
                }
            return false;
            }

        /// <summary>
        /// The content search looks at each history entry's Memo and returns true at the first one
        /// that contains the text.
        /// </summary>
        private bool IsHistoryNaioyou(string filename, string taiounaiyou, List<TaouhistoryClass> taioulist, bool isGot, out bool isGotOut) {
            isGotOut = true;
            List<TaouhistoryClass> Ltmp;
            if (!isGot) {
                Ltmp = drw.DataReaderOfHistory(filename);
                taioulist.AddRange(Ltmp);
                }
            else {
                Ltmp = taioulist;
                }
            foreach (TaouhistoryClass thdata in Ltmp) {
                if (thdata.Memo.Contains(taiounaiyou)) {
                    return true;
                    }
                }
            return false;
            }

        /// <summary>
        /// A new record is opened at the index of the last row, which is the trailing empty row,
        /// with key -1 and blank or zero values. The dialog is modal and is disposed when it
        /// closes.
        /// </summary>
        private void newButton_Click(object sender, EventArgs e) {
            using (MainDataForm form2 = new MainDataForm()) {
                form2.SetData(this, ini, envi, dataGridView1.Rows.Count - 1, -1, "", "", "", "", "", 0, "", "", "", "", "", "", 0, "", "", "", "", "");
                form2.ShowDialog();
            }
        }

        /// <summary>
        /// Editing needs a current row that is not the trailing empty row. The record key is then
        /// parsed from the 顧客番号 cell's Tag.
        /// </summary>
        private void editButton_Click(object sender, EventArgs e) {
            if (dataGridView1.CurrentRow == null) {
                MessageBox.Show("編集する行ヘッダーを選択してください。");
                return;
            }
            if (dataGridView1.CurrentRow.Index == dataGridView1.Rows.Count - 1) {
                MessageBox.Show("新規の行以外を選択してください。");
                return;
            }
            using (MainDataForm form2 = new MainDataForm()) {
                // Each displayed cell value becomes "" when null. The status and responder ids
                // come from the Tags and default to 0, and the last argument is the previous count
                // kept in the 対応回数 Tag. A null 顧客番号 Tag throws on ToString.
                form2.SetData(this, ini, envi, dataGridView1.CurrentRow.Index, long.Parse(dataGridView1["顧客番号", dataGridView1.CurrentRow.Index].Tag.ToString()),
                dataGridView1["顧客番号", dataGridView1.CurrentRow.Index].Value == null ? "" : dataGridView1["顧客番号", dataGridView1.CurrentRow.Index].Value.ToString(),
                dataGridView1["名前", dataGridView1.CurrentRow.Index].Value == null ? "" : dataGridView1["名前", dataGridView1.CurrentRow.Index].Value.ToString(),
                dataGridView1["ふりがな", dataGridView1.CurrentRow.Index].Value == null ? "" : dataGridView1["ふりがな", dataGridView1.CurrentRow.Index].Value.ToString(),
                dataGridView1["電話番号", dataGridView1.CurrentRow.Index].Value == null ? "" : dataGridView1["電話番号", dataGridView1.CurrentRow.Index].Value.ToString(),
                dataGridView1["電話番号2", dataGridView1.CurrentRow.Index].Value == null ? "" : dataGridView1["電話番号2", dataGridView1.CurrentRow.Index].Value.ToString(),
                dataGridView1["ステータス", dataGridView1.CurrentRow.Index].Tag == null ? 0 : long.Parse(dataGridView1["ステータス", dataGridView1.CurrentRow.Index].Tag.ToString()),
                dataGridView1["性別", dataGridView1.CurrentRow.Index].Value == null ? "" : dataGridView1["性別", dataGridView1.CurrentRow.Index].Value.ToString(),
                dataGridView1["郵便番号", dataGridView1.CurrentRow.Index].Value == null ? "" : dataGridView1["郵便番号", dataGridView1.CurrentRow.Index].Value.ToString(),
                dataGridView1["住所", dataGridView1.CurrentRow.Index].Value == null ? "" : dataGridView1["住所", dataGridView1.CurrentRow.Index].Value.ToString(),
                dataGridView1["誕生日", dataGridView1.CurrentRow.Index].Value == null ? "" : dataGridView1["誕生日", dataGridView1.CurrentRow.Index].Value.ToString(),
                dataGridView1["メールアドレス", dataGridView1.CurrentRow.Index].Value == null ? "" : dataGridView1["メールアドレス", dataGridView1.CurrentRow.Index].Value.ToString(),
                dataGridView1["メモ", dataGridView1.CurrentRow.Index].Value == null ? "" : dataGridView1["メモ", dataGridView1.CurrentRow.Index].Value.ToString(),
                dataGridView1["直近の対応者", dataGridView1.CurrentRow.Index].Tag == null ? 0 : long.Parse(dataGridView1["直近の対応者", dataGridView1.CurrentRow.Index].Tag.ToString()),
                dataGridView1["最新対応日", dataGridView1.CurrentRow.Index].Value == null ? "" : dataGridView1["最新対応日", dataGridView1.CurrentRow.Index].Value.ToString(),
                dataGridView1["対応回数", dataGridView1.CurrentRow.Index].Value == null ? "" : dataGridView1["対応回数", dataGridView1.CurrentRow.Index].Value.ToString(),
                dataGridView1["直近の件名", dataGridView1.CurrentRow.Index].Value == null ? "" : dataGridView1["直近の件名", dataGridView1.CurrentRow.Index].Value.ToString(),
                dataGridView1["直近の対応番号", dataGridView1.CurrentRow.Index].Value == null ? "" : dataGridView1["直近の対応番号", dataGridView1.CurrentRow.Index].Value.ToString(),
                dataGridView1["対応回数", dataGridView1.CurrentRow.Index].Tag == null ? "" : dataGridView1["対応回数", dataGridView1.CurrentRow.Index].Tag.ToString()
                );
                form2.ShowDialog();
            }
        }

        /// <summary>
        /// The count label's text can be read and replaced directly through this property.
        /// </summary>
        public String ToolStripStatusLabel2Text {
            get { return this.toolStripStatusLabel2.Text; }
            set { this.toolStripStatusLabel2.Text = value; }
        }

        private void deleteButton_Click(object sender, EventArgs e) {
            RowDelete();
        }

        /// <summary>
        /// Clearing and hiding the content box when detail search is off keeps the content filter
        /// empty in that mode, because that filter has no latest-record fallback. The labels switch
        /// between wording for the whole history and wording for the latest response only.
        /// </summary>
        private void detailsearchCheckBox_CheckedChanged(object sender, EventArgs e) {
            this.taiounaiyouTextBox.Text = "";

            this.taiounaiyoulabel.Visible = detailsearchCheckBox.Checked;
            this.taiounaiyouTextBox.Visible = detailsearchCheckBox.Checked;

            if (detailsearchCheckBox.Checked) {
                taiounitijilabel.Text = "対応日";
                taiousubjectlabel.Text = "対応件名";
                taiousyalabel.Text = "対応者";
                taiounumberlabel.Text = "対応番号";
                }
            else {
                taiounitijilabel.Text = "最新対応日";
                taiousubjectlabel.Text = "直近の対応件名";
                taiousyalabel.Text = "直近の対応者";
                taiounumberlabel.Text = "直近の対応番号";
                }
            }

        /// <summary>
        /// Fills the grid from the list of records passed as the worker argument, looking up status
        /// and responder names in masters loaded fresh from XML. Unlike the search, the first
        /// responder entry is kept. Cancellation returns at once, which skips the trailing empty
        /// row and the sort. An exception here is not caught in this method, so BackgroundWorker
        /// reports it as the error of the completed run.
        /// </summary>
        void _BackgroundWorker_DoWork_Syukei(object sender, DoWorkEventArgs e) {
            BackgroundWorker _bw = sender as BackgroundWorker;
            // data削除
            this.Invoke(new MethodInvoker(() => {
                this.dataGridView1.Rows.Clear();
                this.dataGridView1.RowCount = 0;
            }));

            // xmlのマスタ取得
            TableEngine TE = new TableEngine();
            List<MastaSutatus> mastaSutatusList = TE.GetMastaSutatusData(this.ini.TableFolderPath + "\\sutatus.xml");
            List<MastaTaiousya> mastaTaiousyaList = TE.GetMastaTaiousyaData(this.ini.TableFolderPath + "\\taiou.xml");

            // dgv
            List<LineDataClass> resultData = e.Argument as List<LineDataClass>;
            int loopCounter = 0;
            foreach (LineDataClass line in resultData) {
                if (_bw.CancellationPending) {
                    e.Cancel = true;
                    return;
                }

                MastaSutatus mastatusdata = TE.GetMastaSutatusData(mastaSutatusList, line.Sutatus);
                string sutatusname = mastatusdata == null ? "" : mastatusdata.Name;

                MastaTaiousya mastataiousyadata = TE.GetMastaTaiousyaData(mastaTaiousyaList, line.Taiousya);
                string taiousyaname = mastataiousyadata == null ? "" : mastataiousyadata.Name;
                this.Invoke(new MethodInvoker(() => {
                    this.dataGridView1.RowsAdd(new String[] { line.Kokyaku, line.Namecol, line.Firigana, line.Tel, line.Tel2, sutatusname, "対応履歴", line.Sex, line.Postnumber, line.Address, line.Birthday, line.Mail, line.Memo, "関連資料", taiousyaname, line.Newtaiou, line.Kaisuu, line.Subject, line.Hisnumber });
                }));

                // The Tags go on the row at RowCount - 1, which is the row the Invoke above has
                // just appended.
                dataGridView1["顧客番号", dataGridView1.RowCount - 1].Tag = line.KeyIndex;
                dataGridView1["関連資料", dataGridView1.RowCount - 1].Tag = line.Kanren;
                dataGridView1["ステータス", dataGridView1.RowCount - 1].Tag = line.Sutatus;
                dataGridView1["直近の対応者", dataGridView1.RowCount - 1].Tag = line.Taiousya;
                dataGridView1["対応回数", dataGridView1.RowCount - 1].Tag = line.KaisuuBefore;


                loopCounter++;
                // Progress is reported every 50 records, as a running count only.
                if (loopCounter % 50 == 0) {
                    _bw.ReportProgress(loopCounter);
                }
            }
            // sort
            this.Invoke(new MethodInvoker(() => {
                // The trailing empty row is added before sorting, and the count in the status
                // label excludes it, as in the search.
                this.dataGridView1.RowsAdd();
                if (envi.Sortkind == 1) {
                    dataGridView1.Columns[envi.Colnumber].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                    dataGridView1.Sort(dataGridView1.Columns[envi.Colnumber], ListSortDirection.Ascending);
                }
                else if (envi.Sortkind == 2) {
                    dataGridView1.Columns[envi.Colnumber].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                    dataGridView1.Sort(dataGridView1.Columns[envi.Colnumber], ListSortDirection.Descending);
                }
                else {
                    dataGridView1.Columns[envi.Colnumber].HeaderCell.SortGlyphDirection = SortOrder.None;
                }
                toolStripStatusLabel2.Text = (this.dataGridView1.RowCount - 1).ToString();


            }));
        }

        private void 新規データ作成ToolStripMenuItem1_Click(object sender, EventArgs e) {
            // Choosing OK lets unsaved changes be discarded without a further prompt once a new
            // folder is taken; until then they stay unsaved.
            if (!isSaved) {
                DialogResult result = MessageBox.Show("保存されていないデータがありますが、保存せずに新しいデータベースを作成してよろしいですか？", "確認",
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (result != System.Windows.Forms.DialogResult.OK) {
                    return;
                }
            }

            // The chosen folder must be completely empty. Any subfolder or file anywhere below it
            // rejects the choice, and the settings stay unchanged.
            using (FolderBrowserDialog fbd = new FolderBrowserDialog()) {
                fbd.Description = "新規データ保存先に空のフォルダを指定してください。\r\n指定されたフォルダに複数のファイルをバックアップしますので他と混同させないように空のフォルダを指定してください。";
                fbd.RootFolder = Environment.SpecialFolder.Desktop;
                fbd.ShowNewFolderButton = true;
                if (fbd.ShowDialog(this) == System.Windows.Forms.DialogResult.OK) {
                    string[] folderlist = Directory.GetDirectories(fbd.SelectedPath, "*", SearchOption.AllDirectories);
                    if (folderlist != null && folderlist.Length != 0) {
                        MessageBox.Show("空のフォルダを指定してください。");

                        return;
                    }
                    string[] filelist = Directory.GetFiles(fbd.SelectedPath, "*", SearchOption.AllDirectories);
                    if (filelist != null && filelist.Length != 0) {
                        MessageBox.Show("空のフォルダを指定してください。");

                        return;
                    }

                    // 内容を書き換えます
                    envi.SavePath = fbd.SelectedPath;

                    // 設定ファイルに保存
                    SetEnviroment();

                    isSaved = true;
                    Program.RestartApplication();
                }
            }

        }

        /// <summary>
        /// Discarding unsaved changes needs an OK answer. Cancel leaves the form unchanged.
        /// </summary>
        private void 開くToolStripMenuItem1_Click(object sender, EventArgs e) {
            if (!isSaved) {
                DialogResult result = MessageBox.Show("保存されていないデータがありますが、保存せずに別のデータベースを開いてよろしいですか？", "確認",
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (result != System.Windows.Forms.DialogResult.OK) {
                    return;
                }
            }

            // デフォルトの保存先
            using (OpenFileDialog ofd = new OpenFileDialog()) {
                ofd.FileName = "maindata.xml";
                ofd.FileOk += new CancelEventHandler(this.Ofd_FileOk);
                // The dialog starts in the current save folder if it exists. Otherwise it starts
                // in the configured default folder, which is created first if it is missing.
                if (string.IsNullOrEmpty(this.envi.SavePath) || !Directory.Exists(this.envi.SavePath)) {
                    if (!Directory.Exists(ini.savedatadirectoryini)) {
                        Directory.CreateDirectory(ini.savedatadirectoryini);
                    }
                    ofd.InitialDirectory = ini.savedatadirectoryini;
                }
                else {
                    ofd.InitialDirectory = this.envi.SavePath;
                }
                // Only a file named maindata.xml can be chosen. Ofd_FileOk is attached before the
                // dialog opens, so it can reject a choice before OK returns.
                ofd.Filter = "データファイル(maindata.xml)|maindata.xml";
                ofd.FilterIndex = 0;
                ofd.Title = "開くファイルを選択してください";
                ofd.RestoreDirectory = true;

                if (ofd.ShowDialog(this) == DialogResult.OK) {
                    // The new folder comes from the chosen file's directory. The sort column and
                    // the settings are stored before the grid is reloaded.
                    isSaved = true;
                    envi.SavePath = Path.GetDirectoryName(ofd.FileName);
                    // 設定ファイルに保存
                    SetEnviSortColumn();
                    SetEnviroment();

                    // データをクリアして
                    this.dataGridView1.CellValueChanged -= new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView1_CellValueChanged);
                    // The file path is built by plain concatenation, so any separator has to come
                    // from Maindatafilename. The grid handler is detached during the load so that
                    // filling the grid does not trigger it.
                    drw.DataReader(dataGridView1, envi.SavePath + drw.Maindatafilename, this.envi, this.ini);
                    this.dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView1_CellValueChanged);

                    // sort
                    if (envi.Sortkind == 1) {
                        dataGridView1.Columns[envi.Colnumber].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                        dataGridView1.Sort(dataGridView1.Columns[envi.Colnumber], ListSortDirection.Ascending);
                    }
                    else if (envi.Sortkind == 2) {
                        dataGridView1.Columns[envi.Colnumber].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                        dataGridView1.Sort(dataGridView1.Columns[envi.Colnumber], ListSortDirection.Descending);
                    }
                    else {
                        dataGridView1.Columns[envi.Colnumber].HeaderCell.SortGlyphDirection = SortOrder.None;
                    }
                    // The shown count subtracts one row for the trailing empty row, as in the
                    // search.
                    toolStripStatusLabel2.Text = (this.dataGridView1.RowCount - 1).ToString();

                    SetOshirase();
                }
            }


        }

        /// <summary>
        /// Without an existing save folder, the user chooses one, starting from the default folder,
        /// which is created if missing. Cancelling that choice saves nothing and leaves isSaved
        /// unchanged.
        /// </summary>
        public void 保存ToolStripMenuItem1_Click(object sender, EventArgs e) {
            // 保存先が設定されてない場合(getsavepath)
            if (String.IsNullOrEmpty(this.envi.SavePath) || !Directory.Exists(this.envi.SavePath)) {
                using (FolderBrowserDialog fbd = new FolderBrowserDialog()) {
                    fbd.Description = "フォルダを指定してください。";
                    fbd.RootFolder = Environment.SpecialFolder.Desktop;
                    string locationDir = ini.savedatadirectoryini;
                    if (!Directory.Exists(locationDir)) {
                        Directory.CreateDirectory(locationDir);
                    }
                    fbd.SelectedPath = locationDir;
                    fbd.ShowNewFolderButton = true;
                    if (fbd.ShowDialog(this) == System.Windows.Forms.DialogResult.OK) {
                        SaveData(fbd.SelectedPath + drw.Maindatafilename);
                        isSaved = true;
                        SetOshirase();
                    }
                }
            }
            else {
                // 保存
                SaveData(this.envi.SavePath + drw.Maindatafilename);
                isSaved = true;
                SetOshirase();
            }
        }
    }
}
