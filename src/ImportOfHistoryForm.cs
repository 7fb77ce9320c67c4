/*
 * Lets the user say which CSV column (counting from 1) holds each history field, then reads the
 * chosen file and adds one row per record to the grid passed to SetIni. SetIni must be called
 * before the Import button is used: it supplies the grid and the Ini that button1_Click reads, and
 * it wires the checkboxes that enable or disable each column spinner. For each record,
 * button1_Click reads it as code page 932, keeps only the ticked fields and inserts them above the
 * grid's last row. It also stores the responder's key index from the master table in that cell's
 * Tag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.IO;
using Microsoft.VisualBasic.FileIO;

namespace CustomerManager
{
    public partial class ImportOfHistoryForm

        : Form
    {
        /// <summary>
        /// Set only by SetIni; without it, the import stops with the failure message.
        /// </summary>
        private DataGridViewEx _parentDatagridview;
        private Ini _ini;

        public ImportOfHistoryForm()
        {
            InitializeComponent();

        }

        /// <summary>
        /// The handlers are wired here, not in the constructor, so spinners follow their checkboxes
        /// only after this call. All checkboxes start ticked in the designer, so all spinners start
        /// enabled.
        /// </summary>
        public void SetIni(DataGridViewEx parentDatagridview, Ini ini)
        {
            _parentDatagridview = parentDatagridview;
            _ini = ini;

            dateCheckBox.CheckedChanged += new EventHandler(DateCheckBox_CheckedChanged);
            subjectCheckBox.CheckedChanged += new EventHandler(SubjectCheckBox_CheckedChanged);
            naiyouCheckBox.CheckedChanged += new EventHandler(NaiyouCheckBox_CheckedChanged);
            taiousyaCheckBox.CheckedChanged += new EventHandler(TaiousyaCheckBox_CheckedChanged);
            numberCheckBox.CheckedChanged += new EventHandler(NumberCheckBox_CheckedChanged);
        }

        private void NumberCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            numberNumericUpDown.Enabled = numberCheckBox.Checked;
        }

        private void TaiousyaCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            taiousyaNumericUpDown.Enabled = taiousyaCheckBox.Checked;
        }


        private void NaiyouCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            naiyouNumericUpDown.Enabled = naiyouCheckBox.Checked;
        }

        private void SubjectCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            subjectNumericUpDown.Enabled = subjectCheckBox.Checked;
        }

       

        private void DateCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            dateNumericUpDown.Enabled = dateCheckBox.Checked;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                // Sfd_FileOk keeps the dialog open while the typed name does not exist, so only an
                // existing path reaches the parser.
                using (OpenFileDialog sfd =
                    new OpenFileDialog())
                {
                    sfd.FileName = "import.csv";
                    sfd.InitialDirectory =
                       System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory);
                    
                    sfd.Filter =
                        "CSVファイル(*.csv)|*.csv";
                    sfd.FilterIndex = 1;
                    sfd.Title = "取り込みたいファイルを選択してください";
                    sfd.RestoreDirectory = true;
                    sfd.FileOk += new CancelEventHandler(Sfd_FileOk);
                    if (sfd.ShowDialog() == DialogResult.OK)
                    {

                        // Shift_JIS  932 
                        using (TextFieldParser csvParser = new TextFieldParser(sfd.FileName, Encoding.GetEncoding(932)))
                        {
                            //デリミタを,を指定
                            csvParser.TextFieldType = FieldType.Delimited;
                            csvParser.Delimiters = new string[] { "," };

                            //フィールドが"で囲まれているか
                            csvParser.HasFieldsEnclosedInQuotes = true;

                            //フィールドの前後のスペースを削除する
                            csvParser.TrimWhiteSpace = true;

                            // -1 marks a column that was not ticked. Spinner minimum is 1, so a
                            // ticked column is always positive; e.g. value 3 reads fields[2].
                            int colDate = -1;
                            if (dateCheckBox.Checked)
                            {
                                colDate = int.Parse(dateNumericUpDown.Value.ToString());
                            }
                            int colSubject = -1;
                            if (subjectCheckBox.Checked)
                            {
                                colSubject = int.Parse(subjectNumericUpDown.Value.ToString());
                            }
                            int colNaiyou = -1;
                            if (naiyouCheckBox.Checked)
                            {
                                colNaiyou = int.Parse(naiyouNumericUpDown.Value.ToString());
                            }

                            int colTaiousya = -1;                            
                            if (taiousyaCheckBox.Checked)
                            {
                                colTaiousya = int.Parse(taiousyaNumericUpDown.Value.ToString());
                            }
                            int colNumber = -1;
                            if (numberCheckBox.Checked)
                            {
                                colNumber = int.Parse(numberNumericUpDown.Value.ToString());
                            }

                            //対応者マスタ
                            TableEngine tableEngine = new TableEngine();
                            // The master list is loaded once per import and then searched for each
                            // record's responder name.
                            List<MastaTaiousya> mastaTaiousyaList = tableEngine.GetMastaTaiousyaData(_ini.TableFolderPath + @"\taiou.xml");


                            int rowCount = 0;//行カウンタ

                            while (!csvParser.EndOfData)
                            {
                                //フィールドを読み込む
                                string[] fields = csvParser.ReadFields();
                                string date = "";
                                string subject = "";
                                string naiyou = "";
                                string taiousya = "";
                                // Stays 0 when the responder name is not found in the master, so
                                // such a row gets Tag 0; only an empty name gets -1.
                                Int64 keyindex = 0;
                                string number = "";

                                // rowCount counts every record read, including the skipped one, so
                                // the first record is dropped unless firstrowCheckBox is ticked.
                                if (rowCount>0 || (rowCount==0 && firstrowCheckBox.Checked))
                                {
                                    DateTime dtOut;
                                    //日付
                                    if (colDate > 0 && DateTime.TryParse(fields[colDate - 1], out dtOut))
                                    {
                                        date = dtOut.ToShortDateString();
                                    }
                                    //対応件名
                                    if (colSubject > 0)
                                    {
                                        subject = fields[colSubject - 1];
                                    }
                                    //対応内容
                                    if (colNaiyou > 0)
                                    {
                                        naiyou = fields[colNaiyou - 1];
                                    }


                                    //対応者
                                    if (colTaiousya > 0)
                                    {
                                        
                                        taiousya = fields[colTaiousya - 1];
                                        MastaTaiousya mastaTaiousya = tableEngine.GetMastaTaiousyaData(mastaTaiousyaList, taiousya);
                                            
                                        if (mastaTaiousya != null)
                                        {
                                            keyindex =mastaTaiousya.Keyindex;
                                        }

                                    }
                                    //対応番号
                                    if (colNumber > 0 )
                                    {
                                        number = fields[colNumber - 1];
                                    }

                                    // Rows.Count - 1 leaves out the grid's last row. With 15 data
                                    // rows already present, Count is 16 and 16 - 1 >= 15 holds, so
                                    // the loop stops before the sixteenth insert.
                                    if (!mainForm._IsLicensed && _parentDatagridview.Rows.Count - 1 >= 15)
                                    {
                                        MessageBox.Show("ライセンス認証されていないので、15件を超えるデータは読み込めません。\r\n読み込む場合は、ライセンス認証を行ってください。");
                                        break;

                                    }

                                    // The value order must match the grid's column order.
                                    // Inserting at Count - 1 keeps the last row last, so the new
                                    // row ends up at RowCount - 2, which the next lines address.
                                    _parentDatagridview.RowsInsert(_parentDatagridview.Rows.Count - 1, new string[] { date, subject, naiyou, taiousya, number });
                                    if (taiousya == "")
                                    {

                                        // -1 in the Tag marks a row with no responder; otherwise
                                        // the Tag holds the master key index.
                                        _parentDatagridview["対応者", _parentDatagridview.RowCount - 2].Tag = -1;
                                    }
                                    else
                                    {
                                        _parentDatagridview["対応者", _parentDatagridview.RowCount - 2].Tag = keyindex;
                                    }
                                }
                                rowCount++;
                            }

                            //閉じる
                            csvParser.Close();
                        }
                        // Set also when the licence check broke the loop early, so the caller sees
                        // OK for a partial import.
                        this.DialogResult = DialogResult.OK;
                    }


                }
                // Runs also when the file dialog was cancelled, so cancelling the file choice
                // closes this form too.
                this.Close();
            }
            catch (Exception ex)
            {
                // On any failure the form stays open, so the user can change the columns and
                // retry.
                MessageBox.Show("取り込みに失敗しました。\r\n" + ex.Message);
            }
        }

        private void Sfd_FileOk(object sender, CancelEventArgs e)
        {
            // A file that is missing cancels FileOk, which keeps the dialog open for another
            // choice.
            OpenFileDialog objSfd = sender as OpenFileDialog;
            if (objSfd != null && !File.Exists(objSfd.FileName))
            {
                MessageBox.Show("指定されたファイルが存在しません。");
                e.Cancel = true;
               
            }
        }

        /// <summary>
        /// The button's DialogResult is Cancel in the designer, so the caller gets Cancel.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            this.Close();

        }
    }
}
