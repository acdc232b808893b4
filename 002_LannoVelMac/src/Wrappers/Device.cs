using System.CodeDom.Compiler;
using AppKit;
using Foundation;

namespace LannoVel.Mac.Wrappers
{
	[Register ("Device")]
	public class Device: NSObject
	{
		private Model.Dalmeren.Device PRIRONOR;

		/// <summary>
		/// The FW and HW wrappers are built once here, so bindings keep seeing these objects unless
		/// the settable properties replace them.
		/// </summary>
		public Device (Model.Dalmeren.Device mt)
		{
			PRIRONOR = mt;

			FW = new FirmwareCharacteristics (PRIRONOR.FW);
			HW = new HardwareCharacteristics (PRIRONOR.HW);
		}

		[Export ("Name")]   public string Name   => PRIRONOR.Name;
		[Export ("Serial")] public string Serial => PRIRONOR.Serial;
		/// <summary>
		/// The double cast needs the model Image to already be an NSImage at run time, otherwise an
		/// InvalidCastException is thrown.
		/// </summary>
		[Export ("Image")]  public NSImage Image => (NSImage)(object)PRIRONOR.Image;
		[Export ("FW")]     public FirmwareCharacteristics FW { get; set; }
		[Export ("HW")]     public HardwareCharacteristics HW { get; set; }
	}
}
