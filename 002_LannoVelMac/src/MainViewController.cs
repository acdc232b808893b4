/*
 * Root view controller of the window; it swaps page content through storyboard segues. SetContent
 * performs a segue by identifier. PrepareForSegue runs before the segue's Perform and records the
 * destination in ContentController, so SetContent can return that controller as an IView.
 */
using System;
using AppKit;
using Foundation;

namespace LannoVel.Mac
{
    [Register("MainViewController")]
    public partial class MainViewController : NSViewController
    {
        public static MainViewController Instance
        {
            get;set;
        }

        public MainWindowController WindowController
        {
            get; set;
        }

        public NSViewController ContentController
        {
            get;
            set;
        }

        /// <summary>
        /// Exposes the ContentView outlet, the container that the replace segue fills.
        /// </summary>
        public NSView Content
        {
            get { return ContentView; }
        }

        #region Constructors

        public MainViewController(IntPtr handle) : base(handle)
        {
            // Each new instance overwrites the static Instance, so Instance refers to the most
            // recently created controller.
            Instance = this;
        }

        #endregion Constructors

        public override void ViewDidLoad()
        {
            base.ViewDidLoad();
        }

        public override NSObject RepresentedObject
        {
            get
            {
                return base.RepresentedObject;
            }
            set
            {
                base.RepresentedObject = value;
            }
        }

        public IView SetContent( string view )
        {
            WindowController?.UpdateUI();
            this.PerformSegue( view, this );
            // Returns null when the destination controller does not implement IView.
            return ContentController as IView;
        }

        public override void PrepareForSegue(NSStoryboardSegue segue, NSObject sender)
        {
            base.PrepareForSegue(segue, sender);
            ContentController = segue.DestinationController as NSViewController;
        }
    }
}
