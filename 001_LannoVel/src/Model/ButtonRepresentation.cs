/*
 * Holds one button programming as a tagged union: the `type` field selects which payload fields
 * mean anything, and the `ShouldSerialize*` predicates encode that choice. The static
 * `get_program_type_*` factories call `CreateButton`, which looks up the default start and stop
 * conditions for the type, and then fill only that type's payload. The same predicates gate XML
 * output, `Equals` and `GetHashCode`, so fields outside the selected type never affect comparison.
 * Raw enum values are held in `XmlIgnore` fields and written to XML as readable strings through
 * paired string properties that convert via `HID`.
 */
using System;
using System.Linq;

using System.Collections.Generic;
using System.Xml.Serialization;

using LannoVel.Firmware;
using static LannoVel.Firmware.API;

namespace LannoVel.Model
{
    /// <summary>
    /// Value type, so each copy returned by a factory is independent, except `From` and `To`, which
    /// are list references shared between copies.
    /// </summary>
    [XmlType(TypeName = "configuration")]
    public struct ButtonRepresentation : IEquatable<ButtonRepresentation>
    {
        /// <summary>
        /// Discriminator that every `ShouldSerialize*` predicate reads; changing it after
        /// construction changes which fields are serialized and compared.
        /// </summary>
        [XmlAttribute(@"type")] public ProgramType type;

        /// <summary>
        /// Filled by `CreateButton` from the low six bits of the reference conditions byte.
        /// </summary>
        public button_start_conditions_t start;
        /// <summary>
        /// Filled by `CreateButton` from the top two bits of the same byte.
        /// </summary>
        public button_stop_conditions_t stop;
        public string Comment;

        /// <summary>
        /// Kept out of XML directly; the `MB` property carries it as a string.
        /// </summary>
        [XmlIgnore] public MOUSE_BUTTONS_t MouseButton;
        public mt_button_names_t Button;

        [XmlArray("From")]
        [XmlArrayItem("Button")]
        public List<mt_button_names_t> From;

        [XmlArray("To")]
        [XmlArrayItem("Button")]
        public List<mt_button_names_t> To;
        public byte Misc;
        public int Speed;

        /// <summary>
        /// These three raw values reach XML only through the `Media`, `Modifiers` and `ScanCode`
        /// string properties.
        /// </summary>
        [XmlIgnore] public HID.MediaButton MediaButton;
        [XmlIgnore] public byte Mods;
        [XmlIgnore] public HID.ScanCode Char;

        public String String;

        public byte Channel;

        public mt_button_names_t AltButton;

        // xml element management by type
        public bool ShouldSerializeMB() => type == ProgramType.program_type_mouse_pad || type == ProgramType.program_type_button_click || type == ProgramType.program_type_double_click || type == ProgramType.program_type_sticky_click;
        /// <summary>
        /// `AltButton` and `Button` are both tied to the web edge scroll type, and `From` and `To`
        /// both to shift functions.
        /// </summary>
        public bool ShouldSerializeAltButton() => type == ProgramType.program_type_edge_scroll_web;
        public bool ShouldSerializeFrom() => type == ProgramType.program_type_shift_functions;
        public bool ShouldSerializeTo() => type == ProgramType.program_type_shift_functions;
        public bool ShouldSerializeButton() => type == ProgramType.program_type_edge_scroll_web;
        public bool ShouldSerializeMisc() => type == ProgramType.program_type_legacy_misc;
        /// <summary>
        /// `Speed` is shared by three types, so a fork, scroll or zoom program with equal speed
        /// differs only by `type`.
        /// </summary>
        public bool ShouldSerializeSpeed() => type == ProgramType.program_type_fork_static || type == ProgramType.program_type_scroll || type == ProgramType.program_type_zoom;
        public bool ShouldSerializeMedia() => type == ProgramType.program_type_media_button;
        public bool ShouldSerializeModifiers() => type == ProgramType.program_type_short_cut;
        public bool ShouldSerializeScanCode() => type == ProgramType.program_type_short_cut;
        public bool ShouldSerializeString() => type == ProgramType.program_type_text_string || type == ProgramType.program_type_legacy_signature || type == ProgramType.program_type_legacy_short_string;
        public bool ShouldSerializeChannel() => type == ProgramType.program_type_change_radio_channel;
        public bool ShouldSerializeComment => Comment != "";


        // xml element representations for human readable information
        [XmlElement("MediaButton")]
        public string Media
        {
            // Converts the enum to its readable name on write and parses it back on read, so the
            // XML holds names rather than numbers.
            get => HID.GetMediaButtonString(MediaButton);
            set => MediaButton = HID.GetMediaButtonShort(value);
        }

