// Stand-in for the maker's library SelvoVan.CommonControls, which can't be had: the grid and
// column settings, the grid's columns and menu, and the dialogs, with only the members that the
// controls call.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SelvoVan.CommonControls
{
    public static class DGVColumnSettingDialogs
    {
        /// <summary>The colour chosen in a ColorDialog, or color when it is cancelled.</summary>
        public static Color SelectColor(Color color)
        {
            using (ColorDialog colorDialog = new ColorDialog())
            {
                colorDialog.Color = color;
                return colorDialog.ShowDialog() == DialogResult.OK ? colorDialog.Color : color;
            }
        }

        /// <summary>The font chosen in a FontDialog, or font when it is cancelled.</summary>
        public static Font SelectFont(Font font)
        {
            using (FontDialog fontDialog = new FontDialog())
            {
                fontDialog.Font = font;
                return fontDialog.ShowDialog() == DialogResult.OK ? fontDialog.Font : font;
            }
        }
    }

    /// <summary>
    /// The settings of the grid as a whole. The defaults serve a first run: newest first, alarms
    /// in white on red.
    /// </summary>
    [Serializable]
    public class DGVGridSettings
    {
        public Font AlarmFont { get; set; } = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold);
        public Color AlarmBackColor { get; set; } = Color.Red;
        public Color AlarmForeColor { get; set; } = Color.White;
        public Color GridColor { get; set; } = Color.Gray;
        public Color BackgroundColor { get; set; } = SystemColors.AppWorkspace;
        public int MaximumDisplayedRows { get; set; } = 100;
        public int SortColumnIndex { get; set; } = 1;
        public SortOrder SortOrder { get; set; } = SortOrder.Descending;
    }

    [Serializable]
    public class DGVCellSettings
    {
        public Font Font { get; set; } = new Font("Microsoft Sans Serif", 8.25f);
        public Color ForeColor { get; set; } = Color.Black;
        public Color BackColor { get; set; } = Color.White;
        public DataGridViewContentAlignment ContentAlignment { get; set; } = DataGridViewContentAlignment.MiddleLeft;
    }

    /// <summary>The stored layout of one column.</summary>
    [Serializable]
    public class DGVColumnSettings
    {
        public DGVColumnSettings(string name, int displayIndex, int width, string headerText, Type columnType)
        {
            Name = name;
            DisplayIndex = displayIndex;
            Width = width;
            HeaderText = headerText;
            ColumnType = columnType;
        }

        public string Name { get; set; }
        public int DisplayIndex { get; set; }
        public int Width { get; set; }
        public string HeaderText { get; set; }
        public Type ColumnType { get; set; }
        public bool Visible { get; set; } = true;
        public DGVCellSettings CellSettings { get; set; } = new DGVCellSettings();

        /// <summary>The display index that the column was made with, restored once it is in a grid.</summary>
        [NonSerialized]
        private int restoredDisplayIndex;

        internal void ApplyTo(DataGridViewColumn column)
        {
            restoredDisplayIndex = DisplayIndex;
            column.Name = Name;
            column.HeaderText = HeaderText;
            column.Width = Width;
            column.Visible = Visible;
            column.DefaultCellStyle.Font = CellSettings.Font;
            column.DefaultCellStyle.ForeColor = CellSettings.ForeColor;
            column.DefaultCellStyle.BackColor = CellSettings.BackColor;
            column.DefaultCellStyle.Alignment = CellSettings.ContentAlignment;
            column.ContextMenuStrip = new ContextMenuStrip();
        }

        /// <summary>
        /// Called when a column joins its grid: puts the grid's columns in the order of the display
        /// indexes they were made with, and keeps DisplayIndex of every column's settings equal to
        /// the column's own. Mono's grid drops a display index set before the column is added, and
        /// on a change renumbers the others without raising ColumnDisplayIndexChanged for them.
        /// </summary>
        internal static void JoinGrid(DataGridViewColumn column)
        {
            DataGridView grid = column.DataGridView;
            if (grid == null)
            {
                return;
            }
            grid.ColumnDisplayIndexChanged += (sender, e) => SettingsOf(column).DisplayIndex = column.DisplayIndex;
            List<DataGridViewColumn> columns = grid.Columns.Cast<DataGridViewColumn>()
                .Where(gridColumn => gridColumn is IDGVColumnSettings)
                .OrderBy(gridColumn => SettingsOf(gridColumn).restoredDisplayIndex).ToList();
            foreach (DataGridViewColumn gridColumn in columns)
            {
                // Past the last index, so that the column goes to the end with no tie; each move
                // raises ColumnDisplayIndexChanged, on which every column's settings follow it.
                gridColumn.DisplayIndex = grid.Columns.Count;
            }
        }

        private static DGVColumnSettings SettingsOf(DataGridViewColumn column)
        {
            return ((IDGVColumnSettings)column).ColumnSettings;
        }
    }

    public interface IDGVColumnSettings
    {
        DGVColumnSettings ColumnSettings { get; }
    }

    /// <summary>A text column that keeps its stored layout.</summary>
    public class DGVTextBoxColumn : DataGridViewTextBoxColumn, IDGVColumnSettings
    {
        private readonly DGVColumnSettings columnSettings;

        public DGVTextBoxColumn(DGVColumnSettings columnSettings)
        {
            this.columnSettings = columnSettings;
            columnSettings.ApplyTo(this);
        }

        protected override void OnDataGridViewChanged()
        {
            base.OnDataGridViewChanged();
            DGVColumnSettings.JoinGrid(this);
        }

        public DGVColumnSettings ColumnSettings
        {
            get { return columnSettings; }
        }
    }

    /// <summary>A check box column that keeps its stored layout.</summary>
    public class DGVCheckBoxColumn : DataGridViewCheckBoxColumn, IDGVColumnSettings
    {
        private readonly DGVColumnSettings columnSettings;

        public DGVCheckBoxColumn(DGVColumnSettings columnSettings)
        {
            this.columnSettings = columnSettings;
            columnSettings.ApplyTo(this);
        }

        protected override void OnDataGridViewChanged()
        {
            base.OnDataGridViewChanged();
            DGVColumnSettings.JoinGrid(this);
        }

        public DGVColumnSettings ColumnSettings
        {
            get { return columnSettings; }
        }
    }

    /// <summary>
    /// The grid's menu items, added to a menu strip. DGVGridContextMenu.SetGridEventHandlers
    /// makes their clicks raise its events.
    /// </summary>
    public class DGVGridContextMenuItems
    {
        private static readonly int[] displayedRecordsCounts = { 25, 50, 100, 250, 500, 1000 };

        internal readonly ToolStripMenuItem Columns = new ToolStripMenuItem("Columns...");
        internal readonly ToolStripMenuItem AlarmFont = new ToolStripMenuItem("Alarm Font...");
        internal readonly ToolStripMenuItem AlarmTextColor = new ToolStripMenuItem("Alarm Text Color...");
        internal readonly ToolStripMenuItem AlarmBackgroundColor = new ToolStripMenuItem("Alarm Background Color...");
        internal readonly ToolStripMenuItem GridFont = new ToolStripMenuItem("Grid Font...");
        internal readonly ToolStripMenuItem GridTextColor = new ToolStripMenuItem("Grid Text Color...");
        internal readonly ToolStripMenuItem GridBackgroundColor = new ToolStripMenuItem("Grid Background Color...");
        internal readonly ToolStripMenuItem CellAlignment = new ToolStripMenuItem("Cell Alignment");
        internal readonly ToolStripMenuItem BackgroundColor = new ToolStripMenuItem("Background Color...");
        internal readonly ToolStripMenuItem GridColor = new ToolStripMenuItem("Grid Color...");
        internal readonly ToolStripMenuItem DisplayedRecords = new ToolStripMenuItem("Displayed Records");

        public DGVGridContextMenuItems(ContextMenuStrip contextMenuStrip)
        {
            AddAlignment("Left", DataGridViewContentAlignment.MiddleLeft);
            AddAlignment("Center", DataGridViewContentAlignment.MiddleCenter);
            AddAlignment("Right", DataGridViewContentAlignment.MiddleRight);
            foreach (int count in displayedRecordsCounts)
            {
                DisplayedRecords.DropDownItems.Add(new ToolStripMenuItem(count.ToString()) { Tag = count });
            }
            contextMenuStrip.Items.AddRange(new ToolStripItem[] {
                Columns, new ToolStripSeparator(),
                AlarmFont, AlarmTextColor, AlarmBackgroundColor, new ToolStripSeparator(),
                GridFont, GridTextColor, GridBackgroundColor, CellAlignment, new ToolStripSeparator(),
                BackgroundColor, GridColor, new ToolStripSeparator(),
                DisplayedRecords });
        }

        private void AddAlignment(string text, DataGridViewContentAlignment alignment)
        {
            CellAlignment.DropDownItems.Add(new ToolStripMenuItem(text) { Tag = alignment });
        }
    }

    /// <summary>
    /// The grid's context menu. It applies no choice itself: each item's click raises an event
    /// with the clicked ToolStripMenuItem as sender.
    /// </summary>
    public class DGVGridContextMenu : ContextMenuStrip
    {
        private readonly List<DGVGridContextMenuItems> itemSets = new List<DGVGridContextMenuItems>();

        public event EventHandler OnColumnConfigurationChangeRequest;
        public event EventHandler OnAlarmFontClick;
        public event EventHandler OnAlarmTextColorClick;
        public event EventHandler OnAlarmBackgroundColorClick;
        public event EventHandler OnGridFontClick;
        public event EventHandler OnGridTextColorClick;
        public event EventHandler OnGridBackgroundColorClick;
        public event EventHandler OnCellAlignmentClick;
        public event EventHandler OnBackgroundColorClick;
        public event EventHandler OnGridColorClick;
        public event EventHandler OnDisplayedRecordsClick;

        public DGVGridContextMenu(DGVGridSettings gridSettings)
        {
            SetGridEventHandlers(new DGVGridContextMenuItems(this));
            SetDisplayedRecordsMenuItem(gridSettings.MaximumDisplayedRows);
        }

        public void SetGridEventHandlers(DGVGridContextMenuItems items)
        {
            itemSets.Add(items);
            items.Columns.Click += (sender, e) => OnColumnConfigurationChangeRequest?.Invoke(sender, e);
            items.AlarmFont.Click += (sender, e) => OnAlarmFontClick?.Invoke(sender, e);
            items.AlarmTextColor.Click += (sender, e) => OnAlarmTextColorClick?.Invoke(sender, e);
            items.AlarmBackgroundColor.Click += (sender, e) => OnAlarmBackgroundColorClick?.Invoke(sender, e);
            items.GridFont.Click += (sender, e) => OnGridFontClick?.Invoke(sender, e);
            items.GridTextColor.Click += (sender, e) => OnGridTextColorClick?.Invoke(sender, e);
            items.GridBackgroundColor.Click += (sender, e) => OnGridBackgroundColorClick?.Invoke(sender, e);
            items.BackgroundColor.Click += (sender, e) => OnBackgroundColorClick?.Invoke(sender, e);
            items.GridColor.Click += (sender, e) => OnGridColorClick?.Invoke(sender, e);
            foreach (ToolStripItem item in items.CellAlignment.DropDownItems)
            {
                item.Click += (sender, e) => OnCellAlignmentClick?.Invoke(sender, e);
            }
            foreach (ToolStripItem item in items.DisplayedRecords.DropDownItems)
            {
                item.Click += (sender, e) =>
                {
                    SetDisplayedRecordsMenuItem((int)item.Tag);
                    OnDisplayedRecordsClick?.Invoke(sender, e);
                };
            }
        }

        /// <summary>Checks the displayed-records item of that count and unchecks the others.</summary>
        public void SetDisplayedRecordsMenuItem(int count)
        {
            foreach (DGVGridContextMenuItems items in itemSets)
            {
                foreach (ToolStripMenuItem item in items.DisplayedRecords.DropDownItems)
                {
                    item.Checked = (int)item.Tag == count;
                }
            }
        }
    }

    /// <summary>
    /// Lists the columns by header text, each checked while visible. OK writes the checks back
    /// to Visible; Cancel changes nothing.
    /// </summary>
    public class DGVColumnConfigurationForm : Form
    {
        private readonly CheckedListBox columnList = new CheckedListBox();

        public DGVColumnConfigurationForm(List<DGVColumnSettings> columnSettings)
        {
            Text = "Columns";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new Size(220, 220);
            columnList.Dock = DockStyle.Fill;
            columnList.CheckOnClick = true;
            foreach (DGVColumnSettings settings in columnSettings)
            {
                columnList.Items.Add(settings.HeaderText, settings.Visible);
            }
            Button okButton = new Button { Text = "OK", DialogResult = DialogResult.OK };
            Button cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            okButton.Click += (sender, e) =>
            {
                for (int i = 0; i < columnSettings.Count; i++)
                {
                    columnSettings[i].Visible = columnList.GetItemChecked(i);
                }
            };
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.Add(cancelButton);
            buttons.Controls.Add(okButton);
            Controls.Add(columnList);
            Controls.Add(buttons);
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }
    }
}
