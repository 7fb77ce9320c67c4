/*
 * Covers the per-customer contact history. Entries saved in HistoryForm are summed up into the
 * main grid row (latest date, subject, handler, number and count). They survive a restart on the
 * same home folder and feed the detailed search. A CSV import stops at 15 entries with a message
 * when the program is unlicensed. HistoryForm opens from a click on the customer's history cell,
 * so its answer is queued with Ui.On before that click.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace CustomerManager.Tests
{
	public class HistoryTests
	{
		static DataGridViewEx HistoryGrid(HistoryForm f)
		{
			// Single fails unless the history form holds exactly one DataGridViewEx.
			return Ui.FindAll<DataGridViewEx>(f).Single();
		}

		[Fact]
		public void SavedEntriesUpdateTheRowAndAreFoundAgain()
		{
			Ui.Run(() =>
			{
				string home = Ui.NewHome();
				mainForm form = Ui.Start(home);
				DataTests.AddCustomer(form, "加藤", "かとう");
				DataGridViewEx grid = form.MainFormDataGridView;
				Ui.On<HistoryForm>(f =>
				{
					DataGridViewEx history = HistoryGrid(f);
					history.Rows.Add("2026/11/01", "初回訪問", "説明", "", "A-1");
					history.Rows.Add("2026/12/01", "見積提出", "見積", "", "A-2");
					history["対応者", 1].Value = "スタッフ";
					Ui.Click(f, "saveButton");
				});
				Ui.ClickCell(grid, "対応履歴", 0);
				// Every summary value comes from the entry dated 2026/12/01, the later of the two,
				// and the count covers both entries.
				Assert.Equal("2026/12/01", grid["最新対応日", 0].Value);
				Assert.Equal("見積提出", grid["直近の件名", 0].Value);
				Assert.Equal("スタッフ", grid["直近の対応者", 0].Value);
				Assert.Equal("A-2", grid["直近の対応番号", 0].Value);
				Assert.Equal("2", grid["対応回数", 0].Value);
				form.Close();

				form = Ui.Start(home);
				grid = form.MainFormDataGridView;
				Assert.Equal("2", grid["対応回数", 0].Value);
				Assert.Equal("スタッフ", grid["直近の対応者", 0].Value);
				string[] subjects = null;
				// The new-row placeholder is skipped, so only saved entries are read, in their
				// stored order.
				Ui.On<HistoryForm>(f => { subjects = HistoryGrid(f).Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => (string)r.Cells["件名"].Value).ToArray(); f.Close(); });
				Ui.ClickCell(grid, "対応履歴", 0);
				Assert.Equal(new[] { "初回訪問", "見積提出" }, subjects);

				// The detailed search finds the customer by the older entry's subject.
				Ui.Find<CheckBox>(form, "detailsearchCheckBox").Checked = true;
				Ui.Find<TextBox>(form, "taiousubjectTextBox").Text = "初回";
				// The detailed search asks for confirmation first, answered with yes.
				Ui.On<ConfirmMessageForm>(f => Ui.Click(f, "はい(&Y)"));
				Ui.Click(form, "searchButton1");
				Assert.Equal("加藤", grid["名前", 0].Value);
				// A count of 2 is the one matching customer plus the new-row placeholder.
				Assert.Equal(2, grid.RowCount);
			});
		}

		[Fact]
		public void CsvEntriesImportUpToTheUnlicensedLimit()
		{
			Ui.Run(() =>
			{
				mainForm form = Ui.Start();
				DataTests.AddCustomer(form, "加藤", "かとう");
				string csv = Ui.NewHome() + "/history.csv";
				StringBuilder lines = new StringBuilder("日付,件名,内容,対応者,番号\r\n");
				// Sixteen rows are written, one more than the 15 the import accepts.
				for (int i = 1; i <= 16; i++)
					lines.AppendFormat("2026/10/{0:00},件名{0},内容{0},マネージャー,N-{0}\r\n", i);
				// The file is written in code page 932 (Shift JIS).
				File.WriteAllText(csv, lines.ToString(), Encoding.GetEncoding(932));
				int imported = 0;
				long key = 0;
				Ui.On<HistoryForm>(f =>
				{
					Ui.On<ImportOfHistoryForm>(i =>
					{
						// The file dialog and then the message box are queued in the order the
						// import opens them.
						Ui.OnFile(csv);
						Ui.OnMessage();
						Ui.Click(i, "button1");
					});
					Ui.Click(f, "importButton");
					// One is subtracted for the new-row placeholder.
					imported = HistoryGrid(f).Rows.Count - 1;
					// The handler cell's Tag holds the handler's id; マネージャー is at index 1 of the
					// fresh table, after the empty entry.
					key = (long)HistoryGrid(f)["対応者", 0].Tag;
					Ui.Click(f, "saveButton");
				});
				Ui.ClickCell(form.MainFormDataGridView, "対応履歴", 0);
				Assert.Equal(15, imported);
				Assert.Equal(1L, key);
				Assert.StartsWith("ライセンス認証されていないので、15件", Ui.Messages.Single());
				Assert.Equal("15", form.MainFormDataGridView["対応回数", 0].Value);
				// Reads the saved file for customer 1 back to confirm that only 15 entries were
				// stored.
				Assert.Equal(15, new DataReadWriter().DataReaderOfHistory(Ui.DataFolder + "/history1.xml").Count);
			});
		}
	}
}
