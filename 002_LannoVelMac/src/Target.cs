/*
 * macOS implementation of the shared Target, giving the core main-thread dispatch, one-shot
 * timers, HID device listing, XML load and save through native panels, alerts and view switching
 * in MainViewController. The constructor registers the image provider, creates the static
 * translation object and starts a Bluetooth central manager on the current dispatch queue. After
 * Started subscribes, HidSharp device-list changes become OnHidConnectionStateChange events, and
 * the pending flag drops notifications that overlap one still being handled. Every dialog waits on
 * DialogSemaphore before its alert and releases it after the modal run.
 */
using System;
using AppKit;
using CoreBluetooth;
using System.Timers;
using System.IO;
using System.Xml.Serialization;
using Foundation;
using System.Threading.Tasks;
using System.Net;
using LannoVel.Mac;
using System.Collections;
using LannoVel.ViewModel;
using System.Collections.Generic;
using CoreFoundation;
using HidSharp;
using CoreGraphics;
using LannoVel.Mac.Wrappers;

namespace LannoVel.Mac
{
	public class Target : LannoVel.Target
	{
		/// <summary>
		/// Assigned by every constructor call, so a later Target replaces the translation object
		/// that AppDelegate reads.
		/// </summary>
		public static LannoVel.Mac.Wrappers.Translation tr { get; private set; } = null;

		readonly CBCentralManager bleCentral;
		/// <summary>
		/// Keyed by the peripheral identifier string; HidDevices and OnDeviceRemoved both access it
		/// under lock(devices).
		/// </summary>
		readonly Dictionary<string, IHID> devices;		// List of Acive Devices
		/// <summary>
		/// Zero from the constructor on; OnDeviceRemoved raises its event only while it is zero.
		/// </summary>
		readonly int enumerating;						// Enumeration ongoing counter
		/// <summary>
		/// Read and written under lock(this); it is true while HandleHidDeviceConnections is
		/// raising its event.
		/// </summary>
		bool pending = false;							// Sequesce competion flag

		public Target() : base(PlatformType.MacOS)
		{
			new Image();
			tr = new LannoVel.Mac.Wrappers.Translation();
			bleCentral = new CBCentralManager(DispatchQueue.CurrentQueue);
			devices = new Dictionary<string, IHID>();
			enumerating = 0;
		}

		public override string CompanyName => "Dalmeren AB";

		public override string AppName => "MT Keys";

		public override void CallInMainThread(Action func, Action final =null)
		{
			// On the GUI thread func runs directly, and final runs after it even when func throws.
			if(InGuiThread)
			{
				try {
					func();
				} finally {
					if(final!=null) final();
				}
			}else{
				// Off the GUI thread the work is posted to the main thread, and the caller blocks
				// on the task result until the posted block has run func and final.
				var tcs = new TaskCompletionSource<bool>();
				NSApplication.SharedApplication.InvokeOnMainThread(() => {
					try {
						func();				
					}finally{
						if(final!=null) final();
					}
					tcs.SetResult(true);
				});
				_ = tcs.Task.Result;
			}
		}

		/// <summary>
		/// delay is in seconds, so 3 gives a 3000 ms timer; it stops on its first Elapsed, so func
		/// runs once on the main thread and its bool result is ignored.
		/// </summary>
		public override void OneTimeTimer(int delay, System.Func<bool> func)
		{
			var timer = new Timer (delay*1000);
			timer.Elapsed += (s, e) => {
				timer.Stop();
				CallInMainThread(() => func());
			};
			timer.Start ();
		}

		/// <summary>
		/// Depth-first search for views of type T that calls f on each match and does not descend
		/// below it, so a T nested inside another T is never visited; a null view is skipped.
		/// </summary>
		static public void DoIter<T>(NSView o, Action<T> f) where T : class {
			if(o!=null){
				if(o as T != null)
				{
					f(o as T);
				}else{
					foreach(var x in o.Subviews)
						DoIter(x, f);
				}
			}
		}

		/// <summary>
		/// Subscribes to HidSharp device-list changes and raises one connection-state event right
		/// away.
		/// </summary>
		public override void Started()
		{
			DeviceList.Local.Changed += HandleHidDeviceConnections;
			EventHandler.OnHidConnectionStateChange("Started");
		}

