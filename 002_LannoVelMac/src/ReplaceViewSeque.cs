/*
 * Storyboard segue that replaces the view in the main view controller's content area with the
 * destination controller's view. The new view is sized to fill the area and set to resize with it.
 */
using AppKit;
using CoreGraphics;
using Foundation;

namespace LannoVel.Mac
{

    [Register("ReplaceViewSeque")]
    public class ReplaceViewSeque : NSStoryboardSegue
    {
        public ReplaceViewSeque()
        {
        }

        public ReplaceViewSeque(string identifier, NSObject sourceController, NSObject destinationController)
            : base(identifier, sourceController, destinationController)
        {
        }

        public ReplaceViewSeque(System.IntPtr handle) : base(handle)
        {
        }

        public ReplaceViewSeque(NSObjectFlag x) : base(x)
        {
        }

        public override void Perform()
        {
            // The source must be a MainViewController and the destination an NSViewController.
            // Otherwise a cast yields null and Perform throws.
            var mainVc = SourceController as MainViewController;
            var vc = DestinationController as NSViewController;
            // Only the first subview of Content is removed before the new view is added.
            if (mainVc.Content.Subviews.Length > 0)
                mainVc.Content.Subviews[0].RemoveFromSuperview();

            vc.View.Frame = new CGRect(0, 0, mainVc.Content.Frame.Width, mainVc.Content.Frame.Height);
            vc.View.AutoresizingMask = NSViewResizingMask.WidthSizable | NSViewResizingMask.HeightSizable;

            mainVc.Content.AddSubview(vc.View);
        }

    }
}
