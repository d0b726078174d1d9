/*
 * Shows the plugin's error, information and yes/no message boxes, each captioned with the
 * assembly's title, and cuts a form to rounded corners. MyAssembly reads its details from the
 * assembly that holds this code: title, description and company from its attributes, name and
 * version from its name, and file name and write time from its file on disk.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace My.Common
{
    /// <summary>
    /// Message boxes, the rounded form region and the plugin assembly's details.
    /// </summary>
    static class Tools
    {
        /// <summary>
        /// Details of the plugin assembly, read from its attributes and its file.
        /// </summary>
        public static class MyAssembly
        {
            /// <summary>
            /// GetExecutingAssembly gives the assembly holding this code, so these details are the
            /// plugin's even when a host program loads it.
            /// </summary>
            private static readonly Assembly assembly = Assembly.GetExecutingAssembly();

            private static T Attribute<T>() where T : Attribute
            {
                // Takes the first non-inherited attribute of type T; if the assembly lacks it, the
                // array is empty and [0] throws IndexOutOfRangeException.
                return (T)assembly.GetCustomAttributes(typeof(T), false)[0];
            }

            public static String Title
            {
                get { return Attribute<AssemblyTitleAttribute>().Title; }
            }

            public static String Name
            {
                get { return assembly.GetName().Name; }
            }

            public static String Description
            {
                get { return Attribute<AssemblyDescriptionAttribute>().Description; }
            }

            public static String Author
            {
                get { return Attribute<AssemblyCompanyAttribute>().Company; }
            }

            public static String Version
            {
                get { return assembly.GetName().Version.ToString(); }
            }

            public static String File
            {
                get { return Path.GetFileName(assembly.Location); }
            }

            public static String BuildDate
            {
                // The file's last write time, in local time and formatted by the current culture.
                get { return System.IO.File.GetLastWriteTime(assembly.Location).ToString(); }
            }
        }

        public static void ErrorMessage(String text)
        {
            MessageBox.Show(text, MyAssembly.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void ErrorMessage(String text, String detail)
        {
            ErrorMessage(text + "\n\n" + detail);
        }

        public static void InfoMessage(String text)
        {
            MessageBox.Show(text, MyAssembly.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static Boolean QuestionMessage(String text)
        {
            return MessageBox.Show(text, MyAssembly.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        /// <summary>
        /// Cuts the form to a rectangle whose corners are arcs of the given width and height.
        /// </summary>
        public static void RoundEdges(Form form, int width, int height)
        {
            GraphicsPath path = new GraphicsPath();
            // Arcs run clockwise from the top-left corner, and GraphicsPath joins each arc to the
            // next with a straight line, which gives the edges. width and height size the ellipse,
            // so each corner radius is half of them: for a 300×200 form with 20 and 20, the
            // top-right arc sits in the box from x 280 to 300 and y 0 to 20.
            path.AddArc(0, 0, width, height, 180, 90);
            path.AddArc(form.Width - width, 0, width, height, 270, 90);
            path.AddArc(form.Width - width, form.Height - height, width, height, 0, 90);
            path.AddArc(0, form.Height - height, width, height, 90, 90);
            path.CloseFigure();
            // The region follows the form's size at this call; a later resize keeps the old shape
            // until this runs again.
            form.Region = new Region(path);
        }
    }
}
