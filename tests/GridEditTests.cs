/*
 * Drives grid cell editing and the progress dialog on the shared UI thread that Ui.Run provides.
 * The first test types a birthday through the masked editor. It checks that leaving the cell
 * formats the date into both the cell and the row's LineDataClass, that an invalid date reverts,
 * and that the date picker follows the cell and writes back to it. The second test shows how
 * ProgressForm turns its worker's outcome into OK, Abort or Cancel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Xunit;

namespace CustomerManager.Tests
{
	public class GridEditTests
	{
		[Fact]
		public void BirthdayIsTypedThroughTheMaskAndFollowedByThePicker()
		{
			Ui.Run(() =>
			{
				mainForm form = Ui.Start();
				// Wide enough that the birthday column shows without scrolling, which hides the picker.
				form.Width = 1270;
				DataGridViewEx grid = form.MainFormDataGridView;
				DataTests.AddCustomer(form, "加藤", "かとう");
				// grid.Tag maps row keys to LineDataClass, and the first customer added is keyed
				// "1", so the assertions check the stored data as well as the cell.
				LineDataClass line = ((Dictionary<string, LineDataClass>)grid.Tag)["1"];

				grid.CurrentCell = grid["誕生日", 0];
				grid.BeginEdit(true);
				DataGridViewMaskedTextBoxEditingControl editor = (DataGridViewMaskedTextBoxEditingControl)grid.EditingControl;
				Assert.Equal("0000/99/99", editor.Mask);
				// Only digits are typed because the mask supplies the slashes; "19850412" fills
				// year, month and day in order to show "1985/04/12".
				editor.Text = "19850412";
				// Moving the current cell ends the edit, and that is what commits and formats the
				// typed value.
				grid.CurrentCell = grid["名前", 0];
				Assert.Equal("1985/04/12", grid["誕生日", 0].Value);
				Assert.Equal("1985/04/12", line.Birthday);
				DateTimePicker picker = Ui.Find<DateTimePicker>(form, "dateTimePicker1");
				Assert.Equal(new DateTime(1985, 4, 12), picker.Value.Date);

				// An unparsable date is reverted.
				grid.CurrentCell = grid["誕生日", 0];
				grid.BeginEdit(true);
				((MaskedTextBox)grid.EditingControl).Text = "1985/13/45";
				grid.CurrentCell = grid["名前", 0];
				Assert.Equal("1985/04/12", grid["誕生日", 0].Value);
				Assert.Equal("1985/04/12", line.Birthday);

				grid.CurrentCell = grid["誕生日", 0];
				Assert.True(picker.Visible);
				// Setting the picker's value writes through to the cell and the row without any
				// cell edit.
				picker.Value = new DateTime(1990, 1, 2);
				Assert.Equal("1990/01/02", grid["誕生日", 0].Value);
				Assert.Equal("1990/01/02", line.Birthday);
			});
		}

		[Fact]
		public void ProgressDialogAnswersOkCancelAndAbort()
		{
			Ui.Run(() =>
			{
				using (ProgressForm pf = new ProgressForm())
				{
					// _Argument reaches DoWork as e.Argument, as got shows. The ReportProgress
					// call checks that reporting during the work still ends in OK.
					pf._Argument = 3;
					int got = 0;
					pf._BackgroundWorker.DoWork += (s, e) => { got = (int)e.Argument; ((BackgroundWorker)s).ReportProgress(2); };
					Assert.Equal(DialogResult.OK, pf.ShowDialog());
					Assert.Equal(3, got);
				}
				using (ProgressForm pf = new ProgressForm())
				{
					pf._BackgroundWorker.DoWork += (s, e) => { throw new InvalidOperationException(); };
					// An exception in DoWork comes back as Abort instead of escaping ShowDialog.
					Assert.Equal(DialogResult.Abort, pf.ShowDialog());
				}
				using (ProgressForm pf = new ProgressForm())
				{
					// This is queued before ShowDialog because that call blocks. Ui's timer then
					// clicks the cancel button, which sets CancellationPending; the worker polls
					// every 10 ms and sets e.Cancel, giving Cancel.
					Ui.On<ProgressForm>(f => Ui.Click(f, "キャンセル"));
					pf._BackgroundWorker.DoWork += (s, e) =>
					{
						BackgroundWorker worker = (BackgroundWorker)s;
						while (!worker.CancellationPending)
							System.Threading.Thread.Sleep(10);
						e.Cancel = true;
					};
					Assert.Equal(DialogResult.Cancel, pf.ShowDialog());
				}
			});
		}
	}
}
