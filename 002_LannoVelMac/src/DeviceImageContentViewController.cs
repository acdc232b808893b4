using System;
using AppKit;
using Foundation;

namespace LannoVel.Mac {
  [Register("DeviceImageContentViewController")]
    public class DeviceImageContentViewController: NSViewController {
      public DeviceViewController Parent;
      public DeviceImageContentViewController(IntPtr handle): base(handle) {
      }
      public override void ViewDidAppear() {
        base.ViewDidAppear();
        // Wires every image button each time the view appears, dropping the handler an earlier
        // appearance added. Every button except "DeviceURL" is registered in the parent's
        // animation map under its name.
        Target.DoIter(View, (DeviceImageButton btn) => {
          btn.Parent = Parent;
          btn.Activated -= new System.EventHandler(ButtonClick);
          btn.Activated += new System.EventHandler(ButtonClick);
          var overlayName = btn.Name;
          switch (overlayName) {
            case "DeviceURL":
              return;
          }
          // Removing the old entry first lets Add replace a button registered by an earlier
          // appearance instead of failing on a duplicate key.
          if (Parent.ImageAnimations.ContainsKey(overlayName)) {
            Parent.ImageAnimations.Remove(overlayName);
          }
          Parent.ImageAnimations.Add(overlayName, btn);
        });
      }
      /// <summary>
      /// Only the "DeviceURL" button acts on a click here, opening the device's web page.
      /// </summary>
      void ButtonClick(object sender, EventArgs e) {
        if ((sender as DeviceImageButton).Name == "DeviceURL") {
          Target.Instance.OpenURL(Parent.ViewModel.MT.URL);
          return;
        }
      }

      void ReleaseDesignerOutlets() {
      }
    }
}
