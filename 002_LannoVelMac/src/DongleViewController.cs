/*
 * View controller for the dongle view, bound to the shared view-model wrapper and to that
 * wrapper's device view model. Its IView members do nothing, so property-change notices and the
 * download-busy flag sent to it are ignored.
 */
using System;
using AppKit;
using Foundation;
using LannoVel.Mac.Wrappers;

namespace LannoVel.Mac
{
    /// <summary>
    /// Controller for the dongle view; every constructor path runs Initialize so ViewModel is set
    /// however the view is created.
    /// </summary>
    [Register("DongleViewController")]
    public class DongleViewController : NSViewController, IView
    {
        public LannoVel.ViewModel.Device ViewModel
        {
            get;
            private set;
        }

        [Export("ViewModel")]
        public LannoVel.Mac.Wrappers.ViewModel ViewModelWrapper
        {
            get;
            private set;
        }

        [Export("tr")]
        public LannoVel.Mac.Wrappers.Translation tr
        {
            get { return Target.tr; }
        }

        #region Constructors

        public DongleViewController(IntPtr handle) : base(handle)
        {
            Initialize();
        }

        [Export("initWithCoder:")]
        public DongleViewController(NSCoder coder) : base(coder)
        {
            Initialize();
        }

        /// <summary>
        /// Loads the "DongleView" nib from the main bundle when the controller is created in code.
        /// </summary>
        public DongleViewController() : base("DongleView", NSBundle.MainBundle)
        {
            Initialize();
        }

        /// <summary>
        /// Both properties come from the single shared wrapper instance, so at construction
        /// ViewModel is that wrapper's VM.
        /// </summary>
        void Initialize()
        {
            ViewModelWrapper = Mac.Wrappers.ViewModel.Instance;
            ViewModel = ViewModelWrapper.VM;
        }

        #endregion Constructors

        #region IView
        /// <summary>
        /// These members have empty bodies, so callers can treat this controller as an IView with
        /// no effect.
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

        void ReleaseDesignerOutlets()
        {
        }
    }
}
