/*
 * Presents the selected profile of one connected device as bindable settings, checks and applies
 * button-action edits, and keeps the device's profile list on disk. Through static members it also
 * tracks which HID devices are attached and which view to show. Setters route through ChangeValue,
 * and UpdateGUI then raises PropertyChanged for every public property on the main thread. Dirty
 * state is recomputed on each read by comparing the profile with MT.Configuration.Config and the
 * profile list with a deep-copied disk snapshot. The static constructor hooks HID changes to a
 * scan, then a diff into Model.Dalmeren.Device.All, then a view choice.
 */
namespace LannoVel.ViewModel
{
	using System;
	using System.Globalization;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using System.Threading.Tasks;
	using System.Threading;
	using System.Linq;
	using System.Reflection;
	using LannoVel;
	using LannoVel.Model;
	using LannoVel.Firmware;
	using static LannoVel.Firmware.API;
	using EventHandler = LannoVel.EventHandler;

	/// <summary>
	/// The instance constructor loads profiles, while collection tracking, dongle bonding and
	/// firmware checks start only in InitializeComponent, so the two must both run before the view
	/// model is fully live.
	/// </summary>
	public class Device : Base, INotifyPropertyChanged
	{
		/// <summary>
		/// Deep copy of ProfileCollection as last read from or written to disk;
		/// ProfileCollectionDirty compares against it with !=, so it has to be refreshed after
		/// every successful write.
		/// </summary>
		public ProfileCollection ProfileCollectionDiscVersion       = new ProfileCollection();

		public ProfileCollection ProfileCollection                  = new ProfileCollection();

		/// <summary>
		/// Filled by ImportProfiles and cleared at the start of each import, so a cancelled or
		/// failed import leaves it empty.
		/// </summary>
		public ProfileCollection ImportProfileCollection            = new ProfileCollection();

		/// <summary>
		/// Stays undefined until the background check in InitializeComponent finds newer master
		/// firmware; HasNewFirmware and TryUpdateDevice read it to decide whether an upgrade is
		/// offered and which MCUs it covers.
		/// </summary>
		private Model.Device.Architecture NewMasterFirmwareType     = Model.Device.Architecture.undefined;

		/// <summary>
		/// Same role as NewMasterFirmwareType for the slave MCU; it is only set when the required
		/// YABL image could also be fetched.
		/// </summary>
		private Model.Device.Architecture NewSlaveFirmwareType      = Model.Device.Architecture.undefined;

		/// <summary>
		/// Backing value for NeedBondRadioDongle; it lives here rather than in the profile, so it
		/// is never written to the device or to disk.
		/// </summary>
		private bool settingsBondRadioDongle = false;

		/// <summary>
		/// Profiles are set up here, before InitializeComponent, so SelectedProfile may already be
		/// chosen when the view-model part subscribes to collection changes.
		/// </summary>
		public Device(Model.Dalmeren.Device mt) : base(mt) {
			InitializeProfilePart();
		}


		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Callable from any thread, since the PropertyChanged raise is posted to the main thread
		/// where bound controls expect it.
		/// </summary>
		public void NotifyChange(string propertyName) {
			NoDevice.Target.CallInMainThread( () => {
				this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
			});
		}

		/// <summary>
		/// Requires a selected profile, because func receives SelectedProfile.Configuration. The
		/// Will/Did pair brackets the mutation so the view sees old and new values in order, and
		/// setting ConfigurationDirty does not store anything: it triggers the GUI refresh that
		/// renotifies every property.
		/// </summary>
		public void ChangeValue(string propertyName, Action<Configuration> func) {
			View.WillChangeValue(propertyName);
			func(this.SelectedProfile.Configuration);
			this.ConfigurationDirty = true;
			View.DidChangeValue(propertyName);
		}

		public bool NeedSaving {
			get {
				// True when either the device settings or the profile list differ from what was
				// last saved.
				return this.ConfigurationDirty || this.ProfileCollectionDirty;
			}
		}

		public bool ConfigurationDirty {
			get {
				// With no selected profile this reports dirty; otherwise it compares the profile's
				// configuration with the one held for the device using !=.
				return SelectedProfile == null || MT.Configuration.Config != SelectedProfile.Configuration;
			}
			set {
				// The assigned value is ignored; assigning just requests a GUI refresh, and the
				// getter recomputes the state.
				this.OnDoUpdateGUI();
			}
		}

		public bool ConfigurationNotAsDefault {
			get {
				// No profile counts as "not default", keeping any reset control enabled until a
				// profile is chosen.
				if (SelectedProfile == null) {
					return true;
				}
				return SelectedProfile.Configuration != DefaultConfiguration;
			}
			set {
				this.OnDoUpdateGUI();
			}
		}

		public bool ShowInternalSettings {
			get {
				// Read-only view of the application-wide internal flag, not part of the profile.
				return Config.Application.Flags.Internal;
			}
		}


		public bool SaveFactorySettings {
			get {
				// Stored in Config rather than the profile, so changing it does not go through
				// ChangeValue and does not make the configuration dirty.
				return Config.Firmware.Flags.SaveFactorySettings;
			}
			set {
				Config.Firmware.Flags.SaveFactorySettings = value;
			}
		}

		public bool SaveWholeConfigArea {
			get {
				// Kept in Config like SaveFactorySettings, outside the profile and the dirty
				// tracking.
				return Config.Device.Flags.SaveWholeConfigArea;
			}
			set {
				Config.Device.Flags.SaveWholeConfigArea = value;
			}
		}

		public bool ShowAdvancedSettings {
			get {
				// Also held in Config, so it is not saved with the profile and does not mark it
				// dirty.
				return Config.Application.Flags.ShowAdvancedSettings;
			}
			set {
				Config.Application.Flags.ShowAdvancedSettings = value;
			}
		}

		private void InitializeViewModelPart() {
			var hasKeyboard = MT.HW.MT_HAS_KEYBOARD;
			var hasAnalogClick = MT.HW.MT_HAS_ANALOG_CLICK;

			// Both setters ignore the value and only request a GUI refresh, since dirtiness is
			// always derived from comparisons.
			this.ProfileCollectionDirty = false;
			this.ConfigurationDirty     = false;

			// Any add, remove or move in the list requests a refresh so NeedSaving and
			// ProfileCollectionDirty are re-read by the view.
			ProfileCollection.CollectionChanged += (sender, e) => {
				this.ProfileCollectionDirty = true;
			};
		}

		protected override void UpdateGUI(object sender, EventArgs e) {
			// Every settings getter dereferences SelectedProfile, so renotifying without one would
			// make bound controls read through null.
			if (SelectedProfile == null) {
				return;
			}
			base.UpdateGUI(sender, e);
			// Reflection renotifies all public instance properties, so a property added to this
			// class is refreshed without registering it; SelectedProfile is left out and is raised
			// only by its own setter when the profile really changes.
			foreach (var field in this.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)) {
				if (field.Name != "SelectedProfile") {
					this.NotifyChange(field.Name);
				}
			}
		}

		public void ForgetConnectedRadioDevices() {
			// The protocol is taken as Model.Protocol.Device.Ver4x; the forget command is written
			// and one reply read to complete the exchange.
			var protocol = MT.Protocol as Model.Protocol.Device.Ver4x;
			try {
				MT.HID.Open();
				MT.HID.Write(protocol.ForgetAllAttachedDevices());
				MT.HID.Read();
			} catch (Exception ex) {
				// Any I/O failure is logged and reported through MT.WentAwayError, and the finally
				// block closes the HID handle in every case.
				Utils.PrintException(ex);
				MT.WentAwayError();
			} finally {
				MT.HID.Close();
			}
		}

		public bool SettingsNeverUseRadio {
			get {
				// Like the settings below, the getter reads straight from the selected profile and
				// the setter goes through ChangeValue, so each edit marks the profile dirty and
				// refreshes the view.
				return this.SelectedProfile.Configuration.flags.disable_radio;
			}
			set {
				ChangeValue("SettingsNeverUseRadio", (Configuration config) => {
					SelectedProfile.Configuration.flags.disable_radio = value;
				});
			}
		}

		public bool SettingsMacMode {
			get {
				return this.SelectedProfile.Configuration.flags.mac_mode;
			}
			set {
				ChangeValue("SettingsMacMode", (Configuration config) => {
					config.flags.mac_mode = value;
				});
			}
		}

		public String SettingsDeviceName {
			get {
				return this.SelectedProfile.Configuration.device_name;
			}
			set {
				ChangeValue("SettingsDeviceName", (Configuration config) => {
					// Longer names keep only their first Offsets.max_device_name_length
					// characters; an empty name clears device_name_valid, and a null value throws
					// at value.Length.
					config.device_name = value.Substring(0, Math.Min(value.Length, Offsets.max_device_name_length));
					config.flags.device_name_valid = config.device_name.Length > 0;
				});
			}
		}

		public bool InternalCompensateClick {
			get {
				return this.SelectedProfile.Configuration.flags.compensate_click;
			}
			set {
				ChangeValue("InternalCompensateClick", (Configuration config) => {
					config.flags.compensate_click = value;
				});
			}
		}

		public bool SettingsSwapFunctionKeys {
			get {
				// Any nonzero mask reads as enabled. The setter writes 0xfffc for the Alpha type,
				// which leaves the two lowest bits clear, 0xffff for other types, and 0 when
				// disabled.
				return this.SelectedProfile.Configuration.keyboard.swap_f_keys != 0;
			}
			set {
				ChangeValue("SettingsSwapFunctionKeys", (Configuration config) => {
					config.keyboard.swap_f_keys = (ushort)((value) ? ((MT.Type == Model.Device.Type.Alpha) ? 0xfffc : 0xffff) : 0);
				});
			}
		}

		public bool SettingsVisualFeedBack {
			get {
				return this.SelectedProfile.Configuration.flags.visual_feedback;
			}
			set {
				ChangeValue("SettingsVisualFeedBack", (Configuration config) => {
					config.flags.visual_feedback = value;
				});
			}
		}


		public bool SettingsCanLockFnKey {
			get {
				return this.SelectedProfile.Configuration.flags.can_lock_fn_key;
			}
			set {
				ChangeValue("SettingsCanLockFnKey", (Configuration config) => {
					config.flags.can_lock_fn_key = value;
				});
			}
		}

		public bool SettingsMenuConfig {
			get {
				return this.SelectedProfile.Configuration.flags.config_mode_enabled;
			}
			set {
				ChangeValue("SettingsMenuConfig", (Configuration config) => {
					config.flags.config_mode_enabled = value;
				});
			}
		}

		public bool SettingsClickSound {
			get {
				return this.SelectedProfile.Configuration.flags.buzzer_enabled;
			}
			set {
				ChangeValue("SettingsClickSound", (Configuration config) => {
					config.flags.buzzer_enabled = value;
				});
			}
		}

		public UInt16 SettingsScrollLevel {
			get {
				return this.SelectedProfile.Configuration.config.scroll_threshold;
			}
			set {
				ChangeValue("SettingsScrollLevel", (Configuration config) => {
					config.config.scroll_threshold = value;
				});
			}
		}

		public UInt16 SettingsClickLevel {
			get {
				return this.SelectedProfile.Configuration.config.click_threshold;
			}
			set {
				ChangeValue("SettingsClickLevel", (Configuration config) => {
					config.config.click_threshold = value;
				});
			}
		}

		public UInt16 LowBatLimit {
			get {
				return this.SelectedProfile.Configuration.config.low_bat_limit;
			}
			set {
				ChangeValue("LowBatLimit", (Configuration config) => {
					config.config.low_bat_limit = value;
				});
			}
		}