        [XmlElement("MouseButtons")]
        public string MB
        {
            // Round-trips `MouseButton` through its string form for the `MouseButtons` element.
            get => HID.GetMouseButtonsString(MouseButton);
            set => MouseButton = HID.GetMouseButtonsByte(value);
        }

        public string Modifiers
        {
            // `Mods` is a raw byte of modifier bits; `HID` turns it into text and back.
            get => HID.GetModifiersString(Mods);
            set => Mods = HID.GetModifiersByte(value);
        }

        public string ScanCode
        {
            // Same pattern for the key scan code stored in `Char`.
            get => HID.GetScanCodeString(Char);
            set => Char = HID.GetScanCodeByte(value);
        }

        // default program types

        public static ButtonRepresentation CreateButton (ProgramType type)
        {
            // Indexes the reference program table by type, so a type without an entry fails here
            // before any payload is set.
            var program_conditions = reference_programs_t.reference[type].conditions;

            // Splits one conditions byte into two fields; for example, 0b01000011 gives start
            // 0b000011 and stop 0b01000000.
            return new ButtonRepresentation
            {
                type = type,
                start = (button_start_conditions_t)(program_conditions & 0b00111111),
                stop  = (button_stop_conditions_t)(program_conditions  & 0b11000000)
            };
        }

        public static ButtonRepresentation get_program_type_undefined ()
        {
            return CreateButton (ProgramType.program_type_undefined);
        }

        public static ButtonRepresentation get_program_type_legacy_misc (legacy_commands_t misc)
        {
            var button = CreateButton (ProgramType.program_type_legacy_misc);
            // Stored as a raw byte, so `Equals` compares legacy commands by numeric value.
            button.Misc = (byte) misc;

            return button;
        }

        public static ButtonRepresentation get_program_type_mouse_pad (MOUSE_BUTTONS_t button)
        {
            var program = CreateButton (ProgramType.program_type_mouse_pad);
            program.MouseButton = button;

            return program;
        }

        public static ButtonRepresentation get_program_type_mouse_pad (byte button)
        {
            // The byte overloads only cast and delegate, so any byte value is accepted without
            // range checking.
            return get_program_type_mouse_pad ((MOUSE_BUTTONS_t) button);
        }

        public static ButtonRepresentation get_program_type_mouse_pad_alt ()
        {
            return CreateButton (ProgramType.program_type_mouse_pad_alt);
        }

        public static ButtonRepresentation get_program_type_edge_scroll ()
        {
            return CreateButton (ProgramType.program_type_edge_scroll);
        }

        public static ButtonRepresentation get_program_type_edge_scroll_web (mt_button_names_t button, mt_button_names_t alt)
        {
            var program = CreateButton (ProgramType.program_type_edge_scroll_web);
            // Sets both fields that `ShouldSerializeButton` and `ShouldSerializeAltButton` gate
            // for this type.
            program.Button = button;
            program.AltButton = alt;
            return program;
        }

        public static ButtonRepresentation get_program_type_scroll (byte speed)
        {
            // The byte is treated as a signed 8-bit speed. For example, 254 has bit 7 set, and
            // OR-ing with 0xFFFFFF80 gives -2, while 5 stays 5.
            int expanded_speed = speed;

            if ((expanded_speed & 128) != 0) // sign extend
                expanded_speed |= unchecked((int) 0xFFFFFF80);

            // Hands the widened signed value to the int overload, which stores it unchanged.
            return get_program_type_scroll (expanded_speed);
        }


        public static ButtonRepresentation get_program_type_scroll (int speed)
        {
            var program = CreateButton (ProgramType.program_type_scroll);
            // No range check: any int is kept, including values outside the signed byte range.
            program.Speed = speed;

            return program;
        }

        public static ButtonRepresentation get_program_type_zoom (byte speed)
        {
            int expanded_speed = speed;

            if ((expanded_speed & 128) != 0) // sign extend
                expanded_speed |= unchecked((int) 0xFFFFFF80);

            return get_program_type_zoom (expanded_speed);
        }
        public static ButtonRepresentation get_program_type_zoom (int speed)
        {
            var program = CreateButton (ProgramType.program_type_zoom);
            program.Speed = speed;

            return program;
        }

        public static ButtonRepresentation get_program_type_center ()
        {
            return CreateButton (ProgramType.program_type_center);
        }

        public static ButtonRepresentation get_program_type_fork_static (byte speed)
        {
            int expanded_speed = speed;

            // Same sign extension for the static fork speed.
            if ((expanded_speed & 128) != 0) // sign extend
                expanded_speed |= unchecked((int) 0xFFFFFF80);

            return get_program_type_fork_static (expanded_speed);
        }
        public static ButtonRepresentation get_program_type_fork_static (int speed)
        {
            var program = CreateButton (ProgramType.program_type_fork_static);
            program.Speed = speed;

            return program;
        }

