namespace SelvoVan.RetrievalControls
{
    using System;
    using System.Windows.Forms;
    partial class AlarmDetails
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlarmDetails));
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.columnItem = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnDetail = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuGridSettings = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.selectGridColorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectBackgroundColorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectDetailAlignmentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuDetailAlignment = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.detailLeftToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.detailMiddleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.detailRightToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectDetailTextColorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectDetailBackgroundColorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuDetailColumn = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.selectDetailFontToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuItemColumn = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.selectItemFontToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectItemAlignmentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuItemAlignment = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.itemLeftToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.itemMiddleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.itemRightToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectItemTextColorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectItemBackgroundColorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.contextMenuGridSettings.SuspendLayout();
            this.contextMenuDetailAlignment.SuspendLayout();
            this.contextMenuDetailColumn.SuspendLayout();
            this.contextMenuItemColumn.SuspendLayout();
            this.contextMenuItemAlignment.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView
            // 
            this.dataGridView.AccessibleDescription = null;
            this.dataGridView.AccessibleName = null;
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            resources.ApplyResources(this.dataGridView, "dataGridView");
            this.dataGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridView.BackgroundImage = null;
            this.dataGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleVertical;
            this.dataGridView.ColumnHeadersVisible = false;
            this.dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnItem,
            this.columnDetail});
            this.dataGridView.ContextMenuStrip = this.contextMenuGridSettings;
            this.dataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dataGridView.Font = null;
            this.dataGridView.GridColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.dataGridView.MultiSelect = false;
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.ReadOnly = true;
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.ShowEditingIcon = false;
            this.dataGridView.SelectionChanged += new System.EventHandler(this.dataGridView_SelectionChanged);
            // 
            // columnItem
            // 
            resources.ApplyResources(this.columnItem, "columnItem");
            this.columnItem.Name = "columnItem";
            this.columnItem.ReadOnly = true;
            this.columnItem.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // columnDetail
            // 
            resources.ApplyResources(this.columnDetail, "columnDetail");
            this.columnDetail.Name = "columnDetail";
            this.columnDetail.ReadOnly = true;
            this.columnDetail.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // contextMenuGridSettings
            // 
            this.contextMenuGridSettings.AccessibleDescription = null;
            this.contextMenuGridSettings.AccessibleName = null;
            resources.ApplyResources(this.contextMenuGridSettings, "contextMenuGridSettings");
            this.contextMenuGridSettings.BackgroundImage = null;
            this.contextMenuGridSettings.Font = null;
            this.contextMenuGridSettings.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.selectGridColorToolStripMenuItem,
            this.selectBackgroundColorToolStripMenuItem});
            this.contextMenuGridSettings.Name = "contextMenuStrip1";
            this.contextMenuGridSettings.ShowImageMargin = false;
            // 
            // selectGridColorToolStripMenuItem
            // 
            this.selectGridColorToolStripMenuItem.AccessibleDescription = null;
            this.selectGridColorToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.selectGridColorToolStripMenuItem, "selectGridColorToolStripMenuItem");
            this.selectGridColorToolStripMenuItem.BackgroundImage = null;
            this.selectGridColorToolStripMenuItem.Name = "selectGridColorToolStripMenuItem";
            this.selectGridColorToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.selectGridColorToolStripMenuItem.Click += new System.EventHandler(this.selectGridColorToolStripMenuItem_Click);
            // 
            // selectBackgroundColorToolStripMenuItem
            // 
            this.selectBackgroundColorToolStripMenuItem.AccessibleDescription = null;
            this.selectBackgroundColorToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.selectBackgroundColorToolStripMenuItem, "selectBackgroundColorToolStripMenuItem");
            this.selectBackgroundColorToolStripMenuItem.BackgroundImage = null;
            this.selectBackgroundColorToolStripMenuItem.Name = "selectBackgroundColorToolStripMenuItem";
            this.selectBackgroundColorToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.selectBackgroundColorToolStripMenuItem.Click += new System.EventHandler(this.selectBackgroundColorToolStripMenuItem_Click);
            // 
            // selectDetailAlignmentToolStripMenuItem
            // 
            this.selectDetailAlignmentToolStripMenuItem.AccessibleDescription = null;
            this.selectDetailAlignmentToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.selectDetailAlignmentToolStripMenuItem, "selectDetailAlignmentToolStripMenuItem");
            this.selectDetailAlignmentToolStripMenuItem.BackgroundImage = null;
            this.selectDetailAlignmentToolStripMenuItem.DropDown = this.contextMenuDetailAlignment;
            this.selectDetailAlignmentToolStripMenuItem.Image = global::SelvoVan.RetrievalControls.Properties.ResourcesRetrievalControls.AlignTableCellMiddleCenter;
            this.selectDetailAlignmentToolStripMenuItem.Name = "selectDetailAlignmentToolStripMenuItem";
            this.selectDetailAlignmentToolStripMenuItem.ShortcutKeyDisplayString = null;
            // 
            // contextMenuDetailAlignment
            // 
            this.contextMenuDetailAlignment.AccessibleDescription = null;
            this.contextMenuDetailAlignment.AccessibleName = null;
            resources.ApplyResources(this.contextMenuDetailAlignment, "contextMenuDetailAlignment");
            this.contextMenuDetailAlignment.BackgroundImage = null;
            this.contextMenuDetailAlignment.Font = null;
            this.contextMenuDetailAlignment.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.detailLeftToolStripMenuItem,
            this.detailMiddleToolStripMenuItem,
            this.detailRightToolStripMenuItem});
            this.contextMenuDetailAlignment.Name = "contextMenuDetailAlignment";
            // 
            // detailLeftToolStripMenuItem
            // 
            this.detailLeftToolStripMenuItem.AccessibleDescription = null;
            this.detailLeftToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.detailLeftToolStripMenuItem, "detailLeftToolStripMenuItem");
            this.detailLeftToolStripMenuItem.BackgroundImage = null;
            this.detailLeftToolStripMenuItem.Image = global::SelvoVan.RetrievalControls.Properties.ResourcesRetrievalControls.AlignTableCellMiddleLeftJust;
            this.detailLeftToolStripMenuItem.Name = "detailLeftToolStripMenuItem";
            this.detailLeftToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.detailLeftToolStripMenuItem.Click += new System.EventHandler(this.detailAlignmentToolStripMenuItem_Click);
            // 
            // detailMiddleToolStripMenuItem
            // 
            this.detailMiddleToolStripMenuItem.AccessibleDescription = null;
            this.detailMiddleToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.detailMiddleToolStripMenuItem, "detailMiddleToolStripMenuItem");
            this.detailMiddleToolStripMenuItem.BackgroundImage = null;
            this.detailMiddleToolStripMenuItem.Image = global::SelvoVan.RetrievalControls.Properties.ResourcesRetrievalControls.AlignTableCellMiddleCenter;
            this.detailMiddleToolStripMenuItem.Name = "detailMiddleToolStripMenuItem";
            this.detailMiddleToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.detailMiddleToolStripMenuItem.Click += new System.EventHandler(this.detailAlignmentToolStripMenuItem_Click);
            // 
            // detailRightToolStripMenuItem
            // 
            this.detailRightToolStripMenuItem.AccessibleDescription = null;
            this.detailRightToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.detailRightToolStripMenuItem, "detailRightToolStripMenuItem");
            this.detailRightToolStripMenuItem.BackgroundImage = null;
            this.detailRightToolStripMenuItem.Image = global::SelvoVan.RetrievalControls.Properties.ResourcesRetrievalControls.AlignTableCellMiddleRight;
            this.detailRightToolStripMenuItem.Name = "detailRightToolStripMenuItem";
            this.detailRightToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.detailRightToolStripMenuItem.Click += new System.EventHandler(this.detailAlignmentToolStripMenuItem_Click);
            // 
            // selectDetailTextColorToolStripMenuItem
            // 
            this.selectDetailTextColorToolStripMenuItem.AccessibleDescription = null;
            this.selectDetailTextColorToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.selectDetailTextColorToolStripMenuItem, "selectDetailTextColorToolStripMenuItem");
            this.selectDetailTextColorToolStripMenuItem.BackgroundImage = null;
            this.selectDetailTextColorToolStripMenuItem.Image = global::SelvoVan.RetrievalControls.Properties.ResourcesRetrievalControls.TextColor;
            this.selectDetailTextColorToolStripMenuItem.Name = "selectDetailTextColorToolStripMenuItem";
            this.selectDetailTextColorToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.selectDetailTextColorToolStripMenuItem.Click += new System.EventHandler(this.selectDetailTextColorToolStripMenuItem_Click);
            // 
            // selectDetailBackgroundColorToolStripMenuItem
            // 
            this.selectDetailBackgroundColorToolStripMenuItem.AccessibleDescription = null;
            this.selectDetailBackgroundColorToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.selectDetailBackgroundColorToolStripMenuItem, "selectDetailBackgroundColorToolStripMenuItem");
            this.selectDetailBackgroundColorToolStripMenuItem.BackgroundImage = null;
            this.selectDetailBackgroundColorToolStripMenuItem.Image = global::SelvoVan.RetrievalControls.Properties.ResourcesRetrievalControls.BackColor;
            this.selectDetailBackgroundColorToolStripMenuItem.Name = "selectDetailBackgroundColorToolStripMenuItem";
            this.selectDetailBackgroundColorToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.selectDetailBackgroundColorToolStripMenuItem.Click += new System.EventHandler(this.selectDetailBackgroundColorToolStripMenuItem_Click);
            // 
            // contextMenuDetailColumn
            // 
            this.contextMenuDetailColumn.AccessibleDescription = null;
            this.contextMenuDetailColumn.AccessibleName = null;
            resources.ApplyResources(this.contextMenuDetailColumn, "contextMenuDetailColumn");
            this.contextMenuDetailColumn.BackgroundImage = null;
            this.contextMenuDetailColumn.Font = null;
            this.contextMenuDetailColumn.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.selectDetailFontToolStripMenuItem,
            this.selectDetailAlignmentToolStripMenuItem,
            this.selectDetailTextColorToolStripMenuItem,
            this.selectDetailBackgroundColorToolStripMenuItem});
            this.contextMenuDetailColumn.Name = "contextMenuCell";
            // 
            // selectDetailFontToolStripMenuItem
            // 
            this.selectDetailFontToolStripMenuItem.AccessibleDescription = null;
            this.selectDetailFontToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.selectDetailFontToolStripMenuItem, "selectDetailFontToolStripMenuItem");
            this.selectDetailFontToolStripMenuItem.BackgroundImage = null;
            this.selectDetailFontToolStripMenuItem.Image = global::SelvoVan.RetrievalControls.Properties.ResourcesRetrievalControls.Font;
            this.selectDetailFontToolStripMenuItem.Name = "selectDetailFontToolStripMenuItem";
            this.selectDetailFontToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.selectDetailFontToolStripMenuItem.Click += new System.EventHandler(this.selectDetailFontToolStripMenuItem_Click);
            // 
            // contextMenuItemColumn
            // 
            this.contextMenuItemColumn.AccessibleDescription = null;
            this.contextMenuItemColumn.AccessibleName = null;
            resources.ApplyResources(this.contextMenuItemColumn, "contextMenuItemColumn");
            this.contextMenuItemColumn.BackgroundImage = null;
            this.contextMenuItemColumn.Font = null;
            this.contextMenuItemColumn.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.selectItemFontToolStripMenuItem,
            this.selectItemAlignmentToolStripMenuItem,
            this.selectItemTextColorToolStripMenuItem,
            this.selectItemBackgroundColorToolStripMenuItem});
            this.contextMenuItemColumn.Name = "contextMenuCell";
            // 
            // selectItemFontToolStripMenuItem
            // 
            this.selectItemFontToolStripMenuItem.AccessibleDescription = null;
            this.selectItemFontToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.selectItemFontToolStripMenuItem, "selectItemFontToolStripMenuItem");
            this.selectItemFontToolStripMenuItem.BackgroundImage = null;
            this.selectItemFontToolStripMenuItem.Image = global::SelvoVan.RetrievalControls.Properties.ResourcesRetrievalControls.Font;
            this.selectItemFontToolStripMenuItem.Name = "selectItemFontToolStripMenuItem";
            this.selectItemFontToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.selectItemFontToolStripMenuItem.Click += new System.EventHandler(this.selectItemFontToolStripMenuItem_Click);
            // 
            // selectItemAlignmentToolStripMenuItem
            // 
            this.selectItemAlignmentToolStripMenuItem.AccessibleDescription = null;
            this.selectItemAlignmentToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.selectItemAlignmentToolStripMenuItem, "selectItemAlignmentToolStripMenuItem");
            this.selectItemAlignmentToolStripMenuItem.BackgroundImage = null;
            this.selectItemAlignmentToolStripMenuItem.DropDown = this.contextMenuItemAlignment;
            this.selectItemAlignmentToolStripMenuItem.Image = global::SelvoVan.RetrievalControls.Properties.ResourcesRetrievalControls.AlignTableCellMiddleCenter;
            this.selectItemAlignmentToolStripMenuItem.Name = "selectItemAlignmentToolStripMenuItem";
            this.selectItemAlignmentToolStripMenuItem.ShortcutKeyDisplayString = null;
            // 
            // contextMenuItemAlignment
            // 
            this.contextMenuItemAlignment.AccessibleDescription = null;
            this.contextMenuItemAlignment.AccessibleName = null;
            resources.ApplyResources(this.contextMenuItemAlignment, "contextMenuItemAlignment");
            this.contextMenuItemAlignment.BackgroundImage = null;
            this.contextMenuItemAlignment.Font = null;
            this.contextMenuItemAlignment.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.itemLeftToolStripMenuItem,
            this.itemMiddleToolStripMenuItem,
            this.itemRightToolStripMenuItem});
            this.contextMenuItemAlignment.Name = "contextMenuDetailAlignment";
            // 
            // itemLeftToolStripMenuItem
            // 
            this.itemLeftToolStripMenuItem.AccessibleDescription = null;
            this.itemLeftToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.itemLeftToolStripMenuItem, "itemLeftToolStripMenuItem");
            this.itemLeftToolStripMenuItem.BackgroundImage = null;
            this.itemLeftToolStripMenuItem.Image = global::SelvoVan.RetrievalControls.Properties.ResourcesRetrievalControls.AlignTableCellMiddleLeftJust;
            this.itemLeftToolStripMenuItem.Name = "itemLeftToolStripMenuItem";
            this.itemLeftToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.itemLeftToolStripMenuItem.Click += new System.EventHandler(this.itemAlignmentToolStripMenuItem_Click);
            // 
            // itemMiddleToolStripMenuItem
            // 
            this.itemMiddleToolStripMenuItem.AccessibleDescription = null;
            this.itemMiddleToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.itemMiddleToolStripMenuItem, "itemMiddleToolStripMenuItem");
            this.itemMiddleToolStripMenuItem.BackgroundImage = null;
            this.itemMiddleToolStripMenuItem.Image = global::SelvoVan.RetrievalControls.Properties.ResourcesRetrievalControls.AlignTableCellMiddleCenter;
            this.itemMiddleToolStripMenuItem.Name = "itemMiddleToolStripMenuItem";
            this.itemMiddleToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.itemMiddleToolStripMenuItem.Click += new System.EventHandler(this.itemAlignmentToolStripMenuItem_Click);
            // 
            // itemRightToolStripMenuItem
            // 
            this.itemRightToolStripMenuItem.AccessibleDescription = null;
            this.itemRightToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.itemRightToolStripMenuItem, "itemRightToolStripMenuItem");
            this.itemRightToolStripMenuItem.BackgroundImage = null;
            this.itemRightToolStripMenuItem.Image = global::SelvoVan.RetrievalControls.Properties.ResourcesRetrievalControls.AlignTableCellMiddleRight;
            this.itemRightToolStripMenuItem.Name = "itemRightToolStripMenuItem";
            this.itemRightToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.itemRightToolStripMenuItem.Click += new System.EventHandler(this.itemAlignmentToolStripMenuItem_Click);
            // 
            // selectItemTextColorToolStripMenuItem
            // 
            this.selectItemTextColorToolStripMenuItem.AccessibleDescription = null;
            this.selectItemTextColorToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.selectItemTextColorToolStripMenuItem, "selectItemTextColorToolStripMenuItem");
            this.selectItemTextColorToolStripMenuItem.BackgroundImage = null;
            this.selectItemTextColorToolStripMenuItem.Image = global::SelvoVan.RetrievalControls.Properties.ResourcesRetrievalControls.TextColor;
            this.selectItemTextColorToolStripMenuItem.Name = "selectItemTextColorToolStripMenuItem";
            this.selectItemTextColorToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.selectItemTextColorToolStripMenuItem.Click += new System.EventHandler(this.selectItemTextColorToolStripMenuItem_Click);
            // 
            // selectItemBackgroundColorToolStripMenuItem
            // 
            this.selectItemBackgroundColorToolStripMenuItem.AccessibleDescription = null;
            this.selectItemBackgroundColorToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.selectItemBackgroundColorToolStripMenuItem, "selectItemBackgroundColorToolStripMenuItem");
            this.selectItemBackgroundColorToolStripMenuItem.BackgroundImage = null;
            this.selectItemBackgroundColorToolStripMenuItem.Image = global::SelvoVan.RetrievalControls.Properties.ResourcesRetrievalControls.BackColor;
            this.selectItemBackgroundColorToolStripMenuItem.Name = "selectItemBackgroundColorToolStripMenuItem";
            this.selectItemBackgroundColorToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.selectItemBackgroundColorToolStripMenuItem.Click += new System.EventHandler(this.selectItemBackgroundColorToolStripMenuItem_Click);
            // 
            // dataGridViewTextBoxColumn1
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn2
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // AlarmDetails
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.dataGridView);
            this.Font = null;
            this.Name = "AlarmDetails";
            // Mono checks the columns' SortMode when SelectionMode is set, not at EndInit.
            this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.ColumnHeaderSelect;
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.contextMenuGridSettings.ResumeLayout(false);
            this.contextMenuDetailAlignment.ResumeLayout(false);
            this.contextMenuDetailColumn.ResumeLayout(false);
            this.contextMenuItemColumn.ResumeLayout(false);
            this.contextMenuItemAlignment.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.DataGridView dataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnDetail;
        private System.Windows.Forms.ContextMenuStrip contextMenuGridSettings;
        private System.Windows.Forms.ToolStripMenuItem selectGridColorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem selectBackgroundColorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem selectDetailTextColorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem selectDetailBackgroundColorToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuDetailColumn;
        private System.Windows.Forms.ToolStripMenuItem selectDetailFontToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem selectDetailAlignmentToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuDetailAlignment;
        private System.Windows.Forms.ToolStripMenuItem detailLeftToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem detailMiddleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem detailRightToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuItemColumn;
        private System.Windows.Forms.ToolStripMenuItem selectItemFontToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem selectItemAlignmentToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem selectItemTextColorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem selectItemBackgroundColorToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuItemAlignment;
        private System.Windows.Forms.ToolStripMenuItem itemLeftToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem itemMiddleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem itemRightToolStripMenuItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewCellStyle itemStyle;
        private DataGridViewCellStyle detailStyle;

    }
}
