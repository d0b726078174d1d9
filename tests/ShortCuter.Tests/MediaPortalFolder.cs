/*
 * Builds a throwaway MediaPortal folder under the system temp folder for one test. The constructor
 * writes a profile naming the skin "Test", two window files and two sound files, then points the
 * MEDIAPORTAL_DIR environment variable at the new root. Path and Write resolve names relative to
 * Root, and Write creates any missing parent folders. WriteShortCuts wraps item fragments into a
 * ShortCuter.xml. Dispose deletes the whole tree, so tests create each instance in a using block.
 */
using System;
using System.IO;
using System.Linq;

namespace ShortCuter.Tests
{
    /// <summary>
    /// A MediaPortal folder of the stand-in's layout in a new temporary folder, which the stand-in's
    /// Config is pointed at.
    /// </summary>
    sealed class MediaPortalFolder : IDisposable
    {
        /// <summary>
        /// The "N" format gives 32 hex digits with no hyphens, so every instance gets its own
        /// folder name.
        /// </summary>
        public readonly string Root = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "mp-" + Guid.NewGuid().ToString("N"));

        public MediaPortalFolder()
        {
            Write("Config/MediaPortal.xml", "<profile><section name=\"skin\"><entry name=\"name\">Test</entry></section></profile>");
            Write("Skin/Test/myhome.xml", "<window><id>35</id></window>");
            Write("Skin/Test/mytv.xml", "<window><id>1</id></window>");
            // The sound files are empty; the tests only look at their names.
            Write("Skin/Test/Sounds/click.wav", "");
            Write("Skin/Test/Sounds/back.wav", "");
            // This is set only after the files exist. The variable is process-wide and Dispose
            // never resets it, so the newest instance always wins.
            Environment.SetEnvironmentVariable("MEDIAPORTAL_DIR", Root);
        }

        public string Path(string relative)
        {
            return System.IO.Path.Combine(Root, relative);
        }

        public string Write(string relative, string text)
        {
            string path = Path(relative);
            // GetDirectoryName gives the parent folder, and CreateDirectory does nothing when that
            // folder already exists.
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>Writes Config/ShortCuter.xml in the current format with these items.</summary>
        public string WriteShortCuts(string general, params string[] items)
        {
            // A caption "C" is put in front of every item, so callers pass only the remaining
            // elements. For example, ("", "<Key>F2</Key>") gives
            // <ShortCuter><General></General><Items><Item><Caption>C</Caption><Key>F2</Key></Item></Items></ShortCuter>.
            // With no items, the Items element is empty.
            return Write("Config/ShortCuter.xml", "<ShortCuter><General>" + general + "</General><Items>" +
                String.Concat(items.Select(x => "<Item><Caption>C</Caption>" + x + "</Item>")) + "</Items></ShortCuter>");
        }

        public void Dispose()
        {
            Directory.Delete(Root, true);
        }
    }
}
