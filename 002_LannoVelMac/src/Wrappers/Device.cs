using System.CodeDom.Compiler;
using AppKit;
using Foundation;

namespace LannoVel.Mac.Wrappers
{
	[Register ("Device")]
	public class Device: NSObject
	{
		private Model.Dalmeren.Device device;

		/// <summary>
		/// The FW and HW wrappers are built once here, so bindings keep seeing these objects unless
		/// the settable properties replace them.
		/// </summary>
		public Device (Model.Dalmeren.Device mt)
		{
			device = mt;

			FW = new FirmwareCharacteristics (device.FW);
			HW = new HardwareCharacteristics (device.HW);
		}

		[Export ("Name")]   public string Name   => device.Name;
		[Export ("Serial")] public string Serial => device.Serial;
		/// <summary>
		/// The cast needs the model Image to already be an NSImage at run time, otherwise an
		/// InvalidCastException is thrown.
		/// </summary>
		[Export ("Image")]  public NSImage Image => (NSImage)device.Image;
		[Export ("FW")]     public FirmwareCharacteristics FW { get; set; }
		[Export ("HW")]     public HardwareCharacteristics HW { get; set; }
	}
}
