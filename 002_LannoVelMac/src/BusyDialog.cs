/*
 * View controller for a busy dialog whose exported ViewModel and tr properties act as binding
 * sources. ViewModel reads through Parent, so Parent must be assigned before the bindings are
 * evaluated.
 */
using AppKit;
using Foundation;
using LannoVel.Mac.Wrappers;

namespace LannoVel.Mac
{
    [Register("BusyDialog")]
    public class BusyDialog : NSViewController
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
        public BusyDialog(System.IntPtr handle) : base(handle)
        {
        }
        #endregion Constructors
    }
}
