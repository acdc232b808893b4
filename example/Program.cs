// The example: a console front end doing the macOS app's part (MainClass, AppDelegate, Mac.Target)
// with printed views and stdin in place of AppKit, on the simulated devices of stubs/Device.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Serialization;

namespace LannoVel.Example
{
	/// <summary>
	/// The view every view model is given; it prints what the view model tells it.
	/// </summary>
	public class ConsoleView : IView
	{
		public bool DownloadBusy { set => Console.WriteLine(value ? "  (busy)" : "  (done)"); }
		public void WillChangeValue(string propertyName) { }
		public void DidChangeValue(string propertyName) => Console.WriteLine($"  {propertyName} changed");
	}

	/// <summary>
	/// The platform class. Calls run in place on the calling thread; a question asked off the
	/// stdin thread is answered by the next line Main reads.
	/// </summary>
	public class Target : LannoVel.Target
	{
		internal static TaskCompletionSource<string> answer;

		public readonly List<Simulated.SimulatedDevice> devices = new List<Simulated.SimulatedDevice> { new Simulated.PrimeBLE() };

		public Target() : base(PlatformType.MFP)
		{
		}

		public override string CompanyName => "Dalmeren AB";
		public override string AppName => "MT Keys";
		public override Version Version => new Version(2, 12, 206);
		public override string ClipBoard { set { } }

		public override void CallInMainThread(Action func, Action final = null)
		{
			try
			{
				func();
			}
			finally
			{
				final?.Invoke();
			}
		}

		/// <summary>
		/// The delay is in seconds, as on the Mac; the result of func is ignored.
		/// </summary>
		public override void OneTimeTimer(int delay, Func<bool> func)
		{
			Task.Delay(delay * 1000).ContinueWith(_ =>
			{
				try
				{
					CallInMainThread(() => func());
				}
				catch (System.Exception ex)
				{
					Console.WriteLine(ex);
				}
			});
		}

		/// <summary>
		/// A device that drops off the bus or comes back by itself (a reset, its bootloader) raises
		/// the event as the Mac's device list does.
		/// </summary>
		public override void Started()
		{
			Simulated.Bus.Changed += (s, e) =>
			{
				while (EventHelper.IsActive(nameof(EventHandler.OnHidConnectionStateChange))) Thread.Sleep(500);
				EventHandler.OnHidConnectionStateChange("HandleHidDeviceConnections");
			};
			EventHandler.OnHidConnectionStateChange("Started");
		}

		/// <summary>
		/// The plugged devices of the vendor id the Mac enumerates (3364).
		/// </summary>
		public override IEnumerable HidDevices
		{
			get
			{
				lock (devices)
					return devices.Where(d => d.Plugged && d.VID == 3364).ToList();
			}
		}

		/// <summary>
		/// Plugs or pulls out every simulated device, then raises the event as the Mac does on a
		/// USB change: after any change still being handled.
		/// </summary>
		public void SetPlugged(bool plugged)
		{
			lock (devices)
				foreach (var d in devices)
					d.Plugged = plugged;
			while (EventHelper.IsActive(nameof(EventHandler.OnHidConnectionStateChange))) Thread.Sleep(500);
			EventHandler.OnHidConnectionStateChange("HandleHidDeviceConnections");
		}

		/// <summary>
		/// Any answer from the download server counts as online.
		/// </summary>
		public override bool HasInternet
		{
			get
			{
				try
				{
					using (var client = new HttpClient { Timeout = TimeSpan.FromSeconds(5) })
					using (client.GetAsync(Config.URL.Base).Result)
						return true;
				}
				catch
				{
					return false;
				}
			}
		}

		static string Ask(string prompt)
		{
			Console.WriteLine(prompt);
			if (InGuiThread)
				return Console.ReadLine();
			var tcs = new TaskCompletionSource<string>();
			answer = tcs;
			return tcs.Task.Result;
		}

		static object AskPath(string prompt)
		{
			var path = Ask(prompt);
			return string.IsNullOrWhiteSpace(path) ? null : path.Trim();
		}

		public override Task<object> PickLoadFile() => Task.FromResult(AskPath("File to load (empty to cancel):"));
		public override Task<object> PickSaveFile(string suggested) => Task.FromResult(AskPath($"File to save, e.g. {suggested} (empty to cancel):"));
		public override Task<object> PickDesktopSaveFile(string suggested) => PickSaveFile(suggested);

		public override Task<T> Read<T>(object file)
		{
			using (var r = new StreamReader((string)file))
				return Task.FromResult((T)new XmlSerializer(typeof(T)).Deserialize(r));
		}

		public override void Write<T>(object file, T obj)
		{
			using (var w = new StreamWriter((string)file))
				new XmlSerializer(typeof(T)).Serialize(w, obj);
		}

