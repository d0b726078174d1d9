using System.Linq;
using System.Windows.Forms;
using ProcessPlugins.ShortCuter;
using Xunit;

namespace ShortCuter.Tests
{
    public class SetupWindowTests
    {
        [Fact]
        public void ConfigWindowLoadsItsGridFromTheConfigFile()
        {
            using (MediaPortalFolder mp = new MediaPortalFolder())
            {
                mp.WriteShortCuts("", "<Key>F3</Key><WindowID>1</WindowID>");
                using (ShortCuterConfig form = new ShortCuterConfig())
                {
                    form.Show();

                    DataGridView grid = (DataGridView)form.Controls.Find("shortCutsDataGridView", true)[0];
                    Assert.Equal(new object[] { "C", "F3", true, false, true, 1, "", false, "click.wav" },
                        grid.Rows[0].Cells.Cast<DataGridViewCell>().Select(x => x.Value));
                    Assert.Equal(1, grid.RowCount);
                    Assert.Equal(3, ((TreeView)form.Controls.Find("skinLinksTreeView", true)[0]).Nodes.Count);
                }
            }
        }
    }
}
