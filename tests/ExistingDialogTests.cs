using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace CustomerManager.Tests
{
	public class ExistingDialogTests
	{
		static mainForm StartWithCustomers(string home = null)
		{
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
			return form;
		}

		static string PrintToPdf(mainForm form, string menu)
		{
			string pdfFolder = "/root/PDF";
			Directory.CreateDirectory(pdfFolder);
			DateTime start = DateTime.Now;
			Ui.On<PrintForm>(p =>
			{
				Assert.Contains("PDF", Ui.Find<ComboBox>(p, "printerComboBox").Items.Cast<string>());
				Assert.Equal("A4", Ui.Find<TextBox>(p, "papersizeTextBox").Text);
				Ui.On<PrintPreviewDialog>(d => { d.Document.Print(); d.Close(); });
				Ui.Click(p, "button1");
			});
			Ui.Menu(form, menu);
			for (int i = 0; i < 120; i++)
			{
				string pdf = Directory.GetFiles(pdfFolder).FirstOrDefault(f => f.EndsWith(".pdf") && File.GetLastWriteTime(f) > start);
				if (pdf != null)
				{
					Thread.Sleep(500);
					Process p = Process.Start(new ProcessStartInfo("pdftotext", "\"" + pdf + "\" -") { RedirectStandardOutput = true, UseShellExecute = false });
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
				mainForm form = StartWithCustomers();
				string text = PrintToPdf(form, "一覧印刷ToolStripMenuItem1");
				Assert.Contains("加藤太郎", text);
				Assert.Contains("さとうはなこ", text);
				Assert.Contains("大阪府大阪市北区梅田2-2", text);
			});
		}

		[Fact]
		public void LabelPrintsWriteNamesPostcodesAndAddresses()
		{
			Ui.Run(() =>
			{
				mainForm form = StartWithCustomers();
				foreach (string menu in new[] { "面2列5段ToolStripMenuItem1", "面2列6段ToolStripMenuItem1" })
				{
					string text = PrintToPdf(form, menu);
					Assert.Contains("加藤太郎", text);
					Assert.Contains("530-0001", text);
					Assert.Contains("東京都千代田区千代田1-1", text);
				}
			});
		}

		[Fact]
		public void StartPageAboveEndPageIsRefused()
		{
			Ui.Run(() =>
			{
				mainForm form = StartWithCustomers();
				Ui.On<PrintForm>(p =>
				{
					Ui.Find<RadioButton>(p, "siteiRadioButton").Checked = true;
					Ui.Find<TextBox>(p, "startTextBox").Text = "3";
					Ui.Find<TextBox>(p, "endTextBox").Text = "1";
					Ui.OnMessage();
					Ui.Click(p, "button1");
				});
				Ui.Menu(form, "一覧印刷ToolStripMenuItem1");
				Assert.Equal("開始ページが終了ページより大きい値です。再入力してください。", Ui.Messages.Single());
			});
		}
	}
}
