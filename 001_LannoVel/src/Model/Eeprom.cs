using System;
using System.Linq;
using LannoVel.Meta;
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;
using System.Reflection;
using LannoVel.Firmware;
using Microsoft.AppCenter.Crashes;
using Microsoft.AppCenter.Analytics;
using static LannoVel.Firmware.API;
using AppCenter = Microsoft.AppCenter.AppCenter;
using LannoVel.Config;
using LannoVel.Firmware.Ver10;
using static LannoVel.Config.Firmware;
using LannoVel.Model;

namespace LannoVel.Model
{
	/// <summary>
	/// XML form of the button map: each entry is a "button" element whose "name" attribute holds
	/// the enum name.
	/// </summary>
	public class ConfigSerializableDictionary : SerializableDictionary<LannoVel.Firmware.mt_button_names_t, ButtonRepresentation>
	{
		protected override string item_name => "button";
		protected override string key_name => "name";

		protected override LannoVel.Firmware.mt_button_names_t ReadKey(XmlReader reader)
		{
			try {
				// Enum.Parse is case-sensitive here. If the attribute is missing or unknown, the
				// lookup is retried with a "revision" attribute. If that fails too, its exception
				// reaches the caller.
				return (LannoVel.Firmware.mt_button_names_t)Enum.Parse(typeof(LannoVel.Firmware.mt_button_names_t), reader.GetAttribute(key_name));
			} catch (System.Exception e) {
				Utils.PrintException(e, true, true);
				// try as a version 
				return (LannoVel.Firmware.mt_button_names_t)Enum.Parse(typeof(LannoVel.Firmware.mt_button_names_t), reader.GetAttribute("revision"));
			}
		}

		protected override ButtonRepresentation ReadValue(XmlReader reader)
		{
			XmlSerializer serializer = new XmlSerializer(typeof(ButtonRepresentation));
			try {
				// When the reader is not on a "button" element, a "version" element is accepted
				// instead.
				reader.ReadStartElement(item_name);
			} catch (System.Exception e) {
				// If fails might be a file from the future with versions
				Utils.PrintException(e, true, true);
				reader.ReadStartElement("version");
			}
			var value = (ButtonRepresentation)serializer.Deserialize(reader);
			reader.ReadEndElement();
			return value;
		}
		protected override void Write(XmlWriter writer, LannoVel.Firmware.mt_button_names_t key, ButtonRepresentation value)
		{
			// Builds a new serializer on every call.
			XmlSerializer serializer = new XmlSerializer(typeof(ButtonRepresentation));
			writer.WriteStartElement(item_name);
			writer.WriteAttributeString(key_name, key.ToString());
			serializer.Serialize(writer, value);
			writer.WriteEndElement();
		}
	}

	public class DefaultParameters
	{
		/// <summary>
		/// 0 = standard trackwheel mode, 1=mimic mouse scroll wheel
		/// </summary>
		public byte program_type_scroll;
		/// <summary>
		/// 0 = standard trackwheel mode, 1=zoom
		/// </summary>
		public byte program_type_zoom;
		/// <summary>
		/// 0 = normal fork, 1/2=steptouch only, 3=microsoft zoom
		/// </summary>
		public byte program_type_fork_static;
	}

	/// <summary>
	/// This represents the legacy config area (USBRCOSC to MONITOR TMO)
	/// </summary>
	public class ConfigArea : IEquatable<ConfigArea>
	{
		/// <summary>
		/// Number of counts per thousand seconds (1000uS) within the low-frequency clock Real-Time Counter
		/// Actual acuracy +-10000ppm based on TA = 25'C.
		/// </summary>
		[DefaultValue(0)]
		public UInt16 usbrcosc;

		/// <summary>
		/// Kept out of XML in numeric form. RadioSN carries it as a string.
		/// </summary>
		[XmlIgnore]
		public UInt32 radio_sn;

		/// <summary>
		/// 1/10th Kg
		/// </summary>
		[DefaultValue(0)]
		[XmlElement("scroll_light_level")] // OK different names so the IOExpander and Driver work
		public UInt16 scroll_threshold;

		/// <summary>
		/// 1/10th Kg
		/// </summary>
		[DefaultValue(0)]
		public UInt16 click_threshold;


		/// <summary>
		/// Sets the threshold at which no more rumbling occurs on low battery.
		/// Represened in fundamental units of ADC counts (between 0-4095 = 0-3.6V)
		/// </summary>
		[DefaultValue(0)]
		public UInt16 low_bat_limit;

		[DefaultValue(0)]
		public byte radio_channel;

		[DefaultValue(0)]
		public byte inhibit_mouse_move_tmo; // was mouse restart

		/// <summary>
		/// Not part of the 32-byte block that mt_eeprom_config_t reads and writes.
		/// </summary>
		[DefaultValue(API.ble_security_mode_t.MT_BLE_SECURE_MODE_NONE)]
		public API.ble_security_mode_t security_mode;

