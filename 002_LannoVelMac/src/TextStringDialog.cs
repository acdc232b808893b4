/*
 * Dialog for editing a text string under a length limit. Callers fill the static String,
 * ViewModel, Name and Maximum before showing it. The counter shows the view model's length for
 * that Name against Maximum, and OK is disabled while the text is over the limit. The static tcs
 * completes with true once OK has copied the text back into String, or with false on Cancel.
 */
using AppKit;
using Foundation;
using System;
using System.Threading.Tasks;
using LannoVel.ViewModel;
using LannoVel.Firmware;
using LannoVel.Mac.Wrappers;

namespace LannoVel.Mac
{
    [Register("TextStringDialog")]
    public partial class TextStringDialog : NSViewController
    {
        public DeviceViewController Parent;

        [Export ("ViewModel")]
        public Wrappers.ViewModel ViewModelWrapper
        {
            get { return Parent.ViewModelWrapper; }
        }

        [Export ("tr")]
        public Translation tr
        {
            get { return Target.tr; }
        }

        public static string String;
        public static LannoVel.ViewModel.Device ViewModel;
        public static mt_button_names_t Name;
        public static int Maximum;

        /// <summary>
        /// Each new instance's constructor replaces this, so it must be read after the dialog is
        /// constructed.
        /// </summary>
        public static TaskCompletionSource<bool> tcs;

        #region Constructors
        public TextStringDialog(IntPtr handle) : base(handle)
        {
            tcs = new TaskCompletionSource<bool>();
        }
        #endregion Constructors

        public override void ViewDidLoad()
        {
            base.ViewDidLoad();
            TextContent.StringValue = String;
            // Checks the initial text once before any edits, so a starting string that is too long
            // already disables OK.
            Update();
            TextContent.Changed += TextChanged;
        }

        public override void KeyUp(NSEvent theEvent)
        {
            var key = theEvent.KeyCode;
        }

        public void Update()
        {
            TextChanged(null, null);
        }

        int UpdateCounter()
        {
            string value = TextContent.StringValue;
            // The length comes from the view model for the current Name, not from the character
            // count. For example, a length of 25 against a Maximum of 20 shows "25/20".
            var count = ViewModel.GetStringLength(Name, value);
            Counter.StringValue = string.Format("{0}/{1}", count, Maximum);
            return count;
        }

        protected void TextChanged(object sender, EventArgs e)
        {
            // A length equal to Maximum is still allowed; only exceeding it turns the field red.
            if(UpdateCounter() > Maximum)
            {
                TextContent.BackgroundColor = NSColor.Red;
                OkButton.Enabled = false;
            }
            else
            {
                TextContent.BackgroundColor = NSColor.TextBackground;
                OkButton.Enabled = true;
            }
        }

        partial void ButtonClickCancel(Foundation.NSObject sender)
        {
            Parent.DismissViewController(this);
            tcs.SetResult(false);
        }

        partial void ButtonClickOk(Foundation.NSObject sender)
        {
            String = TextContent.StringValue;
            Parent.DismissViewController(this);
            tcs.SetResult(true);
    }
}
}
