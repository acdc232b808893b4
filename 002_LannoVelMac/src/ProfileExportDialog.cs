/*
 * Dialog that lists the parent's profiles in a table and exports the rows the user selects.
 * ViewDidLoad wires a data source and a delegate over the profile collection and preselects the
 * first row. OK gathers the selected profiles into a new collection and passes it to the view
 * model.
 */
using AppKit;
using CoreAnimation;
using CoreGraphics;
using Foundation;
using LannoVel.Mac.Wrappers;
using LannoVel.Model;

namespace LannoVel.Mac
{
    [Register("ProfileExportDialog")]
    public partial class ProfileExportDialog : NSViewController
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
        public ProfileExportDialog(System.IntPtr handle) : base(handle)
        {
        }
        #endregion Constructors

        public override void ViewDidLoad()
        {
            base.ViewDidLoad();
            var dataSource = new ProfileTableDataSource(Parent.ViewModel, Parent.ViewModel.ProfileCollection);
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
            // With nothing selected, OK does nothing and the dialog stays open.
            if(Table.SelectedRows.Count == 0)
            {
                return;
            }
            var collection = new ProfileCollection();
            var dataSource = Table.DataSource as ProfileTableDataSource;            
            // Selected row indexes map directly onto dataSource.Collection. For example, selecting
            // rows 0 and 2 exports the first and third profiles, in index order.
            foreach(var row in Table.SelectedRows)
            {
                collection.Add( dataSource.Collection[(int)row] );
            }
            Parent.ViewModel.ExportProfiles( collection );
            Parent.DismissViewController(this);
        }
    }
}
