/*
 * Keeps a list of file and folder paths linked to one customer grid row, and lets the user open,
 * add, delete and save them. SetIni must run before any save, because saving, deleting and closing
 * with unsaved edits all read the row it recorded. They also reach the main form as the grid's
 * grandparent control. Drops, the file dialog and deletions edit the list box and set isChanged,
 * which the closing handler checks. SaveData copies the list into the row's cell tag and the
 * grid's shared dictionary, adding a LineDataClass entry when the row has no key yet, and then
 * asks the main form to write its data file.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms ;
using  System.Diagnostics ;
using System.IO;
using System.ComponentModel;
using System.Drawing;

namespace CustomerManager
{
    public class KanrenForm : Form
    {
        /// <summary>
        /// Set by drop, dialog add and deletion, and cleared by SaveData; while it is true, closing
        /// the form asks whether to save.
        /// </summary>
        bool isChanged = false;
        /// <summary>
        /// Filled by SetIni; the row index picks which grid row SaveData reads and writes, with
        /// cells addressed by column name.
        /// </summary>
        DataGridView parentGridView; int parentkanrenrowindex , parentkanrencolindex ;
        /// <summary>
        /// Becomes true after any SaveData that completes and is not reset here, so the opener can
        /// tell whether the row's links were written.
        /// </summary>
        public bool isSaved = false;
        public KanrenForm()
        {
            InitializeComponent();
            // These handlers come on top of those wired in InitializeComponent: Enter on the list
            // acts like a double-click, and closing checks for unsaved edits.
            this.FormClosing += new FormClosingEventHandler(KanrenForm_FormClosing);
            this.listBox1.DoubleClick += new EventHandler(ListBox1_DoubleClick);
            this.listBox1.KeyDown += new KeyEventHandler(ListBox1_KeyDown);
        }
        private void ListBox1_KeyDown(object sender, KeyEventArgs e)
        {
            // Return opens the items only when one is selected; with no selection the key is
            // ignored instead of showing the selection prompt.
            if (e.KeyCode == Keys.Return && listBox1.SelectedItem  != null)
            {
                ListBox1_DoubleClick(sender, e );
            }
        }
        void KanrenForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (isChanged)
            {
                // Answering No drops the edits without saving; the form closes either way because
                // e.Cancel is never set.
                if (MessageBox.Show("データを保存しますか？", "保存の確認", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // The save folder comes from the main form, reached as the grid's grandparent
                    // control, so the grid must sit two levels inside a mainForm.
                    SaveData(((mainForm)parentGridView.Parent.Parent).Envimen.SavePath);
                }
            }
        }
        private void ListBox1_DoubleClick(object sender, EventArgs e)
        {
            // Both a missing selection collection and an empty one show a prompt instead of
            // opening anything.
            if (listBox1.SelectedItems == null || (listBox1.SelectedItems != null && listBox1.SelectedItems.Count <= 0))
            {
                MessageBox.Show("表示するリンク先を選択してください。");
                return ;
            }
            // Each selected path goes to Process.Start, so files open with their associated
            // program and folders open as folders. The first path that no longer exists stops the
            // loop, so earlier selections are already open and later ones stay unopened.
            foreach (Object obj in listBox1.SelectedItems)
            {

                if (File.Exists(obj.ToString()))
                {
                    Process.Start(obj.ToString());

                }
                else if (Directory.Exists(obj.ToString()))
                {
                    Process.Start(obj.ToString());
                }
                else
                {
                    MessageBox.Show("選択されたパスが存在しないファイルかフォルダです。");
                    return ;
                }
            }
        }
        /// <summary>
        /// Records which grid and row the links belong to; this must happen before any save, delete
        /// or close with changes.
        /// </summary>
        public void SetIni(DataGridView parentgrid, int parentColindex, int parentRowindex)
        {
            parentGridView = parentgrid; parentkanrencolindex = parentColindex; parentkanrenrowindex = parentRowindex;
        }
        /// <summary>
        /// Replaces the list unless isAppend is true; a null list only clears the box (or leaves it
        /// as is). Duplicate paths are not filtered out.
        /// </summary>
        public void SetListView(List<string> kanrenlist, bool isAppend)
        {
            if (!isAppend)
            {
                listBox1.Items.Clear();
            }
            if (kanrenlist == null)
            {
                return;
            }

            foreach (string addstr in kanrenlist)
            {
                listBox1.Items.Add(addstr);
            }
        }

        private void listView1_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop) == true)
            {
                List<string> searchlist = new List <string>((string[])e.Data.GetData(DataFormats.FileDrop, false));
                // The limit counts the items already listed plus the dropped ones, so with 18
                // listed, dropping 3 paths (21) rejects all three instead of adding two.
                if (listBox1.Items.Count + searchlist.Count > 20)
                {
                    MessageBox.Show("登録できるのは合計20個までです。"); return;
                }
                foreach (string str in searchlist)
                {
                    // Every path is checked before any is added, so one path over 500 characters
                    // rejects the whole drop.
                    if (str.Length > 500)
                    {
                        MessageBox.Show("リンクパスが長すぎます。500文字以下で設定してください。"); return;
                    }
                }
                SetListView(searchlist, true);
                isChanged=true;

            }
        }

        /// <summary>
        /// Only file-drop data is accepted, with the link effect; any other data gets None, so
        /// DragDrop is not raised for it.
        /// </summary>
        private void listView1_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop) == true)
            {
                e.Effect = DragDropEffects.Link;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// The context menu items and toolbar buttons all forward to these few handlers, so
        /// opening, adding, deleting and saving each have one implementation.
        /// </summary>
        private void 開くToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ListBox1_DoubleClick(sender, e);
        }

        private void リンク消去ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Selected indices are copied first so that the removals do not change the collection
            // being enumerated.
            List<int> deletelist = new List<int>() ;
            foreach (int indexobj in listBox1.SelectedIndices)
            {
                deletelist.Add(indexobj);
            }
            foreach (int removeindex in deletelist )
            {
                listBox1.Items.RemoveAt(removeindex);
                isChanged = true;
            }
            // Deletion saves at once, even when nothing was selected, so every click rewrites the
            // row and the data file.
            SaveData(((mainForm)parentGridView.Parent.Parent).Envimen.SavePath);
        }

        private void 開くOToolStripMenuItem_Click(object sender, EventArgs e)
        {
            開くToolStripMenuItem_Click(sender, e );
        }

        private void 項目の消去DToolStripMenuItem_Click(object sender, EventArgs e)
        {
            リンク消去ToolStripMenuItem_Click (sender, e);
        }

        /// <summary>
        /// Copies the listed paths as strings into a new list, which becomes both the 関連資料 cell tag
        /// and the Kanren field of the row's dictionary entry.
        /// </summary>
        private void SaveData(string savefilename)
        {
            List<string> saveitem = new List<string>();
            foreach (object obj in listBox1.Items)
            {
                saveitem.Add(obj.ToString());
            }
            parentGridView["関連資料", parentkanrenrowindex].Tag = saveitem;
            // A row whose 顧客番号 cell has no tag has no dictionary entry yet. The main form's
            // MaxnumberOfkey is incremented and used as the new key: 41 becomes 42, and the entry
            // is stored under "42".
            if (parentGridView["顧客番号", parentkanrenrowindex].Tag == null)
            {
                ((mainForm)parentGridView.Parent.Parent).MaxnumberOfkey++;
                // The entry is built from the row's cells, with "" or 0 for null cells. The ステータス
                // and 直近の対応者 tags go through long.Parse, so tag text that is not an integer throws
                // here. The last argument is the 対応回数 tag, not its value.
                parentGridView["顧客番号", parentkanrenrowindex].Tag = ((mainForm)parentGridView.Parent.Parent).MaxnumberOfkey;
                ((Dictionary<string, LineDataClass>)parentGridView.Tag).Add(parentGridView["顧客番号", parentkanrenrowindex].Tag.ToString(),
                    new LineDataClass(long.Parse(parentGridView["顧客番号", parentkanrenrowindex].Tag.ToString()),
                                        parentGridView["顧客番号", parentkanrenrowindex].Value == null ? "" : parentGridView["顧客番号", parentkanrenrowindex].Value.ToString(),
                                        parentGridView["名前", parentkanrenrowindex].Value == null ? "" : parentGridView["名前", parentkanrenrowindex].Value.ToString(),
                                        parentGridView["ふりがな", parentkanrenrowindex].Value == null ? "" : parentGridView["ふりがな", parentkanrenrowindex].Value.ToString(),
                                        parentGridView["電話番号", parentkanrenrowindex].Value == null ? "" : parentGridView["電話番号", parentkanrenrowindex].Value.ToString(),
                                        parentGridView["電話番号2", parentkanrenrowindex].Value == null ? "" : parentGridView["電話番号2", parentkanrenrowindex].Value.ToString(),
                                        parentGridView["ステータス", parentkanrenrowindex].Tag == null ? 0 : long.Parse(parentGridView["ステータス", parentkanrenrowindex].Tag.ToString()),
                                        parentGridView["対応履歴", parentkanrenrowindex].Tag == null ? "" : (string)parentGridView["対応履歴", parentkanrenrowindex].Tag,
                                        parentGridView["性別", parentkanrenrowindex].Value == null ? "" : parentGridView["性別", parentkanrenrowindex].Value.ToString(),
                                        parentGridView["郵便番号", parentkanrenrowindex].Value == null ? "" : parentGridView["郵便番号", parentkanrenrowindex].Value.ToString(),
                                        parentGridView["住所", parentkanrenrowindex].Value == null ? "" : parentGridView["住所", parentkanrenrowindex].Value.ToString(),
                                        parentGridView["誕生日", parentkanrenrowindex].Value == null ? "" : parentGridView["誕生日", parentkanrenrowindex].Value.ToString(),
                                        parentGridView["メールアドレス", parentkanrenrowindex].Value == null ? "" : parentGridView["メールアドレス", parentkanrenrowindex].Value.ToString(),
                                        parentGridView["メモ", parentkanrenrowindex].Value == null ? "" : parentGridView["メモ", parentkanrenrowindex].Value.ToString(),
                                        parentGridView["関連資料", parentkanrenrowindex].Tag == null ? new List<string>() : (List<string>)parentGridView["関連資料", parentkanrenrowindex].Tag,
                                        parentGridView["直近の対応者", parentkanrenrowindex].Tag == null ? 0 : long.Parse(parentGridView["直近の対応者", parentkanrenrowindex].Tag.ToString()),
                                        parentGridView["最新対応日", parentkanrenrowindex].Value == null ? "" : parentGridView["最新対応日", parentkanrenrowindex].Value.ToString(),
                                        parentGridView["対応回数", parentkanrenrowindex].Value == null ? "" : parentGridView["対応回数", parentkanrenrowindex].Value.ToString(),
                                        parentGridView["直近の件名", parentkanrenrowindex].Value == null ? "" : parentGridView["直近の件名", parentkanrenrowindex].Value.ToString(),
                                        parentGridView["直近の対応番号", parentkanrenrowindex].Value == null ? "" : parentGridView["直近の対応番号", parentkanrenrowindex].Value.ToString(),
                                        parentGridView["対応回数", parentkanrenrowindex].Tag == null ? "" : parentGridView["対応回数", parentkanrenrowindex].Tag.ToString()));
            }
            ((Dictionary<string, LineDataClass>)parentGridView.Tag)[parentGridView["顧客番号", parentkanrenrowindex].Tag.ToString()].Kanren = saveitem;
            // The main form writes all of its data to the save folder joined with DataReadWriter's
            // main data file name; the instance is used here only to read that name.
            DataReadWriter datareader = new DataReadWriter();
            ((mainForm)parentGridView.Parent.Parent).SaveData(savefilename + datareader.Maindatafilename);
            // The flags change only after the main form's save call returns without throwing.
            isSaved = true;
            isChanged = false;
        }

        /// <summary>
        /// Saves even when nothing changed, then closes; the closing handler then sees isChanged
        /// false and does not ask again.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            SaveData(((mainForm)parentGridView.Parent.Parent).Envimen.SavePath );
            this.Close();
        }

        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            ListBox1_DoubleClick(sender, e);
        }

        private void toolStripButton4_Click(object sender, EventArgs e)
        {
            リンク消去ToolStripMenuItem_Click(sender, e);
        }

        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            // The dialog requires an existing file, and Ofd_FileOk checks again. The 20-item and
            // 500-character limits match the drop handler but are checked only after the dialog
            // closes, so a rejected file is not added.
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.FileName = "";
                ofd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                ofd.Filter = "すべてのファイル(*.*)|*.*";
                ofd.FilterIndex = 1;
                ofd.Title = "リンクするファイルを選択してください";
                ofd.RestoreDirectory = true;
                ofd.CheckFileExists = true;
                ofd.CheckPathExists = true;
                ofd.FileOk += new CancelEventHandler(Ofd_FileOk);
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    if (listBox1.Items.Count + 1 > 20)
                    {
                        MessageBox.Show("登録できるのは合計20個までです。"); return;
                    }
                    if (ofd.FileName.Length > 500)
                    {
                        MessageBox.Show("リンクパスが長すぎます。500文字以下で設定してください。"); return;
                    }
                    listBox1.Items.Add(ofd.FileName);
                    isChanged = true;
                };
            }
        }

        /// <summary>
        /// Runs when the user confirms the dialog; setting Cancel keeps the dialog open so another
        /// file can be chosen.
        /// </summary>
        private void Ofd_FileOk(object sender, CancelEventArgs e)
        {
            OpenFileDialog openFile = sender as OpenFileDialog;
            if (openFile != null && !File.Exists(openFile.FileName))
            {
                MessageBox.Show("指定されたファイルが存在しません。");
                e.Cancel = true;
            }
        }

        private void リンク追加AToolStripMenuItem_Click(object sender, EventArgs e)
        {
            toolStripButton3_Click(sender, e);

        }

        private void 保存SToolStripMenuItem_Click(object sender, EventArgs e)
        {
            toolStripButton1_Click(sender ,e );
        }

        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem 開くOToolStripMenuItem;
        private ToolStripMenuItem 項目の消去DToolStripMenuItem;
        private ListBox listBox1;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButton1;
        private ToolStripButton toolStripButton2;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton toolStripButton3;
        private ToolStripButton toolStripButton4;
        private ToolStripMenuItem リンク追加AToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem 保存SToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem2;

        /// <summary>
        /// Disposes the designer container, which owns the context menu, before the base form.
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
        /// The context menu is attached to the list box, which has AllowDrop set and the drag
        /// handlers wired; the Ctrl+S and Ctrl+O shortcuts belong to context menu items.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(KanrenForm));
            this.label1 = new Label();
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.保存SToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem2 = new ToolStripSeparator();
            this.開くOToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem1 = new ToolStripSeparator();
            this.リンク追加AToolStripMenuItem = new ToolStripMenuItem();
            this.項目の消去DToolStripMenuItem = new ToolStripMenuItem();
            this.listBox1 = new ListBox();
            this.toolStrip1 = new ToolStrip();
            this.toolStripButton1 = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.toolStripButton2 = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.toolStripButton3 = new ToolStripButton();
            this.toolStripButton4 = new ToolStripButton();
            this.contextMenuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(2, 61);
            this.label1.Name = "label1";
            this.label1.Size = new Size(321, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "ドラッグアンドドロップでファイルやフォルダをリンク先として追加できます";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
            this.保存SToolStripMenuItem,
            this.toolStripMenuItem2,
            this.開くOToolStripMenuItem,
            this.toolStripMenuItem1,
            this.リンク追加AToolStripMenuItem,
            this.項目の消去DToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new Size(204, 104);
            this.contextMenuStrip1.Text = "リンク追加(&A)";
            // 
            // 保存SToolStripMenuItem
            // 
            this.保存SToolStripMenuItem.Name = "保存SToolStripMenuItem";
            this.保存SToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.S;
            this.保存SToolStripMenuItem.Size = new Size(203, 22);
            this.保存SToolStripMenuItem.Text = "保存(&S)";
            this.保存SToolStripMenuItem.Click += new EventHandler(this.保存SToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new Size(200, 6);
            // 
            // 開くOToolStripMenuItem
            // 
            this.開くOToolStripMenuItem.Name = "開くOToolStripMenuItem";
            this.開くOToolStripMenuItem.ShortcutKeyDisplayString = "";
            this.開くOToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.O;
            this.開くOToolStripMenuItem.Size = new Size(203, 22);
            this.開くOToolStripMenuItem.Text = "リンク開く(&O)";
            this.開くOToolStripMenuItem.Click += new EventHandler(this.開くOToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new Size(200, 6);
            // 
            // リンク追加AToolStripMenuItem
            // 
            this.リンク追加AToolStripMenuItem.Name = "リンク追加AToolStripMenuItem";
            this.リンク追加AToolStripMenuItem.Size = new Size(203, 22);
            this.リンク追加AToolStripMenuItem.Text = "リンク追加(&A)";
            this.リンク追加AToolStripMenuItem.Click += new EventHandler(this.リンク追加AToolStripMenuItem_Click);
            // 
            // 項目の消去DToolStripMenuItem
            // 
            this.項目の消去DToolStripMenuItem.Name = "項目の消去DToolStripMenuItem";
            this.項目の消去DToolStripMenuItem.Size = new Size(203, 22);
            this.項目の消去DToolStripMenuItem.Text = "リンク削除(&D)";
            this.項目の消去DToolStripMenuItem.Click += new EventHandler(this.項目の消去DToolStripMenuItem_Click);
            // 
            // listBox1
            // 
            this.listBox1.AllowDrop = true;
            this.listBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.listBox1.ContextMenuStrip = this.contextMenuStrip1;
            this.listBox1.Font = new Font("MS UI Gothic", 12F);
            this.listBox1.FormattingEnabled = true;
            this.listBox1.HorizontalScrollbar = true;
            this.listBox1.ItemHeight = 16;
            this.listBox1.Location = new Point(4, 88);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new Size(615, 356);
            this.listBox1.TabIndex = 3;
            this.listBox1.DragDrop += new DragEventHandler(this.listView1_DragDrop);
            this.listBox1.DragEnter += new DragEventHandler(this.listView1_DragEnter);
            // 
            // toolStrip1
            // 
            this.toolStrip1.ImageScalingSize = new Size(32, 32);
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.toolStripButton1,
            this.toolStripSeparator1,
            this.toolStripButton2,
            this.toolStripSeparator2,
            this.toolStripButton3,
            this.toolStripButton4});
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(622, 57);
            this.toolStrip1.TabIndex = 4;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Image = (Image)resources.GetObject("toolStripButton1.Image");
            this.toolStripButton1.ImageTransparentColor = Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new Size(54, 54);
            this.toolStripButton1.Text = "保存(&S)";
            this.toolStripButton1.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolStripButton1.Click += new EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 57);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.Image = (Image)resources.GetObject("toolStripButton2.Image");
            this.toolStripButton2.ImageTransparentColor = Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new Size(91, 54);
            this.toolStripButton2.Text = "リンク開く(&O)";
            this.toolStripButton2.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolStripButton2.Click += new EventHandler(this.toolStripButton2_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(6, 57);
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.Image = (Image)resources.GetObject("toolStripButton3.Image");
            this.toolStripButton3.ImageTransparentColor = Color.Magenta;
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Size = new Size(90, 54);
            this.toolStripButton3.Text = "リンク追加(&A)";
            this.toolStripButton3.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolStripButton3.Click += new EventHandler(this.toolStripButton3_Click);
            // 
            // toolStripButton4
            // 
            this.toolStripButton4.Image = (Image)resources.GetObject("toolStripButton4.Image");
            this.toolStripButton4.ImageTransparentColor = Color.Magenta;
            this.toolStripButton4.Name = "toolStripButton4";
            this.toolStripButton4.Size = new Size(91, 54);
            this.toolStripButton4.Text = "リンク削除(&D)";
            this.toolStripButton4.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolStripButton4.Click += new EventHandler(this.toolStripButton4_Click);
            // 
            // KanrenForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Window;
            this.ClientSize = new Size(622, 450);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.listBox1);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Name = "KanrenForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "関連資料";
            this.contextMenuStrip1.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
    /// <summary>
    /// Holds one customer row's values as public fields; the string form of KeyIndex keys the
    /// grid's dictionary in SaveData. History and Kanren have no initial value, so they are null
    /// after the parameterless constructor.
    /// </summary>
    public class LineDataClass
    {
        public string Kokyaku = "";
        public long  KeyIndex = 0;
        public string Namecol = "";
        public string Firigana = "";
        public string Tel = "";
        public string Tel2 = "";
        public long Sutatus = 0;
        public string History;
        public string Sex = "";
        public string Postnumber = "";
        public string Address = "";
        public string Birthday = "";
        public string Mail = "";
        public string Memo = "";
        public List<string> Kanren;
        public long Taiousya = 0;
        public string Newtaiou = "";
        public string Kaisuu = "";
        public string Subject = "";
        public string Hisnumber = "";
        public string KaisuuBefore = "";


        public LineDataClass() { }



        /// <summary>
        /// Copies each argument into its field; the argument order must match the call in SaveData.
        /// The kanren list is stored by reference, so later changes to that list show in the entry.
        /// </summary>
        public LineDataClass(long keyindex, string kokyaku, string namecol, string firigana, string tel, string tel2,  long sutatus, string history, string sex, string postnumber, string address, string birthday, string mail, string memo, List<string> kanren, long Taiousya, string newtaiou, string kaisuu, string subject, string hisnumber, string kaisuuBefore)
        {
            this.KeyIndex = keyindex;
            this.Kokyaku = kokyaku;
            this.Namecol = namecol;
            this.Firigana = firigana;
            this.Tel = tel;
            this.Tel2 = tel2;
            this.Sutatus = sutatus;
            this.History = history;
            this.Sex = sex;
            this.Postnumber = postnumber;
            this.Address = address;
            this.Birthday = birthday;
            this.Mail = mail;
            this.Memo = memo;
            this.Kanren = kanren;
            this.Taiousya = Taiousya;
            this.Newtaiou = newtaiou;
            this.Kaisuu = kaisuu;
            this.Subject = subject;
            this.Hisnumber = hisnumber;
            this.KaisuuBefore = kaisuuBefore;
        }
    }

}
