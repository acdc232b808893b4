/*
 * Main window that, once loaded, links itself to its root MainViewController and turns its
 * background pink when Application.Flags.Internal is set.
 */
using AppKit;
using Foundation;
using System;
using LannoVel.Config;
using LannoVel.ViewModel;

namespace LannoVel.Mac
{
    [Register("MainWindowController")]
    public class MainWindowController : NSWindow
    {
        public MainViewController Controller
        {
            get { return ContentViewController as MainViewController; }
        }

        #region Constructors

        public MainWindowController (IntPtr handle) : base (handle)
        {
        }
        #endregion Constructors

        public override void AwakeFromNib ()
        {
            base.AwakeFromNib ();
            // This link must exist before SetContent runs, so that SetContent's UpdateUI call
            // reaches this window. ContentViewController must be a MainViewController here, or
            // this line throws.
            Controller.WindowController = this;
            if (Application.Flags.Internal) {
                BackgroundColor = NSColor.SystemPinkColor;
            }
        }

        public void UpdateUI()
        {
        }

        void ReleaseDesignerOutlets()
        {
        }
    }
}
