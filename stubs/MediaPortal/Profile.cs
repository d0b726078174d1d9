// Stand-in for MediaPortal's MediaPortal.Profile: reads MediaPortal's profile XML,
// <profile><section name=".."><entry name="..">value</entry></section></profile>.
// Booleans are "yes"/"no"; a missing or unreadable file has no sections.
using System;
using System.Xml;
using MediaPortal.Configuration;

namespace MediaPortal.Profile
{
    public class Settings : IDisposable
    {
        private readonly XmlDocument document = new XmlDocument();

        public Settings(string fileName)
        {
            try
            {
                document.XmlResolver = null;
                document.Load(fileName);
            }
            catch (Exception)
            {
                document.RemoveAll();
            }
        }

        public bool HasSection(string section)
        {
            return document.SelectSingleNode("/profile/section[@name='" + section + "']") != null;
        }

        public string GetValueAsString(string section, string entry, string defaultValue)
        {
            XmlNode node = document.SelectSingleNode("/profile/section[@name='" + section + "']/entry[@name='" + entry + "']");
            return node != null ? node.InnerText : defaultValue;
        }

        public bool GetValueAsBool(string section, string entry, bool defaultValue)
        {
            string value = GetValueAsString(section, entry, "");
            return value.Length > 0 ? value == "yes" : defaultValue;
        }

        public int GetValueAsInt(string section, string entry, int defaultValue)
        {
            int value;
            return Int32.TryParse(GetValueAsString(section, entry, ""), out value) ? value : defaultValue;
        }

        public void Dispose()
        {
        }
    }

    /// <summary>MediaPortal's own settings, Config/MediaPortal.xml.</summary>
    public class MPSettings : Settings
    {
        public MPSettings() : base(Config.GetFile(Config.Dir.Config, "MediaPortal.xml"))
        {
        }
    }
}
