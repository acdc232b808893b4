/*
 * Gives a packet size, and reads a string plus bootloader DeviceData over an IHID.
 */
namespace LannoVel
{
	public interface IProtocol
	{
		int PacketSize { get; }

		(string, Model.Bootloader.DeviceData) ReadMetaData(IHID hid, Model.Device.FirmwareCharacteristics fw);
	}
}
