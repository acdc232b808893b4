using System;
using System.Runtime.InteropServices;
using System.Linq;

using LannoVel.Model;
using LannoVel.Config;
using LannoVel.Model.Device;
using LannoVel.Model.Bootloader;
using LannoVel.Model.Protocol;
using LannoVel.Model.Protocol.Device;
using static LannoVel.Model.Protocol.Base;
using static LannoVel.Model.HID;
using static LannoVel.Factory;
using LannoVel.Firmware.Ver10;
using LannoVel.Firmware.C;
using LannoVel.Firmware.C.Ver10;
using LannoVel.Firmware.Ver10.Blocks;
using System.Xml.Serialization;

namespace LannoVel.Firmware
{
	namespace Ver10
	{
		/// <summary>
		/// Configuration for devices whose settings memory is read and written one configuration
		/// byte at a time, starting at address 32. Text string programs and keyboard remapping are
		/// refused here.
		/// </summary>
		public class Configuration : ConfigurationBase, IConfiguration
		{
			protected LannoVel.Model.Device.Type Type;

			public static IConfiguration Factory(LannoVel.Model.Device.Type type, FirmwareCharacteristics fw)
			{
				return new Configuration(type, fw);
			}

			/// <summary>
			/// Number of configuration bytes past address 32 that are read and written; the area
			/// spans addresses 32 to 127.
			/// </summary>
			protected readonly ushort ConfigurationAreaSize = 96;
			protected readonly int ShortStringMaxSize = 15;
			protected readonly int LongStringMaxSize = 256;
			protected readonly int LongStringBaseAddress = 512;

			protected Configuration(LannoVel.Model.Device.Type type, FirmwareCharacteristics fw) : base(fw)
			{
				this.Type = type;
			}

			public Configuration(LannoVel.Model.Device.Type type, byte[] eeprom, FirmwareCharacteristics fw) : base (eeprom, fw)
			{
				this.Type = type;
			}

			protected static byte[] GetBytes<T>(T obj)
			{
				int size = Marshal.SizeOf<T>();
				byte[] arr = new byte[size];
				IntPtr ptr = Marshal.AllocHGlobal(size);
				// The true flag destroys whatever the buffer held before; AllocHGlobal memory is
				// uninitialised, so that destroy step runs on arbitrary contents.
				Marshal.StructureToPtr(obj, ptr, true);
				Marshal.Copy(ptr, arr, 0, size);
				Marshal.FreeHGlobal(ptr);
				return arr;
			}

			protected static T GetObject<T>(byte[] buffer)
			{
				// A null or empty buffer yields default(T) instead of throwing, so callers must
				// handle a null or zeroed result.
				if (buffer == null || buffer.Length == 0)
				{
					return default(T);
				}
				IntPtr ptr = IntPtr.Zero;
				try
				{
					int size = Marshal.SizeOf<T>();
					if (size <= 0)
					{
						return default(T);
					}
					// A longer buffer is accepted and only its first size bytes are used; a
					// shorter one throws.
					if (buffer.Length < size)
					{
						throw new LannoVel.Exception.Marshal(string.Format("Buffer smaller than needed for creation of object of type {0}", typeof(T)));
					}
					ptr = Marshal.AllocHGlobal(size);
					if (ptr != IntPtr.Zero)
					{
						Marshal.Copy(buffer, 0, ptr, size);
						return Marshal.PtrToStructure<T>(ptr);
					}
					else
					{
						throw new LannoVel.Exception.Marshal(string.Format("Couldn't allocate memory to create object of type {0}", typeof(T)));
					}
				}
				finally
				{
					if (ptr != IntPtr.Zero)
					{
						Marshal.FreeHGlobal(ptr);
					}
				}
			}

