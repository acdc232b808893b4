/*
 * Feeds an NSTableView with the names in a profile collection. The data source gives the
 * collection's count as the row count. The delegate reads that same collection through its data
 * source and returns one text cell for each row and column. Both classes hold a device view model
 * passed in at construction.
 */
using System;
using AppKit;
using CoreGraphics;
using Foundation;

namespace LannoVel.Mac
{
        public class ProfileTableDataSource : NSTableViewDataSource
        {
            public LannoVel.ViewModel.Device ViewModel;
            public LannoVel.Model.ProfileCollection Collection;

            public ProfileTableDataSource(LannoVel.ViewModel.Device vm, LannoVel.Model.ProfileCollection c)
            {
                ViewModel = vm;
                Collection = c;
            }

            public override nint GetRowCount (NSTableView tableView)
            {
                return Collection.Count;
            }
        }

        public class ProfileTableDelegate : NSTableViewDelegate
        {
            public ProfileTableDataSource DataSource;
            public LannoVel.ViewModel.Device ViewModel;

            public ProfileTableDelegate(LannoVel.ViewModel.Device vm, ProfileTableDataSource ds)
            {
                ViewModel = vm;
                DataSource = ds;
            }

            public override NSView GetViewForItem (NSTableView tableView, NSTableColumn tableColumn, nint row)
            {
                // Cells are reused under the column title as their identifier; MakeView gives null
                // when no cell is available, and a new one is built then.
                var view = (NSTableCellView) tableView.MakeView (tableColumn.Title, this);
                if(view == null) {
                    // The field starts 400 wide and 16 high and widens with the column; it is
                    // selectable but not editable, so a name can be copied but not changed.
                    view = new NSTableCellView() {
                        Identifier = tableColumn.Title,
                        TextField = new NSTextField(new CGRect(0,0,400,16))
                    };
                    view.TextField.AutoresizingMask = NSViewResizingMask.WidthSizable;
                    view.AddSubview(view.TextField);
                    view.TextField.BackgroundColor = NSColor.Clear;
                    view.TextField.Bordered = false;
                    view.TextField.Selectable = true;
                    view.TextField.Editable = false;
                }
                // Every column shows the profile's Name; the nint row is cast to int to index the
                // collection, and Tag keeps that row index on the field.
                view.TextField.StringValue = DataSource.Collection[(int)row].Name;
                view.TextField.Tag = row;
                return view;
            }

            public override bool ShouldSelectRow(NSTableView tableView, nint row)
            {
                return true;
            }
        }
}
