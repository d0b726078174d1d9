/*
 * Runs the plugin inside a separate host process and checks that the expected lines appear in its
 * standard output in order. RunHost starts mono with MediaPortal.exe and ShortCuter.exe from the
 * test output folder, writes key names to the host's input, and returns everything it printed.
 * AssertInOrder looks for each expected line after the end of the previous match. The last test
 * starts the plugin in-process instead and captures its output through Keyboard.Output.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using MediaPortal.GUI.Library;
using Xunit;

namespace ShortCuter.Tests
{
    /// <summary>
    /// The plugin as the MediaPortal stand-in's host program starts it and hands it keys.
    /// </summary>
    public class PluginTests
    {
        private static string RunHost(string input)
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            // Both executables must sit in the test's base directory, which is also the working
            // directory, and mono must be on the PATH.
            ProcessStartInfo start = new ProcessStartInfo("mono", "MediaPortal.exe ShortCuter.exe")
            {
                WorkingDirectory = folder,
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            };
            using (Process host = Process.Start(start))
            {
                host.StandardInput.Write(input);
                // Closing input tells the host that no more keys are coming. Reading all output
                // before WaitForExit keeps the child from blocking on a full output pipe.
                host.StandardInput.Close();
                string output = host.StandardOutput.ReadToEnd();
                // Fails the test if the host has not exited within 30 seconds after its output
                // ends.
                Assert.True(host.WaitForExit(30000));
                return output;
            }
        }

        private static void AssertInOrder(string output, params string[] lines)
        {
            int at = 0;
            foreach (string line in lines)
            {
                // Ordinal search starting at the end of the previous match. For output "A\nB\n"
                // with lines "A", "B": A is found at 0, at becomes 1, and B is found at 2. Listing
                // "B" before "A" fails. Text between matches is ignored.
                int found = output.IndexOf(line, at, StringComparison.Ordinal);
                Assert.True(found >= 0, "'" + line + "' missing after " + at + " in:\n" + output);
                at = found + line.Length;
            }
        }

        [Fact]
        public void StartReadsTheConfigForcesCapsLockAndStopLogs()
        {
            using (MediaPortalFolder mp = new MediaPortalFolder())
            {
                // Forces caps lock on and defines one item, F2 with no modifiers, leading to
                // window 501.
                mp.WriteShortCuts("<ForcingCapsLock>On</ForcingCapsLock>", "<Key>F2</Key><Ctrl>0</Ctrl><Shift>0</Shift><WindowID>501</WindowID>");

                AssertInOrder(RunHost("F2\n"), "Window 35 active", "ShortCuter - Plugin started", "ShortCuter - CapsLock activated",
                    "Press F2", "Window 501 active", "ShortCuter - Plugin stopped");
            }
        }

        [Fact]
        public void KeyGoesToTheDefaultShortcutsScreen()
        {
            using (MediaPortalFolder mp = new MediaPortalFolder())
            {
                // No ShortCuter.xml is written, so the plugin reports the fallback. The built-in
                // defaults map Ctrl+Shift+T to the TV shortcut: it plays click.wav and sends a
                // go-to-window message for window 1.
                AssertInOrder(RunHost("Ctrl+Shift+T\n"), "Settings file not found or wrong: default config will be loaded..",
                    "Press Ctrl+Shift+T", "Go to screen accepted, ShortCut TV", "PlaySound click.wav",
                    "SendMessage GUI_MSG_GOTO_WINDOW sender=0 control=0 param1=1", "Window 1 active");
            }
        }

        [Fact]
        public void StartLogsWhenTheRawInputHookCannotBeMade()
        {
            using (MediaPortalFolder mp = new MediaPortalFolder())
            {
                mp.WriteShortCuts("", "<Key>F2</Key><WindowID>1</WindowID>");
                // GUIGraphicsContext.form is static and is not restored afterwards. With it
                // cleared, Start is expected to log the hook error.
                GUIGraphicsContext.form = null;

                Assert.Contains("Log.Error: ShortCuter - Error creating raw input hook", Keyboard.Output(() => new ProcessPlugins.ShortCuter.ShortCuter().Start()));
            }
        }
    }
}
