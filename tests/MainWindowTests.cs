using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CustomerManager.Tests
{
	public class MainWindowTests
	{
		[Fact]
		public void WindowHoldsGridPanelKanaTreeAndWiredMenus()
		{
			Ui.Run(() =>
			{
				mainForm form = Ui.Start();
				DataGridViewEx grid = form.MainFormDataGridView;
				Assert.IsAssignableFrom<Panel>(grid.Parent);
				Assert.Same(form, grid.Parent.Parent);

				TreeNode all = form.MainFormTreeView.Nodes[0];
				Assert.Equal("すべて", all.Text);
				Assert.Equal(new[] { "あ行", "か行", "さ行", "た行", "な行", "は行", "ま行", "や行", "ら行", "わ行" }, all.Nodes.Cast<TreeNode>().Select(n => n.Text));
				Assert.Equal("かきくけこ", string.Concat(all.Nodes[1].Nodes.Cast<TreeNode>().Select(n => n.Text)));

				// A menu item and a button reach their handlers.
				Ui.On<DisplayMainColumnsForm>(f => f.DialogResult = DialogResult.Cancel);
				Ui.Menu(form, "表示列設定ToolStripMenuItem");
				Ui.OnMessage();
				Ui.Click(form, "editButton");
				Assert.Equal("新規の行以外を選択してください。", Ui.Messages.Single());
			});
		}
	}
}
