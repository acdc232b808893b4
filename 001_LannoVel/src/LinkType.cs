/*
 * Link kinds, USB = 0 and BLE = 1, used as the type of IHID.Type.
 */
namespace LannoVel
{
	public enum LinkType
	{
		USB,
		BLE
	}
}