		public override void SaveTraceData(object file)
		{
			File.WriteAllBytes((string)file, GetDump());
		}

		/// <summary>
		/// The menu's URLs as the Mac string resources give them; tr.Get gives the key for the rest.
		/// </summary>
		static readonly Dictionary<string, string> strings = new Dictionary<string, string>
		{
			["URLhomepage"] = "http://www.vendor.example/",
			["URLhelp"] = "http://www.vendor.example/help/",
		};

		public override string GetString(string tag) => strings.TryGetValue(tag, out var s) ? s : null;

		public override void OpenURL(string cmd) => Console.WriteLine($"Open URL: {tr.Get(cmd)}");

		public override void MessageBox(string cap, string msg) => Console.WriteLine($"[{tr.Get(cap)}] {tr.Get(msg)}");

		public override void MessageBoxTranslated(string cap, List<(string tag, string text)> content, string ok)
		{
			Console.WriteLine($"[{tr.Get(cap)}] {string.Concat(content.Select(c => c.text))}");
		}

		public override void MessageBoxTranslated(string cap, List<(string tag, string text)> content, string yes, string no, Action func)
		{
			var a = Ask($"[{cap}] {string.Concat(content.Select(c => c.text))} ({yes}/{no})");
			if (a != null && (a.Trim() == yes || a.Trim().StartsWith("y", StringComparison.OrdinalIgnoreCase)))
				func();
		}

		public override void MessageYesNoBox(string cap, string txt, Action func)
		{
			var content = new List<(string, string)> { ("Text", tr.Get(txt)) };
			MessageBoxTranslated(tr.Get(cap), content, tr.Get("Yes.Content"), tr.Get("No.Content"), func);
		}

		public override void Quit() => Environment.Exit(0);

		public override void PrintSystemInformation()
		{
		}

		public override IView GetDeviceView(ViewModel.Device dev) => dev.View;

		public override void SetViewNoDevice()
		{
			var vm = new ViewModel.NoDevice();
			vm.View = new ConsoleView();
			Console.WriteLine("== No device ==");
		}

		/// <summary>
		/// A bad device shows the same screen as no device, as on the Mac.
		/// </summary>
		public override void SetViewBadDevice(Model.Dalmeren.Device mt)
		{
			var vm = new ViewModel.NoDevice();
			vm.View = new ConsoleView();
			Console.WriteLine($"== No device (bad device {mt}) ==");
		}

		public override void SetViewDeviceSelector()
		{
			var sec = Model.Dalmeren.Device.Devices[Model.Device.Class.Device].GetEnumerator();
			sec.MoveNext();
			SetViewDevice(sec.Current.Value);
		}

		public override void SetViewBootloader(Model.Dalmeren.Device mt)
		{
			var vm = new ViewModel.Bootloader(mt);
			vm.View = new ConsoleView();
			vm.InitializeComponent();
			Console.WriteLine($"== Bootloader: {mt} ==");
			// As the Mac's install screen: the phases the device's state asks for, then the install
			// on a thread of its own; each finished phase is printed.
			Model.Bootloader.Firmware.AddMissingPhases(vm);
			var shown = -1;
			var progress = new Progress<double>(v =>
			{
				if (v >= 1 && shown != Config.Device.Upgrade.CurrentPhase)
					Console.WriteLine($"  phase {(shown = Config.Device.Upgrade.CurrentPhase) + 1} of {Config.Device.Upgrade.TotalPhases} done");
			});
			new Thread(() => vm.DoInstall(progress)).Start();
		}

		public override void SetViewDevice(Model.Dalmeren.Device mt)
		{
			var vm = new ViewModel.Device(mt);
			vm.View = new ConsoleView();
			vm.InitializeComponent();
			Console.WriteLine($"== Device: {mt.Name} ==");
			Console.WriteLine($"  Serial:   {mt.Serial}");
			Console.WriteLine($"  Firmware: {mt.Data.master.version}" + (mt.HW.MT_HAS_CO_PROCESSOR ? $" (secondary {mt.Data.slave.version})" : ""));
			Console.WriteLine($"  Hardware: rev {(mt.HW.Revision >> 4) & 0xf}.{mt.HW.Revision & 0xf} (id {mt.Data.revision.hw:x02})");
			Console.WriteLine($"  Profile:  {vm.SelectedProfile?.Name}");
			foreach (var button in mt.FW.Actions.Keys)
				Console.WriteLine($"  {button,-22} {vm.GetButtonStringFromButtonName(button)}");
			if (mt.HW.MT_HAS_KEYBOARD)
				ShowKeys(vm);
		}

		public static void ShowKeys(ViewModel.Device vm)
		{
			var kb = vm.SelectedProfile.Configuration.keyboard;
			Console.WriteLine($"  Keys:     {string.Join(" ", kb.remap.Where(k => k != 0))}; activation {Model.HID.GetSpecialModifiersString(kb.modifiers)}; swap F-keys {vm.SettingsSwapFunctionKeys}");
		}

