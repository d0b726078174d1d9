// Stand-in for MediaPortal's MediaPortal.GUI.Library (the host's window manager, messages,
// properties and log): only the members the plugin calls. Every call is printed to standard output.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MediaPortal.GUI.Library
{
    public interface IPlugin
    {
        void Start();
        void Stop();
    }

    public interface ISetupForm
    {
        string PluginName();
        string Description();
        string Author();
        void ShowPlugin();
        bool CanEnable();
        int GetWindowId();
        bool DefaultEnabled();
        bool HasSetup();
        bool GetHome(out string strButtonText, out string strButtonImage, out string strButtonImageFocus, out string strPictureImage);
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class PluginIconsAttribute : Attribute
    {
        public PluginIconsAttribute(string activatedResourceName, string deactivatedResourceName)
        {
        }
    }

    public static class Log
    {
        public static void Info(string text)
        {
            Console.WriteLine("Log.Info: " + text);
        }

        public static void Error(string text)
        {
            Console.WriteLine("Log.Error: " + text);
        }
    }

    public static class GUIGraphicsContext
    {
        /// <summary>MediaPortal's main window.</summary>
        public static Form form;

        public static void ResetLastActivity()
        {
            Console.WriteLine("ResetLastActivity");
        }
    }

    public static class GUIPropertyManager
    {
        private static readonly Dictionary<string, string> properties = new Dictionary<string, string>();

        public static string GetProperty(string name)
        {
            string value;
            return properties.TryGetValue(name, out value) ? value : "";
        }

        public static void SetProperty(string name, string value)
        {
            properties[name] = value;
        }
    }

    public class GUIMessage
    {
        public enum MessageType
        {
            GUI_MSG_CLICKED,
            GUI_MSG_GOTO_WINDOW
        }

        public MessageType Message;
        public int SenderControlId;
        public int TargetControlId;
        public int Param1;

        /// <summary>
        /// This stub keeps only the type, sender, control and Param1 and drops targetWindowId,
        /// param2 and obj, which MediaPortal's GUIMessage keeps as properties.
        /// </summary>
        public GUIMessage(MessageType message, int targetWindowId, int senderId, int controlId, int param1, int param2, object obj)
        {
            Message = message;
            SenderControlId = senderId;
            TargetControlId = controlId;
            Param1 = param1;
        }
    }

    /// <summary>
    /// Keeps the active window and the history of the windows before it.
    /// </summary>
    public static class GUIWindowManager
    {
        public delegate void WindowActivationHandler(int windowId);

        public static event WindowActivationHandler OnActivateWindow;

        private static readonly Stack<int> history = new Stack<int>();

        public static int ActiveWindow { get; private set; } = -1;

        public static void ActivateWindow(int windowId, string loadParameter, bool skipHistory)
        {
            Console.WriteLine("ActivateWindow " + windowId + " [" + loadParameter + "]");
            if (ActiveWindow >= 0)
                history.Push(ActiveWindow);
            Show(windowId);
        }

        public static void ShowPreviousWindow()
        {
            Console.WriteLine("ShowPreviousWindow");
            if (history.Count > 0)
                Show(history.Pop());
        }

        public static void SendMessage(GUIMessage message)
        {
            Console.WriteLine("SendMessage " + message.Message + " sender=" + message.SenderControlId + " control=" + message.TargetControlId + " param1=" + message.Param1);
            // Only GUI_MSG_GOTO_WINDOW has an effect in this stub, activating Param1; other
            // messages are only printed, whereas MediaPortal hands them on to its windows.
            if (message.Message == GUIMessage.MessageType.GUI_MSG_GOTO_WINDOW)
                ActivateWindow(message.Param1, "", false);
        }

        private static void Show(int windowId)
        {
            ActiveWindow = windowId;
            Console.WriteLine("Window " + windowId + " active");
            if (OnActivateWindow != null)
                OnActivateWindow(windowId);
        }
    }
}