		public bool OpticsMouseInvertAxis {
			get {
				return this.SelectedProfile.Configuration.flags.invert_axis;
			}
			set {
				ChangeValue("OpticsMouseInvertAxis", (Configuration config) => {
					config.flags.invert_axis = value;
				});
			}
		}

		public bool OpticsMouseSwapButtons {
			get {
				return this.SelectedProfile.Configuration.flags.flip_mouse_buttons;
			}
			set {
				ChangeValue("OpticsMouseSwapButtons", (Configuration config) => {
					config.flags.flip_mouse_buttons = value;
				});
			}
		}

		// So the purpouse of this is that it is aliased with the consecutive addresses for left, right and middle.
		// The *BUT* it is not... most normal programs ignores these addresses if left is defined to be able to
		// use the old style middle button set-up-procedure.... Which could be re-invented...
		// So we just set the same action to this address also...
		// After 7 years ;) new firmware with MT_HAS_NEW_CONFIG_TYPE does do the 7 year old set-up-procedure properly...
		public bool OpticsMouseClickFunction {
			// True when the click button has any action in the profile.
			get {
				return this.SelectedProfile.Configuration.buttons.ContainsKey(mt_button_names_t.mt_button_click);
			}
			set {
				ChangeValue("OpticsMouseClickFunction", (Configuration config) => {
					// Only firmware without MT_HAS_NEW_CONFIG_TYPE changes anything here, although
					// ChangeValue still runs its notifications. True assigns a left mouse_pad
					// action and false the undefined type, which AddAction treats as removal. When
					// AddAction refuses, renotifying makes the bound control read the unchanged
					// getter and snap back.
					if (!MT.FW.MT_HAS_NEW_CONFIG_TYPE) {
						var program_t = Model.ButtonRepresentation.get_program_type_undefined();
						if (value) {
							program_t = Model.ButtonRepresentation.get_program_type_mouse_pad(MOUSE_BUTTONS_t.MOUSE_BUTTON_LEFT);
						} else {
							program_t = Model.ButtonRepresentation.get_program_type_undefined();
						}
						if (this.AddAction(mt_button_names_t.mt_button_click, program_t)) {
							this.OnActionChangedEvent(new NormalActionContext(this, MT.FW.Actions[mt_button_names_t.mt_button_click]));
						} else {
							this.NotifyChange("OpticsMouseClickFunction");
						}
					}
				});
			}
		}

		public bool OpticsWheelEnable {
			get {
				return this.SelectedProfile.Configuration.flags.wheel_enabled;
			}
			set {
				ChangeValue("OpticsWheelEnable", (Configuration config) => {
					config.flags.wheel_enabled = value;
				});
			}
		}

		public int OpticsMouseSensitivity {
			get {
				// The value is stored per optical device as a byte, so the (Byte) cast keeps only
				// the low 8 bits, e.g. 256 becomes 0.
				return this.SelectedProfile.Configuration.config.speed_index[optical_device_t.optical_mouse_device];
			}
			set {
				ChangeValue("OpticsMouseSensitivity", (Configuration config) => {
					config.config.speed_index[optical_device_t.optical_mouse_device] = (Byte)value;
				});
			}
		}

		public int OpticsMouseInhibitDelay {
			get {
				// Stored in units of 4: the getter multiplies and the setter divides with integer
				// division, so writing 10 stores 2 and reads back 8; 1024 stores (Byte)256, which
				// is 0.
				return this.SelectedProfile.Configuration.config.inhibit_mouse_move_tmo * 4;
			}
			set {
				ChangeValue("OpticsMouseInhibitDelay", (Configuration config) => {
					config.config.inhibit_mouse_move_tmo = (Byte)(value / 4);
				});
			}
		}

		public int OpticsWheelSensitivity {
			get {
				return this.SelectedProfile.Configuration.config.speed_index[optical_device_t.optical_wheel_device];
			}
			set {
				ChangeValue("OpticsWheelSensitivity", (Configuration config) => {
					config.config.speed_index[optical_device_t.optical_wheel_device] = (Byte)value;
				});
			}
		}

		public bool WheelUsePAxis {
			get {
				// The setter writes through SelectedProfile.Configuration, which is the same
				// object ChangeValue passes in as config.
				return this.SelectedProfile.Configuration.flags.use_p_axis;
			}
			set {
				ChangeValue("WheelUsePAxis", (Configuration config) => {
					this.SelectedProfile.Configuration.flags.use_p_axis = value;
				});
			}
		}

		public int EdgeScrollSpeed {
			get {
				// Speed and the dir scale index are linked as scale = 5 * (10 - speed), so speeds
				// 0..10 map to 50..0. Reading divides with integer division: a stored 16 reads as
				// 10 - 3 = 7. InternalScaleIndexZ and EdgeScrollSpeedLevel edit the same byte.
				return 10 - this.SelectedProfile.Configuration.config.scale_index[(int)mt_axis_index.mt_axis_dir_index] / 5;
			}
			set {
				ChangeValue("EdgeScrollSpeed", (Configuration config) => {
					config.config.scale_index[(int)mt_axis_index.mt_axis_dir_index] = (Byte)(5 * (10 - value));
				});
			}
		}

		public int EdgeScrollSpeedLevel {
			get {
				// Reads 1 only when the scale byte is exactly 16; every other value, including
				// those written by EdgeScrollSpeed, reads 0.
				if (this.SelectedProfile.Configuration.config.scale_index[(int)mt_axis_index.mt_axis_dir_index] == 16) {
					return 1;
				} else {
					return 0;
				}
			}
			set {
				ChangeValue("EdgeScrollSpeedLevel", (Configuration config) => {
					// Level 1 writes 16, so EdgeScrollSpeed then reads 7; level 0 writes 0, which
					// EdgeScrollSpeed reads as 10.
					config.config.scale_index[(int)mt_axis_index.mt_axis_dir_index] =  (Byte)((value == 1) ? 16 : 0);
				});
			}
		}

		public bool EdgeScrollInversion {
			get {
				return this.SelectedProfile.Configuration.flags.invert_z_axis;
			}
			set {
				ChangeValue("EdgeScrollInversion", (Configuration config) => {
					this.SelectedProfile.Configuration.flags.invert_z_axis = value;
				});
			}
		}

		public bool EdgeScrollEnabled {
			get {
				// Read-only: edge scroll is switched on or off by assigning an action to
				// mt_button_scroll through AddAction.
				return this.SelectedProfile.Configuration.buttons.ContainsKey(mt_button_names_t.mt_button_scroll);
			}
		}

		public bool EdgeScrollTrueCircular {
			get {
				return this.SelectedProfile.Configuration.flags.circular_scroll;
			}
			set {
				ChangeValue("EdgeScrollTrueCircular", (Configuration config) => {
					config.flags.circular_scroll = value;
				});
			}
		}

		public bool EdgeScrollStartAllways {
			get {
				return this.SelectedProfile.Configuration.EdgeScroll.start_allways;
			}
			set {
				ChangeValue("EdgeScrollStartAllways", (Configuration config) => {
					config.EdgeScroll.start_allways = value;
				});
			}
		}

		public bool EdgeScrollStopOnLeave {
			get {
				// Backed by EdgeScroll.while_moving.
				return this.SelectedProfile.Configuration.EdgeScroll.while_moving;
			}
			set {
				ChangeValue("EdgeScrollStopOnLeave", (Configuration config) => {
					config.EdgeScroll.while_moving = value;
				});
			}
		}

		public bool EndSwitchReduceContact {
			get {
				return this.SelectedProfile.Configuration.flags.avoid_edges;
			}
			set {
				ChangeValue("EndSwitchReduceContact", (Configuration config) => {
					config.flags.avoid_edges = value;
				});
			}
		}

		/// <summary>
		/// Written unchanged into fork_speed; AddAction sets up the partner end switch with its own
		/// action.
		/// </summary>
		public Byte InternalEndSwitchStaticSpeed {
			get {
				return this.SelectedProfile.Configuration.config.fork_speed;
			}
			set {
				ChangeValue("InternalEndSwitchStaticSpeed", (Configuration config) => {
					config.config.fork_speed = value;
				});
			}
		}


		public bool InternalDontUseUSB {
			get {
				return this.SelectedProfile.Configuration.flags.disable_usb;
			}
			set {
				ChangeValue("InternalDontUseUSB", (Configuration config) => {
					this.SelectedProfile.Configuration.flags.disable_usb = value;
				});
			}
		}

		public int InternalBLESecurityMode {
			get {
				// The enum is exposed as int for binding; the setter narrows through byte, so
				// values above 255 keep only their low 8 bits before the enum cast.
				return (int)this.SelectedProfile.Configuration.config.security_mode;
			}
			set {
				ChangeValue("InternalBLESecurityMode", (Configuration config) => {
					this.SelectedProfile.Configuration.config.security_mode = (ble_security_mode_t)(byte)value;
				});
			}
		}

		public Byte InternalScaleIndexX {
			get {
				return this.SelectedProfile.Configuration.config.scale_index[(int)mt_axis_index.mt_axis_x_index];
			}
			set {
				ChangeValue("InternalScaleIndexX", (Configuration config) => {
					config.config.scale_index[(int)mt_axis_index.mt_axis_x_index] = value;
				});
			}
		}

		public Byte InternalScaleIndexY {
			get {
				return this.SelectedProfile.Configuration.config.scale_index[(int)mt_axis_index.mt_axis_y_index];
			}
			set {
				ChangeValue("InternalScaleIndexY", (Configuration config) => {
					config.config.scale_index[(int)mt_axis_index.mt_axis_y_index] = value;
				});
			}
		}

		public Byte InternalScaleIndexZ {
			get {
				// Same byte as EdgeScrollSpeed and EdgeScrollSpeedLevel, so editing it changes
				// what those two report.
				return this.SelectedProfile.Configuration.config.scale_index[(int)mt_axis_index.mt_axis_dir_index];
			}
			set {
				ChangeValue("InternalScaleIndexZ", (Configuration config) => {
					config.config.scale_index[(int)mt_axis_index.mt_axis_dir_index] = value;
				});
			}
		}

		public Byte InternalScaleIndexP {
			get {
				return this.SelectedProfile.Configuration.config.scale_index[(int)mt_axis_index.mt_axis_p_index];
			}
			set {
				ChangeValue("InternalScaleIndexP", (Configuration config) => {
					config.config.scale_index[(int)mt_axis_index.mt_axis_p_index] = value;
				});
			}
		}

		public Byte InternalKeyboardDelay {
			get {
				return this.SelectedProfile.Configuration.config.keyboard_delay;
			}
			set {
				ChangeValue("InternalKeyboardDelay", (Configuration config) => {
					config.config.keyboard_delay = value;
				});
			}
		}

		public Byte InternalMouseButtonDelay {
			get {
				return this.SelectedProfile.Configuration.config.mouse_button_delay;
			}
			set {
				ChangeValue("InternalMouseButtonDelay", (Configuration config) => {
					config.config.mouse_button_delay = value;
				});
			}
		}

		public Byte InternalMediaButtonDelay {
			get {
				return this.SelectedProfile.Configuration.config.media_button_delay;
			}
			set {
				ChangeValue("InternalMediaButtonDelay", (Configuration config) => {
					config.config.media_button_delay = value;
				});
			}
		}

		public Byte InternalMouseMoveDelay {
			get {
				return this.SelectedProfile.Configuration.config.mouse_move_delay;
			}
			set {
				ChangeValue("InternalMouseMoveDelay", (Configuration config) => {
					config.config.mouse_move_delay = value;
				});
			}
		}