		/// <summary>
		/// Yields lazily: first the Bluetooth entries from devices under its lock, then a new USB
		/// wrapper for each HidSharp device with the USB vendor ID, rebuilt on every enumeration.
		/// </summary>
		override public IEnumerable HidDevices
		{
			get
			{
				lock (devices)
					foreach (var d in devices)
						yield return d.Value;

				// USB devices go here
				var list = DeviceList.Local.GetHidDevices(vendorID:LannoVel.Firmware.API.MT_USB_VID);
				foreach (var d in list)
					yield return new LannoVel.Mac.USB(d);
			}
		}

		/// <summary>
		/// A notification that arrives while another is being handled is dropped, not queued;
		/// otherwise it polls every 500 ms before raising a single event and clearing pending.
		/// </summary>
		private void HandleHidDeviceConnections(object sender, EventArgs e)
		{
			lock (this) {
				if (pending) {
					Utils.WriteLine($"Ignoring {nameof(HandleHidDeviceConnections)} as we are processing pending one");
					return;
				}
				pending = true;
			}

			while(EventHelper.IsActive(nameof(EventHandler.OnHidConnectionStateChange))) System.Threading.Thread.Sleep(500);	// Wait until all outstanding USB changes are done
			Utils.WriteLine($"Got {nameof(HandleHidDeviceConnections)} event");

			EventHandler.OnHidConnectionStateChange(nameof(HandleHidDeviceConnections));

			lock (this) {
				pending = false;
			}
		}

		/// <summary>
		/// Disposes and removes a known peripheral, ignores unknown identifiers, and raises its
		/// event while still holding the devices lock.
		/// </summary>
		private void OnDeviceRemoved(object sender, CBPeripheralErrorEventArgs e)
		{
			var key = e.Peripheral.Identifier.AsString();
			Utils.WriteLine($"{nameof(OnDeviceRemoved)} event: {key}");
			lock(devices) {
				if(devices.ContainsKey(key)) {
					devices[key].Dispose();
					devices.Remove(key);
					if(enumerating==0) EventHandler.OnHidConnectionStateChange(nameof(OnDeviceRemoved));
				}
			}
		}

		private void OnDeviceAdded(object sender, CBDiscoveredPeripheralEventArgs e)
		{
			var device=e.Peripheral;
			var key = device.Identifier.AsString();
			Utils.WriteLine($"{nameof(OnDeviceAdded)} event: {key} {device.IsConnected} {device.State} {device.Name}");
			// Only a peripheral that is already connected triggers an event, and it is not added
			// to devices here.
			if (!device.IsConnected) return;
			EventHandler.OnHidConnectionStateChange(nameof(OnDeviceAdded));
		}

		void OnDeviceConnected(object sender, CBPeripheralEventArgs e)
		{
			Utils.WriteLine($"{nameof(OnDeviceConnected)}: {e.Peripheral.Name}");
		}

		void OnDeviceUpdated(object sender, EventArgs eventArgs)
		{
		}

		void OnDeviceAccessChanged(object sender, EventArgs eventArgs)
		{
		}

		/// <summary>
		/// file must be an NSUrl, as PickLoadFile gives; T is deserialized synchronously from its
		/// path and returned as an already completed task.
		/// </summary>
		override public Task<T> Read<T>(object file)
		{
			var xml = new XmlSerializer(typeof(T));
   			using (var sr = new StreamReader((file as NSUrl).Path))
			{
				var tcs = new TaskCompletionSource<T>();
				tcs.SetResult((T)xml.Deserialize(sr));
				return tcs.Task;
			}
		}

		override public void Write<T>(object file, T obj)
		{
			// obj is written with a serializer built for ProfileCollection, and any existing file
			// at the path is overwritten.
			var xml = new XmlSerializer(typeof(LannoVel.Model.ProfileCollection));
        	using (var sw = new StreamWriter((file as NSUrl).Path))
            {
                xml.Serialize(sw, obj);
            }
		}

