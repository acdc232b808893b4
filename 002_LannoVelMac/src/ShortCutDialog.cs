/*
 * Dialog for building a keyboard shortcut from on-screen modifier and key buttons. The chosen
 * Modifiers and ScanCode are held in static properties that callers set before showing the dialog
 * and read afterwards. The static tcs completes with true on OK and false on Cancel.
 */
using AppKit;
using Foundation;
using System;
using System.Threading.Tasks;
using LannoVel.Model;
using LannoVel.Mac.Wrappers;

namespace LannoVel.Mac
{

    [Register("ShortCutDialog")]
    public partial class ShortCutDialog : NSViewController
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

        public static byte Modifiers { get; set; }
        public static HID.ScanCode ScanCode { get; set; }

        /// <summary>
        /// Each new dialog instance recreates this, so a caller must fetch it after the dialog is
        /// constructed in order to await the right result.
        /// </summary>
        public static TaskCompletionSource<bool> tcs;

        #region Constructors
        public ShortCutDialog(IntPtr handle) : base(handle)
        {
            tcs = new TaskCompletionSource<bool>();
        }

        #endregion Constructors

        public override void ViewDidLoad ()
        {
            base.ViewDidLoad ();
            ShortCutSelected.StringValue = Resources.ShortCutSelected_Text;
            ShowCurrentShortCut ();
        }

        void ShowCurrentShortCut ()
        {
            ShortCutText.StringValue = HID.GetShortCutText (Modifiers, ScanCode);
        }

        partial void ButtonClick (NSObject sender)
        {
            var name = (sender as NSButton).Identifier;
            // Modifier buttons toggle their bit with XOR, so clicking the same modifier twice
            // clears it. Any other button replaces the single scan code.
            if (name.Contains ("HID_MODIFIER")) {
                name = name.Replace ("HID_MODIFIER_", "");
                Modifiers ^= HID.GetModifiersByte (name);
            } else {
                name = name.Replace ("HID_", "");
                ScanCode = HID.GetScanCodeByte (name);
            }
            ShowCurrentShortCut ();
        }

        partial void ButtonClickCancel (Foundation.NSObject sender)
        {
            Parent.DismissViewController (this);
            // Modifiers and ScanCode keep any edits made before Cancel; only the false result
            // marks the dialog as cancelled.
            tcs.SetResult (false);
        }

        partial void ButtonClickOk (Foundation.NSObject sender)
        {
            Parent.DismissViewController (this);
            tcs.SetResult (true);
        }
    }
}
