/*
 * Adds, renames or deletes one entry of a name list shown in a ListBox, for either the Taiousya or
 * the Sutatus table. SetInit must run before the dialog is used. It stores the ListBox, whose
 * Items and whose Tag list of MastaTaiousya or MastaSutatus objects are kept in the same order,
 * and the main form whose grid is updated. button1_Click can be reached by click, Enter or Ctrl+S.
 * It changes the Tag list and the Items at the same index, rewrites grid cells holding the
 * affected name and sets IsEditted. No file is written in this class.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CustomerManager
{
    public partial class TableEditForm : Form
    {
        /// <summary>
        /// The ListBox being edited. Its Tag must hold the List&lt;MastaTaiousya&gt; or
        /// List&lt;MastaSutatus&gt; that matches tabletype, index for index with Items, or the
        /// list-side change is skipped.
        /// </summary>
        ListBox listbox;
        private TableType tabletype;
        private TableEditType tableEditType;
        private mainForm _mf;
        /// <summary>
        /// Set to true after any change to the list and never reset here, so it can be read after
        /// the dialog closes.
        /// </summary>
        public bool IsEditted = false;

        public TableEditForm()
        {
            InitializeComponent();
            // Enter then runs button1_Click.
            this.AcceptButton = button1;
        }

        /// <summary>
        /// For Edit and Delete the ListBox must have a selected item, because its text is copied
        /// into textBox1 and SelectedItem would otherwise be null. Table types other than the two
        /// handled keep the designer's captions.
        /// </summary>
        public void SetInit(TableType tp,TableEditType te,ListBox libox,mainForm mf)
        {
            tabletype = tp;
            this.tableEditType = te;
            listbox = libox;
            _mf = mf;
            if (tp == CustomerManager.TableType.Taiousya)
            {              
                this.Text = "対応者テーブル";
                if (te == CustomerManager.TableEditType.New)
                {
                    label1.Text = "対応者";
                    button1.Text = "追加して保存(&S)";
                }
                else if (te == TableEditType.Edit)
                {
                    label1.Text = "対応者";
                    textBox1.Text = libox.SelectedItem.ToString();
                    button1.Text = "編集して保存(&S)";
                }
                else if (te == TableEditType.Delete)
                {
                    label1.Text = "対応者";
                    textBox1.Text = libox.SelectedItem.ToString();
                    // Locking the box means the text matched against grid cells in button1_Click
                    // is exactly the selected name.
                    textBox1.Enabled = false;
                    button1.Text = "削除して保存(&S)";
                }
            }
            else if (tp == TableType.Sutatus)
            {
                this.Text = "ステータステーブル";
                if (te == CustomerManager.TableEditType.New)
                {
                    label1.Text = "ステータス";
                    button1.Text = "追加して保存(&S)";
                }
                else if (te == TableEditType.Edit)
                {
                    label1.Text = "ステータス";
                    textBox1.Text = libox.SelectedItem.ToString();
                    button1.Text = "編集して保存(&S)";
                }
                else if (te == TableEditType.Delete)
                {
                    label1.Text = "ステータス";
                    textBox1.Text = libox.SelectedItem.ToString();
                    textBox1.Enabled = false;
                    button1.Text = "削除して保存(&S)";
                }
            }

        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Answering No skips every change but still reaches Close at the end, so the dialog
            // shuts with IsEditted unchanged.
            if (this.tableEditType == TableEditType.Delete)
            {
                if (MessageBox.Show("データを削除します。\r\nよろしいですか？", "データ削除",
                            MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // Stays 0 unless a Sutatus entry is removed. It is read before RemoveAt
                    // because the entry is gone afterwards.
                    long deletedSutatusKey = 0;
                    if (tabletype == TableType.Taiousya)
                    {
                        // The Tag list is trimmed first, while SelectedIndex still points at the
                        // item, because removing from Items moves the selection.
                        List<MastaTaiousya> mastalist = listbox.Tag as List<MastaTaiousya>;
                        if (mastalist != null)
                            mastalist.RemoveAt(listbox.SelectedIndex);
                    }
                    else if (tabletype == TableType.Sutatus)
                    {
                        List<MastaSutatus> mastalist = listbox.Tag as List<MastaSutatus>;
                        if (mastalist != null)
                        {
                            deletedSutatusKey = mastalist[listbox.SelectedIndex].Keyindex;
                            mastalist.RemoveAt(listbox.SelectedIndex);
                        }
                    }

                    // Keeps Items aligned with the Tag list. For example, deleting index 2 of five
                    // entries leaves both lists with four entries in the same order.
                    listbox.Items.RemoveAt(listbox.SelectedIndex);

                    IsEditted = true;

                    if (tabletype == TableType.Sutatus)
                    {
                        // The last grid row is not visited. Equals(object) is false for a null or
                        // non-string Value, so only cells holding exactly the deleted name are
                        // blanked and have their Tag set to 0.
                        for (int i = 0; i < _mf.MainFormDataGridView.Rows.Count - 1; i++)
                        {
                            if (textBox1.Text.Equals(_mf.MainFormDataGridView["ステータス", i].Value))
                            {
                                _mf.MainFormDataGridView["ステータス", i].Value = "";
                                _mf.MainFormDataGridView["ステータス", i].Tag = 0;
                            }
                        }

						// The grid's Tag must hold this dictionary of records; any other object
						// makes the cast throw.
						Dictionary<string, LineDataClass> tagint = (Dictionary <string,LineDataClass>)_mf.MainFormDataGridView.Tag;

						// Every record with the deleted status, shown or not, loses it.
						foreach (LineDataClass hex in tagint.Values)
						{
							if (hex.Sutatus == deletedSutatusKey)
							{
								hex.Sutatus = 0;
							}
						}
                    }
                    else if (tabletype == TableType.Taiousya)
                    {
                        DataReadWriter dataReadWriter = new DataReadWriter();
                        for (int i = 0; i < _mf.MainFormDataGridView.Rows.Count - 1; i++)
                        {
                            if (textBox1.Text.Equals(_mf.MainFormDataGridView["直近の対応者", i].Value))
                            {
                                _mf.MainFormDataGridView["直近の対応者", i].Tag = 0;
                                _mf.MainFormDataGridView["直近の対応者", i].Value = "";
                            }
                        }                      
                    }
                }
            }
            else if (this.tableEditType == TableEditType.New)
            {
                // Each validation failure returns before Close, so the dialog stays open for
                // another try.
                if (string.IsNullOrEmpty(textBox1.Text))
                {
                    MessageBox.Show("追加するデータを入力してください。");
                    return;
                }
                // Contains compares items with Equals, so for string items the match is exact and
                // case-sensitive.
                if (listbox.Items.Contains(textBox1.Text))
                {
                    MessageBox.Show("同じ名前のデータが存在しています。\r\n別の名前を入力してください。");
                    return;
                }

                // With 100 entries already present, the 101st is refused.
                if (listbox.Items.Count >= 100)
                {
                    MessageBox.Show("登録件数は100個までです。");
                    return;
                }

                if (tabletype == TableType.Taiousya)
                {
                    // Owner must be an EnviromentForm. The post-increment hands out the current
                    // counter and then advances it: with the counter at 7, the new entry gets key
                    // 7 and the counter becomes 8.
                    List<MastaTaiousya> mastalist = listbox.Tag as List<MastaTaiousya>;
                    if (mastalist != null)
                        mastalist.Add(new MastaTaiousya(((EnviromentForm)Owner).MaxnumberOfMastaTaiouKey++, textBox1.Text));
                }
                else if (tabletype == TableType.Sutatus)
                {
                    List<MastaSutatus> mastalist = listbox.Tag as List<MastaSutatus>;
                    if (mastalist != null)
                        mastalist.Add(new MastaSutatus(((EnviromentForm)Owner).MaxnumberOfMastaSutatusKey++, textBox1.Text));
                }

                // Appended at the end, as the Add on the Tag list is, so the indices stay aligned.
                listbox.Items.Add(textBox1.Text);
                                
                IsEditted = true;
            }
            else if (this.tableEditType == TableEditType.Edit)
            {
                if (string.IsNullOrEmpty(textBox1.Text))
                {
                    MessageBox.Show("編集するデータを入力してください。");
                    return;
                }
                // The new name is checked against every item, including the selected one.
                if (listbox.Items.Contains(textBox1.Text))
                {
                    MessageBox.Show("同じ名前のデータが存在しています。\r\n別の名前を入力してください。");
                    return;
                }

                // The old name and the index are saved before anything changes. The name finds the
                // grid cells to rename, and the index is kept because RemoveAt below removes the
                // selected item.
                string before = listbox.SelectedItem.ToString();
                int listselIndex = listbox.SelectedIndex;
                if (tabletype == TableType.Taiousya)
                {
                    List<MastaTaiousya> mastalist = listbox.Tag as List<MastaTaiousya>;
                    if (mastalist != null)
                        mastalist[listbox.SelectedIndex].Name = textBox1.Text;
                }
                else if (tabletype == TableType.Sutatus)
                {
                    List<MastaSutatus> mastalist = listbox.Tag as List<MastaSutatus>;
                    if (mastalist != null)
                        mastalist[listbox.SelectedIndex].Name = textBox1.Text;
                }
                // Removing and reinserting at the saved index replaces the shown text in place:
                // renaming index 3 leaves the new name at index 3.
                listbox.Items.RemoveAt(listselIndex);
                listbox.Items.Insert(listselIndex, textBox1.Text);

                IsEditted = true;

                if (tabletype == TableType.Sutatus)
                {
                    // Cells whose text equals the old name take the new one. The cell Tag is left
                    // alone, since only Name changed and the entry's key stays the same.
                    for (int i = 0; i < _mf.MainFormDataGridView.Rows.Count - 1; i++)
                    {
                        if (before.Equals(_mf.MainFormDataGridView["ステータス", i].Value))
                        {
                                _mf.MainFormDataGridView["ステータス", i].Value = textBox1.Text;
                        }
                    }
                }
                else if (tabletype == TableType.Taiousya)
                {
                    DataReadWriter dataReadWriter = new DataReadWriter();
                    for (int i = 0; i < _mf.MainFormDataGridView.Rows.Count - 1; i++)
                    {
                        if (before.Equals(_mf.MainFormDataGridView["直近の対応者", i].Value))
                        {
                            _mf.MainFormDataGridView["直近の対応者", i].Value = textBox1.Text;
                        }
                    }
                }
            }
            // Reached after a successful change or after a declined delete.
            Close();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// KeyPreview is on, so Ctrl+S reaches the form even while textBox1 has focus and runs the
        /// same handler as button1. Other keys go to the base handler.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.S)
            {
                button1_Click(this, e);
            }
            else
            {
                base.OnKeyDown(e);
            }
        }
    }
}
