/*
 * On a fresh data folder the main window opens with 19 columns and only the new-row placeholder,
 * and shows a count of "0". It writes the status and handler tables, each with an empty first
 * entry followed by three defaults.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CustomerManager.Tests
{
	public class StartTests
	{
		[Fact]
		public void MainWindowOpensOnAFreshDataFolder()
		{
			Ui.Run(() =>
			{
				mainForm form = Ui.Start();
				DataGridViewEx grid = form.MainFormDataGridView;
				Assert.Equal(19, grid.ColumnCount);
				Assert.Equal(1, grid.RowCount);
				Assert.Equal("0", form.ToolStripStatusLabel2Text);
				Assert.True(File.Exists(Ui.DataFolder + "/table/sutatus.xml"));
				Assert.True(File.Exists(Ui.DataFolder + "/table/taiou.xml"));
				TableEngine te = new TableEngine();
				Assert.Equal(new[] { "", "未対応", "完了", "要注意" }, te.GetMastaSutatusData(Ui.DataFolder + "/table/sutatus.xml").Select(s => s.Name));
				Assert.Equal(new[] { "", "マネージャー", "サブマネージャー", "スタッフ" }, te.GetMastaTaiousyaData(Ui.DataFolder + "/table/taiou.xml").Select(s => s.Name));
			});
		}
	}
}
