// Stand-in for MediaPortal's MediaPortal.Util.Utils: prints the sound it is asked to play.
using System;

namespace MediaPortal.Util
{
    public static class Utils
    {
        public static void PlaySound(string sound, bool bSynchronous, bool bIgnoreErrors)
        {
            Console.WriteLine("PlaySound " + sound);
        }
    }
}
