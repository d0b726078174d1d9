// Stand-in for MediaPortal's host program. "MediaPortal.exe PLUGIN.exe" shows the main window,
// starts each IPlugin of the plugin assembly, then reads standard input a line at a time: a key
// combination such as "Ctrl+Shift+F1" is pressed through user32's keybd_event on the window's
// thread, "#name=value" sets a GUI property. At the end of input the plugins are stopped.
// "MediaPortal.exe PLUGIN.exe --setup CLASS" calls ShowPlugin() of that ISetupForm class, as
// MediaPortal's configuration program does, and presses the key lines of standard input there.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using MediaPortal.GUI.Library;

namespace MediaPortal
{
    static class Host
    {
        private const uint KEYEVENTF_KEYUP = 0x2;

        [DllImport("user32.dll")]
        private static extern void keybd_event(byte bVk, byte bScan, uint dwFlags, UIntPtr dwExtraInfo);

        private static readonly List<IPlugin> plugins = new List<IPlugin>();

        [STAThread]
        private static void Main(string[] args)
        {
            Assembly plugin = Assembly.LoadFrom(args[0]);
            Thread reader = new Thread(ReadInput) { IsBackground = true };
            if (args.Length > 2 && args[1] == "--setup")
            {
                reader.Start();
                ((ISetupForm)Activator.CreateInstance(plugin.GetType(args[2], true))).ShowPlugin();
                return;
            }

            Form form = new Form { Text = "MediaPortal" };
            GUIGraphicsContext.form = form;
            form.Shown += delegate
            {
                GUIWindowManager.ActivateWindow(35, "", false);
                foreach (Type type in plugin.GetTypes())
                    if (typeof(IPlugin).IsAssignableFrom(type) && !type.IsAbstract)
                    {
                        IPlugin p = (IPlugin)Activator.CreateInstance(type);
                        plugins.Add(p);
                        p.Start();
                    }
                reader.Start();
            };
            Application.Run(form);
        }

        private static void ReadInput()
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string input = line.Trim();
                if (input.Length > 0)
                    OnWindowThread(delegate { Handle(input); });
            }
            if (GUIGraphicsContext.form != null)
                OnWindowThread(delegate
                {
                    foreach (IPlugin p in plugins)
                        p.Stop();
                    GUIGraphicsContext.form.Close();
                });
        }

        /// <summary>Runs the action on the thread of the open windows, once one is open.</summary>
        private static void OnWindowThread(MethodInvoker action)
        {
            Form form;
            while ((form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.IsHandleCreated)) == null)
                Thread.Sleep(100);
            form.Invoke(action);
        }

        private static void Handle(string input)
        {
            if (input.StartsWith("#"))
            {
                int equals = input.IndexOf('=');
                GUIPropertyManager.SetProperty(input.Substring(0, equals), input.Substring(equals + 1));
                Console.WriteLine("Property " + input);
                return;
            }

            Console.WriteLine("Press " + input);
            Keys keyData = (Keys)new KeysConverter().ConvertFromString(input);
            List<Keys> keys = new List<Keys>();
            if ((keyData & Keys.Control) != 0) keys.Add(Keys.ControlKey);
            if ((keyData & Keys.Alt) != 0) keys.Add(Keys.Menu);
            if ((keyData & Keys.Shift) != 0) keys.Add(Keys.ShiftKey);
            if ((keyData & Keys.KeyCode) != Keys.None) keys.Add(keyData & Keys.KeyCode);
            foreach (Keys key in keys)
                keybd_event((byte)key, 0, 0, UIntPtr.Zero);
            keys.Reverse();
            foreach (Keys key in keys)
                keybd_event((byte)key, 0, KEYEVENTF_KEYUP, UIntPtr.Zero);
        }
    }
}
