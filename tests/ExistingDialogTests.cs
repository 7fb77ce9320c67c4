/*
 * Exercises printing, tallies, CSV export and import, column sorting, related documents and the
 * version message through the main form's menus, checking their visible results.
 * StartWithCustomers builds a grid of known customers. PrintToPdf prints through PrintForm and its
 * preview, waits for a new PDF and returns the pdfinfo and pdftotext output, which Words turns
 * into word positions. Tally runs a SyukeiForm, returns its table and leaves the chosen group in
 * the main grid, where Names reads it. Dialog actions, file choices and message answers are always
 * set up before the menu or click that raises them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace CustomerManager.Tests
{
	public class ExistingDialogTests
	{
		/// <summary>
		/// Starts with 加藤太郎 and 佐藤花子, then 顧客3 up to 顧客{last}.
		/// </summary>
		static mainForm StartWithCustomers(string home = null, int last = 2)
		{
			// Only the first two customers get a post number, an address and a sex; the birthday
			// 45 years back puts 加藤太郎 in 40代, and 佐藤花子 has no birthday.
			mainForm form = Ui.Start(home);
			DataGridViewEx grid = form.MainFormDataGridView;
			int row = DataTests.AddCustomer(form, "加藤太郎", "かとうたろう", "完了");
			grid["郵便番号", row].Value = "1000001";
			grid["住所", row].Value = "東京都千代田区千代田1-1";
			grid["性別", row].Value = "男";
			grid["誕生日", row].Value = DateTime.Now.AddYears(-45).ToShortDateString();
			row = DataTests.AddCustomer(form, "佐藤花子", "さとうはなこ");
			grid["郵便番号", row].Value = "5300001";
			grid["住所", row].Value = "大阪府大阪市北区梅田2-2";
			grid["性別", row].Value = "女";
			// The fillers all share the furigana こきゃく; with last at 2 the loop adds none.
			for (int i = 3; i <= last; i++)
				DataTests.AddCustomer(form, "顧客" + i, "こきゃく");
			return form;
		}

		static string PrintToPdf(mainForm form, string menu, string options = "", Action<PrintForm> choose = null)
		{
			string pdfFolder = "/root/PDF";
			Directory.CreateDirectory(pdfFolder);
			// start is the time a new PDF must be newer than.
			DateTime start = DateTime.Now;
			// Optional choices are applied first; then the handler checks that PDF is among the
			// printers and that the paper is A4.
			Ui.On<PrintForm>(p =>
			{
				if (choose != null)
					choose(p);
				Assert.Contains("PDF", Ui.Find<ComboBox>(p, "printerComboBox").Items.Cast<string>());
				Assert.Equal("A4", Ui.Find<TextBox>(p, "papersizeTextBox").Text);
				// The preview window's print button, as the user presses it.
				Ui.On<PrintPreviewDialog>(d =>
				{
					// OnButtonClick is protected, so reflection raises it on the first toolbar
					// button, and the preview is then closed.
					ToolBar bar = Ui.FindAll<ToolBar>(d).Single();
					typeof(ToolBar).GetMethod("OnButtonClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
						.Invoke(bar, new object[] { new ToolBarButtonClickEventArgs(bar.Buttons[0]) });
					d.Close();
				});
				// The preview handler is set up before button1 starts printing.
				Ui.Click(p, "button1");
			});
			Ui.Menu(form, menu);
			// The folder is polled up to 120 times, 250 ms apart (about 30 seconds), for a .pdf
			// written after start.
			for (int i = 0; i < 120; i++)
			{
				string pdf = Directory.GetFiles(pdfFolder).FirstOrDefault(f => f.EndsWith(".pdf") && File.GetLastWriteTime(f) > start);
				if (pdf != null)
				{
					// Another 500 ms pass so that a file still being written is not read.
					Thread.Sleep(500);
					// Each page's size and turn (pdfinfo), then the text.
					Process p = Process.Start(new ProcessStartInfo("sh", "-c 'pdfinfo -l 9 \"$0\"; pdftotext " + options + " \"$0\" -' \"" + pdf + "\"") { RedirectStandardOutput = true, UseShellExecute = false });
					string text = p.StandardOutput.ReadToEnd();
					p.WaitForExit();
					return text;
				}
				Thread.Sleep(250);
			}
			throw new TimeoutException("no PDF from the printer stand-in");
		}

		[Fact]
		public void ListPrintWritesTheCustomersToThePrinter()
		{
			Ui.Run(() =>
			{
				mainForm form = StartWithCustomers(last: 40);
				// Row 39 is 顧客40; its long address ends in 末尾 so that the column's right end can
				// be found.
				form.MainFormDataGridView["住所", 39].Value = "愛知県名古屋市中区栄3-6-2 サンプルビル 末尾";
				string text = PrintToPdf(form, "一覧印刷ToolStripMenuItem1", "-bbox");
				Assert.Contains("加藤太郎", text);
				Assert.Contains("さとうはなこ", text);
				Assert.Contains("大阪府大阪市北区梅田2-2", text);
				// Where the code draws them (1 mm is 2.83 points): the title 120 mm from the left,
				// a name 37 mm from the left and 24 mm down.
				Dictionary<string, PointF> words = Words(text);
				// At 2.83 points per mm, 120 mm is about 340 points, 37 mm about 105 and 24 mm
				// about 68, each inside its range.
				Assert.InRange(words["顧客一覧"].X, 335, 345);
				Assert.InRange(words["加藤太郎"].X, 100, 110);
				Assert.InRange(words["加藤太郎"].Y, 66, 76);
				// Both pages are landscape A4, and page 2 holds the right end of the 住所 column.
				Assert.Equal(2, Regex.Matches(text, "Page +[12] size: +841 x 595").Count);
				Assert.Equal(2, Regex.Matches(text, "Page +[12] rot: +0").Count);
				// On a page 841 points wide, 600 to 800 points puts 末尾 well to the right.
				Assert.InRange(words["末尾"].X, 600, 800);
			});
		}

		[Fact]
		public void ListPrintOfAPageRangePrintsThoseRowsOfTheWholeList()
		{
			Ui.Run(() =>
			{
				mainForm form = StartWithCustomers(last: 40);
				// Page 1 of the whole list holds 32 rows, so page 2 alone starts at the 33rd.
				string text = PrintToPdf(form, "一覧印刷ToolStripMenuItem1", "", p =>
				{
					// Start and end both 2 print page 2 alone: 40 - 32 = 8 rows, 顧客33 to 顧客40.
					Ui.Find<RadioButton>(p, "siteiRadioButton").Checked = true;
					Ui.Find<TextBox>(p, "startTextBox").Text = "2";
					Ui.Find<TextBox>(p, "endTextBox").Text = "2";
				});
				// pdfinfo must report a single page, and 顧客32, the last row of page 1, must be
				// absent.
				Assert.Matches("Pages: +1\\s", text);
				Assert.Contains("顧客33", text);
				Assert.Contains("顧客40", text);
				Assert.DoesNotContain("顧客32", text);
			});
		}

		[Fact]
		public void LabelPrintsWriteNamesPostcodesAndAddresses()
		{
			Ui.Run(() =>
			{
				mainForm form = StartWithCustomers(last: 10);
				// Only the 10-label sheet needs -bbox positions; the 12-label sheet is checked by
				// its text alone.
				string ten = PrintToPdf(form, "面2列5段ToolStripMenuItem1", "-bbox");
				foreach (string text in new[] { ten, PrintToPdf(form, "面2列6段ToolStripMenuItem1") })
				{
					Assert.Contains("加藤太郎", text);
					// The stored 5300001 must print as 530-0001.
					Assert.Contains("530-0001", text);
					Assert.Contains("東京都千代田区千代田1-1", text);
				}
				// On the 10 label sheet, the second column lies right of the page's middle and the
				// fifth row in its lower part.
				Dictionary<string, PointF> words = Words(ten);
				// Portrait A4 is 595 by 842 points, so 298 is about half the width and 421 half
				// the height; 顧客9, the ninth label in two columns, sits in row 5.
				Assert.True(words["佐藤花子"].X > 298);
				Assert.True(words["顧客9"].Y > 421);
			});
		}

		/// <summary>
		/// The top-left corner, in points from the page's, of each word of pdftotext -bbox.
		/// </summary>
		static Dictionary<string, PointF> Words(string bbox)
		{
			Dictionary<string, PointF> words = new Dictionary<string, PointF>();
			// Each word element gives its xMin, yMin and text; repeated text keeps the place where
			// it first appears.
			foreach (Match m in Regex.Matches(bbox, "<word xMin=\"([0-9.]+)\" yMin=\"([0-9.]+)\"[^>]*>([^<]*)</word>"))
				if (!words.ContainsKey(m.Groups[3].Value))
					words.Add(m.Groups[3].Value, new PointF(float.Parse(m.Groups[1].Value), float.Parse(m.Groups[2].Value)));
			return words;
		}

		[Fact]
		public void StartPageAboveEndPageIsRefused()
		{
			Ui.Run(() =>
			{
				mainForm form = StartWithCustomers();
				// Starting from OK proves that the handler really read None.
				DialogResult afterRefusal = DialogResult.OK;
				Ui.On<PrintForm>(p =>
				{
					Ui.Find<RadioButton>(p, "siteiRadioButton").Checked = true;
					Ui.Find<TextBox>(p, "startTextBox").Text = "3";
					Ui.Find<TextBox>(p, "endTextBox").Text = "1";
					// The refusal message is answered before button1 is clicked.
					Ui.OnMessage();
					Ui.Click(p, "button1");
					// The form stays open for the pages to be typed again.
					afterRefusal = p.DialogResult;
					p.Close();
				});
				Ui.Menu(form, "一覧印刷ToolStripMenuItem1");
				Assert.Equal("開始ページが終了ページより大きい値です。再入力してください。", Ui.Messages.Single());
				Assert.Equal(DialogResult.None, afterRefusal);
			});
		}
	
		/// <summary>
		/// Runs a tally from its menu, reads its table (header: total, men, women, none, address),
		/// chooses the row and shows its customers in the main grid.
		/// </summary>
		static Dictionary<string, string[]> Tally(mainForm form, string menu, string select, Action<SyukeiForm> also = null)
		{
			Dictionary<string, string[]> table = null;
			Ui.On<SyukeiForm>(f =>
			{
				DataGridViewEx grid = Ui.FindAll<DataGridViewEx>(f).Single();
				// Rows are keyed by their データヘッダー cell, and each value holds the row's other cells
				// in column order.
				table = grid.Rows.Cast<DataGridViewRow>().ToDictionary(r => (string)r.Cells["データヘッダー"].Value,
					r => r.Cells.Cast<DataGridViewCell>().Where(c => c.OwningColumn.Name != "データヘッダー").Select(c => (string)c.Value).ToArray());
				if (also != null)
					also(f);
				// The chosen row is selected alone before button1 shows its customers in the main
				// grid.
				grid.ClearSelection();
				grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["データヘッダー"].Value == select).Selected = true;
				Ui.Click(f, "button1");
			}, f => Ui.FindAll<DataGridViewEx>(f).Single().RowCount > 0 && !Application.OpenForms.OfType<ProgressForm>().Any());
			Ui.Menu(form, menu);
			return table;
		}

		static string[] Names(mainForm form)
		{
			DataGridViewEx grid = form.MainFormDataGridView;
			// The last row is the entry row and is left out.
			return Enumerable.Range(0, grid.RowCount - 1).Select(r => (string)grid["名前", r].Value).ToArray();
		}

		[Fact]
		public void TalliesCountBySexAndListTheChosenGroup()
		{
			Ui.Run(() =>
			{
				mainForm form = StartWithCustomers();
				DataGridViewEx grid = form.MainFormDataGridView;
				// 加藤太郎 gets a visit 10 days back and a count of 2, for the date and count tallies.
				grid["最新対応日", 0].Value = DateTime.Now.AddDays(-10).ToShortDateString();
				grid["対応回数", 0].Value = "2";
				string csv = Ui.NewHome() + "/tally.csv";

				// The export file and its message answer are given before the エクスポート item is
				// clicked.
				Dictionary<string, string[]> table = Tally(form, "年代別対応回数ToolStripMenuItem", "40代", f =>
				{
					Ui.OnFile(csv);
					Ui.OnMessage();
					Ui.FindAll<ToolStrip>(f).SelectMany(t => t.Items.Cast<ToolStripItem>()).Single(i => i.Text == "エクスポート").PerformClick();
				});
				// The values are total, men, women and none: 40代 holds 加藤太郎, a man, and 該当無し holds
				// 佐藤花子, a woman with no birthday.
				Assert.Equal(new[] { "1", "1", "0", "0" }, table["40代"]);
				Assert.Equal(new[] { "1", "0", "1", "0" }, table["該当無し"]);
				Assert.Equal(new[] { "加藤太郎" }, Names(form));
				// The CSV is read with code page 932, and its quotes are stripped before the 40代
				// line is looked for.
				Assert.Contains("40代,1,1,0,0", File.ReadAllText(csv, Encoding.GetEncoding(932)).Replace("\"", ""));

				table = Tally(form, "郵便番号別対応回数ToolStripMenuItem", "〒530-0001");
				// The fifth value is the address without its trailing block number.
				Assert.Equal(new[] { "1", "0", "1", "0", "大阪府大阪市北区梅田" }, table["〒530-0001"]);
				Assert.Equal("東京都千代田区千代田", table["〒100-0001"][4]);
				Assert.Equal(new[] { "佐藤花子" }, Names(form));

				// A visit 10 days back falls in 1ヵ月以内.
				table = Tally(form, "対応時期別対応回数ToolStripMenuItem", "1ヵ月以内");
				Assert.Equal(new[] { "1", "1", "0", "0" }, table["1ヵ月以内"]);
				Assert.Equal(new[] { "加藤太郎" }, Names(form));

				// 加藤太郎's count of 2 lands in 2回; 該当無し, which has no count, lists 佐藤花子.
				table = Tally(form, "対応回数別KToolStripMenuItem", "該当無し");
				Assert.Equal(new[] { "1", "1", "0", "0" }, table["2回"]);
				Assert.Equal(new[] { "佐藤花子" }, Names(form));
			});
		}
	
		[Fact]
		public void ExportedCsvImportsIntoAnotherDataFolderUpToTheUnlicensedLimit()
		{
			Ui.Run(() =>
			{
				mainForm form = StartWithCustomers();
				// The quotes in this memo must survive both export and import.
				form.MainFormDataGridView["メモ", 1].Value = "\"至急\"の件";
				string folder = Ui.NewHome();
				// The .txt chosen first is refused with a message; the .csv chosen next is
				// accepted.
				Ui.OnFile(folder + "/export.txt");
				Ui.OnMessage();
				Ui.OnFile(folder + "/export.csv");
				Ui.OnMessage();
				Ui.Menu(form, "エクスポートToolStripMenuItem");
				Assert.Equal(new[] { "csv形式のファイルを選択してください。", "表示データをエクスポートしました。" }, Ui.Messages);
				string[] lines = File.ReadAllLines(folder + "/export.csv", Encoding.GetEncoding(932));
				Assert.StartsWith("\"顧客番号\",\"名前\",\"ふりがな\"", lines[0]);
				Assert.Contains("\"加藤太郎\",\"かとうたろう\",\"\",\"\",\"完了\",\"男\",\"1000001\"", lines[1]);
				// Header plus two customers; the entry row is not exported.
				Assert.Equal(3, lines.Length);
				Ui.OnMessage("Cancel");
				form.Close();

				form = Ui.Start();
				// The CSV is chosen inside the import dialog, just before インポート(&I).
				Ui.On<ImportOfMainForm>(f => { Ui.OnFile(folder + "/export.csv"); Ui.Click(f, "インポート(&I)"); });
				Ui.Menu(form, "インポートToolStripMenuItem");
				DataGridViewEx grid = form.MainFormDataGridView;
				Assert.Equal(new[] { "加藤太郎", "佐藤花子" }, Names(form));
				Assert.Equal("完了", grid["ステータス", 0].Value);
				Assert.Equal("\"至急\"の件", grid["メモ", 1].Value);
				Assert.Equal("2", form.ToolStripStatusLabel2Text);
				Assert.Equal(2, ((Dictionary<string, LineDataClass>)grid.Tag).Count);

				// 100 rows with an empty key and only a name and furigana, so every column
				// checkbox except the name, furigana and first-row ones is cleared.
				StringBuilder many = new StringBuilder(lines[0] + "\r\n");
				for (int i = 0; i < 100; i++)
					many.AppendFormat("\"\",\"顧客{0}\",\"こきゃく\"\r\n", i);
				File.WriteAllText(folder + "/many.csv", many.ToString(), Encoding.GetEncoding(932));
				Ui.On<ImportOfMainForm>(f =>
				{
					foreach (CheckBox c in Ui.FindAll<CheckBox>(f).Where(c => c.Name != "nameCheckBox" && c.Name != "furiganaCheckBox" && c.Name != "firstrowCheckBox"))
						c.Checked = false;
					Ui.OnFile(folder + "/many.csv");
					Ui.OnMessage();
					Ui.Click(f, "インポート(&I)");
				});
				Ui.Menu(form, "インポートToolStripMenuItem");
				// The two customers plus 100 offered would make 102; without a licence the total
				// is held at 100, which is 101 grid rows with the entry row.
				Assert.StartsWith("ライセンス認証されていないので、100件", Ui.Messages.Last());
				Assert.Equal(100, ((Dictionary<string, LineDataClass>)grid.Tag).Count);
				Assert.Equal(101, grid.RowCount);
			});
		}

		[Fact]
		public void HeaderSortComparesCountsAsNumbersAndKeepsTheEntryRowLast()
		{
			Ui.Run(() =>
			{
				mainForm form = Ui.Start();
				DataGridViewEx grid = form.MainFormDataGridView;
				// As text, descending order would be 9, 2, 10; as numbers it is 10, 9, 2, with the
				// blank count last.
				foreach (string count in new[] { "10", "2", "9", "" })
					grid["対応回数", DataTests.AddCustomer(form, "顧客" + count, "こきゃく")].Value = count;
				// The header clicked twice: ascending, then descending.
				for (int i = 0; i < 2; i++)
					typeof(DataGridView).GetMethod("OnColumnHeaderMouseClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
						.Invoke(grid, new object[] { new DataGridViewCellMouseEventArgs(grid.Columns["対応回数"].Index, -1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)) });
				Assert.Equal(SortOrder.Descending, grid.Columns["対応回数"].HeaderCell.SortGlyphDirection);
				Assert.Equal(new[] { "顧客10", "顧客9", "顧客2", "顧客" }, Names(form));
				// The entry row stays last, at index 4, with no name.
				Assert.Null(grid["名前", 4].Value);

				string csv = Ui.NewHome() + "/export.csv";
				Ui.OnFile(csv);
				Ui.OnMessage();
				Ui.Menu(form, "エクスポートToolStripMenuItem");
				string[] lines = File.ReadAllLines(csv, Encoding.GetEncoding(932));
				// Header plus four customers, each holding こきゃく.
				Assert.Equal(5, lines.Length);
				Assert.All(lines.Skip(1), l => Assert.Contains("こきゃく", l));
			});
		}

		[Fact]
		public void RelatedDocumentsAreAddedRemovedAndKept()
		{
			Ui.Run(() =>
			{
				string home = Ui.NewHome();
				mainForm form = Ui.Start(home);
				DataTests.AddCustomer(form, "加藤", "かとう");
				string doc1 = home + "/見積書.txt", doc2 = home + "/契約書.txt";
				File.WriteAllText(doc1, "");
				File.WriteAllText(doc2, "");
				Ui.On<KanrenForm>(k =>
				{
					// Buttons are found by their text; two links are added, then doc1 is removed,
					// which leaves one.
					ToolStripItem[] buttons = Ui.FindAll<ToolStrip>(k).Single().Items.Cast<ToolStripItem>().ToArray();
					ListBox links = Ui.FindAll<ListBox>(k).Single();
					Ui.OnFile(doc1);
					buttons.Single(b => b.Text == "リンク追加(&A)").PerformClick();
					Ui.OnFile(doc2);
					buttons.Single(b => b.Text == "リンク追加(&A)").PerformClick();
					links.SelectedItem = doc1;
					buttons.Single(b => b.Text == "リンク削除(&D)").PerformClick();

					// A drop that would make more than 20 links is refused.
					string[] dropped = Enumerable.Range(0, 20).Select(i => home + "/" + i + ".txt").ToArray();
					// The one link plus 20 dropped files would make 21, above the limit of 20, so
					// the drop is refused.
					Ui.OnMessage();
					// OnDragDrop is protected, so reflection delivers the file drop.
					typeof(Control).GetMethod("OnDragDrop", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
						.Invoke(links, new object[] { new DragEventArgs(new DataObject(DataFormats.FileDrop, dropped), 0, 0, 0, DragDropEffects.Link, DragDropEffects.Link) });
					Assert.Single(links.Items);
					buttons.Single(b => b.Text == "保存(&S)").PerformClick();
				});
				// Clicking the 関連資料 cell of row 0 opens the KanrenForm whose actions are set up
				// above.
				Ui.ClickCell(form.MainFormDataGridView, "関連資料", 0);
				Assert.Equal("登録できるのは合計20個までです。", Ui.Messages.Single());
				form.Close();

				form = Ui.Start(home);
				// After the restart the cell's Tag holds only doc2, and searching for its name
				// finds that customer plus the entry row.
				Assert.Equal(new[] { doc2 }, (List<string>)form.MainFormDataGridView["関連資料", 0].Tag);
				Ui.Find<TextBox>(form, "kanrenTextBox").Text = "契約書";
				Ui.Click(form, "searchButton1");
				Assert.Equal(2, form.MainFormDataGridView.RowCount);
			});
		}

		[Fact]
		public void VersionShowsTheAssemblysVersion()
		{
			Ui.Run(() =>
			{
				mainForm form = Ui.Start();
				Ui.OnMessage();
				Ui.Menu(form, "バージョンToolStripMenuItem1");
				// The version arrives as the only message.
				Assert.Equal("1.0.0", Ui.Messages.Single());
			});
		}
	}
}
