/*
 * Links one button's configuration to the user interface and turns space-separated action strings
 * into ButtonRepresentation values. ActionContext keeps a ButtonConfig and a Device view model,
 * and its constructor subscribes to the view model's EventHandlerDoUpdateGUI, so raising that
 * event makes the context re-raise PropertyChanged for its display properties. The display texts
 * are looked up from the view model by button name on every read. SetButtonFunction sends an
 * action string through Create, stores the result through the Action setter, and then asks the
 * view model to refresh every subscribed context. NormalActionContext is a concrete subclass that
 * adds nothing to the base.
 */
namespace LannoVel.ViewModel
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using LannoVel.Firmware;
    using LannoVel.Model;
    using MOUSE_BUTTONS_t = LannoVel.Firmware.API.MOUSE_BUTTONS_t;

    /// <summary>
    /// Abstract base for per-button contexts. Subclasses may override RealName, ShortText, Action
    /// and SetButtonFunction.
    /// </summary>
    public abstract class ActionContext : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing field for Config. Name, Default and NeedDelay are read from it.
        /// </summary>
        protected LannoVel.Model.Device.ButtonConfig cfg;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// When propertyName is left out, CallerMemberName fills in the calling property. UpdateGUI
        /// passes the names explicitly because it runs from an event handler, not from a property.
        /// </summary>
        public void NotifyChange([CallerMemberName] string propertyName = "")
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// The subscription is made in the constructor on the object passed in, so assigning a
        /// different Device later does not move that subscription.
        /// </summary>
        public Device ViewModel { get; set; }

        protected LannoVel.Model.Device.ButtonConfig Config {
            get => this.cfg;
            set => this.cfg = value;
        }

        public ActionContext(Device vm, LannoVel.Model.Device.ButtonConfig config)
        {
            ViewModel = vm;
            cfg = config;
            // If vm is null, this line throws and the constructor fails.
            this.ViewModel.EventHandlerDoUpdateGUI += this.UpdateGUI;
        }

        /// <summary>
        /// Neither sender nor e is used, which is why the Action setter can call this with nulls.
        /// Action and Default are not in the list, so bindings to them are not refreshed here.
        /// </summary>
        protected void UpdateGUI(object sender, EventArgs e)
        {
            NotifyChange(nameof(Key));
            NotifyChange(nameof(Name));
            NotifyChange(nameof(RealName));
            NotifyChange(nameof(ShortText));
            NotifyChange(nameof(LongText));
            NotifyChange(nameof(ToolTip));
        }

        /// <summary>
        /// Defaults to Name; subclasses can override it to report a different button.
        /// </summary>
        public virtual mt_button_names_t RealName => this.Name;

        public mt_button_names_t Name => Config.Name;

        public string Default => Config.Default;

        public string ToolTip => this.LongText;

        /// <summary>
        /// Key and LongText are fetched from the view model on every read and never cached, so
        /// these notifications are what make the UI read them again.
        /// </summary>
        public string Key => this.ViewModel.GetButtonTag(Name);

        public string LongText => this.ViewModel.GetButtonStringFromButtonName(Name);

        /// <summary>
        /// Cuts at the first line break, then caps the length. Example: "ab\r\ncd" is split on '\n'
        /// to give "ab\r...", then split on '\r' to give "ab...". A 50-character single line
        /// becomes its first 35 characters plus "...", 38 in all. LongText must not be null, or
        /// Contains throws.
        /// </summary>
        public virtual string ShortText
        {
            get
            {
                string result = this.LongText;

                if (result.Contains("\n"))
                    result = result.Split('\n')[0] + "...";

                if (result.Contains("\r"))
                    result = result.Split('\r')[0] + "...";

                if (result.Length > 40)
                    result = result.Substring(0, 35) + "...";

                return result;
            }
        }

        public virtual ButtonRepresentation Action
        {
            get => ViewModel.GetAction(this.Name);

            set
            {
                // If the view model rejects the action, no notification is raised.
                if (!ViewModel.AddAction(this.Name, value))
                    return;

                // Refreshes only this context; SetButtonFunction also refreshes every context
                // subscribed to the view model.
                UpdateGUI(null, null);
            }
        }

        /// <summary>
        /// The order matters: Action is stored first, so the broadcast refresh that follows shows
        /// the new assignment.
        /// </summary>
        public virtual void SetButtonFunction(string function)
        {
            Action = Create(ViewModel, Name, function);
            this.ViewModel.OnDoUpdateGUI();
        }

        /// <summary>
        /// The first word selects the action kind, and any later words are its parameters. If an
        /// expected parameter word is missing, indexing the split array throws
        /// IndexOutOfRangeException. An unknown word is logged and breaks into the debugger, and
        /// the method then returns whatever program_type holds at that point. The vm argument
        /// supplies firmware defaults, but NeedDelay comes from this context's own Config.
        /// </summary>
        public ButtonRepresentation Create(Device vm, mt_button_names_t name, string action)
        {
            var actionTypes = action.Split(' ');
            var action_name = actionTypes[0];
            // This starting value makes unrecognised words return the same representation as
            // "Disabled".
            ButtonRepresentation program_type = ButtonRepresentation.get_program_type_undefined();
            switch (action_name)
            {
                case "Disabled":
                    program_type = ButtonRepresentation.get_program_type_undefined();
                    break;

                case "ShiftFunctions":
                    program_type = ButtonRepresentation.get_program_type_shift_functions(name);
                    break;

                case "TextString":
                    // The leading keyword is removed but the following space is kept, so
                    // "TextString Hello" passes " Hello".
                    program_type = ButtonRepresentation.get_program_type_text_string(action.Substring("TextString".Length));
                    break;

                case "EndSwitch":
                    var param2 = actionTypes[1];
                    // Expects "EndSwitch Normal" or "EndSwitch Fast". Normal uses the firmware
                    // default force, negated for mt_button_fork_left: a default of 5 gives -5 for
                    // the left fork and 5 for any other button. Fast takes no force.
                    var force = vm.MT.FW.DefaultParameters.program_type_fork_static;
                    if (param2 == "Normal")
                        program_type = ButtonRepresentation.get_program_type_fork_static(name == mt_button_names_t.mt_button_fork_left ? -force : force);
                    else if (param2 == "Fast")
                        program_type = ButtonRepresentation.get_program_type_fork_dynamic();
                    else
                    {
                        Utils.WriteLine("Unknown type: " + param2 + " for action: " + action);
                        Debugger.Break();
                    }
                    break;

                case "EdgeScroll":
                    // "WithWeb" asks the view model to allocate a virtual button for this name and
                    // pairs it with mt_button_click. Every call that reaches this branch makes a
                    // new allocation call.
                    var param3 = actionTypes[1];
                    if (param3 == "Normal")
                        program_type = ButtonRepresentation.get_program_type_edge_scroll();
                    else if (param3 == "WithWeb")
                        program_type = ButtonRepresentation.get_program_type_edge_scroll_web(mt_button_names_t.mt_button_click, vm.AllocateVirtualButton(name, ProgramType.program_type_edge_scroll_web));
                    else
                    {
                        Utils.WriteLine("Unknown type: " + param3 + " for action: " + action);
                        Debugger.Break();
                    }
                    break;

                case "ShortCut":
                    // Expects "ShortCut <modifiers> <key>"; HID turns the two words into a
                    // modifier byte and a scan-code byte.
                    var actions = action.Split(' ');
                    var modifier = HID.GetModifiersByte(actions[1]);
                    var key = HID.GetScanCodeByte(actions[2]);
                    program_type = ButtonRepresentation.get_program_type_short_cut(modifier, key);
                    break;

                case "Mouse":
                    // The second word picks the mouse action kind.
                    var param = action.Split(' ')[1];
                    switch (param)
                    {
                        case "Click":
                            // For Click the expected form is "Mouse Click <Single|Double|Sticky>
                            // <button>", so the button (word index 3) is read before the style
                            // (index 2). An unknown button name leaves id at MOUSE_BUTTON_NONE,
                            // and that value is still used below.
                            var id = MOUSE_BUTTONS_t.MOUSE_BUTTON_NONE;

                            var button = action.Split(' ')[3];
                            switch (button)
                            {
                                case "Left":
                                    id = MOUSE_BUTTONS_t.MOUSE_BUTTON_LEFT;
                                    break;
                                case "Middle":
                                    id = MOUSE_BUTTONS_t.MOUSE_BUTTON_MIDDLE;
                                    break;
                                case "Right":
                                    id = MOUSE_BUTTONS_t.MOUSE_BUTTON_RIGHT;
                                    break;
                                case "Backward":
                                    id = MOUSE_BUTTONS_t.MOUSE_BUTTON_BACKWARD;
                                    break;
                                case "Forward":
                                    id = MOUSE_BUTTONS_t.MOUSE_BUTTON_FORWARD;
                                    break;
                                default:
                                    Utils.WriteLine("Unknown type: " + button + " for action: " + action);
                                    Debugger.Break();
                                    break;
                            }

                            button = action.Split(' ')[2];
                            switch (button)
                            {
                                case "Single":
                                    // When the config sets NeedDelay, a single click becomes the
                                    // mouse-pad representation instead of a plain button click.
                                    program_type = this.Config.NeedDelay ? ButtonRepresentation.get_program_type_mouse_pad(id) : ButtonRepresentation.get_program_type_button_click(id);
                                    break;
                                case "Double":
                                    program_type = ButtonRepresentation.get_program_type_double_click(id);
                                    break;
                                case "Sticky":
                                    program_type = ButtonRepresentation.get_program_type_sticky_click(id);
                                    break;
                                default:
                                    Utils.WriteLine("Unknown type: " + param + " for action: " + action);
                                    Debugger.Break();
                                    break;
                            }
                            break;

                        case "Scroll":
                            // The firmware default gives the size and the word gives the sign:
                            // with a default of 3, "Mouse Scroll Up" gives 3 and "Mouse Scroll
                            // Down" gives -3.
                            var multiply = vm.MT.FW.DefaultParameters.program_type_scroll;
                            button = action.Split(' ')[2];
                            switch (button)
                            {
                                case "Up":
                                    program_type = ButtonRepresentation.get_program_type_scroll(multiply);
                                    break;
                                case "Down":
                                    program_type = ButtonRepresentation.get_program_type_scroll(-multiply);
                                    break;
                                default:
                                    Utils.WriteLine("Unknown type: " + param + " for action: " + action);
                                    Debugger.Break();
                                    break;
                            }
                            break;

                        case "Zoom":
                            // Zoom follows the same pattern as Scroll: In is positive and Out is
                            // negative.
                            var multiplyZoom = vm.MT.FW.DefaultParameters.program_type_zoom;
                            button = action.Split(' ')[2];
                            switch (button)
                            {
                                case "In":
                                    program_type = ButtonRepresentation.get_program_type_zoom(multiplyZoom);
                                    break;
                                case "Out":
                                    program_type = ButtonRepresentation.get_program_type_zoom(-multiplyZoom);
                                    break;
                                default:
                                    Utils.WriteLine("Unknown type: " + param + " for action: " + action);
                                    Debugger.Break();
                                    break;
                            }
                            break;

                        case "Button":
                            // "Scroll" maps to press-and-move and "ScrollPan" maps to
                            // scroll-and-tilt.
                            button = action.Split(' ')[2];
                            switch (button)
                            {
                                case "Scroll":
                                    program_type = ButtonRepresentation.get_program_type_press_move();
                                    break;
                                case "ScrollPan":
                                    program_type = ButtonRepresentation.get_program_type_scroll_and_tilt();
                                    break;
                                default:
                                    Utils.WriteLine("Unknown type: " + param + " for action: " + action);
                                    Debugger.Break();
                                    break;
                            }
                            break;

                        // Switch and Enhance use no further words.
                        case "Switch":
                            program_type = ButtonRepresentation.get_program_type_switch_screen();
                            break;

                        case "Enhance":
                            program_type = ButtonRepresentation.get_program_type_enhance();
                            break;

                        default:
                            Utils.WriteLine("Unknown type: " + param + " for action: " + action);
                            Debugger.Break();
                            break;
                    }
                    break;

                case "MediaButton":
                    // HID converts the media key name in the second word to its short code.
                    program_type = ButtonRepresentation.get_program_type_media_button(HID.GetMediaButtonShort(action.Split(' ')[1]));
                    break;

                case "ChangeRadioChannel":
                    // byte.Parse accepts only 0 to 255. "ChangeRadioChannel 3" gives channel 3, a
                    // non-numeric word throws FormatException, and "256" throws OverflowException.
                    program_type = ButtonRepresentation.get_program_type_change_radio_channel(byte.Parse(action.Split(' ')[1]));
                    break;

                default:
                    Utils.WriteLine("Unknown action: " + action);
                    Debugger.Break();
                    break;
            }

            return program_type;
        }
    }

    /// <summary>
    /// Concrete form of ActionContext that uses the base behaviour unchanged, so contexts can be
    /// created for ordinary buttons.
    /// </summary>
    public class NormalActionContext : ActionContext
    {
        public NormalActionContext(Device vm, LannoVel.Model.Device.ButtonConfig config) : base(vm, config)
        {
        }
    }
}