		public override Task<object> PickLoadFile()
		{
			var picker = NSOpenPanel.OpenPanel;
			picker.CanChooseFiles = true;
			picker.CanChooseDirectories = false;
			picker.AllowsMultipleSelection = false;
			picker.AllowedFileTypes = new string[] { "xml" };
			var ret = new TaskCompletionSource<object>();
			// RunModal gives 1 for OK; the task then holds the one chosen xml URL, and null
			// otherwise.
			if(picker.RunModal() == 1)
			    ret.SetResult(picker.Urls[0]);
			else
				ret.SetResult(null);
			return ret.Task;
		}

		public override Task<object> PickSaveFile(string suggested)
		{
			var picker = new NSSavePanel();
			picker.CanCreateDirectories = true;
			picker.AllowsOtherFileTypes = false;
			picker.AllowedFileTypes = new string[] {"xml"};
			if(picker.RunModal() == 1)
			{
				var ret = new TaskCompletionSource<object>();
				ret.SetResult(picker.Url);
				return ret.Task;
			}else{
				// On cancel the method itself returns null, not a task holding null, so callers
				// must check the returned value.
				return null;
			}
		}

		public override Task<object> PickDesktopSaveFile(string suggested)
		{
			// Opens on the Desktop with the suggested name; on cancel the task holds null.
			var picker = new NSSavePanel();
			picker.CanCreateDirectories = true;
			picker.DirectoryUrl = NSUrl.FromFilename(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
			picker.NameFieldStringValue = suggested;
			var ret = new TaskCompletionSource<object>();
			ret.SetResult(picker.RunModal() == 1 ? picker.Url : null);
			return ret.Task;
		}

		/// <summary>
		/// cmd is a translation key; its translated text is the URL handed to the workspace to
		/// open.
		/// </summary>
		override public void OpenURL(string cmd)
		{
			var txt = LannoVel.tr.Get(cmd);
			NSWorkspace.SharedWorkspace.OpenUrl(new NSUrl(txt));
		}

		/// <summary>
		/// Joins only the second item of each pair, with no separator, and ignores the first; an
		/// empty list gives an empty string.
		/// </summary>
		public static string GetStackPanel(List<(string,string)> content) {
			var txt = "";
			foreach(var entry in content) {
				txt += entry.Item2;
			}
			return txt;
		}

		/// <summary>
		/// The alert shows the translated txt as its message and the translated cap as informative
		/// text.
		/// </summary>
		public override void MessageBox(string cap, string txt)
		{
			// It waits on the semaphore under the same name that the translated boxes use.
			DialogSemaphore.Wait(nameof(MessageBoxTranslated));
			LannoVel.Target.Instance.CallInMainThread(() => {
				new NSAlert()
				{
					AlertStyle = NSAlertStyle.Critical,
					MessageText = LannoVel.tr.Get(txt),
					InformativeText = LannoVel.tr.Get(cap)
				}.RunModal();
				DialogSemaphore.Release(nameof(MessageBoxTranslated));
			});
		}

		public override void MessageBoxTranslated(string cap, List<(string,string)> content, string ok)
		{
			DialogSemaphore.Wait(nameof(MessageBoxTranslated));
			LannoVel.Target.Instance.CallInMainThread(() => {
				var txt = GetStackPanel(content);
				new NSAlert()
				{
					AlertStyle = NSAlertStyle.Critical,
					MessageText = txt,
					InformativeText = LannoVel.tr.Get(cap)
				}.RunModal();
				DialogSemaphore.Release(nameof(MessageBoxTranslated));
			});
		}

		/// <summary>
		/// cap and content are shown as given, without translation; MessageYesNoBox translates them
		/// before the call.
		/// </summary>
		public override void MessageBoxTranslated(string cap, List<(string,string)> content, string yes, string no, System.Action func)
		{
			DialogSemaphore.Wait(nameof(MessageBoxTranslated));
			var txt = GetStackPanel(content);
			LannoVel.Target.Instance.CallInMainThread(() => {
				var alert = new NSAlert()
				{
					AlertStyle = NSAlertStyle.Warning,
					MessageText = txt,
					InformativeText = cap,
				};
				alert.AddButton(yes);
				alert.AddButton(no);
				// The yes button is added first, so AppKit gives it 1000 and func runs only for
				// yes; the semaphore is already released when func runs.
				var result = alert.RunModal();
				DialogSemaphore.Release(nameof(MessageBoxTranslated));
				if (result == 1000)
					func ();
			});
		}

		public override void MessageYesNoBox(string cap, string txt, System.Action func)
		{
			var content = new List<(string, string)> {("Text", LannoVel.tr.Get(txt))};
			LannoVel.Target.Instance.MessageBoxTranslated(LannoVel.tr.Get(cap),content, LannoVel.tr.Get("Yes.Content"), LannoVel.tr.Get("No.Content"), func);
		}

		/// <summary>
		/// Assignments are discarded on this platform.
		/// </summary>
		public override string ClipBoard { set{} }

		/// <summary>
		/// Every read makes a blocking HTTP request, and any exception, including a network
		/// failure, gives false.
		/// </summary>
		override public bool HasInternet {
			get {
				try {
					using (var client = new WebClient())
					using (client.OpenRead("http://google.com/generate_204"))
						return true;
				}
				catch {
					return false;
				}
			}
		}

		/// <summary>
		/// A new view model gets the view that MainViewController shows under the view model's type
		/// name.
		/// </summary>
		override public void SetViewNoDevice()
		{
			var vm = new LannoVel.ViewModel.NoDevice();
			vm.View = MainViewController.Instance.SetContent(nameof(LannoVel.ViewModel.NoDevice));
		}

		/// <summary>
		/// Shows the same content as SetViewNoDevice.
		/// </summary>
		override public void SetViewBadDevice(LannoVel.Model.Dalmeren.Device mt)
		{
			var vm = new LannoVel.ViewModel.NoDevice();
			vm.View = MainViewController.Instance.SetContent(nameof(LannoVel.ViewModel.NoDevice));
		}

		/// <summary>
		/// Takes the first device of class Device in the table's enumeration order and shows it
		/// through SetViewDevice.
		/// </summary>
		override public void SetViewDeviceSelector()
		{
			var enumerator = LannoVel.Model.Dalmeren.Device.Devices[LannoVel.Model.Device.Class.Device].GetEnumerator();
			enumerator.MoveNext();
			SetViewDevice(enumerator.Current.Value);
		}

		override public void SetViewBootloader(LannoVel.Model.Dalmeren.Device mt)
		{
			var vm = new LannoVel.ViewModel.Bootloader(mt);
			Wrappers.ViewModel.Create(vm);
			vm.View = MainViewController.Instance.SetContent(nameof(LannoVel.ViewModel.Bootloader));
			vm.InitializeComponent();
		}

		/// <summary>
		/// Order matters: the wrapper is created for the view model first, then the view is
		/// attached, and InitializeComponent runs with the view already in place; SetViewBootloader
		/// and SetViewDongle follow the same steps.
		/// </summary>
		override public void SetViewDevice(LannoVel.Model.Dalmeren.Device mt)
		{
			var vm = new LannoVel.ViewModel.Device(mt);
			Wrappers.ViewModel.Create(vm);
			vm.View = MainViewController.Instance.SetContent(nameof(LannoVel.ViewModel.Device));
			vm.InitializeComponent();
		}

		/// <summary>
		/// The device view is the one SetViewDevice gave the view model.
		/// </summary>
		override public IView GetDeviceView(LannoVel.ViewModel.Device dev)
		{
			return dev.View;
		}

		/// <summary>
		/// Uses a plain Base view model with the content named Dongle.
		/// </summary>
		override public void SetViewDongle(LannoVel.Model.Dalmeren.Device mt)
		{
			var vm = new LannoVel.ViewModel.Base(mt);
			Wrappers.ViewModel.Create(vm);
			vm.View = MainViewController.Instance.SetContent("Dongle");
			vm.InitializeComponent();
		}

		/// <summary>
		/// Looks the tag up for Resources.Culture, which AppDelegate_ may set.
		/// </summary>
		override public string GetString(string tag)
		{
			return Resources.ResourceManager.GetString(tag, Resources.Culture);
		}

		override public void PrintSystemInformation ()
		{
		}

		/// <summary>
		/// Writes the bytes from GetDump to the NSUrl's path and replaces any file already there.
		/// </summary>
		override public void SaveTraceData(object file)
		{
			File.WriteAllBytes((file as NSUrl).Path, GetDump());
		}

		override public void Quit()
		{
			NSApplication.SharedApplication.Terminate(NSApplication.SharedApplication);
		}

		override public Version Version => new Version(2,12,206);

	}
}
