/*
 * A MediaPortal plugin that maps key combinations to screens. Start loads the shortcuts from a
 * config file named after the assembly and forces the lock keys. If the shortcuts loaded, it then
 * listens for raw key presses and window activations. lastWindowID and lastLoadParameter record
 * the last jump, so a later press can tell whether the user is still on that screen. Activating a
 * different window clears lastWindowID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MediaPortal.Configuration;
using MediaPortal.GUI.Library;
using MediaPortal.Util;
using My.Common;


namespace ProcessPlugins.ShortCuter
{
    public class ShortCuter : IPlugin
    {
        /// <summary>
        /// Shortcuts that target this id are sent as a click message with this control id rather
        /// than as a window change.
        /// </summary>
        private const int TrailersPluginControlID = 11899;
        private const int InvalidWindowID = -1;

        private static readonly String LogPrefix;

        private ShortCuts myShortCuts;

        private int lastWindowID = InvalidWindowID;
        private String lastLoadParameter;

        static ShortCuter()
        {
            LogPrefix = My.Common.Tools.MyAssembly.Title + " - ";
        }

        public void Start()
        {
            MpLog(false, "Plugin started");

            String shortCutsName = MediaPortal.Configuration.Config.GetFile(Config.Dir.Config, My.Common.Tools.MyAssembly.Name + ".xml");
            myShortCuts = new ShortCuts(shortCutsName, false);

            if (LockKeys.ChangeCapsLock(myShortCuts.GeneralForcingCapsLock))
                MpLog(false, "CapsLock " + (myShortCuts.GeneralForcingCapsLock == LockKeys.LockKeyActions.Off ? "deactivated" : "activated"));
            if (LockKeys.ChangeNumLock(myShortCuts.GeneralForcingNumLock))
                MpLog(false, "NumLock " + (myShortCuts.GeneralForcingNumLock == LockKeys.LockKeyActions.Off ? "deactivated" : "activated"));

            if (myShortCuts.Initialized)
            {
                try
                {
                    // The raw input hook is bound to the handle of the main MediaPortal window.
                    RawInputHook rawInputHook = new RawInputHook(GUIGraphicsContext.form.Handle);
                    rawInputHook.KeyDown += rawInput_KeyDown;
                }
                catch
                {
                    MpLog(true, "Error creating raw input hook");
                }

                try
                {
                    GUIWindowManager.OnActivateWindow += new GUIWindowManager.WindowActivationHandler(GUIWindowManager_OnActivateWindow);
                }
                catch
                {
                    MpLog(true, "Error subscription ActivateWindow event");
                }
            }
            else
                MpLog(true, "Error loading configuration");
        }

        public void Stop()
        {
            MpLog(false, "Plugin stopped");
        }

        private void GoToScreen(ShortCut sc)
        {
            try
            {
                MpLog(false, "Go to screen accepted, " + sc.ToString());

                GUIGraphicsContext.ResetLastActivity();
                if (sc.SoundEffect.Length > 0)
                    Utils.PlaySound(sc.SoundEffect, false, true);

                if (sc.LoadParameter.Length > 0)
                {
                    Boolean GUIPropsReplaced = false;
                    String loadParameter = sc.LoadParameter;
                    while (true)
                    {
                        // Replaces each "(#name)" with the trimmed value of GUI property "#name"
                        // until none is left. For example, "t:(#title)" with #title " X " becomes
                        // "t:X". An "(#" with no closing ")" ends the loop.
                        int firstPosition = loadParameter.IndexOf("(#");
                        // When no "(#" is found, lastPosition is 0, so the test below fails and
                        // the loop ends.
                        int lastPosition = firstPosition >= 0 ? loadParameter.IndexOf(")", firstPosition) : 0;
                        if (firstPosition >= 0 && lastPosition > firstPosition)
                        {
                            String propName = loadParameter.Remove(lastPosition).Remove(0, firstPosition + 1);
                            if (propName.Length > 0)
                            {
                                loadParameter = loadParameter.Remove(firstPosition) +
                                                GUIPropertyManager.GetProperty(propName).Trim() +
                                                loadParameter.Remove(0, lastPosition + 1);
                                GUIPropsReplaced = true;
                            }
                            else
                                break;
                        }
                        else
                            break;
                    }
                    if (GUIPropsReplaced)
                        MpLog(false, "GUIProperties replaced, LoadParameter=[" + loadParameter + "]");

                    GUIWindowManager.ActivateWindow(sc.WindowID, loadParameter, true);
                }
                else
                {
                    GUIMessage msg;
                    if (sc.WindowID == TrailersPluginControlID)
                        msg = new GUIMessage(GUIMessage.MessageType.GUI_MSG_CLICKED,
                                             0, TrailersPluginControlID, TrailersPluginControlID, 0, 0, null);
                    else
                        msg = new GUIMessage(GUIMessage.MessageType.GUI_MSG_GOTO_WINDOW,
                                             0, 0, 0, sc.WindowID, 0, null);

                    GUIWindowManager.SendMessage(msg);
                }

                lastWindowID = sc.WindowID;
                // The raw LoadParameter is stored, not the substituted one, because
                // AlreadyAtDestination compares against sc.LoadParameter.
                lastLoadParameter = sc.LoadParameter;
            }
            catch (Exception e)
            {
                MpLog(true, "Error going to screen", e);
            }
        }

        private void GoToPrevious(Boolean soundEffect)
        {
            try
            {
                MpLog(false, "Go to previous window");

                GUIGraphicsContext.ResetLastActivity();
                if (soundEffect)
                    Utils.PlaySound("back.wav", false, true);

                GUIWindowManager.ShowPreviousWindow();
            }
            catch (Exception e)
            {
                MpLog(true, "Error going to previous window", e);
            }
        }

        /// <summary>
        /// Returns true when the active window is the target and either this plugin made that jump
        /// with the same load parameter, or the last jump was to another window and the shortcut
        /// has no parameter. For example, if the plugin jumped to window 25 with "a", a shortcut
        /// for 25 with "b" returns false, so it reloads the window with "b".
        /// </summary>
        private Boolean AlreadyAtDestination(ShortCut sc)
        {
            if (GUIWindowManager.ActiveWindow == sc.WindowID)
            {
                if (lastWindowID == sc.WindowID)
                {
                    if (lastLoadParameter == sc.LoadParameter)
                    {
                        MpLog(false, "Actual window (ID & LoadParameter) corresponds to destination, " + sc.ToString());
                        return true;
                    }
                    else
                        return false;
                }
                else if (sc.LoadParameter.Length == 0)
                {
                    MpLog(false, "Actual window (ID) corresponds to destination, " + sc.ToString());
                    return true;
                }
                else
                    return false;
            }
            else
                return false;
        }

        public static void MpLog(Boolean errorLog, String description)
        {
            MpLog(errorLog, description, null);
        }

        public static void MpLog(Boolean errorLog, String description, Exception e)
        {
            // Error lines also get the exception message and stack trace. Info lines ignore e.
            description = LogPrefix + description;

            if (errorLog)
            {
                if (e != null)
                    description += " [" + e.Message + " (" + e.StackTrace + ")]";

                Log.Error(description);
            }
            else
                Log.Info(description);
        }

        private void rawInput_KeyDown(Object sender, KeyEventArgs e)
        {
            // A modifier key pressed on its own does nothing.
            if (!ShortCut.ModifierKeys.Contains(e.KeyCode))
            {
                // The stored key is matched against the Keys enum name, and Ctrl, Alt and Shift
                // must all match exactly.
                List<ShortCut> tmpScs = myShortCuts.Items.ToList().FindAll(x => (x.Key == e.KeyCode.ToString()) & (x.Ctrl == e.Control) & (x.Alt == e.Alt) & (x.Shift == e.Shift));
                if ((tmpScs != null) && (tmpScs.Count > 0))
                {
                    if (tmpScs.Count == 1)
                    {
                        // A Return shortcut acts as a toggle: pressing it again on its own screen
                        // goes back.
                        if (tmpScs[0].Return && AlreadyAtDestination(tmpScs[0]))
                        {
                            GoToPrevious(tmpScs[0].SoundEffect.Length > 0);
                            return;
                        }
                        else
                        {
                            GoToScreen(tmpScs[0]);
                            return;
                        }
                    }
                    else
                    {
                        int idx = 0;
                        // With several matches, the next shortcut after the first one already at
                        // its destination is chosen, and index 0 if none is. For example, with
                        // three matches while on the second's screen it goes to the third; on the
                        // third's screen it wraps to the first.
                        for (int i = 0; i < tmpScs.Count; i++)
                            if (AlreadyAtDestination(tmpScs[i]))
                            {
                                idx = (i + 1) % tmpScs.Count;
                                break;
                            }
                        GoToScreen(tmpScs[idx]);
                        return;
                    }
                }
                // Only non-modifier keys with no matching shortcut are logged.
                MpLog(false, "Key not mapped: Key=" + (e.Control ? "<CTRL>" : "") + (e.Alt ? "<ALT>" : "") + (e.Shift ? "<SHIFT>" : "") + "<" + e.KeyCode.ToString() + ">");
            }
        }

        private void GUIWindowManager_OnActivateWindow(int windowID)
        {
            // Any other window's activation forgets the last jump. Returning there by other means
            // then counts as the destination only for shortcuts without a load parameter.
            if (windowID != lastWindowID)
                lastWindowID = InvalidWindowID;
        }
    }
}