		public Byte InternalMouseMoveThresHold {
			get {
				return this.SelectedProfile.Configuration.config.mouse_move_threshold;
			}
			set {
				ChangeValue("InternalMouseMoveThresHold", (Configuration config) => {
					config.config.mouse_move_threshold = value;
				});
			}
		}

		public Byte InternalMouseSpeedThreshold {
			get {
				return this.SelectedProfile.Configuration.config.mouse_speed_threshold;
			}
			set {
				ChangeValue("InternalMouseSpeedThreshold", (Configuration config) => {
					config.config.mouse_speed_threshold = value;
				});
			}
		}
		public bool HasNewFirmware {
			get {
				// Only offered over a USB link, and only when the background check recorded a new
				// master or slave firmware type.
				return (MT.HID.Type == LinkType.USB &&
				       (this.NewMasterFirmwareType != Model.Device.Architecture.undefined ||
				       (this.NewSlaveFirmwareType != Model.Device.Architecture.undefined)));
			}
			set {
				// The assigned value is not stored; setting the property only runs the change
				// notifications, so the firmware type fields must be set before it is assigned.
				ChangeValue("HasNewFirmware", (Configuration config) => {
					this.NotifyChange("HasNewFirmware");
				});
			}
		}

		public bool NeedBondRadioDongle {
			get {
				return this.settingsBondRadioDongle;
			}
			set {
				// The value goes to settingsBondRadioDongle, yet ChangeValue still requires a
				// selected profile and requests a GUI refresh.
				ChangeValue("NeedBondRadioDongle", (Configuration config) => {
					this.settingsBondRadioDongle = value;
					this.NotifyChange("NeedBondRadioDongle");
				});
			}
		}

		public void RestoreDefaultConfiguration() {
			// The lambda runs only after the user answers yes. The default is deep-copied so later
			// edits cannot alter DefaultConfiguration, and "Save" then writes both the device and
			// the profile file on a worker thread.
			NoDevice.Target.MessageYesNoBox("AppBarRestore.Label", "AppBarRestore.Text", () => {
				SelectedProfile.Configuration = Utils.DeepCopy<Configuration>(DefaultConfiguration);
				this.ProcessCommand("Save");
				this.OnDoUpdateGUI();
			});

		}
		public void ReloadConfiguration() {
			// Discards unsaved edits by taking the configuration held for the device back into the
			// selected profile, then refreshes the view.
			this.SelectedProfile.Configuration = MT.Configuration.Config;
			this.ConfigurationDirty = true;
			this.OnDoUpdateGUI();
		}

		public mt_button_names_t AllocateVirtualButton(mt_button_names_t owner, Model.ProgramType placeholder_type = Model.ProgramType.program_type_undefined) {
			// The owner's current action decides whether virtual buttons are needed;
			// placeholder_type is used only when the owner has no action yet.
			var type   = GetAction(owner).type;
			var button = mt_button_names_t.mt_button_undefined;
			if (type == Model.ProgramType.program_type_undefined) {
				type = placeholder_type;
			}
			if (type == Model.ProgramType.program_type_edge_scroll ||
			    type == Model.ProgramType.program_type_edge_scroll_web ||
			    type == Model.ProgramType.program_type_shift_functions) {
				// Virtual buttons are taken from mt_n_physical_buttons up to mt_button_virtual_e
				// inclusive, and the first one without an action wins. The result is
				// mt_button_undefined when none is free or when the action type does not own
				// virtual buttons.
				for (var candidate = mt_button_names_t.mt_n_physical_buttons; candidate <= mt_button_names_t.mt_button_virtual_e; candidate++) {
					if (!HasAction(candidate)) {
						button = candidate;
						break;
					}
				}
			}
			return button;
		}

		public void ReleaseVirtualButton(mt_button_names_t button) {
			// Goes through RemoveAction, so any virtual buttons owned by the released button are
			// freed as well.
			RemoveAction(button);
		}

		public bool CanFit(mt_button_names_t name, Model.ButtonRepresentation action) {
			// The firmware's configuration object is shared by these checks, so each one sets its
			// Config just before asking. The trial runs on a deep copy, which leaves the profile
			// untouched when the action does not fit.
			IConfiguration iconfiguration = MT.FW.ConfigurationObject;
			var config = Utils.DeepCopy<Configuration>(SelectedProfile.Configuration);
			config.buttons.Remove(name);
			config.buttons.Add(name, action);
			// Mirrors what AddAction does to the copy: an edge_scroll_web action also takes its
			// alternate button.
			if (action.type == Model.ProgramType.program_type_edge_scroll_web) {
				config.buttons.Add(action.AltButton, Model.ButtonRepresentation.get_program_type_mouse_pad_alt());
			}
			// The two end-switch buttons are set as a pair, so the partner receives the same
			// action in the trial.
			switch (name) {
			case mt_button_names_t.mt_button_fork_left:
				config.buttons.Remove(mt_button_names_t.mt_button_fork_right);
				config.buttons.Add(mt_button_names_t.mt_button_fork_right, action);
				break;
			case mt_button_names_t.mt_button_fork_right:
				config.buttons.Remove(mt_button_names_t.mt_button_fork_left);
				config.buttons.Add(mt_button_names_t.mt_button_fork_left, action);
				break;
			default:
				break;
			}
			iconfiguration.Config = config;
			var error = iconfiguration.CanFit();
			// A blank or whitespace string means success; anything else is an error text shown to
			// the user.
			if (!string.IsNullOrWhiteSpace(error)) {
				NoDevice.Target.MessageBox("CanChangeErrorCaption", error);
			}
			return string.IsNullOrWhiteSpace(error);
		}

		private bool CanChangeAction(mt_button_names_t name, Model.ButtonRepresentation action) {
			// Without a profile nothing can be checked, so the user is told and the change is
			// refused.
			if (SelectedProfile == null) {
				NoDevice.Target.MessageBox("CanChangeErrorCaption", "CanChangeErrorNoActiveProfile");
				return false;
			}
			IConfiguration iconfiguration = MT.FW.ConfigurationObject;
			// Unlike CanFit, this checks against the live profile configuration rather than a
			// copy.
			iconfiguration.Config = SelectedProfile.Configuration;
			var error = iconfiguration.CanChangeAction(name, action);
			if (!string.IsNullOrWhiteSpace(error)) {
				NoDevice.Target.MessageBox("CanChangeErrorCaption", error);
			}
			return string.IsNullOrWhiteSpace(error);
		}

		/// <summary>
		/// Same check as the ButtonRepresentation overload, but only the program type is validated.
		/// </summary>
		public bool CanChangeAction(mt_button_names_t name, Model.ProgramType type) {
			if (SelectedProfile == null) {
				NoDevice.Target.MessageBox("CanChangeErrorCaption", "CanChangeErrorNoActiveProfile");
				return false;
			}
			IConfiguration iconfiguration = MT.FW.ConfigurationObject;
			iconfiguration.Config = SelectedProfile.Configuration;
			var error = iconfiguration.CanChangeAction(name, type);
			if (!string.IsNullOrWhiteSpace(error)) {
				NoDevice.Target.MessageBox("CanChangeErrorCaption", error);
			}
			return string.IsNullOrWhiteSpace(error);
		}

		/// <summary>
		/// Validates assigning scan code sc at position pos against the live profile; a non-blank
		/// error is shown and refuses the change.
		/// </summary>
		public bool CanChangeFunction(byte pos, Model.HID.ScanCode sc) {
			if (SelectedProfile == null) {
				NoDevice.Target.MessageBox("CanChangeErrorCaption", "CanChangeErrorNoActiveProfile");
				return false;
			}
			IConfiguration iconfiguration = MT.FW.ConfigurationObject;
			iconfiguration.Config = SelectedProfile.Configuration;
			var error = iconfiguration.CanChangeFunction(pos, sc);
			if (!string.IsNullOrWhiteSpace(error)) {
				NoDevice.Target.MessageBox("CanChangeErrorCaption", error);
			}
			return string.IsNullOrWhiteSpace(error);
		}

		public int GetFreeStringSpace(mt_button_names_t name) {
			// Without a profile there is no space to report, so 0 is returned.
			if (SelectedProfile == null) {
				return 0;
			}
			IConfiguration iconfiguration = MT.FW.ConfigurationObject;
			// The button's own action is removed from a copy first, so the string it holds now
			// does not count against the space available for its replacement.
			var config = Utils.DeepCopy<Configuration>(SelectedProfile.Configuration);
			config.buttons.Remove(name);
			iconfiguration.Config = config;
			return iconfiguration.GetFreeStringSpace(name);
		}

		/// <summary>
		/// Measures str as the firmware would store it for this button, using the live profile; 0
		/// when no profile is selected.
		/// </summary>
		public int GetStringLength(mt_button_names_t name, String str) {
			if (SelectedProfile == null) {
				return 0;
			}
			IConfiguration iconfiguration = MT.FW.ConfigurationObject;
			iconfiguration.Config = SelectedProfile.Configuration;
			return iconfiguration.GetStringLength(name, str);
		}

		public static void OnHidConnectionStateChange(object sender, EventArgs e) {
			// Event entry point: any failure of the scan is logged, and the connection-progress
			// text is cleared in finally even then.
			try {
				OnHidConnectionStateChange();
			} catch (Exception ex) {
				Utils.PrintException(ex);
			} finally {
				EventHandler.OnConnectionAction("");
			}
		}

