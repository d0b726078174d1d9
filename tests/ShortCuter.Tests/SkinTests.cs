/*
 * Loads a skin named Test from a temporary folder holding window files with several ids, a file
 * with no id, and a .txt file. It then checks which window files, links and sounds the Skin keeps
 * and how its links map to TreeView node names and back.
 */
using System.Linq;
using System.Windows.Forms;
using My.Common.MediaPortalSkin;
using Xunit;

namespace ShortCuter.Tests
{
    public class SkinTests
    {
        private static Skin LoadSkin(MediaPortalFolder mp)
        {
            mp.Write("Skin/Test/common.window.xml", "<window><id>2</id></window>");
            mp.Write("Skin/Test/dialogYesNo.xml", "<window><id>6</id></window>");
            mp.Write("Skin/Test/mypics.xml", "<window><id>-2</id></window>");
            mp.Write("Skin/Test/noid.xml", "<window></window>");
            mp.Write("Skin/Test/mymusicgenres.txt", "<window><id>501</id></window>");
            // The skin and cache paths end with a backslash; the Cache folder is not created here.
            return new Skin("Test", mp.Path("Skin") + "\\", mp.Path("Cache") + "\\");
        }

        [Fact]
        public void KeepsWindowFilesAndTheLinksToThem()
        {
            using (MediaPortalFolder mp = new MediaPortalFolder())
            {
                Skin skin = LoadSkin(mp);

                Assert.True(skin.Initialized);
                // Of all the files written, only myhome and mytv are kept. OrderBy makes the check
                // independent of load order.
                Assert.Equal(new[] { "myhome:35", "mytv:1" }, skin.SkinFiles.Select(x => x.Name + ":" + x.Id).OrderBy(x => x));
                // Pictures (2), Videos (6) with its sub-item and Music (501) have no window file;
                // Trailers is kept by its XmlFile "-".
                Assert.Equal(new[] { 35, 1, 11899 }, skin.SkinLinks.Select(x => x.WindowID));
                // Sounds are listed by file name only, taken from the Sounds folder of the skin.
                Assert.Equal(new[] { "back.wav", "click.wav" }, skin.SkinSounds.OrderBy(x => x));
            }
        }

        [Fact]
        public void TreeKeysAreLinkIndexes()
        {
            using (MediaPortalFolder mp = new MediaPortalFolder())
            {
                mp.Write("Skin/Test/myvideo.xml", "<window><id>6</id></window>");
                Skin skin = LoadSkin(mp);
                TreeView tree = new TreeView();

                skin.FillTreeViewSkinLinks(tree);

                // Node names are indexes into SkinLinks. Index 3 is a child of node "2" (Videos),
                // so the top level jumps from 2 to 4.
                Assert.Equal(new[] { "0", "1", "2", "4" }, tree.Nodes.Cast<TreeNode>().Select(x => x.Name));
                Assert.Equal("3", tree.Nodes[2].Nodes[0].Name);
                // Selecting index 3 finds the nested node, so the round trip works below the top
                // level too.
                skin.SetSkinLinkIndex(tree, 3);
                Assert.Equal(3, skin.GetSkinLinkIndex(tree));
                Assert.Equal("Videos folder", skin.SkinLinks[skin.GetSkinLinkIndex(tree)].Caption);
                // Index 9 names no node, so GetSkinLinkIndex then returns -1.
                skin.SetSkinLinkIndex(tree, 9);
                Assert.Equal(-1, skin.GetSkinLinkIndex(tree));
            }
        }
    }
}
