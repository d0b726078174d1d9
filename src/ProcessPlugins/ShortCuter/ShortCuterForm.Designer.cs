namespace ProcessPlugins.ShortCuter
{
    partial class ShortCuterForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShortCuterForm));
            this.shortCutsDataGridView = new System.Windows.Forms.DataGridView();
            this.itemsTabControl = new System.Windows.Forms.TabControl();
            this.linksTabPage = new System.Windows.Forms.TabPage();
            this.skinLinksTreeView = new System.Windows.Forms.TreeView();
            this.skinTabPage = new System.Windows.Forms.TabPage();
            this.skinFilesListBox = new System.Windows.Forms.ListBox();
            this.linkPropertiesGroupBox = new System.Windows.Forms.GroupBox();
            this.loadParameterGroupBox = new System.Windows.Forms.GroupBox();
            this.loadParameterLabel = new System.Windows.Forms.Label();
            this.windowIdGroupBox = new System.Windows.Forms.GroupBox();
            this.windowIdLabel = new System.Windows.Forms.Label();
            this.skinFileGroupBox = new System.Windows.Forms.GroupBox();
            this.skinFileLabel = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.updateButton = new System.Windows.Forms.Button();
            this.resetButton = new System.Windows.Forms.Button();
            this.rowDownButton = new System.Windows.Forms.Button();
            this.rowUpButton = new System.Windows.Forms.Button();
            this.infoPictureBox = new System.Windows.Forms.PictureBox();
            this.rowRemoveButton = new System.Windows.Forms.Button();
            this.rowAddButton = new System.Windows.Forms.Button();
            this.propLeftPictureBox = new System.Windows.Forms.PictureBox();
            this.saveButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.shortCutsDataGridView)).BeginInit();
            this.itemsTabControl.SuspendLayout();
            this.linksTabPage.SuspendLayout();
            this.skinTabPage.SuspendLayout();
            this.linkPropertiesGroupBox.SuspendLayout();
            this.loadParameterGroupBox.SuspendLayout();
            this.windowIdGroupBox.SuspendLayout();
            this.skinFileGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.infoPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.propLeftPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // shortCutsDataGridView
            // 
            this.shortCutsDataGridView.AllowUserToAddRows = false;
            this.shortCutsDataGridView.AllowUserToDeleteRows = false;
            this.shortCutsDataGridView.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.shortCutsDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.shortCutsDataGridView.ColumnHeadersHeight = 30;
            this.shortCutsDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.shortCutsDataGridView.Location = new System.Drawing.Point(12, 253);
            this.shortCutsDataGridView.MultiSelect = false;
            this.shortCutsDataGridView.Name = "shortCutsDataGridView";
            this.shortCutsDataGridView.RowHeadersWidth = 20;
            this.shortCutsDataGridView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.shortCutsDataGridView.Size = new System.Drawing.Size(760, 297);
            this.shortCutsDataGridView.TabIndex = 0;
            this.shortCutsDataGridView.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.shortCutsDataGridView_CellEndEdit);
            this.shortCutsDataGridView.CurrentCellChanged += new System.EventHandler(this.shortCutsDataGridView_CurrentCellChanged);
            this.shortCutsDataGridView.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.shortCutsDataGridView_DataError);
            this.shortCutsDataGridView.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.shortCutsDataGridView_EditingControlShowing);
            this.shortCutsDataGridView.Enter += new System.EventHandler(this.shortCutsDataGridView_Enter);
            // 
            // itemsTabControl
            // 
            this.itemsTabControl.Controls.Add(this.linksTabPage);
            this.itemsTabControl.Controls.Add(this.skinTabPage);
            this.itemsTabControl.ItemSize = new System.Drawing.Size(74, 18);
            this.itemsTabControl.Location = new System.Drawing.Point(264, 10);
            this.itemsTabControl.Name = "itemsTabControl";
            this.itemsTabControl.SelectedIndex = 0;
            this.itemsTabControl.Size = new System.Drawing.Size(247, 208);
            this.itemsTabControl.TabIndex = 1;
            this.itemsTabControl.SelectedIndexChanged += new System.EventHandler(this.itemsTabControl_SelectedIndexChanged);
            this.itemsTabControl.Click += new System.EventHandler(this.itemsTabControl_Click);
            // 
            // linksTabPage
            // 
            this.linksTabPage.Controls.Add(this.skinLinksTreeView);
            this.linksTabPage.Location = new System.Drawing.Point(4, 22);
            this.linksTabPage.Name = "linksTabPage";
            this.linksTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.linksTabPage.Size = new System.Drawing.Size(239, 182);
            this.linksTabPage.TabIndex = 0;
            this.linksTabPage.Text = "Default Links";
            this.linksTabPage.UseVisualStyleBackColor = true;
            // 
            // skinLinksTreeView
            // 
            this.skinLinksTreeView.BackColor = System.Drawing.Color.FromArgb(213, 220, 227);
            this.skinLinksTreeView.FullRowSelect = true;
            this.skinLinksTreeView.HideSelection = false;
            this.skinLinksTreeView.Location = new System.Drawing.Point(1, 5);
            this.skinLinksTreeView.Name = "skinLinksTreeView";
            this.skinLinksTreeView.Size = new System.Drawing.Size(235, 173);
            this.skinLinksTreeView.TabIndex = 2;
            this.skinLinksTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.skinLinksTreeView_AfterSelect);
            this.skinLinksTreeView.DoubleClick += new System.EventHandler(this.skinLinksTreeView_DoubleClick);
            this.skinLinksTreeView.Enter += new System.EventHandler(this.skinLinksTreeView_Enter);
            // 
            // skinTabPage
            // 
            this.skinTabPage.Controls.Add(this.skinFilesListBox);
            this.skinTabPage.Location = new System.Drawing.Point(4, 22);
            this.skinTabPage.Name = "skinTabPage";
            this.skinTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.skinTabPage.Size = new System.Drawing.Size(239, 182);
            this.skinTabPage.TabIndex = 1;
            this.skinTabPage.Text = "Skin Files";
            this.skinTabPage.UseVisualStyleBackColor = true;
            // 
            // skinFilesListBox
            // 
            this.skinFilesListBox.BackColor = System.Drawing.Color.FromArgb(213, 220, 227);
            this.skinFilesListBox.FormattingEnabled = true;
            this.skinFilesListBox.Location = new System.Drawing.Point(1, 5);
            this.skinFilesListBox.Name = "skinFilesListBox";
            this.skinFilesListBox.Size = new System.Drawing.Size(235, 173);
            this.skinFilesListBox.TabIndex = 0;
            this.skinFilesListBox.SelectedIndexChanged += new System.EventHandler(this.skinFilesListBox_SelectedIndexChanged);
            this.skinFilesListBox.DoubleClick += new System.EventHandler(this.skinFilesListBox_DoubleClick);
            this.skinFilesListBox.Enter += new System.EventHandler(this.skinFilesListBox_Enter);
            // 
            // linkPropertiesGroupBox
            // 
            this.linkPropertiesGroupBox.Controls.Add(this.loadParameterGroupBox);
            this.linkPropertiesGroupBox.Controls.Add(this.windowIdGroupBox);
            this.linkPropertiesGroupBox.Controls.Add(this.skinFileGroupBox);
            this.linkPropertiesGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkPropertiesGroupBox.Location = new System.Drawing.Point(513, 37);
            this.linkPropertiesGroupBox.Name = "linkPropertiesGroupBox";
            this.linkPropertiesGroupBox.Size = new System.Drawing.Size(259, 141);
            this.linkPropertiesGroupBox.TabIndex = 31;
            this.linkPropertiesGroupBox.TabStop = false;
            this.linkPropertiesGroupBox.Text = "Link Properties";
            // 
            // loadParameterGroupBox
            // 
            this.loadParameterGroupBox.Controls.Add(this.loadParameterLabel);
            this.loadParameterGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.loadParameterGroupBox.Location = new System.Drawing.Point(4, 103);
            this.loadParameterGroupBox.Name = "loadParameterGroupBox";
            this.loadParameterGroupBox.Size = new System.Drawing.Size(250, 34);
            this.loadParameterGroupBox.TabIndex = 37;
            this.loadParameterGroupBox.TabStop = false;
            this.loadParameterGroupBox.Text = "Load Parameter:";
            // 
            // loadParameterLabel
            // 
            this.loadParameterLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.loadParameterLabel.ForeColor = System.Drawing.Color.Blue;
            this.loadParameterLabel.Location = new System.Drawing.Point(6, 16);
            this.loadParameterLabel.Name = "loadParameterLabel";
            this.loadParameterLabel.Size = new System.Drawing.Size(237, 13);
            this.loadParameterLabel.TabIndex = 6;
            this.loadParameterLabel.Text = "-";
            this.loadParameterLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // windowIdGroupBox
            // 
            this.windowIdGroupBox.Controls.Add(this.windowIdLabel);
            this.windowIdGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowIdGroupBox.Location = new System.Drawing.Point(4, 63);
            this.windowIdGroupBox.Name = "windowIdGroupBox";
            this.windowIdGroupBox.Size = new System.Drawing.Size(250, 34);
            this.windowIdGroupBox.TabIndex = 36;
            this.windowIdGroupBox.TabStop = false;
            this.windowIdGroupBox.Text = "Window ID:";
            // 
            // windowIdLabel
            // 
            this.windowIdLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowIdLabel.ForeColor = System.Drawing.Color.Blue;
            this.windowIdLabel.Location = new System.Drawing.Point(6, 16);
            this.windowIdLabel.Name = "windowIdLabel";
            this.windowIdLabel.Size = new System.Drawing.Size(237, 13);
            this.windowIdLabel.TabIndex = 6;
            this.windowIdLabel.Text = "-";
            this.windowIdLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // skinFileGroupBox
            // 
            this.skinFileGroupBox.Controls.Add(this.skinFileLabel);
            this.skinFileGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.skinFileGroupBox.Location = new System.Drawing.Point(4, 23);
            this.skinFileGroupBox.Name = "skinFileGroupBox";
            this.skinFileGroupBox.Size = new System.Drawing.Size(250, 34);
            this.skinFileGroupBox.TabIndex = 6;
            this.skinFileGroupBox.TabStop = false;
            this.skinFileGroupBox.Text = "Skin File:";
            // 
            // skinFileLabel
            // 
            this.skinFileLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.skinFileLabel.ForeColor = System.Drawing.Color.Blue;
            this.skinFileLabel.Location = new System.Drawing.Point(6, 16);
            this.skinFileLabel.Name = "skinFileLabel";
            this.skinFileLabel.Size = new System.Drawing.Size(237, 13);
            this.skinFileLabel.TabIndex = 2;
            this.skinFileLabel.Text = "-";
            this.skinFileLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // toolTip
            // 
            this.toolTip.ShowAlways = true;
            // 
            // updateButton
            // 
            this.updateButton.Location = new System.Drawing.Point(513, 221);
            this.updateButton.Name = "updateButton";
            this.updateButton.Size = new System.Drawing.Size(259, 23);
            this.updateButton.TabIndex = 32;
            this.updateButton.Text = "Save and Close";
            this.updateButton.UseVisualStyleBackColor = true;
            this.updateButton.Click += new System.EventHandler(this.updateButton_Click);
            // 
            // resetButton
            // 
            this.resetButton.Location = new System.Drawing.Point(644, 191);
            this.resetButton.Name = "resetButton";
            this.resetButton.Size = new System.Drawing.Size(128, 23);
            this.resetButton.TabIndex = 33;
            this.resetButton.Text = "Reset Configuration";
            this.resetButton.UseVisualStyleBackColor = true;
            this.resetButton.Click += new System.EventHandler(this.resetButton_Click);
            // 
            // rowDownButton
            // 
            this.rowDownButton.AutoSize = true;
            this.rowDownButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.rowDownButton.Image = global::ProcessPlugins.ShortCuter.Properties.Resources.RowDown;
            this.rowDownButton.Location = new System.Drawing.Point(164, 206);
            this.rowDownButton.Name = "rowDownButton";
            this.rowDownButton.Size = new System.Drawing.Size(38, 38);
            this.rowDownButton.TabIndex = 35;
            this.rowDownButton.UseVisualStyleBackColor = true;
            this.rowDownButton.Click += new System.EventHandler(this.rowDownButton_Click);
            // 
            // rowUpButton
            // 
            this.rowUpButton.AutoSize = true;
            this.rowUpButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.rowUpButton.Image = global::ProcessPlugins.ShortCuter.Properties.Resources.RowUp;
            this.rowUpButton.Location = new System.Drawing.Point(120, 206);
            this.rowUpButton.Name = "rowUpButton";
            this.rowUpButton.Size = new System.Drawing.Size(38, 38);
            this.rowUpButton.TabIndex = 34;
            this.rowUpButton.UseVisualStyleBackColor = true;
            this.rowUpButton.Click += new System.EventHandler(this.rowUpButton_Click);
            // 
            // infoPictureBox
            // 
            this.infoPictureBox.Image = global::ProcessPlugins.ShortCuter.Properties.Resources.Info;
            this.infoPictureBox.Location = new System.Drawing.Point(760, 0);
            this.infoPictureBox.Name = "infoPictureBox";
            this.infoPictureBox.Size = new System.Drawing.Size(24, 24);
            this.infoPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.infoPictureBox.TabIndex = 30;
            this.infoPictureBox.TabStop = false;
            this.infoPictureBox.Click += new System.EventHandler(this.infoPictureBox_Click);
            // 
            // rowRemoveButton
            // 
            this.rowRemoveButton.AutoSize = true;
            this.rowRemoveButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.rowRemoveButton.Image = global::ProcessPlugins.ShortCuter.Properties.Resources.RowRemove;
            this.rowRemoveButton.Location = new System.Drawing.Point(56, 206);
            this.rowRemoveButton.Name = "rowRemoveButton";
            this.rowRemoveButton.Size = new System.Drawing.Size(38, 38);
            this.rowRemoveButton.TabIndex = 26;
            this.rowRemoveButton.UseVisualStyleBackColor = true;
            this.rowRemoveButton.Click += new System.EventHandler(this.rowRemoveButton_Click);
            // 
            // rowAddButton
            // 
            this.rowAddButton.AutoSize = true;
            this.rowAddButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.rowAddButton.Image = global::ProcessPlugins.ShortCuter.Properties.Resources.RowAdd;
            this.rowAddButton.Location = new System.Drawing.Point(12, 206);
            this.rowAddButton.Name = "rowAddButton";
            this.rowAddButton.Size = new System.Drawing.Size(38, 38);
            this.rowAddButton.TabIndex = 25;
            this.rowAddButton.UseVisualStyleBackColor = true;
            this.rowAddButton.Click += new System.EventHandler(this.rowAddButton_Click);
            // 
            // propLeftPictureBox
            // 
            this.propLeftPictureBox.Enabled = false;
            this.propLeftPictureBox.Image = global::ProcessPlugins.ShortCuter.Properties.Resources.ArrowDown;
            this.propLeftPictureBox.Location = new System.Drawing.Point(322, 206);
            this.propLeftPictureBox.Name = "propLeftPictureBox";
            this.propLeftPictureBox.Size = new System.Drawing.Size(131, 56);
            this.propLeftPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.propLeftPictureBox.TabIndex = 23;
            this.propLeftPictureBox.TabStop = false;
            this.propLeftPictureBox.Visible = false;
            // 
            // saveButton
            // 
            this.saveButton.Location = new System.Drawing.Point(513, 191);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(128, 23);
            this.saveButton.TabIndex = 36;
            this.saveButton.Text = "Save Configuration";
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // ShortCuterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.saveButton);
            this.Controls.Add(this.rowDownButton);
            this.Controls.Add(this.linkPropertiesGroupBox);
            this.Controls.Add(this.rowUpButton);
            this.Controls.Add(this.resetButton);
            this.Controls.Add(this.updateButton);
            this.Controls.Add(this.infoPictureBox);
            this.Controls.Add(this.rowRemoveButton);
            this.Controls.Add(this.rowAddButton);
            this.Controls.Add(this.itemsTabControl);
            this.Controls.Add(this.shortCutsDataGridView);
            this.Controls.Add(this.propLeftPictureBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "ShortCuterForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ShortCut'er Plugin Configuration";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ShortCuterForm_FormClosing);
            this.Load += new System.EventHandler(this.ShortCuterForm_Load);
            this.Shown += new System.EventHandler(this.ShortCuterForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.shortCutsDataGridView)).EndInit();
            this.itemsTabControl.ResumeLayout(false);
            this.linksTabPage.ResumeLayout(false);
            this.skinTabPage.ResumeLayout(false);
            this.linkPropertiesGroupBox.ResumeLayout(false);
            this.loadParameterGroupBox.ResumeLayout(false);
            this.windowIdGroupBox.ResumeLayout(false);
            this.skinFileGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.infoPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.propLeftPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.DataGridView shortCutsDataGridView;
        private System.Windows.Forms.TabControl itemsTabControl;
        private System.Windows.Forms.TabPage linksTabPage;
        private System.Windows.Forms.TabPage skinTabPage;
        private System.Windows.Forms.ListBox skinFilesListBox;
        private System.Windows.Forms.PictureBox propLeftPictureBox;
        private System.Windows.Forms.Button rowAddButton;
        private System.Windows.Forms.Button rowRemoveButton;
        private System.Windows.Forms.PictureBox infoPictureBox;
        private System.Windows.Forms.GroupBox linkPropertiesGroupBox;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Button updateButton;
        private System.Windows.Forms.Button resetButton;
        private System.Windows.Forms.Button rowDownButton;
        private System.Windows.Forms.Button rowUpButton;
        private System.Windows.Forms.GroupBox windowIdGroupBox;
        private System.Windows.Forms.Label windowIdLabel;
        private System.Windows.Forms.GroupBox skinFileGroupBox;
        private System.Windows.Forms.Label skinFileLabel;
        private System.Windows.Forms.GroupBox loadParameterGroupBox;
        private System.Windows.Forms.Label loadParameterLabel;
        private System.Windows.Forms.TreeView skinLinksTreeView;
        private System.Windows.Forms.Button saveButton;
    }
}
