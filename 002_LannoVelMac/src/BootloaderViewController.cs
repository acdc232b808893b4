/*
 * Runs the firmware install page. ViewDidLoad fills the labels from Resources, sizes the overall
 * bar from Config.Device.Upgrade, then starts ViewModel.DoInstall on a separate thread. DoInstall
 * reports through a Progress<double> whose callback moves both bars.
 */
using System;
using System.Threading;
using AppKit;
using Foundation;
using LannoVel.Model;

namespace LannoVel.Mac {
  [Register("BootloaderViewController")]
    public class BootloaderViewController: NSViewController, IView {
      /// <summary>
      /// Taken from the shared wrapper with as, so it is null when VMBase is not a
      /// ViewModel.Bootloader.
      /// </summary>
      public ViewModel.Bootloader ViewModel { get; private set; }
      /// <summary>
      /// Exported under the key ViewModel so the interface file can bind to the shared wrapper.
      /// </summary>
      [Export("ViewModel")]
      public Wrappers.ViewModel ViewModelWrapper { get; private set; }
      [Export("tr")]
      public Wrappers.Translation tr { get { return Target.tr; } }
      public BootloaderViewController(IntPtr handle): base(handle) {
        ViewModelWrapper = Wrappers.ViewModel.Instance;
        ViewModel = ViewModelWrapper.VMBase as ViewModel.Bootloader;
      }

      /// <summary>
      /// These IView callbacks and the DownloadBusy setter do nothing, so the page changes only
      /// through the progress callback set up in ViewDidLoad.
      /// </summary>
      void IView.WillChangeValue(string propertyName) {
      }

      void IView.DidChangeValue(string propertyName) {
      }

      bool IView.DownloadBusy {
        set {
        }
      }
      public override void ViewDidLoad() {
        base.ViewDidLoad();
        BootloaderDontDetach.StringValue = Resources.BootloaderDontDetach_Text;
        BootloaderInProgress.StringValue = Resources.BootloaderInProgress_Text;
        BootloaderPage.StringValue = Resources.BootloaderPage_Text;
        BootloaderPageLink.Title = Resources.BootloaderPageLink_Content;
        LannoVel.Model.Bootloader.Firmware.AddMissingPhases(ViewModel);
        OverallProgressBar.MaxValue = Config.Device.Upgrade.TotalPhases;
        OverallProgressBar.DoubleValue = Config.Device.Upgrade.Phase;
        // Progress<T> posts each report to the synchronization context current at construction, so
        // this handler runs on the UI thread even though DoInstall reports from the worker thread.
        // The overall bar adds the report to the phase index: with CurrentPhase 2 and a report of
        // 0.5 it shows 2.5 on a bar whose maximum is TotalPhases.
        var progressReporter = new Progress<double>((double value) => {
            ProgressBar.DoubleValue = value;
            OverallProgressBar.DoubleValue = Config.Device.Upgrade.CurrentPhase + value;
        });
        var MT = ViewModel.MT;
        // The extra notice is shown only for hardware with Bluetooth, and its text is set only in
        // that case.
        BootloaderExtraBox.Hidden = !MT.HW.MT_HAS_BLUETOOTH;
        if (MT.HW.MT_HAS_BLUETOOTH) {
          BootloaderExtra.StringValue = Resources.MustReconnectBLE;
        }
        var vm = ViewModel;
        // DoInstall runs on a new thread so ViewDidLoad returns and the UI keeps updating. The
        // closure uses the local vm.
        new Thread(new ThreadStart(() => {
          vm.DoInstall(progressReporter);
        })).Start();
      }
      [Outlet]
        NSTextFieldCell BootloaderDontDetach {get;set;}
      [Outlet]
        NSTextFieldCell BootloaderExtra {get;set;}
      [Outlet]
        NSTextField BootloaderExtraBox {get;set;}
      [Outlet]
        NSTextFieldCell BootloaderInProgress {get;set;}
      [Outlet]
        NSTextFieldCell BootloaderPage {get;set;}
      [Outlet]
        NSButtonCell BootloaderPageLink {get;set;}
      [Outlet]
        NSProgressIndicator OverallProgressBar {get;set;}
      [Outlet]
        NSProgressIndicator ProgressBar {get;set;}
      [Action ("BootloaderPageLinkAction:")]
        void BootloaderPageLinkAction (NSObject sender) {
          Target.Instance.OpenURL("URLhomepage");
        }
      /// <summary>
      /// Disposes each connected outlet and clears it, so a repeated call skips outlets already
      /// released.
      /// </summary>
      void ReleaseDesignerOutlets() {
        if (BootloaderDontDetach != null) {
          BootloaderDontDetach.Dispose ();
          BootloaderDontDetach = null;
        }
        if (BootloaderInProgress != null) {
          BootloaderInProgress.Dispose ();
          BootloaderInProgress = null;
        }
        if (BootloaderPage != null) {
          BootloaderPage.Dispose ();
          BootloaderPage = null;
        }
        if (BootloaderExtra != null) {
          BootloaderExtra.Dispose ();
          BootloaderExtra = null;
        }
        if (BootloaderExtraBox != null) {
          BootloaderExtraBox.Dispose ();
          BootloaderExtraBox = null;
        }
        if (BootloaderPageLink != null) {
          BootloaderPageLink.Dispose ();
          BootloaderPageLink = null;
        }
        if (ProgressBar != null) {
          ProgressBar.Dispose ();
          ProgressBar = null;
        }
        if (OverallProgressBar != null) {
          OverallProgressBar.Dispose ();
          OverallProgressBar = null;
        }
      }
    }
}
