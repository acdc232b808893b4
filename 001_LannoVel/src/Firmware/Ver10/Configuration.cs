/*
 * Moves the mouse configuration for this firmware between the device and the in-memory model. Read
 * pulls 96 bytes from address 32 into deviceEEPROM four at a time, and CreateConfiguration then
 * unpacks them into config. Write builds a full image from config with ConvertToEEPROM, sends only
 * the bytes that differ, and then writes the DPI. It keeps the new image as deviceEEPROM, so the
 * next write diffs against it. GetObject and GetBytes convert between those bytes and the
 * marshalled mt_eeprom_t. The CanChange methods return an error key string, or null when the edit
 * is allowed.
 */
using System;
using System.Runtime.InteropServices;
using System.Linq;

using LannoVel.Model;
using LannoVel.Config;
using LannoVel.Model.Device;
using LannoVel.Model.Bootloader;
using LannoVel.Model.Protocol;
using LannoVel.Model.Protocol.Device;
using static LannoVel.Model.HID;
using LannoVel.Firmware.Ver10;
using LannoVel.Firmware.C;
using LannoVel.Firmware.C.Ver10;
using LannoVel.Firmware.Ver10.Blocks;
using System.Xml.Serialization;

namespace LannoVel.Firmware
{
	namespace Ver10
	{
		public class Configuration : ConfigurationBase, IConfiguration
		{
			protected LannoVel.Model.Device.Type Type;

			public static IConfiguration Factory(LannoVel.Model.Device.Type type, FirmwareCharacteristics fw)
			{
				return new Configuration(type, fw);
			}

			/// <summary>
			/// The configuration struct covers 96 bytes from address 32. The signature text sits
			/// apart at 512 and takes up to 256 bytes, and the short string is capped at 15
			/// characters.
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

			/// <summary>
			/// Copies the struct's marshalled layout into a new array of Marshal.SizeOf&lt;T&gt;
			/// bytes by way of unmanaged memory, which is freed before returning.
			/// </summary>
			protected static byte[] GetBytes<T>(T obj)
			{
				int size = Marshal.SizeOf<T>();
				byte[] arr = new byte[size];
				IntPtr ptr = Marshal.AllocHGlobal(size);
				Marshal.StructureToPtr(obj, ptr, true);
				Marshal.Copy(ptr, arr, 0, size);
				Marshal.FreeHGlobal(ptr);
				return arr;
			}

