 /*
  * Builds the main customer grid and handles clicks on its two button columns. DataSet adds a
  * fixed set of 19 named columns and restores the main form size and each column's order, width
  * and visibility from an Enviroment object. It then loads rows through DataReadWriter, applies a
  * saved sort and subscribes V_CellClick. DataSet stores the Enviroment in _envi, which
  * V_CellClick and TableFolderPath read and may change; if either runs before DataSet, _envi is
  * null and accessing SavePath throws. The form is reached as v.Parent.Parent cast to mainForm, so
  * the grid must sit two levels inside a mainForm.
  */
 using System;
 using System.Collections.Generic;
 using System.Linq;
 using System.Windows.Forms;
 using System.IO;
 using System.Drawing;


 namespace CustomerManager
 {
     /// <summary>
     /// 各種初期化を行う
     /// </summary>
     public class Ini
     {
        /// <summary>
        /// Default data folder under the roaming ApplicationData folder. V_CellClick and
        /// TableFolderPath assign it to _envi.SavePath when the stored SavePath is empty or does
        /// not exist.
        /// </summary>
        public string savedatadirectoryini = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Kokyaku1kanribook\SaveData";

        /// <summary>
        /// 最後に格納した環境情報
        /// </summary>
        private Enviroment _envi;

        /// <summary>
        /// 環境情報が記録されているアプリパス
        /// </summary>
        private string applicationPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Kokyaku1kanribook\ini.xml";

        /// <summary>
        /// 環境情報が記録されている対応履歴アプリパス
        /// </summary>
        private string applicationPathOfHistory = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Kokyaku1kanribook\inihistory.xml";
        
        /// <summary>
        /// 選択肢があるタイプのデータ格納パス
        /// </summary>
         private string tableFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Kokyaku1kanribook\SaveData"+@"\table";

        /// <summary>
        /// 参照用郵便番号を格納しているフォルダの場所。カレントフォルダの中。
        /// </summary>
         public string PostnumberMastaCsvFolderPath = Application.StartupPath + @"\CustomerConfig\postnumber";

         /// <summary>
         /// デフォルトの初期化
         /// </summary>
         public Ini()
         {
             // データフォルダが作成されていなかったら作成する
             var makepath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Kokyaku1kanribook";
             // Only the top application folder is created here. The SaveData and table subfolders
             // are created later, when V_CellClick or TableFolderPath first need them.
             if (!Directory.Exists(makepath))
             {
                 Directory.CreateDirectory(makepath);
             }
         }


         /// <summary>
         /// DataGridView項目の作成を行う
         /// </summary>
         /// <param name="v"></param>
         /// <param name="env"></param>
         public void DataSet(DataGridViewEx v, Enviroment env)
         {
             // Kept for V_CellClick and TableFolderPath, which run after this method returns and
             // read and may reassign SavePath on this same object.
             _envi = env;

             #region 見出し作成

                 // These Name strings act as keys elsewhere. SetAllStatusformEnviroment and
                 // V_CellClick look columns up by these exact names, and V_CellClick matches
                 // header texts. A rename here must be repeated there.
                 DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
                 column.Name = "顧客番号";
                 column.HeaderText = "顧客番号";
                 // MaxInputLength and Width are set on the column object after Add, and they still
                 // take effect on the grid.
                 v.Columns.Add(column);
                 column.MaxInputLength = 30;
                 column.Width = 80;

                 DataGridViewTextBoxColumn column2 = new DataGridViewTextBoxColumn();
                 column2.Name = "名前";
                 column2.HeaderText = "名前";
                 v.Columns.Add(column2);
                 column2.MaxInputLength = 30;

                 DataGridViewTextBoxColumn columnFurigana = new DataGridViewTextBoxColumn();
                 columnFurigana.Name = "ふりがな";
                 columnFurigana.HeaderText = "ふりがな";
                 v.Columns.Add(columnFurigana);
                 columnFurigana.MaxInputLength = 30;

                 DataGridViewTextBoxColumn column3 = new DataGridViewTextBoxColumn();
                 column3.Name = "電話番号";
                 column3.HeaderText = "電話番号";
                 v.Columns.Add(column3);
                 column3.MaxInputLength = 15;
                 column3.Width = 90;

                 DataGridViewTextBoxColumn column3_2 = new DataGridViewTextBoxColumn();
                 column3_2.Name = "電話番号2";
                 column3_2.HeaderText = "電話番号2";
                 v.Columns.Add(column3_2);
                 column3_2.MaxInputLength = 15;
                 column3.Width = 90;


                 DataGridViewTextBoxColumn column4 = new DataGridViewTextBoxColumn();
                 column4.Name = "ステータス";
                 column4.HeaderText = "ステータス";
                 v.Columns.Add(column4);
                 column4.MaxInputLength = 30;
                 column4.MinimumWidth = 60;
                 column4.Width = 60;

                 // With UseColumnTextForButtonValue set, every cell in this column shows the
                 // column's Text as its button caption. The cell's Tag holds the row's own data.
                 DataGridViewButtonColumn column9 = new DataGridViewButtonColumn();
                 column9.Name = "対応履歴";
                 column9.HeaderText = "対応履歴";
                 v.Columns.Add(column9);
                 column9.Width = 60;
                 column9.UseColumnTextForButtonValue = true;
                 column9.Text = "対応詳細";

                 DataGridViewTextBoxColumn column10 = new DataGridViewTextBoxColumn();
                 column10.Name = "性別";
                 column10.HeaderText = "性別";
                 v.Columns.Add(column10);
                 column10.MinimumWidth = 40;
                 column10.Width = 40;

                 DataGridViewTextBoxColumn column11 = new DataGridViewTextBoxColumn();
                 column11.Name = "郵便番号";
                 column11.HeaderText = "郵便番号";
                 v.Columns.Add(column11);
                 column11.MaxInputLength = 7;
                 column11.Width = 78;


                 DataGridViewTextBoxColumn column12 = new DataGridViewTextBoxColumn();
                 column12.Name = "住所";
                 column12.HeaderText = "住所";
                 v.Columns.Add(column12);
                 column12.MaxInputLength = 150;
                 column12.Width = 200;

                 DataGridViewMaskedTextBoxColumn column13 = new DataGridViewMaskedTextBoxColumn();
                 column13.Name = "誕生日";
                 column13.HeaderText = "誕生日";
                 v.Columns.Add(column13);
                 column13.Mask = "0000/99/99";
                 column13.MinimumWidth = 86;
                 column13.Width = 86;

                 DataGridViewTextBoxColumn column14 = new DataGridViewTextBoxColumn();
                 column14.Name = "メールアドレス";
                 column14.HeaderText = "メールアドレス";
                 v.Columns.Add(column14);
                 column14.MaxInputLength = 50;

                 DataGridViewTextBoxColumn column15 = new DataGridViewTextBoxColumn();
                 column15.Name = "メモ";
                 column15.HeaderText = "メモ";
                 v.Columns.Add(column15);
                 column15.MaxInputLength = 150;

                 DataGridViewButtonColumn column16 = new DataGridViewButtonColumn();
                 column16.Name = "関連資料";
                 column16.HeaderText = "関連資料";
                 v.Columns.Add(column16);
                 column16.Width = 60;
                 column16.UseColumnTextForButtonValue = true;
                 column16.Text = "関連詳細";

                 // The last five columns are read-only with a gray background, so the user cannot
                 // edit them. V_CellClick reads their Values and Tags when it builds a row record.
                 DataGridViewTextBoxColumn column17 = new DataGridViewTextBoxColumn();
                 column17.Name = "直近の対応者";
                 column17.HeaderText = "直近の対応者";
                 column17.Width = 66;
                 v.Columns.Add(column17);
                 column17.ReadOnly = true;
                 column17.DefaultCellStyle.BackColor = Color.LightGray;

                 DataGridViewTextBoxColumn column18 = new DataGridViewTextBoxColumn();
                 column18.Name = "最新対応日";
                 column18.HeaderText = "最新対応日";
                 v.Columns.Add(column18);
                 column18.Visible = true;
                 column18.Width = 90;
                 column18.ReadOnly = true;
                 column18.DefaultCellStyle.BackColor = Color.LightGray;

                 DataGridViewTextBoxColumn column19 = new DataGridViewTextBoxColumn();
                 column19.Name = "対応回数";
                 column19.HeaderText = "対応回数";
                 v.Columns.Add(column19);
                 column19.Visible = true;
                 column19.Width = 50;
                 column19.ReadOnly = true;
                 column19.DefaultCellStyle.BackColor = Color.LightGray;

                 DataGridViewTextBoxColumn column20 = new DataGridViewTextBoxColumn();
                 column20.Name = "直近の件名";
                 column20.HeaderText = "直近の件名";
                 v.Columns.Add(column20);
                 column20.Visible = true;
                 column20.Width = 50;
                 column20.ReadOnly = true;
                 column20.DefaultCellStyle.BackColor = Color.LightGray;


                 DataGridViewTextBoxColumn column21 = new DataGridViewTextBoxColumn();
                 column21.Name = "直近の対応番号";
                 column21.HeaderText = "直近の対応番号";
                 v.Columns.Add(column21);
                 column21.Visible = true;
                 column21.Width = 66;
                 column21.ReadOnly = true;
                 column21.DefaultCellStyle.BackColor = Color.LightGray;
             #endregion

            #region 列の挙動設定をenv情報からもってくる

            // This must run after all columns are added, because it looks up each column by name.
            // A name with no matching column makes the access fail.
            SetAllStatusformEnviroment(env, v);

            #endregion  


            #region セルクリックイベント設定
             // Each call to DataSet subscribes the handler once more. Calling it twice on one grid
             // would run V_CellClick twice per click.
             v.CellClick += new DataGridViewCellEventHandler(V_CellClick);
            #endregion

             #region DataGridViewExに対してなにかしらのデータを読み込む

             //cellタグにkeyを入れる
             DataReadWriter addDataTag = new DataReadWriter();
             // The path is plain string concatenation, not Path.Combine, so one of SavePath and
             // Maindatafilename must supply the separator. Passing this gives the reader access to
             // this Ini instance.
             addDataTag.DataReader(v, env.SavePath + addDataTag.Maindatafilename,env,this);
             #endregion            


             #region v.columns.にソートキーが指定されていたら並び替えを行う
             // Sortkind 1 sorts ascending, 2 sorts descending, and any other value only clears the
             // glyph. Colnumber is a positional index and is used in every branch. With only these
             // 19 columns it must be 0 to 18, or the indexer throws.
             if (env.Sortkind == 1)
             {
                 v.Columns[env.Colnumber].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                 v.Sort(v.Columns[env.Colnumber], System.ComponentModel.ListSortDirection.Ascending);
             }
             else if (env.Sortkind == 2)
             {
                 v.Columns[env.Colnumber].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                 v.Sort(v.Columns[env.Colnumber], System.ComponentModel.ListSortDirection.Descending);
             }
             else
             {
                 v.Columns[env.Colnumber].HeaderCell.SortGlyphDirection = SortOrder.None;
             }
             #endregion

         }

        /// <summary>
        /// 引数に与えた環境情報に従って、datagridvieweｘの表示を変える
        /// ※最後にＤＧＶに対して環境情報を叩いたことは考慮してない
        /// </summary>
        /// <param name="env"></param>
        /// <param name="v"></param>
        public void SetAllStatusformEnviroment(Enviroment env, DataGridView v)
        {

            #region メインの大きさを正などにする
            // メインフォームの縦や横の長さを決める。
            if (env.IsmainformMaximun)
            {
                ((mainForm)v.Parent.Parent).Size = new Size(1022, 695);
                ((mainForm)v.Parent.Parent).WindowState = FormWindowState.Maximized;
            }
            else
            {
                ((mainForm)v.Parent.Parent).Size = env.MainformSize;
            }
            #endregion
   
            #region 行の位置等の表示状態を戻す
            // Assigning a DisplayIndex shifts other columns' indexes, so the final order depends
            // on the order in which this dictionary yields its entries. Each key must name a
            // column added in DataSet.
            Dictionary<string, int> d = env.GetDisplayindexSortAssending();
           foreach (KeyValuePair<string, int> kvp in d)
            {
                v.Columns[kvp.Key].DisplayIndex = kvp.Value;
                // Writes each name/index pair to console output only; this has no effect on the
                // grid.
                Console.WriteLine( kvp.Key + " ： " + kvp.Value);
            }


            #endregion


            #region
            // SetAllStatusformEnviromentの続き。envからsaveしていた折のステータスを引っ張ってくる。
            
            v.Columns["顧客番号"].Width = env.statusKokyakcolpwidth;
            // Each column takes its width and visibility from its own pair of env fields. These
            // lines also depend on the exact column names from DataSet.
            v.Columns["顧客番号"].Visible = env.statusKokyakcolpvisible;

            v.Columns["名前"].Width = env.statusNamecoldisplaywidth;
            v.Columns["名前"].Visible = env.statusNamecoldisplayvisible;

            v.Columns["ふりがな"].Width = env.statusFurinagacolwidth;
            v.Columns["ふりがな"].Visible = env.statusFurinagacolvisible;

            v.Columns["電話番号"].Width = env.statusTelcolindexwidth;
            v.Columns["電話番号"].Visible = env.statusTelcolindexvisible;

            v.Columns["電話番号2"].Width = env.statusTel2colindexwidth;
            v.Columns["電話番号2"].Visible = env.statusTel2colindexvisible;

            v.Columns["ステータス"].Width = env.statusSutatuscolwidth;
            v.Columns["ステータス"].Visible = env.statusSutatuscolvisible;

            v.Columns["対応履歴"].Width = env.statusHistorycolwidth;
            v.Columns["対応履歴"].Visible = env.statusHistorycolvisiblh;

            v.Columns["性別"].Width = env.statusSexcolwidth;
            v.Columns["性別"].Visible = env.statusSexcolvisible;

            v.Columns["郵便番号"].Width = env.statusPostnumbercolwidth;
            v.Columns["郵便番号"].Visible = env.statusPostnumbercolvisible;

            v.Columns["住所"].Width = env.statusAddresscolwidth;
            v.Columns["住所"].Visible = env.statusAddresscolvisible;

            v.Columns["誕生日"].Width = env.statusTanjyoucolwidth;
            v.Columns["誕生日"].Visible = env.statusTanjyoucolvisible;

            v.Columns["メールアドレス"].Width = env.statusMailcolwidth;
            v.Columns["メールアドレス"].Visible = env.statusMailcolvisible;

            v.Columns["メモ"].Width = env.statusMemocolwidth;
            v.Columns["メモ"].Visible = env.statusMemocolvisible;

            v.Columns["関連資料"].Width = env.statusKanrencolwidth;
            v.Columns["関連資料"].Visible = env.statusKanrencolvisible;

            v.Columns["直近の対応者"].Width = env.statusTantoucolwidth;
            v.Columns["直近の対応者"].Visible = env.statusTantoucolvisible;

            v.Columns["最新対応日"].Width = env.statusNewtaioucolwidth;
            v.Columns["最新対応日"].Visible = env.statusNewtaioucolvisible;

            v.Columns["対応回数"].Width = env.statusKaisuucolwidth;
            v.Columns["対応回数"].Visible = env.statusKaisuucolvisible;

            v.Columns["直近の件名"].Width = env.statusSubjectcolwidth;
            v.Columns["直近の件名"].Visible = env.statusSubjectcolvisible;

            v.Columns["直近の対応番号"].Width = env.statusHisnumbercolwidth;
            v.Columns["直近の対応番号"].Visible = env.statusHisnumbercolvisible;
            #endregion
 
        }

        /// <summary>
        /// メインウィンドウにて、対応履歴列or関連資料列をクリックせれたらダイアログを起動し、クリックされた行の情報を読ませて起動する（DataGridViewEXの汎用性を保つためにイベント作成）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void V_CellClick(object sender, DataGridViewCellEventArgs e)
        {

            // The checks below skip header clicks: a ColumnIndex or RowIndex of -1 means the row
            // or column header was clicked, not a data cell.
            if (e == null)
                return;

            if (e.ColumnIndex == -1)
                return;

            if (e.RowIndex == -1)
                return;

            // This cast holds because DataSet only attaches this handler to a DataGridViewEx.
            DataGridViewEx v = (DataGridViewEx)sender;

            //対応履歴をアクティブにしたら発火
            if (v.Columns[e.ColumnIndex].HeaderText == "対応履歴")
            {
                // The using block disposes the dialog after its modal ShowDialog returns,
                // including on the early return when isErrored is set.
                using (HistoryForm FormOfHistory = new HistoryForm())
                {
                    // Null cell values become empty strings. For the history count, the cell's Tag
                    // is read, not its Value, and passed on separately as numberOfrireki.
                    string cutomerName = v[v.Columns["名前"].Index, e.RowIndex].Value == null ? "" : v[v.Columns["名前"].Index, e.RowIndex].Value.ToString();
                    string furigana = v[v.Columns["ふりがな"].Index, e.RowIndex].Value == null ? "" : v[v.Columns["ふりがな"].Index, e.RowIndex].Value.ToString();
                    string numberOfKokyaku = v[v.Columns["顧客番号"].Index, e.RowIndex].Value == null ? "" : v[v.Columns["顧客番号"].Index, e.RowIndex].Value.ToString();
                    string numberOfrireki = v[v.Columns["対応回数"].Index, e.RowIndex].Tag == null ? "" : v[v.Columns["対応回数"].Index, e.RowIndex].Tag.ToString();

                    // Reading TableFolderPath has side effects. It creates folders and, if
                    // SavePath does not exist, sets _envi.SavePath to the default folder. It
                    // therefore runs before the SavePath check below.
                    string file = TableFolderPath + @"\taiou.xml";  
                    TableEngine tableengine = new TableEngine();

                    DataReadWriter setValue = new DataReadWriter();
                    // Fallback for an empty or missing save folder. The default SaveData folder is
                    // used and created, and any later saves use it.
                    if (string.IsNullOrEmpty(_envi.SavePath) || !Directory.Exists(_envi.SavePath))
                    {
                        _envi.SavePath = savedatadirectoryini;
                        Directory.CreateDirectory(savedatadirectoryini);
                    }

                    string HistoryDirecteryAndPath = "";
                    // The customer-number cell's Tag holds the internal key. A row with no key yet
                    // gets a history file named with MaxnumberOfkey + 1. For example, with
                    // MaxnumberOfkey at 41 the file uses 42. If this row is then kept, 416 raises
                    // MaxnumberOfkey to 42 and 418 tags the row with 42, so the file and the key
                    // agree.
                    if (v[v.Columns["顧客番号"].Index, e.RowIndex].Tag == null)
                    {
                        HistoryDirecteryAndPath = _envi.SavePath + string.Format(setValue.Historydatafilename, ((mainForm)v.Parent.Parent).MaxnumberOfkey + 1);
                    }
                    else
                    {
                        HistoryDirecteryAndPath = _envi.SavePath + string.Format(setValue.Historydatafilename, v["顧客番号", e.RowIndex].Tag.ToString());
                    }
                    // Existing history is read from the computed path before the dialog opens. The
                    // path itself is also passed to the dialog together with this Ini and _envi.
                    FormOfHistory.SetData(tableengine.GetMastaTaiousyaData(file), v, e.RowIndex, e.ColumnIndex, cutomerName + "(" + furigana + ")", numberOfKokyaku,
                        setValue.DataReaderOfHistory(HistoryDirecteryAndPath), HistoryDirecteryAndPath, this, _envi,numberOfrireki);
                    FormOfHistory.ShowDialog();

                    // If the dialog reports an error, the row and key handling below is skipped.
                    if (FormOfHistory.isErrored)
                    {
                        return;
                    }

                    // A null count becomes "0". Any non-numeric text in this cell makes int.Parse
                    // throw at the next line.
                    string number =v["対応回数", e.RowIndex].Value == null ? "0" : v["対応回数", e.RowIndex].Value.ToString();

                    // This runs only when the clicked row is the grid's last row and it now has at
                    // least one history entry. The main data is saved first, then RowsAdd is
                    // called. The key and dictionary record below are created after that save.
                    if(e.RowIndex == v.Rows.Count - 1 &&  int.Parse(number) > 0)
                    {
                       ((mainForm)v.Parent.Parent).SaveData(_envi.SavePath + setValue.Maindatafilename);

                        v.RowsAdd();
                        // Only a row without a key gets a new key and a record in the grid's Tag
                        // dictionary. Dictionary.Add throws on a duplicate key, so MaxnumberOfkey
                        // must stay above every key already in the dictionary.
                        if(v[v.Columns["顧客番号"].Index,e.RowIndex].Tag == null)
                        {
                            ((mainForm)v.Parent.Parent).MaxnumberOfkey++;

                            // The key is stored in whatever type MaxnumberOfkey has. Below, it is
                            // read back through ToString, both as the dictionary key and through
                            // long.Parse as the record's numeric id.
                            v["顧客番号", e.RowIndex].Tag = ((mainForm)v.Parent.Parent).MaxnumberOfkey;

                            ((Dictionary<string, LineDataClass>)v.Tag).Add(//顧客番号をキーにしたデータクラスを作成する（適用されるのは対応履歴に初めて入力した人のみ）
                            v["顧客番号", e.RowIndex].Tag.ToString()
                            , new LineDataClass
                            (long.Parse(v["顧客番号", e.RowIndex].Tag.ToString()),
                            v["顧客番号", e.RowIndex].Value == null ? "" : v["顧客番号", e.RowIndex].Value.ToString(),
                            v["名前", e.RowIndex].Value == null ? "" : v["名前", e.RowIndex].Value.ToString(),
                            v["ふりがな", e.RowIndex].Value == null ? "" : v["ふりがな", e.RowIndex].Value.ToString(),
                            v["電話番号", e.RowIndex].Value == null ? "" : v["電話番号", e.RowIndex].Value.ToString(),
                            v["電話番号2", e.RowIndex].Value == null ? "" : v["電話番号2", e.RowIndex].Value.ToString(),
                            v["ステータス", e.RowIndex].Tag == null ? 0: long.Parse(v["ステータス", e.RowIndex].Tag.ToString()),
                            v["対応履歴", e.RowIndex].Tag == null ? "" : (string)v["対応履歴", e.RowIndex].Tag,
                            v["性別", e.RowIndex].Value == null ? "" : v["性別", e.RowIndex].Value.ToString(),
                            v["郵便番号", e.RowIndex].Value == null ? "" : v["郵便番号", e.RowIndex].Value.ToString(),
                            v["住所", e.RowIndex].Value == null ? "" : v["住所", e.RowIndex].Value.ToString(),
                            v["誕生日", e.RowIndex].Value == null ? "" : v["誕生日", e.RowIndex].Value.ToString(),
                            v["メールアドレス", e.RowIndex].Value == null ? "" : v["メールアドレス", e.RowIndex].Value.ToString(),
                            v["メモ", e.RowIndex].Value == null ? "" : v["メモ", e.RowIndex].Value.ToString(),
                            v["関連資料", e.RowIndex].Tag == null ? new List<string>() : (List<string>)v["関連資料", e.RowIndex].Tag,
                            v["直近の対応者", e.RowIndex].Tag == null ? 0 :long.Parse(v["直近の対応者", e.RowIndex].Tag.ToString()),
                            v["最新対応日", e.RowIndex].Value == null ? "" : v["最新対応日", e.RowIndex].Value.ToString(),
                            v["対応回数", e.RowIndex].Value == null ? "" :v["対応回数", e.RowIndex].Value.ToString(),
                            v["直近の件名", e.RowIndex].Value == null ? "" : v["直近の件名", e.RowIndex].Value.ToString(),
                            v["直近の対応番号", e.RowIndex].Value == null ? "" : v["直近の対応番号", e.RowIndex].Value.ToString(),
                            v["対応回数", e.RowIndex].Tag == null? "" : v["対応回数", e.RowIndex].Tag.ToString()));
                       
                        }
                        
                    }

                }
            }

            //関連資料がクリックされたら。
            else if (v.Columns[e.ColumnIndex].HeaderText == "関連資料")
            {
                // SetIni passes the grid and cell position to the dialog, and SetListView fills it
                // from the cell's current list.
                using (KanrenForm frm = new KanrenForm())
                {
                    frm.SetIni(v, e.ColumnIndex, e.RowIndex);
                    // The as operator yields null when the Tag is empty or not a List<string>, so
                    // a new row starts with a null list.
                    List<string> valueInCell = v[e.ColumnIndex, e.RowIndex].Tag as List<string>;
                    frm.SetListView(valueInCell, false);

                    frm.ShowDialog();

                    // The Tag is read again rather than reusing the earlier reference. This picks
                    // up a list the dialog assigned to the cell while it was open.
                    valueInCell = v[e.ColumnIndex, e.RowIndex].Tag as List<string>;

                   
                    // RowsAdd is called only when the clicked row is the last one and now has at
                    // least one related document; a null or empty list adds nothing.
                    if (e.RowIndex == v.Rows.Count - 1 && valueInCell != null && valueInCell.Count>0)
                    {
                        v.RowsAdd();
                    }
                    
                }    
            }
        }

         #region 各種をメインアプリで利用できるように公開
         /// <summary>
         /// 内部環境情報のパスを公開
         /// </summary>
         public string ApplicationPath
         {
             // Path of the main settings XML under the roaming ApplicationData folder. The
             // constructor creates only its parent folder, not the file.
             get { return applicationPath; }
         }

         /// <summary>
         /// 内部環境情報のパスを公開
         /// </summary>
         public string ApplicationPathOfHistory
         {
             // Path of the settings XML for the history window, in the same folder as
             // ApplicationPath.
             get { return applicationPathOfHistory; }
         }


         /// <summary>
         /// 選ぶ必要がある列の選択肢を格納したファイルの格納場所を公開
         /// </summary>
         public string TableFolderPath
         {
             // The getter has side effects and needs _envi set by DataSet. If SavePath exists, it
             // creates and returns SavePath\table. For example, "D:\data" yields "D:\data\table".
             // Otherwise, including when SavePath is null (Directory.Exists returns false), it
             // creates the default SaveData and table folders, rewrites _envi.SavePath and returns
             // the default table path.
             get
             {
                 if (Directory.Exists(_envi.SavePath))
                 {
                     if (!Directory.Exists(_envi.SavePath + @"\table"))
                     {
                         Directory.CreateDirectory(_envi.SavePath + @"\table");
                     }

                     return _envi.SavePath + @"\table";
                 }
                 else
                 {

                     // CreateDirectory does nothing when the folder already exists, so this line
                     // is harmless on repeat reads.
                     Directory.CreateDirectory(savedatadirectoryini);
                     if (!Directory.Exists(tableFolderPath))
                     {
                         Directory.CreateDirectory(tableFolderPath);
                     }

                     _envi.SavePath = savedatadirectoryini;
                     return tableFolderPath;
                 }



             }
         }


         #endregion
         
     }

 }
