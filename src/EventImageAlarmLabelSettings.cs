/*
 * Keeps per-user display settings for the alarm label: a font, two back colours, two fore colours
 * and two flashing numbers. Each property reads and writes the settings store under its own name,
 * and the string default in its attribute is converted to the property type when no saved value
 * exists. Save writes every value back to itself before the base class saves.
 */
using System.Configuration;
using System.Drawing;

namespace SelvoVan.RetrievalControls {
    public class EventImageAlarmLabelSettings : ApplicationSettingsBase {
        [global::System.Configuration.DefaultSettingValueAttribute("Microsoft Sans Serif, 8.25pt")]
        [UserScopedSetting()]
        public Font Font {
            get {
                // The key must match the property name, and the cast fails if the stored value has
                // another type.
                return ((System.Drawing.Font)(this["Font"]));
            }
            set {
                this["Font"] = value;
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("Red")]
        [UserScopedSetting()]
        public Color PrimaryBackColor {
            get {
                return ((System.Drawing.Color)(this["PrimaryBackColor"]));
            }
            set {
                this["PrimaryBackColor"] = value;
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("Black")]
        [UserScopedSetting()]
        public Color SecondaryBackColor {
            get {
                return ((System.Drawing.Color)(this["SecondaryBackColor"]));
            }
            set {
                this["SecondaryBackColor"] = value;
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("Black")]
        [UserScopedSetting()]
        public Color PrimaryForeColor {
            get {
                return ((System.Drawing.Color)(this["PrimaryForeColor"]));
            }
            set {
                this["PrimaryForeColor"] = value;
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("Red")]
        [UserScopedSetting()]
        public Color SecondaryForeColor {
            get {
                return ((System.Drawing.Color)(this["SecondaryForeColor"]));
            }
            set {
                this["SecondaryForeColor"] = value;
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("250")]
        [UserScopedSetting()]
        public int AlarmFlashingInterval {
            get {
                // Unboxing to int needs a stored value; the default of 250 supplies one when
                // nothing has been saved.
                return ((int)(this["AlarmFlashingInterval"]));
            }
            set {
                this["AlarmFlashingInterval"] = value;
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        [UserScopedSetting()]
        public int AlarmFlashingDuration {
            get {
                return ((int)(this["AlarmFlashingDuration"]));
            }
            set {
                this["AlarmFlashingDuration"] = value;
            }
        }

        /// <summary>
        /// Mono writes a setting that still holds its default as empty text, which reads back as
        /// an empty colour and no font, so each value is set again before it is saved.
        /// </summary>
        public override void Save() {
            // Assigning each value to itself, whether it is a default or not, makes the base Save
            // write it out as an explicit value.
            foreach (SettingsProperty property in Properties) {
                this[property.Name] = this[property.Name];
            }
            base.Save();
        }
    }
}