			/// <summary>
			/// Null or empty input and a zero size give default(T). A buffer shorter than the
			/// struct throws, and bytes past the struct's size are ignored. The finally block frees
			/// the unmanaged copy on every path, including when PtrToStructure throws.
			/// </summary>
			protected static T GetObject<T>(byte[] buffer)
			{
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

			/// <summary>
			/// Keeps the first six characters, then writes the seventh and every later character as
			/// two lowercase hex digits, with a dash after the six and after the seventh; a
			/// character 'A' (0x41) becomes "41". Each of those characters gives only its low 8
			/// bits. A null or empty serial gives "n/a".
			/// </summary>
			public static string ReadDeviceSerial(IHID hid, IProtocol api)
			{
				var sn = hid.Serial;
				if (string.IsNullOrEmpty(sn))
				{
					return "n/a";
				}
				var buf = sn.Substring(0, 6);
				var hexAlphabet = "0123456789abcdef";
				buf += "-";
				buf += hexAlphabet[(sn[6] >> 4) & 0xf];
				buf += hexAlphabet[sn[6] & 0xf];
				buf += "-";
				foreach (var ch in sn.Skip(7))
				{
					byte val = (byte)ch;
					buf += hexAlphabet[(val >> 4) & 0xf];
					buf += hexAlphabet[val & 0xf];
				}
				return buf;
			}

			/// <summary>
			/// The revision byte packs major into the high nibble and minor into the low one:
			/// version 1.3 gives 0x13.
			/// </summary>
			public static DeviceData ReadDeviceData(IHID hid, IProtocol api)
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

			/// <summary>
			/// Expects hid already open. Each request asks for the four bytes at id, and a reply is
			/// accepted only when its byte 1 echoes byte 1 of the request. Otherwise the loop asks
			/// for the same id again, since it only advances on a match. The 96 bytes take 24
			/// accepted replies and fill deviceEEPROM 32 to 127.
			/// </summary>
			protected void Read_(IHID hid, LannoVel.Model.Protocol.Device.Ver10 protocol, IProgress<double> progress)
			{
				progress.Report(0);

				// The radio address is outside the configuration area, so it is fetched by its own
				// command and stored straight into config; CreateConfiguration carries it over.
				if (FW.MT_HAS_RADIO)
				{
					hid.Write(protocol.ReadRadioSN());
					config.config.radio_sn = protocol.UnpackRadioSN(hid.Read());
				}

				for (ushort id = 32; id < 32 + ConfigurationAreaSize; )
				{
					var send = protocol.ReadConfiguration(id);

					hid.Write(send);

					var recv = hid.Read();

					if (recv[1] == send[1])
					{
						Buffer.BlockCopy(recv, 2, deviceEEPROM, id, 4);
						id += 4;
					}

					// id starts at 32, so the ratio is taken from there and runs from 0 to 1.
					var prog = (double)(id - 32) / (double)ConfigurationAreaSize;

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

			/// <summary>
			/// Compares newEEPROM with deviceEEPROM byte by byte over the 96-byte area and sends
			/// one write command per changed byte. The command gets the offset from 32 (0 to 95),
			/// not the absolute address the read used. Each write waits for its reply before the
			/// next one. WriteDPI runs after the port is closed because it opens its own.
			/// </summary>
			protected void Write_(IHID hid, LannoVel.Model.Protocol.Device.Ver10 protocol, byte[] newEEPROM, IProgress<double> progress)
			{
				progress.Report(0);

				hid.Open();

				for (byte id = 0; id < ConfigurationAreaSize; id++)
				{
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

				WriteDPI(hid, protocol);

				progress.Report(1);
			}

			public void WriteDPI(IHID hid, IProtocol api)
			{
				var protocol = api as LannoVel.Model.Protocol.Device.Ver10;
				// The stored speed index is sent offset by 5, so index 2 goes out as 7.
				byte val = (byte)(config.config.speed_index[API.optical_device_t.optical_mouse_device] + 5);
				var send = protocol.WriteDPI(val);
				hid.Open();
				hid.Write(send);
				hid.Read();
				hid.Close();
			}

			/// <summary>
			/// Write-only; the value reaches the device only through WriteRadioSN.
			/// </summary>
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
			/// <summary>
			/// Parses colon-separated hex bytes, most significant first, so "0a:0b:0c:0d" gives
			/// 0x0A0B0C0D. Each part shifts the earlier ones up by 8, which pushes the first part
			/// out when there is a fifth. Blank input gives 0, and a part that is not hex throws
			/// from uint.Parse.
			/// </summary>
			public static uint ConvertFromRadioString(string str)
			{
				uint sn = 0;
				if (!string.IsNullOrWhiteSpace(str))
				{
					var split = str.Split(':');
					foreach (var s in split)
					{
						sn <<= 8;
						sn |= uint.Parse(s, System.Globalization.NumberStyles.HexNumber);
					}
				}
				return sn;
			}

			/// <summary>
			/// The reverse of ConvertFromRadioString, always four two-digit lowercase parts. The
			/// value 0 means no address and gives an empty string, which converts back to 0.
			/// </summary>
			public static string MakeRadioString(uint val)
			{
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

				// Taking the new image means the next Write only sends what changed after this
				// one.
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
			/// <summary>
			/// The type check alone rejects giving up the last left click. That error is dropped
			/// here when the new action is itself a left click on the pad or on a button, because
			/// the button then keeps the left click.
			/// </summary>
			public string CanChangeAction(mt_button_names_t name, ButtonRepresentation action)
			{
				if (!config.buttons.ContainsKey(name))
				{
					return null;
				}

				var error = CanChangeAction(name, action.type);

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
			/// <summary>
			/// Unknown buttons and unchanged types always pass. Otherwise text strings are refused,
			/// and some other button must still be a mouse pad or button click on the left mouse
			/// button.
			/// </summary>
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

			/// <summary>
			/// The area at 32 and the strings it points at. The signature is read from 512 even
			/// where the firmware has none; unwritten memory reads as an empty string.
			/// </summary>
			protected LannoVel.Firmware.Legacy.legacy_config_t GetLegacyConfig(mt_eeprom_t eeprom)
			{
				return new LannoVel.Firmware.Legacy.legacy_config_t
				{
					flags = eeprom.flags,
					short_string = Strings.Get(eeprom.short_string, 0, ShortStringMaxSize),
					signature = Strings.Get(deviceEEPROM, LongStringBaseAddress, LongStringMaxSize)
				};
			}

			protected override void CreateConfiguration()
			{
				// The radio address is read by its own command before this runs, so it is kept.
				var radio_sn = config.config.radio_sn;
				// Rebuilds config from scratch out of deviceEEPROM, so nothing on the old config
				// survives except radio_sn.
				config = new LannoVel.Model.Configuration();

				// Only the 96-byte area is unmarshalled; GetLegacyConfig reads the signature at
				// 512 straight from deviceEEPROM.
				var eeprom = GetObject<mt_eeprom_t>(deviceEEPROM.Skip(32).Take(ConfigurationAreaSize).ToArray());
				var legacy = GetLegacyConfig(eeprom);

				config.config = eeprom.config.Config;
				config.config.radio_sn = radio_sn;
				config.flags.flip_mouse_buttons = legacy.flags.flip_mouse_buttons;

				// Click, scroll and the web edge are switched by flags; the web edge gets its alt
				// button as AddAction would give it.
				if (legacy.flags.pad_as_left_click)
				{
					config.buttons.Add(mt_button_names_t.mt_button_click, ButtonRepresentation.get_program_type_mouse_pad(API.MOUSE_BUTTONS_t.MOUSE_BUTTON_LEFT));
				}
				if (legacy.flags.scroll_enabled)
				{
					if (legacy.flags.web_page_edge_enable)
					{
						config.buttons.Add(mt_button_names_t.mt_button_scroll, ButtonRepresentation.get_program_type_edge_scroll_web(mt_button_names_t.mt_button_click, mt_button_names_t.mt_button_virtual_0));
						config.buttons.Add(mt_button_names_t.mt_button_virtual_0, ButtonRepresentation.get_program_type_mouse_pad_alt());
					}
					else
					{
						config.buttons.Add(mt_button_names_t.mt_button_scroll, ButtonRepresentation.get_program_type_edge_scroll());
					}
				}

				// Struct buttons map in order to mt_button_1 onward. Undefined slots get no entry,
				// and ConvertToEEPROM writes missing entries back as undefined.
				for (var i = 0; i < mt_eeprom_t.button_count; i++)
				{
					var btn = Buttons.Get(eeprom.buttons[i], legacy, FW);
					if (btn.type != ProgramType.program_type_undefined)
					{
						config.buttons.Add(mt_button_names_t.mt_button_1 + i, btn);
					}
				}
			}

			/// <summary>
			/// Builds on the last image read or written, so bytes the configuration does not hold
			/// stay as they were. A string is written only when it changed.
			/// </summary>
			protected byte[] ConvertToEEPROM()
			{
				// Works on a copy, so deviceEEPROM stays the device's last known state until Write
				// replaces it.
				var image = deviceEEPROM.ToArray();
				var eeprom = GetObject<mt_eeprom_t>(image.Skip(32).Take(ConfigurationAreaSize).ToArray());
				var legacy = GetLegacyConfig(eeprom);

				eeprom.config.Config = config.config;
				eeprom.flags.flip_mouse_buttons = config.flags.flip_mouse_buttons;
				// The presence of the click and scroll entries becomes the flags again, the
				// reverse of CreateConfiguration. While scroll is off, web_page_edge_enable keeps
				// the value it was read with.
				eeprom.flags.pad_as_left_click = config.buttons.ContainsKey(mt_button_names_t.mt_button_click);
				eeprom.flags.scroll_enabled = config.buttons.ContainsKey(mt_button_names_t.mt_button_scroll);
				if (eeprom.flags.scroll_enabled)
				{
					eeprom.flags.web_page_edge_enable = config.buttons[mt_button_names_t.mt_button_scroll].type == ProgramType.program_type_edge_scroll_web;
				}

				// Text strings stay in the space that holds them; a new text goes to the short
				// string when it fits there and that space is free, else to the signature.
				string short_string = null;
				string signature = null;
				// Collects the text of each numbered button whose program is a text string, in
				// button order.
				var texts = Enumerable.Range(0, mt_eeprom_t.button_count)
					.Select(i => mt_button_names_t.mt_button_1 + i)
					.Where(name => config.buttons.ContainsKey(name) && config.buttons[name].type == ProgramType.program_type_text_string)
					.Select(name => config.buttons[name].String)
					.ToList();
				// First pass: a text equal to what already sits in a space keeps that space. If
				// the signature holds "Hello" and a button still uses it, it stays in the
				// signature even though it would fit the short string.
				foreach (var str in texts)
				{
					if (str == legacy.short_string && str.Length <= ShortStringMaxSize)
					{
						short_string = str;
					}
					else if (str == legacy.signature)
					{
						signature = str;
					}
				}
				// Second pass places the rest. When the short string is taken, a new 10-character
				// text goes to the signature. A third distinct text throws.
				foreach (var str in texts)
				{
					if (str == short_string || str == signature)
					{
						continue;
					}
					if (short_string == null && str.Length <= ShortStringMaxSize)
					{
						short_string = str;
					}
					else if (signature == null)
					{
						signature = str;
					}
					else
					{
						throw new LannoVel.Exception.Configuration.InvalidButton("No space left for text string");
					}
				}
				if (short_string != null && short_string != legacy.short_string)
				{
					Strings.Set(eeprom.short_string, 0, ShortStringMaxSize, short_string);
				}
				if (signature != null && signature != legacy.signature)
				{
					Strings.Set(image, LongStringBaseAddress, LongStringMaxSize, signature);
				}

				for (var i = 0; i < mt_eeprom_t.button_count; i++)
				{
					var name = mt_button_names_t.mt_button_1 + i;
					var btn = config.buttons.ContainsKey(name) ? config.buttons[name] : ButtonRepresentation.get_program_type_undefined();
					// Any button whose String does not equal the chosen short string gets the
					// signature command.
					var string_command = btn.String == short_string ? legacy_commands_t.legacy_command_short_string : legacy_commands_t.legacy_command_signature;
					Buttons.Set(ref eeprom.buttons[i], btn, string_command);
				}

				// Beyond this 96-byte area, only the signature bytes can differ from the image
				// that was read, and only when the signature changed.
				Buffer.BlockCopy(GetBytes(eeprom), 0, image, 32, ConfigurationAreaSize);
				return image;
			}
		}
	}
}
