/*
 * Dialog that lists the profiles in the view model's import collection and adds the selected ones
 * as new profiles. It wires the table the same way the export dialog does and preselects the first
 * row. Parent must be set before the view loads.
 */
using AppKit;
using Foundation;
using LannoVel.Mac.Wrappers;
using LannoVel.Model;

namespace LannoVel.Mac
{
    [Register("ProfileImportDialog")]
    public partial class ProfileImportDialog : NSViewController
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
        public ProfileImportDialog(System.IntPtr handle) : base(handle)
        {
        }
        #endregion Constructors

        public override void ViewDidLoad()
        {
            base.ViewDidLoad();
            var dataSource = new ProfileTableDataSource(Parent.ViewModel, Parent.ViewModel.ImportProfileCollection);
            Table.DataSource = dataSource;
            Table.Delegate = new ProfileTableDelegate(Parent.ViewModel, dataSource);
            Table.SelectRow(0, false);
        }

        partial void ButtonClickCancel(Foundation.NSObject sender)
        {
            Parent.DismissViewController( this );
        }

        partial void ButtonClickOk(Foundation.NSObject sender)
        {
            // An empty selection imports nothing and leaves the dialog open.
            if(Table.SelectedRows.Count == 0)
            {
                return;
            }
            var dataSource = Table.DataSource as ProfileTableDataSource;
            // Each selected profile is added with its own AddProfile call. For example, choosing
            // rows 1 and 3 makes two calls, one for the second entry and one for the fourth.
            foreach (var row in Table.SelectedRows)
            {
                Parent.ViewModel.AddProfile( dataSource.Collection[(int)row] );
            }
            Parent.DismissViewController( this );
        }
    }
}
