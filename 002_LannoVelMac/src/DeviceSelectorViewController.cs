/*
 * A device selector page that implements IView with empty members, so change notifications and
 * DownloadBusy have no effect here. Segue preparation only calls the base class.
 */
using System;
using AppKit;
using Foundation;

namespace LannoVel.Mac {
  using Model;
  [Register("DeviceSelectorViewController")]
    public class DeviceSelectorViewController: NSViewController, IView {
      public DeviceSelectorViewController(IntPtr handle): base(handle){
      }

      void IView.WillChangeValue(string propertyName) {
      }

      void IView.DidChangeValue(string propertyName) {
      }

      bool IView.DownloadBusy {
        set {
        }
      }

      public override void PrepareForSegue(NSStoryboardSegue segue, NSObject sender) {
        base.PrepareForSegue(segue, sender);
      }
    }
}