		public static void OnHidConnectionStateChange() {
			// Keyed by device Key; it becomes the new Model.Dalmeren.Device.All in
			// UpdateDeviceLists.
			var CurrentDevices = new Dictionary<String, Model.Dalmeren.Device>();

			foreach (IHID d in Target.Instance.HidDevices) {
				// BLE links are ignored unless BLE handling is enabled in Config.
				if (d.Type == LinkType.BLE && !Config.BLE.Flags.Handle) {
					continue;
				}
				// A device already known keeps its existing object and is not queried again.
				if (Model.Dalmeren.Device.All.ContainsKey(d.Key)) {
					var device_t = Model.Dalmeren.Device.All[d.Key];
					Utils.WriteLine(string.Format("Reusing: {2} {0:x04}:{1:x04}", d.VID, d.PID, d.Product));
					CurrentDevices.Add(device_t.Key, device_t);
					continue;
				}
				foreach (uint u in d.Usages) {
					// Each usage packs the usage page in the high 16 bits and the usage id in the
					// low 16, so 0x000C0001 splits into page 0x000C and id 0x0001.
					var usage_page = (UInt16)((u >> 16) & 0xffff);
					var usage_id = (UInt16)(u & 0xffff);
					Utils.WriteLine(string.Format("Found: {2} {0:x04}:{1:x04} {3:x04}:{4:x04}", d.VID, d.PID, d.Product, usage_page, usage_id));

					EventHandler.OnConnectionAction("ConnectionActionFoundDevice");

					// Unknown product ids and unknown firmware versions are shown to the user; an
					// unsupported usage or a page and id mismatch is only logged.
					if (!Model.Device.Factory.HasPid(d.PID)) {
						Utils.WriteLine(string.Format("Unknown device {0}", d.PID));
						NoDevice.Target.MessageBox("BadDeviceViewCaption", "BadDevice");
						continue;
					}

					var meta_t = Model.Device.Factory.GetDescriptor(d.PID, usage_page, usage_id);
					if (meta_t == null) {
						Utils.WriteLine(string.Format("Unsupported usage: {0:x}:{1:x}", usage_page, usage_id));
						continue;
					}

					var firmware_t = meta_t.GetFirmware(d.Version);
					if (firmware_t == null) {
						Utils.WriteLine(string.Format("Unknown firmware version {0}", d.Version));
						NoDevice.Target.MessageBox("BadDeviceViewCaption", "BadDevice");
						continue;
					}

					if (firmware_t.UsagePage != usage_page || firmware_t.UsageId != usage_id) {
						Utils.WriteLine("page and id missmatch");
						continue;
					}
					var device = new Model.Dalmeren.Device {
						FW         = firmware_t,
						Protocol   = Model.Messages.GetProtocol(firmware_t.Protocol),
						Class      = meta_t.Class,
						Type       = meta_t.Type,
						Name       = meta_t.Name,
						URL        = meta_t.URL,
						HidVersion = d.Version,
						HID        = d
					};

					// A Tester type is accepted only when its class is Bootloader.
					if (device.Type == Model.Device.Type.Tester && device.Class != Model.Device.Class.Bootloader) {
						Utils.WriteLine(string.Format("Uknown device class and type {0}:{1}", device.Class, device.Type));
						continue;
					}

					try {
						// USB devices are always queried; BLE devices only when BLE events are not
						// generated, which leaves Data unset for event-driven BLE devices.
						if ((device.HID.Type == LinkType.USB) || ((device.HID.Type == LinkType.BLE) && !Config.BLE.Flags.GenerateEvents)) {
							GetDeviceInformation(device);
						}
					} catch (LannoVel.Exception.Device.ReadTimeout x) {
						Utils.PrintException(x);
						continue;
					} catch (LannoVel.Exception.Device.FailedReadData x) {
						Utils.PrintException(x, false, true);
						continue;
					} catch (LannoVel.Exception.Device.DoUpgrade x) {
						Utils.PrintException(x, false, true);
						continue;
					} catch (KeyNotFoundException x) {
						//gen1 -> gen2, sw 1.2.#, 1.3.0 => sw 2.0.0 enter fw update mode
						if (device.FW.MT_HAS_BOOTLOADER && Config.Device.HwID != 0) {
							// The bootloader command is written without reading a reply, and the
							// usage is still skipped below.
							var protocol = device.Protocol as Model.Protocol.Bootloader.Base;
							device.HID.Open();
							device.HID.Write(protocol.EnterBootloader(true));
							device.HID.Close();
						}
						Utils.PrintException(x, false, true);
						continue;
					} catch (Exception x) {
						Utils.PrintException(x);
						continue;
					}
					CurrentDevices.Add(device.Key, device);

					Utils.WriteLine("Added device: {2} {0:x04}:{1:x04}", device.HID.VID, device.HID.PID, device.Name);
				} //foreach usage
			}
			// The progress text is cleared before the diff, so the connection events raised by the
			// diff are not overlaid by a stale message.
			EventHandler.OnConnectionAction("");
			if (UpdateDeviceLists(CurrentDevices)) {
				EventHandler.OnConnectedStateChanged("OnHidConnectionStateChange");
			} else {
				Utils.WriteLine("OnHidConnectionStateChange: No change");
			}

		}

		/// <summary>
		/// Returns whether any device came or went. Known keys keep their existing object, and
		/// Disconnected and Connected events are raised per device as the change is applied.
		/// </summary>
		private static bool UpdateDeviceLists(Dictionary<String, Model.Dalmeren.Device> CurrentDevices) {
			var changed = false;
			// Removed keys are collected first because removing from Device.All while enumerating
			// it would throw InvalidOperationException.
			var removed = new List<String>();

			foreach (var DeviceKey in Model.Dalmeren.Device.All) {
				if (!CurrentDevices.ContainsKey(DeviceKey.Key)) {
					changed = true;
					removed.Add(DeviceKey.Key);
				}
			}

			foreach (var r in removed) {
				// The device is fetched before removal so the Disconnected event can still carry
				// it.
				var device = Model.Dalmeren.Device.All[r];
				Model.Dalmeren.Device.All.Remove(r);
				EventHandler.OnDeviceEvent(device, EventHandler.OnDeviceEventArgs.Event.Disconnected);
			}

			foreach (var n in CurrentDevices) {
				if (!Model.Dalmeren.Device.All.ContainsKey(n.Key)) {
					changed = true;
					Model.Dalmeren.Device.All.Add(n.Key, n.Value);
					EventHandler.OnDeviceEvent(n.Value, EventHandler.OnDeviceEventArgs.Event.Connected);
				}
			}
			if (changed) {
				// The per-class lists are rebuilt only on change, and only from devices whose Data
				// is set. A Device-class entry whose slave MCU is in boot is filed under
				// Bootloader so the view logic treats it as one.
				Model.Dalmeren.Device.ResetDevices();
				foreach (var pair in Model.Dalmeren.Device.All) {
					if (pair.Value.Data != null) {
						var class_t = pair.Value.Class;
						if (class_t == Model.Device.Class.Device && pair.Value.Data.slave.in_boot) {
							class_t = Model.Device.Class.Bootloader;
						}
						Model.Dalmeren.Device.Devices[class_t].Add(pair.Key, pair.Value);
					}
				}
			}
			// A selection that disappeared is cleared, so OnConnectedStateChanged chooses anew;
			// both branches return the same change flag.
			if (Model.Dalmeren.Device.Selected != null && removed.Contains(Model.Dalmeren.Device.Selected.Key)) {
				Model.Dalmeren.Device.Selected = null;
				return changed;
			} else {
				return changed;
			}
		}

		private static void GetDeviceInformation(Model.Dalmeren.Device dev) {
			// Fills HW, Data, Configuration and, for dongles, Serial according to the device
			// class; an unknown class throws InvalidClass, which the scan logs before skipping the
			// usage.
			dev.Meta = Model.Device.Factory.GetDescriptor(dev.HID.PID, dev.FW.UsagePage, dev.FW.UsageId);
			switch (dev.Class) {
			default:
				throw new LannoVel.Exception.Configuration.InvalidClass(string.Format("Unknown device class: {0}", dev.Class));
			case Model.Device.Class.Tester:
				// The hardware key is the HID major version shifted into the high nibble, e.g.
				// major 2 gives 0x20. Testers are not read; their data is built from the HID
				// version and PID alone.
				var revkey = (dev.HidVersion.major << 4);
				if (!dev.Meta.HW.ContainsKey(revkey)) {
					throw new LannoVel.Exception.Device.InvalidRevision(string.Format("Uknown HW revison {0}", revkey));
				}
				dev.HW = dev.Meta.HW[revkey];
				dev.Data = new Model.Bootloader.DeviceData {
					master = new Model.Bootloader.McuData {
						role    = Model.Bootloader.McuData.Role.Master,
						version = dev.HID.Version,
						arch    = Model.Device.Architecture.stm32wb55cc
					},
					revision = new Firmware.C.hardware_version_t(dev.HID.PID, dev.HID.Version.major)
				};
				return;
			case Model.Device.Class.Dongle:
				// Only major versions 0 and 1 are accepted, so revkey is 0x00 or 0x10.
				if (dev.HidVersion.major > 1) {
					throw new LannoVel.Exception.Device.InvalidVersion(string.Format("Uknown FW major version {0}", dev.HidVersion.major));
				}
				revkey = (dev.HidVersion.major << 4);
				if (!dev.Meta.HW.ContainsKey(revkey)) {
					throw new LannoVel.Exception.Device.InvalidRevision(string.Format("Uknown HW revison {0}", revkey));
				}
				dev.HW = dev.Meta.HW[revkey];
				dev.Data = new Model.Bootloader.DongleData {
					revision = new Firmware.C.hardware_version_t(dev.HID.PID, (Byte)dev.HW.Revision),
					master = new Model.Bootloader.McuData {
						 role    = Model.Bootloader.McuData.Role.Master,
						 version = dev.HidVersion,
						 arch    = Model.Device.Architecture.dongle
					}
				};
				// Reading the serial also stores the unpacked dongle state in Data, so Data must
				// be assigned first.
				dev.Serial = GetDongleSerial(dev);
				return;
			case Model.Device.Class.Bootloader:
				Utils.WriteLine("Device is bootloader");


				switch (dev.FW.Protocol) {
				case Model.Device.Protocol.BootloaderVer01:
				// These protocols read metadata directly; Ver26 gets special handling when the
				// read misses a key.
				case Model.Device.Protocol.BootloaderVer02:
				case Model.Device.Protocol.DeviceVer41:
				case Model.Device.Protocol.DeviceVer42:
					dev.ReadMetaData();
					break;
				case Model.Device.Protocol.BootloaderVer26:
					try {
						dev.ReadMetaData();
					} catch (KeyNotFoundException x) {
						//gen1 -> gen2, sw 2.6.#
						Utils.PrintException(x, false, true);
						// When Config.Device.HwID is set it is written to the user area and the
						// device is reset, then the exception is rethrown to the scan's
						// KeyNotFoundException handler, which skips the usage.
						if (Config.Device.HwID != 0) {
							var protocol = (dev.Protocol as Model.Protocol.Bootloader.Ver26);
							if (protocol != null) {
								dev.HID.Write(protocol.SetUserArea(Config.Device.HwID));
								dev.HID.Read();
								dev.HID.Write(protocol.ResetDevice(true)); //Ok, no read as we will do audio stuff..
							}
						}
						throw x;
					}
					break;
				default:
					throw new LannoVel.Exception.Configuration.InvalidProtocol(string.Format("Uknown bootloader protocol {0}", dev.FW.Protocol));
				}

				dev.Type = dev.Meta.Type;
				switch (dev.FW.Protocol) {
				case Model.Device.Protocol.BootloaderVer01:
				case Model.Device.Protocol.BootloaderVer02:
					// Firmware is keyed by major in the high nibble and minor in the low one, e.g.
					// version 1.2 gives 0x12; an unknown version leaves Configuration null instead
					// of failing.
					var versionkey = (dev.Data.master.version.major << 4) | dev.Data.master.version.minor;
					if (dev.Meta.FW.ContainsKey(versionkey)) {
						var fw = dev.Meta.FW[versionkey];
						dev.Configuration = fw.ConfigurationObject;
					} else {
						dev.Configuration = null;
						Utils.WriteLine("Unknown firmware version {0}", dev.Data.master.version);
					}

					//revision contains HW number, 0, 1 or 2...
					if (!dev.Meta.HW.ContainsKey(dev.Data.revision.rev)) {
						// The revision read from the device must exist in the descriptor and equal
						// the Revision of the HW entry it selects.
						throw new LannoVel.Exception.Device.InvalidRevision(string.Format("Unknown hw revision {0}", dev.Data.revision.rev));
					}
					dev.HW = dev.Meta.HW[dev.Data.revision.rev];

					if (dev.Data.revision.rev != dev.HW.Revision) {
						throw new LannoVel.Exception.Device.InvalidRevision(string.Format("Hardware revsion does not match stored data {0} <> {1}", dev.Data.revision.rev, dev.HW.Revision));
					}
					break;
				// Ver26 and 4.x bootloaders skip the firmware and hardware revision lookup, so HW
				// (from ReadMetaData) and Configuration stay as they were.
				case Model.Device.Protocol.BootloaderVer26:
				case Model.Device.Protocol.DeviceVer41:
				case Model.Device.Protocol.DeviceVer42:
					break;
				default:
					throw new LannoVel.Exception.Configuration.InvalidProtocol(string.Format("Uknown bootloader protocol {0}", dev.FW.Protocol));
				}
				dev.Name = dev.Meta.Name;
				return;
			case Model.Device.Class.Device:
				// Configuration is read from the device only when the flag allows it and no
				// upgrade phases are pending.
				bool doReadConfig = Config.Device.Flags.ReadConfig && Config.Device.Upgrade.Phases.Count == 0;
				dev.Configuration = dev.FW.ConfigurationObject;
				switch (dev.HidVersion.major) {
				default:
					throw new LannoVel.Exception.Device.InvalidVersion(string.Format("Uknown FW major version {0}", dev.HidVersion.major));
				case 0x00:
					//0.#.#
					var revh = (dev.FW.Version & 0xF0);
					// Version 0 firmware carries the hardware revision in the high nibble of
					// FW.Version, e.g. 0x23 gives 0x20.
					if (!dev.Meta.HW.ContainsKey(revh)) {
						throw new LannoVel.Exception.Device.InvalidRevision(string.Format("Uknown HW revison {0}", revh));
					}
					dev.HW = dev.Meta.HW[revh];
					dev.ReadMetaData();
					break;
				case 0x01:
					//1.0.#
				case 0x02:
					//2.#.#
				case 0x03:
					//3.#.#
					dev.ReadMetaData();
					break;
				case 0x04:
					//4.#.#
					dev.ReadMetaData();  //throws if read fails
					// The hardware id stored on the device must match the USB product id.
					if (dev.Data.revision.hw != dev.HID.PID) {
						throw new LannoVel.Exception.Device.InvalidPid(string.Format("Product id mismatch {0} <> {1}", dev.Data.revision.hw, dev.HID.PID));
					}
					// A slave MCU in boot cannot provide configuration, so reading is skipped and
					// the default configuration is used.
					if (dev.FW.MT_HAS_SLAVE_BOOTLOADER && dev.Data.slave.in_boot) {
						doReadConfig = false;
					}
					break;
				}

				// A device whose key is still in Device.All takes its stored configuration instead
				// of reading again.
				if (Model.Dalmeren.Device.All.ContainsKey(dev.Key)) {
					Utils.WriteLine("Using cached configuration for device");
					dev.Configuration.Config = Model.Dalmeren.Device.All[dev.Key].Configuration.Config;
				} else {
					bool doDefaultConfig = !doReadConfig;
					if (doReadConfig) {
						EventHandler.OnConnectionAction("ConnectionActionReadConfig");
						dev.Configuration.Read(dev.HID, dev.Protocol);
						if (Config.Application.Flags.Trace) {
							Utils.WriteTraceData(dev.Configuration.Config);
						}
					}
					// Exactly one of reading and defaulting happens, since doDefaultConfig is the
					// negation of doReadConfig.
					if (doDefaultConfig) {
						Utils.WriteLine("Reading device configuration skipped");
						dev.Configuration.Config = dev.GetDefaultConfiguration(null);
					}
				}

				EventHandler.OnConnectionAction("ConnectionActionDoneDevice");
				try {
					// In internal mode a copy of the configuration is written to a file named with
					// revision and version; a write failure is only logged.
					if (dev.Class != Model.Device.Class.Tester && Config.Application.Flags.Internal) {
						FileIO.Write(dev.ProfileFileNameRevVer, dev.Configuration.Config);
					}
				} catch (Exception x) {
					Utils.PrintException(x);
				} finally {
					EventHandler.OnConnectionAction("");
				}

				return;
			}
		}

