/*
 * Wraps a Windows low-level keyboard hook. hook() installs hookProc for every thread on the
 * desktop. hookProc turns key messages into KeyDown or KeyUp events and swallows the key when a
 * handler sets Handled. HookedKeys limits which keys raise events. unhook() removes the hook and
 * is also called from the finalizer. hook() unhooks first, so each instance holds at most one
 * hook.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Collections.Generic;

namespace ProcessPlugins.ShortCuter
{
    class KeyboardHook
    {
        private const int WH_KEYBOARD_LL = 13;

        private const int WM_KEYDOWN = 0x0100; // a key was pressed
        private const int WM_KEYUP = 0x0101; // a key was released
        private const int WM_SYSKEYDOWN = 0x0104; // ALT key was pressed
        private const int WM_SYSKEYUP = 0x0105; // ALT key was released

        private bool _hooked = false;

        private IntPtr hHook = IntPtr.Zero;
        private IntPtr hInstance = IntPtr.Zero;
        /// <summary>
        /// Keeping the delegate in a field stops the garbage collector from freeing it while
        /// Windows still holds the callback.
        /// </summary>
        private HookProc hookProcDelegate;

        public List<Keys> HookedKeys = new List<Keys>();

        public delegate int HookProc(int code, int wParam, ref HookStruct lParam);

        /// <summary>
        /// Matches the layout of the key data Windows passes to a low-level hook. Only vkCode is
        /// read.
        /// </summary>
        public struct HookStruct
        {
            public int vkCode;
            public int scanCode;
            public int flags;
            public int time;
            public int dwExtraInfo;
        }

        [DllImport("user32.dll")]
        static extern IntPtr SetWindowsHookEx(int idHook, HookProc callback, IntPtr hInstance, uint threadId);

        [DllImport("user32.dll")]
        static extern bool UnhookWindowsHookEx(IntPtr hHook);

        [DllImport("user32.dll")]
        static extern int CallNextHookEx(IntPtr hHook, int nCode, int wParam, ref HookStruct lParam);

        [DllImport("kernel32.dll")]
        static extern IntPtr LoadLibrary(String lpFileName);

        public event KeyEventHandler KeyDown;
        public event KeyEventHandler KeyUp;

        public KeyboardHook()
        {
            // The User32 module handle is passed to SetWindowsHookEx as the hook's module.
            hInstance = LoadLibrary("User32");
        }

        ~KeyboardHook()
        {
            unhook();
        }

        private int hookProc(int code, int wParam, ref HookStruct lParam)
        {
            // A negative code means the message must be passed straight on without processing.
            if (code >= 0)
            {
                Keys key = (Keys)lParam.vkCode;
                // A null or empty HookedKeys means every key raises events.
                if ((HookedKeys == null) || (HookedKeys.Count == 0) || (HookedKeys.Contains(key)))
                {
                    KeyEventArgs kea = new KeyEventArgs(key);
                    if (((wParam == WM_KEYDOWN) || (wParam == WM_SYSKEYDOWN)) && (KeyDown != null))
                    {
                        KeyDown(this, kea);
                    }
                    else if (((wParam == WM_KEYUP) || (wParam == WM_SYSKEYUP)) && (KeyUp != null))
                    {
                        KeyUp(this, kea);
                    }
                    // Returning nonzero stops the key from reaching later hooks and the focused
                    // window.
                    if (kea.Handled)
                        return 1;
                }
            }
            return CallNextHookEx(hHook, code, wParam, ref lParam);
        }

        public void hook()
        {
            unhook();
            hookProcDelegate = hookProc;
            hHook = SetWindowsHookEx(WH_KEYBOARD_LL, hookProcDelegate, hInstance, 0);
            _hooked = true;
        }

        public void unhook()
        {
            // The _hooked flag makes repeated unhook calls, such as from hook() and the finalizer,
            // do nothing.
            if (_hooked)
            {
                UnhookWindowsHookEx(hHook);
                _hooked = false;
            }
        }

        public bool Hooked
        {
            get
            {
                return _hooked;
            }
        }
    }
}
