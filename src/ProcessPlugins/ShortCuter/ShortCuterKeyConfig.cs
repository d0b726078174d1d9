/*
 * A small dialog that captures the key for one shortcut. While it is open, a global keyboard hook
 * shows the name of each non-modifier key pressed and swallows every key. Clicking the OK picture
 * writes the shown name into the shortcut and closes the dialog. The hook is installed on Load and
 * removed on FormClosing, so keys reach other programs again once the dialog closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ProcessPlugins.ShortCuter
{
    public class ShortCuterKeyConfig : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox keyGroupBox;
        private System.Windows.Forms.Label keyLabel;
        private System.Windows.Forms.PictureBox okPictureBox;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.keyGroupBox = new System.Windows.Forms.GroupBox();
            this.keyLabel = new System.Windows.Forms.Label();
            this.okPictureBox = new System.Windows.Forms.PictureBox();
            this.keyGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.okPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // keyGroupBox
            // 
            this.keyGroupBox.Controls.Add(this.keyLabel);
            this.keyGroupBox.Location = new System.Drawing.Point(1, 1);
            this.keyGroupBox.Name = "keyGroupBox";
            this.keyGroupBox.Size = new System.Drawing.Size(175, 55);
            this.keyGroupBox.TabIndex = 0;
            this.keyGroupBox.TabStop = false;
            this.keyGroupBox.Text = " Key [KeyCode]";
            // 
            // keyLabel
            // 
            this.keyLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.keyLabel.Location = new System.Drawing.Point(6, 24);
            this.keyLabel.Name = "keyLabel";
            this.keyLabel.Size = new System.Drawing.Size(163, 23);
            this.keyLabel.TabIndex = 0;
            this.keyLabel.Text = "?";
            this.keyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // okPictureBox
            // 
            this.okPictureBox.Image = global::ProcessPlugins.ShortCuter.Properties.Resources.Ok;
            this.okPictureBox.Location = new System.Drawing.Point(193, 15);
            this.okPictureBox.Name = "okPictureBox";
            this.okPictureBox.Size = new System.Drawing.Size(32, 32);
            this.okPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.okPictureBox.TabIndex = 1;
            this.okPictureBox.TabStop = false;
            this.okPictureBox.Click += new System.EventHandler(this.okPictureBox_Click);
            // 
            // ShortCuterKeyConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(239, 57);
            this.Controls.Add(this.okPictureBox);
            this.Controls.Add(this.keyGroupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ShortCuterKeyConfig";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "ShortCut\'s Key";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ShortCuterKeyConfig_FormClosing);
            this.Load += new System.EventHandler(this.ShortCuterKeyConfig_Load);
            this.keyGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.okPictureBox)).EndInit();
            this.ResumeLayout(false);

        }


        private ShortCut mySc;
        private KeyboardHook keyboardHook;

        public ShortCuterKeyConfig(ShortCut currentShortCut, Point startLocation)
        {
            InitializeComponent();

            Location = startLocation;

            mySc = currentShortCut;
            this.Text = "'" + mySc.Caption + "' ShortCut";
            // The label starts with the current key, so clicking OK without pressing anything
            // keeps that key.
            keyLabel.Text = mySc.Key;

            keyboardHook = new KeyboardHook();
            keyboardHook.KeyDown += new KeyEventHandler(keyboardHook_KeyDown);
        }

        private void ShortCuterKeyConfig_Load(object sender, EventArgs e)
        {
            keyboardHook.hook();
        }

        #region Form events
        private void ShortCuterKeyConfig_FormClosing(object sender, FormClosingEventArgs e)
        {
            keyboardHook.unhook();
        }

        private void okPictureBox_Click(object sender, EventArgs e)
        {
            // The key is stored as the Keys enum name, the same text ShortCuter compares against
            // e.KeyCode.ToString().
            mySc.Key = keyLabel.Text;
            Close();
        }
        #endregion Form events

        #region Keyboard hook events
        private void keyboardHook_KeyDown(object sender, KeyEventArgs e)
        {
            if (!ShortCut.ModifierKeys.Contains(e.KeyCode))
                keyLabel.Text = e.KeyCode.ToString();

            // Handled is set for every key, modifiers included, so no key press reaches another
            // window while the dialog is capturing.
            e.Handled = true;
        }
        #endregion Keyboard hook events

    }
}
