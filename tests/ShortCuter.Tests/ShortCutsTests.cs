/*
 * Checks how ShortCuts reads ShortCuter.xml in the current layout, with older element names, and
 * as an older profile section. It also checks the fallback to built-in defaults, saving with a
 * backup, and how ShortCut.IsValid judges an item. Each test writes its file in a fresh temporary
 * folder and builds ShortCuts from the file path and false.
 */
using System.IO;
using System.Linq;
using ProcessPlugins.ShortCuter;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ShortCuter.Tests
{
    public class ShortCutsTests
    {
        [Fact]
        public void LoadsCurrentFormatAndSkipsInvalidItems()
        {
            using (MediaPortalFolder mp = new MediaPortalFolder())
            {
                // Three items: a full one, one whose key is a modifier, and one with window -1.
                // Only the first is expected to be kept.
                string file = mp.WriteShortCuts("<ForcingCapsLock>On</ForcingCapsLock><ForcingNumLock>Off</ForcingNumLock>",
                    "<Key>F5</Key><Ctrl>1</Ctrl><Alt>1</Alt><Shift>0</Shift><WindowID>6</WindowID><LoadParameter>p</LoadParameter><Return>1</Return><SoundEffect>back.wav</SoundEffect>",
                    "<Key>ShiftKey</Key><WindowID>1</WindowID>", "<Key>F6</Key><WindowID>-1</WindowID>");

                ShortCuts shortCuts = new ShortCuts(file, false);

                Assert.True(shortCuts.Initialized);
                Assert.Equal(LockKeys.LockKeyActions.On, shortCuts.GeneralForcingCapsLock);
                Assert.Equal(LockKeys.LockKeyActions.Off, shortCuts.GeneralForcingNumLock);
                ShortCut sc = Assert.Single(shortCuts.Items);
                // Ctrl and Alt appear as tags before the key, while Shift 0 is left out. Return is
                // not part of ToString, so it is checked separately.
                Assert.Equal("ShortCut C: Key=<CTRL><ALT><F5> --> WindowID=6 LoadParameter=[p] SoundEffect=back.wav", sc.ToString());
                Assert.True(sc.Return);
            }
        }

        [Fact]
        public void LoadsOlderElementNames()
        {
            using (MediaPortalFolder mp = new MediaPortalFolder())
            {
                // Older names: ResetCapsLock 1 reads as Off and ResetNumLock 0 as None. Hyperlink
                // and HyperlinkParameter read as WindowID and LoadParameter.
                string file = mp.WriteShortCuts("<ResetCapsLock>1</ResetCapsLock><ResetNumLock>0</ResetNumLock>",
                    "<Key>F1</Key><Hyperlink>501</Hyperlink><HyperlinkParameter>q</HyperlinkParameter>");

                ShortCuts shortCuts = new ShortCuts(file, false);

                Assert.Equal(LockKeys.LockKeyActions.Off, shortCuts.GeneralForcingCapsLock);
                Assert.Equal(LockKeys.LockKeyActions.None, shortCuts.GeneralForcingNumLock);
                ShortCut sc = Assert.Single(shortCuts.Items);
                Assert.Equal(501, sc.WindowID);
                Assert.Equal("q", sc.LoadParameter);
            }
        }

        [Fact]
        public void LoadsOlderProfileSection()
        {
            using (MediaPortalFolder mp = new MediaPortalFolder())
            {
                // Profile layout: ModCtrl and ModShift apply to every numbered entry, and entries
                // are grouped by their two-digit suffix. Entry 02 has no ID and is expected to be
                // dropped.
                string file = mp.Write("Config/ShortCuter.xml", "<profile><section name=\"ShortCuterForm\">" +
                    "<entry name=\"ModCtrl\">yes</entry><entry name=\"ModShift\">no</entry>" +
                    "<entry name=\"Titel01\">Music</entry><entry name=\"Key01\">m</entry><entry name=\"ID01\">501</entry>" +
                    "<entry name=\"Titel02\">No id</entry><entry name=\"Key02\">n</entry></section></profile>");

                ShortCuts shortCuts = new ShortCuts(file, false);

                Assert.True(shortCuts.Initialized);
                ShortCut sc = Assert.Single(shortCuts.Items);
                // Key "m" shows as <M> with the CTRL tag from ModCtrl, and click.wav is filled in
                // even though no sound was given.
                Assert.Equal("ShortCut Music: Key=<CTRL><M> --> WindowID=501 SoundEffect=click.wav", sc.ToString());
            }
        }

        /// <summary>
        /// A missing file, an item with window -1, and an item whose Ctrl is "true" all lead to the
        /// same built-in defaults.
        /// </summary>
        [Theory]
        [InlineData(null)]
        [InlineData("<ShortCuter><Items><Item><Key>F1</Key><WindowID>-1</WindowID></Item></Items></ShortCuter>")]
        [InlineData("<ShortCuter><Items><Item><Key>F1</Key><Ctrl>true</Ctrl></Item></Items></ShortCuter>")]
        public void LoadsEmbeddedDefaultsWhenNothingElseLoads(string text)
        {
            using (MediaPortalFolder mp = new MediaPortalFolder())
            {
                string file = mp.Path("Config/ShortCuter.xml");
                if (text != null) mp.Write("Config/ShortCuter.xml", text);

                ShortCuts shortCuts = new ShortCuts(file, false);

                Assert.True(shortCuts.Initialized);
                // The defaults come in this order: 35, 1, 2, 6, 501.
                Assert.Equal(new[] { 35, 1, 2, 6, 501 }, shortCuts.Items.Select(x => x.WindowID));
            }
        }

        [Fact]
        public void SaveKeepsBackupAndReadsBackTheSame()
        {
            using (MediaPortalFolder mp = new MediaPortalFolder())
            {
                string file = mp.WriteShortCuts("", "<Key>F2</Key><WindowID>1</WindowID>");
                string before = File.ReadAllText(file);
                ShortCuts shortCuts = new ShortCuts(file, false);
                // Changes an existing item, adds one, and changes a general setting, so the saved
                // file must differ from the original.
                shortCuts.Items[0].Alt = true;
                shortCuts.Items.Add(new ShortCut { Caption = "New", Key = "F9", LoadParameter = "x(#a)", Return = true, SoundEffect = "" });
                shortCuts.GeneralForcingNumLock = LockKeys.LockKeyActions.On;

                Assert.True(shortCuts.SaveConfig());

                // SaveConfig leaves the previous file unchanged in the .bak copy.
                Assert.Equal(before, File.ReadAllText(file + ".bak"));
                ShortCuts read = new ShortCuts(file, false);
                // Return is added to ToString because ToString leaves it out. Reloading must give
                // the same items in the same order.
                Assert.Equal(shortCuts.Items.Select(x => x.ToString() + x.Return), read.Items.Select(x => x.ToString() + x.Return));
                Assert.Equal(LockKeys.LockKeyActions.On, read.GeneralForcingNumLock);
                // Caps lock was never set, so None must also survive the round trip.
                Assert.Equal(LockKeys.LockKeyActions.None, read.GeneralForcingCapsLock);
            }
        }

        [Theory]
        [InlineData("F5", 0, true)]
        [InlineData("ShiftKey", 0, false)]
        [InlineData("None", 0, false)]
        [InlineData("no key", 0, false)]
        [InlineData("F5", -1, false)]
        public void IsValidNeedsAKeyThatIsNoModifierAndAWindow(string key, int windowID, bool valid)
        {
            // Valid needs a key that parses and is neither a modifier nor None, plus a window
            // other than -1. For example, "no key" fails to parse, and ("F5", -1) fails on the
            // window.
            Assert.Equal(valid, new ShortCut { Key = key, WindowID = windowID }.IsValid());
        }
    }
}
