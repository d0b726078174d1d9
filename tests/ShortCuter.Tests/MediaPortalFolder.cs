using System;
using System.IO;

namespace ShortCuter.Tests
{
    /// <summary>
    /// A MediaPortal folder of the stand-in's layout in a new temporary folder, which the stand-in's
    /// Config is pointed at.
    /// </summary>
    sealed class MediaPortalFolder : IDisposable
    {
        public readonly string Root = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "mp-" + Guid.NewGuid().ToString("N"));

        public MediaPortalFolder()
        {
            Write("Config/MediaPortal.xml", "<profile><section name=\"skin\"><entry name=\"name\">Test</entry></section></profile>");
            Write("Skin/Test/myhome.xml", "<window><id>35</id></window>");
            Write("Skin/Test/mytv.xml", "<window><id>1</id></window>");
            Write("Skin/Test/Sounds/click.wav", "");
            Write("Skin/Test/Sounds/back.wav", "");
            Environment.SetEnvironmentVariable("MEDIAPORTAL_DIR", Root);
        }

        public string Path(string relative)
        {
            return System.IO.Path.Combine(Root, relative);
        }

        public string Write(string relative, string text)
        {
            string path = Path(relative);
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
            return path;
        }

        public void Dispose()
        {
            Directory.Delete(Root, true);
        }
    }
}
