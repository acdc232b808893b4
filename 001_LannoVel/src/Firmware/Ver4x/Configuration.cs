/*
 * Shared read and write logic for firmware that keeps its configuration as one EEPROM image,
 * reached through raw memory commands. Read fills deviceEEPROM in blocks of the protocol's read
 * size, and CreateConfiguration resets config and lets the subclass's CreateConfiguration_ parse
 * it. Write encodes through ConvertToEEPROM_, merges the result into a copy of the last image,
 * sends only changed stretches, then commits and resets the device. The space checks run
 * ConvertToEEPROM_ as a trial and then read current_eeprom_usage. Each device exchange closes the
 * port in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

using LannoVel.Model;
using LannoVel.Config;
using LannoVel.Model.Device;
using LannoVel.Model.Bootloader;
using LannoVel.Model.Protocol;
using LannoVel.Model.Protocol.Device;
using LannoVel.Firmware.Ver4x;
using LannoVel.Firmware.C;
using static LannoVel.Model.HID;
using System.Threading;
using System.Xml.Serialization;

namespace LannoVel.Firmware.Ver4x
{
	public abstract partial class Configuration<Protocol> : Base, IConfiguration
		where Protocol : LannoVel.Model.Protocol.Device.Ver4x, IProtocol
	{
		/// <summary>
		/// Compared with the EEPROM and program-area sizes by the free-space methods, which run
		/// ConvertToEEPROM_ just before reading it.
		/// </summary>
		protected int current_eeprom_usage;

		public abstract int GetProgramSize(ButtonRepresentation btn);

		protected abstract IEeprom CreateConfiguration_();

		protected abstract IEeprom ConvertToEEPROM_();

		public Configuration(FirmwareCharacteristics fw) : base(fw)
		{
		}

		/// <summary>
		/// The serial comes from its own request, and the port is closed even if the read throws.
		/// </summary>
		public static string ReadDeviceSerial(IHID hid, IProtocol api)
		{
			var protocol = api as Protocol;
			hid.Open();
			try
			{
				hid.Write(protocol.ReadSerial());
				return protocol.UnpackSerial(hid.Read());
			}
			finally
			{
				hid.Close();
			}
		}

		/// <summary>
		/// With two MCUs the read is tried up to 8 times, 42 ms apart. A read timeout only uses up
		/// a try; a missing key or any other exception is rethrown at once. If both the slave crc
		/// and the slave version are zero, the reply is retried, except on the last try, where it
		/// is accepted with that blank slave. A timeout on the last try throws ReadTimeout.
		/// </summary>
		public static DeviceData ReadDeviceData(IHID hid, IProtocol api, bool dual)
		{
			var protocol = api as Protocol;
			DeviceData data = null;
			hid.Open();
			try
			{
				if (!dual)
				{
					hid.Write(protocol.ReadDeviceData(false));
					return protocol.UnpackDeviceData(hid.Read());
				}
				else
				{
					int max_tries = 8;

					while (data == null)
					{
						--max_tries;
						try
						{
							hid.Write(protocol.ReadDeviceData(false));
							data = protocol.UnpackDeviceData(hid.Read());
						}
						catch (LannoVel.Exception.Device.ReadTimeout e)
						{
							Utils.PrintException(e, false, true);
						}
						catch (KeyNotFoundException e)
						{
							Utils.PrintException(e, false, true);
							throw e;
						}
						catch (System.Exception e)
						{
							Utils.PrintException(e, true, true);
							throw e;
						}
						if (data == null)
						{
							if (max_tries == 0)
							{
								throw new LannoVel.Exception.Device.ReadTimeout("Could not read important data");
							}
							Utils.WriteLine("Could not read important data from device, retrying");
							Thread.Sleep(42);
						}
						else if (data.slave.crc == 0 && (ushort)data.slave.version == 0)
						{
							if (max_tries == 0)
							{
								Utils.WriteLine("Slave MCU did not respond, mark it as in bootloader");
								// Eat it
							}
							else
							{
								data = null;
								Thread.Sleep(42);
							}
						}
					}

					if (max_tries == 0)
					{
						Utils.WriteLine("Read device data failed");
					}else{
						Utils.WriteLine("Read device data succeeded with {0} tries left", max_tries);
					}

					return data;
				}
			}
			finally
			{
				hid.Close();
			}
		}

		public void Read(IHID hid, IProtocol api)
		{
			Read(hid, api, new Progress<double>());
		}
		public void Read(IHID hid, IProtocol api, IProgress<double> progress)
		{
			var protocol = api as Protocol;

			progress.Report(0);

			hid.Open();
			try
			{
				Utils.WriteLine("Got protocol: {0}", protocol);

				byte readSize = protocol.MaxMemReadSize;

				// id advances by readSize, and each reply's data starts at byte 1. A read timeout
				// gets exactly one repeat of the same request, and a second timeout propagates
				// after the port is closed.
				for (ushort id = 0; id < deviceEEPROM.Length; )
				{
					byte[] recv;
					try
					{
						hid.Write(protocol.MemoryRead(id, readSize));
						recv = hid.Read();
					}
					catch (LannoVel.Exception.Device.ReadTimeout e)
					{
						Utils.PrintException(e, true, true);
						hid.Write(protocol.MemoryRead(id, readSize));
						recv = hid.Read();
					}
					Buffer.BlockCopy(recv, 1, deviceEEPROM, id, readSize);

					var prog = (double)(id) / (double)(deviceEEPROM.Length);
					progress.Report(prog);
					EventHandler.OnConnectionAction(".");

					id += readSize;
				}
			}
			finally
			{
				hid.Close();
			}

			CreateConfiguration();

			// When minor is 2 and patch is below 23, whatever the major, every scroll button's
			// speed is reset to the firmware default with its sign kept. The button is removed and
			// added again so the changed value replaces the stored one.
			if (hid.Version.minor == 2 && hid.Version.patch < 23)
			{
				for (mt_button_names_t id = mt_button_names_t.mt_button_click; id < mt_button_names_t.mt_n_buttons; ++id)
				{
					if (config.buttons.ContainsKey(id))
					{

						var btn = config.buttons[id];
						if (btn.type == ProgramType.program_type_scroll)
						{
							// Reset speed
							btn.Speed = btn.Speed < 0 ? -FW.DefaultParameters.program_type_scroll : FW.DefaultParameters.program_type_scroll;
							config.buttons.Remove(id);
							config.buttons.Add(id, btn);
						}
					}
				}
			}

			progress.Report(1);
		}

		public void Write(IHID hid, IProtocol api)
		{
			Write(hid, api, new Progress<double>());
		}
		public void Write(IHID hid, IProtocol api, IProgress<double> progress)
		{
			var protocol = api as Protocol;

			progress.Report(0);

			// For the same versions, the scroll speed is set to 120 with its sign before encoding,
			// whatever the user chose. Read turns it back into the default.
			if (hid.Version.minor == 2 && hid.Version.patch < 23)
			{
				for (mt_button_names_t id = mt_button_names_t.mt_button_click; id < mt_button_names_t.mt_n_buttons; ++id)
				{
					if (config.buttons.ContainsKey(id))
					{
						var btn = config.buttons[id];
						if (btn.type == ProgramType.program_type_scroll)
						{
							btn.Speed = btn.Speed < 0 ? -120 : 120;
							config.buttons.Remove(id);
							config.buttons.Add(id, btn);
						}
					}
				}
			}

			Utils.WriteLine("Got protocol: {0}", protocol);
			hid.Open();
			byte[] newEEPROM;
			try
			{
				// The boot LED blinks fast during the write and is switched off after the commit.
				hid.Write(protocol.SetLedState(API.CMD.LED.LED_BOOT, API.CMD.LED_MODE.LED_TOGGLE_FAST));
				hid.Read();

				// The factory-settings flag applies to this write and is then cleared, unless the
				// application runs in internal mode.
				newEEPROM = ConvertToEEPROM(LannoVel.Config.Firmware.Flags.SaveFactorySettings);

				if (!LannoVel.Config.Application.Flags.Internal)
				{
					LannoVel.Config.Firmware.Flags.SaveFactorySettings = false;
				}

				// Writes

				for (var id = 0; id < newEEPROM.Length; )
				{
					// Unchanged bytes are skipped one at a time. At a changed byte, a block of up
					// to MaxMemWriteSize bytes is written from there, unchanged bytes included.
					// With a size of 32 and a change at 100, bytes 100 to 131 go out and the scan
					// resumes at 132. SaveWholeConfigArea makes every byte count as changed.
					if (!Device.Flags.SaveWholeConfigArea && (newEEPROM[id] == deviceEEPROM[id]))
					{
						++id;
					}
					else
					{
						int size = Math.Min(protocol.MaxMemWriteSize, newEEPROM.Length - id);
						var writeData = newEEPROM.Skip(id).Take(size).ToArray();

						Utils.WriteLine("Write configuration to address: {0} total of {1} bytes", id, size);
						hid.Write(protocol.MemoryWrite((ushort)id, writeData));
						hid.Read();

						id += size;

						var prog = (double)(id) / (double)(newEEPROM.Length);
						progress.Report(prog);
					}
				}

				// Commit, then software reset; the reply to the reset is still awaited before the
				// port closes.
				hid.Write(protocol.CommitConfig());
				hid.Read();

				hid.Write(protocol.SetLedState(API.CMD.LED.LED_BOOT, API.CMD.LED_MODE.LED_OFF));
				hid.Read();

				hid.Write(protocol.SoftwareReset());
				hid.Read();
			}
			finally
			{
				hid.Close();
			}

			// Only reached after every command succeeded, so a failed write leaves the old image
			// in place for the next diff.
			deviceEEPROM = newEEPROM;

			progress.Report(1);
		}

		/// <summary>
		/// Free bytes in the whole EEPROM after a trial encoding; if the encoding throws, the
		/// exception passes on.
		/// </summary>
		public int GetFreeSpace()
		{
			ConvertToEEPROM_();
			return FW.EEPROM.Size - current_eeprom_usage;
		}

		int IConfiguration.GetStringLength(mt_button_names_t name, string str)
		{
			return Base.GetStringLength(name, str);
		}

		/// <summary>
		/// Free bytes in the program area. A text button's own program size is added back, since
		/// replacing its text frees that space: with 40 bytes free and a 20-byte text program, 60
		/// is reported.
		/// </summary>
		public int GetFreeStringSpace(mt_button_names_t name)
		{
			ConvertToEEPROM_();

			// Return the free bytes in the program area

			int free = FW.EEPROM.ProgramAreaSize - current_eeprom_usage;

			if (config.buttons.ContainsKey(name))
			{
				var btn = config.buttons[name];
				if (btn.type == ProgramType.program_type_text_string)
				{
					free += GetProgramSize(btn);
				}
			}

			return free;
		}

		protected override void CreateConfiguration()
		{
			config = new LannoVel.Model.Configuration();
			CreateConfiguration_();
		}

		/// <summary>
		/// Merges into a copy of deviceEEPROM. If that image is rejected as invalid, encoding
		/// starts again over FW.EEPROM.Size bytes of 0xFF with factory settings forced on. Any
		/// other error is logged and rethrown.
		/// </summary>
		protected virtual byte[] ConvertToEEPROM(bool saveFactorySettings = true)
		{
			IEeprom eeprom = ConvertToEEPROM_();
			try
			{
				return eeprom.GetEEPROM(deviceEEPROM.ToArray(), saveFactorySettings);
			}
			catch (LannoVel.Exception.Marshal.InvalidEEprom e)
			{
				Utils.PrintException(e, false, true);
				var empty_eeprom = Enumerable.Repeat((byte)0xff, FW.EEPROM.Size).ToArray();
				return eeprom.GetEEPROM(empty_eeprom, saveFactorySettings: true);
			}
			catch (System.Exception e)
			{
				Utils.PrintException(e, true, true);
				throw e;
			}
		}

		/// <summary>
		/// Any exception from the trial encoding counts as no room on the device.
		/// </summary>
		public string CanFit()
		{
			try
			{
				ConvertToEEPROM_();
				return null;
			}
			catch (System.Exception e)
			{
				Utils.PrintException(e, true, true);
				return "CanChangeErrorNoSpaceLeftOnDevice";
			}
		}


		/// <summary>
		/// Firmware without a keyboard refuses every remap. Scan code 0 always passes, and any
		/// other code is refused when another position in the remap table already holds it.
		/// </summary>
		public virtual string CanChangeFunction(byte pos, ScanCode sc)
		{
			if (!FW.MT_HAS_KEYBOARD)
			{
				return "CanChangeErrorNotAllowed";
			}
			else
			{
				if (sc == 0)
				{
					return null;
				}

				for (int i = 0; i < (int)program_slots_t.mt_kbd_scan_code_map_size; ++i)
				{
					if (pos != i && config.keyboard.remap[i] == sc)
					{
						return "CanChangeErrorScanCodeAlreadyUsed";
					}
				}

				return null;
			}
		}
		/// <summary>
		/// The type check may reject giving up the last left click. That error is dropped when the
		/// new action is itself a left click on the pad or on a button.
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
		/// Unknown buttons and unchanged types pass. Otherwise buttons are judged as they would
		/// stand after the change: shift-function buttons are tallied, and some other button must
		/// keep a left click.
		/// </summary>
		public string CanChangeAction(mt_button_names_t name, ProgramType type)
		{
			if (!config.buttons.ContainsKey(name))
			{
				return null;
			}

			if (config.buttons[name].type == type)
			{
				return null;
			}

			int count_shift = 0;

			bool foundLeft = false;

			foreach (var kvp in config.buttons)
			{
				// Shift buttons are counted as they stand once the new type is applied.
				switch (kvp.Key == name ? type : kvp.Value.type)
				{
					case ProgramType.program_type_shift_functions:
						++count_shift;
						break;
					default:
						break;
				}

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

			// A device without a click button (the keyboard) has no left click to keep.
			if (!foundLeft && FW.Actions.ContainsKey(mt_button_names_t.mt_button_click))
			{
				return "CanChangeErrorNoLeftClick";
			}

			// At most two shift-function buttons are allowed; a third makes count_shift 3 and is
			// refused.
			if (type == ProgramType.program_type_shift_functions && count_shift > 2)
			{
				return "CanChangeErrorTooManyShifts";
			}

			return null;
		}
	}
}
