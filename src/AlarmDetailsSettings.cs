/*
 * Holds per-user display settings for an alarm details view, plus a serializable record of one
 * grid column's look. Colours and size have text defaults that their type converters parse, while
 * the two column records are stored in binary form and have no default. BindSettings ties only the
 * two colours to a control, so callers read and write the size and column records directly.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.Drawing.Design;
using System.Security.Permissions;
using System.Windows.Forms;
using SelvoVan.CommonClasses;
using SelvoVan.CommonControls;
using SelvoVan.RetrievalControls.Properties;

namespace SelvoVan.RetrievalControls
{
	class AlarmDetailsSettings : CommonSettings
	{
		[UserScopedSetting]
		[SettingsSerializeAs(SettingsSerializeAs.Binary)]
		public ColumnSettings ItemColumnSettings
		{
			// The key string must match the property name, since the settings base looks values up
			// by it.
			get { return (ColumnSettings)this["ItemColumnSettings"]; }
			set { this["ItemColumnSettings"] = value; }
		}

		[UserScopedSetting]
		[SettingsSerializeAs(SettingsSerializeAs.Binary)]
		public ColumnSettings DetailColumnSettings
		{
			get { return (ColumnSettings)this["DetailColumnSettings"]; }
			set { this["DetailColumnSettings"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("Control")]
		public Color BackgroundColor
		{
			get { return (Color)this["BackgroundColor"]; }
			set { this["BackgroundColor"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("Gray")]
		public Color GridColor
		{
			get { return (Color)this["GridColor"]; }
			set { this["GridColor"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("200,200")]
		public Size Size
		{
			get { return (Size)this["Size"]; }
			set { this["Size"] = value; }
		}

		public override void BindSettings(System.Windows.Forms.Control control)
		{
			BindSetting(control, "BackgroundColor");
			BindSetting(control, "GridColor");
		}
	}

	[Serializable()]
	public class ColumnSettings
	{
		/// <summary>
		/// A new record starts with these values.
		/// </summary>
		private int width = 100;
		private Font font = new Font("Microsoft Sans Serif", 8.25f);
		private Color backColor = Color.White;
		private Color foreColor = Color.Black;
		private DataGridViewContentAlignment contentAlignment = DataGridViewContentAlignment.MiddleLeft;

		public int Width
		{
			get { return width; }
			set { width = value; }
		}

		public Font Font
		{
			get { return font; }
			set { font = value; }
		}

		public Color BackColor
		{
			get { return backColor; }
			set { backColor = value; }
		}

		public Color ForeColor
		{
			get { return foreColor; }
			set { foreColor = value; }
		}

		public DataGridViewContentAlignment ContentAlignment
		{
			get { return contentAlignment; }
			set { contentAlignment = value; }
		}
	}
}
