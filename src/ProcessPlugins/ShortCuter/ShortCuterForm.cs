/*
 * Runs the setup dialog for the shortcut plugin. On load it reads the active skin name from the
 * media-center settings and builds a Skin from the skin and cache folders. It then loads the
 * ShortCuts list from an XML file named after the assembly and binds that list to an eight-column
 * grid. Double-clicking an entry in the Default Links tree or the Skin Files list fills the
 * current row's Window ID and Load Parameter, and landing on a Window ID cell selects the matching
 * entry. The keyboard hook runs only while the Key column is current. Any list change sets
 * unsavedChanges, which saving clears and closing checks.
 */
#region Usings

using System;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using System.ComponentModel;
using System.Drawing;

using My.Common;
using My.Common.MediaPortalSkin;

using MediaPortal.GUI.Library;
using MediaPortal.Configuration;
using MediaPortal.Profile;

#endregion

namespace ProcessPlugins.ShortCuter
{
    [PluginIcons("ProcessPlugins.ShortCuter.Resources.Images.ShortCuterEnable.png", "ProcessPlugins.ShortCuter.Resources.Images.ShortCuterDisable.png")]
    public partial class ShortCuterForm : Form, ISetupForm
    {
        #region Private Members

        /// <summary>
        /// Loaded skin that supplies the skin files, default links and sounds shown in the tabs and
        /// the sound combo column.
        /// </summary>
        private Skin mySkin;
        /// <summary>
        /// Shortcut collection whose Items list is bound to the grid, so grid edits, moves and
        /// removals change it directly.
        /// </summary>
        private ShortCuts myShortCuts;
        /// <summary>
        /// Stays null until both the skin and the shortcut file load; FormClosing checks for null
        /// before stopping it.
        /// </summary>
        private KeyboardHookWorker myHookWorker;
        /// <summary>
        /// Set by every ListChanged event and cleared only after SaveConfig succeeds.
        /// </summary>
        private bool unsavedChanges;
        /// <summary>
        /// While true, ShowLinkItem skips looking up the current row's link, so code can move the
        /// current cell without the tree or list selection jumping.
        /// </summary>
        private bool forceCell;

        #endregion

        #region Plugin Form Constructor and Private Methods

        /// <summary>
        /// Only builds the controls; loading is left to the Load event, which can still close the
        /// form if the skin or config fails.
        /// </summary>
        public ShortCuterForm()
        {
            InitializeComponent();   
        }

        private void InitializeGUI()
        {
            // Skin Files property of the Skin Files Tab
            skinFilesListBox.DataSource = mySkin.SkinFiles;
            // Binding a DataSource selects the first file, so the selection is cleared and the
            // property labels keep their dashes until the user picks one.
            skinFilesListBox.SelectedIndex = -1;
            toolTip.SetToolTip(skinFilesListBox, "Double Click to Set the Link's Parameter to ShortCut");
            
            // Skin Links Collection as reference to ListBox Items containing the default Skin Links Structure
            mySkin.FillTreeViewSkinLinks(skinLinksTreeView);
            skinLinksTreeView.CollapseAll();
            toolTip.SetToolTip(skinLinksTreeView, "Double Click to Set the Link's Parameter to ShortCut");

            // Format and Populate the DataGridView
            FormatShortCutsGrid();
        }
        
