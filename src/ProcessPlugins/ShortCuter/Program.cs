/*
 * Runs the shortcut configuration window as a standalone Windows Forms application with visual
 * styles.
 */
using System;

namespace ProcessPlugins.ShortCuter
{
    static class Program
    {
        [STAThread]
        private static void Main()
        {
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
            System.Windows.Forms.Application.Run(new ShortCuterConfig());
        }
    }
}
