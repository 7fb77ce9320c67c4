/*
 * Covers the settings dialogs. These are editing the status and handler tables, the 100-entry
 * limit, the reminder settings and their toolbar button, the visible-column chooser, and the
 * environment setting that turns the confirmation box off. Each dialog is answered by expectations
 * queued with Ui.On before the menu item or button that opens it. Nested Ui.On calls inside an
 * answer join the same queue, so their order must match the order the program opens the dialogs.
 * Most tests restart on the same home folder to check that the changes were saved.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CustomerManager.Tests
{
	public class SettingDialogTests
	{
		/// <summary>
		/// If select is given, the entry is chosen in the named list first. The TableEditForm
		/// answer is queued and then the opening button is clicked. With delete, a Yes answer is
		/// queued for the confirmation message that pressing button1 opens.
		/// </summary>
		static void EditEntry(EnviromentForm f, string button, string list, string select, string text, bool delete = false)
		{
			if (select != null)
				Ui.Find<ListBox>(f, list).SelectedItem = select;
			Ui.On<TableEditForm>(t =>
			{
				if (text != null)
					Ui.FindAll<TextBox>(t).Single().Text = text;
				if (delete)
					Ui.OnMessage("Yes");
				Ui.Click(t, "button1");
			});
			Ui.Click(f, button);
		}

		[Fact]
		public void TablesAddRenameAndDeleteReachTheGrid()
		{
			Ui.Run(() =>
			{
				string home = Ui.NewHome();
				mainForm form = Ui.Start(home);
				DataGridViewEx grid = form.MainFormDataGridView;
				DataTests.AddCustomer(form, "加藤", "かとう", "完了");
				// The row gets handler id 3 and its name, which is スタッフ in the fresh table, so
				// that renaming that handler has a cell to update.
				grid["直近の対応者", 0].Tag = 3L;
				grid["直近の対応者", 0].Value = "スタッフ";

				Ui.On<EnviromentForm>(f =>
				{
					EditEntry(f, "sutatusNewButton", "listBox1", null, "見込み");
					EditEntry(f, "taiouEditButton", "listBox2", "スタッフ", "担当者");
					EditEntry(f, "sutatusDeleteButton", "listBox1", "完了", null, true);
					f.Close();
				});
				Ui.Menu(form, "テーブルステータス対応者設定ToolStripMenuItem");
				Assert.Contains("見込み", Ui.Find<ListBox>(form, "listBox1").Items.Cast<string>());
				Assert.Contains("見込み", Ui.Find<ComboBox>(form, "sutatusComboBox").Items.Cast<string>());
				Assert.DoesNotContain("完了", Ui.Find<ComboBox>(form, "sutatusComboBox").Items.Cast<string>());
				Assert.Contains("担当者", Ui.Find<ComboBox>(form, "taiousyaComboBox").Items.Cast<string>());
				Assert.Equal("担当者", grid["直近の対応者", 0].Value);
				// Deleting 完了 clears the status of the row that had it.
				Assert.Equal("", grid["ステータス", 0].Value);
				form.Close();

				form = Ui.Start(home);
				grid = form.MainFormDataGridView;
				Assert.Equal("担当者", grid["直近の対応者", 0].Value);
				Assert.Equal("", grid["ステータス", 0].Value);
				// The stored status falls back to 0, the table's empty first entry.
				Assert.Equal(0L, ((System.Collections.Generic.Dictionary<string, LineDataClass>)grid.Tag)["1"].Sutatus);
				Assert.Contains("見込み", Ui.Find<ListBox>(form, "listBox1").Items.Cast<string>());
			});
		}

		[Fact]
		public void TablesRefuseAnEntryPastOneHundred()
		{
			Ui.Run(() =>
			{
				mainForm form = Ui.Start();
				ListBox statuses = null;
				Ui.On<EnviromentForm>(f =>
				{
					statuses = Ui.Find<ListBox>(f, "listBox1");
					// Filling the list box directly reaches the limit without 100 dialog round
					// trips.
					while (statuses.Items.Count < 100)
						statuses.Items.Add("状態" + statuses.Items.Count);
					Ui.On<TableEditForm>(t =>
					{
						Ui.FindAll<TextBox>(t).Single().Text = "見込み";
						Ui.OnMessage();
						Ui.Click(t, "button1");
						// The edit form is closed here because the refusal is not relied on to
						// close it.
						t.Close();
					});
					Ui.Click(f, "sutatusNewButton");
					f.Close();
				});
				Ui.Menu(form, "テーブルステータス対応者設定ToolStripMenuItem");
				Assert.Equal("登録件数は100個までです。", Ui.Messages.Single());
				// The refused entry was not added, so the list still holds 100 items.
				Assert.Equal(100, statuses.Items.Count);
			});
		}

		[Fact]
		public void ReminderLightsForYesterdaysContactAndFollowsItsSettings()
		{
			Ui.Run(() =>
			{
				string home = Ui.NewHome();
				mainForm form = Ui.Start(home);
				DataGridViewEx grid = form.MainFormDataGridView;
				DataTests.AddCustomer(form, "加藤", "かとう");
				DataTests.AddCustomer(form, "佐藤", "さとう");
				// A contact dated yesterday, with a count in the 1 to 999 range, qualifies for the
				// follow-up reminder.
				grid["最新対応日", 0].Value = DateTime.Now.AddDays(-1).ToShortDateString();
				grid["対応回数", 0].Value = "1";
				// The longest lead, which reaches into January from December; a count of 0 keeps the
				// birthday out until the range takes it in.
				int lead = 30;
				// The literal year 1980 keeps only the month and day of the date the lead points
				// at.
				grid["誕生日", 1].Value = DateTime.Today.AddDays(lead).ToString("1980/MM/dd");
				grid["対応回数", 1].Value = "0";
				// Saving before the close lets the restart read both rows.
				Ui.Menu(form, "保存ToolStripMenuItem1");
				form.Close();

				form = Ui.Start(home);
				grid = form.MainFormDataGridView;
				ToolStripItem button = Ui.FindAll<ToolStrip>(form).SelectMany(s => s.Items.Cast<ToolStripItem>()).Single(i => i.Name == "toolStripButton1");
				Assert.Equal("お知らせ有り(&U)...", button.Text);
				string shown = null;
				// All labels are joined so the summary line can be searched. Clicking 一覧表示 then
				// narrows the grid to the customers found.
				Ui.On<OshiraseResultForm>(f => { shown = string.Join("/", Ui.FindAll<Label>(f).Select(l => l.Text)); Ui.Click(f, "一覧表示(&L)"); });
				button.PerformClick();
				Assert.Contains("最新対応日の翌日のお客様（対応回数1～999回）：1件", shown);
				// The grid holds one found customer plus the new-row placeholder.
				Assert.Equal(2, grid.RowCount);
				Assert.Equal("加藤", grid["名前", 0].Value);

				// The follow-up reminder off and the birthday one ahead by the lead, from 0 contacts:
				// the birthday lights it.
				Ui.On<OshiraseForm>(f =>
				{
					Ui.Find<CheckBox>(f, "checkBox1").Checked = false;
					Ui.Find<NumericUpDown>(f, "numericUpDown3").Value = lead;
					Ui.Find<NumericUpDown>(f, "numericUpDown4").Value = 0;
					Ui.Click(f, "OK");
				});
				Ui.Menu(form, "お知らせ設定ToolStripMenuItem1");
				Assert.Equal("お知らせ有り(&U)...", button.Text);
				Ui.On<OshiraseResultForm>(f => Ui.Click(f, "一覧表示(&L)"));
				button.PerformClick();
				Assert.Equal("佐藤", grid["名前", 0].Value);

				// With checkBox2 also off, no reminder remains and the button reads 無し. After a
				// restart, OshiraseIsbirthday is false, so the change was saved.
				Ui.On<OshiraseForm>(f => { Ui.Find<CheckBox>(f, "checkBox2").Checked = false; Ui.Click(f, "OK"); });
				Ui.Menu(form, "お知らせ設定ToolStripMenuItem1");
				Assert.Equal("お知らせ無し(&U)...", button.Text);
				form.Close();
				form = Ui.Start(home);
				Assert.False(form.Envimen.OshiraseIsbirthday);
			});
		}

		[Fact]
		public void HiddenColumnsStayHiddenAfterARestart()
		{
			Ui.Run(() =>
			{
				string home = Ui.NewHome();
				mainForm form = Ui.Start(home);
				Ui.On<DisplayMainColumnsForm>(f =>
				{
					ListView list = Ui.FindAll<ListView>(f).Single();
					// Unchecked items hide their columns once OK is pressed.
					list.Items.Cast<ListViewItem>().Single(i => i.Text == "メモ").Checked = false;
					list.Items.Cast<ListViewItem>().Single(i => i.Text == "電話番号2").Checked = false;
					Ui.Click(f, "OK");
				});
				Ui.Menu(form, "表示列設定ToolStripMenuItem");
				Assert.False(form.MainFormDataGridView.Columns["メモ"].Visible);
				Assert.False(form.MainFormDataGridView.Columns["電話番号2"].Visible);
				Assert.True(form.MainFormDataGridView.Columns["住所"].Visible);

				// A cancel changes nothing.
				Ui.On<DisplayMainColumnsForm>(f =>
				{
					Ui.FindAll<ListView>(f).Single().Items.Cast<ListViewItem>().Single(i => i.Text == "住所").Checked = false;
					Ui.Click(f, "キャンセル");
				});
				Ui.Menu(form, "表示列設定ToolStripMenuItem");
				Assert.True(form.MainFormDataGridView.Columns["住所"].Visible);
				form.Close();

				form = Ui.Start(home);
				Assert.False(form.MainFormDataGridView.Columns["メモ"].Visible);
				Assert.False(form.MainFormDataGridView.Columns["電話番号2"].Visible);
			});
		}

		[Fact]
		public void TurningTheConfirmationOffStopsItAndLasts()
		{
			Ui.Run(() =>
			{
				string home = Ui.NewHome();
				mainForm form = Ui.Start(home);
				string shownPlace = null;
				Ui.On<SettingForm>(f =>
				{
					// SettingForm shows the save path in its only text box. Checking its only
					// check box turns IsConfirmMessageboxShow off.
					shownPlace = Ui.FindAll<TextBox>(f).Single().Text;
					Ui.FindAll<CheckBox>(f).Single().Checked = true;
					Ui.Click(f, "保存(&S)");
				});
				Ui.Menu(form, "環境設定ToolStripMenuItem1");
				Assert.Equal(form.Envimen.SavePath, shownPlace);
				Assert.False(form.Envimen.IsConfirmMessageboxShow);
				form.Close();

				form = Ui.Start(home);
				Assert.False(form.Envimen.IsConfirmMessageboxShow);
				// The detailed search now runs without asking.
				Ui.Find<CheckBox>(form, "detailsearchCheckBox").Checked = true;
				// No answer is queued here, so a confirmation box would be an unexpected dialog
				// and fail Run.
				Ui.Click(form, "searchButton1");

				// Cancel leaves the setting alone.
				Ui.On<SettingForm>(f => { Ui.FindAll<CheckBox>(f).Single().Checked = false; Ui.Click(f, "キャンセル"); });
				Ui.Menu(form, "環境設定ToolStripMenuItem1");
				Assert.False(form.Envimen.IsConfirmMessageboxShow);
			});
		}
	}
}