		public override void SetViewDongle(Model.Dalmeren.Device mt)
		{
			var vm = new ViewModel.Base(mt);
			vm.View = new ConsoleView();
			vm.InitializeComponent();
			Console.WriteLine($"== Dongle: {mt.Name} {mt.Serial} ==");
		}
	}

	static class Program
	{
		/// <summary>
		/// Each line read is a menu command, except "plug" and "unplug", and except a line that
		/// answers a question asked off this thread.
		/// </summary>
		static void Main(string[] args)
		{
			LannoVel.Target.Platform = LannoVel.Target.PlatformType.MFP;
			var rest = Config.Application.Initialize(args);
			var target = new Target();
			// Class names of stubs/Device (e.g. LegacyMouse FlexibleDongle) plug in those devices,
			// each as its constructor's defaults make it, in place of the mouse.
			var named = rest.Select(n => typeof(Simulated.SimulatedDevice).Assembly.GetType("LannoVel.Simulated." + n)).Where(t => t != null).Select(t => t.GetConstructors()[0]).ToList();
			if (named.Count != 0)
				lock (target.devices)
				{
					target.devices.Clear();
					target.devices.AddRange(named.Select(c => (Simulated.SimulatedDevice)c.Invoke(c.GetParameters().Select(p => p.DefaultValue).ToArray())));
				}
			Console.WriteLine("Commands: About, URLhomepage, URLhelp, SelectDevice, SaveTraceToFile, Save, Reload, Restore, SaveProfiles, NewFirmware, Quit, ...; Button <button> <action>; Shift <owner> <target> [action]; Set <property> [value]; Activation <modifier> on|off; ProfileSelect|ProfileAdd|ProfileRename|ProfileDelete|ProfileExport|ProfileImport; plug, unplug");

			string line;
			while ((line = Console.ReadLine()) != null)
			{
				var pending = Interlocked.Exchange(ref Target.answer, null);
				if (pending != null)
				{
					pending.SetResult(line);
					continue;
				}
				var cmd = line.Trim();
				// The first view is set from a one-time timer after the Target is made, and a view is
				// filled by the connection handler that sets it: a line waits for both, as on the
				// Mac's main thread, unless a question waits for its answer.
				while (ViewModel.NoDevice.ViewModel == null || (EventHelper.IsActive(nameof(EventHandler.OnHidConnectionStateChange)) && Target.answer == null))
					Thread.Sleep(100);
				if (cmd == "plug" || cmd == "unplug")
					target.SetPlugged(cmd == "plug");
				else if (cmd.StartsWith("Profile") && ViewModel.NoDevice.ViewModel is ViewModel.Device device)
					target.CallInMainThread(() => ProfileButton(device, cmd));
				else if (cmd.StartsWith("Button ") && ViewModel.NoDevice.ViewModel is ViewModel.Device buttons)
					target.CallInMainThread(() => ButtonMenu(buttons, cmd));
				else if (cmd.StartsWith("Shift ") && ViewModel.NoDevice.ViewModel is ViewModel.Device shifts)
					target.CallInMainThread(() => ShiftMenu(shifts, cmd));
				else if (cmd.StartsWith("Set ") && ViewModel.NoDevice.ViewModel is ViewModel.Device settings)
					target.CallInMainThread(() => Setting(settings, cmd));
				else if (cmd.StartsWith("Activation ") && ViewModel.NoDevice.ViewModel is ViewModel.Device keys)
					target.CallInMainThread(() => ActivationKey(keys, cmd));
				else if (cmd.Length != 0)
					target.CallInMainThread(() => ViewModel.NoDevice.ViewModel.ProcessCommand(cmd));
			}
			Interlocked.Exchange(ref Target.answer, null)?.SetResult(null);
		}

		/// <summary>
		/// A button's menu as the Mac's device view picks an item of it, e.g. "Button mt_button_7
		/// MediaButton PlayPause"; a refused change is told by a message box.
		/// </summary>
		static void ButtonMenu(ViewModel.Device vm, string cmd)
		{
			var words = cmd.Split(new[] { ' ' }, 3);
			var name = (Firmware.mt_button_names_t)Enum.Parse(typeof(Firmware.mt_button_names_t), words[1]);
			new ViewModel.NormalActionContext(vm, vm.MT.FW.Actions[name]).SetButtonFunction(words[2]);
			Console.WriteLine($"  {name,-22} {vm.GetButtonStringFromButtonName(name)}" + (vm.ConfigurationDirty ? " (unsaved)" : ""));
		}

