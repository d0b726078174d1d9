/*
 * Hosts the configuration dialog of a MediaPortal process plugin, where the user edits a list of
 * keyboard shortcuts shown in a DataGridView and saves them through ShortCuts. On Load it reads
 * the skin name from MPSettings and builds a Skin from the skin and cache folders. Only if that
 * succeeds does it load the ShortCuts config and call InitializeGUI, which binds the grid, the
 * skin-file list, the link tree and the two lock combos. Selecting a grid row drives ShowLinkItem
 * to highlight the matching link or file, and double-clicking a link or file writes its window ID
 * and load parameter into the current row's columns 5 and 6. The shared forceCell flag mutes
 * ShowLinkItem while code moves the current cell itself, and unsavedChanges, set by the items'
 * ListChanged event, triggers a confirmation when the form closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MediaPortal.GUI.Library;
using MediaPortal.Profile;
using MediaPortal.Configuration;
using My.Common.MediaPortalSkin;
using My.Common;

namespace ProcessPlugins.ShortCuter
{
  [PluginIcons("ProcessPlugins.ShortCuter.Resources.Images.ShortCuterEnable.png", "ProcessPlugins.ShortCuter.Resources.Images.ShortCuterDisable.png")]
  public partial class ShortCuterConfig : Form, ISetupForm
  {
    #region Constructor

    /// <summary>
    /// Costruttore
    /// </summary>
    public ShortCuterConfig()
    {
      //
      // Inizializza i controlli
      //
      InitializeComponent();
    }
    #endregion
    #region Variables

    //
    // Variabili private
    //
    private Skin mySkin;
    /// <summary>
    /// Loaded shortcut list; its Items collection is the grid's DataSource, so grid row indices
    /// line up with Items indices, which MoveItemList, rowRemoveButton_Click and
    /// rowCopyButton_Click rely on when they edit Items by the current row's index.
    /// </summary>
    private ShortCuts myShortCuts;

    /// <summary>
    /// Set by every ListChanged event on the items, and cleared at the end of InitializeGUI and
    /// after a successful Save; while it is true, FormClosing asks before letting the form close.
    /// </summary>
    private bool unsavedChanges;
    /// <summary>
    /// While true, ShowLinkItem returns at once; it is raised around code that moves CurrentCell
    /// itself (row moves, filling a row from a link) so that CurrentCellChanged does not reselect
    /// the link lists in the middle of the update.
    /// </summary>
    private bool forceCell;

    #endregion
    #region GUI management

    /// <summary>
    /// Initialize GUI
    /// </summary>
    private void InitializeGUI()
    {
      //
      // Select controls
      //
      skinFilesListBox.DataSource = mySkin.SkinFiles;
      // Binding a DataSource selects the first item, so the selection is cleared to start with no
      // file chosen and the property labels left at '-'.
      skinFilesListBox.SelectedIndex = -1;

      // 
      //  skinLinksTree
      //
      mySkin.FillTreeViewSkinLinks(skinLinksTreeView);
      // The tree is filled by Skin and starts fully collapsed; ShowLinkItem later selects nodes
      // through SetSkinLinkIndex.
      skinLinksTreeView.CollapseAll();

      //
      // shorCuts data grid view
      //
      FormatShortCutsGrid();

      //
      // forcing locks
      //
      capsLockComboBox.DataSource = Enum.GetNames(typeof(LockKeys.LockKeyActions));
      // The combo items are the enum member names, so the stored LockKeyActions value is turned
      // into its name to select it; Save parses the selected name back with Enum.Parse.
      capsLockComboBox.SelectedItem = Enum.GetName(typeof(LockKeys.LockKeyActions), myShortCuts.GeneralForcingCapsLock);

      // Num-Lock uses the same name list and the same name-based selection as Caps-Lock.
      numLockComboBox.DataSource = Enum.GetNames(typeof(LockKeys.LockKeyActions));
      numLockComboBox.SelectedItem = Enum.GetName(typeof(LockKeys.LockKeyActions), myShortCuts.GeneralForcingNumLock);

      //
      // Tool Tip
      //
      toolTip.SetToolTip(skinFilesListBox,"Double click to set the link's parameter to shortcut" );
      toolTip.SetToolTip(skinLinksTreeView,"Double click to set the link's parameter to shortcut" );

      toolTip.SetToolTip(rowAddButton, "Add shortcut to list");
      toolTip.SetToolTip(rowRemoveButton, "Remove selected shortcut from list");
      toolTip.SetToolTip(rowCopyButton, "Copy selected shortcut to list");
      toolTip.SetToolTip(rowUpButton, "Move up selected shortcut in list");
      toolTip.SetToolTip(rowDownButton, "Move down selected shortcut in list");

      toolTip.SetToolTip(resetButton, "Reset actual settings and load the default configuration");
      toolTip.SetToolTip(saveButton, "Save actual settings");
      toolTip.SetToolTip(updateButton, "Save actual setting and close the application");

      toolTip.SetToolTip(capsLockComboBox, "Set forcing for Caps-Lock when Mediaportal starts (OFF is recommended)");
      toolTip.SetToolTip(numLockComboBox, "Set forcing for Num-Lock when Mediaportal starts");
      toolTip.SetToolTip(infoPictureBox, "Version information");

      //
      // Changing description
      //
      unsavedChanges = false;
    }

    /// <summary>
    /// Builds the grid's nine columns by hand and binds the grid to myShortCuts.Items; with
    /// AutoGenerateColumns off, only these columns appear. The add order fixes the column indices
    /// used elsewhere: 1 is Key (opened by double-click), 5 is WindowID (digits-only editing,
    /// filled from links) and 6 is LoadParameter.
    /// </summary>
    private void FormatShortCutsGrid()
    {
      shortCutsDataGridView.AutoGenerateColumns = false;

      //
      // Caption
      //
      DataGridViewTextBoxColumn captionDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
      captionDataGridViewTextBoxColumn.DataPropertyName = "Caption";
      captionDataGridViewTextBoxColumn.HeaderText = "Caption";
      captionDataGridViewTextBoxColumn.Width = 155;
      // MaxInputLength caps what the user can type into the cell editor; it does not trim values
      // that are already loaded.
      captionDataGridViewTextBoxColumn.MaxInputLength = 32;
      captionDataGridViewTextBoxColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
      captionDataGridViewTextBoxColumn.DefaultCellStyle.Font = new Font("Microsoft Sans Serif", 8, FontStyle.Bold);
      captionDataGridViewTextBoxColumn.ToolTipText = "Shortcut's title";

      //
      // Keycode
      //
      DataGridViewTextBoxColumn keyDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
      keyDataGridViewTextBoxColumn.DataPropertyName = "Key";
      keyDataGridViewTextBoxColumn.HeaderText = "Key [KeyCode]";
      keyDataGridViewTextBoxColumn.Width = 120;
      keyDataGridViewTextBoxColumn.MaxInputLength = 24;
      keyDataGridViewTextBoxColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
      keyDataGridViewTextBoxColumn.DefaultCellStyle.Font = new Font("Microsoft Sans Serif", 8, FontStyle.Bold);
      keyDataGridViewTextBoxColumn.DefaultCellStyle.BackColor = Color.Yellow;
      // Key is read-only in the grid; it is changed only through the ShortCuterKeyConfig dialog
      // opened by double-clicking a cell in column 1.
      keyDataGridViewTextBoxColumn.ReadOnly = true;
      keyDataGridViewTextBoxColumn.ToolTipText = "Key assigned to the shortcut (double click on the cell)";

      //
      // Ctrl
      //
      DataGridViewCheckBoxColumn ctrlDataGridViewTextBoxColumn = new DataGridViewCheckBoxColumn();
      ctrlDataGridViewTextBoxColumn.DataPropertyName = "Ctrl";
      ctrlDataGridViewTextBoxColumn.HeaderText = "Ctrl";
      ctrlDataGridViewTextBoxColumn.Width = 30;
      ctrlDataGridViewTextBoxColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
      ctrlDataGridViewTextBoxColumn.DefaultCellStyle.BackColor = Color.LightCyan;
      ctrlDataGridViewTextBoxColumn.ToolTipText = "Use CTRL modifier + Key assigned";

      //
      // Alt
      //
      DataGridViewCheckBoxColumn altDataGridViewTextBoxColumn = new DataGridViewCheckBoxColumn();
      altDataGridViewTextBoxColumn.DataPropertyName = "Alt";
      altDataGridViewTextBoxColumn.HeaderText = "Alt";
      altDataGridViewTextBoxColumn.Width = 30;
      altDataGridViewTextBoxColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
      altDataGridViewTextBoxColumn.DefaultCellStyle.BackColor = Color.LightCyan;
      altDataGridViewTextBoxColumn.ToolTipText = "Use ALT modifier + Key assigned";

      //
      // Shift
      //
      DataGridViewCheckBoxColumn shiftDataGridViewTextBoxColumn = new DataGridViewCheckBoxColumn();
      shiftDataGridViewTextBoxColumn.DataPropertyName = "Shift";
      shiftDataGridViewTextBoxColumn.HeaderText = "Shift";
      shiftDataGridViewTextBoxColumn.Width = 30;
      shiftDataGridViewTextBoxColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
      shiftDataGridViewTextBoxColumn.DefaultCellStyle.BackColor = Color.LightCyan;
      shiftDataGridViewTextBoxColumn.ToolTipText = "Use SHIFT modifier + Key assigned";

      //
      // WindowID
      //
      DataGridViewTextBoxColumn windowIdDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
      windowIdDataGridViewTextBoxColumn.DataPropertyName = "WindowID";
      windowIdDataGridViewTextBoxColumn.HeaderText = "Window ID";
      windowIdDataGridViewTextBoxColumn.Width = 70;
      // Ten characters are enough for any positive int, since the largest one, 2147483647, has ten
      // digits.
      windowIdDataGridViewTextBoxColumn.MaxInputLength = 10;
      windowIdDataGridViewTextBoxColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
      windowIdDataGridViewTextBoxColumn.ToolTipText = "MediaPorta window ID for the shortcut's destination";

      //
      // LoadParameter
      //
      DataGridViewTextBoxColumn loadParameterTextBoxColumn = new DataGridViewTextBoxColumn();
      loadParameterTextBoxColumn.DataPropertyName = "LoadParameter";
      loadParameterTextBoxColumn.HeaderText = "Load Parameter";
      loadParameterTextBoxColumn.Width = 358;
      loadParameterTextBoxColumn.MaxInputLength = 300;
      loadParameterTextBoxColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
      loadParameterTextBoxColumn.ToolTipText = "Any parameter for load window (see destination plugin's documentation)";

      //
      // Return
      //
      DataGridViewCheckBoxColumn returnDataGridViewTextBoxColumn = new DataGridViewCheckBoxColumn();
      returnDataGridViewTextBoxColumn.DataPropertyName = "Return";
      returnDataGridViewTextBoxColumn.HeaderText = "Return";
      returnDataGridViewTextBoxColumn.Width = 50;
      returnDataGridViewTextBoxColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
      returnDataGridViewTextBoxColumn.ToolTipText = "If you're already on the window ID, another activation of the shortcut will display the previous window";

      //
      // SoundEffect (ComboBox Column)
      //
      DataGridViewComboBoxColumn soundEffectdataGridViewComboBoxColumn = new DataGridViewComboBoxColumn();
      soundEffectdataGridViewComboBoxColumn.DataPropertyName = "SoundEffect";
      soundEffectdataGridViewComboBoxColumn.HeaderText = "Sound Effect";
      soundEffectdataGridViewComboBoxColumn.Width = 140;
      soundEffectdataGridViewComboBoxColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
      soundEffectdataGridViewComboBoxColumn.FlatStyle = FlatStyle.Flat;
      // The sound choices come from the skin's sound list; a bound SoundEffect value that is not
      // in this list raises the grid's DataError event, which the handler below ignores.
      soundEffectdataGridViewComboBoxColumn.DataSource = mySkin.SkinSounds;
      soundEffectdataGridViewComboBoxColumn.ToolTipText = "Sound effect played on the shortcut";

      shortCutsDataGridView.Columns.Add(captionDataGridViewTextBoxColumn);
      shortCutsDataGridView.Columns.Add(keyDataGridViewTextBoxColumn);
      shortCutsDataGridView.Columns.Add(ctrlDataGridViewTextBoxColumn);
      shortCutsDataGridView.Columns.Add(altDataGridViewTextBoxColumn);
      shortCutsDataGridView.Columns.Add(shiftDataGridViewTextBoxColumn);
      shortCutsDataGridView.Columns.Add(windowIdDataGridViewTextBoxColumn);
      shortCutsDataGridView.Columns.Add(loadParameterTextBoxColumn);
      shortCutsDataGridView.Columns.Add(returnDataGridViewTextBoxColumn);
      shortCutsDataGridView.Columns.Add(soundEffectdataGridViewComboBoxColumn);
      // DataSource is set after the columns exist, so each column binds to the ShortCut property
      // named by its DataPropertyName instead of having columns generated.
      shortCutsDataGridView.DataSource = myShortCuts.Items;
    }

    /// <summary>
    /// Show link propierties infos
    /// </summary>
    /// <param name="listControl"></param>
    private void ShowLinkProperties(object listControl)
    {
      // Callers pass only the skin-files ListBox or the links TreeView; any control that is not a
      // ListBox takes the TreeView branch below.
      Control control = (Control)listControl;
      int index;
      ListBox lb;
      TreeView tw;

      // Get index
      if(control is ListBox)
      {
        lb = (ListBox)control;
        index = lb.SelectedIndex;
      }
      else
      {
        tw = (TreeView)control;
        // For the tree, the index into mySkin.SkinLinks comes from Skin.GetSkinLinkIndex; a
        // negative result is handled below as no selection.
        index = mySkin.GetSkinLinkIndex(tw);
      }

      // Disable selection
      if(index < 0)
      {
        // With no selection, all three property fields are reset to '-'.
        skinFileLabel.Text = "-";
        windowIdLabel.Text = "-";
        loadParameterTextBox.Text = "-";
        return;
      }

      // Show infos
      switch(control.Name)
      {
        // Dispatch is by the control's Name string set in InitializeComponent, so renaming either
        // control would fall through to the default case and leave the labels unchanged.
        case "skinFilesListBox":
          skinFileLabel.Text = mySkin.SkinFiles[index].Name;
          windowIdLabel.Text = mySkin.SkinFiles[index].Id.ToString();
          // A skin file entry carries no load parameter, so that field shows '-'.
          loadParameterTextBox.Text = "-"; 
          break;
        case "skinLinksTreeView":
          skinFileLabel.Text = mySkin.SkinLinks[index].XmlFile;
          windowIdLabel.Text = mySkin.SkinLinks[index].WindowID.ToString();
          loadParameterTextBox.Text = mySkin.SkinLinks[index].LoadParameter;
          break;
        default:
          break;
      }
    }

    /// <summary>
    /// Show link item in links tree view depending on the values of the shortcuts ids
    /// </summary>
    private void ShowLinkItem()
    {
      // Highlights the link or file that matches the current grid row. Nothing to match without a
      // current cell, e.g. on an empty grid.
      if(shortCutsDataGridView.CurrentCell == null)
        return;

      // To prevent duplicate executions
      if(forceCell == true)
        return;

      // Select current item on the right list box
      int windowID = Convert.ToInt32(shortCutsDataGridView.Rows[shortCutsDataGridView.CurrentRow.Index].Cells[5].Value);

      // On tab 0 (Default Links) a link matches only if both its window ID and its load parameter
      // equal the row's columns 5 and 6, and the first match wins; with no match, FindIndex gives
      // -1, which is passed on to SetSkinLinkIndex. A null WindowID cell converts to 0 through
      // Convert.ToInt32.
      if(itemsTabControl.SelectedIndex == 0)
      {
        string loadParameter = Convert.ToString(shortCutsDataGridView.Rows[shortCutsDataGridView.CurrentRow.Index].Cells[6].Value);
        int lastIndex = mySkin.SkinLinks.FindIndex(x => x.WindowID == windowID && x.LoadParameter == loadParameter);

        mySkin.SetSkinLinkIndex(skinLinksTreeView, lastIndex);
      }
      else
      {
        // On the Skin Files tab only the window ID is compared and the last matching file is
        // chosen, e.g. file IDs [1, 5, 5] and window 5 select index 2; with no match, -1 clears
        // the list selection.
        int lastIndex = mySkin.SkinFiles.FindLastIndex(x => x.Id == windowID);

        skinFilesListBox.SelectedIndex = lastIndex;
      }
    }

    /// <summary>
    /// Move selected item in shortcuts list
    /// </summary>
    /// <param name="dirUp">UP (true) or DOWN (false)</param>
    private void MoveItemList(bool dirUp)
    {
      // Moves the current row by removing its ShortCut from Items and inserting it again one place
      // up or down. The up and down buttons are the callers, and MoveItemsListButtonsEnable
      // disables them at the first and last row, which keeps index - 1 and index + 1 inside the
      // list.
      if(shortCutsDataGridView.CurrentCell == null)
        return;

      // To prevent duplicate executions
      forceCell = true;

      //
      // Select ITEM
      //
      int index = shortCutsDataGridView.CurrentRow.Index;
      // Setting CurrentCell ends any edit in progress on the row before its item is taken out of
      // the bound list.
      shortCutsDataGridView.CurrentCell = shortCutsDataGridView[0, index];

      //
      // MOVE ITEM
      //
      ShortCut sc = myShortCuts.Items[index];

      // RemoveAt and Insert each raise ListChanged, which marks the configuration as changed and
      // refreshes the button states.
      myShortCuts.Items.RemoveAt(index);

      if(dirUp)
        --index;
      else
        ++index;

      // Example: moving up from index 3 removes item 3, lowers the index to 2 and inserts there,
      // so the former item 2 shifts down to index 3.
      myShortCuts.Items.Insert(index, sc);
      shortCutsDataGridView.CurrentCell = shortCutsDataGridView[0, index];

      // The moved row is selected and focus goes back to the grid so the user can press the move
      // button again on the same item.
      shortCutsDataGridView.Rows[index].Selected = true;
      shortCutsDataGridView.Focus();

      // Cleared only after the current cell has settled on the moved row, so ShowLinkItem runs
      // again on the next user-driven cell change.
      forceCell = false;
    }

    /// <summary>
    /// Enable/Disable Up/Down buttons for item list
    /// </summary>
    private void MoveItemsListButtonsEnable()
    {
      if(shortCutsDataGridView.CurrentCell != null)
      {
        // Up is enabled below row 0 and Down above the last item; e.g. with 4 items, row 0
        // disables Up and row 3 disables Down, since 3 < 3 is false.
        rowUpButton.Enabled = (shortCutsDataGridView.CurrentRow.Index > 0);
        rowDownButton.Enabled = (shortCutsDataGridView.CurrentRow.Index < myShortCuts.Items.Count - 1);
      }
      else
      {
        // Without a current cell there is no row to move, so both buttons are disabled.
        rowUpButton.Enabled = false;
        rowDownButton.Enabled = false;
      }
    }

    #endregion
    #region Private methods

    /// <summary>
    /// Save configuration
    /// </summary>
    private bool Save()
    {
      // Forcing 
      myShortCuts.GeneralForcingCapsLock = (LockKeys.LockKeyActions)Enum.Parse(typeof(LockKeys.LockKeyActions), capsLockComboBox.SelectedItem.ToString());
      // Both combo selections are parsed back from enum names before SaveConfig writes the file;
      // the returned flag is SaveConfig's result, which the save buttons use to decide whether to
      // clear unsavedChanges.
      myShortCuts.GeneralForcingNumLock = (LockKeys.LockKeyActions)Enum.Parse(typeof(LockKeys.LockKeyActions), numLockComboBox.SelectedItem.ToString());

      // Save
      return myShortCuts.SaveConfig();
    }
    #endregion
    #region Events

    /// <summary>
    /// Form Load
    /// </summary>
    private void ShortCuterConfig_Load(object sender, EventArgs e)
    {
      //
      // Load skin, skinlinks && short configurations
      //
      using(Settings xmlreader = new MPSettings())
      {
        // The skin name is read from MediaPortal settings, section 'skin', key 'name', falling
        // back to DefaultWide; both folder paths get a trailing backslash.
        mySkin = new Skin(xmlreader.GetValueAsString("skin", "name", "DefaultWide"), Config.GetFolder(Config.Dir.Skin) + "\\",
          Config.GetFolder(Config.Dir.Cache) + "\\");
      }

      // The shortcut config is loaded only after the skin is ready, since the grid's sound column
      // and both link lists take their data from mySkin.
      if(mySkin.Initialized == true)
      {
        //
        // Load config from xml or EXE file
        //
        string configFile = Config.GetFile(Config.Dir.Config, Tools.MyAssembly.Name + ".xml");

        // The config file is named after the plugin assembly with an .xml extension, inside
        // MediaPortal's config folder.
        myShortCuts = new ShortCuts(configFile, true);

        // The ListChanged handler is attached before InitializeGUI, and InitializeGUI clears
        // unsavedChanges at its end, so list events raised while binding the grid do not leave the
        // form marked as changed.
        if(myShortCuts.Initialized == true)
        {
          //
          // Event links
          //
          myShortCuts.Items.ListChanged += new ListChangedEventHandler(myShortCutsItems_ListChanged);

          //
          // GUI initialize
          //
          InitializeGUI();
        }
      }

      //
      // Check initialized flags
      //
      if(!mySkin.Initialized || !myShortCuts.Initialized)
      {
        // When either load step failed, the form is closed and disposed from inside its own Load
        // handler; unsavedChanges is still false here, so no closing prompt appears.
        Close();
        this.Dispose();
      }
    }

    /// <summary>
    /// Form Shown
    /// </summary>
    private void ShortCuterConfig_Shown(System.Object sender, System.EventArgs e)
    {
      //
      // Freccia di puntamento
      //
      shortCutsDataGridView.Focus();
    }

    /// <summary>
    /// Form closing
    /// </summary>
    private void ShortCuterConfig_FormClosing(object sender, FormClosingEventArgs e)
    {
      //
      // Domanda conferma uscita (per non perdere i dati...)
      //
      if(unsavedChanges == true)
      {
        // Declining the question cancels the close and keeps the form open; updateButton_Click
        // clears unsavedChanges before calling Close, so saving and closing skips this prompt.
        if(Tools.QuestionMessage("Unsaved changes will be lost...\nDo you want to proceed?") == false)
          e.Cancel = true;
      }
    }

    /// <summary>
    /// Enter on ShortCut data grid view
    /// </summary>
    private void shortCutsDataGridView_Enter(object sender, EventArgs e)
    {
      //
      // Show pointer image
      //
      propLeftPictureBox.Visible = true;

      //
      // Find and show current shortcut on link items
      //
      ShowLinkItem();

      //
      // Enable/disable buttons
      //
      MoveItemsListButtonsEnable();
    }

    /// <summary>
    /// Call editing keypress control event(Load Parameter editable)
    /// From: http://www.codeproject.com/Articles/22956/How-to-Restrict-the-Scope-of-Data-Entry-in-a-DataG
    /// </summary>
    private void shortCutsDataGridView_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
    {
      // Remove an existing event-handler(if present)
      e.Control.KeyPress -= new KeyPressEventHandler(idTextBox_KeyPress);

      //
      // Only windowID numeric
      //
      if(e.Control is TextBox && ((DataGridView)sender).CurrentCell.ColumnIndex == 5)
      {
        // The handler is removed first and attached again only for a TextBox editor in column 5,
        // because the grid can reuse the same editing TextBox for other columns; without the
        // removal, the digit filter would stay on while editing Caption or LoadParameter.
        e.Control.KeyPress += new KeyPressEventHandler(idTextBox_KeyPress);
      }
    }

    /// <summary>
    /// Allow only digits and keys for edit
    /// </summary>
    private void idTextBox_KeyPress(object sender, KeyPressEventArgs e)
    {
      //
      // Only windowID numeric
      //
      if(!Char.IsDigit(e.KeyChar))
      {
        // A non-digit character is rejected by marking it handled, except Backspace, whose
        // character code casts to Keys.Back, so the value can still be erased.
        switch((Keys)e.KeyChar)
        {
          case Keys.Back:
            break;
          default:
            e.Handled = true;
            break;
        }
      }
    }

    /// <summary>
    /// Double clik on a cell, action depend on column
    /// </summary>
    private void shortCutsDataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
    {
      if(shortCutsDataGridView.CurrentCell == null)
        return;

      //
      // On Key column
      //
      if(shortCutsDataGridView.CurrentCell.ColumnIndex == 1)
      {
        // A double-click in the Key column opens ShortCuterKeyConfig on the row's own ShortCut
        // object. The dialog is placed at the form origin plus the grid offset, moved 305 px right
        // and down by row height times row index, e.g. rows 22 px high and row 3 give 66 px.
        ShortCuterKeyConfig keyConfig = new ShortCuterKeyConfig(myShortCuts.Items[shortCutsDataGridView.CurrentCell.RowIndex],
          new Point(Location.X + shortCutsDataGridView.Location.X + 305, Location.Y + shortCutsDataGridView.Location.Y + (shortCutsDataGridView.CurrentRow.Height * shortCutsDataGridView.CurrentCell.RowIndex)));
        // Modal: the grid does not respond again until the key dialog closes.
        keyConfig.ShowDialog();
      }
    }

    /// <summary>
    /// Cell EndEdit
    /// </summary>
    private void shortCutsDataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
    {
      //
      // Find current shortcut on link items
      //
      ShowLinkItem();
    }

    /// <summary>
    /// Cell changed
    /// </summary>
    private void shortCutsDataGridView_CurrentCellChanged(object sender, EventArgs e)
    {
      //
      // Find current shortcut on link items
      //
      ShowLinkItem();

      //
      // Abilita/disabilita i pulsanti
      //
      MoveItemsListButtonsEnable();
    }

    /// <summary>
    /// Add tooltips to cell
    /// </summary>
    private void shortCutsDataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
    {
      // Every formatted cell copies its column's ToolTipText, because a column's ToolTipText is
      // shown only on its header, not on its cells.
      shortCutsDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = shortCutsDataGridView.Columns[e.ColumnIndex].ToolTipText;
    }

    /// <summary>
    /// Data Grid View Data Error
    /// </summary>
    private void shortCutsDataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
    {
      //
      //No tratto l'evento perche devo abilitare la colonna combobox per il suono anche durante la visio in edit
      //Metodo (sporco) semplice per evitare errori in visual
      //
    }
    #endregion
    #region myShortCuts events

    /// <summary>
    /// ListChanged
    /// </summary>
    private void myShortCutsItems_ListChanged(object sender, EventArgs e)
    {
      //
      // Indica la necessità di salvataggio
      //
      unsavedChanges = true;

      //
      // Abilita pulsanti
      //
      rowRemoveButton.Enabled = (myShortCuts.Items.Count > 0);
      // Remove and Copy need at least one item; e.g. removing the only row leaves Count at 0 and
      // disables both buttons.
      rowCopyButton.Enabled = (myShortCuts.Items.Count > 0);

      //
      //Aggiorna stato pulsanti movimento items
      //
      MoveItemsListButtonsEnable();
    }
    #endregion
    #region Command buttons

    /// <summary>
    /// Add item shortcut
    /// </summary>
    private void rowAddButton_Click(object sender, EventArgs e)
    {
      // A new default ShortCut is appended to Items, so its row is the last one; making it current
      // fires CurrentCellChanged, which refreshes the link selection and the move buttons.
      ShortCut sc = new ShortCut();

      myShortCuts.Items.Add(sc);
      shortCutsDataGridView.CurrentCell = shortCutsDataGridView[0, shortCutsDataGridView.RowCount - 1];

      shortCutsDataGridView.Rows[shortCutsDataGridView.RowCount - 1].Selected = true;
    }

    /// <summary>
    /// Remove item shortcut
    /// </summary>
    private void rowRemoveButton_Click(object sender, EventArgs e)
    {
      if(myShortCuts.Items.Count > 0)
      {
        // Removes the item under the current row, then puts the current cell on row 0 if any rows
        // are left.
        myShortCuts.Items.RemoveAt(shortCutsDataGridView.CurrentRow.Index);

        if(shortCutsDataGridView.RowCount > 0)
          shortCutsDataGridView.CurrentCell = shortCutsDataGridView[0, 0];
      }
    }
    /// <summary>
    /// Copy item shortcut
    /// </summary>
    private void rowCopyButton_Click(object sender, EventArgs e)
    {
      if(myShortCuts.Items.Count > 0)
      {
        // The clone is inserted at the current row's index, so the copy lands above the original
        // and the original shifts down by one; e.g. copying row 2 puts the clone at 2 and the
        // original at 3.
        myShortCuts.Items.Insert(shortCutsDataGridView.CurrentRow.Index, myShortCuts.Items[shortCutsDataGridView.CurrentRow.Index].Clone());
        shortCutsDataGridView.Rows[shortCutsDataGridView.CurrentRow.Index].Selected = true;
      }
    }

    /// <summary>
    /// Move selected item up
    /// </summary>
    private void rowUpButton_Click(object sender, EventArgs e)
    {
      // Manage current item
      MoveItemList(true);
    }
    /// <summary>
    /// Move selected item down
    /// </summary>
    private void rowDownButton_Click(object sender, EventArgs e)
    {
      // Manage current item
      MoveItemList(false);
    }

    /// <summary>
    ///GENERAL LEAVE FORCING: Caps-Lock changed
    /// </summary>
    private void resetCapsLockCheckBox_CheckedChanged(object sender, EventArgs e)
    {
      // Marks the configuration as changed without reading the sender.
      unsavedChanges = true;
    }

    /// <summary>
    ///GENERAL LEAVE FORCING: Num-Lock changed
    /// </summary>
    private void resetNumLockCheckBox_CheckedChanged(object sender, EventArgs e)
    {
      unsavedChanges = true;
    }

    /// <summary>
    /// Triggered when an item is selected on a links skin page or a default link tab page
    /// </summary>
    private void itemsTabControl_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Focus
      if(itemsTabControl.SelectedIndex == 0)
        skinLinksTreeView.Focus();
      else
        skinFilesListBox.Focus();
    }

    /// <summary>
    /// Same focus change as SelectedIndexChanged, so clicking the tab that is already selected
    /// still moves focus into its list, whose Enter handler then refreshes the property panel.
    /// </summary>
    private void itemsTabControl_Click(object sender, EventArgs e)
    {
      // Focus
      if(itemsTabControl.SelectedIndex == 0)
        skinLinksTreeView.Focus();
      else
        skinFilesListBox.Focus();
    }

    /// <summary>
    /// Show SkinFile Link Properties
    /// </summary>
    private void skinFilesListBox_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Refreshes the property panel each time the selected skin file changes, including the
      // change to -1 that resets it to '-'.
      ShowLinkProperties(sender);
    }

    /// <summary>
    /// SkinFile Link Enter
    /// </summary>
    private void skinFilesListBox_Enter(object sender, EventArgs e)
    {
      // Focus moving into a link list hides the pointer image that shortCutsDataGridView_Enter
      // shows when the grid is entered.
      propLeftPictureBox.Visible = false;
      ShowLinkProperties(sender);
    }

    /// <summary>
    /// Skin File Link DoubleClick
    /// </summary>
    private void skinFilesListBox_DoubleClick(object sender, EventArgs e)
    {
      //
      // Copy current selection to dataview
      //
      if((shortCutsDataGridView.CurrentRow != null) && (shortCutsDataGridView.RowCount > 0) && (skinFilesListBox.SelectedIndex >= 0))
      {
        // Writes the file's window ID into column 5 and empties the load parameter in column 6,
        // because a skin file carries none; the writes go through the cells to the bound ShortCut.
        shortCutsDataGridView.Rows[shortCutsDataGridView.CurrentRow.Index].Cells[5].Value = mySkin.SkinFiles[skinFilesListBox.SelectedIndex].Id;
        shortCutsDataGridView.Rows[shortCutsDataGridView.CurrentRow.Index].Cells[6].Value = "";

        // The current cell moves to the WindowID column under forceCell, so ShowLinkItem does not
        // reselect a list item while the user's choice is being copied.
        forceCell = true;
        shortCutsDataGridView.CurrentCell = shortCutsDataGridView[5, shortCutsDataGridView.CurrentRow.Index];
        forceCell = false;
      }
    }

    /// <summary>
    /// SkinLinks link tree view node selected
    /// </summary>
    private void skinLinksTreeView_AfterSelect(object sender, TreeViewEventArgs e)
    {
      ShowLinkProperties(sender);
    }

    /// <summary>
    /// Skin Links Enter
    /// </summary>
    private void skinLinksTreeView_Enter(object sender, EventArgs e)
    {
      propLeftPictureBox.Visible = false;
      ShowLinkProperties(sender);
    }

    /// <summary>
    ///  Skin Link DoubleClick
    /// </summary>
    private void skinLinksTreeView_DoubleClick(object sender, EventArgs e)
    {
      //
      // Copy current selection to dataview
      //
      int index = mySkin.GetSkinLinkIndex(skinLinksTreeView);

      // Copying needs a current grid row and a valid link index; a negative index from
      // GetSkinLinkIndex means no usable node is selected.
      if((shortCutsDataGridView.CurrentRow != null) && (shortCutsDataGridView.RowCount > 0) && (index >= 0))
      {
        // Unlike a skin file, a link supplies both its window ID and its load parameter.
        shortCutsDataGridView.Rows[shortCutsDataGridView.CurrentRow.Index].Cells[5].Value = mySkin.SkinLinks[index].WindowID;
        shortCutsDataGridView.Rows[shortCutsDataGridView.CurrentRow.Index].Cells[6].Value = mySkin.SkinLinks[index].LoadParameter;

        // The same forceCell guard as in skinFilesListBox_DoubleClick keeps the tree selection as
        // it is while the current cell moves to column 5.
        forceCell = true;
        shortCutsDataGridView.CurrentCell = shortCutsDataGridView[5, shortCutsDataGridView.CurrentRow.Index];
        forceCell = false;
      }
    }

    /// <summary>
    /// Save button
    /// </summary>
    private void saveButton_Click(object sender, EventArgs e)
    {
      // If SaveConfig reports failure, unsavedChanges stays true, so closing still asks for
      // confirmation.
      if(Save() == true)
        unsavedChanges = false;
    }

    /// <summary>
    /// Save && Close button
    /// </summary>
    private void updateButton_Click(object sender, EventArgs e)
    {
      if(Save() == true)
      {
        unsavedChanges = false;
        Close();
        // The form is disposed as soon as it closes; the prompt in FormClosing is skipped because
        // unsavedChanges was just cleared.
        this.Dispose();
      }
    }

    /// <summary>
    /// Reset default configuration
    /// </summary>
    private void resetButton_Click(object sender, EventArgs e)
    {
      // The default configuration is loaded only if the user confirms that the current data may be
      // overwritten.
      if(Tools.QuestionMessage("Configuration data will be overwritten...\nDo you want to proceed?") == true)
        myShortCuts.LoadConfig(true);
    }

    /// <summary>
    /// Show program information (Click)
    /// </summary>
    private void infoPictureBox_Click(object sender, System.EventArgs e)
    {
      // Shows the plugin's version dialog with the ShortCuter resource image, a credits line and
      // two web addresses.
      VersionInfo.ShowInfo(ProcessPlugins.ShortCuter.Properties.Resources.ShortCuter, "...a big thank to JohnDoe for old version of this plugin!",
        "http://forum.team-mediaportal.com/threads/shortcuter-plugin-v2.121721/",
        "http://wiki.team-mediaportal.com/1_MEDIAPORTAL_1/17_Extensions/3_Plugins/ShortCut'er");
    }
    #endregion
    #region ISetupForm Members

    /// <summary>
    /// Plugin Name
    /// </summary>
    public string PluginName()
    {
      // Name, description and author all come from the plugin assembly data exposed by
      // Tools.MyAssembly.
      return Tools.MyAssembly.Title;
    }

    /// <summary>
    /// Plugin description
    /// </summary>
    public string Description()
    {
      return Tools.MyAssembly.Description;
    }

    /// <summary>
    /// Plugin author
    /// </summary>
    public string Author()
    {
      return Tools.MyAssembly.Author;
    }

    /// <summary>
    /// Show plugin
    /// </summary>
    public void ShowPlugin()
    {
      // A separate instance is created, shown modally and disposed once ShowDialog returns, so the
      // instance this method is called on stays as it was.
      ShortCuterConfig shortCuterConfig = new ShortCuterConfig();
      shortCuterConfig.ShowDialog();
      shortCuterConfig.Dispose();
    }

    /// <summary>
    /// Can enable
    /// </summary>
    public bool CanEnable()
    {
      // The plugin can always be enabled; there is no condition to check.
      return true;
    }

    /// <summary>
    /// Get window id
    /// </summary>
    public int GetWindowId()
    {
      // Returns -1 instead of a window ID; this plugin supplies no window of its own.
      return -1;
    }

    /// <summary>
    /// Default enabled
    /// </summary>
    public bool DefaultEnabled()
    {
      // The plugin starts disabled until the user enables it.
      return false;
    }

    /// <summary>
    /// Has setup
    /// </summary>
    public bool HasSetup()
    {
      // Reports that a setup dialog exists, which ShowPlugin provides.
      return true;
    }

    /// <summary>
    /// Get home
    /// </summary>
    public bool GetHome(out string strButtonText, out string strButtonImage, out string strButtonImageFocus, out string strPictureImage)
    {
      // All out strings are set to empty, as C# requires before returning, and false is returned,
      // so no home-screen button data is provided.
      strButtonText = String.Empty;
      strButtonImage = String.Empty;
      strButtonImageFocus = String.Empty;
      strPictureImage = String.Empty;
      return false;
    }
    #endregion
  }
}
