/*
 * Runs a count-based tally, chosen in a settings dialog, as background work behind a progress
 * dialog, keeps the grid's cell-change handler detached meanwhile, and releases the form's
 * components on disposal.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace CustomerManager
{
    public partial class mainForm : Form
    {
        #region 集計メソッド
        private void 対応回数別KToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (SyukeiForm f = new SyukeiForm())
            {
                f.SetIni(SyukeiType.Kaisuu, dataGridView1, ini);

                if (f.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        // Detached so cell values written during the tally do not fire
                        // DataGridView1_CellValueChanged; the finally block reattaches it even if
                        // the work throws.
                        this.dataGridView1.CellValueChanged -= new DataGridViewCellEventHandler(DataGridView1_CellValueChanged);

                        using (ProgressForm pf = new ProgressForm())
                        {
                            pf._Argument = f.FindList;
                            // One progress step per list entry: 120 entries give a bar running
                            // from 0 to 120.
                            pf._ProgressBar.Maximum = ((List<LineDataClass>)pf._Argument).Count;
                            pf._ProgressBar.Minimum = 0;

                            // Attached before ShowDialog, which blocks until the progress dialog
                            // closes.
                            pf._BackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(_BackgroundWorker_DoWork_Syukei);

                            DialogResult dr = pf.ShowDialog();

                            if (dr != DialogResult.Cancel)
                            { }
                        }
                    }
                    finally
                    {
                        this.dataGridView1.CellValueChanged += new DataGridViewCellEventHandler(DataGridView1_CellValueChanged);
                    }
                }
            }
        }
        #endregion


        #region protected methods
        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit Dispose, not during finalization.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

    }
}