        public static ButtonRepresentation get_program_type_fork_dynamic ()
        {
            return CreateButton (ProgramType.program_type_fork_dynamic);
        }

        public static ButtonRepresentation get_program_type_button_click (MOUSE_BUTTONS_t button)
        {
            var program = CreateButton (ProgramType.program_type_button_click);
            program.MouseButton = button;

            return program;
        }

        public static ButtonRepresentation get_program_type_button_click (byte button)
        {
            return get_program_type_button_click ((MOUSE_BUTTONS_t) button);
        }

        public static ButtonRepresentation get_program_type_double_click (MOUSE_BUTTONS_t button)
        {
            var program = CreateButton (ProgramType.program_type_double_click);
            program.MouseButton = button;

            return program;
        }

        public static ButtonRepresentation get_program_type_double_click (byte button)
        {
            return get_program_type_double_click ((MOUSE_BUTTONS_t) button);
        }

        public static ButtonRepresentation get_program_type_sticky_click (MOUSE_BUTTONS_t button)
        {
            var program = CreateButton (ProgramType.program_type_sticky_click);
            program.MouseButton = button;

            return program;
        }

        public static ButtonRepresentation get_program_type_sticky_click (byte button)
        {
            return get_program_type_sticky_click ((MOUSE_BUTTONS_t) button);
        }

        public static ButtonRepresentation get_program_type_media_button (int button)
        {
            // In an unchecked context the cast keeps only the low 16 bits, so 65537 becomes 1.
            return get_program_type_media_button ((ushort) button);
        }

        public static ButtonRepresentation get_program_type_media_button (ushort button)
        {
            try
            {
                // Any exception from the conversion is reported and replaced by a media-button
                // program left at the default `MediaButton` value.
                return get_program_type_media_button ((HID.MediaButton) button);
            }
            catch (System.Exception e)
            {
                Utils.PrintException (e, true, true);

                // The fallback still carries the media-button type and its reference conditions,
                // so callers always get a usable value.
                return CreateButton (ProgramType.program_type_media_button);
            }
        }

        public static ButtonRepresentation get_program_type_media_button (HID.MediaButton button)
        {
            var program = CreateButton (ProgramType.program_type_media_button);
            program.MediaButton = button;

            return program;
        }

        public static ButtonRepresentation get_program_type_short_cut (byte mods, HID.ScanCode scan_code)
        {
            var program = CreateButton (ProgramType.program_type_short_cut);
            // Both fields are set together because `ShouldSerializeModifiers` and
            // `ShouldSerializeScanCode` gate on the same type.
            program.Mods = mods;
            program.Char = scan_code;

            return program;
        }

        public static ButtonRepresentation get_program_type_short_cut (byte mods, byte scan_code)
        {
            try
            {
                // On failure the exception is printed and a shortcut with zero modifiers and
                // default scan code is returned.
                return get_program_type_short_cut (mods, (HID.ScanCode) scan_code);
            }
            catch (System.Exception e)
            {
                Utils.PrintException (e, true, true);

                return CreateButton (ProgramType.program_type_short_cut);
            }
        }

        public static ButtonRepresentation get_program_type_power ()
        {
            return CreateButton (ProgramType.program_type_power);
        }

        public static ButtonRepresentation get_program_type_enhance ()
        {
            return CreateButton (ProgramType.program_type_enhance);
        }

        public static ButtonRepresentation get_program_type_switch_screen ()
        {
            return CreateButton (ProgramType.program_type_switch_screen);
        }

        public static ButtonRepresentation get_program_type_press_move ()
        {
            return CreateButton (ProgramType.program_type_press_move);
        }

        public static ButtonRepresentation get_program_type_scroll_and_tilt ()
        {
            return CreateButton (ProgramType.program_type_scroll_and_tilt);
        }

        public static ButtonRepresentation get_program_type_shift_functions (mt_button_names_t button)
        {
            var program = CreateButton (ProgramType.program_type_shift_functions);

            // Both lists start empty but non-null. `Equals` and `GetHashCode` enumerate them for
            // this type, so a null list would throw there.
            program.To = new List<mt_button_names_t> ();
            program.From = new List<mt_button_names_t> ();

            return program;
        }

        public static ButtonRepresentation get_program_type_text_string (string str)
        {
            var program = CreateButton (ProgramType.program_type_text_string);
            // Stored as given; `Equals` compares it with ordinal string equality.
            program.String = str;

            return program;
        }

        public static ButtonRepresentation get_program_type_setup_static_string ()
        {
            return CreateButton (ProgramType.program_type_setup_static_string);
        }

