// Stand-in for MediaPortal's MediaPortal.Configuration.Config: MediaPortal's folders, all under one
// base folder named by the environment variable MEDIAPORTAL_DIR (else "MediaPortal" in the
// current folder).
using System;
using System.IO;

namespace MediaPortal.Configuration
{
    public static class Config
    {
        public enum Dir
        {
            Config,
            Skin,
            Cache
        }

        public static string GetFolder(Dir dir)
        {
            string basePath = Environment.GetEnvironmentVariable("MEDIAPORTAL_DIR");
            return Path.Combine(Path.GetFullPath(String.IsNullOrEmpty(basePath) ? "MediaPortal" : basePath), dir.ToString());
        }

        public static string GetFile(Dir dir, string fileName)
        {
            return Path.Combine(GetFolder(dir), fileName);
        }
    }
}
