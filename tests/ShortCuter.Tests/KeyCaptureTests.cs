/*
 * Tests key capture in the setup windows, and LockKeys, using real key presses from
 * Keyboard.Press. Each test runs inside WithSpy, whose hook is installed before the window's own,
 * so its record shows which key events the code under test let through. Shortcut rows come from
 * MediaPortalFolder.WriteShortCuts, one string per row after the first argument.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using MediaPortal.GUI.Library;
using ProcessPlugins.ShortCuter;
using Xunit;

namespace ShortCuter.Tests
{
    public class KeyCaptureTests
    {
        [Fact]
        public void KeyDialogRecordsTheKeyAndOkWritesItToTheRow()
        {
            using (MediaPortalFolder mp = new MediaPortalFolder())
            using (ShortCuterConfig config = new ShortCuterConfig())
            {
                mp.WriteShortCuts("", "<Key>H</Key><WindowID>35</WindowID>", "<Key>T</Key><WindowID>1</WindowID>");
                config.Show();
                DataGridView grid = Keyboard.Find<DataGridView>(config, "shortCutsDataGridView");
                grid.CurrentCell = grid[1, 1];
                // Low-level hooks installed later are called first, so the dialog's hook sees each
                // key before the spy, and a key it marks handled never reaches the spy.
                Keyboard.WithSpy(seen =>
                {
                    // The double click opens the dialog modally, so this call returns only after
                    // the OK click closes it; WhileOpen's timer runs the checks while the dialog
                    // is open.
                    Keyboard.WhileOpen<ShortCuterKeyConfig>(() => Keyboard.Raise(grid, "OnCellDoubleClick", new DataGridViewCellEventArgs(1, 1)), dialog =>
                    {
                        Label label = Keyboard.Find<Label>(dialog, "keyLabel");
                        Assert.Equal("T", label.Text);
                        Keyboard.Press(Keys.F5);
                        // A lone modifier press leaves the recorded key at F5, and the cell keeps
                        // T until OK is clicked.
                        Keyboard.Press(Keys.ShiftKey);
                        Assert.Equal("F5", label.Text);
                        Assert.Equal("T", grid[1, 1].Value);
                        Keyboard.Raise(Keyboard.Find<PictureBox>(dialog, "okPictureBox"), "OnClick", EventArgs.Empty);
                    });
                    // Key downs are swallowed; key ups have no handler and go on.
                    Assert.Equal(new[] { "-F5", "-ShiftKey" }, seen);
                });

                Assert.Equal("F5", grid[1, 1].Value);
                // With the dialog closed its hook is gone, so F6 no longer changes the cell.
                Keyboard.Press(Keys.F6);
                Assert.Equal("F5", grid[1, 1].Value);
            }
        }

        [Fact]
        public void OlderSetupWindowFillsTheKeyCellOnlyInTheKeyColumn()
        {
            using (MediaPortalFolder mp = new MediaPortalFolder())
            {
                mp.WriteShortCuts("", "<Key>H</Key><WindowID>35</WindowID>", "<Key>T</Key><WindowID>1</WindowID>", "<Key>P</Key><WindowID>2</WindowID>");
                Keyboard.WithSpy(seen =>
                {
                    Keyboard.WhileOpen<ShortCuterForm>(() => ((ISetupForm)new ShortCuterForm()).ShowPlugin(), form =>
                    {
                        try
                        {
                            DataGridView grid = Keyboard.Find<DataGridView>(form, "shortCutsDataGridView");
                            // Row 2 holds P; F7 replaces it because column 1 is the key column.
                            grid.CurrentCell = grid[1, 2];
                            Keyboard.Press(Keys.F7);
                            Keyboard.Press(Keys.ControlKey);
                            Assert.Equal(new[] { "-F7", "-ControlKey" }, seen);
                            // Column 0 is not the key column, so F8 leaves the cells as they are
                            // and the spy sees both its down and its up.
                            grid.CurrentCell = grid[0, 1];
                            Keyboard.Press(Keys.F8);

                            Assert.Equal(new[] { "H", "T", "F7" }, new[] { grid[1, 0].Value, grid[1, 1].Value, grid[1, 2].Value });
                            Assert.Equal(new[] { "-F7", "-ControlKey", "+F8", "-F8" }, seen);
                        }
                        finally
                        {
                            // Clears the private unsavedChanges field by reflection and closes in
                            // finally, so the modal ShowPlugin call returns even after a failed
                            // assertion.
                            form.GetType().GetField("unsavedChanges", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, false);
                            form.Close();
                        }
                    });
                });
            }
        }

        [Fact]
        public void LockKeysToggleOnlyAKeyNotInTheWantedState()
        {
            Keyboard.WithSpy(seen =>
            {
                // Relies on Caps Lock being off at the start. A lock key already in the wanted
                // state, or the action None, sends no key at all.
                Assert.False(Control.IsKeyLocked(Keys.CapsLock));
                Assert.False(LockKeys.ChangeCapsLock(LockKeys.LockKeyActions.Off));
                Assert.False(LockKeys.ChangeNumLock(LockKeys.LockKeyActions.None));
                Assert.Empty(seen);

                Assert.True(LockKeys.ChangeCapsLock(LockKeys.LockKeyActions.On));
                Assert.True(LockKeys.ChangeNumLock(LockKeys.LockKeyActions.On));
                Assert.Equal(new[] { "+Capital", "-Capital", "+NumLock", "-NumLock" }, seen);
            });
        }
    }
}