        /// <summary>
        /// AutoGenerateColumns is off, so only these eight columns appear. Their add order fixes
        /// the indexes used elsewhere: 1 is Key, 5 is Window ID and 6 is Load Parameter.
        /// </summary>
        private void FormatShortCutsGrid()
        {
            shortCutsDataGridView.AutoGenerateColumns = false;

            // Columns Definition
            DataGridViewTextBoxColumn dgcCaption = new DataGridViewTextBoxColumn();
            dgcCaption.DataPropertyName = "Caption";
            dgcCaption.HeaderText = "Caption";
            dgcCaption.Width = 120;
            dgcCaption.MaxInputLength = 32;
            dgcCaption.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgcCaption.DefaultCellStyle.Font = new Font("Microsoft Sans Serif", 8, FontStyle.Bold);

            DataGridViewTextBoxColumn dgcKey = new DataGridViewTextBoxColumn();
            dgcKey.DataPropertyName = "Key";
            dgcKey.HeaderText = "Key [KeyCode]";
            dgcKey.Width = 110;
            dgcKey.MaxInputLength = 24;
            dgcKey.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgcKey.DefaultCellStyle.Font = new Font("Microsoft Sans Serif", 8, FontStyle.Bold);
            // Yellow marks the Key cell, which is filled by the keyboard hook rather than by
            // typing.
            dgcKey.DefaultCellStyle.BackColor = Color.Yellow;

            DataGridViewCheckBoxColumn dgcCtrl = new DataGridViewCheckBoxColumn();
            dgcCtrl.DataPropertyName = "Ctrl";
            dgcCtrl.HeaderText = "Ctrl";
            dgcCtrl.Width = 30;
            dgcCtrl.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgcCtrl.DefaultCellStyle.BackColor = Color.LightCyan;

            DataGridViewCheckBoxColumn dgcAlt = new DataGridViewCheckBoxColumn();
            dgcAlt.DataPropertyName = "Alt";
            dgcAlt.HeaderText = "Alt";
            dgcAlt.Width = 30;
            dgcAlt.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgcAlt.DefaultCellStyle.BackColor = Color.LightCyan;

            DataGridViewCheckBoxColumn dgcShift = new DataGridViewCheckBoxColumn();
            dgcShift.DataPropertyName = "Shift";
            dgcShift.HeaderText = "Shift";
            dgcShift.Width = 30;
            dgcShift.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgcShift.DefaultCellStyle.BackColor = Color.LightCyan;            

            DataGridViewTextBoxColumn dgcWindowID = new DataGridViewTextBoxColumn();
            dgcWindowID.DataPropertyName = "WindowID";
            dgcWindowID.HeaderText = "Window ID";
            dgcWindowID.Width = 70;
            dgcWindowID.MaxInputLength = 10;
            dgcWindowID.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            DataGridViewTextBoxColumn dgcLoadParameter = new DataGridViewTextBoxColumn();
            dgcLoadParameter.DataPropertyName = "LoadParameter";
            dgcLoadParameter.HeaderText = "Load Parameter";
            dgcLoadParameter.Width = 200;
            dgcLoadParameter.MaxInputLength = 100;
            dgcLoadParameter.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgcLoadParameter.DefaultCellStyle.Font = new Font("Microsoft Sans Serif", 7, FontStyle.Regular);

            DataGridViewComboBoxColumn dgcSoundEffect = new DataGridViewComboBoxColumn();
            dgcSoundEffect.DataPropertyName = "SoundEffect";
            dgcSoundEffect.HeaderText = "Sound Effect";
            dgcSoundEffect.Width = 130;
            dgcSoundEffect.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgcSoundEffect.FlatStyle = FlatStyle.Flat;            
            // The combo offers only the skin's sounds; a stored value missing from this list
            // raises DataError, which the empty handler below swallows.
            dgcSoundEffect.DataSource = mySkin.SkinSounds;

            // DataGridView Columns Add
            shortCutsDataGridView.Columns.Add(dgcCaption);
            shortCutsDataGridView.Columns.Add(dgcKey);
            shortCutsDataGridView.Columns.Add(dgcCtrl);
            shortCutsDataGridView.Columns.Add(dgcAlt);
            shortCutsDataGridView.Columns.Add(dgcShift);
            shortCutsDataGridView.Columns.Add(dgcWindowID);
            shortCutsDataGridView.Columns.Add(dgcLoadParameter);
            shortCutsDataGridView.Columns.Add(dgcSoundEffect);
 
            // DataGridView Cells Loading
            shortCutsDataGridView.DataSource = myShortCuts.Items;
        }