		private static String GetDongleSerial(Model.Dalmeren.Device dev) {
			switch (dev.Type) {
			// Prime dongles answer through a feature report, Flexible ones through a write then a
			// read. In both, the HID handle is closed in finally and the unpacked data becomes
			// both Data.State and, as text, the serial.
			case Model.Device.Type.Prime:
				var protocol_t = dev.Protocol as Model.Protocol.Dongle.Ver03;
				dev.HID.Open();
				LannoVel.Model.Dongle.Data dongledata_t;
				try {
					var data = protocol_t.GetRadioSN();
					dongledata_t = protocol_t.UnpackRadioSN(dev.HID.GetFeature(data));
				} finally {
					dev.HID.Close();
				}
				(dev.Data as Model.Bootloader.DongleData).State = dongledata_t;
				return dongledata_t.ToString();
			case Model.Device.Type.Flexible:
				var protocol_f = dev.Protocol as Model.Protocol.Dongle.Ver10;
				dev.HID.Open();
				LannoVel.Model.Dongle.Data dongledata_f;
				try {
					dev.HID.Write(protocol_f.GetRadioSN());
					dongledata_f = protocol_f.UnpackRadioSN(dev.HID.Read());
				} finally {
					dev.HID.Close();
				}
				(dev.Data as Model.Bootloader.DongleData).State = dongledata_f;
				return dongledata_f.ToString();
			default:
				// Other dongle types throw InvalidType, which the scan logs before skipping the
				// usage.
				throw new LannoVel.Exception.Device.InvalidType(string.Format("Unknown dongle type"));
			}
		}

		private static void OnConnectedStateChanged(object sender, EventArgs e) {
			// * To decide what to do, we look at what we might have connected, only one 3x or dongle at the same time is supported...
			// * First boot, always go to device, bootloader or selector of the 3x0..
			// * If we have connected a dongle an no anther device, display only dongle :)
			// * If the 3x0 disconnected, the dongle should return too :)
			// * That's why we keep the selected profile for the dongle, so that if it disappears and comes back, the same config will be in effect.
			switch (Model.Dalmeren.Device.All.Count) {
			case 0:
				// With no device attached the no-device view is shown, except while an upgrade is
				// in progress.
				if (Config.Device.Upgrade.Phases.Count == 0) {
					Target.Instance.SetViewNoDevice(); //bootloader request preserves this
				}
				break;
			case 1:
				var device_t = Model.Dalmeren.Device.All.ElementAt(0).Value;
				// Nothing happens when the single device is already the selection, so repeated
				// events do not reset the view.
				if (device_t != Model.Dalmeren.Device.Selected) {
					Model.Dalmeren.Device.Selected = device_t;
					switch (device_t.Class) {
					case Model.Device.Class.Device:
						// A BLE device seen through events has no Data read yet.
						if (device_t.Data != null && device_t.Data.slave.in_boot) {
							Target.Instance.SetViewBootloader(device_t);
						} else {
							// A device reappearing with the serial recorded for a pending upgrade
							// goes back to the bootloader view.
							if (Config.Device.Upgrade.Phases.Count != 0 && device_t.Serial == Config.Device.Upgrade.Serial) {
								Target.Instance.SetViewBootloader(device_t);
							} else {
								Target.Instance.SetViewDevice(device_t);
							}
						}
						break;
					case Model.Device.Class.Bootloader:
						Target.Instance.SetViewBootloader(device_t);
						break;
					case Model.Device.Class.Dongle:
						Target.Instance.SetViewDongle(device_t);
						break;
					// A tester becomes selected but keeps the current view.
					case Model.Device.Class.Tester:
						break;
					default:
						Target.Instance.SetViewBadDevice(device_t);
						break;
					}
				}
				break;
			// With several devices, the order is: any bootloader first, then a device in slave
			// boot or under a pending upgrade, then the current selection unless it is a tester,
			// bootloader or dongle. After that a single Device is auto-selected, and otherwise the
			// selector is shown.
			default:
				if (Model.Dalmeren.Device.Devices[Model.Device.Class.Bootloader].Count != 0) {
					var bootloader_t = Model.Dalmeren.Device.Devices[Model.Device.Class.Bootloader].ElementAt(0).Value;
					Target.Instance.SetViewBootloader(bootloader_t);
				} else {
					// Entries in the Device list have Data set, since UpdateDeviceLists files only
					// such devices.
					foreach (var c in Model.Dalmeren.Device.Devices [Model.Device.Class.Device]) {
						var d = c.Value;
						if (d.Data.slave.in_boot) {
							Target.Instance.SetViewBootloader(d);
							return;
						}
						if (Config.Device.Upgrade.Phases.Count != 0 && d.Serial == Config.Device.Upgrade.Serial) {
							Target.Instance.SetViewBootloader(d);
							return;
						}
					}
					if (Model.Dalmeren.Device.Selected != null && Model.Dalmeren.Device.Selected.Class != Model.Device.Class.Tester && Model.Dalmeren.Device.Selected.Class != Model.Device.Class.Bootloader && Model.Dalmeren.Device.Selected.Class != Model.Device.Class.Dongle) {
						Target.Instance.SetViewDevice(Model.Dalmeren.Device.Selected);
					} else {
						if (Model.Dalmeren.Device.Devices[Model.Device.Class.Device].Count == 1) {
							var device = Model.Dalmeren.Device.Devices[Model.Device.Class.Device].ElementAt(0).Value;
							Model.Dalmeren.Device.Selected = device;
							Target.Instance.SetViewDevice(device);
						} else {
							Target.Instance.SetViewDeviceSelector();
						}
					}
				}
				break;
			}
		}

		/// <summary>
		/// Empty on purpose: calling it runs the static constructor first, which hooks the
		/// connection handlers.
		/// </summary>
		public static void TouchMe() {
		}

		/// <summary>
		/// Runs base setup and the view-model part, and for legacy-radio hardware checks for a
		/// dongle now and after every connection change. Default settings are fetched on a worker
		/// thread. With a bootloader present, a second worker checks for newer master and, when
		/// present, slave firmware, unless the app is older than RequiredVersion or
		/// Config.Device.Upgrade.Only limits the phase. Finds are recorded on the main thread, type
		/// first, then HasNewFirmware. Network and file errors are only logged.
		/// </summary>
		public override void InitializeComponent() {
			base.InitializeComponent();
			InitializeViewModelPart();
			if (MT.HW.MT_HAS_LEGACY_RADIO) {
				CheckForDongle(true);
				EventHandler.ConnectedStateChanged += (s, e) => {
					Target.Instance.CallInMainThread(() => {
						CheckForDongle(false);
					}, null);
				};
			}
			Utils.Run(() => {
				try {
					Model.Default.Base.GetDefaultFromNetwork(MT);
				} catch (LannoVel.Exception.Application.FileNotFound x) {
					Utils.PrintException(x, false, false);
				} catch (LannoVel.Exception.Application.NoInternet x) {
					Utils.PrintException(x, false, false);
				} catch (LannoVel.Exception.Firmware.HttpError x) {
					Utils.PrintException(x, false, true);
				}
			});
			if (MT.FW.MT_HAS_BOOTLOADER) {
				Utils.Run(() => {
					try {
						Utils.WriteLine("Using generation: {0}", Config.Application.FileGeneration);
						Utils.CheckAndShowAppVersion(true);
						var required = Model.Bootloader.Versions.RequiredVersion;
						var current  = Target.Instance.Version;
						if ((uint)current < (uint)required) {
							Utils.WriteLine("Refusing to check for updates as MT Keys version is to low generation: {0} < {1}", current, required);
							return;
						}
						bool found = false;
						if (Config.Device.Upgrade.Only == 0 || Config.Device.Upgrade.Only == Config.Device.Upgrade.PhaseType.Primary) {
							var masterMcu = MT.Data.master;
							if (Model.Bootloader.Firmware.CheckAndDownloadFirmware(MT.HwRevision, masterMcu)) {
								found = true;
								Target.Instance.CallInMainThread(() => {
									NewMasterFirmwareType = masterMcu.arch;
									HasNewFirmware = true;
								}, null);
							}
						}
						if (MT.FW.MT_HAS_SLAVE_BOOTLOADER) {
							if (Config.Device.Upgrade.Only == 0 || Config.Device.Upgrade.Only == Config.Device.Upgrade.PhaseType.Secondary) {
								var slaveMcu = MT.Data.slave;
								if (Model.Bootloader.Firmware.CheckAndDownloadFirmware(MT.HwRevision, slaveMcu) && MT.FW.MT_BOOTLOADER_REQUIRE_YABL) {
									try {
										Model.Bootloader.Firmware.GetFirmware(Config.Device.Upgrade.YABL, MT.Data.master.arch);
										found = true;
										Target.Instance.CallInMainThread(() => {
											NewSlaveFirmwareType = slaveMcu.arch;
											HasNewFirmware = true;
										}, null);
									} catch (Exception x) {
										Utils.PrintException(x);
									}
								}
							}
						}
						if (found) {
							Model.History.Base.Get();
						}
					} catch (LannoVel.Exception.Application.FileNotFound x) {
						Utils.PrintException(x, false, false);
					} catch (LannoVel.Exception.Application.NoInternet x) {
						Utils.PrintException(x, false, false);
					} catch (LannoVel.Exception.Firmware.HttpError x) {
						Utils.PrintException(x, false, true);
					}
				});
			}
		}

