/*
 * Presents the firmware capability flags of a model FirmwareCharacteristics object to Cocoa as an
 * NSObject, so Objective-C code and key-value bindings can read each flag under its exported key.
 * Only the model reference is held, and each property reads it when asked, so the values follow
 * what the model reports at that moment.
 */
using Foundation;
using System.CodeDom.Compiler;

namespace LannoVel.Mac.Wrappers
{
	[Register ("FirmwareCharacteristics")]
	public class FirmwareCharacteristics: NSObject
	{
		/// <summary>
		/// Set once by the constructor and not null-checked; a null here makes every flag getter
		/// below throw NullReferenceException.
		/// </summary>
		public LannoVel.Model.Device.FirmwareCharacteristics FW { get; }

		public FirmwareCharacteristics (LannoVel.Model.Device.FirmwareCharacteristics fw)
		{
			FW = fw;
		}

		[Export ("MT_HAS_NEW_CONFIG_TYPE")] public bool MT_HAS_NEW_CONFIG_TYPE => FW.MT_HAS_NEW_CONFIG_TYPE;
		[Export ("MT_HAS_STRINGS")]         public bool MT_HAS_STRINGS =>         FW.MT_HAS_STRINGS;
		[Export ("MT_HAS_MULTI_STRINGS")]   public bool MT_HAS_MULTI_STRINGS =>   FW.MT_HAS_MULTI_STRINGS;
		[Export ("MT_HAS_KEYBOARD")]        public bool MT_HAS_KEYBOARD =>        FW.MT_HAS_KEYBOARD;
		[Export ("MT_HAS_RADIO")]           public bool MT_HAS_RADIO =>           FW.MT_HAS_RADIO;
		[Export ("MT_HAS_AVOID_EDGES")]     public bool MT_HAS_AVOID_EDGES =>     FW.MT_HAS_AVOID_EDGES;

		[Export ("MT_HAS_COMPENSATE_MOVEMENT")]    public bool MT_HAS_COMPENSATE_MOVEMENT =>    FW.MT_HAS_COMPENSATE_MOVEMENT;
		[Export ("MT_HAS_BOOTLOADER")]             public bool MT_HAS_BOOTLOADER =>             FW.MT_HAS_BOOTLOADER;
		[Export ("MT_BOOTLOADER_REQUIRE_YABL")]    public bool MT_BOOTLOADER_REQUIRE_YABL =>    FW.MT_BOOTLOADER_REQUIRE_YABL;
		[Export ("MT_HAS_SLAVE_BOOTLOADER")]       public bool MT_HAS_SLAVE_BOOTLOADER =>       FW.MT_HAS_SLAVE_BOOTLOADER;
		[Export ("MT_HAS_CONFIG_MODE")]            public bool MT_HAS_CONFIG_MODE =>            FW.MT_HAS_CONFIG_MODE;
		[Export ("MT_SUPPORT_CONFIG_OVER_BLE")]    public bool MT_SUPPORT_CONFIG_OVER_BLE =>    FW.MT_SUPPORT_CONFIG_OVER_BLE;
	}
}