			public new static string ReadDeviceSerial(IHID hid, IProtocol api)
			{
				var sn = hid.Serial;
				if (string.IsNullOrEmpty(sn))
				{
					return "n/a";
				}
				// Keeps the first six characters as text and hex-encodes the rest, so a serial
				// shorter than seven characters throws. Example: "ABCDEF" followed by char 0x1F
				// and 0x2A gives "ABCDEF-1f-2a".
				var buf = sn.Substring(0, 6);
				var hexAlphabet = "0123456789abcdef";
				buf += "-";
				buf += hexAlphabet[(sn[6] >> 4) & 0xf];
				buf += hexAlphabet[sn[6] & 0xf];
				buf += "-";
				foreach (var ch in sn.Skip(7))
				{
					// Only the low byte of each character is kept, so characters above 0xFF lose
					// their high bits.
					byte val = (byte)ch;
					buf += hexAlphabet[(val >> 4) & 0xf];
					buf += hexAlphabet[val & 0xf];
				}
				return buf;
			}

			public new static DeviceData ReadDeviceData(IHID hid, IProtocol api)
			{
				return new DeviceData
				{
					master = new McuData
					{
						role = McuData.Role.Master,
						version = hid.Version,
					},
					revision = new hardware_version_t(hid.PID, (byte)((hid.Version.major << 4)|(hid.Version.minor))),
				};
			}

			protected void Read_(IHID hid, LannoVel.Model.Protocol.Device.Ver10 api, IProgress<double> progress)
			{
				progress.Report(0);

				var protocol = api as LannoVel.Model.Protocol.Device.Ver10;

				if (FW.MT_HAS_RADIO)
				{
					hid.Write(protocol.ReadRadioSN());
					config.config.radio_sn = protocol.UnpackRadioSN(hid.Read());
				}

				// Reads four bytes per request; id advances only when the reply echoes the
				// request's command byte, so a mismatched reply repeats the same address and can
				// loop indefinitely.
				for (ushort id = 32; id < 32 + ConfigurationAreaSize; )
				{
					var send = protocol.ReadConfiguration(id);

					hid.Write(send);

					var recv = hid.Read();

					if (recv[1] == send[1])
					{
						// Reply bytes 2 to 5 land at the same address in deviceEEPROM, which must
						// therefore be at least 128 bytes long.
						Buffer.BlockCopy(recv, 2, deviceEEPROM, id, 4);
						id += 4;
					}

					// id starts at 32, so this ratio runs from about 0.33 up to 1.33 instead of
					// from 0 to 1.
					var prog = (double)(id) / (double)ConfigurationAreaSize;

					progress.Report(prog);

					EventHandler.OnConnectionAction(".");
				}

				progress.Report(1);
			}

			public virtual void Read(IHID hid, IProtocol api)
			{
				Read(hid, api, new Progress<double>());
			}



			public virtual void Read(IHID hid, IProtocol api, IProgress<double> progress)
			{
				hid.Open();

				Read_(hid, api as LannoVel.Model.Protocol.Device.Ver10, progress);

				hid.Close();

				CreateConfiguration();
			}

			protected void Write_(IHID hid, LannoVel.Model.Protocol.Device.Ver10 protocol, byte[] newEEPROM, IProgress<double> progress)
			{
				progress.Report(0);

				hid.Open();

				for (byte id = 0; id < ConfigurationAreaSize; id++)
				{
					// Sends only the bytes that differ from the last copy read or written, one
					// byte per request; the id passed is relative to address 32.
					if (newEEPROM[32 + id] != deviceEEPROM[32 + id])
					{
						var send = protocol.WriteConfiguration(id, newEEPROM[32 + id]);
						hid.Write(send);
						hid.Read();
					}

					var prog = (double)(id) / (double)ConfigurationAreaSize;

					progress.Report(prog);
				}

				hid.Close();

				// Runs after the connection is closed because WriteDPI opens and closes its own.
				WriteDPI(hid, protocol);

				progress.Report(1);
			}

			public void WriteDPI(IHID hid, IProtocol api)
			{
				var protocol = api as LannoVel.Model.Protocol.Device.Ver10;
				// The stored speed index is sent with an offset of 5; index 3 is sent as 8.
				byte val = (byte)(config.config.speed_index[(int)API.optical_device_t.optical_mouse_device] + 5);
				var send = protocol.WriteDPI(val);
				hid.Open();
				hid.Write(send);
				hid.Read();
				hid.Close();
			}

