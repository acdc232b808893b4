using Foundation;

namespace LannoVel.Mac
{
    partial class ProfileAddDialog
    {
        [Outlet]
        AppKit.NSTextField ProfileName { get; set; }

        [Action ("ButtonClickCancel:")]
        partial void ButtonClickCancel (Foundation.NSObject sender);

        [Action ("ButtonClickOk:")]
        partial void ButtonClickOk (Foundation.NSObject sender);

        void ReleaseDesignerOutlets ()
        {
            if (ProfileName != null) {
                ProfileName.Dispose ();
                ProfileName = null;
            }
        }
    }
}