		private void CheckForDongle(bool update) {
			Model.Dalmeren.Device dongle = null;
			// Only MT itself is considered, and only when its hardware has the legacy radio.
			foreach (var c in Model.Dalmeren.Device.Devices[Model.Device.Class.Device]) {
				if (c.Value.HW.MT_HAS_LEGACY_RADIO && MT == c.Value) {
					var radio_sn = MT.Configuration.Config.config.radio_sn;
					foreach (var f in Model.Dalmeren.Device.Devices[Model.Device.Class.Dongle]) {
						if (f.Value.Type == MT.Type) {
							// Among dongles of MT's type, any one whose address already equals
							// radio_sn means nothing needs bonding and ends the search; otherwise
							// the last such dongle becomes the candidate.
							if (f.Value.Data.Address == radio_sn) {
								dongle = null;
								break;
							}
							dongle = f.Value;
						}
					}
				}
			}
			if (dongle != null && update) {
				// With update set, the candidate's address is stored in the profile and written to
				// the device via the Ver10 configuration's WriteRadioSN.
				ChangeValue("NeedSaving", (Configuration config) => {
					SelectedProfile.Configuration.config.radio_sn = (uint)dongle.Data.Address;
				});
				var configuration = MT.Configuration as Firmware.Ver10.Configuration;
				configuration.RadioSN = SelectedProfile.Configuration.config.radio_sn;
				configuration.WriteRadioSN(MT.HID, MT.Protocol);
				ConfigurationDirty = true;
			}
			// The bonding flag is cleared at the end whether or not a dongle was bonded.
			NeedBondRadioDongle = false;
		}

		static Device() {
			// Runs once per process, so every instance shares a single HID subscription; the
			// view-choosing handler is hooked only when DoSetView is set and is posted to the main
			// thread.
			EventHandler.HidConnectionStateChange += OnHidConnectionStateChange;
			if (Config.Application.Flags.DoSetView) {
				EventHandler.ConnectedStateChanged += (s, e) => {
					Target.Instance.CallInMainThread(() => {
						OnConnectedStateChanged(s, e);
					}, null);
				};
			}
		}

		public bool ProfileCollectionDirty {
			get {
				// Compared with the disk snapshot on each read; the setter ignores its value and
				// only requests a refresh.
				return this.ProfileCollection != this.ProfileCollectionDiscVersion;
			}
			set {
				this.OnDoUpdateGUI();
			}
		}

		public void TryUpdateDevice() {
			try {
				// Each MCU is upgraded only when a newer firmware type was recorded for it; any
				// failure is logged and reported through MT.WentAwayError.
				this.TryUpdateDevice_(this.NewMasterFirmwareType != Model.Device.Architecture.undefined, this.NewSlaveFirmwareType != Model.Device.Architecture.undefined);
			} catch (Exception ex) {
				Utils.PrintException(ex);
				MT.WentAwayError();
			}
		}

		private void TryUpdateDevice_(bool master, bool slave) {
			// The callback runs with the version picked in the firmware dialog. It resets the
			// upgrade phases and records the serial, so OnConnectedStateChanged can send this
			// device to the bootloader view when it reappears, and only then enters the
			// bootloader.
			Utils.FirmwareBox((string)this.MT.MaxVersion, this.MT, this.NewMasterFirmwareType, this.NewSlaveFirmwareType, version => {
				Config.Device.Upgrade.Phase = 0;
				Config.Device.Upgrade.Phases.Clear();
				Config.Device.Upgrade.Serial = MT.Serial;
				this.EnterBootloader(master, slave, version);
			});
		}

		public override void ProcessCommand(String cmd) {
			// Commands are matched by exact string; anything unhandled here is passed to the base
			// class.
			Utils.WriteLine("About to process command: \"{0}\"", cmd);

			if (cmd == "ResetRadioSN") {
				// These two resets write the profile directly, without ChangeValue, so no change
				// notification or refresh follows.
				this.SelectedProfile.Configuration.config.radio_sn = UInt32.MaxValue;
				return;
			}

			if (cmd == "ForgetConnectedRadioDevices") {
				this.ForgetConnectedRadioDevices();
				return;
			}

			if (cmd == "ResetUSBRCOSC") {
				this.SelectedProfile.Configuration.config.usbrcosc = UInt16.MaxValue;
				return;
			}

			if (cmd == "BondRadioDongle") {
				this.CheckForDongle(true);
				return;
			}

			if (cmd == "NewFirmware") {
				this.TryUpdateDevice();
				return;
			}

			if (cmd == "Restore" || cmd == "RestoreDefaultConfiguration") {
				// The restore prompt is shown from the main thread after a 42 ms pause on a
				// worker.
				Utils.Run(() => {
					Thread.Sleep(42);
					NoDevice.Target.CallInMainThread( () => {
						this.RestoreDefaultConfiguration();
					});
				});
				return;
			}

			if (cmd == "Reload") {
				this.ReloadConfiguration();
				return;
			}

			if (cmd == "Save") {
				// DownloadBusy stays set until the main-thread work completes; the second callback
				// clears it. The device is written before the profile file.
				this.View.DownloadBusy = true;
				Utils.WriteLine("Saving configuration to device and profiles to disk");
				Utils.Run(() => {
					Thread.Sleep(42);
					NoDevice.Target.CallInMainThread( () => {
						this.SaveToDevice();
						this.SaveProfiles();
					}, () => {
						this.View.DownloadBusy = false;
						Utils.WriteLine("Saving configuration to device and profiles to disk, done");
					});
				});
				return;
			}

			if (cmd == "SaveToDevice") {
				this.View.DownloadBusy = true;
				Utils.WriteLine("Saving configuration to device");
				Utils.Run(() => {
					Thread.Sleep(42);
					NoDevice.Target.CallInMainThread( () => {
						this.SaveToDevice();
					}, () => {
						this.View.DownloadBusy = false;
						Utils.WriteLine("Saving configuration to device, done");
					});
				});
				return;
			}

			if (cmd == "SaveProfiles") {
				this.SaveProfiles();
				return;
			}

			base.ProcessCommand(cmd);
		}

		public void SaveToDevice() {
			try {
				// The profile's configuration becomes the device's before the base class writes
				// it, and the following refresh lets the dirty state read clean. Any failure is
				// logged and reported through MT.WentAwayError.
				MT.Configuration.Config = this.SelectedProfile.Configuration;
				base.SaveToDevice(null);
				ConfigurationDirty = true;
			} catch (LannoVel.Exception.Device.ReadTimeout x) {
				Utils.PrintException(x);
				MT.WentAwayError();
			} catch (Exception x) {
				Utils.PrintException(x);
				MT.WentAwayError();

			}
		}

		public Profile SelectedProfile {
			get {
				return this.selectedProfile;
			}
			set {
				// Reassigning the same profile does not raise SelectedProfile; the dirty setter
				// requests a refresh either way.
				var changed = this.selectedProfile != value;
				this.selectedProfile = value;
				this.ConfigurationDirty = changed;
				if (changed) {
					this.NotifyChange("SelectedProfile");
				}
			}
		}

		private void CreateNewProfileCollection(Configuration config) {
			// The list is replaced by one profile with the default name holding config, and it is
			// saved immediately, which overwrites any existing profile file.
			this.ProfileCollection = new ProfileCollection();
			var defaultprofile = new Profile {
				Name          = tr.Get("DefaultProfileName"),
				Type          = MT.Type,
				Configuration = config
			};
			ProfileCollection.Add(defaultprofile);
			SaveProfiles();
		}

		private void InitializeProfilePart() {
			Configuration config;
			// If the device configuration cannot be obtained, a default is installed on MT and
			// used instead.
			try {
				config = MT.Configuration.Config;
			} catch (InvalidOperationException x) {
				Utils.PrintException(x);
				MT.Configuration.Config = MT.GetDefaultConfiguration();
				config = MT.Configuration.Config;
			} catch (Exception x) {
				Utils.PrintException(x);
				MT.Configuration.Config = MT.GetDefaultConfiguration();
				config = MT.Configuration.Config;
			}
			try {
				// The current file name wins; a legacy file is converted and saved under the
				// current name; with neither, a new one-profile list is created.
				if (FileIO.Exists(MT.ProfileFileName)) {
					this.ProfileCollection = FileIO.Read<ProfileCollection>(MT.ProfileFileName);
				} else {
					//if no new name
					if (FileIO.Exists(MT.LegacyProfileFileName)) {
						var legacyProfileCollection = FileIO.Read<LegacyProfileCollection>(MT.LegacyProfileFileName);
						//upgrade legacy version
						var profileCollection = this.ConvertLegacyProfiles(legacyProfileCollection);
						foreach (var profile in profileCollection) {
							ProfileCollection.Add(profile);
						}
						SaveProfiles();
					} else {
						CreateNewProfileCollection(config);
					}
				}
			}
			catch (LannoVel.Exception.Application.FileNotFound x) {
				//Silently? assume new installation
				Utils.PrintException(x, false, false);
				CreateNewProfileCollection(config);
			}
			catch (InvalidOperationException x) {
				//Assume no settings are better than bad settings
				Utils.PrintException(x, false, true);
				CreateNewProfileCollection(config);
			}
			catch (Exception x) {
				Utils.PrintException(x);
				CreateNewProfileCollection(config);
			}

			// Snapshot for ProfileCollectionDirty, taken after every load path.
			this.ProfileCollectionDiscVersion = Utils.DeepCopy(this.ProfileCollection);

			// The first profile whose configuration equals the device's is selected; with no match
			// a new default-named profile is added from the device configuration, which also
			// selects and saves it.
			foreach (var profile in ProfileCollection) {
				if (config.Equals(profile.Configuration)) {
					this.SelectedProfile = profile;
					return;
				}
			}
			this.AddProfile(tr.Get("DefaultProfileName"));
		}

