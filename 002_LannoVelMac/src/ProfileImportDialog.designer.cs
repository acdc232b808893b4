using Foundation;

namespace LannoVel.Mac
{
    partial class ProfileImportDialog
    {
        [Outlet]
        AppKit.NSTableView Table { get; set; }

        [Action ("ButtonClickCancel:")]
        partial void ButtonClickCancel (Foundation.NSObject sender);

        [Action ("ButtonClickOk:")]
        partial void ButtonClickOk (Foundation.NSObject sender);

        void ReleaseDesignerOutlets ()
        {
            if (Table != null) {
                Table.Dispose ();
                Table = null;
            }
        }
    }
}
