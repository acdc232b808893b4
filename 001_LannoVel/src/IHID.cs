/*
 * Contract for a disposable device connection over USB or BLE (LinkType): identity and status
 * properties, open and close, raw read and write, HID feature report get and set, disconnect, and
 * its usages.
 */
using LannoVel.Firmware;
using System;
using System.Collections;

namespace LannoVel
{
	public interface IHID : IDisposable
	{
		string Key { get; }
		LinkType Type { get; }
		ushort VID { get; }
		ushort PID { get; }
		string Manufacturer { get; }
		string Product { get; }
		string Serial { get; }
		ulong Address { get; }
		byte BatteryLevel { get; }
		Firmware.C.version_t Version { get; }
		void Open();
		void Close();
		void Write(byte[] msg);
		byte[] GetFeature(byte[] msg);
		void SetFeature(byte[] msg);
		byte[] Read();
		void Disconnect();
		IEnumerable Usages { get; }
	}
}
