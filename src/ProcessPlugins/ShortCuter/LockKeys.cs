/*
 * Forces Caps Lock or Num Lock into a wanted state by simulating a press and release of the key
 * when the current state differs. Each method returns whether it toggled the key, which the caller
 * uses to decide whether to log.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ProcessPlugins.ShortCuter
{
    static class LockKeys
    {
        private const int KEYEVENTF_EXTENDEDKEY = 0x1;
        private const int KEYEVENTF_KEYUP = 0x2;

        // key numlock
        private const int VK_NUMLOCK = 0x90;
        private const int HK_NUMLOCK = 0x45;

        // key caps lock
        private const int VK_CAPITAL = 0x14;
        private const int SC_CAPITAL = 0x3A;

        [DllImport("user32.dll")]
        private static extern void keybd_event(byte bVk, byte bScan, uint dwFlags, UIntPtr dwExtraInfo);

        /// <summary>
        /// None never matches either test in the methods, so it leaves the key as it is.
        /// </summary>
        public enum LockKeyActions
        {
            Off = 0,
            On = 1,
            None = 2
        }

        public static Boolean ChangeCapsLock(LockKeyActions forcing)
        {
            // For example, if Caps Lock is on and Off is asked, one press and release turns it off
            // and the method returns true. If it is already off, nothing is sent and the method
            // returns false.
            if ((Control.IsKeyLocked(Keys.CapsLock) && (forcing == LockKeyActions.Off)) ||
                (!Control.IsKeyLocked(Keys.CapsLock) && (forcing == LockKeyActions.On)))
            {
                keybd_event(VK_CAPITAL, SC_CAPITAL, 0, new UIntPtr());
                keybd_event(VK_CAPITAL, SC_CAPITAL, KEYEVENTF_KEYUP, new UIntPtr());
                return true;
            }
            else
                return false;
        }

        public static Boolean ChangeNumLock(LockKeyActions forcing)
        {
            if ((Control.IsKeyLocked(Keys.NumLock) && (forcing == LockKeyActions.Off)) ||
                (!Control.IsKeyLocked(Keys.NumLock) && (forcing == LockKeyActions.On)))
            {
                // Num Lock is sent as an extended key in both the down and the up event.
                keybd_event(VK_NUMLOCK, HK_NUMLOCK, KEYEVENTF_EXTENDEDKEY, new UIntPtr());
                keybd_event(VK_NUMLOCK, HK_NUMLOCK, KEYEVENTF_EXTENDEDKEY | KEYEVENTF_KEYUP, new UIntPtr());
                return true;
            }
            else
                return false;
        }
    }
}
