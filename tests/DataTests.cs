using System.Collections.Generic;
using System.ComponentModel;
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
			int row = grid.RowCount - 1;
			grid["名前", row].Value = name;
			grid["ふりがな", row].Value = furigana;
			if (status != null)
			{
				grid.CurrentCell = grid["ステータス", row];
				ListBox statuses = Ui.Find<ListBox>(form, "listBox1");
				statuses.SelectedIndex = statuses.Items.IndexOf(status);
			}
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
				Assert.DoesNotContain("加藤", File.ReadAllText(Ui.DataFolder + "/maindata.xml"));
				form.Close();

				form = Ui.Start(home);
				DataGridViewEx grid = form.MainFormDataGridView;
				Assert.Equal(3, grid.RowCount);
				int kato = Enumerable.Range(0, 2).Single(r => (string)grid["名前", r].Value == "加藤太郎");
				Assert.Equal("完了", grid["ステータス", kato].Value);
				Assert.Equal(2L, form.MaxnumberOfkey);
				Assert.Equal(2, ((Dictionary<string, LineDataClass>)grid.Tag).Count);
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
				TreeView tree = form.MainFormTreeView;
				DataGridViewEx grid = form.MainFormDataGridView;
				tree.SelectedNode = tree.Nodes[0].Nodes[1];
				Assert.Equal(new[] { "加藤", "学校" }, Enumerable.Range(0, grid.RowCount - 1).Select(r => grid["名前", r].Value).OrderBy(v => v));
				tree.SelectedNode = tree.Nodes[0].Nodes[2].Nodes[0];
				Assert.Equal("佐藤", grid["名前", 0].Value);
				Assert.Equal(2, grid.RowCount);
			});
		}

		[Fact]
		public void ContainsHiraganaJudgesByFirstKana()
		{
			DataReadWriter drw = new DataReadWriter();
			Assert.True(drw.ContainsHiragana("すべて", "", HiraganaType.All));
			Assert.True(drw.ContainsHiragana("は行", "ぱんだ", HiraganaType.Gyou));
			Assert.False(drw.ContainsHiragana("は行", "まつ", HiraganaType.Gyou));
			Assert.True(drw.ContainsHiragana("つ", "っぷ", HiraganaType.Child));
			Assert.False(drw.ContainsHiragana("つ", "て", HiraganaType.Child));
			Assert.False(drw.ContainsHiragana("あ行", "", HiraganaType.Gyou));
		}

		[Fact]
		public void PostcodeMasterGivesAddresses()
		{
			BackgroundWorker worker = new BackgroundWorker { WorkerReportsProgress = true };
			Dictionary<string, string> addresses = new DataReadWriter().GetAddressFromAllPostnumberMasta(
				new Ini().PostnumberMastaCsvFolderPath + "/ken_all_kanjionly_edit.csv", worker, 50);
			Assert.Equal("東京都千代田区千代田", addresses["1000001"]);
			Assert.Equal("大阪府大阪市北区梅田", addresses["5300001"]);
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
				File.Copy(Ui.DataFolder + "/maindata.xml", other + "/maindata.xml");
				form.Close();

				form = Ui.Start();
				Assert.Equal(1, form.MainFormDataGridView.RowCount);
				Ui.OnFile(other + "/maindata.xml");
				Ui.Menu(form, "開くToolStripMenuItem1");
				Assert.Equal("加藤", form.MainFormDataGridView["名前", 0].Value);
				Assert.Equal(other, form.Envimen.SavePath);

				Ui.OnFolder(other);
				Ui.OnMessage();
				Ui.Menu(form, "新規データ作成ToolStripMenuItem1");
				Ui.OnFolder(other);
				Ui.OnMessage();
				Ui.Menu(form, "名前をつけて保存ToolStripMenuItem");
				Assert.Equal(new[] { "空のフォルダを指定してください。", "空のフォルダを指定してください。" }, Ui.Messages);

				string copy = Ui.NewHome();
				Ui.OnFolder(copy);
				Ui.Menu(form, "名前をつけて保存ToolStripMenuItem");
				Assert.True(File.Exists(copy + "/maindata.xml"));
				Assert.True(Directory.Exists(copy + "/table"));
			});
		}
	}
}
