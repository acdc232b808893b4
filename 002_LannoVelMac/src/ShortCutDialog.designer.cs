using Foundation;

namespace LannoVel.Mac
{
    partial class ShortCutDialog
    {
        [Outlet]
        AppKit.NSTextFieldCell ShortCutSelected { get; set; }

        [Outlet]
        AppKit.NSTextField ShortCutText { get; set; }

        [Action ("ButtonClick:")]
        partial void ButtonClick (Foundation.NSObject sender);

        [Action ("ButtonClickCancel:")]
        partial void ButtonClickCancel (Foundation.NSObject sender);

        [Action ("ButtonClickOk:")]
        partial void ButtonClickOk (Foundation.NSObject sender);

        void ReleaseDesignerOutlets ()
        {
            if (ShortCutText != null) {
                ShortCutText.Dispose ();
                ShortCutText = null;
            }

            if (ShortCutSelected != null) {
                ShortCutSelected.Dispose ();
                ShortCutSelected = null;
            }
        }
    }
}
