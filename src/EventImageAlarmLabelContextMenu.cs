using System.ComponentModel;
using System.Windows.Forms;
using SelvoVan.CommonClasses;
using SelvoVan.CommonControls;
using SelvoVan.RetrievalControls.Properties;

namespace SelvoVan.RetrievalControls
{
	/// <summary>
	/// Context menu for the alarm label. It raises events and does not apply any choice itself, so
	/// the owning control decides what each click or edit changes.
	/// </summary>
	public class EventImageAlarmLabelContextMenu : ContextMenuStrip
	{
		private IContainer components = null;

		private ToolStripTextBox alarmIntervalTextBox;
		private ToolStripTextBox alarmDurationTextBox;

		#region Events

		public event System.EventHandler OnFontClick;

		public event System.EventHandler OnPrimaryForeColorClick;

		public event System.EventHandler OnSecondaryForeColorClick;

		public event System.EventHandler OnPrimaryBackColorClick;

		public event System.EventHandler OnSecondaryBackColorClick;

		public event System.EventHandler OnAlarmIntervalChanged;

		public event System.EventHandler OnAlarmDurationChanged;

		#endregion //Events

		public System.TimeSpan AlarmFlashingInterval
		{
			// The text box holds whole milliseconds. Text that is empty or not an integer makes
			// int.Parse throw, and so does any text after a fractional value was written by the
			// setter.
			get { return System.TimeSpan.FromMilliseconds(int.Parse(alarmIntervalTextBox.Text)); }
			// Writes the total in milliseconds, so 1.5 seconds shows as "1500". A fractional total
			// such as 0.5 ms would not parse back through the getter.
			set { alarmIntervalTextBox.Text = value.TotalMilliseconds.ToString(); }
		}

		public System.TimeSpan AlarmFlashingDuration
		{
			// The duration box is in whole seconds, unlike the interval box, which is in
			// milliseconds.
			get { return System.TimeSpan.FromSeconds(int.Parse(alarmDurationTextBox.Text)); }
			// Writes the total in seconds, so 90 seconds shows as "90". A value like 2.5 seconds
			// would not parse back as an int.
			set { alarmDurationTextBox.Text = value.TotalSeconds.ToString(); }
		}

		public EventImageAlarmLabelContextMenu()
		{
			InitializeComponent();
			// The items are added after the designer setup so that they follow whatever it
			// creates.
			InitializeMenus();
		}

		public EventImageAlarmLabelContextMenu(System.ComponentModel.IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);

			InitializeComponent();
			InitializeMenus();
		}

		private void InitializeMenus()
		{
			Items.Add(new ToolStripMenuItem(ResourcesRetrievalControls.MenuSelectFont, ResourcesRetrievalControls.Font, FontClick));
			Items.Add(new ToolStripMenuItem(ResourcesRetrievalControls.MenuSelectPrimaryTextColor, ResourcesRetrievalControls.TextColor, PrimaryForeColorClick));
			Items.Add(new ToolStripMenuItem(ResourcesRetrievalControls.MenuSelectSecondaryTextColor, ResourcesRetrievalControls.TextColor, SecondaryForeColorClick));
			Items.Add(new ToolStripMenuItem(ResourcesRetrievalControls.MenuSelectPrimaryBackgroundColor, ResourcesRetrievalControls.BackColor, PrimaryBackColorClick));
			Items.Add(new ToolStripMenuItem(ResourcesRetrievalControls.MenuSelectSecondaryBackgroundColor, ResourcesRetrievalControls.BackColor, SecondaryBackColorClick));

			alarmIntervalTextBox = new ToolStripTextBox();
			alarmDurationTextBox = new ToolStripTextBox();

			// The change events fire on focus loss or when the box's drop-down closes, not on every
			// keystroke, so listeners read the value only once editing ends. They fire even when the
			// text did not change, but not when it is no whole number.
			alarmIntervalTextBox.LostFocus += alarmIntervalTextBox_LostFocus;
			alarmDurationTextBox.LostFocus += alarmDurationTextBox_LostFocus;

			// Each text box sits in the drop-down of its own menu item, so the value is edited
			// inside a submenu.
			ToolStripMenuItem alarmIntervalMenuItem = new ToolStripMenuItem(ResourcesRetrievalControls.AlarmFlashingInterval, ResourcesRetrievalControls.Expiration, alarmIntervalTextBox);
			((ToolStripDropDownMenu)(alarmIntervalMenuItem.DropDown)).ShowImageMargin = false;
			// Mono raises no LostFocus for a box whose drop-down or menu closes.
			alarmIntervalMenuItem.DropDownClosed += alarmIntervalTextBox_LostFocus;
			Items.Add(alarmIntervalMenuItem);

			ToolStripMenuItem alarmDurationMenuItem = new ToolStripMenuItem(ResourcesRetrievalControls.AlarmFlashingDuration, ResourcesRetrievalControls.Expiration, alarmDurationTextBox);
			((ToolStripDropDownMenu)(alarmDurationMenuItem.DropDown)).ShowImageMargin = false;
			alarmDurationMenuItem.DropDownClosed += alarmDurationTextBox_LostFocus;
			Items.Add(alarmDurationMenuItem);
		}

		private void alarmIntervalTextBox_LostFocus(object sender, System.EventArgs e)
		{
			// Only a whole number of milliseconds above 0 is taken: other text would make the getter
			// throw, a negative interval the label's timer, and 0 would flip the colours only once.
			int interval;
			if (int.TryParse(alarmIntervalTextBox.Text, out interval) && interval > 0)
			{
				EventsHelper.Fire(OnAlarmIntervalChanged, sender, e);
			}
		}

		private void alarmDurationTextBox_LostFocus(object sender, System.EventArgs e)
		{
			int duration;
			if (int.TryParse(alarmDurationTextBox.Text, out duration))
			{
				EventsHelper.Fire(OnAlarmDurationChanged, sender, e);
			}
		}

		private void FontClick(object sender, System.EventArgs e)
		{
			EventsHelper.Fire(OnFontClick, sender, e);
		}

		private void PrimaryForeColorClick(object sender, System.EventArgs e)
		{
			EventsHelper.Fire(OnPrimaryForeColorClick, sender, e);
		}

		private void SecondaryForeColorClick(object sender, System.EventArgs e)
		{
			EventsHelper.Fire(OnSecondaryForeColorClick, sender, e);
		}

		private void PrimaryBackColorClick(object sender, System.EventArgs e)
		{
			EventsHelper.Fire(OnPrimaryBackColorClick, sender, e);
		}

		private void SecondaryBackColorClick(object sender, System.EventArgs e)
		{
			EventsHelper.Fire(OnSecondaryBackColorClick, sender, e);
		}

		#region dispose event
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			if (disposing)
			{
				// Mono's ToolStripMenuItem disposes neither its drop-down nor the boxes in it.
				alarmIntervalTextBox.Dispose();
				alarmDurationTextBox.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion //dispose event

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// EventImageAlarmLabelContextMenu
			// 
			this.ResumeLayout(false);

		}
		#endregion Component Designer generated code
	}
}
