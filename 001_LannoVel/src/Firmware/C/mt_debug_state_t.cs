/*
 * Turns raw debug snapshots from the device into plain objects, reading each field at a fixed byte
 * offset with BitConverter in the host's byte order. engine_debug_state_t splits one buffer into
 * the sent-report counters, a running word and a button program, and passes the tail on to the
 * EEPROM button configuration. debug_state_slave_t does the same for the BLE state and the UART
 * counters. Nested parsers get a copy of the buffer cut at their offset, so each counts from zero.
 * The parameterless constructors build empty nested objects, as XML serialization needs.
 */
using System;
using System.Linq;
using System.Xml.Serialization;

namespace LannoVel.Firmware
{
	namespace C
	{
		/// <summary>
		/// Needs at least 16 bytes: four unsigned counters at 0, 2, 4 and 6, then four signed axis
		/// values at 8 to 14.
		/// </summary>
		public class mt_sent_reports_t
		{
			public ushort mouse;
			public ushort keyboard;
			public ushort media;
			public ushort power;
			public short[] axis;

			public mt_sent_reports_t(byte[] data)
			{
				mouse = BitConverter.ToUInt16(data, 0);
				keyboard = BitConverter.ToUInt16(data, 2);
				media = BitConverter.ToUInt16(data, 4);
				power = BitConverter.ToUInt16(data, 6);
				axis = new short[]
				{
					BitConverter.ToInt16(data, 8),
					BitConverter.ToInt16(data, 10),
					BitConverter.ToInt16(data, 12),
					BitConverter.ToInt16(data, 14),
				};
			}

			public mt_sent_reports_t() 
			{
				// axis gets four zeroed slots, the same shape the byte constructor builds.
				axis = new short[4];
			}
		}

		public class button_state_t
		{
			public program_state_t state;
			public byte cmd_size;
			public byte args_base;
			public byte arg;
			public byte argc;
			public sbyte current_speed;
			public sbyte target_speed;

			/// <summary>
			/// Reads five bytes. current_speed and target_speed reuse bytes 2 and 3, the same bytes
			/// as args_base and arg, so one byte is read both unsigned and signed: 0xFF gives arg
			/// 255 and target_speed -1.
			/// </summary>
			public button_state_t(byte[] data)
			{
				state = (program_state_t)data[0];
				cmd_size = data[1];
				args_base = data[2];
				arg = data[3];
				argc = data[4];
				current_speed = (sbyte)data[2];
				target_speed = (sbyte)data[3];
			}

			public button_state_t() { }
		}

		public class button_program_t
		{
			public ushort pc;
			public ushort bg_pc;
			public button_state_t state;
			public button_state_t bg_state;
			public bool running;
			public ushort timeout;
			public ushort delay;
			public byte cmd;
			public byte map;
			public byte mapped_by;

			/// <summary>
			/// Reads 22 bytes: the two program counters, a state at 4 and a background state at 9
			/// of five bytes each, timeout at 14, delay at 16, single bytes at 18 to 20, and the
			/// running flag at 21, where any non-zero byte is true.
			/// </summary>
			public button_program_t(byte[] data)
			{
				pc = BitConverter.ToUInt16(data, 0);
				bg_pc = BitConverter.ToUInt16(data, 2);
				state = new button_state_t(data.Skip(4).ToArray());
				bg_state = new button_state_t(data.Skip(9).ToArray());
				running = data[21] != 0;
				timeout = BitConverter.ToUInt16(data, 14);
				delay = BitConverter.ToUInt16(data, 16);
				cmd = data[18];
				map = data[19];
				mapped_by = data[20];
			}

			public button_program_t() {
				state = new button_state_t();
				bg_state = new button_state_t();
			}
		}

		public class engine_debug_state_t
		{
			public mt_sent_reports_t reports;
			public uint running;
			/// <summary>
			/// Left out of XML output, though both constructors still fill it.
			/// </summary>
			[XmlIgnore]
			public Ver42.mt_eeprom_button_config_t button_config;
			public button_program_t program;

			/// <summary>
			/// Reports take bytes 0 to 15, running 16 to 19, the button program 20 to 41, and the
			/// button configuration starts at 42.
			/// </summary>
			public engine_debug_state_t(byte[] data)
			{
				reports = new mt_sent_reports_t(data.Skip(0).ToArray());
				running = BitConverter.ToUInt32(data, 16);
				program = new button_program_t(data.Skip(20).ToArray());
				button_config = new Ver42.mt_eeprom_button_config_t(data.Skip(42).ToArray());
			}

			public engine_debug_state_t() 
			{
				reports = new mt_sent_reports_t();
				program = new button_program_t();
				button_config = new Ver42.mt_eeprom_button_config_t();
			}
		}

		public class adc_state_t
		{
			public ushort scroll;
			public ushort battery;
			public ushort left;
			public ushort right;
			public ushort solar;

			public override string ToString()
			{
				return string.Format("Scroll: {0} Battery: {1} Left: {2} Right: {3}", scroll, battery, left, right);
			}

			public adc_state_t(byte[] data)
			{
				scroll = BitConverter.ToUInt16(data, 0);
				battery = BitConverter.ToUInt16(data, 2);
				left = BitConverter.ToUInt16(data, 4);
				right = BitConverter.ToUInt16(data, 6);
				solar = BitConverter.ToUInt16(data, 8);
			}

			/// <summary>
			/// Any positive val sets all five readings to 50000; zero or negative leaves them at 0.
			/// </summary>
			public adc_state_t(int val)
			{
				if (val > 0)
				{
					this.scroll = 50000;
					this.battery = 50000;
					this.left = 50000;
					this.right = 50000;
					this.solar = 50000;
				}
			}

			public adc_state_t() { }
		}

		public class uart_stat_t
		{
			public ushort tx;
			public ushort rx;
			public ushort crc_errors;
			public ushort overflow;
			public ushort missed_magic;
			public ushort resend;

			public uart_stat_t(byte[] data)
			{
				tx = BitConverter.ToUInt16(data, 0);
				rx = BitConverter.ToUInt16(data, 2);
				crc_errors = BitConverter.ToUInt16(data, 4);
				overflow = BitConverter.ToUInt16(data, 6);
				missed_magic = BitConverter.ToUInt16(data, 8);
				resend = BitConverter.ToUInt16(data, 10);
			}

			public uart_stat_t(int val)
			{
			}

			public uart_stat_t() { }
		}

		public class mt_ble_state_t
		{
			public API.ble_state_t state;
			public sbyte rssi;
			public ushort connection_interval;

			public mt_ble_state_t(byte[] data)
			{
				state = (API.ble_state_t)data[0];
				rssi = (sbyte)data[1];
				connection_interval = BitConverter.ToUInt16(data, 2);
			}

			public mt_ble_state_t(int val)
			{
			}

			public mt_ble_state_t() { }
		}

		public class debug_state_slave_t
		{
			public mt_ble_state_t ble;
			public uart_stat_t uart;

			public debug_state_slave_t(byte[] data)
			{
				ble = new mt_ble_state_t(data.Skip(0).ToArray());
				uart = new uart_stat_t(data.Skip(4).ToArray());
			}

			public debug_state_slave_t(int val)
			{
				ble = new mt_ble_state_t(val);
				uart = new uart_stat_t(val);
			}

			/// <summary>
			/// Chains to the int constructor with 0, so ble and uart are created rather than left
			/// null.
			/// </summary>
			public debug_state_slave_t() : this(0) { }
		}
	}
}
