using System;
using System.Collections.Generic;
using System.Linq;

using LannoVel.Exception;
using LannoVel.Model;
using LannoVel.Model.Device;
using LannoVel.Model.Protocol;
using LannoVel.Model.Protocol.Device;
using static LannoVel.Model.HID;
using LannoVel.Firmware.C;

namespace LannoVel.Firmware
{
	namespace Ver4x
	{
		public abstract class Base : ConfigurationBase
		{
			public Base(FirmwareCharacteristics fw) : base(fw) { }

			/// <summary>
			/// Encodes text as runs of scan codes that share modifiers, closed by 0xFF. A modifier
			/// change starts a new run, as does a run once it reaches 255 codes.
			/// </summary>
			public static List<byte> ConvertStringToEeprom(string str)
			{
				var eeprom = new List<byte>();
				var buffer = new List<byte>();
				byte mods = 0;

				for (int i = 0; i < str.Length; ++i)
				{
					var (sc, m) = CharToScanCode(str[i]);

					// buffer.Count > 254 closes a run once it holds 255 codes, keeping the length
					// byte written by AddStringBuffer within one byte.
					if (mods != m || buffer.Count > 254)
					{
						if (buffer.Count != 0)
						{
							AddStringBuffer(ref eeprom, mods, buffer);
							buffer.Clear();
						}
					}

					mods = m;

					buffer.Add((byte)sc);
				}

				if (buffer.Count != 0)
				{
					AddStringBuffer(ref eeprom, mods, buffer);
				}

				eeprom.Add(0xff); // Terminator

				return eeprom;
			}

			protected static void AddStringBuffer(ref List<byte> eeprom, byte mods, List<byte> buf)
			{
				// The header high nibble marks the run type: 0x40 means no modifiers and 0x30
				// means a modifiers byte follows. The low nibble holds lengths 0 to 14, and 15
				// means an explicit length byte follows. Example: 3 unmodified codes give 0x43,
				// then the codes; 20 modified codes give 0x3F, mods, 20, then the codes.
				var mask = mods == 0 ? (byte)0x40 : (byte)0x30;
				if (buf.Count < 15)
				{
					eeprom.Add((byte)(mask | buf.Count));
				}
				else
				{
					eeprom.Add((byte)(mask | 15));
				}
				if (mods != 0)
				{
					eeprom.Add(mods);
				}
				if (buf.Count >= 15)
				{
					eeprom.Add((byte)buf.Count);
				}
				for (int i = 0; i < buf.Count; ++i)
				{
					eeprom.Add(buf[i]);
				}
			}

			/// <summary>
			/// Gets the number of EEPROM bytes the string takes.
			/// </summary>
			/// <param name="name">Name.</param>
			/// <param name="str">String.</param>
			public static int GetStringLength(mt_button_names_t name, string str)
			{
				// Measures by encoding the whole string, terminator included, so an empty string
				// counts 1 byte.
				return ConvertStringToEeprom(str).Count;
			}
		}
	}
}
