/*
 * Shows a label that, once StartFlashing is called, switches back and forth between a primary and
 * a secondary colour pair for a set number of seconds and then settles on the primary pair. Its
 * settings are keyed by the control's Name and applied when the control is created. A context menu
 * changes them through events that write straight into the settings, and they are saved when the
 * label is disposed. A thread-pool timer drives the flashing and passes each tick to the UI
 * thread, and a stopwatch started with the timer decides when flashing ends.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using SelvoVan.CommonControls;

namespace SelvoVan.RetrievalControls
{
	using System.Threading;
	using System.Diagnostics;

	public class EventImageAlarmLabel : System.Windows.Forms.Label
	{
		private IContainer components = null;
		private EventImageAlarmLabelSettings settings = new EventImageAlarmLabelSettings();
		private Timer timer = null;
		/// <summary>
		/// Measures time since the current flashing run began; KillTimer resets it.
		/// </summary>
		private Stopwatch timerStopWatch = new Stopwatch();

		/// <summary>
		/// Tells the next tick which pair to switch to.
		/// </summary>
		private bool primaryColorsShown = true;

		public EventImageAlarmLabel()
		{
			InitializeComponent();
			Disposed += new EventHandler(EventImageAlarmLabel_Disposed);
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl();

			// Set before any setting is read below, so the values come from this label's own key.
			settings.SettingsKey = Name;

			Font = settings.Font;
			ForeColor = settings.PrimaryForeColor;
			BackColor = settings.PrimaryBackColor;
			InitializeMenuHandlers();
		}

		private void InitializeMenuHandlers()
		{
			EventImageAlarmLabelContextMenu contextMenu = new EventImageAlarmLabelContextMenu();

			contextMenu.OnFontClick += contextMenu_OnFontClick;
			contextMenu.OnPrimaryBackColorClick += contextMenu_OnPrimaryBackColorClick;
			contextMenu.OnSecondaryBackColorClick += contextMenu_OnSecondaryBackColorClick;
			contextMenu.OnPrimaryForeColorClick += contextMenu_OnPrimaryForeColorClick;
			contextMenu.OnSecondaryForeColorClick += contextMenu_OnSecondaryForeColorClick;

			contextMenu.OnAlarmDurationChanged += contextMenu_OnAlarmDurationChanged;
			contextMenu.OnAlarmIntervalChanged += contextMenu_OnAlarmIntervalChanged;

			contextMenu.AlarmFlashingInterval = System.TimeSpan.FromMilliseconds(settings.AlarmFlashingInterval);
			// The interval is kept in milliseconds and the duration in whole seconds.
			contextMenu.AlarmFlashingDuration = System.TimeSpan.FromSeconds(settings.AlarmFlashingDuration);

			ContextMenuStrip = contextMenu;
		}

		private void contextMenu_OnAlarmIntervalChanged(object sender, System.EventArgs e)
		{
			// The menu raises this only for a whole number above 0; a running timer keeps its old
			// period until the next restart.
			settings.AlarmFlashingInterval = (int)((EventImageAlarmLabelContextMenu)ContextMenuStrip).AlarmFlashingInterval.TotalMilliseconds;
		}

		private void contextMenu_OnAlarmDurationChanged(object sender, System.EventArgs e)
		{
			settings.AlarmFlashingDuration = (int)((EventImageAlarmLabelContextMenu)ContextMenuStrip).AlarmFlashingDuration.TotalSeconds;
		}

		private void contextMenu_OnSecondaryForeColorClick(object sender, System.EventArgs e)
		{
			// Secondary colours are not applied here; they show on the next flashing tick.
			settings.SecondaryForeColor = DGVColumnSettingDialogs.SelectColor(settings.SecondaryForeColor);
		}

		private void contextMenu_OnPrimaryForeColorClick(object sender, System.EventArgs e)
		{
			settings.PrimaryForeColor = DGVColumnSettingDialogs.SelectColor(settings.PrimaryForeColor);
			ForeColor = settings.PrimaryForeColor;
		}

		private void contextMenu_OnSecondaryBackColorClick(object sender, System.EventArgs e)
		{
			settings.SecondaryBackColor = DGVColumnSettingDialogs.SelectColor(settings.SecondaryBackColor);
		}

		private void contextMenu_OnPrimaryBackColorClick(object sender, System.EventArgs e)
		{
			settings.PrimaryBackColor = DGVColumnSettingDialogs.SelectColor(settings.PrimaryBackColor);
			BackColor = settings.PrimaryBackColor;
		}

		private void contextMenu_OnFontClick(object sender, System.EventArgs e)
		{
			Font = DGVColumnSettingDialogs.SelectFont(Font);
			settings.Font = Font;
		}

		private void EventImageAlarmLabel_Disposed(object sender, System.EventArgs e)
		{
			settings.Save();
			// No tick may come after the label is gone.
			KillTimer();
			// The menu made in InitializeMenuHandlers; there is none if OnCreateControl never ran.
			if (ContextMenuStrip != null)
			{
				ContextMenuStrip.Dispose();
			}
		}

		#region Flashing Code

		public void StartFlashing()
		{
			//This stops the flashing if a new alarm has been added.
			RestartTimer();
		}

		private void RestartTimer()
		{
			KillTimer();

			// A due time of 0 makes the first tick run at once. With a 500 ms interval and a 5 s
			// duration, ticks at about 0, 500 … 5000 ms swap colours, and the next one restores
			// the primary pair.
			timer = new System.Threading.Timer(FlashingTimerCallback, null, 0, settings.AlarmFlashingInterval);
			timerStopWatch.Start();
		}

		private void FlashingTimerCallback(object state)
		{
			// The colours are changed on the UI thread, one tick at a time; a tick that arrives
			// after the timer was stopped is dropped.
			if (InvokeRequired)
			{
				BeginInvoke(new TimerCallback(FlashingTimerCallback), state);
				return;
			}
			if (timer == null)
			{
				return;
			}
			if (timerStopWatch.Elapsed.TotalSeconds <= settings.AlarmFlashingDuration)
			{
				if (primaryColorsShown)
				{
					ForeColor = settings.SecondaryForeColor;
					BackColor = settings.SecondaryBackColor;
					primaryColorsShown = false;
				}
				else
				{
					ForeColor = settings.PrimaryForeColor;
					BackColor = settings.PrimaryBackColor;
					primaryColorsShown = true;
				}
			}
			else
			{
				ForeColor = settings.PrimaryForeColor;
				BackColor = settings.PrimaryBackColor;
				primaryColorsShown = true;
				KillTimer();
			}
		}

		private void KillTimer()
		{
			if (timer != null)
			{
				timer.Dispose();
				timer = null;
			}
			// Reset is needed as well, or the next Start would go on counting from the old elapsed
			// time.
			timerStopWatch.Stop();
			timerStopWatch.Reset();
		}

		#endregion //Flashing Code

		#region dispose event

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			// Disposing the base raises Disposed, which runs the save and timer cleanup above.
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
			// EventImageAlarmLabel
			// 
			this.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.ResumeLayout(false);

		}
		#endregion Component Designer generated code
	}
}
