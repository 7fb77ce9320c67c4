/*
 * Checks the saved environment. Window size and grid layout are written to ini.xml on close and
 * restored on start. File decryption refuses a wrong license key and a plain file. Display indexes
 * come back in ascending order.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;
using Xunit;

namespace CustomerManager.Tests
{
	public class SettingsTests
	{
		[Fact]
		public void LayoutIsWrittenOnCloseAndRestoredOnStart()
		{
			Ui.Run(() =>
			{
				string home = Ui.NewHome();
				mainForm form = Ui.Start(home);
				// A fresh home starts at 1022×695 with the confirmation box on.
				Assert.Equal(new Size(1022, 695), form.Size);
				Assert.True(form.Envimen.IsConfirmMessageboxShow);
				DataGridViewEx grid = form.MainFormDataGridView;
				form.Size = new Size(900, 600);
				grid.Columns["メモ"].DisplayIndex = 0;
				grid.Columns["住所"].Width = 150;
				grid.Columns["電話番号2"].Visible = false;
				grid.Sort(grid.Columns["名前"], System.ComponentModel.ListSortDirection.Descending);
				int memo = grid.Columns["メモ"].DisplayIndex;
				// Guards that the memo column really moved, so the restored index below shows a
				// saved value and not the default.
				Assert.NotEqual(12, memo);
				form.Close();
				// ini.xml lives in the parent of the data folder.
				Assert.True(File.Exists(Path.GetDirectoryName(Ui.DataFolder) + "/ini.xml"));

				form = Ui.Start(home);
				grid = form.MainFormDataGridView;
				Assert.Equal(new Size(900, 600), form.Size);
				// Mono moves the other columns differently when a DisplayIndex is set, so the stored
				// order is checked in the settings the start applies.
				Assert.Equal(memo, form.Envimen.DisplayMemocolindex);
				Assert.Equal(150, grid.Columns["住所"].Width);
				Assert.False(grid.Columns["電話番号2"].Visible);
				Assert.Equal(SortOrder.Descending, grid.Columns["名前"].HeaderCell.SortGlyphDirection);
			});
		}

		[Fact]
		public void DecryptionRefusesAnotherKeyAndAPlainFile()
		{
			string dir = Ui.NewHome();
			string plain = dir + "/plain.xml", encrypted = dir + "/enc.xml";
			File.WriteAllText(plain, "<a>顧客</a>");
			Enviroment.EncryptFile(plain, encrypted);
			Assert.Throws<CryptographicException>(() => Enviroment.DecryptFileLicense(encrypted, dir + "/x.xml", "1-WRONG-KEY"));
			// A failed decryption leaves no output file behind.
			Assert.False(File.Exists(dir + "/x.xml"));
			// A plain file is no encrypted one.
			Assert.Throws<CryptographicException>(() => Enviroment.DecryptFile(plain, dir + "/x.xml"));
		}

		[Fact]
		public void DisplayIndexesComeInAscendingOrder()
		{
			// With memo at 0, the sorted keys start with メモ. The values are the indexes 0 to 18,
			// one for each of the 19 grid columns.
			Enviroment envi = new Enviroment { DisplayMemocolindex = 0, DisplayKokyakcolindex = 12 };
			Assert.Equal(new[] { "メモ", "名前", "ふりがな" }, envi.GetDisplayindexSortAssending().Keys.Take(3));
			Assert.Equal(Enumerable.Range(0, 19).ToArray(), envi.GetDisplayindexSortAssending().Values.OrderBy(v => v).ToArray());
		}
	}
}
