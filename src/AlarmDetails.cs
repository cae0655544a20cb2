/*
 * Shows one alarm event as a read-only, two-column grid with a label column and a value column,
 * one row per AlarmItems member. On Load the grid is built from an AlarmDetailsSettings object,
 * which supplies size, column widths, colours, alignment and font. Context menus on the grid and
 * on each column change these values, and each handler writes to both the shared cell style and
 * the settings object, which is saved with the control's size on Dispose. SetEvent fills the value
 * cells through the protected properties, which map to rows by enum ordinal.
 * UpdateAcknowledgementTime rewrites only the acknowledged row, and both methods lock on the
 * control itself.
 */
namespace SelvoVan.RetrievalControls
{
    using System;
    using System.Drawing;
    using System.Globalization;
    using System.Threading;
    using System.Windows.Forms;

    using SelvoVan.RetrievalControls.Properties;
    using SelvoVan.XmlObjectInterfaceVersion1_2;

    /// <summary>
    /// UserControl display Alarm Details.
    /// </summary>
    public partial class AlarmDetails : UserControl
    {
        /// <summary>
        /// Labels in the same order as AlarmItems, because index i labels row i; reordering one
        /// without the other mislabels rows. Both currently hold seven entries.
        /// </summary>
        private string[] alarmItemsText =
            new string[] {
                ResourcesRetrievalControls.DateTime,
                ResourcesRetrievalControls.HeaderTextChannel,
                ResourcesRetrievalControls.HeaderTextEvent,
                ResourcesRetrievalControls.HeaderTextSeverity,
                ResourcesRetrievalControls.HeaderTextObject1,
                ResourcesRetrievalControls.HeaderTextObject2,
                ResourcesRetrievalControls.HeaderTextAcknowledged
            };

        /// <summary>
        /// Shared by every handler below. InitializeDataGrid guarantees its two column settings are
        /// non-null, so the handlers dereference them without checks.
        /// </summary>
        private AlarmDetailsSettings alarmDetailsSettings = new AlarmDetailsSettings();

        public AlarmDetails()
        {
            // Handlers are attached before InitializeComponent, so the Load handler builds the
            // rows that every value property depends on.
            Disposed += this.AlarmDetails_Disposed;
            Load += this.AlarmDetails_Load;
            InitializeComponent();
        }

        private void AlarmDetails_Load(object sender, EventArgs e)
        {
            InitializeDataGrid();
        }

        private void AlarmDetails_Disposed(object sender, EventArgs e)
        {
            // The size is stored before Save so that InitializeDataGrid can restore it on the next
            // load.
            alarmDetailsSettings.Size = this.Size;
            alarmDetailsSettings.Save();
        }

