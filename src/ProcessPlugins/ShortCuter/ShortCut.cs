/*
 * Models one keyboard shortcut: a key name with Ctrl, Alt and Shift flags, plus a target window
 * ID, a load parameter, a return flag and a sound file. Every property setter stores its value and
 * then raises PropertyChanged with that property's name, so bound views follow edits. IsValid
 * turns the key text into a Keys value through KeysConverter. It rejects the shortcut when the
 * window ID is negative, when the text does not parse, or when the key is one of the shared
 * modifier keys.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using System.Windows.Forms;

namespace ProcessPlugins.ShortCuter
{
    /// <summary>
    /// Shortcut is Alt, Ctrl or Shift plus a Character key.
    /// </summary>
    public class ShortCut : INotifyPropertyChanged
    {
        /// <summary>
        /// Filled once by the static constructor with the generic, left and right forms of Control,
        /// Alt (Menu) and Shift. IsValid uses it so that a modifier cannot serve as the main key.
        /// </summary>
        public static readonly List<Keys> ModifierKeys;
        static ShortCut()
        {
            ModifierKeys = new List<Keys>();

            ModifierKeys.Add(Keys.ControlKey);
            ModifierKeys.Add(Keys.LControlKey);
            ModifierKeys.Add(Keys.RControlKey);

            ModifierKeys.Add(Keys.Menu);
            ModifierKeys.Add(Keys.LMenu);
            ModifierKeys.Add(Keys.RMenu);

            ModifierKeys.Add(Keys.ShiftKey);
            ModifierKeys.Add(Keys.LShiftKey);
            ModifierKeys.Add(Keys.RShiftKey);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private string _caption;
        private string _key;
        private bool _ctrl;
        private bool _alt;
        private bool _shift;
        private int _windowID;
        private string _loadParameter;
        private bool _return;
        private string _soundEffect;

        /// <summary>
        /// The defaults are Ctrl+Shift+A, window 0 and click.wav. Every string starts non-null,
        /// which ToString relies on when it reads Length.
        /// </summary>
        public ShortCut()
        {
            _caption = "ShortCut";
            _key = "A";
            _ctrl = true;
            _alt = false;
            _shift = true;
            _windowID = 0;
            _loadParameter = "";
            _return = false;
            _soundEffect = "click.wav";
        }

        private void NotifyPropertyChanged(String name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// The copy is filled through the property setters. The new object has no subscribers yet,
        /// so the original's listeners receive no events from it.
        /// </summary>
        public ShortCut Clone()
        {
            return new ShortCut()
            {
                Caption = this._caption,
                Key = this._key,
                Ctrl = this._ctrl,
                Alt = this._alt,
                Shift = this._shift,
                WindowID = this._windowID,
                LoadParameter = this._loadParameter,
                Return = this._return,
                SoundEffect = this._soundEffect
            };
        }

        /// <summary>
        /// Returns false at once when WindowID is negative, so the -1 default used by the older
        /// format marks an entry as unusable.
        /// </summary>
        public bool IsValid()
        {
            if (this._windowID >= 0)
            {
                KeysConverter keysConverter = new KeysConverter();
                Keys keys = Keys.None;
                try
                {
                    // Text that KeysConverter cannot parse throws; the empty catch leaves keys at
                    // None, and the shortcut then counts as invalid.
                    keys = (Keys)keysConverter.ConvertFromString(this._key);
                }
                catch { }
                // For example, Key "A" parses to Keys.A and is accepted, while Key "ShiftKey"
                // parses to a listed modifier and is rejected.
                return keys != Keys.None && !ModifierKeys.Contains(keys);
            }
            else
                return false;
        }

        /// <summary>
        /// With the defaults this yields "ShortCut ShortCut: Key=&lt;CTRL&gt;&lt;SHIFT&gt;&lt;A&gt;
        /// --&gt; WindowID=0 SoundEffect=click.wav". LoadParameter and SoundEffect must not be null
        /// here, because their Length is read.
        /// </summary>
        public override string ToString()
        {
            string tempStr = "ShortCut " + _caption + ": Key=";
            if (_ctrl) tempStr += "<CTRL>"; 
            if (_alt) tempStr += "<ALT>";
            if (_shift) tempStr += "<SHIFT>";
            tempStr += "<" + _key + "> --> WindowID=" + _windowID.ToString();
            if (_loadParameter.Length > 0) tempStr += " LoadParameter=[" + _loadParameter + "]"; 
            if (_soundEffect.Length > 0) tempStr += " SoundEffect=" + _soundEffect;
            return tempStr;
        }
        
        public string Caption
        {
            get { return _caption; }
            set { _caption = value; NotifyPropertyChanged("Caption"); }
        }

        public string Key
        {
            get { return _key; }
            set { _key = value; NotifyPropertyChanged("Key"); }
        }

        public bool Ctrl
        {
            get { return _ctrl; }
            set { _ctrl = value; NotifyPropertyChanged("Ctrl"); }
        }

        public bool Alt
        {
            get { return _alt; }
            set { _alt = value; NotifyPropertyChanged("Alt"); }
        }

        public bool Shift
        {
            get { return _shift; }
            set { _shift = value; NotifyPropertyChanged("Shift"); }
        }

        public int WindowID
        {
            get { return _windowID; }
            set { _windowID = value; NotifyPropertyChanged("WindowID"); }
        }

        public string LoadParameter
        {
            get { return _loadParameter; }
            set { _loadParameter = value; NotifyPropertyChanged("LoadParameter"); }
        }

        public bool Return
        {
            get { return _return; }
            set { _return = value; NotifyPropertyChanged("Return"); }
        }

        public string SoundEffect
        {
            get { return _soundEffect; }
            set { _soundEffect = value; NotifyPropertyChanged("SoundEffect"); }
        }
    }
}
