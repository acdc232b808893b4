/*
 * Holds the HID usage page and usage ID as fixed compile-time constants.
 */
namespace  LannoVel.Config
{
	public static class USB
	{
		public const ushort UsagePage = 0xFFFF;
		public const ushort UsageId = 0x02;
	}
}