        public static ButtonRepresentation get_program_type_change_radio_channel (byte channel)
        {
            var program = CreateButton (ProgramType.program_type_change_radio_channel);
            // Payload gated by `ShouldSerializeChannel`; it is compared only for the radio-channel
            // type.
            program.Channel = channel;

            return program;
        }

        /// <summary>
        /// False when obj is null or not a ButtonRepresentation.
        /// </summary>
        public override bool Equals (object obj)
        {
            return obj is ButtonRepresentation other && Equals (other);
        }

        public bool Equals (ButtonRepresentation other)
        {
            if (ReferenceEquals (this, other))
                return true;

            // `type`, `start` and `stop` are compared for every program; all later checks apply
            // only to the fields of this side's type.
            if (type != other.type)
                return false;

            if (start != other.start)
                return false;

            if (stop != other.stop)
                return false;

            // The comments are compared only when both sides have a non-blank one: a blank
            // comment matches any comment.
            if (!String.IsNullOrWhiteSpace(Comment) && !String.IsNullOrWhiteSpace(other.Comment) && Comment != other.Comment)
                return false;

            // Each gate uses this side's type, which the check above already made equal to the
            // other's.
            if (ShouldSerializeMB () && MouseButton != other.MouseButton)
                return false;

            if (ShouldSerializeAltButton ()&& AltButton != other.AltButton)
                return false;

            // `SequenceEqual` is order-sensitive, so the same buttons in a different order are
            // unequal.
            if (ShouldSerializeFrom () && !From.SequenceEqual (other.From))
                return false;

            if (ShouldSerializeTo () && !To.SequenceEqual (other.To))
                return false;

            if (ShouldSerializeButton () && Button != other.Button)
                return false;

            if (ShouldSerializeChannel () && Channel != other.Channel)
                return false;

            if (ShouldSerializeMisc () && Misc != other.Misc)
                return false;

            if (ShouldSerializeSpeed () && Speed != other.Speed)
                return false;

            if (ShouldSerializeMedia () && MediaButton != other.MediaButton)
                return false;

            if (ShouldSerializeModifiers () && Mods != other.Mods)
                return false;

            if (ShouldSerializeScanCode () && Char != other.Char)
                return false;

            // Ordinal comparison; two null strings are equal, and null differs from an empty
            // string.
            if (ShouldSerializeString () && String != other.String)
                return false;

            return true;
        }

        /// <summary>
        /// Uses the same type-gated fields as Equals. The Comment is left out, since a blank
        /// comment equals any comment.
        /// </summary>
        public override int GetHashCode ()
        {
            // Seed and multiplier form a multiply-and-add chain; the order of the steps below must
            // match for equal values to hash equally.
            var hash_code = -387306585;

            hash_code = hash_code * -1521134295 + type.GetHashCode();
            hash_code = hash_code * -1521134295 + start.GetHashCode();
            hash_code = hash_code * -1521134295 + stop.GetHashCode();

            // Mixed in under the same gates as `Equals`, so fields that `Equals` ignores cannot
            // change the hash.
            if (ShouldSerializeMB ())
                hash_code = hash_code * -1521134295 + MouseButton.GetHashCode ();

            if (ShouldSerializeAltButton ())
                hash_code = hash_code * -1521134295 + AltButton.GetHashCode ();

            // The lists are hashed by their contents, as Equals compares them.
            if (ShouldSerializeFrom ())
                hash_code = From.Aggregate (hash_code, (h, b) => h * -1521134295 + b.GetHashCode ());

            if (ShouldSerializeTo ())
                hash_code = To.Aggregate (hash_code, (h, b) => h * -1521134295 + b.GetHashCode ());

            if (ShouldSerializeButton ())
                hash_code = hash_code * -1521134295 + Button.GetHashCode ();

            if (ShouldSerializeMisc ())
                hash_code = hash_code * -1521134295 + Misc.GetHashCode ();

            if (ShouldSerializeSpeed ())
                hash_code = hash_code * -1521134295 + Speed.GetHashCode ();

            if (ShouldSerializeMedia ())
                hash_code = hash_code * -1521134295 + MediaButton.GetHashCode();

            if (ShouldSerializeModifiers ())
                hash_code = hash_code * -1521134295 + Mods.GetHashCode();

            if (ShouldSerializeScanCode ())
                hash_code = hash_code * -1521134295 + Char.GetHashCode ();

            if (ShouldSerializeChannel ())
                hash_code = hash_code * -1521134295 + Channel.GetHashCode ();

            // The default comparer returns 0 for a null string, so a null `String` does not throw.
            if (ShouldSerializeString ())
                hash_code = hash_code * -1521134295 + EqualityComparer<string>.Default.GetHashCode (String);

            return hash_code;
        }
    }
}
