using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace CustomerManager
{
    /// <summary>
    /// DataGridView where Enter moves to the next cell like Tab, except inside a multiline text
    /// editor that already holds text, where Enter inserts a line break.
    /// </summary>
    public class DataGridViewEx:DataGridView
    {

        public DataGridViewEx()
            : base()
        {
            // Rows can't be deleted with the Delete key; removal has to go through code.
            this.AllowUserToDeleteRows = false;
        }

        /// <summary>
        /// Exposes the protected DoubleBuffered setting so callers can switch it on or off.
        /// </summary>
        public void SetDoubleBuffered(bool bl)
        {
            base.DoubleBuffered = bl;
        }

        [System.Security.Permissions.UIPermission(
            System.Security.Permissions.SecurityAction.Demand,
            Window = System.Security.Permissions.UIPermissionWindow.AllWindows)]
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Runs while a cell is in edit mode. The modifiers are masked off, so Shift+Enter and
            // Ctrl+Enter are handled the same way.
            if ((keyData & Keys.KeyCode) == Keys.Enter)
            {
                DataGridViewTextBoxEditingControl tb =
                    this.EditingControl as DataGridViewTextBoxEditingControl;
                //マルチラインの時は、キー入力としてEnterキーを扱う
                if (tb != null && tb.Multiline)
                {
                    //文字列が入力されていて、
                    //かつ文字列が選択されていないか調べる
                    if (!String.IsNullOrEmpty(tb.Text) &&
                        tb.SelectionLength == 0)
                    {
                        // Only when the caret has no selection, so selected text is never replaced
                        // by the line break.
                        tb.SelectedText = "\r\n";
                        return false;
                    }
                }
                // Any other Enter, including one in an empty multiline editor, moves the current
                // cell forward.
                return this.ProcessTabKey(keyData & Keys.KeyCode);
            }
            else
            {
                return base.ProcessDialogKey(keyData);
            }

        }

        //KeyDownの処理
        [System.Security.Permissions.SecurityPermission(
            System.Security.Permissions.SecurityAction.Demand,
            Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        protected override bool ProcessDataGridViewKey(KeyEventArgs e)
        {
            // Same rule as ProcessDialogKey, for when the grid has focus but no cell is being
            // edited.
            if (e.KeyCode == Keys.Enter)
            {
                DataGridViewTextBoxEditingControl tb =
                    this.EditingControl as DataGridViewTextBoxEditingControl;
                //マルチラインの時は、キー入力としてEnterキーを扱う
                if (tb != null && tb.Multiline)
                {
                    //文字列が入力されていて、
                    //かつ文字列が選択されていないか調べる
                    if (!String.IsNullOrEmpty(tb.Text) &&
                        tb.SelectionLength == 0)
                    {
                        tb.SelectedText = "\r\n";
                        return false;
                    }
                }
                return this.ProcessTabKey(e.KeyCode);
            }
            else
            {
                return base.ProcessDataGridViewKey(e);
            }

        }

        public override void Sort(DataGridViewColumn dataGridViewColumn, ListSortDirection direction)
        {
            if (Type.GetType("Mono.Runtime") == null)
            {
                base.Sort(dataGridViewColumn, direction);
                return;
            }
            // Mono's Sort(column, direction) compares with a comparer of its own, never raises
            // SortCompare and moves rows that compare equal, so under Mono the rows are sorted
            // again through SortCompare, as on Windows, with rows that compare equal kept in the
            // order they had before. The order is worked out on a copy, so that the grid's rows
            // stay in place and each row index that SortCompare gets is the compared row's.
            Dictionary<DataGridViewRow, int> before = this.Rows.Cast<DataGridViewRow>().Select((row, index) => new { row, index }).ToDictionary(r => r.row, r => r.index);
            base.Sort(dataGridViewColumn, direction);
            int sign = direction == ListSortDirection.Ascending ? 1 : -1;
            Dictionary<DataGridViewRow, int> after = this.Rows.Cast<DataGridViewRow>().OrderBy(row => before[row]).OrderBy(row => row, Comparer<DataGridViewRow>.Create((row1, row2) =>
            {
                object value1 = row1.Cells[dataGridViewColumn.Index].Value;
                object value2 = row2.Cells[dataGridViewColumn.Index].Value;
                DataGridViewSortCompareEventArgs e = new DataGridViewSortCompareEventArgs(dataGridViewColumn, value1, value2, row1.Index, row2.Index);
                this.OnSortCompare(e);
                return sign * (e.Handled ? e.SortResult : Comparer.Default.Compare(value1, value2));
            })).Select((row, index) => new { row, index }).ToDictionary(r => r.row, r => r.index);
            IComparer comparer = Comparer<DataGridViewRow>.Create((row1, row2) => after[row1] - after[row2]);
            typeof(DataGridViewRowCollection).GetMethod("Sort", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this.Rows, new object[] { comparer });
            this.Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Mono selects a row whose header is clicked but leaves the current cell where it was;
            // Windows also makes the row's first visible cell current, so under Mono that is done
            // here, and Mono's own handling then selects the row (or rows, with Ctrl or Shift).
            HitTestInfo hit = Type.GetType("Mono.Runtime") == null ? HitTestInfo.Nowhere : this.HitTest(e.X, e.Y);
            if (hit.Type == DataGridViewHitTestType.RowHeader)
            {
                DataGridViewColumn first = this.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).FirstOrDefault();
                if (first != null)
                    this.SetCurrentCellAddressCore(first.Index, hit.RowIndex, true, true, false);
            }
            base.OnMouseDown(e);
        }

        public  void RowsAdd()
        {
            this.Rows.Add();
        }

        public  void RowsAdd(params string[] values)
        {
            this.Rows.Add(values);
        }

        public  void RowsInsert(int rowindex, string[] values)
        {
            // The row is inserted before its values are set: Mono's Rows.Insert with values
            // fails on a grid that has a button column.
            this.Rows.Insert(rowindex, 1);
            this.Rows[rowindex].SetValues(values);
        }
    }
}
