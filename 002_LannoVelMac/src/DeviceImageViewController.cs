/*
 * Hosts one DeviceImageContentViewController at a time inside its own view. PerformSegue builds
 * the segue name from a model. PrepareForSegue makes the destination the only child, sizes it to
 * this view's frame and gives it the same DeviceViewController parent.
 */
using System;
using AppKit;
using Foundation;

namespace LannoVel.Mac {
  [Register("DeviceImageViewController")]
    public class DeviceImageViewController: NSViewController {
      public DeviceViewController Parent;
      public DeviceImageViewController(IntPtr handle): base(handle) {
      }
      public override void PrepareForSegue(NSStoryboardSegue segue, NSObject sender) {
        base.PrepareForSegue(segue, sender);
        var srcController = segue.SourceController as DeviceImageViewController;
        var dstController = segue.DestinationController as DeviceImageContentViewController;
        // With a child present, child 0 is removed and subview 0 is swapped for the new view, so
        // one content view remains.
        if (srcController.ChildViewControllers.Length > 0) {
          srcController.RemoveChildViewController(0);
          srcController.AddChildViewController(dstController);
          dstController.View.Frame = srcController.View.Frame;
          // Parent is set here so the content's ViewDidAppear can register its buttons in the
          // parent's ImageAnimations.
          dstController.Parent = srcController.Parent;
          srcController.View.ReplaceSubviewWith(srcController.View.Subviews[0], dstController.View);
        } else {
          srcController.AddChildViewController(dstController);
          dstController.View.Frame = srcController.View.Frame;
          dstController.Parent = srcController.Parent;
          srcController.View.AddSubview(dstController.View);
        }
        Utils.WriteLine("PrepareForSegue: {0}", segue.Identifier);
      }
      public void PerformSegue(string model) {
        // A model "Pro" gives "DeviceProSegue", which must match a storyboard segue identifier.
        string identifier = $"Device{model}Segue";
        PerformSegue(identifier, this);
      }
      void ReleaseDesignerOutlets() {
      }
    }
}
