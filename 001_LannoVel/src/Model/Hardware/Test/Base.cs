/*
 * Gives test code a bare device skeleton. The protected hardware and firmware bases override
 * almost nothing, and Rev and Ver take revision, protocol and type as arguments, so classes
 * deriving from Base can form any combination.
 */
using System;

using LannoVel.Model;
using LannoVel.Firmware;


namespace LannoVel.Model.Hardware.Test
{
	public class Base
	{
		/* HARDWARE DEFINITIONS */
		protected abstract class BaseHW : Device.HardwareCharacteristics
		{
			public BaseHW(int rev) : base(rev)
			{}
		}

		/* FIRMWARE DEFINITIONS */
		protected abstract class BaseFW : Device.FirmwareCharacteristics
		{
			/// <summary>
			/// Eeprom is created with no sizes set, so it holds whatever Device.Eeprom defaults to.
			/// </summary>
			public BaseFW(Device.Protocol protocol, Device.Type type) : base(protocol, type, new Device.Eeprom()) { }

			public override ushort UsagePage => 0xFFFF;
			public override ushort UsageId => 1;
		}
		
		/* REV */
		protected class Rev : BaseHW
		{
			public Rev(int rev) : base(rev) { }
		}
		
		protected class Ver : BaseFW
		{
			public Ver(Device.Protocol protocol, Device.Type type) : base(protocol, type) { }	
		}
	}
}
