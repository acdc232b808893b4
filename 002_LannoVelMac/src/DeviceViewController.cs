/*
 * Builds and drives the device configuration screen: ViewDidLoad reads the connected device's
 * hardware (HW) and firmware (FW) capability flags to hide rows and remove tabs, and it attaches a
 * data-source or menu wrapper to each function combobox and popup button. Each wrapper subscribes
 * to the view model's EventHandlerDoUpdateGUI event so it can re-select the action currently
 * assigned. When the user picks an entry, the wrapper passes the key to CreateAction, which may
 * open a shortcut or text dialog before it stores the action and marks the configuration dirty.
 * Tooltips live in ButtonsToolTip, indexed by button-name enum value and refreshed from
 * ActionChangedEvent and UpdateGUI. PrepareForSegue gives this controller to each dialog it opens
 * and keeps the busy dialog and the embedded device image controller, which ViewDidAppear and
 * PivotChanged need.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Diagnostics;
using Foundation;
using AppKit;
using LannoVel.Firmware;
using LannoVel.Model;
using LannoVel.Mac.Wrappers;

using HID = LannoVel.Model.HID;
using System.Linq;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;

namespace LannoVel.Mac
{
    /// <summary>
    /// Registered under this name so the storyboard can create the controller through the IntPtr
    /// constructor and connect the Outlet properties declared further down.
    /// </summary>
    [Register("DeviceViewController")]
    public class DeviceViewController : NSViewController, IView
    {
        /// <summary>
        /// Set only in PrepareForSegue for the "EmbedContainer" segue. ViewDidAppear and
        /// PivotChanged call PerformSegue on it without a null check, so the embed segue must run
        /// first.
        /// </summary>
        private DeviceImageViewController ImageViewController;
        /// <summary>
        /// Holds the shift-function tab item while it is detached from Pivot. CreateOrDeletePivot
        /// adds it back or removes it depending on the active profile.
        /// </summary>
        private NSTabViewItem sf;
        /// <summary>
        /// Set when the "BusySegue" is prepared and cleared when DownloadBusy is set to false, so
        /// the busy dialog is dismissed at most once.
        /// </summary>
        private BusyDialog Busy;

        /// <summary>
        /// Taken from the shared wrapper instance in the constructor, so this controller and the
        /// exported ViewModelWrapper work on the same view model object.
        /// </summary>
        public ViewModel.Device ViewModel { get; private set; }

        /// <summary>
        /// Exported under the key "ViewModel" so storyboard bindings reach the view model through
        /// the wrapper instead of the plain C# object.
        /// </summary>
        [Export("ViewModel")]
        public Wrappers.ViewModel ViewModelWrapper { get; private set; }

        /// <summary>
        /// Exported as "tr" so bindings can read translated strings through the shared Target
        /// translation object.
        /// </summary>
        [Export("tr")]
        public Translation tr => Target.tr;

        /// <summary>
        /// One tooltip string per button-name enum value, addressed by (int) of mt_button_names_t.
        /// Any enum value written here must be below the 49 slots created in the constructor, or
        /// the indexer throws.
        /// </summary>
        public ObservableCollection<string> ButtonsToolTip { get; set; }

        /// <summary>
        /// Looked up by name in AnimationStart and AnimationStop. A name that is not registered is
        /// ignored instead of failing.
        /// </summary>
        public Dictionary<string, IAnimation> ImageAnimations = new Dictionary<string, IAnimation>();
        /// <summary>
        /// Filled in ViewDidLoad with popups and comboboxes keyed by their Name. Because
        /// Dictionary.Add throws on a repeated key, each name can be registered only once.
        /// </summary>
        public Dictionary<string, IAnimation> ComboAnimations = new Dictionary<string, IAnimation>();

        #region Construction
        /// <summary>
        /// Called by the storyboard loader with the native handle. The outlets are not connected
        /// yet at this point, so it only wires the view model and the tooltip list.
        /// </summary>
        public DeviceViewController(IntPtr handle)
            : base(handle)
        {
            this.ViewModelWrapper = Wrappers.ViewModel.Instance;
            this.ViewModel = ViewModelWrapper.VM;

            // Pre-fills 49 empty entries so UpdateToolTip and UpdateGUI can assign by index
            // without ever adding entries.
            this.ButtonsToolTip = new ObservableCollection<string>(Enumerable.Repeat("", 49).ToArray());
        }
        #endregion
        #region Wrapper methods
        /// <summary>
        /// Forwards the view model's change notification to the exported wrapper, so observers
        /// bound through "ViewModel" see the property change.
        /// </summary>
        void IView.WillChangeValue(string propertyName)
        {
            ViewModelWrapper.WillChangeValue(propertyName);
        }

        /// <summary>
        /// Counterpart of WillChangeValue, also forwarded to the wrapper, which ends the change
        /// announced there.
        /// </summary>
        void IView.DidChangeValue(string propertyName)
        {
            ViewModelWrapper.DidChangeValue(propertyName);
        }
        #endregion
        #region ViewModel callbacks
        /// <summary>
        /// Write-only flag driven by the view model. True opens the busy dialog through a segue;
        /// false dismisses the dialog that PrepareForSegue stored.
        /// </summary>
        public bool DownloadBusy
        {
            set
            {
                if (value)
                {
                    this.PerformSegue("BusySegue", this);
                }
                else
                {
                    // Setting false when no busy dialog is open, or setting it twice, does nothing
                    // because Busy is null in those cases.
                    if (this.Busy != null)
                    {
                        DismissViewController(this.Busy);
                        this.Busy = null;
                    }
                }
            }
        }

        /// <summary>
        /// Starts the animation registered under this name in ImageAnimations; unknown names are
        /// ignored.
        /// </summary>
        public void AnimationStart(string name)
        {
            if (this.ImageAnimations.ContainsKey(name))
            {
                this.ImageAnimations[name].Start();
            }
        }

        public void AnimationStop(string name)
        {
            if (this.ImageAnimations.ContainsKey(name))
            {
                this.ImageAnimations[name].Stop();
            }
        }

        /// <summary>
        /// Same lookup as AnimationStart but against the function controls registered in
        /// ViewDidLoad, such as "HID_&lt;scanCode&gt;" keyboard popups or button names.
        /// </summary>
        public void ComboAnimationStart(string name)
        {
            if (this.ComboAnimations.ContainsKey(name))
            {
                this.ComboAnimations[name].Start();
            }
        }

        public void ComboAnimationStop(string name)
        {
            if (this.ComboAnimations.ContainsKey(name))
            {
                this.ComboAnimations[name].Stop();
            }
        }
        #endregion
        #region ViewController callbacks

        /// <summary>
        /// The device image is chosen once the view is visible, by running a segue on the embedded
        /// image controller named after the device type.
        /// </summary>
        public override void ViewDidAppear()
        {
            base.ViewDidAppear();
            // For example, a device type whose ToString is "Stem" runs the image segue "Stem";
            // PivotChanged uses "StemKeyboard" while the keyboard tab is selected.
            this.ImageViewController.PerformSegue(this.ViewModel.MT.Type.ToString());
        }

        /// <summary>
        /// Builds the screen from the device's capabilities: it hides rows, removes tabs the device
        /// cannot use, attaches a wrapper to each function control, and subscribes to view-model
        /// events only after all controls exist.
        /// </summary>
        public override void ViewDidLoad()
        {
            base.ViewDidLoad();

            // The firmware update button starts hidden; UpdateGUI shows it when the view model
            // reports new firmware.
            this.AppBarFirmware.Hidden = true;

            // The profile wrapper is not stored in a field. It stays reachable through the
            // EventHandlerDoUpdateGUI handler it subscribes in Initialize.
            new ProfilesComboBoxWrapper() { ViewModel = this.ViewModel, Owner = this.AppBarProfileComboBox }.Initialize();

            (this.EndSwitchDetectionComboBox as LannoVel.Mac.ComboBoxWrapper).Parent = this;
            (this.EndSwitchDetectionComboBox as LannoVel.Mac.ComboBoxWrapper).Name = mt_button_names_t.mt_button_scroll.ToString();

            (this.EdgeScrollFunctionComboBox as LannoVel.Mac.ComboBoxWrapper).Parent = this;
            (this.EdgeScrollFunctionComboBox as LannoVel.Mac.ComboBoxWrapper).Name = mt_button_names_t.mt_button_scroll.ToString();
            // The casts use the namespace-level LannoVel.Mac.ComboBoxWrapper, not the nested
            // data-source class of the same name below. The combobox outlets must be instances of
            // that type, or the cast returns null and the property access throws.
            this.ComboAnimations.Add((this.EdgeScrollFunctionComboBox as LannoVel.Mac.ComboBoxWrapper).Name, (IAnimation)this.EdgeScrollFunctionComboBox);

            (this.OpticsMouseClickFunctionComboBox as LannoVel.Mac.ComboBoxWrapper).Parent = this;
            (this.OpticsMouseClickFunctionComboBox as LannoVel.Mac.ComboBoxWrapper).Name = mt_button_names_t.mt_button_click.ToString();
            // The end-switch combobox shares the name mt_button_scroll with the edge-scroll
            // combobox but is not added to ComboAnimations, so only the edge-scroll box answers
            // that animation name.
            this.ComboAnimations.Add((this.OpticsMouseClickFunctionComboBox as LannoVel.Mac.ComboBoxWrapper).Name, (IAnimation)this.OpticsMouseClickFunctionComboBox);

            // Only devices with a wheel name the wheel combobox, using the hardware's WheelButton
            // enum value instead of a fixed button name.
            if (this.ViewModel.MT.HW.MT_HAS_WHEEL)
            {
                (this.OpticsWheelClickFunctionComboBox as LannoVel.Mac.ComboBoxWrapper).Parent = this;
                (this.OpticsWheelClickFunctionComboBox as LannoVel.Mac.ComboBoxWrapper).Name = this.ViewModel.MT.HW.WheelButton.ToString();
            }

            // create button controllers
            if (this.ViewModel.MT.HW.Buttons.Count == 0)
            {
                // With no hardware buttons the whole button list is hidden, and no popup is wired
                // or registered for animation.
                this.ButtonList.Hidden = true;
            }
            else
            {
                // Hardware buttons map to ButtonList subviews by position: the first button gets
                // subview 0, and so on. ButtonList must have at least as many subviews as the
                // device has buttons.
                int idx = 0;
                foreach (var button in this.ViewModel.MT.HW.Buttons)
                {
                    var config = this.ViewModel.MT.FW.Actions[button];
                    var popup = this.ButtonList.Subviews[idx] as DalmerenPopUpButton;

                    // Wiring happens before Parent and Name are set; the menu wrapper itself uses
                    // only the config and this controller.
                    this.CreateButtonController(popup, config);

                    popup.Parent = this;
                    popup.Name = button.ToString();
                    // Registered under the button's enum name, for example "mt_button_1", so
                    // ComboAnimationStart can find the popup.
                    this.ComboAnimations.Add(popup.Name, popup);

                    idx++;
                }

                // hide unused buttons
                for (; idx < this.ButtonList.Subviews.Length; idx++)
                {
                    // Subviews after the last hardware button stay in the layout but are hidden.
                    this.ButtonList.Subviews[idx].Hidden = true;
                }
            }

            // Advanced setting rows appear only for firmware with the new config type; each row
            // also needs its own hardware or firmware flag.
            if (this.ViewModel.MT.FW.MT_HAS_NEW_CONFIG_TYPE)
            {
                // Shown only when the hardware has a buzzer.
                this.SettingsClickSoundRow.Hidden = !this.ViewModel.MT.HW.MT_HAS_BUZZER;
                this.SettingsMenuConfigRow.Hidden = !this.ViewModel.MT.FW.MT_HAS_CONFIG_MODE;
                this.SettingsSwapFunctionKeysRow.Hidden = !this.ViewModel.MT.HW.MT_HAS_KEYBOARD;
                // Inside this branch the flag is true, so the visual-feedback row is always shown
                // here.
                this.SettingsVisualFeedBackRow.Hidden = !this.ViewModel.MT.FW.MT_HAS_NEW_CONFIG_TYPE;
            }
            else
            {
                // remove advanced settings pivot
                this.Pivot.Remove(this.PivotItemAdvanced);
            }

            // In both branches the shift-function tab is removed at load. Only the new-config
            // branch keeps it in sf, so ProcessShiftKeys can add it back later.
            if (this.ViewModel.MT.FW.MT_HAS_NEW_CONFIG_TYPE)
            {
                // initialize shift keys pivot
                this.sf = this.PivotItemShiftFunction;
                this.Pivot.Remove(this.PivotItemShiftFunction);
            }
            else
            {
                this.Pivot.Remove(this.PivotItemShiftFunction);
            }

            // The end-switch combobox is bound to the action of mt_button_fork_right, not to the
            // scroll button it is named after.
            if (this.ViewModel.MT.HW.MT_HAS_END_SWITCHES)
            {
                var config = this.ViewModel.MT.FW.Actions[mt_button_names_t.mt_button_fork_right];
                this.CreateComboBoxController(this.EndSwitchDetectionComboBox, config);
            }

            // edge scroll precision box has two variants
            this.EdgeScrollPrecisionComboBoxRow.Hidden = this.ViewModel.MT.HW.MT_HAS_SOFT_SCROLL;
            this.EdgeScrollPrecisionSliderRow.Hidden = !this.ViewModel.MT.HW.MT_HAS_SOFT_SCROLL;

            // hide inversion control
            this.EdgeScrollInversionRow.Hidden = !this.ViewModel.MT.FW.MT_HAS_NEW_CONFIG_TYPE;

            // Edge-scroll controls depend on two more flags. Soft scroll binds the function
            // combobox to the scroll action; otherwise the precision combobox is bound to the view
            // model's speed level.
            if (this.ViewModel.MT.HW.MT_HAS_EDGE_SCROLL)
            {
                // show/hide circular
                this.EdgeScrollCircularRow.Hidden = !this.ViewModel.MT.FW.MT_HAS_NEW_CONFIG_TYPE;

                // create actions
                if (this.ViewModel.MT.HW.MT_HAS_ANALOG_SCROLL)
                {
                    // This matches the row visibility set above: soft scroll shows the slider row
                    // and hides the precision combobox row.
                    if (this.ViewModel.MT.HW.MT_HAS_SOFT_SCROLL)
                    {
                        var config = this.ViewModel.MT.FW.Actions[mt_button_names_t.mt_button_scroll];
                        this.CreateComboBoxController(this.EdgeScrollFunctionComboBox, config);
                    }
                    else
                    {
                        // Non-soft analog scroll uses the fixed two-entry precision list instead
                        // of an action template.
                        this.CreateScrollPrecisionComboBoxController(this.EdgeScrollPrecisionComboBox);
                    }
                }
            }

            // initialize keyboard box
            if (this.ViewModel.MT.HW.MT_HAS_KEYBOARD)
            {
                this.KeyboardActivationKeysBox.Hidden = !this.ViewModel.MT.HW.MT_HAS_KEYBOARD;

                // The overloadable keys are split over two grids, the first holding the larger
                // half. For example, count 5 gives countDiv2 3: keys 0–2 go to rows 0–2 of group
                // one and keys 3–4 to rows 0–1 of group two.
                int count = this.ViewModel.MT.FW.OverloadableKeys.Count;
                int countDiv2 = (count + 1) / 2;
                for (int i = 0; i < count; i++)
                {
                    var scanCode = this.ViewModel.MT.FW.OverloadableKeys[i];
                    // Key names are consecutive enum values starting at mt_button_kbd_map_0, so
                    // key i maps to mt_button_kbd_map_0 + i.
                    var name = mt_button_names_t.mt_button_kbd_map_0 + i;
                    // i / countDiv2 is 0 for the first half and 1 for the rest. The row within the
                    // chosen grid is i % countDiv2.
                    var group = i / countDiv2 == 0 ? this.KeyboardGroupOne : this.KeyboardGroupTwo;
                    var row = group.GetRow(i % countDiv2);

                    // Each row is expected to have a text field in cell 0 for the key label and a
                    // DalmerenPopUpButton in cell 1 for its function.
                    var label = row.GetCell(0).ContentView as NSTextField;
                    label.StringValue = HID.ScanCodeToPrintableString(scanCode);
                    label.Identifier = name.ToString();

                    var button = row.GetCell(1).ContentView as DalmerenPopUpButton;
                    var config = this.ViewModel.MT.FW.Actions[name];
                    this.CreateButtonController(button, config);

                    button.Parent = this;
                    // The animation name comes from the scan code, not the enum name, so callers
                    // start these animations with "HID_" followed by the scan code value.
                    button.Name = $"HID_{scanCode}";
                    button.Identifier = name.ToString();
                    this.ComboAnimations.Add(button.Name, button);
                    // Each keyboard popup reacts to any change in ButtonsToolTip by re-reading its
                    // own slot. One update therefore refreshes every keyboard popup's tooltip.
                    this.ButtonsToolTip.CollectionChanged += (s, e) => { button.ToolTip = this.ButtonsToolTip[(int)name]; };
                }

                // hide unused
                for (int i = count; i < 16; i++)
                {
                    // The hiding loop treats 16 as the number of key slots and alternates grids by
                    // parity. For count 5 it hides row 2 of group two, then rows 3 to 7 of both
                    // grids, leaving the five filled rows visible.
                    var group = i % 2 == 0 ? this.KeyboardGroupOne : this.KeyboardGroupTwo;
                    group.GetRow(i / 2).Hidden = true;
                }

                // Tooltip updates for keyboard keys come from ActionChangedEvent, which
                // UpdateToolTip turns into a ButtonsToolTip write.
                this.ViewModel.ActionChangedEvent += UpdateToolTip;
            }
            else
            {
                // remove keyboard pivot if keyboard is not supported
                this.Pivot.Remove(this.PivotItemKeyboard);
            }

            // Optics devices keep the mouse tab. New-config firmware shows the click-function
            // combobox row; older firmware shows the plain click-function row instead.
            if (this.ViewModel.MT.HW.MT_HAS_OPTICS)
            {
                // control visibility of the click function and its combobox bases on the config type
                this.OpticsMouseClickFunctionRow.Hidden = this.ViewModel.MT.FW.MT_HAS_NEW_CONFIG_TYPE;
                this.OpticsMouseClickFunctionComboBoxRow.Hidden = !this.ViewModel.MT.FW.MT_HAS_NEW_CONFIG_TYPE;

                if (this.ViewModel.MT.FW.MT_HAS_NEW_CONFIG_TYPE)
                {
                    var config = this.ViewModel.MT.FW.Actions[mt_button_names_t.mt_button_click];
                    this.CreateComboBoxController(this.OpticsMouseClickFunctionComboBox, config);
                }

                // hide inversion
                this.OpticsMouseInvertAxisRow.Hidden = !this.ViewModel.MT.FW.MT_HAS_NEW_CONFIG_TYPE;

                // show/hide wheel settings and create click/wheel function comboboxes
                this.OpticsWheelHeader.Hidden = !this.ViewModel.MT.HW.MT_HAS_WHEEL;
                // The wheel click combobox is bound to the action of the hardware's wheel button,
                // the same enum value used to name it earlier.
                if (this.ViewModel.MT.HW.MT_HAS_WHEEL)
                {
                    var config = this.ViewModel.MT.FW.Actions[this.ViewModel.MT.HW.WheelButton];
                    this.CreateComboBoxController(this.OpticsWheelClickFunctionComboBox, config);
                }
            }
            else
            {
                // remove mouse pivot for keyboard-only devices
                this.Pivot.Remove(this.PivotItemMouse);
            }


            // register callbacks
            this.ViewModel.EventHandlerDoUpdateGUI += this.UpdateGUI;
            // Subscriptions come last, so UpdateGUI and tooltip updates only run once every
            // control above has been wired.
            this.ViewModel.ActionChangedEvent += UpdateToolTip;
            this.Pivot.DidSelect += PivotChanged;
        }

        /// <summary>
        /// Switches the device image when the tab changes. Only a Stem device on the keyboard tab
        /// gets the "Keyboard" image variant; every other case uses the plain device-type segue.
        /// </summary>
        private void PivotChanged(object sender, NSTabViewItemEventArgs e)
        {
            if (this.ViewModel.MT.Type == Model.Device.Type.Stem && e.Item == this.PivotItemKeyboard)
            {
                this.ImageViewController.PerformSegue(this.ViewModel.MT.Type.ToString() + "Keyboard");
            }
            else
            {
                this.ImageViewController.PerformSegue(this.ViewModel.MT.Type.ToString());
            }
        }
        #endregion
        #region Callbacks
        /// <summary>
        /// Writes the display string for the changed action's button into its ButtonsToolTip slot,
        /// which in turn triggers the keyboard popups' CollectionChanged handlers.
        /// </summary>
        private void UpdateToolTip(object sender, ViewModel.Device.ActionEventArgs e)
        {
            var ac = e.AC;
            var str = this.ViewModel.GetButtonStringFromButtonName(ac.Name);
            this.ButtonsToolTip[(int)ac.Name] = str;
        }

        /// <summary>
        /// Runs on the view model's DoUpdateGUI event. It refreshes app bar states, all tooltips,
        /// the shift-function tab and the modifier checkboxes from the selected profile's
        /// configuration.
        /// </summary>
        public void UpdateGUI(object sender, EventArgs e)
        {
            // General update
            var config = this.ViewModel.SelectedProfile.Configuration;
            // Save depends on the profile collection being dirty, while Restore depends on the
            // current configuration being dirty.
            this.AppBarSave.Enabled = this.ViewModel.ProfileCollectionDirty;
            this.AppBarRestore.Enabled = this.ViewModel.ConfigurationDirty;
            this.AppBarFirmware.Hidden = !this.ViewModel.HasNewFirmware;

            // update tooltip (to update shortcuts)
            foreach (var action in this.ViewModel.MT.FW.Actions)
            {
                // Every firmware action rewrites its tooltip slot, so shortcuts changed elsewhere
                // show up after a profile switch or reload.
                var button = action.Value.Name;
                var str = this.ViewModel.GetButtonStringFromButtonName(button);
                this.ButtonsToolTip[(int)button] = str;
            }

            // show shift functions
            if (this.ViewModel.MT.FW.MT_HAS_NEW_CONFIG_TYPE)
            {
                // Shift functions exist only on new-config firmware, which is also the only case
                // where sf was kept in ViewDidLoad.
                this.ProcessShiftKeys();
            }

            // update override keys
            if (this.ViewModel.MT.HW.MT_HAS_KEYBOARD)
            {
                foreach (var item in this.KeyboardActivationKeysStack.Subviews)
                {
                    // Each checkbox's Identifier is a key into the modifier table, and the
                    // checkbox is on when that bit is set. For example, modifiers 0x03 and a group
                    // bit 0x02 give 0x02, so the box is checked.
                    var button = item as NSButton;
                    byte modifiers = config.keyboard.modifiers;
                    byte group = (byte)Tables.OverridableModifierStringToHID[button.Identifier];
                    button.IntValue = (modifiers & group) == 0 ? 0 : 1;
                }
            }
        }

        /// <summary>
        /// Adds the stored tab item when any button in the selected profile has the given program
        /// type, and removes it when none does. It returns null only when this call removed the
        /// tab; otherwise it returns the stored item.
        /// </summary>
        private NSTabViewItem CreateOrDeletePivot(ProgramType type)
        {
            var config = this.ViewModel.SelectedProfile.Configuration;
            var pivot = this.sf;
            var enable = false;
            foreach (var button in config.buttons)
            {
                var ac = button.Value;
                if (ac.type == type)
                {
                    enable = true;
                    break;
                }
            }

            if (enable)
            {
                // A TabView of null means the item is not in the tab view, so it is added only
                // once.
                if (pivot.TabView == null)
                    this.Pivot.Add(pivot);
            }
            else
            {
                if (pivot.TabView != null)
                {
                    this.Pivot.Remove(pivot);
                    pivot = null;
                }
            }

            return pivot;
        }

        /// <summary>
        /// Applies the same add-or-remove rule for the switch-screen program type, using the same
        /// stored tab item.
        /// </summary>
        private void ProcessSwitchScreen()
        {
            this.CreateOrDeletePivot(ProgramType.program_type_switch_screen);
        }

        /// <summary>
        /// Shows the shift-function tab only when the profile uses shift functions, then rebuilds
        /// each per-button box with one popup for each hardware button.
        /// </summary>
        private void ProcessShiftKeys()
        {
            this.PivotItemShiftFunction.Label = Resources.PivotItemShiftFunctions_Text;
            var pivot = this.CreateOrDeletePivot(ProgramType.program_type_shift_functions);
            // A null result means the tab was just removed, so there are no boxes to update.
            if (pivot == null)
                return;

            // update shift keys
            var config = this.ViewModel.SelectedProfile.Configuration;
            var button = mt_button_names_t.mt_button_1;
            // Each NSBox in the shift tab stands for one button, in order from mt_button_1; the
            // counter advances once per box, whether or not that box is shown.
            Target.DoIter<NSBox>(this.sf.View, (elem) =>
            {
                // Post-increment hands this box the current button and advances for the next box.
                // The box title shows the enum value as a number.
                var current = button++;
                elem.Title = string.Format(Target.Instance.GetString("ShiftFunctionButtonName"), (int)current);

                // initialize visibility
                var enable = config.buttons.ContainsKey(current) && config.buttons[current].type == ProgramType.program_type_shift_functions;
                // A box is shown only when its button is present in the profile and programmed as
                // a shift function; hidden boxes get no popups wired.
                elem.Hidden = !enable;
                if (!enable)
                    return;

                // create shift function popup button
                int idx = 0;
                // Popups inside a box map by position to the hardware button list, so the box
                // needs no more popups than Buttons has entries.
                Target.DoIter<NSPopUpButton>(elem, (popup) =>
                {
                    var target = this.ViewModel.MT.HW.Buttons[idx];
                    idx++;

                    // A button cannot shift-map itself. Its own popup is disabled and bound to a
                    // stand-alone "Disabled" config instead of the firmware action.
                    popup.Enabled = target != current;

                    var ac2 = target == current ? new Model.Device.ButtonConfig(target, "Type0", "Disabled", false) : this.ViewModel.MT.FW.Actions[target];
                    this.CreateVirtualButtonController(popup, current, ac2);
                });
            });
        }
        #endregion
        #region Action broker
        /// <summary>
        /// Applies the chosen action key to the context. It returns false if the action is not
        /// allowed, a dialog is cancelled, or the input is empty or too long. On success the
        /// configuration is marked dirty.
        /// </summary>
        public async Task<bool> CreateAction(ViewModel.ActionContext ac, string action)
        {
            var current = ac.Action;
            switch (action)
            {
                case "ShortCut":
                    // The view model may refuse the program type for this button; the caller then
                    // re-selects the old entry through UpdateGUI.
                    if (!ViewModel.CanChangeAction(ac.Name, ProgramType.program_type_short_cut))
                        return false;

                    // An existing shortcut pre-fills the dialog; any other current type leaves the
                    // dialog's static fields as they were.
                    if (current.type == ProgramType.program_type_short_cut)
                    {
                        ShortCutDialog.Modifiers = current.Mods;
                        ShortCutDialog.ScanCode = current.Char;
                    }
                    // The segue shows the dialog, and the await resumes when the dialog completes
                    // its task with true to accept or false to cancel.
                    this.PerformSegue("ShortCutSegue", this);
                    if (! await ShortCutDialog.tcs.Task)
                        return false;
                    // A shortcut with no modifiers and no key is rejected, so the previous action
                    // stays in place.
                    if (ShortCutDialog.Modifiers == 0 && ShortCutDialog.ScanCode == Model.HID.ScanCode.NO_EVENT)
                        return false;

                    ac.Action = ButtonRepresentation.get_program_type_short_cut(ShortCutDialog.Modifiers, ShortCutDialog.ScanCode);
                    break;

                case "TextString":
                    if (!ViewModel.CanChangeAction(ac.Name, ProgramType.program_type_text_string))
                        return false;

                    // At least 7 characters of free string space are required before the dialog
                    // opens. With less, a message box appears and nothing changes.
                    var free_length = ViewModel.GetFreeStringSpace(ac.Name);
                    if (free_length < 7)
                    {
                        Target.Instance.MessageBox("KeyboardNoSpaceLeftCaption", "KeyboardNoSpaceLeftText");
                        return false;
                    }

                    // An existing text string is loaded for editing; for any other type the dialog
                    // starts empty and is capped at the free space.
                    TextStringDialog.String = current.type == ProgramType.program_type_text_string ? current.String : "";
                    TextStringDialog.ViewModel = ViewModel;
                    TextStringDialog.Name = ac.Name;
                    TextStringDialog.Maximum = free_length;

                    this.PerformSegue("TextStringSegue", this);

                    if (! await TextStringDialog.tcs.Task)
                        return false;

                    // Leading and trailing whitespace is trimmed from the entered text before it
                    // is stored.
                    ac.Action = ButtonRepresentation.get_program_type_text_string(TextStringDialog.String.Trim());
                    break;

                // Any other key is treated as a plain function name and assigned directly, with no
                // dialog and no CanChangeAction check.
                default:
                    // function
                    ac.SetButtonFunction(action);
                    break;
            }

            // Reached only on success, so the Restore button is enabled on the next UpdateGUI.
            ViewModel.ConfigurationDirty = true;
            return true;
        }
        #endregion
        #region Outlets
        /// <summary>
        /// Outlets are connected from the storyboard and are null until the view has loaded.
        /// </summary>
        [Outlet]
        private NSButton AppBarFirmware { get; set; }

        [Outlet]
        private NSComboBox AppBarProfileComboBox { get; set; }

        [Outlet]
        private NSButton AppBarReload { get; set; }

        [Outlet]
        private NSButton AppBarRestore { get; set; }

        [Outlet]
        private NSButton AppBarSave { get; set; }

        /// <summary>
        /// Its subviews are the per-button popups, assigned by position in ViewDidLoad.
        /// </summary>
        [Outlet]
        private NSStackView ButtonList { get; set; }

        [Outlet]
        private NSView DeviceImage { get; set; }

        [Outlet]
        private NSGridRow EdgeScrollCircularRow { get; set; }

        [Outlet]
        private NSComboBox EdgeScrollFunctionComboBox { get; set; }

        [Outlet]
        private NSGridRow EdgeScrollInversionRow { get; set; }

        [Outlet]
        private NSComboBox EdgeScrollPrecisionComboBox { get; set; }

        [Outlet]
        private NSGridRow EdgeScrollPrecisionComboBoxRow { get; set; }

        [Outlet]
        private NSGridRow EdgeScrollPrecisionSliderRow { get; set; }

        [Outlet]
        private NSGridRow EdgeScrollStartAllwaysRow { get; set; }

        [Outlet]
        private NSComboBox EndSwitchDetectionComboBox { get; set; }

        [Outlet]
        private NSBox KeyboardActivationKeysBox { get; set; }

        /// <summary>
        /// Each subview is an NSButton checkbox whose Identifier names a modifier key in the
        /// modifier table.
        /// </summary>
        [Outlet]
        private NSStackView KeyboardActivationKeysStack { get; set; }

        /// <summary>
        /// Grid for the first half of the overloadable keys, with a label in cell 0 and a popup in
        /// cell 1 of each row.
        /// </summary>
        [Outlet]
        private NSGridView KeyboardGroupOne { get; set; }

        [Outlet]
        private NSGridView KeyboardGroupTwo { get; set; }

        [Outlet]
        private NSBox OpticsEdgeScrollHeader { get; set; }

        [Outlet]
        private NSBox OpticsEndSwitchHeader { get; set; }

        [Outlet]
        private NSButton OpticsMouseClickFunction { get; set; }

        [Outlet]
        private NSComboBox OpticsMouseClickFunctionComboBox { get; set; }

        [Outlet]
        private NSGridRow OpticsMouseClickFunctionComboBoxRow { get; set; }

        [Outlet]
        private NSGridRow OpticsMouseClickFunctionRow { get; set; }

        [Outlet]
        private NSBox OpticsMouseHeader { get; set; }

        [Outlet]
        private NSGridRow OpticsMouseInvertAxisRow { get; set; }

        [Outlet]
        private NSSlider OpticsMouseSensitivity { get; set; }

        [Outlet]
        private NSButton OpticsMouseSwapButtons { get; set; }

        [Outlet]
        private NSComboBox OpticsWheelClickFunctionComboBox { get; set; }

        [Outlet]
        private NSButton OpticsWheelEnabled { get; set; }

        [Outlet]
        private NSBox OpticsWheelHeader { get; set; }

        [Outlet]
        private NSButton OpticsWheelInvertScrollDirection { get; set; }

        [Outlet]
        private NSSlider OpticsWheelSensitivity { get; set; }

        /// <summary>
        /// Tab view whose items are removed or re-added according to device capabilities and the
        /// active profile.
        /// </summary>
        [Outlet]
        private NSTabView Pivot { get; set; }

        [Outlet]
        private NSTabViewItem PivotItemAdvanced { get; set; }

        [Outlet]
        private NSTabViewItem PivotItemEdgeScroll { get; set; }

        [Outlet]
        private NSTabViewItem PivotItemEndSwitch { get; set; }

        [Outlet]
        private NSTabViewItem PivotItemKeyboard { get; set; }

        [Outlet]
        private NSTabViewItem PivotItemMouse { get; set; }

        /// <summary>
        /// Removed from Pivot at load; when kept, sf holds it for later re-adding.
        /// </summary>
        [Outlet]
        private NSTabViewItem PivotItemShiftFunction { get; set; }

        [Outlet]
        private NSTabViewItem PivotItemSwitchScreen { get; set; }

        [Outlet]
        private NSGridRow SettingsClickSoundRow { get; set; }

        [Outlet]
        private NSGridRow SettingsMenuConfigRow { get; set; }

        [Outlet]
        private NSGridRow SettingsSwapFunctionKeysRow { get; set; }

        [Outlet]
        private NSGridRow SettingsVisualFeedBackRow { get; set; }
        #endregion
        #region Event handlers
        /// <summary>
        /// Dispatches on the clicked button's Identifier. Profile add, rename, delete and export
        /// open a dialog segue named after the command, import loads profiles first, and any other
        /// identifier goes to the view model.
        /// </summary>
        [Action("AppBarButton_Click:")]
        private async void AppBarButton_Click(NSObject sender)
        {
            var button = sender as NSButton;
            var cmd = button.Identifier;

            switch (cmd)
            {
                case "ProfileAdd":
                case "ProfileRename":
                case "ProfileDelete":
                case "ProfileExport":
                    // For example, "ProfileRename" runs "ProfileRenameSegue", which
                    // PrepareForSegue links back to this controller.
                    this.PerformSegue(cmd + "Segue", this);
                    break;

                case "ProfileImport":
                    // The import dialog opens only if the view model actually loaded profiles to
                    // choose from.
                    await this.ViewModel.ImportProfiles();
                    if (this.ViewModel.ImportProfileCollection.Count != 0)
                    {
                        this.PerformSegue(cmd + "Segue", this);
                    }
                    break;

                default:
                    // Commands other than the profile ones, such as reload or save, are handled
                    // entirely by the view model.
                    this.ViewModel.ProcessCommand(cmd);
                    break;
            }
        }

        /// <summary>
        /// Updates one modifier bit of the keyboard activation mask from a checkbox. A change that
        /// would leave the mask empty is rejected.
        /// </summary>
        [Action("KeyboardActivationKeysChanged:")]
        private void KeyboardActivationKeysChanged(NSObject sender)
        {
            var config = this.ViewModel.SelectedProfile.Configuration;
            var button = sender as NSButton;
            var modifier = (byte)Tables.OverridableModifierStringToHID[button.Identifier];
            byte modifiers = config.keyboard.modifiers;
            // The bit is cleared first and then set again only if the box is checked. For example,
            // mask 0x05 with bit 0x04 unchecked becomes 0x01.
            modifiers &= (byte)~modifier;
            modifiers |= button.IntValue == 0 ? (byte)0 : modifier;
            // An empty mask is refused: the configuration keeps its old value.
            if (modifiers == 0)
            {
                // Requesting a GUI update re-checks the box from the unchanged mask before the
                // error message is shown.
                this.ViewModel.OnDoUpdateGUI();
                Target.Instance.MessageBox("KeyboardModifierErrorCaption", "KeyboardModifierErrorText");
            }
            else
            {
                config.keyboard.modifiers = modifiers;
                this.ViewModel.ConfigurationDirty = true;
            }
        }
        #endregion
        #region Segues
        /// <summary>
        /// Disposes each outlet and sets it to null. The null checks let the method run more than
        /// once without disposing anything twice.
        /// </summary>
        private void ReleaseDesignerOutlets()
        {
            if (this.AppBarFirmware != null)
            {
                this.AppBarFirmware.Dispose();
                this.AppBarFirmware = null;
            }

            if (this.AppBarProfileComboBox != null)
            {
                this.AppBarProfileComboBox.Dispose();
                this.AppBarProfileComboBox = null;
            }

            if (this.AppBarReload != null)
            {
                this.AppBarReload.Dispose();
                this.AppBarReload = null;
            }

            if (this.AppBarRestore != null)
            {
                this.AppBarRestore.Dispose();
                this.AppBarRestore = null;
            }

            if (this.AppBarSave != null)
            {
                this.AppBarSave.Dispose();
                this.AppBarSave = null;
            }

            if (this.ButtonList != null)
            {
                this.ButtonList.Dispose();
                this.ButtonList = null;
            }

            if (this.DeviceImage != null)
            {
                this.DeviceImage.Dispose();
                this.DeviceImage = null;
            }

            if (this.EdgeScrollCircularRow != null)
            {
                this.EdgeScrollCircularRow.Dispose();
                this.EdgeScrollCircularRow = null;
            }

            if (this.EdgeScrollFunctionComboBox != null)
            {
                this.EdgeScrollFunctionComboBox.Dispose();
                this.EdgeScrollFunctionComboBox = null;
            }

            if (this.EdgeScrollInversionRow != null)
            {
                this.EdgeScrollInversionRow.Dispose();
                this.EdgeScrollInversionRow = null;
            }

            if (this.EdgeScrollPrecisionComboBox != null)
            {
                this.EdgeScrollPrecisionComboBox.Dispose();
                this.EdgeScrollPrecisionComboBox = null;
            }

            if (this.EdgeScrollPrecisionComboBoxRow != null)
            {
                this.EdgeScrollPrecisionComboBoxRow.Dispose();
                this.EdgeScrollPrecisionComboBoxRow = null;
            }

            if (this.EdgeScrollPrecisionSliderRow != null)
            {
                this.EdgeScrollPrecisionSliderRow.Dispose();
                this.EdgeScrollPrecisionSliderRow = null;
            }

            if (this.EdgeScrollStartAllwaysRow != null)
            {
                this.EdgeScrollStartAllwaysRow.Dispose();
                this.EdgeScrollStartAllwaysRow = null;
            }

            if (this.EndSwitchDetectionComboBox != null)
            {
                this.EndSwitchDetectionComboBox.Dispose();
                this.EndSwitchDetectionComboBox = null;
            }

            if (this.KeyboardActivationKeysBox != null)
            {
                this.KeyboardActivationKeysBox.Dispose();
                this.KeyboardActivationKeysBox = null;
            }

            if (this.KeyboardActivationKeysStack != null)
            {
                this.KeyboardActivationKeysStack.Dispose();
                this.KeyboardActivationKeysStack = null;
            }

            if (this.KeyboardGroupOne != null)
            {
                this.KeyboardGroupOne.Dispose();
                this.KeyboardGroupOne = null;
            }

            if (this.KeyboardGroupTwo != null)
            {
                this.KeyboardGroupTwo.Dispose();
                this.KeyboardGroupTwo = null;
            }

            if (this.OpticsEdgeScrollHeader != null)
            {
                this.OpticsEdgeScrollHeader.Dispose();
                this.OpticsEdgeScrollHeader = null;
            }

            if (this.OpticsEndSwitchHeader != null)
            {
                this.OpticsEndSwitchHeader.Dispose();
                this.OpticsEndSwitchHeader = null;
            }

            if (this.OpticsMouseClickFunction != null)
            {
                this.OpticsMouseClickFunction.Dispose();
                this.OpticsMouseClickFunction = null;
            }

            if (this.OpticsMouseClickFunctionComboBox != null)
            {
                this.OpticsMouseClickFunctionComboBox.Dispose();
                this.OpticsMouseClickFunctionComboBox = null;
            }

            if (this.OpticsMouseClickFunctionComboBoxRow != null)
            {
                this.OpticsMouseClickFunctionComboBoxRow.Dispose();
                this.OpticsMouseClickFunctionComboBoxRow = null;
            }

            if (this.OpticsMouseClickFunctionRow != null)
            {
                this.OpticsMouseClickFunctionRow.Dispose();
                this.OpticsMouseClickFunctionRow = null;
            }

            if (this.OpticsMouseHeader != null)
            {
                this.OpticsMouseHeader.Dispose();
                this.OpticsMouseHeader = null;
            }

            if (this.OpticsMouseInvertAxisRow != null)
            {
                this.OpticsMouseInvertAxisRow.Dispose();
                this.OpticsMouseInvertAxisRow = null;
            }

            if (this.OpticsMouseSensitivity != null)
            {
                this.OpticsMouseSensitivity.Dispose();
                this.OpticsMouseSensitivity = null;
            }

            if (this.OpticsMouseSwapButtons != null)
            {
                this.OpticsMouseSwapButtons.Dispose();
                this.OpticsMouseSwapButtons = null;
            }

            if (this.OpticsWheelClickFunctionComboBox != null)
            {
                this.OpticsWheelClickFunctionComboBox.Dispose();
                this.OpticsWheelClickFunctionComboBox = null;
            }

            if (this.OpticsWheelEnabled != null)
            {
                this.OpticsWheelEnabled.Dispose();
                this.OpticsWheelEnabled = null;
            }

            if (this.OpticsWheelHeader != null)
            {
                this.OpticsWheelHeader.Dispose();
                this.OpticsWheelHeader = null;
            }

            if (this.OpticsWheelInvertScrollDirection != null)
            {
                this.OpticsWheelInvertScrollDirection.Dispose();
                this.OpticsWheelInvertScrollDirection = null;
            }

            if (this.OpticsWheelSensitivity != null)
            {
                this.OpticsWheelSensitivity.Dispose();
                this.OpticsWheelSensitivity = null;
            }

            if (this.Pivot != null)
            {
                this.Pivot.Dispose();
                this.Pivot = null;
            }

            if (this.PivotItemAdvanced != null)
            {
                this.PivotItemAdvanced.Dispose();
                this.PivotItemAdvanced = null;
            }

            if (this.PivotItemEdgeScroll != null)
            {
                this.PivotItemEdgeScroll.Dispose();
                this.PivotItemEdgeScroll = null;
            }

            if (this.PivotItemEndSwitch != null)
            {
                this.PivotItemEndSwitch.Dispose();
                this.PivotItemEndSwitch = null;
            }

            if (this.PivotItemKeyboard != null)
            {
                this.PivotItemKeyboard.Dispose();
                this.PivotItemKeyboard = null;
            }

            if (this.PivotItemMouse != null)
            {
                this.PivotItemMouse.Dispose();
                this.PivotItemMouse = null;
            }

            if (this.PivotItemShiftFunction != null)
            {
                this.PivotItemShiftFunction.Dispose();
                this.PivotItemShiftFunction = null;
            }

            if (this.PivotItemSwitchScreen != null)
            {
                this.PivotItemSwitchScreen.Dispose();
                this.PivotItemSwitchScreen = null;
            }

            if (this.SettingsClickSoundRow != null)
            {
                this.SettingsClickSoundRow.Dispose();
                this.SettingsClickSoundRow = null;
            }

            if (this.SettingsMenuConfigRow != null)
            {
                this.SettingsMenuConfigRow.Dispose();
                this.SettingsMenuConfigRow = null;
            }

            if (this.SettingsSwapFunctionKeysRow != null)
            {
                this.SettingsSwapFunctionKeysRow.Dispose();
                this.SettingsSwapFunctionKeysRow = null;
            }

            if (this.SettingsVisualFeedBackRow != null)
            {
                this.SettingsVisualFeedBackRow.Dispose();
                this.SettingsVisualFeedBackRow = null;
            }
        }

        /// <summary>
        /// Links every dialog and the embedded image controller back to this controller before it
        /// is shown, and keeps the ones this class needs later.
        /// </summary>
        public override void PrepareForSegue(NSStoryboardSegue segue, NSObject sender)
        {
            base.PrepareForSegue(segue, sender);
            Utils.WriteLine("PrepareForSegue: {0}", segue.Identifier);
            switch (segue.Identifier)
            {
                case "TextStringSegue":
                    (segue.DestinationController as TextStringDialog).Parent = this;
                    break;

                case "ShortCutSegue":
                    (segue.DestinationController as ShortCutDialog).Parent = this;
                    break;

                case "BusySegue":
                    var busyDialog = (segue.DestinationController as BusyDialog);
                    busyDialog.Parent = this;
                    // Stored so the DownloadBusy setter can dismiss exactly this dialog.
                    this.Busy = busyDialog;
                    break;

                // The embed segue of the image container supplies the controller that later image
                // segues run on.
                case "EmbedContainer":
                    this.ImageViewController = segue.DestinationController as DeviceImageViewController;
                    this.ImageViewController.Parent = this;
                    break;

                case "ProfileAddSegue":
                    (segue.DestinationController as ProfileAddDialog).Parent = this;
                    break;

                case "ProfileRenameSegue":
                    (segue.DestinationController as ProfileRenameDialog).Parent = this;
                    break;

                case "ProfileDeleteSegue":
                    (segue.DestinationController as ProfileDeleteDialog).Parent = this;
                    break;

                case "ProfileExportSegue":
                    (segue.DestinationController as ProfileExportDialog).Parent = this;
                    break;

                case "ProfileImportSegue":
                    (segue.DestinationController as ProfileImportDialog).Parent = this;
                    break;

                // An unknown segue identifier stops in an attached debugger; with no debugger the
                // segue goes ahead with nothing wired.
                default:
                    Debugger.Break();
                    break;
            }
        }
        #endregion
        #region function comboboxes
        /// <summary>
        /// Creates a scroll precision combobox implementation.
        /// </summary>
        /// <param name="owner"></param>
        public void CreateScrollPrecisionComboBoxController(NSComboBox owner)
        {
            // The two template keys give list index 0 for fast and index 1 for normal, and that
            // index is stored as EdgeScrollSpeedLevel.
            new ScrollPrecisionComboBoxWrapper { View = this, Owner = owner, Template = new List<object> { "EdgeScrollPrecisionFast", "EdgeScrollPrecisionNormal" } }.Initialize();
        }

        /// <summary>
        /// Creates a generic function combobox implementation.
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="config"></param>
        public void CreateComboBoxController(NSComboBox owner, Model.Device.ButtonConfig config)
        {
            // The item list comes from the resource keyed "ComboBoxTemplate" plus the config's
            // template name; the data context binds it to that button's action.
            new ComboBoxWrapper
            {
                View = this,
                Owner = owner,
                Template = Wrappers.ViewModel.Resources["ComboBoxTemplate" + config.Template],
                DataContext = new ViewModel.NormalActionContext(ViewModel, config),
                Tag = config.Name
            }.Initialize();
        }

        /// <summary>
        /// Creates a modifier button implementation.
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="button"></param>
        /// <param name="config"></param>
        public void CreateVirtualButtonController(NSPopUpButton owner, mt_button_names_t button, Model.Device.ButtonConfig config)
        {
            // Unlike CreateButtonController, the context records both the shift button and the
            // target config, so the selection is saved as the shifted function of that target.
            new MenuWrapper()
            {
                View = this,
                Owner = owner,
                Template = Wrappers.ViewModel.Resources["ButtonTemplate" + config.Template],
                DataContext = new ViewModel.VirtualActionContext(ViewModel, button, config),
                Tag = config.Name
            }.Initialize();
        }

        /// <summary>
        /// Creates a normal button implementation.
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="config"></param>
        public void CreateButtonController(NSPopUpButton owner, Model.Device.ButtonConfig config)
        {
            // Uses the placeholder-first menu variant and a normal action context over the
            // button's own config.
            new ButtonMenuWrapper()
            {
                View = this,
                Owner = owner,
                Template = Wrappers.ViewModel.Resources["ButtonTemplate" + config.Template],
                DataContext = new ViewModel.NormalActionContext(ViewModel, config),
                Tag = config.Name
            }.Initialize();
        }

        #region ScrollPrecisionComboBoxWrapper
        /// <summary>
        /// Combobox implementation for soft scroll precision and edge scroll precision.
        /// </summary>
        public class ScrollPrecisionComboBoxWrapper : NSComboBoxDataSource
        {
            /// <summary>
            /// These fields are set through the object initializer and must all be present before
            /// Initialize runs.
            /// </summary>
            public NSComboBox Owner;
            public DeviceViewController View;
            public List<object> Template;

            /// <summary>
            /// Makes this object the combobox's data source and listens both to view-model GUI
            /// updates and to user selection.
            /// </summary>
            public void Initialize()
            {
                View.ViewModel.EventHandlerDoUpdateGUI += UpdateGUI;

                Owner.UsesDataSource = true;
                Owner.DataSource = this;
                Owner.SelectionChanged += SelectionChanged;
            }

            /// <summary>
            /// Case-insensitive match against the template keys; returns -1 when no key matches.
            /// </summary>
            public override nint IndexOfItem(NSComboBox comboBox, string value)
            {
                return Template.FindIndex(n => ((string)n).Equals(value, StringComparison.OrdinalIgnoreCase));
            }

            public override nint ItemCount(NSComboBox comboBox)
            {
                return Template.Count;
            }

            public override NSObject ObjectValueForItem(NSComboBox comboBox, nint index)
            {
                // Template entries are action keys, and the combobox shows their translated
                // display strings.
                return NSObject.FromObject(LannoVel.ViewModel.Device.GetStringFromActionString((string)Template[(int)index]));
            }

            public void UpdateGUI(object sender, EventArgs e)
            {
                // Selects the entry whose index equals the stored speed level, so the level must
                // stay within the two template entries.
                Owner.SelectItem(View.ViewModel.EdgeScrollSpeedLevel);
            }

            public void SelectionChanged(object sender, EventArgs e)
            {
                // The new index is written to the view model, and then the box is re-selected from
                // the stored value so the display shows what was actually kept.
                View.ViewModel.EdgeScrollSpeedLevel = (int)Owner.SelectedIndex;

                // Updates combobox based on assigned value
                UpdateGUI(null, null);
            }
        }
        #endregion

        #region ProfilesComboBoxWrapper
        /// <summary>
        /// Combobox implementation displaying available firmware profiles.
        /// </summary>
        public class ProfilesComboBoxWrapper : NSComboBoxDataSource
        {
            /// <summary>
            /// The profile list comes only from the view model's ProfileCollection; this wrapper
            /// keeps no copy.
            /// </summary>
            public NSComboBox Owner;
            public ViewModel.Device ViewModel;

            public void Initialize()
            {
                // Subscribes before attaching as data source, so later GUI updates move the
                // selection to the selected profile.
                this.ViewModel.EventHandlerDoUpdateGUI += this.UpdateGUI;

                Owner.UsesDataSource = true;
                Owner.DataSource = this;
                Owner.SelectionChanged += SelectionChanged;
            }

            public override nint IndexOfItem(NSComboBox comboBox, string value)
            {
                // The typed text is ignored; the answer is always the selected profile's position,
                // or -1 if it is not in the collection.
                return this.ViewModel.ProfileCollection.IndexOf(this.ViewModel.SelectedProfile);
            }

            public override nint ItemCount(NSComboBox comboBox)
            {
                return ViewModel.ProfileCollection.Count;
            }

            public override NSObject ObjectValueForItem(NSComboBox comboBox, nint index)
            {
                if (index >= ViewModel.ProfileCollection.Count)
                    return NSObject.FromObject(""); // Fixes problems with NSComboBox crash due to delay rendering of items

                return NSObject.FromObject(this.ViewModel.ProfileCollection[(int)index].Name);
            }

            // Fill up combobox with all available profiles
            public void UpdateGUI(object sender, EventArgs e)
            {
                // Selects the current profile and scrolls it into view. IndexOf returns -1 if the
                // profile is not in the collection.
                var index = this.ViewModel.ProfileCollection.IndexOf(this.ViewModel.SelectedProfile);
                Owner.SelectItem(index);
                Owner.ScrollItemAtIndexToVisible(index);
            }

            // Selected profile
            public void SelectionChanged(object sender, EventArgs e)
            {
                var idx = (int) Owner.SelectedIndex;
                var profile = ViewModel.ProfileCollection[idx];
                // Assigning only on a real change avoids re-running the view model's profile
                // switch when the same entry is chosen again.
                if (profile != this.ViewModel.SelectedProfile)
                {
                    this.ViewModel.SelectedProfile = profile;
                }
            }
        }
        #endregion

        #region ComboBoxWrapper
        /// <summary>
        /// Combobox implementation for normal button function comboboxes.
        /// </summary>
        public class ComboBoxWrapper : NSComboBoxDataSource
        {
            /// <summary>
            /// Data source for one function combobox. DataContext.Key is the action key currently
            /// assigned, and Template holds the selectable keys.
            /// </summary>
            public Firmware.mt_button_names_t Tag;
            public ViewModel.ActionContext DataContext;
            public NSComboBox Owner;
            public DeviceViewController View;
            public List<object> Template;

            public void Initialize()
            {
                // Each instance subscribes to GUI updates, so every refresh re-selects the
                // assigned action in its combobox.
                View.ViewModel.EventHandlerDoUpdateGUI += UpdateGUI;

                Owner.UsesDataSource = true;
                Owner.DataSource = this;
                Owner.SelectionChanged += SelectionChanged;
            }

            public override nint IndexOfItem(NSComboBox comboBox, string value)
            {
                // Used by UpdateGUI to find the row of the assigned key; an unknown key yields -1.
                return Template.FindIndex(n => ((string)n).Equals(value, StringComparison.OrdinalIgnoreCase));
            }

            public override nint ItemCount(NSComboBox comboBox)
            {
                return Template.Count;
            }

            public override NSObject ObjectValueForItem(NSComboBox comboBox, nint index)
            {
                // A request for index -1 is answered with the first template entry instead of
                // indexing out of range.
                if (index == -1)
                    index = 0;

                return NSObject.FromObject(LannoVel.ViewModel.Device.GetStringFromActionString((string)Template[(int)index]));
            }

            public void UpdateGUI(object sender, EventArgs e)
            {
                Utils.WriteLine("Updating: {0}", DataContext.Key);
                // Selects the row of the action currently assigned, so a rejected change or an
                // external change shows the stored action.
                Owner.SelectItem(IndexOfItem(Owner, DataContext.Key));
            }

            public async void SelectionChanged(object sender, EventArgs e)
            {
                nint index = Owner.SelectedIndex;
                // The selected row maps straight to its template key; choosing the
                // already-assigned key does nothing.
                var key = (string)Template[(int)index];
                if (key == DataContext.Key)
                    return;

                // ActionChangedEvent is raised only when CreateAction succeeds; the re-select that
                // follows runs either way.
                if (await View.CreateAction(DataContext, key))
                {
                    View.ViewModel.OnActionChangedEvent(DataContext);
                }

                // Updates combobox based on assigned value
                UpdateGUI(null, null);
            }
        }
        #endregion

        #region MenuWrapper
        /// <summary>
        /// Menu button implementation for modifier keys.
        /// </summary>
        private class MenuWrapper : NSMenu
        {
            /// <summary>
            /// Popup-button menu built from a template. It holds the button's action context and
            /// marks its default action in bold.
            /// </summary>
            public Firmware.mt_button_names_t Tag;
            public ViewModel.ActionContext DataContext;
            public DeviceViewController View;
            public List<object> Template;
            public NSPopUpButton Owner;
            /// <summary>
            /// True while UpdateGUI selects items. Programmatic selection fires SelectionChanged,
            /// and this flag stops that call from creating an action.
            /// </summary>
            bool UpdatingGui;

            /// <summary>
            /// Helper method to create a menu.
            /// </summary>
            /// <param name="menu"></param>
            /// <param name="items"></param>
            /// <returns></returns>
            protected NSMenu Parse(NSMenu menu, List<object> items)
            {
                // Template items come in three kinds: null adds a separator, a string adds an
                // action item, and a tuple of label and sub-template adds a submenu built
                // recursively.
                foreach (var item in items)
                {
                    // separator: add constant
                    if (item == null)
                    {
                        // The shared separator item is added directly; nothing is created for it.
                        menu.AddItem(NSMenuItem.SeparatorItem);
                        continue;
                    }

                    // item: add as menu item
                    if (item is string key)
                    {
                        // The action key becomes the item's Identifier, and the visible title is
                        // its display string.
                        string str = LannoVel.ViewModel.Device.GetStringFromActionString(key);

                        var menuItem = new NSMenuItem(str, SelectionChanged);

                        // make default function bold
                        if (DataContext.Default == key)
                        {
                            var attrStr = new NSMutableAttributedString(str);
                            // The bold font size is taken from the height of the string's own
                            // rendered size.
                            var attrs = new NSStringAttributes { Font = NSFont.BoldSystemFontOfSize(attrStr.Size.Height) };
                            attrStr.SetAttributes(attrs.Dictionary, new NSRange(0, str.Length));

                            menuItem.AttributedTitle = attrStr;
                        }

                        // SelectItem matches on this Identifier, so each key should appear once in
                        // a template to be selected unambiguously.
                        menuItem.Identifier = key;
                        menu.AddItem(menuItem);
                    }

                    // tuple: submenu
                    else
                    {
                        (string label, List<object> subtemplate) = item as Tuple<string, List<object>>;

                        // Submenu labels are translated by key through tr, while leaf items use
                        // the action display strings.
                        var menuItem = new NSMenuItem(LannoVel.tr.Get(label))
                        {
                            Submenu = this.Parse(new NSMenu(), subtemplate)
                        };
                        menu.AddItem(menuItem);
                    }
                }

                return menu;
            }

            /// <summary>
            /// Initializes the menu.
            /// </summary>
            protected virtual void Parse()
            {
                // The plain variant fills the menu with the template only; ButtonMenuWrapper adds
                // its placeholder first.
                this.Parse(this, this.Template);
            }

            /// <summary>
            /// Initializes the menu button.
            /// </summary>
            public void Initialize()
            {
                // Subscribes to GUI updates first, then installs itself as the popup's menu, then
                // builds the items.
                View.ViewModel.EventHandlerDoUpdateGUI += UpdateGUI;

                // attach menu to parameter popup button
                Owner.Menu = this;
                // Both the menu and the popup carry the context's key from the start.
                Owner.Menu.Identifier = DataContext.Key;

                Owner.Identifier = DataContext.Key;

                // The items must exist before any GUI update calls SelectItem on this menu.
                Parse();

                // The tooltip starts as the context's long description; UpdateGUI refreshes it.
                Owner.ToolTip = DataContext.LongText;
            }

            /// <summary>
            /// Callback, invoked when the selection changes.
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            protected virtual async void SelectionChanged(object sender, EventArgs e)
            {
                // Every action item routes here; its Identifier is the action key chosen.
                var menuItem = sender as NSMenuItem;
                var key = menuItem.Identifier;
                Utils.WriteLine($"{nameof(SelectionChanged)} ({DataContext.Name}): {key}");
                // Programmatic selection from UpdateGUI ends here, so no action is created and no
                // dialog opens.
                if (UpdatingGui)
                {
                    // do not create action if gui update in in progress
                    return;
                }

                // call factory method if selection is changed
                if (key == DataContext.Key && key != "TextString")
                    return;
                // Re-selecting "TextString" still reaches CreateAction, so the user can edit the
                // existing text; any other unchanged key returns early.
                if (await View.CreateAction(DataContext, key))
                {
                    View.ViewModel.OnActionChangedEvent(DataContext);
                }

                // Updates combobox based on assigned value
                UpdateGUI(null, null);
            }

            /// <summary>
            /// Recursive function which selects a menu item based on its identifier property.
            /// It will selects the first it finds, then return.
            /// </summary>
            /// <param name="menu"></param>
            /// <param name="key"></param>
            /// <returns></returns>
            private bool SelectItem(NSMenu menu, string key)
            {
                // navigate through submenus
                foreach (var menuItem in menu.Items)
                {
                    // Depth-first search: a match inside a submenu stops the search before later
                    // items at this level are checked.
                    if (menuItem.HasSubmenu)
                    {
                        if (SelectItem(menuItem.Submenu, key))
                            return true;
                        continue;
                    }

                    // if identifier is found, select item and return
                    if (menuItem.Identifier == key)
                    {
                        Utils.WriteLine($"{nameof(SelectItem)} ({DataContext.Name}): {key}");
                        // Performing the item's action also fires SelectionChanged, which is why
                        // UpdateGUI sets UpdatingGui first.
                        menu.PerformActionForItem(menu.IndexOf(menuItem));
                        return true;
                    }
                }

                return false;
            }

            /// <summary>
            /// Callback, invoked when the GUI requires an update.
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            public void UpdateGUI(object sender, EventArgs e)
            {
                // Sets the guard for the whole update and clears it in finally, so a failure
                // during selection does not leave real user selections blocked.
                try
                {
                    UpdatingGui = true;

                    // updating text label
                    Owner.ToolTip = DataContext.LongText;

                    // updating lists: try full key first
                    var key = DataContext.Key;
                    // Stored keys can carry a parameter after a space; for example, "TextString
                    // hello" first fails as a whole and then matches "TextString".
                    if (!SelectItem(this, key))
                    {
                        // then they key up to the space (for text string etc, where there is extra parameter after the space)
                        SelectItem(this, key.Split(' ')[0]);
                    }
                }

                finally
                {
                    // Clearing the flag in finally lets later user selections create actions
                    // again.
                    UpdatingGui = false;
                }
            }
        }
        #endregion

        /// <summary>
        /// Usual button implementation. It starts with a placeholder when open.
        /// </summary>
        private class ButtonMenuWrapper : MenuWrapper
        {
            /// <summary>
            /// Empty implementation for from event handler.
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            protected void UpdatePlaceholder(object sender, EventArgs e)
            {
                // This is needed for normal buttons
            }

            /// <summary>
            /// Initialize with placeholder item to ensure that the user's choice triggers a selection changed event.
            /// </summary>
            protected override void Parse()
            {
                // Item 0 is a placeholder that later takes the title and key of the chosen entry;
                // its own action is the empty UpdatePlaceholder.
                var placeholderItem = new NSMenuItem("<placeholder>", UpdatePlaceholder);
                this.AddItem(placeholderItem);

                // This is needed for buttons
                this.AddItem(NSMenuItem.SeparatorItem);

                this.Parse(this, this.Template);
            }

            /// <summary>
            /// Overloaded method, which updates the old static placeholder.
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            protected override void SelectionChanged(object sender, EventArgs e)
            {
                var menuItem = sender as NSMenuItem;
                var key = menuItem.Identifier;
                // Item 0 takes the chosen key and title. This also runs during UpdateGUI, before
                // the base returns early, so the placeholder follows externally changed actions.
                Items[0].Identifier = key;
                Items[0].Title = menuItem.Title;

                // Because item 0 comes first, a later SelectItem matches it whenever it already
                // holds the current key, and then runs only the empty placeholder action.
                base.SelectionChanged(sender, e);
            }
        }
        #endregion
    }
}