		/// <summary>
		/// User defined scaling factor for the Trackwheel
		/// </summary>
		[XmlIgnore]
		public byte[] scale_index; // [MT_BLE_HID_UI_SCALE_TBL_SIZE];

		/// <summary>
		/// The public property gives XML its array element names. The raw fields are XmlIgnore.
		/// </summary>
		[XmlArray("scale_index")]
		[XmlArrayItem("value")]
		public byte[] ScaleIndex { get => scale_index; set => scale_index = value; }

		/// <summary>
		/// LED Brightness of the Trackwheel LEDs & Low-Battery
		/// </summary>
		[DefaultValue(0)]
		public byte kbd_light_level;

		/// <summary>
		/// Delay for individual keys programmed to the Keyboard Interface
		/// </summary>
		[DefaultValue(0)]
		public byte keyboard_delay; // was can_pad_delay

		/// <summary>
		/// Delay for individual keys programmed to the Mouse Interface
		/// </summary>
		[DefaultValue(0)]
		public byte mouse_button_delay;

		/// <summary>
		/// Delay for individual keys programmed to the Media Control Interface
		/// </summary>
		[DefaultValue(0)]
		public byte media_button_delay;

		/// <summary>
		/// Delay for Mouse Movements (Discrete Button Press, not motion of Trackwheel)
		/// </summary>
		[DefaultValue(0)]
		public byte mouse_move_delay; // was bauble_on_time

		[DefaultValue(0)]
		public byte mouse_move_threshold; // was bauble_pad_time

		[DefaultValue(0)]
		public byte mouse_speed_threshold; // was bauble_zero_time

		[DefaultValue(0)]
		public byte fork_speed;    // mouse scale for fork 0.25x - 3x

		/// <summary>
		/// Velocity thresholds to associate with discrete velocity levels and movement steps
		/// </summary>
		[XmlIgnore]
		public byte[] speed_index;// [MT_BLE_HID_UI_SPEED_TBL_SIZE];

		[XmlArray("speed_index")]
		[XmlArrayItem("value")]
		public byte[] SpeedIndex { get => speed_index; set => speed_index = value; }

		public ConfigArea()
		{
			speed_index = new byte[2];
			scale_index = new byte[4];
		}

		/// <summary>
		/// Hashes speed_index and scale_index, the fields that Equals always compares.
		/// </summary>
		public override int GetHashCode()
		{
			return speed_index.Concat(scale_index).Aggregate(17, (hash, b) => hash * 31 + b);
		}

		/// <summary>
		/// other must not be null, because other.GetType() is called on it. Fields are matched by
		/// index, which holds only when both objects have the same runtime type.
		/// </summary>
		public bool Equals(ConfigArea other)
		{
			// If they're the same reference, return True
			if (ReferenceEquals(this, other)) {
				return true;
			}

			// Get all the fields from both objects
			var fields = GetType().GetFields();
			var otherFields = other.GetType().GetFields();

			// For each field in the fields, check them for equality with the other object;
			for (var i = 0; i < fields.Length; i++) {
				// Without SaveFactorySettings, only speed_index and scale_index are compared, and
				// every other field may differ.
				if (LannoVel.Config.Firmware.Flags.SaveFactorySettings || fields[i].Name == "speed_index" || fields[i].Name == "scale_index") {
					switch (fields[i].Name) {
						case "usbrcosc":
							//Increasing or decreasing the fast clock rate will mean no PC fingerprint matches.
							continue;
						// Arrays are compared by content, since Equals on an array compares
						// references.
						case "speed_index":
							var speed0 = fields[i].GetValue(this) as byte[];
							var otherspeed0 = otherFields[i].GetValue(other) as byte[];
							if (speed0.SequenceEqual(otherspeed0)) {
								continue;
							} else {
								Utils.WriteLine("ConfigArea differs for {0} {1}", speed0, fields[i].Name);
								return false;
							}
						case "scale_index":
							var scale0 = fields[i].GetValue(this) as byte[];
							var otherscale0 = otherFields[i].GetValue(other) as byte[];
							if (scale0.SequenceEqual(otherscale0)) {
								continue;
							} else {
								Utils.WriteLine("ConfigArea differs for {0} {1}", scale0, fields[i].Name);
								return false;
							}
					}

					// Remaining fields are value types or strings compared by value. security_mode
					// is included, although the byte block does not carry it.
					var oneValue = fields[i].GetValue(this);
					var twoValue = otherFields[i].GetValue(other);

					if (!oneValue.Equals(twoValue)) {
						Utils.WriteLine("ConfigArea differs for {0} {1}", oneValue, fields[i].Name);
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Anything that is not a ConfigArea, including null, is reported as unequal.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (!(obj is ConfigArea)) {
				return false;
			} else {
				ConfigArea other = obj as ConfigArea;

				return Equals(other);
			}
		}

		[DefaultValue("")]
		[XmlElement("radio_sn")]
		public string RadioSN { get => LannoVel.Firmware.Ver10.Configuration.MakeRadioString(radio_sn); set { radio_sn = LannoVel.Firmware.Ver10.Configuration.ConvertFromRadioString(value); } }
	}
}
