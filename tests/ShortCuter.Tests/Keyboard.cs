using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ProcessPlugins.ShortCuter;

namespace ShortCuter.Tests
{
    /// <summary>
    /// Presses keys through user32's keybd_event, records what a low-level hook installed before
    /// the code under test still gets, and drives the windows' own event handlers.
    /// </summary>
    static class Keyboard
    {
        [DllImport("user32.dll")]
        private static extern void keybd_event(byte bVk, byte bScan, uint dwFlags, UIntPtr dwExtraInfo);

        /// <summary>Presses the keys in order, e.g. ControlKey then F1, and releases them in reverse.</summary>
        public static void Press(params Keys[] keys)
        {
            foreach (Keys key in keys)
                keybd_event((byte)key, 0, 0, UIntPtr.Zero);
            for (int i = keys.Length - 1; i >= 0; i--)
                keybd_event((byte)keys[i], 0, 2, UIntPtr.Zero);
        }

        /// <summary>What the action prints, which includes every call the MediaPortal stand-in gets.</summary>
        public static string Output(Action action)
        {
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(console);
            }
            return output.ToString();
        }

        /// <summary>Runs the test with a hook that records "+key" and "-key" it is handed.</summary>
        public static void WithSpy(Action<List<string>> test)
        {
            List<string> seen = new List<string>();
            KeyboardHook spy = new KeyboardHook();
            spy.KeyDown += (s, e) => seen.Add("+" + e.KeyCode);
            spy.KeyUp += (s, e) => seen.Add("-" + e.KeyCode);
            spy.hook();
            try
            {
                test(seen);
            }
            finally
            {
                spy.unhook();
            }
        }

        /// <summary>Opens a modal window and acts on the open form of type T while it is shown.</summary>
        public static void WhileOpen<T>(Action open, Action<T> act) where T : Form
        {
            Exception failure = null;
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                    if (form is T && form.Visible)
                    {
                        timer.Stop();
                        try { act((T)form); }
                        catch (Exception e) { failure = e; if (form.Visible) form.Close(); }
                        return;
                    }
            };
            timer.Start();
            open();
            timer.Dispose();
            if (failure != null) throw new Exception("Failed while open", failure);
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        /// <summary>Raises a control's event as Windows Forms does, through its On... method.</summary>
        public static void Raise(Control control, string onEvent, EventArgs args)
        {
            control.GetType().GetMethod(onEvent, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { args });
        }
    }
}