			public uint RadioSN
			{
				set { config.config.radio_sn = value; }
			}

			public void WriteRadioSN(IHID hid, IProtocol api)
			{
				var protocol = api as LannoVel.Model.Protocol.Device.Ver10;
				var send = protocol.WriteRadioSN(config.config.radio_sn);
				hid.Open();
				hid.Write(send);
				hid.Read();
				hid.Close();
			}
			public static uint ConvertFromRadioString(string str)
			{
				uint sn = 0;
				if (!string.IsNullOrWhiteSpace(str))
				{
					var split = str.Split(':');
					foreach (var s in split)
					{
						// Each colon-separated hex group is shifted in as the next byte, so
						// "12:34:56:78" becomes 0x12345678. With more than four groups the
						// earliest bytes shift out, and a non-hex group throws FormatException.
						sn <<= 8;
						sn |= uint.Parse(s, System.Globalization.NumberStyles.HexNumber);
					}
				}
				return sn;
			}

			public static string MakeRadioString(uint val)
			{
				// Zero maps to an empty string, and ConvertFromRadioString maps empty back to
				// zero, so the two round-trip.
				if (val == 0)
				{
					return "";
				}
				return string.Format("{0:x02}:{1:x02}:{2:x02}:{3:x02}", (val >> 24) & 0xff, (val >> 16) & 0xff, (val >> 8) & 0xff, (val >> 0) & 0xff);
			}

			public virtual void Write(IHID hid, IProtocol api)
			{
				Write(hid, api, new Progress<double>());
			}
			public virtual void Write(IHID hid, IProtocol api, IProgress<double> progress)
			{
				var newEEPROM = ConvertToEEPROM();

				Write_(hid, api as LannoVel.Model.Protocol.Device.Ver10, newEEPROM, progress);

				// Replaced only after every write completes, so the next write diffs against what
				// the device now holds.
				deviceEEPROM = newEEPROM;
			}

			public string CanFit()
			{
				// For larger EEPROM we can ignore this, since we don't support remapping
				return null;
			}

			public string CanChangeFunction(byte pos, ScanCode sc)
			{
				return "CanChangeErrorNotAllowed";
			}
			public string CanChangeAction(mt_button_names_t name, ButtonRepresentation action)
			{
				if (!config.buttons.ContainsKey(name))
				{
					return null;
				}

				var error = CanChangeAction(name, action.type);

				// The replacement itself may supply the left click, which the type-only check
				// cannot see.
				if (error == "CanChangeErrorNoLeftClick")
				{
					switch (action.type)
					{
						case ProgramType.program_type_mouse_pad:
						case ProgramType.program_type_button_click:
							if (action.MouseButton == API.MOUSE_BUTTONS_t.MOUSE_BUTTON_LEFT)
							{
								error = null;
							}
							break;
						default:
							break;
					}
				}

				return error;
			}
			public virtual string CanChangeAction(mt_button_names_t name, ProgramType type)
			{
				if (!config.buttons.ContainsKey(name))
				{
					return null;
				}
				else if (config.buttons[name].type == type)
				{
					return null;
				}
				else
				{
					// We don't support text strings
					if (type == ProgramType.program_type_text_string)
					{
						return "CanChangeErrorNoStringAllowed";
					}

					bool foundLeft = false;

					// The button being changed is left out, since its current action is about to
					// be replaced.
					foreach (var kvp in config.buttons)
					{
						if (kvp.Key != name)
						{
							switch (kvp.Value.type)
							{
								case ProgramType.program_type_mouse_pad:
								case ProgramType.program_type_button_click:
									foundLeft = foundLeft || kvp.Value.MouseButton == API.MOUSE_BUTTONS_t.MOUSE_BUTTON_LEFT;
									break;
								default:
									break;
							}
						}
					}

					if (foundLeft)
					{
						return null;
					}
					else
					{
						return "CanChangeErrorNoLeftClick";
					}
				}
			}

			public virtual int GetFreeStringSpace(mt_button_names_t name)
			{
				return 0;
			}

			public virtual int GetStringLength(mt_button_names_t name, string str)
			{
				return 0;
			}
		}
	}
}
