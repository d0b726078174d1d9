/*
 * Keeps the plugin's list of shortcuts and two lock-key settings, and reads and writes them as
 * XML. The constructor first tries the settings file, then an older section-based format read
 * through MediaPortal's Settings, then an XML resource embedded in the assembly. It stops at the
 * first source that yields at least one valid shortcut, and Initialized reports whether one did.
 * Every loader fills the same BindingList that Items exposes. SaveConfig writes the element layout
 * LoadConfig reads, after copying the existing file to a .bak. Message routes notices to dialogs
 * when ConfigContext is true and to the plugin log otherwise.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using System.Windows.Forms.Design;
using System.Reflection;	// needed for Assembly
using System.ComponentModel;

using System.Xml;
using System.IO;
using System.Text;

using MediaPortal.Profile;
using MediaPortal.Configuration;

namespace ProcessPlugins.ShortCuter
{
    /// <summary>
    /// This Class handle the ShortCut-List of the ShortCuter-Plugin.
    /// </summary>
    internal class ShortCuts
    {
        /// <summary>
        /// Path used for reading, for the older Settings format and for writing; the backup name is
        /// this path plus ".bak".
        /// </summary>
        private readonly string SettingsFile;
        /// <summary>
        /// True when running inside the configuration tool. Message uses it to choose between
        /// dialogs and the log.
        /// </summary>
        private readonly bool ConfigContext;

        private bool _initialized = false;

        /// <summary>
        /// Both fields are set to None in the constructor. LoadConfig overwrites them only when a
        /// matching element is present.
        /// </summary>
        private struct GeneralSettings
        {
            public LockKeys.LockKeyActions ForcingCapsLock;
            public LockKeys.LockKeyActions ForcingNumLock;
        }

        private GeneralSettings _general = new GeneralSettings();
        private BindingList<ShortCut> _items = new BindingList<ShortCut>();

        public ShortCuts(string settingsFile, bool configContext)
        {
            SettingsFile = settingsFile;
            ConfigContext = configContext;

            _general.ForcingCapsLock = LockKeys.LockKeyActions.None;
            _general.ForcingNumLock = LockKeys.LockKeyActions.None;

            // LoadConfig(false) returns false both for a missing or broken file and for a file
            // with no valid items. Neither case is reported, because its messages are only for the
            // default resource.
            _initialized = LoadConfig(false);
            if (!_initialized)
            {
                if(!ConfigContext) ShortCuter.MpLog(false, "Deprecated config will be loaded..");
                // Reached only when the current-format file gave nothing. The older loader appends
                // to _items rather than clearing it.
                _initialized = LoadDeprecatedConfig();
                if (!_initialized)
                {
                    Message(false, "Settings file not found or wrong: default config will be loaded..");
                    // As a last resort the embedded default XML is loaded; if that also fails,
                    // Initialized stays false.
                    _initialized = LoadConfig(true);
                }
            }
        }

        /// <summary>
        /// Reads up to 20 numbered entries. string.Format("{0:00}", 7) gives "07", so entry 7 reads
        /// Titel07, Key07 and ID07. Ctrl and Shift come from one shared pair of values, Alt is
        /// always false and the key is upper-cased. A missing ID becomes -1, which IsValid rejects,
        /// so absent entries are skipped.
        /// </summary>
        private bool LoadDeprecatedConfig()
        {
            using (Settings xmlreader = new Settings(this.SettingsFile))
            {
                if (!xmlreader.HasSection("ShortCuterForm")) return false;

                bool tempModCtrl = xmlreader.GetValueAsBool("ShortCuterForm", "ModCtrl", false);
                bool tempModShift = xmlreader.GetValueAsBool("ShortCuterForm", "ModShift", false);
                for (int i = 1; i <= 20; i++)
                {
                    ShortCut sc = new ShortCut();
                    sc.Caption = xmlreader.GetValueAsString("ShortCuterForm", ("Titel" + string.Format("{0:00}", i)), "");
                    sc.Key = xmlreader.GetValueAsString("ShortCuterForm", ("Key" + string.Format("{0:00}", i)), "").ToUpper();
                    sc.WindowID = xmlreader.GetValueAsInt("ShortCuterForm", ("ID" + string.Format("{0:00}", i)), -1);
                    sc.Ctrl = tempModCtrl;
                    sc.Alt = false;
                    sc.Shift = tempModShift;
                    if (sc.IsValid()) _items.Add(sc);
                }
                // Returns false when the section exists but no entry passes IsValid, which lets
                // the constructor fall through to the defaults.
                return _items.Count > 0;
            }
        }

        private void Message(bool errorMsg, string description)
        {
            Message(errorMsg, description, null);
        }

        /// <summary>
        /// In the configuration tool, errors become error dialogs (with the exception text when one
        /// is given) and other notices become info dialogs. Otherwise everything, including the
        /// exception, goes to the plugin log.
        /// </summary>
        private void Message(bool errorMsg, string description, Exception e)
        {
            if (ConfigContext)
            {
                if (errorMsg)
                {
                    if (e != null)
                        My.Common.Tools.ErrorMessage(description, e.Message);
                    else
                        My.Common.Tools.ErrorMessage(description);
                }
                else
                {
                    My.Common.Tools.InfoMessage(description);
                }
            }
            else
            {
                ShortCuter.MpLog(errorMsg, description, e);
            }
        }

        /// <summary>
        /// Clears the list first, so a failed load leaves it partly filled or empty. Any exception,
        /// whether from a missing file, bad XML or a bad value, aborts the whole load and returns
        /// false.
        /// </summary>
        public bool LoadConfig(bool defaultSettings)
        {
            _items.Clear();
            
            XmlDocument xmlDoc;
            XmlNode node;
            XmlNode scRoot;
            XmlNodeList list;

            FileStream fileReader = null;
            try
            {
                xmlDoc = new XmlDocument();
                // A null resolver stops the XmlDocument from fetching external resources that the
                // XML refers to.
                xmlDoc.XmlResolver = null;

                if (defaultSettings)
                {
                    using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("ProcessPlugins.ShortCuter.Resources.XmlFiles.DefaultConfig.xml"))
                    {
                        xmlDoc.Load(stream);
                    }
                }
                else
                {
                    fileReader = new FileStream(this.SettingsFile, FileMode.Open, FileAccess.Read);
                    xmlDoc.Load(fileReader);
                    fileReader.Close();
                }

                // The XPath starts at the document root. The General section is optional, and the
                // settings keep their current values when it is missing.
                scRoot = xmlDoc.DocumentElement.SelectSingleNode("/ShortCuter/General");
                if (scRoot != null)
                {
                    node = scRoot.SelectSingleNode("ForcingCapsLock");
                    if (node != null)
                    {
                        // Enum.Parse needs the text to match a LockKeyActions name; otherwise it
                        // throws, and the catch fails the entire load.
                        _general.ForcingCapsLock = (LockKeys.LockKeyActions)Enum.Parse(typeof(LockKeys.LockKeyActions), node.InnerText);
                    }
                    else
                    {
                        // Older element: the text is parsed as a number, then as a bool. "1" sets
                        // Off, and "0" leaves the current value.
                        node = scRoot.SelectSingleNode("ResetCapsLock");
                        if (node != null)
                        {
                            if (Convert.ToBoolean(Convert.ToInt16(node.InnerText)))
                            {
                                _general.ForcingCapsLock = LockKeys.LockKeyActions.Off;
                            }
                        }
                    }

                    node = scRoot.SelectSingleNode("ForcingNumLock");
                    if (node != null)
                    {
                        _general.ForcingNumLock = (LockKeys.LockKeyActions)Enum.Parse(typeof(LockKeys.LockKeyActions), node.InnerText);
                    }
                    else
                    {
                        node = scRoot.SelectSingleNode("ResetNumLock");
                        if (node != null)
                        {
                            if (Convert.ToBoolean(Convert.ToInt16(node.InnerText)))
                            {
                                _general.ForcingNumLock = LockKeys.LockKeyActions.Off;
                            }
                        }
                    }
                }

                // Each Item starts from the ShortCut defaults, and only the elements that are
                // present override them.
                list = xmlDoc.DocumentElement.SelectNodes("/ShortCuter/Items/Item");
                foreach (XmlNode item in list)
                {
                    ShortCut sc = new ShortCut();

                    node = item.SelectSingleNode("Caption");
                    if (node != null) sc.Caption = node.InnerText;

                    node = item.SelectSingleNode("Key");
                    if (node != null) sc.Key = node.InnerText;

                    node = item.SelectSingleNode("Ctrl");
                    // Flags are stored as numbers: "1" gives true and "0" gives false. Text such
                    // as "true" makes Convert.ToInt16 throw, which aborts the load.
                    if (node != null) sc.Ctrl = Convert.ToBoolean(Convert.ToInt16(node.InnerText));
                    node = item.SelectSingleNode("Alt");
                    if (node != null) sc.Alt = Convert.ToBoolean(Convert.ToInt16(node.InnerText));
                    node = item.SelectSingleNode("Shift");
                    if (node != null) sc.Shift = Convert.ToBoolean(Convert.ToInt16(node.InnerText));

                    node = item.SelectSingleNode("WindowID");
                    // WindowID takes precedence over the older Hyperlink element. With neither
                    // present, the default of 0 remains.
                    if (node != null)
                    {
                        sc.WindowID = Convert.ToInt32(node.InnerText);
                    }
                    else
                    {
                        node = item.SelectSingleNode("Hyperlink");
                        if (node != null) sc.WindowID = Convert.ToInt32(node.InnerText);
                    }

                    node = item.SelectSingleNode("LoadParameter");
                    if (node != null)
                    {
                        sc.LoadParameter = node.InnerText;
                    }
                    else
                    {
                        node = item.SelectSingleNode("HyperlinkParameter");
                        // Older name for the load parameter, read only when LoadParameter is
                        // absent.
                        if (node != null) sc.LoadParameter = node.InnerText;
                    }

                    node = item.SelectSingleNode("Return");
                    if (node != null) sc.Return = Convert.ToBoolean(Convert.ToInt16(node.InnerText));

                    node = item.SelectSingleNode("SoundEffect");
                    if (node != null) sc.SoundEffect = node.InnerText;

                    // Items that fail IsValid are dropped without a message, for example WindowID
                    // -1 or Key "ControlKey".
                    if(sc.IsValid())
                        _items.Add(sc);
                }

                if (_items.Count > 0)
                {
                    return true; // Success
                }
                else
                {
                    // Empty or failing user files are not reported, because the constructor falls
                    // back to other sources. Only a bad default resource is announced.
                    if (defaultSettings) Message(false, "No shortcuts found loading DefaultConfig.xml.");
                    return false;
                }
            }
            catch (Exception e)
            {
                if (defaultSettings) Message(true, "Error loading DefaultConfig.xml.", e);
                return false;
            }
            finally
            {
                if (fileReader != null) fileReader.Close();
            }
        }

        /// <summary>
        /// Copies the current file to .bak, overwriting any earlier backup, and deletes it before
        /// writing a new one. Only the current element names are written, never ResetCapsLock,
        /// ResetNumLock, Hyperlink or HyperlinkParameter.
        /// </summary>
        public bool SaveConfig()
        {
            XmlTextWriter xmlwriter = null;
            try
            {
                if (File.Exists(this.SettingsFile))
                {
                    File.Copy(this.SettingsFile, this.SettingsFile + ".bak", true);
                    File.Delete(this.SettingsFile);
                }

                xmlwriter = new XmlTextWriter(this.SettingsFile, Encoding.UTF8);
                xmlwriter.Formatting = Formatting.Indented;

                xmlwriter.WriteStartDocument();
                xmlwriter.WriteStartElement("ShortCuter");

                xmlwriter.WriteStartElement("General");
                // Enum names are written as text, matching what Enum.Parse in LoadConfig expects.
                xmlwriter.WriteElementString("ForcingCapsLock", _general.ForcingCapsLock.ToString());
                xmlwriter.WriteElementString("ForcingNumLock", _general.ForcingNumLock.ToString());
                xmlwriter.WriteEndElement();

                xmlwriter.WriteStartElement("Items");
                foreach (ShortCut sc in _items)
                {
                    xmlwriter.WriteStartElement("Item");
                    xmlwriter.WriteElementString("Caption", sc.Caption);
                    xmlwriter.WriteElementString("Key", sc.Key);
                    // Convert.ToInt16 on a bool gives 1 or 0, the numeric form LoadConfig reads
                    // back.
                    xmlwriter.WriteElementString("Ctrl", Convert.ToInt16(sc.Ctrl).ToString());
                    xmlwriter.WriteElementString("Alt", Convert.ToInt16(sc.Alt).ToString());
                    xmlwriter.WriteElementString("Shift", Convert.ToInt16(sc.Shift).ToString());
                    xmlwriter.WriteElementString("WindowID", sc.WindowID.ToString());
                    xmlwriter.WriteElementString("LoadParameter", sc.LoadParameter);
                    xmlwriter.WriteElementString("Return", Convert.ToInt16(sc.Return).ToString());
                    xmlwriter.WriteElementString("SoundEffect", sc.SoundEffect);
                    xmlwriter.WriteEndElement();
                }
                xmlwriter.WriteEndElement();

                xmlwriter.WriteEndElement();
                xmlwriter.Flush();
                xmlwriter.Close();
                // Shown as a dialog in the configuration tool and written to the log otherwise.
                Message(false, "Procedure completed successfully.");
                return true;
            }
            catch (Exception e)
            {
                Message(true, "Error saving settings.", e);
                return false;
            }
            finally
            {
                if (xmlwriter != null) xmlwriter.Close();
            }
        }

        public bool Initialized
        {
            get { return _initialized; }
        }

        /// <summary>
        /// Setting these changes only memory; SaveConfig is needed to persist them.
        /// </summary>
        public LockKeys.LockKeyActions GeneralForcingCapsLock
        {
            get { return _general.ForcingCapsLock; }
            set { _general.ForcingCapsLock = value; }
        }

        public LockKeys.LockKeyActions GeneralForcingNumLock
        {
            get { return _general.ForcingNumLock; }
            set { _general.ForcingNumLock = value; }
        }

        /// <summary>
        /// Always the same list instance, which loads clear and refill, so bindings made to it stay
        /// attached.
        /// </summary>
        public BindingList<ShortCut> Items
        {
            get { return _items; }
        }
    }
}