        private void InitializeDataGrid()
        {
            // The key is the control's Name, so instances with different names keep separate
            // settings. Name must be final before Load runs.
            alarmDetailsSettings.SettingsKey = this.Name;
            alarmDetailsSettings.BindSettings(this.dataGridView);

            this.Size = alarmDetailsSettings.Size;

            // Stored settings may lack column settings, so defaults are created here to keep later
            // handlers free of null checks.
            if (alarmDetailsSettings.ItemColumnSettings == null)
            {
                alarmDetailsSettings.ItemColumnSettings = new ColumnSettings();
            }

            if (alarmDetailsSettings.DetailColumnSettings == null)
            {
                alarmDetailsSettings.DetailColumnSettings = new ColumnSettings();
            }
            
            // Adds one row per enum member and fills only the label cell, so each detail cell
            // stays null until SetEvent or ResetEventDisplay writes it. Rows exist only after this
            // runs, so SetEvent called before Load would index an empty row collection.
            for (int i = 0; i < Enum.GetNames(typeof(AlarmItems)).Length; ++i)
            {
                this.dataGridView.Rows.Add(string.Format("{0}:", alarmItemsText[i]));
            }

            // The three alignment items in each menu share one click handler, which casts this Tag
            // back to an alignment. The Tags must therefore be set before the menus can be opened.
            detailLeftToolStripMenuItem.Tag = DataGridViewContentAlignment.MiddleLeft;
            detailMiddleToolStripMenuItem.Tag = DataGridViewContentAlignment.MiddleCenter;
            detailRightToolStripMenuItem.Tag = DataGridViewContentAlignment.MiddleRight;

            itemLeftToolStripMenuItem.Tag = DataGridViewContentAlignment.MiddleLeft;
            itemMiddleToolStripMenuItem.Tag = DataGridViewContentAlignment.MiddleCenter;
            itemRightToolStripMenuItem.Tag = DataGridViewContentAlignment.MiddleRight;

            // Cells in each column show that column's menu. The grid-level menu (grid and
            // background colour) stays on the grid from the designer.
            columnItem.ContextMenuStrip = contextMenuItemColumn;
            columnDetail.ContextMenuStrip = contextMenuDetailColumn;

            // Must run after the rows are added, because InitializeCellStyle only styles rows that
            // already exist. The returned instances are kept so that later menu choices can change
            // them in place.
            itemStyle = InitializeCellStyle(columnItem, alarmDetailsSettings.ItemColumnSettings);
            detailStyle = InitializeCellStyle(columnDetail, alarmDetailsSettings.DetailColumnSettings);

            // Subscribed only after InitializeCellStyle has set the stored widths, so restoring
            // the widths does not rewrite the settings or resize the control.
            dataGridView.ColumnWidthChanged += this.dataGridView_ColumnWidthChanged;
        }

        /// <summary>
        /// Builds one style from the settings and assigns that same instance to this column's cell
        /// in every row. Changing the instance later therefore affects the whole column.
        /// </summary>
        private DataGridViewCellStyle InitializeCellStyle(DataGridViewTextBoxColumn column, ColumnSettings columnSettings)
        {
            DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
            cellStyle.ForeColor = columnSettings.ForeColor;
            cellStyle.BackColor = columnSettings.BackColor;
            cellStyle.Alignment = columnSettings.ContentAlignment;
            cellStyle.Font = columnSettings.Font;

            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                row.Cells[column.Index].Style = cellStyle;
            }

            column.Width = columnSettings.Width;

            return cellStyle;
        }

        private void dataGridView_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Any column's width change stores both widths, which keeps the settings in step with
            // the grid.
            alarmDetailsSettings.ItemColumnSettings.Width = columnItem.Width;
            alarmDetailsSettings.DetailColumnSettings.Width = columnDetail.Width;

