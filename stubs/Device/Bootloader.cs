// Stand-in for the hardware (no real device here): the bootloader side of the simulated Prime BLE.
// On 0xFF the mouse drops off the bus and comes back as its xmega bootloader (PID 0xb007, protocol
// 2.6), which takes a master image (0xFA, then 64-byte frames). An image begins with the USB device
// descriptor the master then enumerates with: the application, or the YABL (PID 0xb008, 4.x
// protocol), which takes the co-processor's image the same way. 0xFE resets the master (off the bus
// and back) or the co-processor.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

using LannoVel.Firmware;
using LannoVel.Firmware.C;

namespace LannoVel.Simulated
{
	/// <summary>
	/// The USB bus of the simulated devices, as the platform's device list: Changed is raised each
	/// time a device drops off or comes back by itself.
	/// </summary>
	public static class Bus
	{
		public static event System.EventHandler Changed;

		internal static void Change(object device) => Changed?.Invoke(device, EventArgs.Empty);
	}

	public partial class PrimeBLE
	{
		enum Mode { Application, Bootloader, Yabl }

		Mode mode;
		/// <summary>
		/// The application's PID and usages, kept while the master runs something else; the device
		/// data keeps reporting the PID as the hardware id.
		/// </summary>
		ushort hardwareId;
		List<uint> appUsages;
		/// <summary>
		/// The version of the master firmware while the bootloader runs.
		/// </summary>
		version_t firmware;

		byte[] incoming;
		int received;
		bool toSecondary;
		ushort newVersion;
		uint newCrc;

		/// <summary>
		/// The last image each processor received (null: the one it left the factory with).
		/// </summary>
		public byte[] Image { get; private set; }
		public byte[] SecondaryImage { get; private set; }

		ushort HardwareId => hardwareId != 0 ? hardwareId : PID;

		/// <summary>
		/// Requests the bootloader side handles: all of them while the bootloader runs, a transfer's
		/// frames, and enter-bootloader and reset in any mode.
		/// </summary>
		bool AnswerBootloader(byte[] request, out byte[] reply)
		{
			reply = new byte[PacketSize + 1];
			if (incoming != null)
			{
				// A transfer takes every frame as data, whatever its first byte.
				var n = Math.Min(PacketSize, incoming.Length - received);
				Array.Copy(request, 1, incoming, received, n);
				received += n;
				if (received == incoming.Length)
					Adopt();
				return true;
			}
			switch (request[1])
			{
				case 0xfa when mode == Mode.Bootloader || (mode == Mode.Yabl && SecondaryInBootloader):
					// Write start: size at 7, version at 13, crc at 17; the YABL writes the co-processor.
					incoming = new byte[BitConverter.ToUInt32(request, 7)];
					received = 0;
					toSecondary = mode == Mode.Yabl;
					newVersion = BitConverter.ToUInt16(request, 13);
					newCrc = BitConverter.ToUInt32(request, 17);
					return true;
				case 0xfd when mode == Mode.Bootloader:
					reply[1] = 0xfd;
					BootloaderData().CopyTo(reply, 2);
					return true;
				case 0xff:
					if (request[2] != 0)
						SecondaryInBootloader = true;
					else if (mode != Mode.Bootloader)
						Reenumerate(EnterBootloader);
					break;
				case 0xfe:
					if (request[2] != 0)
						SecondaryInBootloader = false;
					else
						Reenumerate(mode == Mode.Bootloader ? (Action)LeaveBootloader : () => ram = eeprom.ToArray());
					break;
				default:
					reply = null;
					return mode == Mode.Bootloader;
			}
			Array.Copy(request, 1, reply, 1, 4);
			return true;
		}

		/// <summary>
		/// The announced version and crc become the processor's when the whole image is in.
		/// </summary>
		void Adopt()
		{
			if (toSecondary)
			{
				SecondaryImage = incoming;
				SecondaryVersion = new version_t(newVersion);
				SecondaryCrc = newCrc;
			}
			else
			{
				Image = incoming;
				firmware = new version_t(newVersion);
				FirmwareCrc = newCrc;
			}
			incoming = null;
		}

		void EnterBootloader()
		{
			if (hardwareId == 0)
			{
				hardwareId = PID;
				appUsages = Usages.ToList();
			}
			firmware = Version;
			mode = Mode.Bootloader;
			Enumerate(API.MT_PID_BL_XMEGA, new version_t(2, 6, 0), new List<uint> { 0xffff0000 });
		}

		/// <summary>
		/// The master runs its image: the PID is idProduct of the image's device descriptor.
		/// </summary>
		void LeaveBootloader()
		{
			var pid = Image == null ? hardwareId : BitConverter.ToUInt16(Image, 10);
			mode = pid == hardwareId ? Mode.Application : Mode.Yabl;
			Enumerate(pid, firmware, mode == Mode.Application ? appUsages.ToList() : new List<uint> { 0xffff0000 });
		}

		void Enumerate(ushort pid, version_t version, List<uint> usages)
		{
			PID = pid;
			Version = version;
			Usages = usages;
		}

		/// <summary>
		/// The device drops off the bus, changes, and comes back, as a USB reset does; each step is
		/// announced on the bus.
		/// </summary>
		void Reenumerate(Action change)
		{
			Task.Run(() =>
			{
				Plugged = false;
				Bus.Change(this);
				change();
				Plugged = true;
				Bus.Change(this);
			});
		}

		/// <summary>
		/// The 2.6 bootloader's device data: hardware version, firmware version and application crc
		/// (again at 32), its own version at 8, the serial at 40.
		/// </summary>
		byte[] BootloaderData()
		{
			var data = new byte[58];
			new hardware_version_t(HardwareId, Revision).GetBytes().CopyTo(data, 0);
			BitConverter.GetBytes(firmware.ToUShort()).CopyTo(data, 2);
			BitConverter.GetBytes(FirmwareCrc).CopyTo(data, 4);
			BitConverter.GetBytes(Version.ToUShort()).CopyTo(data, 8);
			BitConverter.GetBytes(FirmwareCrc).CopyTo(data, 32);
			var serial = Encoding.ASCII.GetBytes(Serial);
			Array.Copy(serial, 0, data, 40, Math.Min(serial.Length, 18));
			return data;
		}
	}
}
