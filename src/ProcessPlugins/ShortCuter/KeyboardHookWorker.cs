using System;
using System.Windows.Forms;

namespace ProcessPlugins.ShortCuter
{
    /// <summary>
    /// Runs a KeyboardHook between Start and Stop and hands each key pressed to a delegate, whose
    /// answer marks the key handled.
    /// </summary>
    class KeyboardHookWorker
    {
        public delegate bool HookKeyDownDelegate(Keys keyCode);

        private readonly HookKeyDownDelegate hookKeyDown;
        private readonly KeyboardHook keyboardHook = new KeyboardHook();

        public KeyboardHookWorker(HookKeyDownDelegate hookKeyDown)
        {
            this.hookKeyDown = hookKeyDown;
            keyboardHook.KeyDown += new KeyEventHandler(keyboardHook_KeyDown);
        }

        public void Start()
        {
            if (!keyboardHook.Hooked)
                keyboardHook.hook();
        }

        public void Stop()
        {
            keyboardHook.unhook();
        }

        private void keyboardHook_KeyDown(object sender, KeyEventArgs e)
        {
            e.Handled = hookKeyDown(e.KeyCode);
        }
    }
}
