using Foundation;

namespace LannoVel.Mac
{
    partial class TextStringDialog
    {
        [Outlet]
        AppKit.NSTextField Counter { get; set; }

        [Outlet]
        AppKit.NSButton OkButton { get; set; }

        [Outlet]
        AppKit.NSTextField TextContent { get; set; }

        [Action ("ButtonClickCancel:")]
        partial void ButtonClickCancel (Foundation.NSObject sender);

        [Action ("ButtonClickOk:")]
        partial void ButtonClickOk (Foundation.NSObject sender);

        void ReleaseDesignerOutlets ()
        {
            if (Counter != null) {
                Counter.Dispose ();
                Counter = null;
            }

            if (TextContent != null) {
                TextContent.Dispose ();
                TextContent = null;
            }

            if (OkButton != null) {
                OkButton.Dispose ();
                OkButton = null;
            }
        }
    }
}