		private ProfileCollection ConvertLegacyProfiles (LegacyProfileCollection legacyCollection) {
			ProfileCollection newCollection = new ProfileCollection();
			foreach (var lp in legacyCollection) {
				// Each legacy profile is rebuilt as a zeroed 1024-byte image with its settings at
				// offset 32 and its signature at offset 512, and parsed by the configuration class
				// the device currently uses.
				var data = new Byte[1024];
				Buffer.BlockCopy(lp.DeviceSettings, 0, data, 32, lp.DeviceSettings.Length);
				Buffer.BlockCopy(lp.Signature, 0, data, 512, lp.Signature.Length);
				IConfiguration iconfiguration;
				if (MT.Configuration is Firmware.Ver10.Configuration) {
					iconfiguration = new Firmware.Ver10.Configuration(MT.Type, data, MT.FW);
				} else if (MT.Configuration is Firmware.Ver20.Configuration) {
					iconfiguration = new Firmware.Ver20.Configuration(MT.Type, data, MT.FW);
				} else if (MT.Configuration is Firmware.Ver30.Configuration) {
					iconfiguration = new Firmware.Ver30.Configuration(MT.Type, data, MT.FW);
				} else {
					throw new LannoVel.Exception.Configuration.InvalidVersion("illegal legacy configuration version");
				}
				var profile = new Profile {
					Configuration = iconfiguration.Config,
					Name   = lp.Name,
					Type   = Model.Device.Type.Unknown
				};
				// The legacy type name matches a descriptor once its spaces are removed, e.g. "A
				// B" matches "AB"; with no match the type stays Unknown.
				foreach (var type in Model.Device.Factory.Descriptors) {
					if(type.Name == lp.Type.Replace(" ", "")) {
						profile.Type = type.Type;
						break;
					}
				}
				newCollection.Add(profile);
			}
			return newCollection;
		}

		public void AddProfile(String name) {
			// The new profile starts from the configuration held for the device, becomes selected
			// and is saved at once.
			var config = this.MT.Configuration.Config;
			var profile = new Profile {
				Name   = name,
				Type   = MT.Type,
				Configuration = config
			};
			ProfileCollection.Add(profile);
			this.SelectedProfile = profile;
			this.SaveProfiles();
		}

		public void AddProfile(Profile profile) {
			// Unlike the name overload, the added profile is not selected.
			ProfileCollection.Add(profile);
			this.SaveProfiles();
		}

		public void RenameProfile(String name) {
			var selected = this.SelectedProfile;
			// Removing and re-adding moves the renamed profile to the end of the list and raises
			// collection changes, which mark the list dirty before it is saved.
			int index    = ProfileCollection.IndexOf(selected);
			var profile  = ProfileCollection[index];
			ProfileCollection.RemoveAt(index);
			profile.Name = name;
			ProfileCollection.Add(profile);
			this.SelectedProfile = profile;
			this.SaveProfiles();
		}

		public void DeleteProfile() {
			// The last remaining profile is never removed; it is renamed to the default name
			// instead.
			if (ProfileCollection.Count == 1) {
				RenameProfile(tr.Get("DefaultProfileName"));
				return;
			}
			var selected = this.SelectedProfile;
			int index    = ProfileCollection.IndexOf(selected);
			// After removal the first profile becomes selected. The list is not saved here, so
			// ProfileCollectionDirty reports the deletion until the next save.
			ProfileCollection.RemoveAt(index);
			this.SelectedProfile = ProfileCollection[0];
		}

		public void SaveProfiles() {
			if (this.SelectedProfile != null && MT.FW.MT_HAS_NEW_CONFIG_TYPE) {
				// On firmware with MT_HAS_NEW_CONFIG_TYPE the selected profile is stamped with the
				// device's EEPROM CRC as 8 lowercase hex digits, e.g. 0x1a2b becomes "00001a2b".
				this.SelectedProfile.CRC = String.Format("{0:x08}", MT.Data.crc_eeprom);
			}
			// The snapshot is refreshed only after the write returns, so a failed write leaves the
			// list dirty.
			FileIO.Write(MT.ProfileFileName, ProfileCollection);
			ProfileCollectionDiscVersion = Utils.DeepCopy(this.ProfileCollection);
			this.ProfileCollectionDirty = false;
		}

		public async void ExportProfiles(ProfileCollection profiles) {
			// A cancelled save dialog returns null and nothing is written; write errors are only
			// logged.
			var file = await NoDevice.Target.PickSaveFile(MT.Name + ".xml");
			if (file == null) {
				return;
			}
			try {
				NoDevice.Target.Write(file, profiles);
			} catch (Exception x) {
				Utils.PrintException(x);
			}
		}

		public async Task ImportProfiles() {
			ImportProfileCollection.Clear();
			var file = await NoDevice.Target.PickLoadFile();
			if (file == null) {
				return;
			}
			ProfileCollection profiles = new ProfileCollection();
			try {
				// The current format is tried first, then the legacy one; if both fail the import
				// list stays empty.
				profiles = await NoDevice.Target.Read<ProfileCollection>(file);
			} catch (Exception x) {
				Utils.PrintException(x);
				try {
					profiles = ConvertLegacyProfiles(await NoDevice.Target.Read<LegacyProfileCollection>(file));
				} catch(Exception xx) {
					Utils.PrintException(xx);
				}
			}
			foreach (var p in profiles) {
				ImportProfileCollection.Add(p);
			}
		}

		public event EventHandler<ActionEventArgs> ActionChangedEvent;

		public void OnActionChangedEvent(ActionContext ac) {
			// Handlers run through EventHelper.Execute under the given name.
			EventHelper.Execute("OnActionChangedEvent", () => {
				ActionChangedEvent?.Invoke(this, new ActionEventArgs { AC = ac });
			});
		}

		public class ActionEventArgs : EventArgs {
			public ActionContext AC { get; set; }
		}

		public bool HasAction(mt_button_names_t button) {
			// With no selected profile GetAction reports undefined, so this is false.
			return GetAction(button).type != Model.ProgramType.program_type_undefined;
		}


		private void RemoveAction(mt_button_names_t name) {
			// Requires a selected profile. Virtual buttons owned by the action are freed first:
			// the alternate button of an edge_scroll_web action and every target of a
			// shift_functions action, each recursively through ReleaseVirtualButton.
			var config = SelectedProfile.Configuration;

			//remove alt buttons
			var action = GetAction(name);
			switch (action.type) {
			case Model.ProgramType.program_type_edge_scroll_web:
				ReleaseVirtualButton(action.AltButton);
				break;
			case Model.ProgramType.program_type_shift_functions:
				foreach (var v in action.To) {
					ReleaseVirtualButton(v);
				}
				break;
			}
			config.buttons.Remove(name);
		}

		public bool AddAction(mt_button_names_t name, Model.ButtonRepresentation action) {
			// A text string is normalised before validation: an empty one clears the button, and a
			// single character becomes the equivalent shortcut from CharToScanCode.
			if (action.type == Model.ProgramType.program_type_text_string) {
				switch (action.String.Length) {
				case 0:
					action = Model.ButtonRepresentation.get_program_type_undefined();
					break;
				case 1:
					var r = Model.HID.CharToScanCode(action.String[0]);
					action = Model.ButtonRepresentation.get_program_type_short_cut(r.Item2, r.Item1);
					break;
				default:
					break;
				}
			}
			// Both checks run before any change, so a refused action leaves the profile as it was.
			if (!CanChangeAction(name, action)) {
				return false;
			}
			if (!CanFit(name, action)) {
				return false;
			}
			var config = SelectedProfile.Configuration;
			switch (action.type) {
			case Model.ProgramType.program_type_edge_scroll_web:
				// The alternate button is cleared, together with anything it owned, before it
				// receives the mouse_pad_alt action.
				RemoveAction(action.AltButton);
				config.buttons.Add(action.AltButton, Model.ButtonRepresentation.get_program_type_mouse_pad_alt());
				break;
			case Model.ProgramType.program_type_shift_functions:
				break;
			}

			// End switches are set in pairs: the partner gets the dynamic action, or a static one
			// with negated speed, so speed 3 gives the partner -3. Clearing one end switch clears
			// both.
			switch (name) {
			case mt_button_names_t.mt_button_fork_left:
				var right_t = Model.ButtonRepresentation.get_program_type_fork_dynamic();
				if (action.type == Model.ProgramType.program_type_fork_static) {
					right_t = Model.ButtonRepresentation.get_program_type_fork_static(-(action.Speed));
				}
				RemoveAction(mt_button_names_t.mt_button_fork_right);
				if (action.type != Model.ProgramType.program_type_undefined) {
					config.buttons.Add(mt_button_names_t.mt_button_fork_right, right_t);
				}
				break;
			case mt_button_names_t.mt_button_fork_right:
				var left_t = Model.ButtonRepresentation.get_program_type_fork_dynamic();
				if (action.type == Model.ProgramType.program_type_fork_static) {
					left_t = Model.ButtonRepresentation.get_program_type_fork_static(-(action.Speed));
				}
				RemoveAction(mt_button_names_t.mt_button_fork_left);
				if (action.type != Model.ProgramType.program_type_undefined) {
					config.buttons.Add(mt_button_names_t.mt_button_fork_left, left_t);
				}
				break;
			default:
				break;
			}

			// The old action and its virtual buttons go first; an undefined action leaves the
			// button without an entry.
			RemoveAction(name);
			if (action.type != Model.ProgramType.program_type_undefined) {
				config.buttons.Add(name, action);
			}

			this.ConfigurationDirty = true;
			return true;
		}

		public Model.ButtonRepresentation GetAction(mt_button_names_t name) {
			// A missing profile or missing entry both give a fresh undefined action.
			if (this.SelectedProfile == null) {
				return Model.ButtonRepresentation.get_program_type_undefined();
			}
			var config = SelectedProfile.Configuration;

			if (config.buttons.ContainsKey(name)) {
				return config.buttons[name];
			} else {
				return Model.ButtonRepresentation.get_program_type_undefined();
			}
		}

		public static String GetButtonString(Model.HID.MediaButton mediabutton) {
			// Builds the localisation key from the media button's name, e.g.
			// "ActionNameMediaButton" plus that name.
			return "ActionNameMediaButton" + Model.HID.GetMediaButtonString(mediabutton);
		}

		public static String GetButtonString(Model.ProgramType type, MOUSE_BUTTONS_t button) {
			// Builds a localisation key, e.g. double_click with the right button gives
			// "ActionNameMouseDoubleRight"; an unlisted type or button adds nothing.
			var str = "ActionNameMouse";
			switch (type) {
			case Model.ProgramType.program_type_mouse_pad:
			case Model.ProgramType.program_type_button_click:
				str += "Single";
				break;
			case Model.ProgramType.program_type_double_click:
				str += "Double";
				break;
			case Model.ProgramType.program_type_sticky_click:
				str += "Sticky";
				break;
			default:
				break;
			}
			switch (button) {
			default:
				break;
			case MOUSE_BUTTONS_t.MOUSE_BUTTON_LEFT:
				str += "Left";
				break;
			case MOUSE_BUTTONS_t.MOUSE_BUTTON_MIDDLE:
				str += "Middle";
				break;
			case MOUSE_BUTTONS_t.MOUSE_BUTTON_RIGHT:
				str += "Right";
				break;
			case MOUSE_BUTTONS_t.MOUSE_BUTTON_BACKWARD:
				str += "Backward";
				break;
			case MOUSE_BUTTONS_t.MOUSE_BUTTON_FORWARD:
				str += "Forward";
				break;
			}
			return str;
		}

