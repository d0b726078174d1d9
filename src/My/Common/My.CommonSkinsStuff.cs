/*
 * Loads one skin. It builds the folder paths, loads 24x24 tree icons from embedded resources, and
 * reads the numeric window id of each XML window in the skin folder. It then keeps only those
 * links from an embedded link list whose WindowID matches a scanned window, or whose XmlFile is
 * "-". The constructor must run GetSkinFiles before GetSkinLinks, because AddLink looks windows up
 * in _skinFiles. Initialized is false if either step finds nothing. FillTreeViewSkinLinks shows
 * the links as a two-level tree keyed by list index, and GetSkinLinkIndex and SetSkinLinkIndex
 * convert the selection to and from that index.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Windows.Forms;
using My.Common;

namespace My.Common.MediaPortalSkin
{
    class MediaPortalSkin
    {
        /// <summary>
        /// A window file found in the skin folder, holding the file name without ".xml" and the id
        /// read from /window/id. ToString returns Name, so list controls show the file name.
        /// </summary>
        public class SkinFile
        {
            public String Name = "";
            public int Id;

            public override String ToString()
            {
                return Name;
            }
        }

        /// <summary>
        /// One entry of the embedded link list. IsFather marks a top-level item, and its child
        /// items follow it directly in _skinLinks, which FillTreeViewSkinLinks relies on to nest
        /// them.
        /// </summary>
        public class SkinLink
        {
            public String Context = "";
            public String Caption = "";
            public String XmlFile = "";
            public int WindowID;
            public String LoadParameter = "";
            public String BackgroundImage = "";
            public String BackgroundFolder = "";
            public String FanartHandler = "";
            public String Overlay = "";
            public String IconList = "";
            public Boolean IsFather;

            public override String ToString()
            {
                return Caption;
            }
        }

        protected struct Folders
        {
            public String Skin;
            public String Cache;
            public String Media;
            public String Animations;
            public String Icons;
            public String Sounds;
        }

        protected readonly String Name;
        protected readonly String DefaultNamespace;
        protected Folders _paths = new Folders();
        protected List<SkinFile> _skinFiles = new List<SkinFile>();
        protected List<SkinLink> _skinLinks = new List<SkinLink>();
        protected ImageList _skinLinksImgs = new ImageList();
        protected Boolean _initialized = false;

        public MediaPortalSkin(String skinName, String skinsPath, String cachesPath, Boolean onlyMenuItems)
        {
            Name = skinName;

            // The paths are joined by plain concatenation, so skinsPath and cachesPath must end
            // with a backslash. For example, "D:\Skins\" and "Blue" give "D:\Skins\Blue\", and
            // Media becomes "D:\Skins\Blue\Media\".
            _paths.Skin = skinsPath + Name + @"\";
            _paths.Cache = cachesPath + Name + @"\";
            _paths.Media = _paths.Skin + @"Media\";
            _paths.Animations = _paths.Media + @"Animations\";
            _paths.Icons = _paths.Media + @"Icons\";
            _paths.Sounds = _paths.Skin + @"Sounds\";

            IEnumerable<String> files = from name in Assembly.GetExecutingAssembly().GetManifestResourceNames()
                                        where name.Contains(".Resources.Images.TreeViewIcons.")
                                        select name;

            // The namespace prefix is the text before ".Resource" in the first icon name, so
            // "A.B.Resources.Images.TreeViewIcons.x.png" gives "A.B". GetSkinLinks needs this
            // prefix to open the embedded link XML. At least one icon resource must exist, or
            // ElementAt(0) throws and the constructor fails.
            DefaultNamespace = files.ElementAt(0).Substring(0, files.ElementAt(0).IndexOf(".Resource"));

            _skinLinksImgs.ImageSize = new System.Drawing.Size(24, 24);
            _skinLinksImgs.ColorDepth = ColorDepth.Depth32Bit;

            String imgName;
            foreach (String f in files)
            {
                // An icon that fails to load is skipped, so the other icons still load.
                try
                {
                    // The image key is the part after "TreeViewIcons.", so
                    // "...TreeViewIcons.home.png" becomes "home.png". A link's IconList must match
                    // one of these keys to show an icon in the tree.
                    imgName = f.Remove(0, f.LastIndexOf(@"TreeViewIcons.") + @"TreeViewIcons.".Length);
                    _skinLinksImgs.Images.Add(imgName, System.Drawing.Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream(f)));
                }
                catch { /* ignore load errors */ }
            }

            // Because && short-circuits, GetSkinLinks runs only when at least one window was
            // found.
            _initialized = (GetSkinFiles(onlyMenuItems) && GetSkinLinks(onlyMenuItems));
        }

        private Boolean GetSkinFiles(Boolean onlyMenuItems)
        {
            if (!Directory.Exists(_paths.Skin))
            {
                Tools.ErrorMessage("Skin folder not found!", _paths.Skin);
                return false;
            }

            String[] files = Directory.GetFiles(_paths.Skin);
            foreach (String f in files)
            {
                try
                {
                    // Files whose names start with "common", and paths containing "dialog",
                    // "wizard" or "overlay", are always left out. All checks ignore case.
                    if (!Path.GetFileName(f).ToLower().StartsWith("common") &&
                        !f.ToLower().Contains("dialog") &&
                        !f.ToLower().Contains("wizard") &&
                        !f.ToLower().Contains("overlay"))
                    {
                        // In menu-only mode the home screens and any fullscreen window are also
                        // left out.
                        if (!onlyMenuItems ||
                            (!f.ToLower().EndsWith("myhome.xml") && !f.ToLower().EndsWith("basichome.xml") && !f.ToLower().Contains("fullscreen")))
                        {
                            if (f.ToLower().EndsWith(".xml"))
                            {
                                XmlDocument xmlNodes = new XmlDocument();
                                // With no resolver, external DTDs and entities referenced by the
                                // skin file are not fetched.
                                xmlNodes.XmlResolver = null;
                                xmlNodes.Load(f);

                                // A file without /window/id makes node null, and a non-numeric id
                                // makes Convert throw. In both cases the catch below skips just
                                // that file.
                                XmlNode node = xmlNodes.DocumentElement.SelectSingleNode(@"/window/id");
                                if (node.InnerText.Length > 0)
                                {
                                    SkinFile sf = new SkinFile();
                                    sf.Name = Path.GetFileName(f).Replace(".xml", "");
                                    sf.Id = Convert.ToInt32(node.InnerText);
                                    // Windows with a negative id are dropped.
                                    if (sf.Id >= 0)
                                        _skinFiles.Add(sf);
                                }
                            }
                        }
                    }
                }
                catch { /* ignore load errors */ }
            }

            if (_skinFiles.Count > 0)
                return true;
            else
            {
                Tools.ErrorMessage("No skin files found.", _paths.Skin);
                return false;
            }
        }

        private Boolean GetSkinLinks(Boolean onlyMenuItems)
        {
            XmlDocument xmlNodes = new XmlDocument();
            try
            {
                // If the resource is missing, the stream is null and Load throws, which the catch
                // reports as a load error.
                using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(DefaultNamespace + ".Resources.XmlFiles.PopularSkinLinks.xml"))
                {
                    xmlNodes.Load(stream);
                }
            }
            catch (Exception ex)
            {
                Tools.ErrorMessage("Error loading PopularSkinLinks.xml.", ex.Message);
                return false;
            }

            XmlNodeList nodes = xmlNodes.DocumentElement.SelectNodes(@"/Items/Item");
            // Sub-items are considered only when their father item was added, so dropping a father
            // also drops all its children.
            foreach (XmlNode n in nodes)
                if (AddLink(n, true, onlyMenuItems))
                {
                    XmlNodeList subNodes = n.SelectNodes(@"SubItems/SubItem");
                    foreach (XmlNode sn in subNodes)
                        AddLink(sn, false, onlyMenuItems);
                }

            if (_skinLinks.Count > 0)
                return true;
            else
            {
                Tools.ErrorMessage("No skin links found loading PopularSkinLinks.xml.");
                return false;
            }
        }

        /// <summary>
        /// Copies each known child element into a new SkinLink, leaving "" or 0 where an element is
        /// absent. Returns true only when the link was added to _skinLinks.
        /// </summary>
        private Boolean AddLink(XmlNode node, Boolean isFather, Boolean onlyMenuItems)
        {
            XmlNode xn = node.SelectSingleNode(@"Menu");
            if (onlyMenuItems)
            {
                // In menu-only mode an item needs a Menu element whose text is "true", ignoring
                // case.
                if (xn == null || xn.InnerText.ToLower() != "true")
                    return false;
            }

            SkinLink popularLink = new SkinLink();

            xn = node.SelectSingleNode(@"Context");
            if (xn != null)
                popularLink.Context = xn.InnerText;
            xn = node.SelectSingleNode(@"Caption");
            if (xn != null)
                popularLink.Caption = xn.InnerText;
            xn = node.SelectSingleNode(@"XmlFile");
            if (xn != null)
                popularLink.XmlFile = xn.InnerText;
            xn = node.SelectSingleNode(@"WindowID");
            if (xn != null)
                popularLink.WindowID = Convert.ToInt32(xn.InnerText);
            xn = node.SelectSingleNode(@"LoadParameter");
            if (xn != null)
                popularLink.LoadParameter = xn.InnerText;
            xn = node.SelectSingleNode(@"BackgroundImage");
            if (xn != null)
                popularLink.BackgroundImage = xn.InnerText;
            xn = node.SelectSingleNode(@"BackgroundFolder");
            if (xn != null)
                popularLink.BackgroundFolder = xn.InnerText;
            xn = node.SelectSingleNode(@"FanartHandler");
            if (xn != null)
                popularLink.FanartHandler = xn.InnerText;
            xn = node.SelectSingleNode(@"Overlay");
            if (xn != null)
                popularLink.Overlay = xn.InnerText;
            xn = node.SelectSingleNode(@"IconList");
            if (xn != null)
                popularLink.IconList = xn.InnerText;

            popularLink.IsFather = isFather;

            try
            {
                SkinFile sf = _skinFiles.Find(x => x.Id == popularLink.WindowID);
                // A link is kept when a scanned window has the same id. An XmlFile of "-" keeps it
                // even without a matching window.
                if (sf != null || popularLink.XmlFile == "-")
                {
                    _skinLinks.Add(popularLink);
                    return true;
                }
                else
                    return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Each node's key is the link's position in _skinLinks as a string, so the third link gets
        /// key "2". IconList serves as both image keys.
        /// </summary>
        public void FillTreeViewSkinLinks(TreeView treeView)
        {
            int i = 0;

            treeView.Nodes.Clear();
            treeView.ImageList = _skinLinksImgs;

            // Each child attaches to the most recent father node. Children listed before any
            // father go to this unattached node and do not appear in the tree.
            TreeNode button = new TreeNode();

            foreach (SkinLink s in _skinLinks)
            {
                if (s.IsFather)
                    button = treeView.Nodes.Add(i.ToString(), s.ToString(), s.IconList, s.IconList);
                else
                    button.Nodes.Add(i.ToString(), s.ToString(), s.IconList, s.IconList);

                // i counts every link, children included, so each key matches the link's list
                // index.
                i++;
            }
        }

        public int GetSkinLinkIndex(TreeView treeView)
        {
            // Turns the selected node's key back into the link index. Returns -1 when nothing is
            // selected.
            if (treeView.SelectedNode != null)
                return Convert.ToInt32(treeView.SelectedNode.Name);
            else
                return -1;
        }

        public void SetSkinLinkIndex(TreeView treeView, int linkIndex)
        {
            try
            {
                // Find searches all tree levels. An index with no node makes [0] throw, and the
                // catch then clears the selection, as does any negative index.
                treeView.SelectedNode = linkIndex >= 0 ? treeView.Nodes.Find(linkIndex.ToString(), true)[0] : null;
            }
            catch
            {
                treeView.SelectedNode = null;
            }
        }

        public Boolean Initialized
        {
            get { return _initialized; }
        }

        public String SkinPath
        {
            get { return _paths.Skin; }
        }

        public String CachePath
        {
            get { return _paths.Cache; }
        }

        public String MediaPath
        {
            get { return _paths.Media; }
        }

        public String AnimationsPath
        {
            get { return _paths.Animations; }
        }

        public String IconsPath
        {
            get { return _paths.Icons; }
        }

        public String SoundsPath
        {
            get { return _paths.Sounds; }
        }

        /// <summary>
        /// Returns the live list, so changes made by callers also change this object's data.
        /// </summary>
        public List<SkinFile> SkinFiles
        {
            get
            {
                return _skinFiles;
            }
        }

        public List<SkinLink> SkinLinks
        {
            get
            {
                return _skinLinks;
            }
        }
    }

    /// <summary>
    /// A skin with all its windows and links, and the sound files of its Sounds folder.
    /// </summary>
    class Skin : MediaPortalSkin
    {
        private readonly List<String> _skinSounds = new List<String>();

        /// <summary>
        /// Passing false loads every window and link, not just menu items.
        /// </summary>
        public Skin(String skinName, String skinsPath, String cachesPath)
            : base(skinName, skinsPath, cachesPath, false)
        {
            // When there is no Sounds folder the list stays empty. Only file names are stored,
            // without their folder.
            if (Directory.Exists(SoundsPath))
                foreach (String f in Directory.GetFiles(SoundsPath))
                    _skinSounds.Add(Path.GetFileName(f));
        }

        public List<String> SkinSounds
        {
            get { return _skinSounds; }
        }
    }
}
