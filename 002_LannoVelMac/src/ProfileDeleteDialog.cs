/*
 * Confirmation dialog for deleting the parent's selected profile. It shows that profile's name
 * and, on OK, asks the view model to delete. Parent must be set before the view loads.
 */
using AppKit;
using Foundation;
using LannoVel.Mac.Wrappers;

namespace LannoVel.Mac
{

    [Register("ProfileDeleteDialog")]
    public partial class ProfileDeleteDialog : NSViewController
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
        public ProfileDeleteDialog(System.IntPtr handle) : base(handle)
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
            Parent.DismissViewController(this);
        }

        partial void ButtonClickOk(Foundation.NSObject sender)
        {
            // DeleteProfile takes no argument, so the view model, not this dialog, decides which
            // profile is removed.
            Parent.ViewModel.DeleteProfile();
            Parent.DismissViewController(this);
        }
    }
}
