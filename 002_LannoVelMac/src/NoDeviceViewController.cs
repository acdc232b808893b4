/*
 * View controller for the no-device view. It exposes only the exported tr property and implements
 * IView with members that do nothing.
 */
using System;
using AppKit;
using Foundation;

namespace LannoVel.Mac
{
    [Register("NoDeviceViewController")]
    public partial class NoDeviceViewController : NSViewController, IView
    {
        [Export("tr")]
        public LannoVel.Mac.Wrappers.Translation tr
        {
            get { return Target.tr; }
        }

        #region Constructors

        public NoDeviceViewController(IntPtr handle) : base(handle)
        {
            Initialize();
        }

        [Export("initWithCoder:")]
        public NoDeviceViewController(NSCoder coder) : base(coder)
        {
            Initialize();
        }

        /// <summary>
        /// Loads the "NoDeviceView" nib from the main bundle when the controller is created in
        /// code.
        /// </summary>
        public NoDeviceViewController() : base("NoDeviceView", NSBundle.MainBundle)
        {
            Initialize();
        }

        /// <summary>
        /// Every constructor calls this, but it has no body, so construction sets up nothing beyond
        /// the base class.
        /// </summary>
        void Initialize()
        {
        }

        #endregion Constructors

        #region IView
        /// <summary>
        /// Property-change notices and the busy flag are accepted and dropped.
        /// </summary>
        void IView.WillChangeValue(string propertyName) { }
        void IView.DidChangeValue(string propertyName) { }
        bool IView.DownloadBusy { set { } }
        #endregion -IView

        public override void ViewDidLoad()
        {
            base.ViewDidLoad();
        }

        public override void PrepareForSegue(NSStoryboardSegue segue, NSObject sender)
        {
            base.PrepareForSegue(segue, sender);
        }
	}
}