		/// <summary>
		/// A shift button's popup for one hardware button, as the Mac's shift tab picks an item of
		/// it, e.g. "Shift mt_button_2 mt_button_7 MediaButton Mute"; with no action it only shows
		/// what the target does under that shift.
		/// </summary>
		static void ShiftMenu(ViewModel.Device vm, string cmd)
		{
			var words = cmd.Split(new[] { ' ' }, 4);
			var owner = (Firmware.mt_button_names_t)Enum.Parse(typeof(Firmware.mt_button_names_t), words[1]);
			var target = (Firmware.mt_button_names_t)Enum.Parse(typeof(Firmware.mt_button_names_t), words[2]);
			var context = new ViewModel.VirtualActionContext(vm, owner, vm.MT.FW.Actions[target]);
			if (words.Length > 3)
				context.SetButtonFunction(words[3]);
			Console.WriteLine($"  {owner} shift {target}  {context.LongText}" + (vm.ConfigurationDirty ? " (unsaved)" : ""));
		}

		/// <summary>
		/// A property of the device view as the Mac's settings tabs bind it, e.g. "Set
		/// SettingsClickSound true": the value is converted to the property's type and set; with
		/// no value the property is only shown.
		/// </summary>
		static void Setting(ViewModel.Device vm, string cmd)
		{
			var words = cmd.Split(new[] { ' ' }, 3);
			var property = typeof(ViewModel.Device).GetProperties().FirstOrDefault(p => p.Name == words[1]);
			if (property == null)
			{
				Console.WriteLine($"  No property {words[1]}");
				return;
			}
			if (words.Length > 2)
			{
				object value;
				try
				{
					value = Convert.ChangeType(words[2].Trim(), property.PropertyType, System.Globalization.CultureInfo.InvariantCulture);
				}
				catch (System.Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
				{
					Console.WriteLine($"  {words[2].Trim()} is not a {property.PropertyType.Name}");
					return;
				}
				if (!property.CanWrite)
				{
					Console.WriteLine($"  {property.Name} cannot be set");
					return;
				}
				property.SetValue(vm, value);
			}
			Console.WriteLine($"  {property.Name} = {property.GetValue(vm)}" + (vm.ConfigurationDirty ? " (unsaved)" : ""));
		}

		/// <summary>
		/// An activation key check box as the Mac's keyboard tab runs it, e.g. "Activation ALT on"
		/// (the box identifiers of Tables.OverridableModifierStringToHID); the last activation key
		/// is not cleared.
		/// </summary>
		static void ActivationKey(ViewModel.Device vm, string cmd)
		{
			var words = cmd.Split(' ');
			var config = vm.SelectedProfile.Configuration;
			var modifier = (byte)Model.Tables.OverridableModifierStringToHID[words[1]];
			var modifiers = (byte)((config.keyboard.modifiers & ~modifier) | (words[2] == "on" ? modifier : 0));
			if (modifiers == 0)
			{
				vm.OnDoUpdateGUI();
				Target.Instance.MessageBox("KeyboardModifierErrorCaption", "KeyboardModifierErrorText");
			}
			else
			{
				config.keyboard.modifiers = modifiers;
				vm.ConfigurationDirty = true;
			}
			Target.ShowKeys(vm);
		}

		/// <summary>
		/// The profile bar as the Mac's DeviceViewController and its profile dialogs use it:
		/// "ProfileSelect n" (the combo box), "ProfileAdd name", "ProfileRename name" (an empty name is
		/// refused), "ProfileDelete", "ProfileExport" and "ProfileImport" (every listed profile chosen).
		/// </summary>
		static async void ProfileButton(ViewModel.Device vm, string cmd)
		{
			var name = cmd.Contains(' ') ? cmd.Substring(cmd.IndexOf(' ') + 1).Trim() : "";
			switch (cmd.Split(' ')[0])
			{
				case "ProfileSelect":
					vm.SelectedProfile = vm.ProfileCollection[int.Parse(name)];
					break;
				case "ProfileAdd":
				case "ProfileRename":
					var add = cmd.StartsWith("ProfileAdd");
					if (name.Length == 0)
						Target.Instance.MessageBox(add ? "AppBarCreateProfileCaption" : "AppBarRenameProfileCaption", add ? "AppBarCreateProfileEmpty" : "AppBarRenameProfileEmpty");
					else if (add)
						vm.AddProfile(name);
					else
						vm.RenameProfile(name);
					break;
				case "ProfileDelete":
					vm.DeleteProfile();
					break;
				case "ProfileExport":
					vm.ExportProfiles(vm.ProfileCollection);
					break;
				case "ProfileImport":
					await vm.ImportProfiles();
					foreach (var p in vm.ImportProfileCollection.ToList())
						vm.AddProfile(p);
					break;
			}
			Console.WriteLine("  Profiles: " + string.Join(", ", vm.ProfileCollection.Select(p => (p == vm.SelectedProfile ? "*" : "") + p.Name)) + (vm.NeedSaving ? " (unsaved)" : ""));
		}
	}
}
