using Foundation;

namespace LannoVel.Mac
{
    partial class MainViewController
    {
        [Outlet]
        AppKit.NSView ContentView { get; set; }

        void ReleaseDesignerOutlets ()
        {
            if (ContentView != null) {
                ContentView.Dispose ();
                ContentView = null;
            }
        }
    }
}
