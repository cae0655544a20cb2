/*
 * Shows a grid of events, one row per IEvent, where unacknowledged rows carry a shared alarm style
 * until the user ticks their acknowledge box or AcknowledgeEvent is called. Column layout, sort,
 * fonts, colours and the row limit are loaded per control Name from user settings at Load, edited
 * through the grid's context menu and saved when the control is disposed. Insert may be called
 * from any thread: it is marshalled to the UI thread, and each insert restyles new rows, trims the
 * grid to the row limit and reapplies the stored sort. An optional hourly timer collects the BDE
 * file names of the shown events under a lock on the grid and passes them to
 * BinaryDatabase.PurgeFiles.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using SelvoVan.CommonClasses;
using SelvoVan.CommonControls;
using SelvoVan.RetrievalControls.Properties;
using SelvoVan.XmlObjectInterfaceVersion1_2;

namespace SelvoVan.RetrievalControls
{
    /// <summary>
    /// User-scoped settings for one grid, stored binary-serialized. The grid sets SettingsKey to
    /// its own Name, so each named instance keeps separate values. Both properties read null until
    /// something has been saved, and the grid uses that to decide when to build defaults.
    /// </summary>
    internal class EventDataGridViewSettings : System.Configuration.ApplicationSettingsBase
    {
        [System.Configuration.UserScopedSetting]
        [System.Configuration.SettingsSerializeAs(System.Configuration.SettingsSerializeAs.Binary)]
        public DGVGridSettings DGVGridSettings
        {
            get { return (DGVGridSettings)this["DGVGridSettings"]; }
            set { this["DGVGridSettings"] = value; }
        }

        [System.Configuration.UserScopedSetting]
        [System.Configuration.SettingsSerializeAs(System.Configuration.SettingsSerializeAs.Binary)]
        public List<DGVColumnSettings> DGVColumnSettings
        {
            get { return (List<DGVColumnSettings>)this["DGVColumnSettings"]; }
            set { this["DGVColumnSettings"] = value; }
        }
    }

    public class EventDataGridView : UserControl
    {
        /// <summary>
        /// Column positions in the grid. Each member's numeric value is the index into headerText.
        /// Because columns are added in settings order, it is also the grid column index used by
        /// cell lookups such as dataGridView[(int)Columns.Acknowledged, row].
        /// </summary>
        private enum Columns
        {
            Acknowledged = 0,
            EventDateTime,
            Event,
            Channel,
            Severity,
            Object1,
            Object2,
            AcknowledgedDateTime
        }

        /// <summary>
        /// Header captions in the same order as Columns, read by position in
        /// InitializeDefaultDataGrid, so adding or reordering a column means changing both
        /// together.
        /// </summary>
        private readonly String[] headerText = { ResourcesRetrievalControls.HeaderTextAcknowledged, ResourcesRetrievalControls.HeaderTextEventDateTime, 
                                                 ResourcesRetrievalControls.HeaderTextEvent, ResourcesRetrievalControls.HeaderTextChannel, 
                                                 ResourcesRetrievalControls.HeaderTextSeverity, ResourcesRetrievalControls.HeaderTextObject1,
                                                 ResourcesRetrievalControls.HeaderTextObject2, ResourcesRetrievalControls.HeaderTextAcknowledgedDate };

        /// <summary>
        /// Number of rows counted as unacknowledged. It rises for every row that RowsAdded sees and
        /// falls when a row is acknowledged or an unacknowledged row is trimmed. Clear resets it to
        /// zero.
        /// </summary>
        public int AlarmRecordCount
        {
            get { return alarmRecordCount; }
            protected set { alarmRecordCount = value; }
        }
        /// <summary>
        /// One style instance shared by every alarm cell, so the alarm font and colour handlers
        /// change its properties in place and all alarm rows follow.
        /// </summary>
        private DataGridViewCellStyle alarmStyle;
        private DGVGridContextMenu gridContextMenu;
        /// <summary>
        /// Set just before code in this class selects a row, so the next UpdateSelection leaves
        /// that selection alone instead of undoing it. UpdateSelection clears it again.
        /// </summary>
        private bool clickSelection;
        private int alarmRecordCount;
        /// <summary>
        /// Both the first delay and the period of purgeTimer.
        /// </summary>
        private readonly TimeSpan bdePurgeInterval = TimeSpan.FromHours(1);
        private System.Threading.Timer purgeTimer;

        private IContainer components;
        private DataGridView dataGridView;

        private EventDataGridViewSettings settings = new EventDataGridViewSettings();

        public event OnSelectedIndexChangedEventHandler OnSelectedIndexChanged;
        public event OnItemAcknowledged OnItemAcknowledged;

        /// <summary>
        /// Grid setup runs at Load, not here, so it uses the Name and width the control has by
        /// then.
        /// </summary>
        public EventDataGridView()
        {
            Disposed += EventDataGridView_Disposed;
            Load += EventDataGridView_Load;
            InitializeComponent();
        }

        private void EventDataGridView_Load(object sender, EventArgs e)
        {
            InitializeDataGrid();
        }

        /// <summary>
        /// Persists whatever the context-menu handlers and column events changed during the
        /// session, then stops the purge timer if InitializeBdePurgeTimer started it.
        /// </summary>
        private void EventDataGridView_Disposed(object sender, EventArgs e)
        {
            settings.Save();
            if (purgeTimer != null)
            {
                purgeTimer.Dispose();
            }
        }

        private void InitializeDataGrid()
        {
            // Chooses which stored settings set this instance reads and writes. It must come
            // before the null check, which reads those settings.
            settings.SettingsKey = Name;
            // If either saved part is missing, both parts are rebuilt from the Columns defaults.
            if (settings.DGVGridSettings == null || settings.DGVColumnSettings == null)
            {
                InitializeDefaultDataGrid();
            }
            // The context menu is built first because InitializeColumns and InitializeGridSettings
            // both call into gridContextMenu.
            InitializeDataGridViewContextMenu();
            InitializeColumns();
            InitializeGridSettings();
            // Hooked only after InitializeGridSettings has created alarmStyle, which the handler
            // assigns to every new cell.
            dataGridView.RowsAdded += dataGridView_RowsAdded;
            dataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        }

        private void InitializeGridSettings()
        {
            alarmStyle = new DataGridViewCellStyle();
            alarmStyle.Font = settings.DGVGridSettings.AlarmFont;
            alarmStyle.BackColor = settings.DGVGridSettings.AlarmBackColor;
            alarmStyle.ForeColor = settings.DGVGridSettings.AlarmForeColor;
            dataGridView.GridColor = settings.DGVGridSettings.GridColor;
            dataGridView.BackgroundColor = settings.DGVGridSettings.BackgroundColor;
            gridContextMenu.SetDisplayedRecordsMenuItem(settings.DGVGridSettings.MaximumDisplayedRows);
            // Restores the sort saved by dataGridView_Sorted. SortColumnIndex is a grid column
            // index, so it depends on the columns having just been added in settings order.
            if (settings.DGVGridSettings.SortOrder != SortOrder.None)
            {
                dataGridView.Sort(dataGridView.Columns[settings.DGVGridSettings.SortColumnIndex], ColumnSortToListSortDirection(settings.DGVGridSettings.SortOrder));
            }
        }

        private static ListSortDirection ColumnSortToListSortDirection(SortOrder sortOrder)
        {
            return sortOrder == SortOrder.Ascending ? ListSortDirection.Ascending : ListSortDirection.Descending;
        }

        private void InitializeColumns()
        {
            // Columns are added in list order, which makes each column's Index equal to its
            // position in DGVColumnSettings. The width and display-index handlers rely on that
            // when they write back by e.Column.Index. Entries of any other ColumnType are skipped.
            foreach (DGVColumnSettings columnSetting in settings.DGVColumnSettings)
            {
                if (columnSetting.ColumnType == typeof(DGVCheckBoxColumn))
                {
                    DGVCheckBoxColumn column = new DGVCheckBoxColumn(columnSetting);
                    // Each column's header menu gets a separator and is handed to
                    // gridContextMenu.SetGridEventHandlers. Header clicks do not sort the column,
                    // so ordering only comes through Sort calls.
                    column.ContextMenuStrip.Items.Add(new ToolStripSeparator());
                    gridContextMenu.SetGridEventHandlers(new DGVGridContextMenuItems(column.ContextMenuStrip));
                    column.SortMode = DataGridViewColumnSortMode.NotSortable;
                    dataGridView.Columns.Add(column);
                }
                else if (columnSetting.ColumnType == typeof(DGVTextBoxColumn))
                {
                    DGVTextBoxColumn column = new DGVTextBoxColumn(columnSetting);
                    column.ContextMenuStrip.Items.Add(new ToolStripSeparator());
                    gridContextMenu.SetGridEventHandlers(new DGVGridContextMenuItems(column.ContextMenuStrip));
                    column.SortMode = DataGridViewColumnSortMode.NotSortable;
                    dataGridView.Columns.Add(column);
                }
            }
        }

        private void InitializeDataGridViewContextMenu()
        {
            // The menu is built from the same DGVGridSettings object that the handlers below
            // modify and that settings.Save writes out.
            gridContextMenu = new DGVGridContextMenu(settings.DGVGridSettings);
            dataGridView.ContextMenuStrip = gridContextMenu;
            gridContextMenu.OnColumnConfigurationChangeRequest += gridContextMenu_OnColumnConfigurationChangeRequest;
            gridContextMenu.OnAlarmBackgroundColorClick += gridContextMenu_OnAlarmBackgroundColorClick;
            gridContextMenu.OnAlarmFontClick += gridContextMenu_OnAlarmFontClick;
            gridContextMenu.OnAlarmTextColorClick += gridContextMenu_OnAlarmTextColorClick;
            gridContextMenu.OnGridFontClick += gridContextMenu_OnGridFontClick;
            gridContextMenu.OnGridTextColorClick += gridContextMenu_OnGridTextColorClick;
            gridContextMenu.OnGridBackgroundColorClick += gridContextMenu_OnGridBackgroundColorClick;
            gridContextMenu.OnCellAlignmentClick += gridContextMenu_OnCellAlignmentClick;
            gridContextMenu.OnBackgroundColorClick += gridContextMenu_OnBackgroundColorClick;
            gridContextMenu.OnGridColorClick += gridContextMenu_OnGridColorClick;
            gridContextMenu.OnDisplayedRecordsClick += gridContextMenu_OnDisplayedRecordsClick;
        }

        /// <summary>
        /// Records the last sort so InitializeGridSettings and dataGridView_RowsAdded can reapply
        /// it.
        /// </summary>
        private void dataGridView_Sorted(object sender, EventArgs e)
        {
            settings.DGVGridSettings.SortColumnIndex = dataGridView.SortedColumn.Index;
            settings.DGVGridSettings.SortOrder = dataGridView.SortOrder;
        }

        private void gridContextMenu_OnColumnConfigurationChangeRequest(object sender, EventArgs e)
        {
            // The dialog is given the settings list itself. On OK only the Visible flag is copied
            // back to the live columns, read from each column's own ColumnSettings.
            DGVColumnConfigurationForm form = new DGVColumnConfigurationForm(settings.DGVColumnSettings);
            if (DialogResult.OK == form.ShowDialog())
            {
                foreach (DataGridViewColumn column in dataGridView.Columns)
                {
                    if (column is IDGVColumnSettings)
                    {
                        column.Visible = ((IDGVColumnSettings)column).ColumnSettings.Visible;
                    }
                }
            }
        }

        /// <summary>
        /// Runs for every insert, inside Insert's lock. For e.RowIndex 3 and e.RowCount 2, rows 3
        /// and 4 get alarmStyle on each cell and alarmRecordCount rises by 2, whatever their
        /// acknowledge box holds. RemoveExtraRecords then trims the grid.
        /// </summary>
        private void dataGridView_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            for (int rowIndex = e.RowIndex; rowIndex < e.RowIndex + e.RowCount; rowIndex++)
            {
                DataGridViewRow row = dataGridView.Rows[rowIndex];
                foreach (DataGridViewCell cell in row.Cells)
                {
                    cell.Style = alarmStyle;
                }
                ++alarmRecordCount;
            }
            RemoveExtraRecords();
            // The stored sort, if any, is reapplied after each insert so new rows land in the user's
            // chosen order. Any exception from Sort is swallowed, so a bad stored column index or a
            // failed sort leaves the rows in insertion order.
            if (settings.DGVGridSettings.SortOrder != SortOrder.None)
            {
                try
                {
                    dataGridView.Sort(dataGridView.Columns[settings.DGVGridSettings.SortColumnIndex], ColumnSortToListSortDirection(settings.DGVGridSettings.SortOrder));
                }
                catch (Exception)
                {
                }
            }
        }

        private void InitializeDefaultDataGrid()
        {
            // Rebuilds both settings parts from scratch: one DGVColumnSettings per Columns member
            // in enum order, passing its position i and an equal share of the current grid width.
            settings.DGVGridSettings = new DGVGridSettings();
            settings.DGVColumnSettings = new List<DGVColumnSettings>();
            String[] columnNames = Enum.GetNames(typeof(Columns));
            // Integer division: a 429-pixel grid with eight columns gives 53 pixels each, and the
            // remainder is unused.
            int fillWidth = dataGridView.Width / columnNames.Length;
            for (int i = 0; i < columnNames.Length; i++)
            {
                DGVColumnSettings columnSettings;
                // Only the Acknowledged column becomes a check-box column; every other one is
                // text.
                if (columnNames[i] == Columns.Acknowledged.ToString())
                {
                    columnSettings = new DGVColumnSettings(columnNames[i], i, fillWidth, headerText[i], typeof(DGVCheckBoxColumn));
                }
                else
                {
                    columnSettings = new DGVColumnSettings(columnNames[i], i, fillWidth, headerText[i], typeof(DGVTextBoxColumn));
                }
                settings.DGVColumnSettings.Add(columnSettings);
            }
        }

        private void dataGridView_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Indexes the settings list by the column's grid index, relying on InitializeColumns
            // having added columns in list order.
            settings.DGVColumnSettings[e.Column.Index].Width = e.Column.Width;
        }

        private void dataGridView_ColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Stores the new position so the user's column reordering is saved with the rest of
            // the settings.
            settings.DGVColumnSettings[e.Column.Index].DisplayIndex = e.Column.DisplayIndex;
        }

        private void dataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex -1 is the header row and is ignored. A click on the acknowledge cell
            // acknowledges the row and fires OnItemAcknowledged. It does not select the row or
            // fire OnSelectedIndexChanged.
            if (e.ColumnIndex == (int)Columns.Acknowledged && e.RowIndex >= 0)
            {
                AcknowledgeRow(e, true);
                return;
            }
            else if (e.RowIndex >= 0)
            {
                // Mono raises CellClick before its own mouse-down selection, the old row still selected.
                dataGridView.ClearSelection();
                // Marks the selection as made here so the SelectionChanged that follows keeps it.
                clickSelection = true;
                dataGridView.Rows[e.RowIndex].Selected = true;
                // The row's Tag is the IEvent stored by Insert.
                EventsHelper.Fire(OnSelectedIndexChanged, sender, new EventObjectEventArgs((IEvent)dataGridView.Rows[e.RowIndex].Tag));
            }
        }

        private void gridContextMenu_OnBackgroundColorClick(object sender, EventArgs e)
        {
            // The colour dialog starts from the current value. The result is stored in settings
            // first and then shown on the grid.
            settings.DGVGridSettings.BackgroundColor = DGVColumnSettingDialogs.SelectColor(settings.DGVGridSettings.BackgroundColor);
            dataGridView.BackgroundColor = settings.DGVGridSettings.BackgroundColor;
            Refresh();
        }

        private void gridContextMenu_OnGridColorClick(object sender, EventArgs e)
        {
            settings.DGVGridSettings.GridColor = DGVColumnSettingDialogs.SelectColor(settings.DGVGridSettings.GridColor);
            dataGridView.GridColor = settings.DGVGridSettings.GridColor;
            Refresh();
        }

        private void gridContextMenu_OnAlarmFontClick(object sender, EventArgs e)
        {
            settings.DGVGridSettings.AlarmFont = DGVColumnSettingDialogs.SelectFont(settings.DGVGridSettings.AlarmFont);
            // alarmStyle is shared by all alarm cells, so updating it restyles them without
            // touching the rows.
            alarmStyle.Font = settings.DGVGridSettings.AlarmFont;
            Refresh();
        }

        private void gridContextMenu_OnAlarmBackgroundColorClick(object sender, EventArgs e)
        {
            settings.DGVGridSettings.AlarmBackColor = DGVColumnSettingDialogs.SelectColor(settings.DGVGridSettings.AlarmBackColor);
            alarmStyle.BackColor = settings.DGVGridSettings.AlarmBackColor;
            Refresh();
        }

        private void gridContextMenu_OnAlarmTextColorClick(object sender, EventArgs e)
        {
            settings.DGVGridSettings.AlarmForeColor = DGVColumnSettingDialogs.SelectColor(settings.DGVGridSettings.AlarmForeColor);
            alarmStyle.ForeColor = settings.DGVGridSettings.AlarmForeColor;
            Refresh();
        }

        private void gridContextMenu_OnCellAlignmentClick(object sender, EventArgs e)
        {
            // The menu item's Tag carries the alignment; any other sender is ignored. The
            // alignment goes into both the live column style and its saved CellSettings, so it
            // persists.
            if (sender is ToolStripMenuItem)
            {
                DataGridViewContentAlignment alignment = (DataGridViewContentAlignment)((ToolStripMenuItem)sender).Tag;
                foreach (DataGridViewColumn column in dataGridView.Columns)
                {
                    if (column is IDGVColumnSettings)
                    {
                        column.DefaultCellStyle.Alignment = alignment;
                        ((IDGVColumnSettings)column).ColumnSettings.CellSettings.ContentAlignment = alignment;
                    }
                }
                Refresh();
            }
        }

        private void gridContextMenu_OnGridBackgroundColorClick(object sender, EventArgs e)
        {
            // The dialog starts from the Event column's saved back colour, which stands for the
            // whole grid. The choice is then written to every settings-backed column.
            Color selectedColor = DGVColumnSettingDialogs.SelectColor(settings.DGVColumnSettings[(int)Columns.Event].CellSettings.BackColor);
            foreach (DataGridViewColumn column in dataGridView.Columns)
            {
                if (column is IDGVColumnSettings)
                {
                    column.DefaultCellStyle.BackColor = selectedColor;
                    ((IDGVColumnSettings)column).ColumnSettings.CellSettings.BackColor = selectedColor;
                }
            }
            Refresh();
        }

        private void gridContextMenu_OnGridTextColorClick(object sender, EventArgs e)
        {
            Color selectedColor = DGVColumnSettingDialogs.SelectColor(settings.DGVColumnSettings[(int)Columns.Event].CellSettings.ForeColor);
            foreach (DataGridViewColumn column in dataGridView.Columns)
            {
                if (column is IDGVColumnSettings)
                {
                    column.DefaultCellStyle.ForeColor = selectedColor;
                    ((IDGVColumnSettings)column).ColumnSettings.CellSettings.ForeColor = selectedColor;
                }
            }
            Refresh();
        }

        private void gridContextMenu_OnGridFontClick(object sender, EventArgs e)
        {
            // Unlike the colour handlers, the font goes only to text-box columns, so the
            // acknowledge check-box column keeps its font.
            Font selectedFont = DGVColumnSettingDialogs.SelectFont(settings.DGVColumnSettings[(int)Columns.Event].CellSettings.Font);
            foreach (DataGridViewColumn column in dataGridView.Columns)
            {
                if (column is DGVTextBoxColumn)
                {
                    column.DefaultCellStyle.Font = selectedFont;
                    ((DGVTextBoxColumn)column).ColumnSettings.CellSettings.Font = selectedFont;
                }
            }
            Refresh();
        }

        private void gridContextMenu_OnDisplayedRecordsClick(object sender, EventArgs e)
        {
            if (sender is ToolStripMenuItem)
            {
                // The menu item's Tag carries the new row limit. Rows already above the limit stay
                // until the next insert, when RemoveExtraRecords trims them.
                settings.DGVGridSettings.MaximumDisplayedRows = (int)((ToolStripMenuItem)sender).Tag;
            }
            Refresh();
        }

        private void RemoveExtraRecords()
        {
            // Trims from the bottom. With a limit of 100 and 102 rows, the rows at indexes 101 and
            // then 100 are removed. Each is checked with IsAlarm first, so alarmRecordCount drops
            // only for unacknowledged rows.
            while (dataGridView.Rows.Count > settings.DGVGridSettings.MaximumDisplayedRows)
            {
                if (IsAlarm(dataGridView.RowCount - 1))
                {
                    --alarmRecordCount;
                }
                dataGridView.Rows.RemoveAt(dataGridView.RowCount - 1);
            }
        }

        /// <summary>
        /// Signature used to re-enter Insert on the UI thread.
        /// </summary>
        private delegate void InsertDelegate(int rowIndex, IEvent iEvent);

        public void Insert(int rowIndex, IEvent iEvent)
        {
            // Calls from other threads take the else branch and block in Invoke until the UI
            // thread has run Insert.
            if (!InvokeRequired)
            {
                // Shares this lock with PurgeFilesThread, which reads the rows on a timer thread.
                lock (dataGridView)
                {
                    dataGridView.SuspendLayout();
                    // Any exception while building or inserting the row is swallowed, so the
                    // caller gets no signal; ResumeLayout still runs.
                    try
                    {
                        DataGridViewRow row = new DataGridViewRow();
                        // Values follow Columns order. The acknowledge box starts false, which
                        // IsAlarm and AcknowledgeRow later cast to bool. The acknowledged-time
                        // cell starts empty.
                        row.CreateCells(dataGridView,
                                        false,
                                        iEvent.TimeCode.ToLocalTime(),
                                        iEvent.ToString(),
                                        iEvent.CameraName,
                                        iEvent.Severity,
                                        iEvent.Object1Type,
                                        iEvent.Object2Type,
                                        String.Empty);
                        row.Tag = iEvent;
                        // Raises RowsAdded, which styles the row, trims the grid and re-sorts, all
                        // while the lock is held.
                        dataGridView.Rows.Insert(rowIndex, row);
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                    }
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        dataGridView.ResumeLayout();
                    }
                }
            }
            else
            {
                Invoke(new InsertDelegate(Insert), rowIndex, iEvent);
            }
        }

        /// <summary>
        /// Acknowledges every row tagged with this same IEvent instance, compared by reference. It
        /// does not fire OnItemAcknowledged or change the event's AcknowledgedTimeCode.
        /// </summary>
        public void AcknowledgeEvent(IEvent iEvent)
        {
            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                if (row.Tag == iEvent)
                {
                    AcknowledgeRow(new DataGridViewCellEventArgs((int)Columns.Acknowledged, row.Index), false);
                }
            }
        }

        /// <summary>
        /// A row is an alarm while its acknowledge box is false. Indexes outside the grid give
        /// false.
        /// </summary>
        private bool IsAlarm(int rowIndex)
        {
            if (rowIndex >= 0 && rowIndex < dataGridView.RowCount)
            {
                DataGridViewCheckBoxCell acknowledgeCheckBoxCell = (DataGridViewCheckBoxCell)dataGridView[(int)Columns.Acknowledged, rowIndex];
                return !(bool)acknowledgeCheckBoxCell.Value;
            }
            return false;
        }

        /// <summary>
        /// Does nothing for a row already acknowledged, so the count falls once per row. Otherwise
        /// it ticks the box and stamps the current local time into the acknowledged-time column. It
        /// then clears each cell's own style so the row falls back to the column defaults, and
        /// lowers alarmRecordCount.
        /// </summary>
        private void AcknowledgeRow(DataGridViewCellEventArgs e, Boolean propagateAcknowledgement)
        {
            DataGridViewCheckBoxCell acknowledgeCheckBoxCell = (DataGridViewCheckBoxCell)dataGridView[e.ColumnIndex, e.RowIndex];
            DateTime acknowledgeDateTime = DateTime.Now;
            if ((bool)acknowledgeCheckBoxCell.Value == false)
            {
                acknowledgeCheckBoxCell.Value = true;
                dataGridView[(int)Columns.AcknowledgedDateTime, e.RowIndex].Value = acknowledgeDateTime;
                foreach (DataGridViewCell cell in dataGridView.Rows[e.RowIndex].Cells)
                {
                    cell.Style = null;
                }
                --alarmRecordCount;
                if (propagateAcknowledgement)
                {
                    // Only user clicks propagate. The acknowledge time is written to the IEvent
                    // itself before OnItemAcknowledged fires with it.
                    EventObjectEventArgs eventObjectEventArgs = new EventObjectEventArgs((IEvent)dataGridView.Rows[e.RowIndex].Tag);
                    eventObjectEventArgs.IEvent.AcknowledgedTimeCode = acknowledgeDateTime;
                    EventsHelper.Fire(OnItemAcknowledged, this, eventObjectEventArgs);
                }
            }
        }

        public int Count
        {
            // Includes acknowledged rows. No placeholder new row is counted, because
            // AllowUserToAddRows is off.
            get { return dataGridView.Rows.Count; }
        }

        public void Clear()
        {
            // Under the lock that PurgeFilesThread reads the rows in.
            lock (dataGridView)
            {
                dataGridView.Rows.Clear();
            }
            // Rows.Clear does not go through RemoveExtraRecords, so the count is reset here
            // directly.
            alarmRecordCount = 0;
        }

        /// <summary>
        /// Selects the first row tagged with this IEvent, compared by reference; setting Selected
        /// raises SelectionChanged, which keeps it because clickSelection is set. If no row
        /// matches, the flag is cleared and UpdateSelection deselects the first selected row.
        /// </summary>
        public void SelectEvent(IEvent iEvent)
        {
            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                if (row.Tag == iEvent)
                {
                    // Mono's grid keeps the old row selected beside the new one, even without
                    // MultiSelect.
                    dataGridView.ClearSelection();
                    clickSelection = true;
                    row.Selected = true;
                    return;
                }
            }
            clickSelection = false;
            UpdateSelection();
        }

        private void dataGridView_SelectionChanged(object sender, EventArgs e)
        {
            UpdateSelection();
        }

        /// <summary>
        /// Deselects the first selected row unless clickSelection says this class just made the
        /// selection. The flag is used up either way, so it covers one SelectionChanged.
        /// </summary>
        private void UpdateSelection()
        {
            if (clickSelection == false && dataGridView.SelectedRows.Count > 0)
            {
                dataGridView.SelectedRows[0].Selected = false;
            }
            clickSelection = false;
        }


        /// <summary>
        /// Up and Down move the selected row by one: from row 5, Down selects row 6 and fires
        /// OnSelectedIndexChanged. At the first or last row the move is dropped. Any other key
        /// leaves indexMovement at 0, so the current row is reselected and the event fires again.
        /// </summary>
        private void dataGridView_KeyDown(object sender, KeyEventArgs e)
        {
            int indexMovement = 0;
            if (e.KeyData == Keys.Up)
            {
                indexMovement = -1;
            }
            else if (e.KeyData == Keys.Down)
            {
                indexMovement = 1;
            }
            if (dataGridView.SelectedRows.Count > 0)
            {
                int newIndex = dataGridView.SelectedRows[0].Index + indexMovement;
                if (newIndex >= 0 && newIndex < dataGridView.Rows.Count)
                {
                    dataGridView.SelectedRows[0].Selected = false;
                    clickSelection = true;
                    dataGridView.Rows[newIndex].Selected = true;
                    // Set again after the selection, so one more SelectionChanged also keeps the
                    // row.
                    clickSelection = true;
                    EventsHelper.Fire(OnSelectedIndexChanged, sender, new EventObjectEventArgs((IEvent)dataGridView.Rows[newIndex].Tag));
                    // Mono's grid then moves its own current cell and selection too, raising
                    // SelectionChanged twice, which undoes the row; it is selected again once the
                    // key is handled.
                    BeginInvoke(new Action<IEvent>(SelectEvent), dataGridView.Rows[newIndex].Tag);
                }
            }
        }

        /// <summary>
        /// Nothing in this class calls this, so nothing is purged until it is called. The first run
        /// comes one hour after the call and then hourly, on a thread-pool thread.
        /// </summary>
        public void InitializeBdePurgeTimer()
        {
            purgeTimer = new System.Threading.Timer(PurgeFilesThread, null, bdePurgeInterval, bdePurgeInterval);
        }

        /// <summary>
        /// Runs off the UI thread, so the rows are read only under the lock that Insert and Clear
        /// take. The list keeps each distinct BDEImageFileName once, and the purge call runs after
        /// the lock is released.
        /// </summary>
        private void PurgeFilesThread(Object state)
        {
            List<String> bdeFileNames = new List<String>();
            lock (dataGridView)
            {
                foreach (DataGridViewRow row in dataGridView.Rows)
                {
                    String name = ((IEvent)row.Tag).BDEImageFileName;
                    if (!bdeFileNames.Contains(name))
                    {
                        bdeFileNames.Add(name);
                    }
                }
            }
            BinaryDatabase.PurgeFiles(bdeFileNames);
        }

        /// <summary>
        /// Designer-standard disposal. Saving the settings and stopping the timer happen in the
        /// Disposed handler instead.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a read-only grid that fills the control, with no row headers, no
        /// user-added rows and no multiselect. Selection starts as CellSelect, and
        /// InitializeDataGrid switches it to FullRowSelect. The grid events wired here go to the
        /// handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGridView = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AllowUserToOrderColumns = true;
            this.dataGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView.Location = new System.Drawing.Point(0, 0);
            this.dataGridView.MultiSelect = false;
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.ReadOnly = true;
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridView.ShowEditingIcon = false;
            this.dataGridView.Size = new System.Drawing.Size(429, 233);
            this.dataGridView.TabIndex = 0;
            this.dataGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView_KeyDown);
            this.dataGridView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellClick);
            this.dataGridView.ColumnDisplayIndexChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridView_ColumnDisplayIndexChanged);
            this.dataGridView.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridView_ColumnWidthChanged);
            this.dataGridView.SelectionChanged += new System.EventHandler(this.dataGridView_SelectionChanged);
            this.dataGridView.Sorted += new System.EventHandler(this.dataGridView_Sorted);
            // 
            // EventDataGridView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dataGridView);
            this.Name = "EventDataGridView";
            this.Size = new System.Drawing.Size(429, 233);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
