/*
 * Dialog that adds a profile under a name the user types, prefilled with the parent's selected
 * profile name. Parent must be set before the view loads, because ViewDidLoad and the bindings
 * both read through it.
 */
using AppKit;
using Foundation;
using LannoVel.Mac.Wrappers;

namespace LannoVel.Mac
{

    [Register("ProfileAddDialog")]
    public partial class ProfileAddDialog : NSViewController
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
        public ProfileAddDialog(System.IntPtr handle) : base(handle)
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
            // Surrounding spaces are trimmed first. An entry of "  " therefore counts as empty,
            // shows the message box and leaves the dialog open, while " Work " is added as "Work".
            var n = ProfileName.StringValue.Trim();
            if (n.Length == 0)
            {
                Target.Instance.MessageBox("AppBarCreateProfileCaption", "AppBarCreateProfileEmpty");
                return;
            }
            Parent.ViewModel.AddProfile(n);
            Parent.DismissViewController(this);
        }
    }
}
