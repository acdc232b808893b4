// Stand-in for the hardware (no real device here): the USB HID link every simulated device shares.
// Each request is answered from the device's own state by Answer; replies wait in a queue for Read.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace LannoVel.Simulated
{
	/// <summary>
	/// A simulated device seen through IHID. The descriptor fields are plain settable state, so a
	/// caller can give a device another PID, version or usage. Write and SetFeature pass the frame to
	/// Answer; a reply is queued for Read, and GetFeature returns it in the caller's buffer as the
	/// real link does. Read with no reply throws ReadTimeout, as the USB link does once
	/// its read timeout runs out. Close drops unread replies, as closing a stream does.
	/// </summary>
	public abstract class SimulatedDevice : IHID
	{
		readonly Queue<byte[]> replies = new Queue<byte[]>();
		bool open;

		/// <summary>
		/// Follows the PID, so a device that enumerates anew (its bootloader) is a new key.
		/// </summary>
		public string Key => $"sim/{VID:x04}:{PID:x04}/{Serial}";
		public LinkType Type { get; set; } = LinkType.USB;
		public ushort VID { get; set; }
		public ushort PID { get; set; }
		public string Manufacturer { get; set; }
		public string Product { get; set; }
		public string Serial { get; set; }
		public ulong Address { get; set; }
		public byte BatteryLevel { get; set; } = 100;
		public Firmware.C.version_t Version { get; set; }
		/// <summary>
		/// Each usage packs the page in the high 16 bits and the id in the low 16 bits.
		/// </summary>
		public List<uint> Usages { get; set; } = new List<uint>();
		IEnumerable IHID.Usages => Usages;

		/// <summary>
		/// False once the device is pulled out: it is then not enumerated and every call fails.
		/// </summary>
		public bool Plugged { get; set; } = true;

		/// <summary>
		/// The reply to one request frame (byte 0 report id, byte 1 command), or null when the
		/// device sends none.
		/// </summary>
		protected abstract byte[] Answer(byte[] request);

		void Check()
		{
			if (!Plugged) throw new IOException($"{Product} is not connected");
			if (!open) throw new InvalidOperationException($"{Product} is not open");
		}

		byte[] Request(byte[] msg)
		{
			Check();
			return Answer(msg);
		}

		public void Open()
		{
			if (!Plugged) throw new IOException($"{Product} is not connected");
			lock (replies)
			{
				replies.Clear();
				open = true;
			}
		}

		public void Close()
		{
			lock (replies)
			{
				replies.Clear();
				open = false;
			}
		}

		public void Write(byte[] msg)
		{
			var reply = Request(msg);
			if (reply != null)
				lock (replies) replies.Enqueue(reply);
		}

		public byte[] Read()
		{
			Check();
			lock (replies)
				if (replies.Count > 0)
					return replies.Dequeue();
			throw new LannoVel.Exception.Device.ReadTimeout("Read timed out.");
		}

		public byte[] GetFeature(byte[] msg)
		{
			var reply = Request(msg);
			if (reply == null) throw new IOException("GetFeature failed.");
			Array.Copy(reply, msg, Math.Min(reply.Length, msg.Length));
			return msg;
		}

		public void SetFeature(byte[] msg)
		{
			Request(msg);
		}

		public void Disconnect()
		{
		}

		public void Dispose()
		{
			Close();
		}
	}
}
