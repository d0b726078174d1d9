/*
 * Registers the keyboard as raw input for one window and puts HookWndProc in place of that
 * window's procedure. HookWndProc reads each WM_INPUT and passes every message on to the previous
 * procedure. ReadInput copies the input into a buffer, and OnKey keeps a Ctrl, Alt and Shift state
 * from key downs and key ups and raises KeyDown only for key downs, with the key combined with the
 * modifiers then held.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ProcessPlugins.ShortCuter
{
    /// <summary>
    /// Receives the keyboard's raw input for a window, even while it is not in the foreground, and
    /// raises KeyDown for each key pressed, with the Ctrl, Alt and Shift state of the same input.
    /// </summary>
    class RawInputHook
    {
        private const int RIDEV_INPUTSINK = 0x100;
        private const int RID_INPUT = 0x10000003;
        private const int RIM_TYPEKEYBOARD = 1;
        private const int GWL_WNDPROC = -4;

        private const int WM_INPUT = 0x00FF;
        private const int WM_KEYDOWN = 0x0100;
        private const int WM_KEYUP = 0x0101;
        private const int WM_SYSKEYDOWN = 0x0104;
        private const int WM_SYSKEYUP = 0x0105;

        private delegate IntPtr WndProc(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        [StructLayout(LayoutKind.Sequential)]
        private struct RawInputDevice
        {
            public ushort UsagePage;
            public ushort Usage;
            public int Flags;
            public IntPtr Target;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct RawInputHeader
        {
            /// <summary>
            /// The IntPtr fields make the header 16 bytes in a 32-bit process and 24 in a 64-bit
            /// one; Marshal.SizeOf passes the matching size to GetRawInputData.
            /// </summary>
            public int Type;
            public int Size;
            public IntPtr Device;
            public IntPtr WParam;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct RawKeyboard
        {
            /// <summary>
            /// Mirrors RAWKEYBOARD field by field in 16 bytes, so the order and sizes here must not
            /// change.
            /// </summary>
            public ushort MakeCode;
            public ushort Flags;
            public ushort Reserved;
            public ushort VKey;
            public int Message;
            public int ExtraInformation;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct RawInput
        {
            /// <summary>
            /// Only the keyboard arm of the input's union is laid out, so this struct's size (32 or
            /// 40 bytes) is the least ReadInput accepts.
            /// </summary>
            public RawInputHeader Header;
            public RawKeyboard Keyboard;
        }

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool RegisterRawInputDevices(RawInputDevice[] devices, int count, int size);

        [DllImport("user32.dll")]
        private static extern int GetRawInputData(IntPtr rawInput, int command, IntPtr data, ref int size, int headerSize);

        [DllImport("user32.dll")]
        private static extern int SetWindowLong(IntPtr hWnd, int index, IntPtr newLong);

        [DllImport("user32.dll")]
        private static extern IntPtr SetWindowLongPtr(IntPtr hWnd, int index, IntPtr newLong);

        [DllImport("user32.dll")]
        private static extern IntPtr CallWindowProc(IntPtr previous, IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Keeps every hook, and so its window procedure, alive while the window calls it.
        /// </summary>
        private static readonly List<RawInputHook> hooks = new List<RawInputHook>();

        /// <summary>
        /// The window calls the function pointer made from this delegate, and this field keeps the
        /// delegate from being collected while that pointer is in use.
        /// </summary>
        private readonly WndProc wndProc;
        private readonly IntPtr previousWndProc;
        /// <summary>
        /// Held modifiers as Keys flags, updated only from the key messages this instance reads.
        /// </summary>
        private Keys modifiers = Keys.None;

        public event KeyEventHandler KeyDown;

        /// <summary>
        /// Registration comes first, so if it throws, the window procedure is left as it was and
        /// the instance is not added to hooks.
        /// </summary>
        public RawInputHook(IntPtr windowHandle)
        {
            // Usage page 1, usage 6: the keyboard.
            RawInputDevice[] devices = { new RawInputDevice { UsagePage = 1, Usage = 6, Flags = RIDEV_INPUTSINK, Target = windowHandle } };
            if (!RegisterRawInputDevices(devices, 1, Marshal.SizeOf(typeof(RawInputDevice))))
                throw new ApplicationException("RegisterRawInputDevices failed, error " + Marshal.GetLastWin32Error());

            wndProc = HookWndProc;
            IntPtr newWndProc = Marshal.GetFunctionPointerForDelegate(wndProc);
            // A 32-bit process has only SetWindowLong.
            if (IntPtr.Size == 4)
                previousWndProc = new IntPtr(SetWindowLong(windowHandle, GWL_WNDPROC, newWndProc));
            else
                previousWndProc = SetWindowLongPtr(windowHandle, GWL_WNDPROC, newWndProc);
            hooks.Add(this);
        }

        private IntPtr HookWndProc(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam)
        {
            // Every message, WM_INPUT included, goes on to the previous procedure, so the window
            // keeps its own handling and the default processing of raw input still runs.
            if (msg == WM_INPUT)
                ReadInput(lParam);
            return CallWindowProc(previousWndProc, hWnd, msg, wParam, lParam);
        }

        private void ReadInput(IntPtr rawInputHandle)
        {
            int headerSize = Marshal.SizeOf(typeof(RawInputHeader));
            int size = 0;
            // The first call, with no buffer, only writes the needed size into size.
            GetRawInputData(rawInputHandle, RID_INPUT, IntPtr.Zero, ref size, headerSize);
            // Anything smaller than a keyboard RawInput is skipped, which also keeps
            // PtrToStructure within the buffer.
            if (size < Marshal.SizeOf(typeof(RawInput)))
                return;

            IntPtr buffer = Marshal.AllocHGlobal(size);
            try
            {
                // The call returns the number of bytes copied; any other result, such as -1 on
                // failure, returns without raising an event.
                if (GetRawInputData(rawInputHandle, RID_INPUT, buffer, ref size, headerSize) != size)
                    return;
                RawInput input = (RawInput)Marshal.PtrToStructure(buffer, typeof(RawInput));
                if (input.Header.Type == RIM_TYPEKEYBOARD)
                    OnKey((Keys)input.Keyboard.VKey, input.Keyboard.Message);
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        }

        /// <summary>
        /// Example: Ctrl down adds Control and raises ControlKey|Control, F1 down raises
        /// F1|Control, and Ctrl up clears Control and raises nothing.
        /// </summary>
        private void OnKey(Keys key, int message)
        {
            Boolean down = (message == WM_KEYDOWN) || (message == WM_SYSKEYDOWN);
            if (!down && (message != WM_KEYUP) && (message != WM_SYSKEYUP))
                return;

            Keys modifier = Keys.None;
            switch (key)
            {
                case Keys.ControlKey: case Keys.LControlKey: case Keys.RControlKey: modifier = Keys.Control; break;
                case Keys.Menu: case Keys.LMenu: case Keys.RMenu: modifier = Keys.Alt; break;
                case Keys.ShiftKey: case Keys.LShiftKey: case Keys.RShiftKey: modifier = Keys.Shift; break;
            }
            // For a key that is not a modifier, modifier stays None and neither line changes the
            // state.
            if (down)
                modifiers |= modifier;
            else
                modifiers &= ~modifier;

            if (down && (KeyDown != null))
                KeyDown(this, new KeyEventArgs(key | modifiers));
        }
    }
}