            // The control width follows the column widths. For example, columns of 120 and 250,
            // with a border of 10 and both margins at 6, give 120 + 250 + 10 + 6 + 6 = 392.
            this.Width = GetMinimumWidth();
        }

        /// <summary>
        /// The six handlers from here down pair a column's settings with its style. The shared
        /// helpers then update both.
        /// </summary>
        private void selectItemFontToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetCellFont(alarmDetailsSettings.ItemColumnSettings, itemStyle);
        }

        private void selectItemTextColorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetCellForeColor(alarmDetailsSettings.ItemColumnSettings, itemStyle);
        }

        private void selectItemBackgroundColorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetCellBackColor(alarmDetailsSettings.ItemColumnSettings, itemStyle);
        }

        private void selectDetailFontToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetCellFont(alarmDetailsSettings.DetailColumnSettings, detailStyle);
        }

        private void selectDetailTextColorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetCellForeColor(alarmDetailsSettings.DetailColumnSettings, detailStyle);
        }

        private void selectDetailBackgroundColorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetCellBackColor(alarmDetailsSettings.DetailColumnSettings, detailStyle);
        }

        /// <summary>
        /// Only the settings object is updated here. A cancelled dialog leaves the value as it was,
        /// because SelectColor returns its input.
        /// </summary>
        private void selectGridColorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            alarmDetailsSettings.GridColor = SelectColor(alarmDetailsSettings.GridColor);
        }

        private void selectBackgroundColorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            alarmDetailsSettings.BackgroundColor = SelectColor(alarmDetailsSettings.BackgroundColor);
        }

        private void detailAlignmentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The sender's Tag, set in InitializeDataGrid, yields MiddleLeft, MiddleCenter or
            // MiddleRight.
            detailStyle.Alignment = (DataGridViewContentAlignment)((ToolStripMenuItem)sender).Tag;
            alarmDetailsSettings.DetailColumnSettings.ContentAlignment = detailStyle.Alignment;
        }

        private void itemAlignmentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            itemStyle.Alignment = (DataGridViewContentAlignment)((ToolStripMenuItem)sender).Tag;
            alarmDetailsSettings.ItemColumnSettings.ContentAlignment = itemStyle.Alignment;
        }

        private void SetCellBackColor(ColumnSettings columnSettings, DataGridViewCellStyle style)
        {
            // The settings are written first and the style is copied from them, so both end with
            // the same colour. Cancelling rewrites the old colour.
            columnSettings.BackColor = SelectColor(columnSettings.BackColor);
            style.BackColor = columnSettings.BackColor;
        }

        private void SetCellForeColor(ColumnSettings columnSettings, DataGridViewCellStyle style)
        {
            columnSettings.ForeColor = SelectColor(columnSettings.ForeColor);
            style.ForeColor = columnSettings.ForeColor;
        }

        /// <summary>
        /// Row heights follow the font under AllCells auto-sizing, so the control is resized
        /// afterwards. The resize happens even when the dialog is cancelled.
        /// </summary>
        private void SetCellFont(ColumnSettings columnSettings, DataGridViewCellStyle style)
        {
            FontDialog fontDialog = new FontDialog();
            fontDialog.Font = columnSettings.Font;

            if (fontDialog.ShowDialog() == DialogResult.OK)
            {
                columnSettings.Font = fontDialog.Font;
                style.Font = fontDialog.Font;
            }
            fontDialog.Dispose();

            this.Height = GetMinimumHeight();
            this.Width = GetMinimumWidth();
        }

        public int GetMinimumHeight()
        {
            // Assumes every row is as tall as the first. With no rows, the current Height is kept.
            // For example, 7 rows of 22 give 154, plus the border and the vertical margins.
            return 0 >= dataGridView.Rows.Count 
                ? Height 
                : (dataGridView.Rows[0].Height * dataGridView.Rows.Count) +
                    (Height - ClientSize.Height) + dataGridView.Margin.Vertical + Margin.Vertical;
        }

        /// <summary>
        /// Sums all column widths and adds the border (Width minus ClientSize.Width) and both
        /// horizontal margins. With no columns, the current Width is returned unchanged.
        /// </summary>
        public int GetMinimumWidth()
        {
            if (0 >= dataGridView.Columns.Count)
            {
                return Width;
            }

            int width = 0;
            foreach (DataGridViewColumn column in dataGridView.Columns)
            {
                width += column.Width;
            }

            return width + (Width - ClientSize.Width) + dataGridView.Margin.Horizontal + Margin.Horizontal;
        }

        /// <summary>
        /// Returns the colour passed in when the dialog is cancelled, so callers can assign the
        /// result unconditionally.
        /// </summary>
        private Color SelectColor(Color color)
        {
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.Color = color;

            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                color = colorDialog.Color;
            }
            colorDialog.Dispose();
            return color;
        }

        public void SetEvent(IEvent iEvent)
        {
            // A null event blanks the display and returns before the lock is taken.
            if (iEvent == null)
            {
                ResetEventDisplay();
                return;
            }

            Monitor.Enter(this);
            // Clears cached culture data so that the "G" format reflects the current regional
            // settings.
            CultureInfo.CurrentCulture.ClearCachedData();

            // DateTime.MinValue marks an unacknowledged event and is shown as an empty cell. A set
            // value is formatted as stored, while the event time is converted to local time first.
            AcknowledgementDateTime = (iEvent.AcknowledgedTimeCode == DateTime.MinValue)
                                      ? string.Empty
                                      : iEvent.AcknowledgedTimeCode.ToString("G", CultureInfo.CurrentCulture.DateTimeFormat);
            EventDateTime = iEvent.TimeCode.ToLocalTime().ToString("G", CultureInfo.CurrentCulture.DateTimeFormat);
            Channel = iEvent.Camera.ToString();
            Event = iEvent.ToString();
            Severity = iEvent.Severity.ToString();
            Object1 = iEvent.Object1Type;
            Object2 = iEvent.Object2Type;
            // Tag keeps the shown event so that UpdateAcknowledgementTime can check it by
            // reference.
            this.Tag = iEvent;
            Monitor.Exit(this);
        }

        public void UpdateAcknowledgementTime(IEvent iEvent)
        {
            Monitor.Enter(this);

            // Compares references, since Tag is an object. An acknowledgement for any other event
            // instance is ignored.
            if (iEvent == this.Tag)
            {
                AcknowledgementDateTime = iEvent.AcknowledgedTimeCode.ToString("G", CultureInfo.CurrentCulture.DateTimeFormat);
            }

            Monitor.Exit(this);
        }

        private void ResetEventDisplay()
        {
            // Blanks every detail cell and forgets the event shown.
            AcknowledgementDateTime = EventDateTime = Channel = Event = Severity = Object1 = Object2 = string.Empty;
            this.Tag = null;
        }

        /// <summary>
        /// Gets or sets the date time.
        /// </summary>
        /// <value>The date time.</value>
        protected string EventDateTime
        {
            get
            {
                return this.GetValue(AlarmItems.DateTime);
            }
            set
            {
                this.SetValue(AlarmItems.DateTime, value);
            }
        }

        protected string AcknowledgementDateTime
        {
            get
            {
                return this.GetValue(AlarmItems.Acknowledged);
            }
            set
            {
                this.SetValue(AlarmItems.Acknowledged, value);
            }
        }

        protected string Channel
        {
            get
            {
                return this.GetValue(AlarmItems.Channel);
            }
            set
            {
                this.SetValue(AlarmItems.Channel, value);
            }
        }

        protected string Severity
        {
            get
            {
                return this.GetValue(AlarmItems.Severity);
            }
            set
            {
                this.SetValue(AlarmItems.Severity, value);
            }
        }

        protected string Object1
        {
            get
            {
                return this.GetValue(AlarmItems.Object1);
            }
            set
            {
                this.SetValue(AlarmItems.Object1, value);
            }
        }

        protected string Object2
        {
            get
            {
                return this.GetValue(AlarmItems.Object2);
            }
            set
            {
                this.SetValue(AlarmItems.Object2, value);
            }
        }

        protected string Event
        {
            get
            {
                return this.GetValue(AlarmItems.Event);
            }
            set
            {
                this.SetValue(AlarmItems.Event, value);
            }
        }

        private string GetValue(AlarmItems alarmItem)
        {
            // The enum ordinal is the row index, so Severity (3) reads the fourth row's detail
            // cell. The result is null if nothing has been written yet.
            return (string)this.dataGridView.Rows[(int)alarmItem].Cells[columnDetail.Index].Value;
        }

        private void SetValue(AlarmItems alarmItem, string value)
        {
            this.dataGridView.Rows[(int)alarmItem].Cells[columnDetail.Index].Value = value;
        }

        private void dataGridView_SelectionChanged(object sender, EventArgs e)
        {
            // Unselects whatever cells the user selected, so the grid never shows a selection.
            foreach (DataGridViewCell dataGridViewCell in dataGridView.SelectedCells)
            {
                dataGridViewCell.Selected = false;
            }
        }

        /// <summary>
        /// Declaration order defines the row order and must match alarmItemsText. Its member count
        /// sets how many rows InitializeDataGrid adds.
        /// </summary>
        private enum AlarmItems
        {
            DateTime,
            Channel,
            Event,
            Severity,
            Object1,
            Object2,
            Acknowledged
        }
    }
}
