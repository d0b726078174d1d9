/*
 * Opens the configuration windows against a temporary MediaPortal folder and checks what they show
 * and how double-clicks edit the grid. The first test reads one grid row cell by cell. The theory
 * runs the same double-click steps on both ShortCuterConfig and ShortCuterForm, so both windows
 * need controls with the same names.
 */
using System;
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
                    // The controls are read only after Show, and the assertions expect the grid
                    // and tree to be filled by then.
                    form.Show();

                    DataGridView grid = (DataGridView)form.Controls.Find("shortCutsDataGridView", true)[0];
                    // Cell values in column order. The item gave only Key and WindowID, so the
                    // other cells hold the values the loader fills in, including sound click.wav.
                    Assert.Equal(new object[] { "C", "F3", true, false, true, 1, "", false, "click.wav" },
                        grid.Rows[0].Cells.Cast<DataGridViewCell>().Select(x => x.Value));
                    Assert.Equal(1, grid.RowCount);
                    // The tree is expected to hold three top-level link nodes for this skin.
                    Assert.Equal(3, ((TreeView)form.Controls.Find("skinLinksTreeView", true)[0]).Nodes.Count);
                }
            }
        }

        [Theory]
        [InlineData(typeof(ShortCuterConfig))]
        [InlineData(typeof(ShortCuterForm))]
        public void DoubleClickOnALinkOrASkinFileCopiesItToTheCurrentRow(Type window)
        {
            using (MediaPortalFolder mp = new MediaPortalFolder())
            {
                mp.Write("Skin/Test/myvideo.xml", "<window><id>6</id></window>");
                mp.WriteShortCuts("", "<Key>H</Key><WindowID>35</WindowID>", "<Key>T</Key><WindowID>1</WindowID>");
                using (Form form = (Form)Activator.CreateInstance(window))
                {
                    form.Show();
                    DataGridView grid = Keyboard.Find<DataGridView>(form, "shortCutsDataGridView");
                    // Makes the second item (key T, window 1) the current row; the edits below
                    // must change only this row.
                    grid.CurrentCell = grid[0, 1];

                    TreeView links = Keyboard.Find<TreeView>(form, "skinLinksTreeView");
                    // The first child under "Videos" is the Videos folder link, which needs the
                    // myvideo.xml written above (window 6).
                    links.SelectedNode = links.Nodes.Cast<TreeNode>().Single(x => x.Text == "Videos").Nodes[0];
                    Keyboard.Raise(links, "OnDoubleClick", EventArgs.Empty);
                    // Columns 5 and 6 hold the window ID and the load parameter.
                    Assert.Equal(new object[] { 6, "folder:(#videos.folder)" }, new[] { grid[5, 1].Value, grid[6, 1].Value });

                    ListBox files = Keyboard.Find<ListBox>(form, "skinFilesListBox");
                    files.SelectedIndex = files.FindStringExact("mytv");
                    Keyboard.Raise(files, "OnDoubleClick", EventArgs.Empty);
                    // A skin file sets its own id and clears the load parameter, while row 0 keeps
                    // window 35.
                    Assert.Equal(new object[] { 1, "" }, new[] { grid[5, 1].Value, grid[6, 1].Value });
                    Assert.Equal(35, grid[5, 0].Value);
                }
            }
        }
    }
}
