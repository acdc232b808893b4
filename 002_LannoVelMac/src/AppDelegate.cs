/*
 * Application delegate that creates the platform Target when constructed and keeps its translation
 * object, exported to Objective-C as tr. The app quits once its last window closes, and menu
 * actions are forwarded as commands to the no-device view model on the main thread.
 */
using System;
using Foundation;
using AppKit;
using System.Globalization;
using LannoVel.Mac.Wrappers;

namespace LannoVel.Mac
{
	[Register("AppDelegate")]
	public class AppDelegate : NSApplicationDelegate
	{
		[Export("tr")]
		public LannoVel.Mac.Wrappers.Translation tr { get; private set; } = null;

		public AppDelegate()
		{
			var target = new Target();
			// Target.tr is static and is assigned in the Target constructor, so it has to be read
			// after the new Target() above.
			tr = Target.tr;
		}

		public void AppDelegate_()
		{
			var target = new Target();
			tr = Target.tr;
			if (!System.Diagnostics.Debugger.IsAttached) {
				// The resource culture is forced to a fixed one only when no debugger is attached;
				// Target.GetString reads this culture.
				Resources.Culture = new System.Globalization.CultureInfo("sv-SE");
			}
		}

		public override void DidFinishLaunching (NSNotification notification)
		{
		}

		public override void WillTerminate (NSNotification notification)
		{
		}

		public override bool ApplicationShouldTerminateAfterLastWindowClosed (NSApplication sender)
		{
			return true;
		}

		[Action ("lannovelMenuAction:")]
		public void lannovelMenuAction (NSObject sender) {
			var item = sender as NSMenuItem;
			// The menu item's Identifier is the command string passed to ProcessCommand.
			var cmd = item.Identifier;
			Target.Instance.CallInMainThread(() =>
				 LannoVel.ViewModel.NoDevice.ViewModel.ProcessCommand(cmd));
		}	
	}
}
