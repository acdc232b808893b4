using Foundation;

namespace LannoVel.Mac
{
    partial class NoDeviceViewController
    {
        [Outlet]
        AppKit.NSTextFieldCell NoDeviceConnected { get; set; }

        void ReleaseDesignerOutlets ()
        {
            if (NoDeviceConnected != null) {
                NoDeviceConnected.Dispose ();
                NoDeviceConnected = null;
            }
        }
    }
}