        /// <summary>
        /// Fills the three property labels from whichever control raised the event, reading a skin
        /// file for the ListBox and a skin link for the TreeView.
        /// </summary>
        private void ShowLinkProperties(Object listControl)
        {
            int index;
            Control ctrl = (Control)listControl;

            // From the Control Type get the Selected Index
            if (ctrl is ListBox)
            {
                ListBox listBox = (ListBox)ctrl;
                index = listBox.SelectedIndex;
            }
            else
            {
                TreeView treeView = (TreeView)ctrl;
                // The tree index comes from the Skin object, not from the node, so it indexes
                // SkinLinks.
                index = mySkin.GetSkinLinkIndex(treeView);
            }

            // First Time Access to the Control
            if (index < 0)
            {
                // A negative index, from no selection yet or a tree node without a link, resets
                // all labels to dashes.
                skinFileLabel.Text = "-";
                windowIdLabel.Text = "-";
                loadParameterLabel.Text = "-";
                return;
            }
            else
            {
                // Show Info about Link
                switch (ctrl.Name)
                {
                    case "skinFilesListBox":
                        skinFileLabel.Text = mySkin.SkinFiles[index].Name;
                        windowIdLabel.Text = mySkin.SkinFiles[index].Id.ToString();
                        loadParameterLabel.Text = "-";
                        break;

                    case "skinLinksTreeView":
                        skinFileLabel.Text = mySkin.SkinLinks[index].XmlFile;
                        windowIdLabel.Text = mySkin.SkinLinks[index].WindowID.ToString();
                        loadParameterLabel.Text = mySkin.SkinLinks[index].LoadParameter;
                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// While the Window ID column is current, shows the arrow picture and selects the tree link
        /// or skin file that matches the row. Tab 0 holds the links tree and tab 1 the file list.
        /// </summary>
        private void ShowLinkItem()
        {
            if (shortCutsDataGridView.CurrentCell != null)
            {
                // If it is on Link ID Cell Then Show the Related Link in a ListBox or TreeView
                if (shortCutsDataGridView.CurrentCell.ColumnIndex == 5)
                {
                    propLeftPictureBox.Visible = true;

                    if (!forceCell)
                    {
                        // Convert.ToInt32 turns a null cell into 0, which then matches only an
                        // entry whose id is 0.
                        int tryID = Convert.ToInt32(shortCutsDataGridView.Rows[shortCutsDataGridView.CurrentRow.Index].Cells[5].Value);

                        if (itemsTabControl.SelectedIndex == 0)
                        {
                            string tryLoadParameter = Convert.ToString(shortCutsDataGridView.Rows[shortCutsDataGridView.CurrentRow.Index].Cells[6].Value);
                            // A link must match both the window id and the load parameter. For id
                            // 25 with an empty parameter, only a link with id 25 and an empty
                            // parameter is selected.
                            int index = mySkin.SkinLinks.FindIndex(x => x.WindowID == tryID && x.LoadParameter == tryLoadParameter);

                            mySkin.SetSkinLinkIndex(skinLinksTreeView, index);
                        }
                        else
                        {
                            // Skin files match on id alone, and the last file with that id wins;
                            // no match gives -1, which clears the list selection.
                            int index = mySkin.SkinFiles.FindLastIndex(x => x.Id == tryID);

                            skinFilesListBox.SelectedIndex = index;
                        }
                    }
                }
                else
                    propLeftPictureBox.Visible = false;
             }                                              
        }

        /// <summary>
        /// Moves the current shortcut one place up or down in the bound list. It relies on the move
        /// buttons being enabled only when a neighbour exists in that direction.
        /// </summary>
        private void MoveItemList(bool dirUp)
        {    
            if (shortCutsDataGridView.CurrentCell != null)
            {
                // Force DataGridView to Focus on Caption Cell
                forceCell = true;
                // Moving to the Caption cell first ends any edit and leaves the Key and Window ID
                // columns, which stops the hook and hides the arrow before the rows are
                // rearranged.
                shortCutsDataGridView.CurrentCell = shortCutsDataGridView[0, shortCutsDataGridView.CurrentRow.Index];

                // A ShortCut Type Copy to Move
                int currIndex = shortCutsDataGridView.CurrentRow.Index;
                // The same ShortCut object is removed and reinserted, so its values move with it.
                // Each step raises ListChanged, so the change counts as unsaved.
                ShortCut shortCut = myShortCuts.Items[currIndex];

                // Delete the Selected ShortCut Item    
                myShortCuts.Items.RemoveAt(currIndex);

                // Calculate the New ShortCut Item Postion
                if (dirUp == true)
                    currIndex--;
                else
                    currIndex++;

                // Insert the Selected ShortCut to New Position
                myShortCuts.Items.Insert(currIndex, shortCut);

                // Reset Focus to Moved Item
                shortCutsDataGridView.CurrentCell = shortCutsDataGridView[0, currIndex];
                // Example: moving row 2 up removes it, inserts it at index 1 and puts the
                // selection on row 1.
                shortCutsDataGridView.Rows[currIndex].Selected = true;
                shortCutsDataGridView.Focus();
                forceCell = false;
            }
        }

        /// <summary>
        /// With three rows, row 0 enables only Down, row 2 only Up, and row 1 both. With no current
        /// cell both stay disabled.
        /// </summary>
        private void MoveItemsListButtonsEnable()
        {            
            if (shortCutsDataGridView.CurrentCell != null)
            {
                rowUpButton.Enabled = (shortCutsDataGridView.CurrentRow.Index > 0);
                rowDownButton.Enabled = (shortCutsDataGridView.CurrentRow.Index < myShortCuts.Items.Count - 1);          
            }
            else
            {
                rowUpButton.Enabled = false;
                rowDownButton.Enabled = false;
            }
        }

        private void ShowInfo()
        {
            // Builds the about message from the assembly's title, version and description
            // attributes; indexing [0] requires those attributes to exist.
            Assembly asm = Assembly.GetExecutingAssembly();

            string AssemblyDescription = ((AssemblyDescriptionAttribute)asm.GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false)[0]).Description;
            string AssemblyTitle = ((AssemblyTitleAttribute)asm.GetCustomAttributes(typeof(AssemblyTitleAttribute), false)[0]).Title;

            Tools.InfoMessage(AssemblyTitle + "   V" + asm.GetName().Version.ToString() + "\n\n>>> " + AssemblyDescription + " <<<\n\n\n\n...a big thank to Jorvik & Talmore for this plugin!");
        } 

        #endregion
      
        #region Plugin Form's Events

        private void ShortCuterForm_Load(object sender, EventArgs e)
        {
            // Reads the skin name from the media-center settings, falling back to DefaultWide. The
            // skin and cache folder paths are passed with a trailing backslash.
            using (Settings xmlReader = new MPSettings())
            {
                mySkin = new Skin(xmlReader.GetValueAsString("skin", "name", "DefaultWide"),Config.GetFolder(Config.Dir.Skin) + @"\", (Config.GetFolder(Config.Dir.Cache) + @"\"));
            }

            if (mySkin.Initialized)
            {
                // Create ShortCuts Plugin Config File Path            
                string configFile = Config.GetFile(Config.Dir.Config, Assembly.GetExecutingAssembly().GetName().Name + ".xml");

                // ShortCuts Plugin Config Init                
                myShortCuts = new ShortCuts(configFile, true);

                if (myShortCuts.Initialized)
                {
                    // Subscribing before the grid is bound means every later add, remove, move or
                    // cell edit marks the data as unsaved.
                    myShortCuts.Items.ListChanged += new ListChangedEventHandler(myShortCutsItems_ListChanged);

                    // The worker is only created here; CurrentCellChanged starts and stops it as
                    // the Key column is entered and left.
                    myHookWorker = new KeyboardHookWorker(new KeyboardHookWorker.HookKeyDownDelegate(hook_KeyDown));

                    // Form and Controls Init
                    InitializeGUI();
                }
            }

            // The || stops at a failed skin, so myShortCuts is read only after it has been
            // assigned.
            if (!mySkin.Initialized || !myShortCuts.Initialized)
            {
                Close();
                Dispose();
            }
        }

        /// <summary>
        /// Focusing the grid raises its Enter event, which syncs the arrow, the link selection and
        /// the move buttons for the first cell.
        /// </summary>
        private void ShortCuterForm_Shown(object sender, EventArgs e)
        {
            // Force DataGridView to set Fouce on It
            shortCutsDataGridView.Focus();
        }        

        /// <summary>
        /// Declining the prompt cancels the close and leaves the hook as it is; any other close
        /// stops the hook.
        /// </summary>
        private void ShortCuterForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (unsavedChanges && !Tools.QuestionMessage("Unsaved changes will be lost...\nDo you want to proceed?"))
            {
                e.Cancel = true;
            }
            else if (myHookWorker != null)
            {
                myHookWorker.Stop();                
            }
        }

        private void shortCutsDataGridView_Enter(object sender, EventArgs e)
        {
            ShowLinkItem();
            MoveItemsListButtonsEnable();
        }

        /// <summary>
        /// The grid reuses one editing TextBox across cells, so both handlers are detached first to
        /// stop them stacking or carrying over to another column.
        /// </summary>
        private void shortCutsDataGridView_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            e.Control.KeyPress -= new KeyPressEventHandler(keyTextBox_KeyPress);
            e.Control.KeyPress -= new KeyPressEventHandler(idTextBox_KeyPress);

            if (e.Control is TextBox)
            {
                if (((DataGridView)sender).CurrentCell.ColumnIndex == 1)
                {
                    e.Control.KeyPress += new KeyPressEventHandler(keyTextBox_KeyPress);
                }
                if (((DataGridView)sender).CurrentCell.ColumnIndex == 5)
                {
                    e.Control.KeyPress += new KeyPressEventHandler(idTextBox_KeyPress);
                }          
            }
        }

        /// <summary>
        /// Swallows every typed character, so the Key cell is filled only through hook_KeyDown.
        /// </summary>
        private void keyTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Only digits and Backspace reach the Window ID cell; everything else is marked handled
        /// and dropped.
        /// </summary>
        private void idTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar))
            {
                switch ((Keys)e.KeyChar)
                {
                    case Keys.Back:
                        break;

                    default:
                        e.Handled = true;
                        break;
                }
            }
        }
        

        private void shortCutsDataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            ShowLinkItem();
        }

        private void shortCutsDataGridView_CurrentCellChanged(object sender, EventArgs e)
        {
            ShowLinkItem();
            MoveItemsListButtonsEnable();

            // The hook captures keys only while the Key column is current, so keystrokes in other
            // cells and controls are not recorded.
            if (shortCutsDataGridView.CurrentCell != null && shortCutsDataGridView.CurrentCell.ColumnIndex == 1)
                myHookWorker.Start();
            else
                myHookWorker.Stop();            
        }

        /// <summary>
        /// Having a handler attached keeps the grid from showing its default error dialog for bad
        /// cell values.
        /// </summary>
        private void shortCutsDataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        private void myShortCutsItems_ListChanged(object sender, EventArgs e)
        {
            unsavedChanges = true;

            // Remove is enabled only while at least one shortcut exists.
            rowRemoveButton.Enabled = (myShortCuts.Items.Count > 0);
            MoveItemsListButtonsEnable();            
        }

        #endregion

        #region Buttons

        private void rowAddButton_Click(object sender, EventArgs e)
        {
            // New ShortCut Item Creation
            ShortCut shortCut = new ShortCut();

            // Add to ShortCut Item to Collection
            myShortCuts.Items.Add(shortCut);

            // RowCount - 1 is the new item's row because the grid is bound to Items and
            // AllowUserToAddRows is off, so no placeholder row follows it.
            shortCutsDataGridView.CurrentCell = shortCutsDataGridView[0, shortCutsDataGridView.RowCount - 1];
            shortCutsDataGridView.Rows[shortCutsDataGridView.RowCount - 1].Selected = true;
        }

        private void rowRemoveButton_Click(object sender, EventArgs e)
        {
            if (myShortCuts.Items.Count > 0)
            {
                // Removes the item under the current row; the bound grid drops that row itself.
                myShortCuts.Items.RemoveAt(shortCutsDataGridView.CurrentRow.Index);

                // So that the Selection does not return Null So that Key Cell can be Selected
                if (shortCutsDataGridView.RowCount > 0)
                    shortCutsDataGridView.CurrentCell = shortCutsDataGridView[0, 0];
            }
        }

        private void rowUpButton_Click(object sender, EventArgs e)
        {
            MoveItemList(true);
        }

        private void rowDownButton_Click(object sender, EventArgs e)
        {
            MoveItemList(false);
        }

        #endregion

        #region Row TabControl Events

        /// <summary>
        /// Focusing the tab's list raises its Enter event, which selects the current row's link or
        /// file and refreshes the property labels.
        /// </summary>
        private void itemsTabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (itemsTabControl.SelectedIndex == 0)
                skinLinksTreeView.Focus();
            else
                skinFilesListBox.Focus();
        }

        /// <summary>
        /// Click repeats the focus so that clicking the already selected tab also moves focus into
        /// its list.
        /// </summary>
        private void itemsTabControl_Click(object sender, EventArgs e)
        {
            if (itemsTabControl.SelectedIndex == 0)
                skinLinksTreeView.Focus();
            else
                skinFilesListBox.Focus();
        }

        #endregion

        #region Skin Files TabPage Events

        private void skinFilesListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowLinkProperties(sender);
        }

        private void skinFilesListBox_Enter(object sender, EventArgs e)
        {
            ShowLinkItem();
            ShowLinkProperties(sender);
        }

        /// <summary>
        /// Copies the chosen file's id into Window ID and clears Load Parameter, since a plain skin
        /// file carries no parameter.
        /// </summary>
        private void skinFilesListBox_DoubleClick(object sender, EventArgs e)
        {
            if (shortCutsDataGridView.CurrentRow != null && shortCutsDataGridView.RowCount > 0 && skinFilesListBox.SelectedIndex >= 0)
            {
                int index = shortCutsDataGridView.CurrentRow.Index;
                shortCutsDataGridView.Rows[index].Cells[5].Value = mySkin.SkinFiles[skinFilesListBox.SelectedIndex].Id;
                shortCutsDataGridView.Rows[index].Cells[6].Value = "";
                // forceCell stops ShowLinkItem from re-searching and changing the selection the
                // user just double-clicked while the cell moves to Window ID.
                forceCell = true;
                shortCutsDataGridView.CurrentCell = shortCutsDataGridView[5, index];
                forceCell = false;
            }
        }

        #endregion

        #region Skin Links TabPage Events

        private void skinLinksTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            ShowLinkProperties(sender);
        }

        private void skinLinksTreeView_Enter(object sender, EventArgs e)
        {
            ShowLinkItem();
            ShowLinkProperties(sender);
        }

        /// <summary>
        /// Copies both the window id and the load parameter of the chosen default link into the
        /// current row.
        /// </summary>
        private void skinLinksTreeView_DoubleClick(object sender, EventArgs e)
        {
            int index = mySkin.GetSkinLinkIndex(skinLinksTreeView);

            if (shortCutsDataGridView.CurrentRow != null && shortCutsDataGridView.RowCount > 0 && index >= 0)
            {
                int i = shortCutsDataGridView.CurrentRow.Index;
                shortCutsDataGridView.Rows[i].Cells[5].Value = mySkin.SkinLinks[index].WindowID;
                shortCutsDataGridView.Rows[i].Cells[6].Value = mySkin.SkinLinks[index].LoadParameter;
                forceCell = true;
                shortCutsDataGridView.CurrentCell = shortCutsDataGridView[5, i];
                forceCell = false;
            }                                
        }

        #endregion

        #region Get Keyboard Events for Keycode Cells

        /// <summary>
        /// Called by the hook worker for each key press. Modifier keys are ignored because Ctrl,
        /// Alt and Shift have their own check-box columns.
        /// </summary>
        private bool hook_KeyDown(Keys keyCode)
        {
            if (ShortCut.ModifierKeys.Contains(keyCode))
            {
                return true;
            }

            if (this.InvokeRequired)
            {
                // Calls from another thread are re-posted to the UI thread, where the same method
                // runs again and passes this check.
                this.BeginInvoke(new KeyboardHookWorker.HookKeyDownDelegate(hook_KeyDown), keyCode);
                return true;
            }

            // Stores the key's enum name, so F5 is stored as "F5". The column check skips presses
            // that arrive after the Key column is left.
            if (shortCutsDataGridView.CurrentCell != null && shortCutsDataGridView.CurrentCell.ColumnIndex == 1)
                shortCutsDataGridView.Rows[shortCutsDataGridView.CurrentRow.Index].Cells[1].Value = keyCode.ToString();

            return true;
        }

        #endregion

        #region Save and Reset Buttons

        private void saveButton_Click(object sender, EventArgs e)
        {            
            if (myShortCuts.SaveConfig())
                unsavedChanges = false;
        }

        /// <summary>
        /// Closes only after a successful save. Clearing unsavedChanges first keeps FormClosing
        /// from asking.
        /// </summary>
        private void updateButton_Click(object sender, EventArgs e)
        {
            if (myShortCuts.SaveConfig())
            {
                unsavedChanges = false;
    
                this.Close();
                this.Dispose();
            }            
        }

        private void resetButton_Click(object sender, EventArgs e)
        {
            if (Tools.QuestionMessage("Configuration data will be overwritten...\nDo you want to proceed?"))
            {
                // Reloads the list from the config file, replacing what is in the grid.
                myShortCuts.LoadConfig(true);
            }
        }

        #endregion

        #region Info Button

        private void infoPictureBox_Click(object sender, EventArgs e)
        {
            ShowInfo();
        }

        #endregion

        #region ISetupForm Implement

        /// <summary>
        /// The name shown by the host comes from the assembly title attribute.
        /// </summary>
        public string PluginName()
        {
            Assembly asm = Assembly.GetExecutingAssembly();
            return ((AssemblyTitleAttribute)asm.GetCustomAttributes(typeof(AssemblyTitleAttribute), false)[0]).Title;
        }

        public string Description()
        {
            Assembly asm = Assembly.GetExecutingAssembly();
            return ((AssemblyDescriptionAttribute)asm.GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false)[0]).Description;
        }

        /// <summary>
        /// The author comes from the assembly company attribute.
        /// </summary>
        public string Author()
        {
            Assembly asm = Assembly.GetExecutingAssembly();
            return ((AssemblyCompanyAttribute)asm.GetCustomAttributes(typeof(AssemblyCompanyAttribute), false)[0]).Company;
        }

        /// <summary>
        /// Opens a new, separate instance of the dialog modally; this instance's state is not used.
        /// </summary>
        public void ShowPlugin()
        {
            using (ShortCuterForm shortCuterForm = new ShortCuterForm())
                shortCuterForm.ShowDialog();
        }

        public bool CanEnable()
        {
            return true;
        }

        /// <summary>
        /// Returns -1 rather than a window id, and GetHome returns false, so the plugin adds no
        /// screen or home button of its own.
        /// </summary>
        public int GetWindowId()
        {
            return -1;
        }

        public bool DefaultEnabled()
        {
            return false;
        }

        public bool HasSetup()
        {
            return true;
        }

        public bool GetHome(out string strButtonText, out string strButtonImage, out string strButtonImageFocus, out string strPictureImage)
        {
            strButtonText = String.Empty;
            strButtonImage = String.Empty;
            strButtonImageFocus = String.Empty;
            strPictureImage = String.Empty;

            return false;
        }

        #endregion
    }
}
