// Stand-in for the hardware (no real device here): the two radio dongles. Each answers its radio
// address (the serial it shows and a mouse bonds to) from its own state.
using System;

using LannoVel.Firmware.C;

namespace LannoVel.Simulated
{
	/// <summary>
	/// The Flexible radio dongle on firmware 1.0: request 0x84 is answered with the radio address
	/// at byte 2, in 9-byte frames.
	/// </summary>
	public class FlexibleDongle : SimulatedDevice
	{
		public uint RadioAddress { get; set; }

		public FlexibleDongle(uint address = 0x07a1b2c3, string serial = "FDNG00000042")
		{
			VID = 0x0d24;
			PID = 0x0007;
			Manufacturer = "Dalmeren AB";
			Product = "Flexible Dongle";
			Serial = serial;
			Version = new version_t(1, 0, 4);
			Usages.Add(0xffff0001);
			RadioAddress = address;
		}

		protected override byte[] Answer(byte[] request)
		{
			if (request[1] != 0x84)
				return null;
			var reply = new byte[9];
			reply[1] = 0x84;
			BitConverter.GetBytes(RadioAddress).CopyTo(reply, 2);
			return reply;
		}
	}

	/// <summary>
	/// The Prime dongle on firmware 0.3: feature report 0x04 holds the battery reading at byte 1,
	/// the RSSI in the low five bits of byte 2 and the radio address at byte 4.
	/// </summary>
	public class PrimeDongle : SimulatedDevice
	{
		public uint RadioAddress { get; set; }
		/// <summary>
		/// The raw reading the host turns into volts: (reading * 16 * 1.41 - 288) / 1000.
		/// </summary>
		public byte BatteryReading { get; set; } = 0x90;
		public byte Rssi { get; set; } = 20;

		public PrimeDongle(uint address = 0x09d4e5f6, string serial = "PDNG00000042")
		{
			VID = 0x0d24;
			PID = 0x0001;
			Manufacturer = "Dalmeren AB";
			Product = "Prime Dongle";
			Serial = serial;
			Version = new version_t(0, 3, 2);
			// Usage id 32 as the host asks for it on platforms other than UWP and macOS.
			Usages.Add(0xff010020);
			RadioAddress = address;
		}

		protected override byte[] Answer(byte[] request)
		{
			if (request[0] != 0x04)
				return null;
			var reply = new byte[9];
			reply[0] = 0x04;
			reply[1] = BatteryReading;
			reply[2] = (byte)(Rssi & 0x1f);
			BitConverter.GetBytes(RadioAddress).CopyTo(reply, 4);
			return reply;
		}
	}
}
