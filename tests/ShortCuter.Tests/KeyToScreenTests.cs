/*
 * Tests how the ShortCuter plugin maps pressed keys to MediaPortal screens. StartedPlugin, an
 * xUnit class fixture, writes six shortcut rows, shows a form as GUIGraphicsContext.form and
 * starts the plugin once for all the tests. xUnit builds a new KeyToScreenTests for each test, and
 * its constructor makes window 35 active first. Each check reads what the MediaPortal stub prints
 * during a press, or GUIWindowManager.ActiveWindow.
 */
using System;
using System.Windows.Forms;
using MediaPortal.GUI.Library;
using Xunit;

namespace ShortCuter.Tests
{
    /// <summary>One plugin, started once on a shown window, for the rules of key to screen.</summary>
    public sealed class StartedPlugin : IDisposable
    {
        private readonly MediaPortalFolder mp = new MediaPortalFolder();
        private readonly ProcessPlugins.ShortCuter.ShortCuter plugin = new ProcessPlugins.ShortCuter.ShortCuter();
        private readonly Form form = new Form();

        public StartedPlugin()
        {
            // Two F2 rows that differ only in Ctrl, one F3 row for window 11899, and three plain
            // F4 rows for windows 2, 501 and 1, in that order.
            mp.WriteShortCuts("",
                "<Key>F2</Key><Ctrl>0</Ctrl><Shift>0</Shift><WindowID>6</WindowID><LoadParameter>f:(#videos.folder)|(#unset)|(#x</LoadParameter><Return>1</Return>",
                "<Key>F2</Key><Ctrl>1</Ctrl><Shift>0</Shift><WindowID>1</WindowID><SoundEffect></SoundEffect>",
                "<Key>F3</Key><Ctrl>0</Ctrl><Shift>0</Shift><WindowID>11899</WindowID>",
                "<Key>F4</Key><Ctrl>0</Ctrl><Shift>0</Shift><WindowID>2</WindowID>",
                "<Key>F4</Key><Ctrl>0</Ctrl><Shift>0</Shift><WindowID>501</WindowID>",
                "<Key>F4</Key><Ctrl>0</Ctrl><Shift>0</Shift><WindowID>1</WindowID>");
            GUIGraphicsContext.form = form;
            form.Show();
            plugin.Start();
        }

        public void Dispose()
        {
            plugin.Stop();
            form.Dispose();
            mp.Dispose();
        }
    }

    public class KeyToScreenTests : IClassFixture<StartedPlugin>
    {
        private static string Press(params Keys[] keys)
        {
            return Keyboard.Output(() => Keyboard.Press(keys));
        }

        public KeyToScreenTests()
        {
            GUIWindowManager.ActivateWindow(35, "", false);
        }

        [Fact]
        public void ModifiersMustMatchExactlyAndOthersAreLoggedOrIgnored()
        {
            // Only the Ctrl row matches, and its empty SoundEffect plays no sound.
            string ctrlF2 = Press(Keys.ControlKey, Keys.F2);
            Assert.Contains("ShortCut C: Key=<CTRL><F2> --> WindowID=1", ctrlF2);
            Assert.DoesNotContain("PlaySound", ctrlF2);

            // Ctrl+Shift+F2 and Alt+F4 match no row because the modifiers must match exactly; a
            // lone Shift press prints nothing at all.
            Assert.Contains("Key not mapped: Key=<CTRL><SHIFT><F2>", Press(Keys.ControlKey, Keys.ShiftKey, Keys.F2));
            Assert.Contains("Key not mapped: Key=<ALT><F4>", Press(Keys.Menu, Keys.F4));
            Assert.Equal("", Press(Keys.ShiftKey));
        }

        [Fact]
        public void LoadParameterTokensAreReplacedByProperties()
        {
            // The expected result below shows the padded value trimmed, the unset (#unset) turned
            // into an empty string, and the unclosed (#x kept as text.
            GUIPropertyManager.SetProperty("#videos.folder", " movies ");

            string output = Press(Keys.F2);

            // The plain F2 row has no SoundEffect element and plays click.wav.
            Assert.Contains("PlaySound click.wav", output);
            Assert.Contains("ActivateWindow 6 [f:movies||(#x]", output);
            Assert.Equal(6, GUIWindowManager.ActiveWindow);
        }

        [Fact]
        public void TrailersIdIsSentAsAClick()
        {
            // Window 11899 is sent as a click from and to control 11899 instead of a window
            // switch, so window 35 stays active.
            Assert.Contains("SendMessage GUI_MSG_CLICKED sender=11899 control=11899 param1=0", Press(Keys.F3));
            Assert.Equal(35, GUIWindowManager.ActiveWindow);
        }

        [Fact]
        public void ReturnAtItsDestinationGoesBackUnlessTheWindowWasLeftMeanwhile()
        {
            Press(Keys.F2);
            // The second F2 arrives on window 6, which is that row's own destination with Return
            // 1, so it goes back to 35 instead.
            string back = Press(Keys.F2);
            Assert.Contains("PlaySound back.wav", back);
            Assert.Contains("ShowPreviousWindow", back);
            Assert.Equal(35, GUIWindowManager.ActiveWindow);

            Press(Keys.F2);
            // Leaving 6 for 1 and coming back through the window manager makes the next F2
            // activate 6 again rather than go back.
            GUIWindowManager.ActivateWindow(1, "", false);
            GUIWindowManager.ActivateWindow(6, "", false);
            Assert.Contains("ActivateWindow 6 [", Press(Keys.F2));
        }

        [Fact]
        public void ShortcutsOnOneKeyCycleAndWrap()
        {
            // Three rows on one key are taken in file order, 2, 501, 1, and then wrap around to 2.
            Press(Keys.F4);
            Assert.Equal(2, GUIWindowManager.ActiveWindow);
            Press(Keys.F4);
            Assert.Equal(501, GUIWindowManager.ActiveWindow);
            Press(Keys.F4);
            Assert.Equal(1, GUIWindowManager.ActiveWindow);
            Press(Keys.F4);
            Assert.Equal(2, GUIWindowManager.ActiveWindow);
        }
    }
}