		public static string GetActionName(byte mods, Model.HID.ScanCode scan_code) {
			// Modifiers must match exactly. No modifier gives the title-cased key name, e.g. "TAB"
			// gives "ActionNameShortCutTab", and shift with "A" gives "ActionNameShortCutShiftA".
			// Listed combinations get a named suffix, e.g. left Ctrl with "C" gives
			// "ActionNameShortCutCopy". Anything else stays "ActionNameShortCut".
			var str = "ActionNameShortCut";
			var str_sc = Model.HID.GetScanCodeString(scan_code);
			switch (mods) {
			case Model.HID.Modifier.NONE:
				str += CultureInfo.CurrentCulture.TextInfo.ToTitleCase(str_sc.ToLower());
				break;
			case Model.HID.Modifier.LEFT_SHIFT:
			case Model.HID.Modifier.RIGHT_SHIFT:
				str = str + "Shift" + CultureInfo.CurrentCulture.TextInfo.ToTitleCase(str_sc.ToLower());
				break;
			case Model.HID.Modifier.LEFT_ALT:
				switch (str_sc) {
				default:
					break;
				case "TAB":
					str += "SwitchWindow";
					break;
				case "F4":
					str += "CloseWindow";
					break;
				}
				break;
			case Model.HID.Modifier.LEFT_META:
				switch (str_sc) {
				default:
					break;
				case "":
					str += "StartButton";
					break;
				case "L":
					str += "LockComputer";
					break;
				}
				break;
			case Model.HID.Modifier.RIGHT_META:
				switch (str_sc) {
				default:
					break;
				case "":
					str += "ContentMenu";
					break;
				}
				break;
			case Model.HID.Modifier.LEFT_CTRL | Model.HID.Modifier.LEFT_ALT:
				switch (str_sc) {
				default:
					break;
				case "DELETE":
					str += "TaskManager";
					break;
				}
				break;
			case Model.HID.Modifier.LEFT_CTRL:
			case Model.HID.Modifier.RIGHT_CTRL:
				switch (str_sc) {
				default:
					break;
				case "A":
					str += "SelectAll";
					break;
				case "C":
					str += "Copy";
					break;
				case "X":
					str += "Cut";
					break;
				case "V":
					str += "Paste";
					break;
				case "W":
					str += "CloseTab";
					break;
				}
				break;
			default:
				break;
			}
			return str;
		}

		public static String GetButtonString(String mods_str, String sc_str) {
			// Parses the modifier and key words of a tag from GetButtonTag back into bytes.
			var mods           = Model.HID.GetModifiersByte(mods_str);
			var scan_code      = Model.HID.GetScanCodeByte(sc_str);
			return GetButtonString(mods, scan_code);
		}

		public static String GetButtonString(byte mods, Model.HID.ScanCode scan_code) {
			var str      = GetActionName(mods, scan_code);
			String action_t;
			// With no named key the shortcut text is used. Otherwise the key is translated, and a
			// result equal to the key itself counts as untranslated, so the typed character is
			// shown or, when none maps, the shortcut text.
			if (str == "ActionNameShortCut") {
				action_t = Model.HID.GetShortCutText(mods, scan_code);
			} else {
				action_t = tr.Get(str);
			}

			if (action_t == str) {
				var c = Model.HID.ScanCodeToChar(mods, scan_code);
				if (c != 0) {
					return c.ToString();
				}
				action_t = Model.HID.GetShortCutText(mods, scan_code);
				//unmapped char
			}
			return action_t;
		}

		public static String GetStringFromAction(Model.ButtonRepresentation action) {
			// Unlisted types keep the deactivate key. Shortcuts and text strings return without
			// translation, while every other key goes through tr.Get. A speed of 0 counts as down
			// or out, and the radio channel number is appended, e.g. channel 2 gives
			// "ActionNameChangeRadioChannel2".
			String str = "ActionNameDeactivate";
			switch (action.type) {
			default:
				break;
			case Model.ProgramType.program_type_mouse_pad:
			case Model.ProgramType.program_type_button_click:
			case Model.ProgramType.program_type_double_click:
			case Model.ProgramType.program_type_sticky_click:
				str = GetButtonString(action.type, action.MouseButton);
				break;
			case Model.ProgramType.program_type_edge_scroll_web:
				str = "ActionNameEdgeScrollWithWeb";
				break;
			case Model.ProgramType.program_type_edge_scroll:
				str = "ActionNameEdgeScrollNormal";
				break;
			case Model.ProgramType.program_type_scroll:
				str = (action.Speed > 0) ? "ActionNameMouseScrollUp" : "ActionNameMouseScrollDown";
				break;
			case Model.ProgramType.program_type_zoom:
				str = (action.Speed > 0) ? "ActionNameMouseZoomIn" : "ActionNameMouseZoomOut";
				break;
			case Model.ProgramType.program_type_media_button:
				str = GetButtonString(action.MediaButton);
				break;
			case Model.ProgramType.program_type_shift_functions:
				str = "ActionNameShiftFunctions";
				break;
			case Model.ProgramType.program_type_short_cut:
				return GetButtonString(action.Mods, action.Char);
			case Model.ProgramType.program_type_text_string:
				return action.String;
			case Model.ProgramType.program_type_change_radio_channel:
				str = string.Format("ActionNameChangeRadioChannel{0}", action.Channel);
				break;
			case Model.ProgramType.program_type_enhance:
				str = "ActionNameMouseEnhance";
				break;
			case Model.ProgramType.program_type_switch_screen:
				str = "ActionNameMouseSwitchScreen";
				break;
			case Model.ProgramType.program_type_press_move:
				str = "ActionNameMouseButtonScroll";
				break;
			case Model.ProgramType.program_type_scroll_and_tilt:
				str = "ActionNameMouseButtonScrollPan";
				break;
			case Model.ProgramType.program_type_fork_static:
				str = "ActionNameEndSwitchNormal";
				break;
			case Model.ProgramType.program_type_fork_dynamic:
				str = "ActionNameEndSwitchFast";
				break;
			}
			return tr.Get(str);
		}

		public String GetButtonStringFromButtonName(mt_button_names_t name) {
			// Display name of the action now on the button; undefined when there is no profile or
			// entry.
			return GetStringFromAction(GetAction(name));
		}

		public static String GetStringFromActionString(String action) {
			// Turns a space-separated tag from GetButtonTag back into a localised name by
			// rebuilding the key GetStringFromAction uses, e.g. "Mouse Click Double Right" gives
			// "ActionNameMouseDoubleRight", and "EdgeScroll WithWeb" gives
			// "ActionNameEdgeScrollWithWeb". An unknown first word is logged and gives the
			// deactivate name.
			String str = "ActionNameDeactivate";
			var actionsplit = action.Split(' ')[0];
			switch (actionsplit) {
			default:
				Utils.WriteLine("Unknown action: " + action);
				break;
			case "Disabled":
				str = "ActionNameDeactivate";
				break;
			case "EdgeScroll":
			case "EndSwitch":
			case "TextString":
			case "ShiftFunctions":
			case "ChangeRadioChannel":
			case "MediaButton":
				str = "ActionName" + action.Replace(" ", "");
				break;
			case "ShortCut":
				// A bare "ShortCut" has no modifier and key words to parse, so only the generic
				// name is used.
				if (action == actionsplit) {
					str = "ActionNameShortCut";
					break;
				}
				str = GetButtonString(action.Split(' ')[1], action.Split(' ')[2]);
				break;
			case "Mouse":
				var type = action.Split(' ')[1];
				switch (type) {
				default:
					Utils.WriteLine("Unknown type: " + type + " for action: " + action);
					break;
				case "Click":
					str = "ActionNameMouse";
					str += action.Split(' ')[2];
					str += action.Split(' ')[3];
					break;
				case "Button":
				case "Scroll":
				case "Zoom":
					str = "ActionNameMouse";
					str += action.Split(' ')[1];
					str += action.Split(' ')[2];
					break;
				case "Switch":
					str = "ActionNameMouseSwitchScreen";
					break;
				case "Enhance":
					str = "ActionNameMouseEnhance";
					break;

				}
				break;
			}
			return tr.Get(str);
		}

		public String GetButtonTag(Model.ProgramType type, MOUSE_BUTTONS_t button) {
			// Builds a tag such as "Mouse Click Double Right"; an unlisted type leaves two spaces,
			// e.g. "Mouse Click  Left".
			var str = "Mouse Click ";
			switch (type) {
			case Model.ProgramType.program_type_mouse_pad:
			case Model.ProgramType.program_type_button_click:
				str += "Single";
				break;
			case Model.ProgramType.program_type_double_click:
				str += "Double";
				break;
			case Model.ProgramType.program_type_sticky_click:
				str += "Sticky";
				break;
			default:
				break;
			}
			str += " ";
			switch (button) {
			default:
				break;
			case MOUSE_BUTTONS_t.MOUSE_BUTTON_LEFT:
				str += "Left";
				break;
			case MOUSE_BUTTONS_t.MOUSE_BUTTON_MIDDLE:
				str += "Middle";
				break;
			case MOUSE_BUTTONS_t.MOUSE_BUTTON_RIGHT:
				str += "Right";
				break;
			case MOUSE_BUTTONS_t.MOUSE_BUTTON_BACKWARD:
				str += "Backward";
				break;
			case MOUSE_BUTTONS_t.MOUSE_BUTTON_FORWARD:
				str += "Forward";
				break;
			}
			return str;
		}

		public String GetButtonTag(byte mods, Model.HID.ScanCode scan_code) {
			// The tag is "ShortCut", the modifier string and the key string, separated by single
			// spaces; GetStringFromActionString splits it back on those spaces.
			var str = "ShortCut";
			str += " ";
			str += Model.HID.GetModifiersString(mods);
			str += " ";
			str += Model.HID.GetScanCodeString(scan_code);
			Utils.WriteLine("Short cut 0x{0:x02} {1} translated to {2}", mods, scan_code, str);
			return str;
		}

		public String GetButtonTag(mt_button_names_t name) {
			// Tags use the words GetStringFromActionString parses. A shortcut tag is returned as
			// built; every other tag goes through tr.Get, and a button with no action gives
			// "Disabled".
			var action = GetAction(name);
			String str = "Disabled";
			switch (action.type) {
			default:
				break;
			case Model.ProgramType.program_type_mouse_pad:
			case Model.ProgramType.program_type_button_click:
			case Model.ProgramType.program_type_double_click:
			case Model.ProgramType.program_type_sticky_click:
				str = GetButtonTag(action.type, action.MouseButton);
				break;
			case Model.ProgramType.program_type_edge_scroll_web:
				str = "EdgeScroll WithWeb";
				break;
			case Model.ProgramType.program_type_edge_scroll:
				str = "EdgeScroll Normal";
				break;
			case Model.ProgramType.program_type_scroll:
				str = (action.Speed > 0) ? "Mouse Scroll Up" : "Mouse Scroll Down";
				break;
			case Model.ProgramType.program_type_zoom:
				str = (action.Speed > 0) ? "Mouse Zoom In" : "Mouse Zoom Out";
				break;
			case Model.ProgramType.program_type_media_button:
				str = string.Format("MediaButton {0}", Model.HID.GetMediaButtonString(action.MediaButton));
				break;
			case Model.ProgramType.program_type_shift_functions:
				str = "ShiftFunctions";
				break;
			case Model.ProgramType.program_type_short_cut:
				return GetButtonTag(action.Mods, action.Char);
			case Model.ProgramType.program_type_text_string:
				str = "TextString";
				break;
			case Model.ProgramType.program_type_change_radio_channel:
				str = string.Format("ChangeRadioChannel {0}", action.Channel);
				break;
			case Model.ProgramType.program_type_fork_static:
				str = "EndSwitch Normal";
				break;
			case Model.ProgramType.program_type_fork_dynamic:
				str = "EndSwitch Fast";
				break;
			case Model.ProgramType.program_type_enhance:
				str = "Mouse Enhance";
				break;
			case Model.ProgramType.program_type_switch_screen:
				str = "Mouse Switch Screen";
				break;
			case Model.ProgramType.program_type_press_move:
				str = "Mouse Button Scroll";
				break;
			case Model.ProgramType.program_type_scroll_and_tilt:
				str = "Mouse Button ScrollPan";
				break;
			}
			return tr.Get(str);
		}
	}
}
