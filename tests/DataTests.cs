/*
 * Checks the customer data held by the main form: saving and reloading after a restart, saving a
 * cell still being edited, filtering through the furigana tree, and opening or creating data
 * folders. AddCustomer, which the other test classes also use, types customers straight into the
 * grid's blank last row. The saved maindata.xml is not plain text, so Decrypted writes a readable
 * copy before its contents are checked.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CustomerManager.Tests
{
	public class DataTests
	{
		/// <summary>
		/// Types a customer into the grid's blank last row, as a user does cell by cell.
		/// </summary>
		public static int AddCustomer(mainForm form, string name, string furigana, string status = null)
		{
			DataGridViewEx grid = form.MainFormDataGridView;
			// The entry row is last, so RowCount - 1 is where a new customer is typed, and once
			// filled it becomes that customer's row.
			int row = grid.RowCount - 1;
			grid["名前", row].Value = name;
			grid["ふりがな", row].Value = furigana;
			if (status != null)
			{
				// Status is not written into the cell: the cell is made current and the value is
				// picked in listBox1.
				grid.CurrentCell = grid["ステータス", row];
				ListBox statuses = Ui.Find<ListBox>(form, "listBox1");
				statuses.SelectedIndex = statuses.Items.IndexOf(status);
			}
			// Callers use the returned row to fill further columns.
			return row;
		}

		[Fact]
		public void CustomersSurviveSaveAndRestart()
		{
			Ui.Run(() =>
			{
				string home = Ui.NewHome();
				mainForm form = Ui.Start(home);
				AddCustomer(form, "加藤太郎", "かとうたろう", "完了");
				AddCustomer(form, "佐藤花子", "さとうはなこ");
				Assert.Equal("2", form.ToolStripStatusLabel2Text);
				Ui.Menu(form, "保存ToolStripMenuItem1");
				Assert.True(File.Exists(Ui.DataFolder + "/maindata.xml"));
				// The saved file must not hold the name in readable form.
				Assert.DoesNotContain("加藤", File.ReadAllText(Ui.DataFolder + "/maindata.xml"));
				form.Close();

				form = Ui.Start(home);
				DataGridViewEx grid = form.MainFormDataGridView;
				// Two customers plus the entry row; their order is not relied on, so 加藤太郎 is
				// looked for in rows 0 and 1.
				Assert.Equal(3, grid.RowCount);
				int kato = Enumerable.Range(0, 2).Single(r => (string)grid["名前", r].Value == "加藤太郎");
				Assert.Equal("完了", grid["ステータス", kato].Value);
				// The highest key is 2 after two customers, and grid.Tag holds both.
				Assert.Equal(2L, form.MaxnumberOfkey);
				Assert.Equal(2, ((Dictionary<string, LineDataClass>)grid.Tag).Count);
			});
		}

		static string Decrypted(string file)
		{
			// The readable copy goes into a new folder and is read with code page 932.
			string plain = Ui.NewHome() + "/plain.xml";
			Enviroment.DecryptFile(file, plain);
			return File.ReadAllText(plain, System.Text.Encoding.GetEncoding(932));
		}

		[Fact]
		public void SaveFromTheMenuCommitsTheCellBeingTyped()
		{
			Ui.Run(() =>
			{
				mainForm form = Ui.Start();
				DataGridViewEx grid = form.MainFormDataGridView;
				AddCustomer(form, "加藤", "かとう");
				grid.CurrentCell = grid["メモ", 0];
				// BeginEdit leaves the memo only in the editing control, not yet in the cell, yet
				// the save must include it.
				grid.BeginEdit(true);
				grid.EditingControl.Text = "至急連絡";
				// The mouse opens ファイル on the toolbar, then chooses 保存.
				ToolStrip toolbar = Ui.Find<ToolStrip>(form, "toolStrip1");
				// OnItemClicked is protected, so reflection raises it for the dropdown before the
				// save item is chosen.
				typeof(ToolStrip).GetMethod("OnItemClicked", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
					.Invoke(toolbar, new object[] { new ToolStripItemClickedEventArgs(toolbar.Items["toolStripDropDownButton1"]) });
				Ui.Menu(form, "保存ToolStripMenuItem1");
				Assert.Contains("至急連絡", Decrypted(Ui.DataFolder + "/maindata.xml"));
			});
		}

		[Fact]
		public void KanaTreeFiltersByFurigana()
		{
			Ui.Run(() =>
			{
				mainForm form = Ui.Start();
				AddCustomer(form, "加藤", "かとう");
				AddCustomer(form, "学校", "がっこう");
				AddCustomer(form, "佐藤", "さとう");
				AddCustomer(form, "ップ", "っぷ");
				TreeView tree = form.MainFormTreeView;
				DataGridViewEx grid = form.MainFormDataGridView;
				// Nodes[0] is すべて; its second child lists both かとう and がっこう, so a voiced kana
				// falls under its plain kana, and the names are sorted because grid order is not
				// relied on.
				tree.SelectedNode = tree.Nodes[0].Nodes[1];
				Assert.Equal(new[] { "加藤", "学校" }, Enumerable.Range(0, grid.RowCount - 1).Select(r => grid["名前", r].Value).OrderBy(v => v));
				// A node one level deeper narrows the list to 佐藤 plus the entry row.
				tree.SelectedNode = tree.Nodes[0].Nodes[2].Nodes[0];
				Assert.Equal("佐藤", grid["名前", 0].Value);
				Assert.Equal(2, grid.RowCount);
				// A small kana counts as its plain kana.
				tree.SelectedNode = tree.Nodes[0].Nodes[3].Nodes[2];
				Assert.Equal("ップ", grid["名前", 0].Value);
				Assert.Equal(2, grid.RowCount);

				// クリア shows everyone again, with すべて scrolled out of sight.
				tree.ExpandAll();
				tree.TopNode = tree.Nodes[0].Nodes[5];
				Ui.Click(form, "searchClearButton1");
				Assert.Same(tree.Nodes[0], tree.SelectedNode);
				// All four customers plus the entry row are shown again.
				Assert.Equal(5, grid.RowCount);
			});
		}

		[Fact]
		public void OpenLoadsAnotherFolderAndNewDataRefusesAFullFolder()
		{
			Ui.Run(() =>
			{
				string home = Ui.NewHome();
				mainForm form = Ui.Start(home);
				AddCustomer(form, "加藤", "かとう");
				Ui.Menu(form, "保存ToolStripMenuItem1");
				string other = Ui.NewHome();
				// The copy gives a second folder that is not empty, used below for the refusals.
				File.Copy(Ui.DataFolder + "/maindata.xml", other + "/maindata.xml");
				form.Close();

				form = Ui.Start();
				// A fresh home shows only the entry row; 開く then loads the copy and moves SavePath
				// to its folder.
				Assert.Equal(1, form.MainFormDataGridView.RowCount);
				Ui.OnFile(other + "/maindata.xml");
				Ui.Menu(form, "開くToolStripMenuItem1");
				Assert.Equal("加藤", form.MainFormDataGridView["名前", 0].Value);
				Assert.Equal(other, form.Envimen.SavePath);

				// 新規データ作成 and 名前をつけて保存 are both pointed at that folder, and each must refuse with
				// the same message.
				Ui.OnFolder(other);
				Ui.OnMessage();
				Ui.Menu(form, "新規データ作成ToolStripMenuItem1");
				Ui.OnFolder(other);
				Ui.OnMessage();
				Ui.Menu(form, "名前をつけて保存ToolStripMenuItem");
				Assert.Equal(new[] { "空のフォルダを指定してください。", "空のフォルダを指定してください。" }, Ui.Messages);

				// 名前をつけて保存 saves the customers on screen, the unsaved one too, into the new folder.
				AddCustomer(form, "佐藤", "さとう");
				string copy = Ui.NewHome();
				Ui.OnFolder(copy);
				Ui.Menu(form, "名前をつけて保存ToolStripMenuItem");
				// Saving into an empty folder creates its table subfolder and makes that folder
				// the SavePath.
				Assert.True(Directory.Exists(copy + "/table"));
				Assert.Equal(copy, form.Envimen.SavePath);
				Assert.Contains("佐藤", Decrypted(copy + "/maindata.xml"));

				// Unsaved edits given up for 新規データ作成 stay unsaved when no new folder is taken.
				AddCustomer(form, "鈴木", "すずき");
				// Adding 鈴木 leaves unsaved data; one message is answered before the folder is
				// chosen and one for the refusal, and isSaved must stay false.
				Ui.OnMessage();
				Ui.OnFolder(other);
				Ui.OnMessage();
				Ui.Menu(form, "新規データ作成ToolStripMenuItem1");
				Assert.False(form.isSaved);
			});
		}
	}
}
