/*
 * Dialog that renames the parent's selected profile. It prefills the current name and, on OK,
 * passes the trimmed new name to the view model. Parent must be set before the view loads.
 */
using AppKit;
using Foundation;
using LannoVel.Mac.Wrappers;

namespace LannoVel.Mac
{

    [Register("ProfileRenameDialog")]
    public partial class ProfileRenameDialog : NSViewController
    {
        public DeviceViewController Parent;

        [Export("ViewModel")]
        public Wrappers.ViewModel ViewModelWrapper
        {
            get { return Parent.ViewModelWrapper; }
        }

        [Export("tr")]
        public Translation tr
        {
            get { return Target.tr; }
        }

        #region Constructors
        public ProfileRenameDialog(System.IntPtr handle) : base(handle)
        {
        }
        #endregion Constructors

        public override void ViewDidLoad()
        {
            base.ViewDidLoad();
            ProfileName.StringValue = Parent.ViewModel.SelectedProfile.Name;
        }

        partial void ButtonClickCancel(Foundation.NSObject sender)
        {
            Parent.DismissViewController( this );
        }

        partial void ButtonClickOk(Foundation.NSObject sender)
        {
            // Because the entry is trimmed first, a blank or all-space entry shows the rename
            // message box and keeps the dialog open instead of renaming.
            var n = ProfileName.StringValue.Trim();
            if (n.Length == 0)
            {
                Target.Instance.MessageBox("AppBarRenameProfileCaption", "AppBarRenameProfileEmpty");
                return;
            }
            // RenameProfile receives only the new name; the view model decides which profile
            // changes.
            Parent.ViewModel.RenameProfile(n);
            Parent.DismissViewController( this );
        }
    }
}
