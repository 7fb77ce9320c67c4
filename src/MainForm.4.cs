/*
 * Handles the main window's menu, toolbar and shortcut commands for the customer data shown in
 * dataGridView1. These commands cover saving a copy of the data folder, CSV import and export,
 * printing, aggregation, the settings dialogs and the reminder filter. Most handlers open a modal
 * dialog in a using block and act on its result only after it closes. The customer dictionary
 * stored in dataGridView1.Tag is the shared source of records, and the grid keeps one trailing
 * blank row, so loops and counts stop at RowCount - 1. Handlers that let other code fill or change
 * the grid first detach DataGridView1_CellValueChanged and attach it again afterwards, so those
 * programmatic edits do not run that handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace CustomerManager
{
    public partial class mainForm : Form
    {
        /// <summary>
        /// 名前をつけて保存押下時
        /// CsvDataフォルダをコピーして指定フォルダに保存する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 名前をつけて保存ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The using block disposes the folder dialog on every exit from this handler,
            // including the early returns below.
            using (FolderBrowserDialog fbd = new FolderBrowserDialog())
            {
                fbd.Description = "フォルダを指定してください。";
                // Setting Desktop as the root limits browsing to the desktop tree, and the
                // new-folder button lets the user create an empty target folder from inside the
                // dialog.
                fbd.RootFolder = System.Environment.SpecialFolder.Desktop;
                fbd.SelectedPath = "";
                fbd.ShowNewFolderButton = true;
                // Passing this as owner keeps the dialog modal over the main form; any result
                // other than OK ends the handler with nothing copied or saved.
                if (fbd.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    // The target has to be completely empty, so any subdirectory at any depth
                    // rejects it before files are checked.
                    string[] dirs = System.IO.Directory.GetDirectories(@fbd.SelectedPath, "*", System.IO.SearchOption.AllDirectories);

                    if (dirs != null && dirs.Length != 0)
                    {
                        MessageBox.Show("空のフォルダを指定してください。");
                        return;
                    }
                    // Files are checked separately because GetDirectories reports only folders, so
                    // a folder holding only files would otherwise pass the first check.
                    string[] files = System.IO.Directory.GetFiles(@fbd.SelectedPath, "*", System.IO.SearchOption.AllDirectories);

                    if (files != null && files.Length != 0)
                    {
                        MessageBox.Show("空のフォルダを指定してください。");
                        return;
                    }
                    try
                    {
                        // Copies the whole data folder at envi.SavePath into the chosen folder;
                        // AllDialogs shows the Windows progress and overwrite dialogs, and
                        // UICancelOption.DoNothing makes a user cancel end the copy without an
                        // exception.
                        Microsoft.VisualBasic.FileIO.FileSystem.CopyDirectory(envi.SavePath, fbd.SelectedPath, Microsoft.VisualBasic.FileIO.UIOption.AllDialogs, Microsoft.VisualBasic.FileIO.UICancelOption.DoNothing);
                    }
                    catch (Exception ex)
                    {
                        // The exception text is appended to the prompt, and returning here skips
                        // SaveData, so isSaved keeps its old value when the copy fails.
                        MessageBox.Show("別のフォルダへ保存してください。\r\n" + ex.Message);
                        return;
                    }
                    // The main data file is written into the new folder after the copy, so the
                    // current screen data replaces the copied file; the path is built by plain
                    // string concatenation and no separator is added here.
                    SaveData(fbd.SelectedPath + drw.Maindatafilename);
                    // The flag is set only after both the copy and the write have returned, so a
                    // failure in either step leaves the data marked as it was.
                    isSaved = true;
                    // SetOshirase runs last so the reminder state reflects the data as just saved.
                    SetOshirase();
                }
            }
        }

        /// <summary>
        /// 終了押下時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 終了ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Close raises the form's closing events, so any closing handler of this form runs
            // before the window goes away.
            this.Close();
        }

        /// <summary>
        /// インポート押下時
        /// CSVファイルのデータをインポートする
        /// 「CSVファイルからインポート」画面を開く
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void インポートToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Removing a newly created delegate works because delegates with the same target
                // and method compare equal; the handler is detached so grid values written during
                // the import do not run it.
                this.dataGridView1.CellValueChanged -= new DataGridViewCellEventHandler(DataGridView1_CellValueChanged);
                using (ImportOfMainForm ifm = new ImportOfMainForm())
                {
                    //メイン画面のデータを保持する
                    ifm.SetData(this,ini);
                    // Only an OK result marks the data as unsaved; any other result leaves isSaved
                    // unchanged.
                    if (ifm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        isSaved = false;
                    }
                }
            }
            finally
            {
                // Reattaching in finally restores the handler even when the import dialog throws.
                this.dataGridView1.CellValueChanged += new DataGridViewCellEventHandler(DataGridView1_CellValueChanged);
            }
        }

        /// <summary>
        /// エクスポート押下時
        /// 表示されているデータをCSV出力する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void エクスポートToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A row count of one means only the trailing blank row is left, so there is nothing to
            // export.
            if (dataGridView1.RowCount <= 1)
            {
                MessageBox.Show("エクスポートするデータが存在しません。");
                return;
            }
            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                sfd.FileName = "export.csv";
                // The dialog opens in the user's desktop folder with export.csv as the suggested
                // name.
                sfd.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory);

                // The filter offers only .csv files, and FilterIndex is 1-based, so 1 selects that
                // single entry.
                sfd.Filter = "CSVファイル(*.csv)|*.csv";
                sfd.FilterIndex = 1;
                sfd.Title = "保存先のファイルを選択してください";

                // RestoreDirectory puts the process's current directory back after the dialog
                // closes, so where the user browsed does not change later relative paths.
                sfd.RestoreDirectory = true;
                // Sfd_FileOk runs when the user confirms a file name and before ShowDialog
                // returns; setting Cancel in it keeps the dialog open, so OK is never returned for
                // that name.
                sfd.FileOk += new CancelEventHandler(this.Sfd_FileOk);
                if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // One StringBuilder is reused for every line, and its Length is reset to zero
                    // before each line is built.
                    StringBuilder sb = new StringBuilder();
                    //現在ユーザーが参照しているデータでCSVを吐き出す
                    using (StreamWriter sw = new StreamWriter(sfd.FileName, false, Encoding.GetEncoding("shift_jis")))
                    {
                        // The loop stops before the last grid row, which is the trailing blank
                        // row; the writer opened above overwrites any existing file and writes
                        // Shift_JIS text.
                        for (int row = 0; row < dataGridView1.RowCount - 1; row++)
                        {
                            // The header is written once, just before the first data row, and
                            // lists the same 18 fields in the same order as each data line; the
                            // 対応履歴 column the grid also holds has no field in the file.
                            if (row == 0)
                            {
                                sb.Length = 0;
                                sb.Append("\"");
                                sb.Append("顧客番号");
                                sb.Append("\"");
                                sb.Append(",");
                                sb.Append("\"");
                                sb.Append("名前");
                                sb.Append("\"");
                                sb.Append(",");
                                sb.Append("\"");
                                sb.Append("ふりがな");
                                sb.Append("\"");
                                sb.Append(",");
                                sb.Append("\"");
                                sb.Append("電話番号");
                                sb.Append("\"");
                                sb.Append(",");
                                sb.Append("\"");
                                sb.Append("電話番号2");
                                sb.Append("\"");
                                sb.Append(",");
                                sb.Append("\"");
                                sb.Append("ステータス");
                                sb.Append("\"");
                                sb.Append(",");
                                sb.Append("\"");
                                sb.Append("性別");
                                sb.Append("\"");
                                sb.Append(",");
                                sb.Append("\"");
                                sb.Append("郵便番号");
                                sb.Append("\"");
                                sb.Append(",");
                                sb.Append("\"");
                                sb.Append("住所");
                                sb.Append("\"");
                                sb.Append(",");
                                sb.Append("\"");
                                sb.Append("誕生日");
                                sb.Append("\"");
                                sb.Append(",");
                                sb.Append("\"");
                                sb.Append("メールアドレス");
                                sb.Append("\"");
                                sb.Append(",");
                                sb.Append("\"");
                                sb.Append("メモ");
                                sb.Append("\"");
                                sb.Append(",");
                                sb.Append("\"");
                                sb.Append("関連資料");
                                sb.Append("\"");
                                sb.Append(",");
                                sb.Append("\"");
                                sb.Append("直近の対応者");
                                sb.Append("\"");
                                sb.Append(",");
                                sb.Append("\"");
                                sb.Append("最新対応日");
                                sb.Append("\"");
                                sb.Append(",");
                                sb.Append("\"");
                                sb.Append("対応回数");
                                sb.Append("\"");
                                sb.Append(",");
                                sb.Append("\"");
                                sb.Append("直近の件名");
                                sb.Append("\"");
                                sb.Append(",");
                                sb.Append("\"");
                                sb.Append("直近の対応番号");
                                sb.Append("\"");
                                // The header ends without a trailing comma, and WriteLine supplies
                                // the line break.
                                sw.WriteLine(sb.ToString());
                            }
                            //行追加
                            sb.Length = 0;
                            //顧客番号
                            sb.Append("\"");
                            // Cells are read by column name, so reordering columns on screen does
                            // not change the CSV column order. Null cells become empty quoted
                            // fields, and a double quote in a value is doubled.
                            sb.Append(dataGridView1["顧客番号", row].Value == null ? "" : dataGridView1["顧客番号", row].Value.ToString().Replace("\"", "\"\""));
                            sb.Append("\"");
                            sb.Append(",");
                            //名前
                            sb.Append("\"");
                            // Every plain field follows the same pattern: a null cell becomes an
                            // empty quoted field, and otherwise the cell text is wrapped in quotes
                            // with inner quotes doubled, so a value like say "hi" is written as
                            // "say ""hi""".
                            sb.Append(dataGridView1["名前", row].Value == null ? "" : dataGridView1["名前", row].Value.ToString().Replace("\"", "\"\""));
                            sb.Append("\"");
                            sb.Append(",");
                            //ふりがな
                            sb.Append("\"");
                            sb.Append(dataGridView1["ふりがな", row].Value == null ? "" : dataGridView1["ふりがな", row].Value.ToString().Replace("\"", "\"\""));
                            sb.Append("\"");
                            sb.Append(",");
                            //電話番号
                            sb.Append("\"");
                            sb.Append(dataGridView1["電話番号", row].Value == null ? "" : dataGridView1["電話番号", row].Value.ToString().Replace("\"", "\"\""));
                            sb.Append("\"");
                            sb.Append(",");
                            //電話番号2
                            sb.Append("\"");
                            sb.Append(dataGridView1["電話番号2", row].Value == null ? "" : dataGridView1["電話番号2", row].Value.ToString().Replace("\"", "\"\""));
                            sb.Append("\"");
                            sb.Append(",");
                            //ステータス
                            sb.Append("\"");
                            // The status cell's Value holds the display name, and the ID stays in
                            // its Tag, so the file carries the name.
                            sb.Append(dataGridView1["ステータス", row].Value == null ? "" : dataGridView1["ステータス", row].Value.ToString().Replace("\"", "\"\""));
                            sb.Append("\"");
                            sb.Append(",");
                            //性別
                            sb.Append("\"");
                            sb.Append(dataGridView1["性別", row].Value == null ? "" : dataGridView1["性別", row].Value.ToString().Replace("\"", "\"\""));
                            sb.Append("\"");
                            sb.Append(",");
                            //郵便番号
                            sb.Append("\"");
                            sb.Append(dataGridView1["郵便番号", row].Value == null ? "" : dataGridView1["郵便番号", row].Value.ToString().Replace("\"", "\"\""));
                            sb.Append("\"");
                            sb.Append(",");
                            //住所
                            sb.Append("\"");
                            sb.Append(dataGridView1["住所", row].Value == null ? "" : dataGridView1["住所", row].Value.ToString().Replace("\"", "\"\""));
                            sb.Append("\"");
                            sb.Append(",");
                            //誕生日
                            sb.Append("\"");
                            sb.Append(dataGridView1["誕生日", row].Value == null ? "" : dataGridView1["誕生日", row].Value.ToString().Replace("\"", "\"\""));
                            sb.Append("\"");
                            sb.Append(",");
                            //メールアドレス
                            sb.Append("\"");
                            sb.Append(dataGridView1["メールアドレス", row].Value == null ? "" : dataGridView1["メールアドレス", row].Value.ToString().Replace("\"", "\"\""));
                            sb.Append("\"");
                            sb.Append(",");
                            //メモ
                            sb.Append("\"");
                            sb.Append(dataGridView1["メモ", row].Value == null ? "" : dataGridView1["メモ", row].Value.ToString().Replace("\"", "\"\""));
                            sb.Append("\"");
                            sb.Append(",");
                            //関連資料
                            sb.Append("\"");
                            // Related materials come from the cell's Tag instead of its Value,
                            // because the rebuild below stores the list in the Tag while the cell
                            // shows a fixed label.
                            if (dataGridView1["関連資料", row].Tag != null)
                            {
                                // The as-cast yields null for a Tag of any other type, which
                                // leaves the field as an empty quoted value.
                                List<string> kanren = dataGridView1["関連資料", row].Tag as List<string>;
                                if (kanren != null && kanren.Count > 0)
                                {
                                    int kk = 0;
                                    foreach (string str in kanren)
                                    {
                                        sb.Append(@str);
                                        // A separator is added only between entries: three entries
                                        // a, b and c give a, CRLF, b, CRLF, c inside one quoted
                                        // field, and one entry gives no break, so a customer can
                                        // span several physical lines of the file.
                                        if (kk != kanren.Count - 1)
                                        {
                                            sb.Append("\r\n");
                                        }
                                        kk++;
                                    }
                                }
                            }
                            // The closing quote is written even when the list is missing or empty,
                            // giving an empty quoted field.
                            sb.Append("\"");
                            sb.Append(",");

                            //直近の対応者
                            sb.Append("\"");
                            // Like the status, the responder cell shows the name and keeps the ID
                            // in its Tag, so the name is exported.
                            sb.Append(dataGridView1["直近の対応者", row].Value == null ? "" : dataGridView1["直近の対応者", row].Value.ToString().Replace("\"", "\"\""));
                            sb.Append("\"");
                            sb.Append(",");
                            //直近の対応年月日
                            sb.Append("\"");
                            sb.Append(dataGridView1["最新対応日", row].Value == null ? "" : dataGridView1["最新対応日", row].Value.ToString().Replace("\"", "\"\""));
                            sb.Append("\"");
                            sb.Append(",");
                            //対応回数
                            sb.Append("\"");
                            // The count cell's Value is exported; the KaisuuBefore value kept in
                            // its Tag is not written.
                            sb.Append(dataGridView1["対応回数", row].Value == null ? "" : dataGridView1["対応回数", row].Value.ToString().Replace("\"", "\"\""));
                            sb.Append("\"");
                            sb.Append(",");
                            //直近の件名
                            sb.Append("\"");
                            sb.Append(dataGridView1["直近の件名", row].Value == null ? "" : dataGridView1["直近の件名", row].Value.ToString().Replace("\"", "\"\""));
                            sb.Append("\"");
                            sb.Append(",");
                            //直近の対応番号
                            sb.Append("\"");
                            sb.Append(dataGridView1["直近の対応番号", row].Value == null ? "" : dataGridView1["直近の対応番号", row].Value.ToString().Replace("\"", "\"\""));
                            sb.Append("\"");
                            // The last field has no trailing comma, so each data line has the same
                            // 18 fields as the header.
                            sw.WriteLine(sb.ToString());
                        }
                        sw.Close();
                    }
                    // The message appears only after the using block has closed the writer, so the
                    // file is complete by then.
                    MessageBox.Show("表示データをエクスポートしました。");
                }
            }
        }

        /// <summary>
        /// 一覧印刷押下時
        /// 印刷フォームへ遷移する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 一覧印刷ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // The print form gets the grid itself, so it works from the rows currently shown,
            // including any filter or sort.
            using (PrintForm pf = new PrintForm())
            {
                // PrintKindType.ALL selects the list print, while the label menu items below pass
                // other kinds.
                pf.Setini(dataGridView1, PrintKindType.ALL);
                pf.ShowDialog();
            }
        }

        /// <summary>
        /// 面2列5段押下時
        /// 印刷フォームへ遷移する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 面2列5段ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            using (PrintForm pf = new PrintForm())
            {
                // The 2-column, 5-row menu item passes TAKU10.
                pf.Setini(dataGridView1, PrintKindType.TAKU10);
                pf.ShowDialog();
            }
        }

        /// <summary>
        /// 面２列６段押下時
        /// 印刷フォームへ遷移する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 面2列6段ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            using (PrintForm pf = new PrintForm())
            {
                // The 2-column, 6-row menu item passes TAKU12; otherwise this matches the other
                // print handlers.
                pf.Setini(dataGridView1, PrintKindType.TAKU12);
                pf.ShowDialog();
            }
        }

        /// <summary>
        /// 年代別対応回数押下時
        /// SyukeiFormをTypeを指定して起動
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 年代別対応回数ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The three aggregation handlers differ only in the SyukeiType passed to SetIni: Old,
            // Post or Date.
            using (SyukeiForm sf = new SyukeiForm())
            {
                sf.SetIni(SyukeiType.Old, dataGridView1, ini);
                // Only an OK result starts the worker, and FindList is read after the selection
                // dialog has closed.
                if (sf.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        // The grid handler is detached while the aggregation worker runs, so
                        // changes made to the grid during that work do not run it.
                        this.dataGridView1.CellValueChanged -= new DataGridViewCellEventHandler(DataGridView1_CellValueChanged);
                        using (ProgressForm pf = new ProgressForm())
                        {
                            // _Argument carries the selected list to the worker, and the cast on
                            // the next line requires it to be a List<LineDataClass>, or an
                            // InvalidCastException is thrown before the progress form opens.
                            pf._Argument = sf.FindList;
                            // The progress bar runs from 0 to the number of records, one step per
                            // record.
                            pf._ProgressBar.Maximum = ((List<LineDataClass>)pf._Argument).Count;
                            pf._ProgressBar.Minimum = 0;
                            // DoWork has to be attached before ShowDialog, because the modal call
                            // does not return until the progress form closes.
                            pf._BackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(_BackgroundWorker_DoWork_Syukei);
                            pf.ShowDialog();
                        }
                    }
                    finally
                    {
                        // The finally block reattaches the handler even if the progress form or
                        // the cast throws.
                        this.dataGridView1.CellValueChanged += new DataGridViewCellEventHandler(DataGridView1_CellValueChanged);
                    }
                }
            }
        }

        /// <summary>
        /// 郵便番号別対応回数押下時
        /// SyukeiFormをTypeを指定して起動
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 郵便番号別対応回数ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (SyukeiForm sf = new SyukeiForm())
            {
                // Same flow as the age-group handler, with SyukeiType.Post.
                sf.SetIni(SyukeiType.Post, dataGridView1, ini);
                if (sf.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        this.dataGridView1.CellValueChanged -= new DataGridViewCellEventHandler(DataGridView1_CellValueChanged);

                        using (ProgressForm pf = new ProgressForm())
                        {
                            pf._Argument = sf.FindList;
                            pf._ProgressBar.Maximum = ((List<LineDataClass>)pf._Argument).Count;
                            pf._ProgressBar.Minimum = 0;
                            pf._BackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(_BackgroundWorker_DoWork_Syukei);
                            pf.ShowDialog();
                        }
                    }
                    finally
                    {
                        this.dataGridView1.CellValueChanged += new DataGridViewCellEventHandler(DataGridView1_CellValueChanged);
                    }
                }
            }
        }

        /// <summary>
        /// 対応時期別対応回数押下時
        /// SyukeiFormをTypeを指定して起動
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 対応時期別対応回数ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (SyukeiForm sf = new SyukeiForm())
            {
                // Same flow as the age-group handler, with SyukeiType.Date.
                sf.SetIni(SyukeiType.Date, dataGridView1, ini);
                if (sf.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        this.dataGridView1.CellValueChanged -= new DataGridViewCellEventHandler(DataGridView1_CellValueChanged);

                        using (ProgressForm pf = new ProgressForm())
                        {
                            pf._Argument = sf.FindList;
                            pf._ProgressBar.Maximum = ((List<LineDataClass>)pf._Argument).Count;
                            pf._ProgressBar.Minimum = 0;
                            pf._BackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(_BackgroundWorker_DoWork_Syukei);
                            pf.ShowDialog();
                        }
                    }
                    finally
                    {
                        this.dataGridView1.CellValueChanged += new DataGridViewCellEventHandler(DataGridView1_CellValueChanged);
                    }
                }
            }
        }

        /// <summary>
        /// 表示列設定押下時
        /// 「表示列設定」画面を開く
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 表示列設定ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (DisplayMainColumnsForm form = new DisplayMainColumnsForm())
            {
                // The column settings form is loaded from envi, the same settings object that ini
                // and SetEnviroment use afterwards.
                form.SetListView(envi);
                form.ShowDialog();
                // isChanged is read after the form closes, whatever the dialog result; only a
                // change applies the settings again.
                if (form.isChanged)
                {
                    // The column status from envi is applied to the grid through ini first, then
                    // SetEnviroment reapplies the rest of the settings.
                    ini.SetAllStatusformEnviroment(envi, dataGridView1);
                    SetEnviroment();
                }
            }
        }

        /// <summary>
        /// テーブルステータス・対応者設定押下時
        /// 「テーブルステータス・対応者設定」画面を開く
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void テーブルステータス対応者設定ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The grid handler stays detached while the master lists are edited and the data
                // is saved, and finally attaches it again.
                dataGridView1.CellValueChanged -= new DataGridViewCellEventHandler(DataGridView1_CellValueChanged);

                using (EnviromentForm ef = new EnviromentForm())
                {
                    // Both master files sit in ini.TableFolderPath, under the same names that the
                    // reminder rebuild reads below.
                    string taiouPath = ini.TableFolderPath + @"\taiou.xml";
                    string sutatPath = ini.TableFolderPath + @"\sutatus.xml";
                    ef.SetListBox(taiouPath, sutatPath, this);

                    // The dialog is modal with this form as owner, so the flags below are read
                    // only after the editing is done.
                    ef.ShowDialog(this);

                    // The status list and the responder combo box are refreshed independently,
                    // each only when its own master was edited.
                    if (ef.IssutasuEditted)
                    {
                        SetSutatusListbox();
                    }
                    if (ef.IstaiousyaEditted)
                    {
                        SetTaiouCombobox();
                    }
                    // A hard cast is used, so a Tag that is not this dictionary throws an
                    // InvalidCastException; the finally block still reattaches the handler.
                    Dictionary<string, LineDataClass> hs = (Dictionary<string, LineDataClass>)dataGridView1.Tag;
                    // Data is saved only when at least one customer is loaded; with an empty
                    // dictionary nothing is written and isSaved is left alone.
                    if (hs.Count > 0)
                    {
                        //画面のデータが存在する場合、保存する
                        SaveData(Envimen.SavePath + drw.Maindatafilename);
                        // The flag is set only after SaveData has returned.
                        isSaved = true;
                    }
                }
            }
            finally
            {
                dataGridView1.CellValueChanged += new DataGridViewCellEventHandler(DataGridView1_CellValueChanged);
            }
        }

        /// <summary>
        /// お知らせ設定押下時
        /// 「お知らせ設定」画面を開く
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void お知らせ設定ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            using (OshiraseForm of = new OshiraseForm())
            {

                // The reminder settings form receives envi and ini, and this handler reads nothing
                // back from the form itself.
                of.SetData(envi, ini);
                // SetOshirase runs only on OK, so cancelling leaves the reminder state as it was.
                if (of.ShowDialog() == DialogResult.OK)
                {
                    //お知らせ情報取得
                    SetOshirase();
                }
            }
        }

        /// <summary>
        /// 環境設定押下時
        /// 「環境設定」画面を開く
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 環境設定ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            using (SettingForm sf = new SettingForm())
            {
                // The settings checkbox has the opposite meaning of envi.IsConfirmMessageboxShow,
                // so the value is negated on the way in and again on the way out; for example,
                // true becomes false in the form and, if left unchanged, true again.
                sf.IsConfirmMesssageBoxShow = !envi.IsConfirmMessageboxShow;
                // SavePlace is shown to the user, but this handler does not copy it back into
                // envi.
                sf.SavePlace = envi.SavePath;
                // The settings form reports acceptance with Yes, not OK; any other result discards
                // the edits.
                if (sf.ShowDialog() == System.Windows.Forms.DialogResult.Yes)
                {
                    envi.IsConfirmMessageboxShow = !sf.IsConfirmMesssageBoxShow;
                    SetEnviroment();
                }
            }
        }

        /// <summary>
        /// ライセンス認証押下時
        /// 「ライセンス認証」画面を開く
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ライセンス認証ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            using (LicenseForm lf = new LicenseForm())
            {
                lf.SetIni();
                lf.ShowDialog();
                // _IsLicensed takes the form's value whatever way the dialog was closed, so even a
                // cancel updates it.
                _IsLicensed = lf.IsLicensedAndFileExists;
            }
        }

        /// <summary>
        /// 機能紹介押下時
        /// ブラウザを開きガイドサイトに遷移
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 機能紹介ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Process.Start with a web address opens the default browser on .NET Framework, where
            // shell execution is the default.
            System.Diagnostics.Process.Start("http://www.vendor.example/kokyaku1kanri/help.html");
        }

        /// <summary>
        /// バージョン情報押下時
        /// メッセージボックスを開き、お客様情報一括管理のバージョンを表示する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void バージョンToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // The version comes from the version resource of the running assembly's file, and
            // ProductVersion is shown as it is stored there.
            System.Diagnostics.FileVersionInfo ver = System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location);
            // MessageBoxIcon.None shows the version without an icon.
            MessageBox.Show(ver.ProductVersion, "バージョン情報", MessageBoxButtons.OK, MessageBoxIcon.None);
        }

        /// <summary>
        /// お知らせ情報押下時
        /// お知らせ結果画面に遷移する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            // The button's text serves as the no-reminder marker; the match is exact, including
            // the accelerator and the trailing dots, so any other text falls through to the result
            // form.
            if (toolStrip1.Items["toolStripButton1"].Text == "お知らせ無し(&U)...")
            {
                MessageBox.Show("お知らせ情報はありません。\r\n\r\n設定を変更したい場合は、「設定」―「お知らせ設定」画面で変更してください。");
                return;
            }
            using (OshiraseResultForm orf = new OshiraseResultForm())
            {
                // The as-cast gives null for a Tag of any other type, and the foreach below would
                // then throw, so the Tag must hold the customer dictionary.
                Dictionary<string, LineDataClass> hs = dataGridView1.Tag as Dictionary<string, LineDataClass>;
                // dtNow is taken once, so every record is compared with the same calendar day even
                // if the loop runs past midnight.
                DateTime dtNow = DateTime.Now;
                // cnt counts matches of the response-date rule and cnt2 matches of the birthday
                // rule; this loop has no continue, so one customer can be counted in both.
                int cnt = 0;
                int cnt2 = 0;

                //お知らせ対象件数を取得
                foreach (LineDataClass hd in hs.Values)
                {
                    DateTime dt;
                    //対応年月日前
                    if (envi.OshiraseIsbeforetaioudate && DateTime.TryParse(hd.Newtaiou, out dt))
                    {
                        int hitkaisu = 0;
                        // The response count must parse as an integer and lie in the inclusive
                        // range; with minimum 1 and maximum 3, counts 1, 2 and 3 pass and 0 or 4
                        // do not.
                        if (int.TryParse(hd.Kaisuu, out hitkaisu))
                        {
                            if (envi.OshiraseBeforeKaisuu <= hitkaisu && hitkaisu <= envi.OshiraseBeforeKaisuuMax)
                            {
                                // ToShortDateString compares calendar days in the current culture
                                // and ignores the time of day; with 7日後, a latest response on the
                                // 3rd matches on the 10th, an empty setting matches a response
                                // dated today, and any other text never matches.
                                if (envi.OshiraseBeforedatelate == "翌日" && dt.AddDays(1).ToShortDateString() == dtNow.ToShortDateString() ||
                                    envi.OshiraseBeforedatelate == "7日後" && dt.AddDays(7).ToShortDateString() == dtNow.ToShortDateString() ||
                                    envi.OshiraseBeforedatelate == "14日後" && dt.AddDays(14).ToShortDateString() == dtNow.ToShortDateString() ||
                                    envi.OshiraseBeforedatelate == "30日後" && dt.AddDays(30).ToShortDateString() == dtNow.ToShortDateString() ||
                                    envi.OshiraseBeforedatelate == "90日後" && dt.AddDays(90).ToShortDateString() == dtNow.ToShortDateString() ||
                                    string.IsNullOrEmpty(envi.OshiraseBeforedatelate) && dt.ToShortDateString() == dtNow.ToShortDateString())
                                {
                                    cnt++;
                                }
                            }
                        }
                    }
                    //誕生日
                    if (envi.OshiraseIsbirthday)
                    {
                        // A missing response date becomes an empty string, so the year-window
                        // tests below fail for that customer.
                        string taiou = (hd.Newtaiou == null) ? "" : hd.Newtaiou;
                        DateTime dtbirthday;
                        // A birthday that does not parse as a date excludes the customer from the
                        // birthday rule.
                        if (DateTime.TryParse(hd.Birthday, out dtbirthday))
                        {
                            int hitkaisu = 0;
                            if (int.TryParse(hd.Kaisuu, out hitkaisu))
                            {
                                if (envi.OshiraseBirthdayKaisuu <= hitkaisu && hitkaisu <= envi.OshiraseBirthdayKaisuuMax)
                                {
                                    // Builds the birthday in the year of the day
                                    // OshiraseBirthdaylate days ahead as a date, clamping the day
                                    // to the length of the month. A birthday on the 29th of
                                    // February becomes the 28th in a non-leap year, so such
                                    // customers still get a reminder every year.
                                    int year = dtNow.AddDays(envi.OshiraseBirthdaylate).Year;
                                    DateTime dtkari = new DateTime(year, dtbirthday.Month, Math.Min(dtbirthday.Day, DateTime.DaysInMonth(year, dtbirthday.Month)));
                                    // With a lead of 7 days and today the 26th of December, the
                                    // target day is in the next year, so a birthday on the 2nd of
                                    // January is built in that year and 7 days before it is today,
                                    // which counts as a match.
                                    if (dtkari.AddDays(envi.OshiraseBirthdaylate * -1).ToShortDateString() == dtNow.ToShortDateString())
                                    {
                                        DateTime dtread;
                                        // An empty window accepts every birthday match; 1年以内 to
                                        // 10年以内 require a latest response date that parses and is
                                        // no older than that many years from now, and any other
                                        // text rejects the customer.
                                        if (string.IsNullOrEmpty(envi.OshiraseBirthdayBefore) || (envi.OshiraseBirthdayBefore == "1年以内" && DateTime.TryParse(taiou, out dtread) && dtread >= DateTime.Now.AddYears(-1))
                                        || (envi.OshiraseBirthdayBefore == "2年以内" && DateTime.TryParse(taiou, out dtread) && dtread >= DateTime.Now.AddYears(-2))
                                        || (envi.OshiraseBirthdayBefore == "3年以内" && DateTime.TryParse(taiou, out dtread) && dtread >= DateTime.Now.AddYears(-3))
                                        || (envi.OshiraseBirthdayBefore == "5年以内" && DateTime.TryParse(taiou, out dtread) && dtread >= DateTime.Now.AddYears(-5))
                                        || (envi.OshiraseBirthdayBefore == "10年以内" && DateTime.TryParse(taiou, out dtread) && dtread >= DateTime.Now.AddYears(-10)))
                                        {
                                            cnt2++;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // The settings go to the result form together with both counts, so it can show the
                // criteria that produced them; the arguments are positional.
                orf.SetData(envi.OshiraseIsbeforetaioudate, envi.OshiraseBeforedatelate, envi.OshiraseBeforeKaisuu, envi.OshiraseBeforeKaisuuMax, cnt, envi.OshiraseIsbirthday, envi.OshiraseBirthdaylate, envi.OshiraseBirthdayKaisuu, envi.OshiraseBirthdayKaisuuMax, cnt2, envi.OshiraseBirthdayBefore);
                // Only OK replaces the grid contents with the matching customers; any other result
                // leaves the grid untouched.
                if (orf.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    //非表示データを復活
                    dataGridView1.Rows.Clear();
                    // The grid is emptied while the dictionary in its Tag stays as it is, so every
                    // customer can still be checked and refilled from it.
                    dataGridView1.RowCount = 0;
                    // The status and responder master lists are loaded once, before the loop, and
                    // are then looked up for each matching record.
                    TableEngine te = new TableEngine();
                    List<MastaSutatus> mss = te.GetMastaSutatusData(ini.TableFolderPath + @"\sutatus.xml");
                    List<MastaTaiousya> mts = te.GetMastaTaiousyaData(ini.TableFolderPath + @"\taiou.xml");
               
                    // The handler is detached before rows are added and attached again only at the
                    // end of this block.
                    dataGridView1.CellValueChanged -= new DataGridViewCellEventHandler(DataGridView1_CellValueChanged);
                    foreach (LineDataClass hd in hs.Values)
                    {
                        // The rules below repeat the counting loop, so the rows added correspond
                        // to cnt and cnt2, except that a customer matching both rules is shown
                        // once.
                        string taiou = (hd.Newtaiou == null) ? "" : hd.Newtaiou;

                        //対応年月日前
                        DateTime dt;

                        // This loop parses the null-safe copy of the response date; a null date
                        // fails either way.
                        if (envi.OshiraseIsbeforetaioudate && DateTime.TryParse(taiou, out dt))
                        {
                            int hitkaisu = 0;
                            if (int.TryParse(hd.Kaisuu, out hitkaisu))
                            {
                                if (envi.OshiraseBeforeKaisuu <= hitkaisu && hitkaisu <= envi.OshiraseBeforeKaisuuMax)
                                {
                                    if (envi.OshiraseBeforedatelate == "翌日" && dt.AddDays(1).ToShortDateString() == dtNow.ToShortDateString() ||
                                    envi.OshiraseBeforedatelate == "7日後" && dt.AddDays(7).ToShortDateString() == dtNow.ToShortDateString() ||
                                    envi.OshiraseBeforedatelate == "14日後" && dt.AddDays(14).ToShortDateString() == dtNow.ToShortDateString() ||
                                    envi.OshiraseBeforedatelate == "30日後" && dt.AddDays(30).ToShortDateString() == dtNow.ToShortDateString() ||
                                    envi.OshiraseBeforedatelate == "90日後" && dt.AddDays(90).ToShortDateString() == dtNow.ToShortDateString() ||
                                    string.IsNullOrEmpty(envi.OshiraseBeforedatelate) && dt.ToShortDateString() == dtNow.ToShortDateString())
                                    {
                                        // Stored status and responder IDs are turned into display
                                        // names through the master lists, and an ID not found
                                        // becomes an empty string.
                                        MastaSutatus ms = te.GetMastaSutatusData(mss, hd.Sutatus);
                                        string sStatus = (ms == null) ? "" : ms.Name;
                                        MastaTaiousya mt = te.GetMastaTaiousyaData(mts, hd.Taiousya);
                                        string sTaiou = (mt == null) ? "" : mt.Name;
                                        // The values are positional, so their order has to match
                                        // the grid's column order.
                                        dataGridView1.RowsAdd(hd.Kokyaku, hd.Namecol, hd.Firigana, hd.Tel, hd.Tel2, sStatus, "対応履歴", hd.Sex, hd.Postnumber, hd.Address, hd.Birthday, hd.Mail, hd.Memo, "関連資料", sTaiou, hd.Newtaiou, hd.Kaisuu, hd.Subject, hd.Hisnumber);
                                        // The Tags keep what the display values lose: KeyIndex
                                        // links the row to its dictionary record, the Kanren list
                                        // is what the CSV export reads, and the status, responder
                                        // and previous count values are kept alongside their
                                        // displayed values.
                                        dataGridView1["顧客番号", dataGridView1.RowCount - 1].Tag = hd.KeyIndex;
                                        dataGridView1["関連資料", dataGridView1.RowCount - 1].Tag = hd.Kanren;
                                        dataGridView1["ステータス", dataGridView1.RowCount - 1].Tag = hd.Sutatus;
                                        dataGridView1["直近の対応者", dataGridView1.RowCount - 1].Tag = hd.Taiousya;
                                        dataGridView1["対応回数", dataGridView1.RowCount - 1].Tag = hd.KaisuuBefore;
                                        
                                        // continue stops a customer already added by the
                                        // response-date rule from being added again by the
                                        // birthday rule.
                                        continue;
                                    }
                                }
                            }
                        }
                        //誕生日
                        DateTime dtbirthday;
                        // The birthday rule runs only when it is enabled and the birthday parses
                        // as a date.
                        if (envi.OshiraseIsbirthday && DateTime.TryParse(hd.Birthday, out dtbirthday))
                        {
                            int hitkaisu = 0;
                            if (int.TryParse(hd.Kaisuu, out hitkaisu))
                            {
                                //回数が設定値以上で、回数範囲以下
                                if (envi.OshiraseBirthdayKaisuu <= hitkaisu && hitkaisu <= envi.OshiraseBirthdayKaisuuMax)
                                {
                                    // The target year and the day clamp match the counting loop,
                                    // so the rows shown agree with cnt2.
                                    int year = dtNow.AddDays(envi.OshiraseBirthdaylate).Year;
                                    DateTime dtkari = new DateTime(year, dtbirthday.Month, Math.Min(dtbirthday.Day, DateTime.DaysInMonth(year, dtbirthday.Month)));
                                    // Same lead-day rule as the counting loop:
                                    // OshiraseBirthdaylate days before that birthday.
                                    if (dtkari.AddDays(envi.OshiraseBirthdaylate * -1).ToShortDateString() == dtNow.ToShortDateString())
                                    {
                                        DateTime dtread;
                                        if (string.IsNullOrEmpty(envi.OshiraseBirthdayBefore) || (envi.OshiraseBirthdayBefore == "1年以内" && DateTime.TryParse(taiou, out dtread) && dtread >= DateTime.Now.AddYears(-1))
                                        || (envi.OshiraseBirthdayBefore == "2年以内" && DateTime.TryParse(taiou, out dtread) && dtread >= DateTime.Now.AddYears(-2))
                                        || (envi.OshiraseBirthdayBefore == "3年以内" && DateTime.TryParse(taiou, out dtread) && dtread >= DateTime.Now.AddYears(-3))
                                        || (envi.OshiraseBirthdayBefore == "5年以内" && DateTime.TryParse(taiou, out dtread) && dtread >= DateTime.Now.AddYears(-5))
                                        || (envi.OshiraseBirthdayBefore == "10年以内" && DateTime.TryParse(taiou, out dtread) && dtread >= DateTime.Now.AddYears(-10)))
                                        {
                                            MastaSutatus ms = te.GetMastaSutatusData(mss, hd.Sutatus);
                                            string sStatus = (ms == null) ? "" : ms.Name;
                                            MastaTaiousya mt = te.GetMastaTaiousyaData(mts, hd.Taiousya);
                                            string sTaiou = (mt == null) ? "" : mt.Name;
                                            dataGridView1.RowsAdd(hd.Kokyaku, hd.Namecol, hd.Firigana, hd.Tel, hd.Tel2, sStatus, "対応履歴", hd.Sex, hd.Postnumber, hd.Address, hd.Birthday, hd.Mail, hd.Memo, "関連資料", sTaiou, hd.Newtaiou, hd.Kaisuu, hd.Subject, hd.Hisnumber);
                                            dataGridView1["顧客番号", dataGridView1.RowCount - 1].Tag = hd.KeyIndex;
                                            dataGridView1["関連資料", dataGridView1.RowCount - 1].Tag = hd.Kanren;
                                            dataGridView1["ステータス", dataGridView1.RowCount - 1].Tag = hd.Sutatus;
                                            dataGridView1["直近の対応者", dataGridView1.RowCount - 1].Tag = hd.Taiousya;
                                            dataGridView1["対応回数", dataGridView1.RowCount - 1].Tag = hd.KaisuuBefore;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Adding the trailing blank row back keeps the rule, used throughout, that the
                    // last grid row holds no customer.
                    dataGridView1.RowsAdd();

                    // Sortkind 1 sorts ascending and 2 descending on the column at index
                    // envi.Colnumber; any other value leaves the order as added.
                    if (envi.Sortkind == 1)
                    {
                        // The glyph is set along with the sort so the header arrow matches the
                        // applied order.
                        dataGridView1.Columns[envi.Colnumber].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.Ascending;
                        dataGridView1.Sort(dataGridView1.Columns[envi.Colnumber], ListSortDirection.Ascending);
                    }
                    else if (envi.Sortkind == 2)
                    {
                        dataGridView1.Columns[envi.Colnumber].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.Descending;
                        dataGridView1.Sort(dataGridView1.Columns[envi.Colnumber], ListSortDirection.Descending);
                    }
                    else
                    {
                        // With no sort the header glyph is cleared, so no stale arrow from an
                        // earlier sort remains.
                        dataGridView1.Columns[envi.Colnumber].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.None;
                    }
                    // The status count excludes the trailing blank row; with two matches, RowCount
                    // is 3 and the label shows 2.
                    toolStripStatusLabel2.Text = (dataGridView1.RowCount - 1).ToString();
                    // Reattaching here restores the handler once the rebuild has finished.
                    dataGridView1.CellValueChanged += new DataGridViewCellEventHandler(DataGridView1_CellValueChanged);
                }
            }
        }

        /// <summary>
        /// 保存ショートカット押下時
        /// 保存押下時と同じ挙動
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 保存SToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The shortcut runs the save menu handler with the same arguments, so both paths
            // behave the same.
            保存ToolStripMenuItem1_Click(sender, e);
        }

        /// <summary>
        /// 全て選択ショートカット押下時
        /// グリッドビューを全て選択する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void すべての行選択AToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // SelectAll selects every row, including the trailing blank row.
            this.dataGridView1.SelectAll();
        }

        /// <summary>
        /// 新規追加ショートカット押下時
        /// 新規ボタン押下時と同じ挙動
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 新規追加NToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //新規
            newButton_Click(sender, e);
        }

        /// <summary>
        /// 編集ショートカット押下時
        /// 編集ボタン押下時と同じ挙動
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 編集EToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //編集
            editButton_Click(sender, e);
        }

        /// <summary>
        /// 削除ショートカット押下時
        /// 削除ボタン押下時と同じ挙動
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 削除DToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //削除
            deleteButton_Click(sender, e);
        }

        /// <summary>
        /// 検索実行ショートカット押下時
        /// 検索ボタン押下時と同じ挙動
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 検索実行FToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The shortcut goes through the search button handler, so the confirmation rule there
            // also applies.
            searchButton1_Click(sender, e);
        }

        /// <summary>
        /// 表示リセットショートカット押下時
        /// 検索項目クリアボタン押下時と同じ挙動
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 表示リセットRToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The shortcut reuses the clear handler, which may also start a search.
            searchClearButton1_Click(sender, e);
        }

        /// <summary>
        /// データグリッドビュー右クリックメニュー押下時
        /// 入力内容を検証する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void contextMenuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Validate raises validation on the focused control, so a pending cell edit is
            // committed before the clicked item's own handler uses the grid.
            this.Validate();
        }

        /// <summary>
        /// 検索ボタン押下時
        ///　「詳細検索条件を入力してから検索する」
        /// のチェックボックスが入っていて、
        /// 確認メッセージボックスの表示が有効になっている場合は確認メッセージボックを表示する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void searchButton1_Click(object sender, EventArgs e)
        {
            // A confirmation is asked only when detailed search is checked and confirmations are
            // enabled, and only a No result cancels; every other result goes on to search.
            if (detailsearchCheckBox.Checked && envi.IsConfirmMessageboxShow)
            {
                using (ConfirmMessageForm form = new ConfirmMessageForm())
                {
                    // The confirmation form receives this form, so it can read the current search
                    // conditions from it.
                    form.SetIni(this);
                    if (form.ShowDialog() == System.Windows.Forms.DialogResult.No)
                    {
                        return;
                    }
                }
            }
            // The search runs in the progress form's worker, and DoWork is attached before the
            // modal ShowDialog starts it.
            using (ProgressForm pf = new ProgressForm())
            {
                // The as-cast gives null for a Tag of any other type, and reading Count would then
                // throw, so the Tag must hold the customer dictionary.
                Dictionary<string, LineDataClass> hs = dataGridView1.Tag as Dictionary<string, LineDataClass>;
                // The progress bar runs from 0 to the number of customers in the dictionary.
                pf._ProgressBar.Maximum = hs.Count;
                pf._ProgressBar.Minimum = 0;
                pf._BackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(_BackgroundWorker_DoWork);
                pf.ShowDialog();
            }
        }

        /// <summary>
        /// 検索項目クリアボタン押下時
        /// 検索条件部分をクリアする
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void searchClearButton1_Click(object sender, EventArgs e)
        {
            // All search fields are emptied, which turns off every text and combo condition.
            kokyakuTextBox.Text = "";
            nameTextBox.Text = "";
            furiganaTextBox.Text = "";
            telTextBox.Text = "";
            sutatusComboBox.Text = "";
            sexComboBox.Text = "";
            postnumberTextBox.Text = "";
            addressTextBox.Text = "";
            birthdayMonthTextBox.Text = "";
            mailTextBox.Text = "";
            memoTextBox.Text = "";
            kanrenTextBox.Text = "";
            // The minimum response date is set to a very early day, so the range does not exclude
            // older records; DateTime.Parse reads the year-first slash form in the current
            // culture.
            taiouminDateTimePicker.Value = System.DateTime.Parse("1800/01/01");
            // The upper bound becomes the current time, so the default range ends now.
            taioumaxDateTimePicker.Value = System.DateTime.Now;
            taiousubjectTextBox.Text = "";
            taiounaiyouTextBox.Text = "";
            taiousyaComboBox.Text = "";
            taiounumberTextBox.Text = "";
            kaisuuminTextBox.Text = "";
            kaisuumaxTextBox.Text = "";
            
            // Setting SelectedNode to the node that is already selected raises no selection
            // change, so in that case the search is called directly; otherwise the handler only
            // moves the selection to the first root node.
            if (this.treeView1.SelectedNode == this.treeView1.Nodes[0])
            {
                searchButton1_Click(sender, e);
            }
            else
            {
                this.treeView1.SelectedNode = this.treeView1.Nodes[0];
            }
        }

        /// <summary>
        /// 最新情報確認押下時
        /// ブラウザを押下してガイドサイトへ遷移
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 最新情報確認ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the page in the default browser, just as the feature guide item does.
            System.Diagnostics.Process.Start("http://www.vendor.example/kokyakuindex.html");
        }
    }
}
