/*
 * Contract to read and write a device configuration over an IHID link and IProtocol, optionally
 * reporting progress as a double. It also exposes the raw EEPROM bytes, free string space, and
 * checks that return strings on whether an action, function or whole setup can change or fit.
 */
using LannoVel.Firmware;
using LannoVel.Model;
using static LannoVel.Model.HID;
using System;

namespace LannoVel
{
	public interface IConfiguration
	{
		void Read(IHID hid, IProtocol protocol);
		void Read(IHID hid, IProtocol protocol, IProgress<double> progress);
		void Write(IHID hid, IProtocol protocol);
		void Write(IHID hid, IProtocol protocol, IProgress<double> progress);
		Configuration Config { get; set; }
		string CanChangeAction(mt_button_names_t name, ProgramType type);
		string CanChangeAction(mt_button_names_t name, ButtonRepresentation action);
		string CanChangeFunction(byte pos, ScanCode sc);
		string CanFit();
		byte[] EEPROM { get; set; }
		int GetFreeStringSpace(mt_button_names_t name);
		int GetStringLength(mt_button_names_t name, string str);
	}
}
