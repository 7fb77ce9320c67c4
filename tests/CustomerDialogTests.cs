/*
 * Exercises the customer dialog (MainDataForm), the delete confirmation and the detailed-search
 * confirmation through the main form's buttons, then checks the grid, the status label, the saved
 * files and the messages shown. Each test runs inside Ui.Run. The actions for a dialog or message
 * are given with Ui.On or Ui.OnMessage before the click that raises it. The grid keeps a blank
 * entry row last, so RowCount is one more than the number of customers, and grid.Tag holds the
 * customers keyed by string.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace CustomerManager.Tests
{
	public class CustomerDialogTests
	{
		/// <summary>
		/// The status is chosen through the combo box's SelectedItem, not typed as text.
		/// </summary>
		static void Fill(MainDataForm f, string name, string furigana, string status, string post)
		{
			Ui.Find<TextBox>(f, "nameTextBox").Text = name;
			Ui.Find<TextBox>(f, "furiganaTextBox").Text = furigana;
			Ui.Find<ComboBox>(f, "sutatusComboBox").SelectedItem = status;
			Ui.Find<TextBox>(f, "postnumberTextBox").Text = post;
		}

		[Fact]
		public void NewAndEditGoIntoTheGridAndTheSavedFile()
		{
			Ui.Run(() =>
			{
				string home = Ui.NewHome();
				mainForm form = Ui.Start(home);
				DataGridViewEx grid = form.MainFormDataGridView;
				// 編集 on the blank entry row is refused.
				Ui.OnMessage();
				Ui.Click(form, "editButton");
				Assert.Equal("新規の行以外を選択してください。", Ui.Messages.Single());

				// The dialog's actions are set up before newButton opens it; button1 in the dialog
				// stores the entry.
				Ui.On<MainDataForm>(f => { Fill(f, "山田太郎", "やまだたろう", "要注意", "1000001"); Ui.Click(f, "button1"); });
				Ui.Click(form, "newButton");
				// One customer plus the entry row makes 2 rows, and the status label counts 1
				// customer.
				Assert.Equal(2, grid.RowCount);
				Assert.Equal("山田太郎", grid["名前", 0].Value);
				Assert.Equal("要注意", grid["ステータス", 0].Value);
				Assert.Equal("1", form.ToolStripStatusLabel2Text);
				// Adding writes maindata.xml without any save command.
				Assert.True(File.Exists(Ui.DataFolder + "/maindata.xml"));

				// The current cell chooses which customer editButton opens, and the dialog must
				// show the stored name before it is changed.
				grid.CurrentCell = grid["名前", 0];
				Ui.On<MainDataForm>(f => { Assert.Equal("山田太郎", Ui.Find<TextBox>(f, "nameTextBox").Text); Ui.Find<TextBox>(f, "nameTextBox").Text = "山田次郎"; Ui.Click(f, "button1"); });
				Ui.Click(form, "editButton");
				Assert.Equal("山田次郎", grid["名前", 0].Value);
				Assert.Equal(2, grid.RowCount);
				form.Close();

				// A restart on the same home folder reloads the edits; the post number is read
				// from grid.Tag under key 1.
				form = Ui.Start(home);
				grid = form.MainFormDataGridView;
				Assert.Equal("山田次郎", grid["名前", 0].Value);
				Assert.Equal("要注意", grid["ステータス", 0].Value);
				Assert.Equal("1000001", ((Dictionary<string, LineDataClass>)grid.Tag)["1"].Postnumber);
			});
		}

		[Fact]
		public void RowHeaderClickChoosesTheCustomerToEdit()
		{
			Ui.Run(() =>
			{
				mainForm form = Ui.Start();
				DataGridViewEx grid = form.MainFormDataGridView;
				DataTests.AddCustomer(form, "加藤太郎", "かとうたろう");
				DataTests.AddCustomer(form, "佐藤花子", "さとうはなこ");
				grid.CurrentCell = grid["名前", 1];
				// The mouse pressed and released on the first customer's row header.
				Rectangle header = grid.GetCellDisplayRectangle(-1, 0, false);
				// Column -1 gives the row header of row 0, and the click lands at its centre.
				MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, header.X + header.Width / 2, header.Y + header.Height / 2, 0);
				// Row 1 was current, so selecting row 0 must come from these protected handlers,
				// which are raised by reflection in a real click's order.
				foreach (string raise in new[] { "OnMouseDown", "OnMouseUp", "OnMouseClick" })
					typeof(DataGridViewEx).GetMethod(raise, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { click });
				Assert.True(grid.Rows[0].Selected);
				Ui.On<MainDataForm>(f => { Assert.Equal("加藤太郎", Ui.Find<TextBox>(f, "nameTextBox").Text); Ui.Click(f, "キャンセル"); });
				Ui.Click(form, "editButton");
			});
		}

		[Fact]
		public void ForbiddenCharactersAndBadInputAreRefused()
		{
			Ui.Run(() =>
			{
				mainForm form = Ui.Start();
				Ui.On<MainDataForm>(f =>
				{
					// Each refused attempt leaves the dialog open for the next: a comma in the
					// name, a hyphen in the post number, then February 30.
					Fill(f, "山田,太郎", "やまだ", "", "");
					Ui.Click(f, "button1");
					Fill(f, "山田", "やまだ", "", "100-0001");
					Ui.Click(f, "button1");
					// The post number is cleared so that only the birthday is wrong.
					Ui.Find<TextBox>(f, "postnumberTextBox").Text = "";
					Ui.Find<TextBox>(f, "birthdayTextBox").Text = "1985/02/30";
					Ui.Click(f, "button1");
					Ui.Click(f, "キャンセル");
				});
				// One answer for each of the three refusals.
				Ui.OnMessage();
				Ui.OnMessage();
				Ui.OnMessage();
				Ui.Click(form, "newButton");
				Assert.Equal(new[] { "カンマ、タブ、|、*、<、>、: の文字は使えません。", "郵便番号は数字で入力してください。", "誕生日は日付で入力してください。" }, Ui.Messages);
				// Nothing was added: only the entry row and an empty dictionary remain.
				Assert.Equal(1, form.MainFormDataGridView.RowCount);
				Assert.Empty((Dictionary<string, LineDataClass>)form.MainFormDataGridView.Tag);
			});
		}

		[Fact]
		public void DeleteListsTheSelectedCustomersAndRemovesThemOnlyOnOk()
		{
			Ui.Run(() =>
			{
				mainForm form = Ui.Start();
				DataGridViewEx grid = form.MainFormDataGridView;
				DataTests.AddCustomer(form, "加藤", "かとう");
				DataTests.AddCustomer(form, "佐藤", "さとう");
				DataTests.AddCustomer(form, "伊藤", "いとう");
				// history1.xml matches key 1 of the first customer added and must vanish when that
				// customer is deleted.
				File.WriteAllText(Ui.DataFolder + "/history1.xml", "");
				grid.ClearSelection();
				grid["名前", 0].Selected = true;
				grid["名前", 1].Selected = true;

				string listed = null;
				// The confirmation's only text box lists the chosen customers; Cancel leaves 3
				// customers plus the entry row.
				Ui.On<RowDeleteConfirmForm>(f => { listed = Ui.FindAll<TextBox>(f).Single().Text; f.DialogResult = DialogResult.Cancel; });
				Ui.Click(form, "deleteButton");
				Assert.Contains("名前：加藤", listed);
				Assert.Contains("名前：佐藤", listed);
				Assert.Equal(4, grid.RowCount);

				Ui.On<RowDeleteConfirmForm>(f => Ui.Click(f, "削除(&D)"));
				Ui.Click(form, "deleteButton");
				Assert.Equal(2, grid.RowCount);
				Assert.Equal("伊藤", grid["名前", 0].Value);
				Assert.Equal("1", form.ToolStripStatusLabel2Text);
				Assert.False(File.Exists(Ui.DataFolder + "/history1.xml"));
			});
		}

		[Fact]
		public void DetailedSearchAsksFirstAndNoStopsIt()
		{
			Ui.Run(() =>
			{
				mainForm form = Ui.Start();
				DataTests.AddCustomer(form, "加藤", "かとう");
				// With a name that matches nobody, the detailed search asks through
				// ConfirmMessageForm first.
				Ui.Find<CheckBox>(form, "detailsearchCheckBox").Checked = true;
				Ui.Find<TextBox>(form, "nameTextBox").Text = "該当なし";
				Ui.On<ConfirmMessageForm>(f => Ui.Click(f, "いいえ(&N)"));
				Ui.Click(form, "searchButton1");
				// いいえ stops the search, so 加藤 stays listed.
				Assert.Equal(2, form.MainFormDataGridView.RowCount);

				Ui.On<ConfirmMessageForm>(f => { Ui.FindAll<CheckBox>(f).Single().Checked = true; Ui.Click(f, "はい(&Y)"); });
				Ui.Click(form, "searchButton1");
				// Confirmed, the search matches nobody and only the entry row remains.
				Assert.Equal(1, form.MainFormDataGridView.RowCount);
				// 次回から表示しない turned the confirmation off.
				Assert.False(form.Envimen.IsConfirmMessageboxShow);
				// No handler is given, as the confirmation should no longer appear.
				Ui.Click(form, "searchButton1");
			});
		}
	}
}
