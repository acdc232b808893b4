/*
 * Converts between keyboard-related device values and the strings a user sees or types. The values
 * are modifier bit flags, media button codes, mouse button enum members and key scan codes.
 * Parsing turns text into values (GetScanCodeByte, GetModifiersByte, GetMediaButtonShort,
 * GetMouseButtonsByte), and the ...String methods and GetShortCutText turn values back into text.
 * Most lookups read dictionaries held in Tables. The character helpers use both directions of the
 * character table. Unknown input mostly yields a zero or NO_EVENT value, often with a log line,
 * rather than an exception.
 */
using System;

namespace LannoVel.Model
{
	public class HID{

		/// <summary>
		/// Bit flags for a single modifier byte, combined with |. For example, LEFT_CTRL|LEFT_SHIFT
		/// is 1|2 = 3. Fn uses the same bit 7 as RIGHT_META, so every Fn test in this class also
		/// matches RIGHT_META, and the two cannot be told apart once set.
		/// </summary>
		public class Modifier{
			public const byte NONE          = 0;
			public const byte LEFT_CTRL     = (1 << 0);
			public const byte LEFT_SHIFT    = (1 << 1);
			public const byte LEFT_ALT      = (1 << 2);
			public const byte LEFT_META     = (1 << 3);
			public const byte RIGHT_CTRL    = (1 << 4);
			public const byte RIGHT_SHIFT   = (1 << 5);
			public const byte RIGHT_ALT     = (1 << 6);
			public const byte RIGHT_META    = (1 << 7);
			public const byte Fn            = (1 << 7);
			public const byte Entries       = 10;
			/// <summary>
			/// The same flags moved up eight bits, for the upper byte of a 16-bit value.
			/// High.LEFT_SHIFT is 1&lt;&lt;9 = 512, which is Modifier.LEFT_SHIFT (2) shifted left
			/// by 8.
			/// </summary>
			public class High{
				public const ushort NONE        = 0;
				public const ushort LEFT_CTRL   = (1 << 8  );
				public const ushort LEFT_SHIFT  = (1 << 9  );
				public const ushort LEFT_ALT    = (1 << 10 );
				public const ushort LEFT_META   = (1 << 11 );
				public const ushort RIGHT_CTRL  = (1 << 12 );
				public const ushort RIGHT_SHIFT = (1 << 13 );
				public const ushort RIGHT_ALT   = (1 << 14 );
				public const ushort RIGHT_META  = (1 << 15 );
				public const ushort Fn          = (1 << 15 );
				public const ushort Entries     = 10;
			}
		}

		public enum MediaButton : ushort{
			DISP_BRIGHT_INC       = 0x006F,
			DISP_BRIGHT_DEC       = 0x0070,
			STOP                  = 0x00B7,
			SCAN_PREVIOUS_TRACK   = 0x00B6,
			SCAN_NEXT_TRACK       = 0x00B5,
			PLAY_PAUSE            = 0x00CD,
			VOLUME_MUTE           = 0x00E2,
			VOLUME_INC            = 0x00E9,
			VOLUME_DEC            = 0x00EA,
			BASS_BOOST            = 0x00E5,
			BASS_INCREMENT        = 0x0152,
			BASS_DECREMENT        = 0x0153,
			TREBLE_INCREMENT      = 0x0154,
			TREBLE_DECREMENT      = 0x0155,
			AL_CALCULATOR         = 0x0192,
			AL_MY_COMPUTER        = 0x0194,
			AL_MEDIA_PLAYER       = 0x0183,
			AL_EMAIL_READER       = 0x018A,
			SEARCH                = 0x0221,
			HOME                  = 0x0223,
			BACKWARD              = 0x0224,
			FORWARD               = 0x0225,
			BOOKMARKS             = 0x022A,
			REFRESH               = 0x0227,
			Entries               = 0x18,
		}

		/// <summary>
		/// Reverse lookup by linear scan over the dictionary's values, returning the first key
		/// whose string matches exactly (case-sensitive). Cost grows with table size.
		/// </summary>
		public static MediaButton GetMediaButtonShort(string str){
			foreach(var mediaButton in Tables.MediaButtonToStringDict){
				if(mediaButton.Value == str){
					return mediaButton.Key;
				}
			}
			Utils.WriteLine("Unknown string in GetMediaButtonShort: {0}", str);
			// Stops an attached debugger at an unmatched string, after the log line has recorded
			// it.
			System.Diagnostics.Debugger.Break();
			// default(MediaButton) is 0, a value no named member uses, so an unknown string
			// produces a value that matches no button.
			return default(MediaButton);
		}

		public static string GetMediaButtonString(MediaButton mb){
			// A button missing from the table gets an empty string rather than an exception.
			if(Tables.MediaButtonToStringDict.ContainsKey(mb)){
				return Tables.MediaButtonToStringDict[mb];
			}
			System.Diagnostics.Debugger.Break();
			return "";
		}

		public static LannoVel.Firmware.API.MOUSE_BUTTONS_t GetMouseButtonsByte(string str) {
			try {
				// The caller passes the name without its prefix. A string X is parsed as the
				// member MOUSE_BUTTON_X, case-sensitive. A null str becomes just the bare prefix,
				// which fails to parse and lands in the catch.
				return (LannoVel.Firmware.API.MOUSE_BUTTONS_t)Enum.Parse(typeof(LannoVel.Firmware.API.MOUSE_BUTTONS_t), "MOUSE_BUTTON_"+str);
			} catch (System.Exception e) {
				Utils.PrintException(e, true, true);
				// Any parse failure (unknown name, empty input) maps to MOUSE_BUTTON_NONE instead
				// of propagating.
				return LannoVel.Firmware.API.MOUSE_BUTTONS_t.MOUSE_BUTTON_NONE;
			}
		}

		public static string GetMouseButtonsString(LannoVel.Firmware.API.MOUSE_BUTTONS_t mb) {
			// Inverse of GetMouseButtonsByte: it strips the prefix so the result parses back to
			// the same member.
			return mb.ToString().Replace( "MOUSE_BUTTON_", "" );
		}


		/// <summary>
		/// Byte-sized key codes. The values 165–175 and 222–223 have no member, so a cast byte in
		/// those ranges is rejected by the Enum.IsDefined checks below.
		/// </summary>
		public enum ScanCode : byte
		{
			NO_EVENT                  =   0, // Reserved
			ERROR_ROLL_OVER           =   1, // Reserved
			POST_FAIL                 =   2, // Reserved
			ERROR_UNDEFINED           =   3, // Reserved
			A                         =   4,
			B                         =   5,
			C                         =   6,
			D                         =   7,
			E                         =   8,
			F                         =   9,
			G                         =  10,
			H                         =  11,
			I                         =  12,
			J                         =  13,
			K                         =  14,
			L                         =  15,
			M                         =  16,
			N                         =  17,
			O                         =  18,
			P                         =  19,
			Q                         =  20,
			R                         =  21,
			S                         =  22,
			T                         =  23,
			U                         =  24,
			V                         =  25,
			W                         =  26,
			X                         =  27,
			Y                         =  28,
			Z                         =  29,

			ONE                       =  30,
			TWO                       =  31,
			THREE                     =  32,
			FOUR                      =  33,
			FIVE                      =  34,
			SIX                       =  35,
			SEVEN                     =  36,
			EIGHT                     =  37,
			NINE                      =  38,
			ZERO                      =  39,

			ENTER                     =  40,
			ESCAPE                    =  41,
			BACKSPACE                 =  42,
			TAB                       =  43,
			SPACEBAR                  =  44,
			UNDERSCORE                =  45,
			PLUS                      =  46,
			OPEN_BRACKET              =  47,
			CLOSE_BRACKET             =  48,
			BACKSLASH                 =  49,
			ASH                       =  50,
			COLON                     =  51,
			QUOTE                     =  52,
			TILDE                     =  53,
			COMMA                     =  54,
			DOT                       =  55,
			SLASH                     =  56,

			CAPS_LOCK                 =  57,

			F1                        =  58,
			F2                        =  59,
			F3                        =  60,
			F4                        =  61,
			F5                        =  62,
			F6                        =  63,
			F7                        =  64,
			F8                        =  65,
			F9                        =  66,
			F10                       =  67,
			F11                       =  68,
			F12                       =  69,

			PRINTSCREEN               =  70,
			SCROLL_LOCK               =  71,
			PAUSE                     =  72,
			INSERT                    =  73,
			HOME                      =  74,
			PAGEUP                    =  75,
			DELETE                    =  76,
			END                       =  77,
			PAGEDOWN                  =  78,
			RIGHT                     =  79,
			LEFT                      =  80,
			DOWN                      =  81,
			UP                        =  82,

			KEYPAD_NUM_LOCK           =  83,
			KEYPAD_DIVIDE             =  84,
			KEYPAD_MULTIPLY           =  85,
			KEYPAD_MINUS              =  86,
			KEYPAD_PLUS               =  87,
			KEYPAD_ENTER              =  88,
			KEYPAD_1                  =  89,
			KEYPAD_2                  =  90,
			KEYPAD_3                  =  91,
			KEYPAD_4                  =  92,
			KEYPAD_5                  =  93,
			KEYPAD_6                  =  94,
			KEYPAD_7                  =  95,
			KEYPAD_8                  =  96,
			KEYPAD_9                  =  97,
			KEYPAD_0                  =  98,
			KEYPAD_DOT                =  99,

			PIPE                      = 100,
			APPLICATION               = 101,
			POWER                     = 102,
			KEYPAD_EQUAL              = 103,
			F13                       = 104,
			F14                       = 105,
			F15                       = 106,
			F16                       = 107,
			F17                       = 108,
			F18                       = 109,
			F19                       = 110,
			F20                       = 111,
			F21                       = 112,
			F22                       = 113,
			F23                       = 114,
			F24                       = 115,
			EXECUTE                   = 116,
			HELP                      = 117,
			MENU                      = 118,
			SELECT                    = 119,
			STOP                      = 120,
			AGAIN                     = 121,
			UNDO                      = 122,
			CUT                       = 123,
			COPY                      = 124,
			PASTE                     = 125,
			FIND                      = 126,
			MUTE                      = 127,
			VOLUME_UP                 = 128,
			VOLUME_DOWN               = 129,
			LOCKING_CAPS_LOCK         = 130,
			LOCKING_NUM_LOCK          = 131,
			LOCKING_SCROLL_LOCK       = 132,
			KEYPAD_COMMA              = 133,
			KEYPAD_EQUAL_SIGN         = 134,
			INTERNATIONAL_1           = 135,
			INTERNATIONAL_2           = 136,
			INTERNATIONAL_3           = 137,
			INTERNATIONAL_4           = 138,
			INTERNATIONAL_5           = 139,
			INTERNATIONAL_6           = 140,
			INTERNATIONAL_7           = 141,
			INTERNATIONAL_8           = 142,
			INTERNATIONAL_9           = 143,
			LANG_1                    = 144,
			LANG_2                    = 145,
			LANG_3                    = 146,
			LANG_4                    = 147,
			LANG_5                    = 148,
			LANG_6                    = 149,
			LANG_7                    = 150,
			LANG_8                    = 151,
			LANG_9                    = 152,
			ALTERNATE_ERASE           = 153,
			SYS_REQ                   = 154,
			CANCEL                    = 155,
			CLEAR                     = 156,
			PRIOR                     = 157,
			RETURN                    = 158,
			SEPARATOR                 = 159,
			OUT                       = 160,
			OPER                      = 161,
			CLEAR_AGAIN               = 162,
			CRSEL                     = 163,
			EXSEL                     = 164,

			KEYPAD_00                 = 176,
			KEYPAD_000                = 177,
			THOUSANDS_SEPARATOR       = 178,
			DECIMAL_SEPARATOR         = 179,
			CURRENCY_UNIT             = 180,
			CURRENCY_SUB_UNIT         = 181,
			KEYPAD_OPEN_PARENTHESIS   = 182,
			KEYPAD_CLOSE_PARENTHESIS  = 183,
			KEYPAD_OPEN_CURLY_BRACKET = 184,
			KEYPAD_CLOSE_CURLY_BRACKET = 185,
			KEYPAD_TAB                = 186,
			KEYPAD_BACKSPACE          = 187,
			KEYPAD_A                  = 188,
			KEYPAD_B                  = 189,
			KEYPAD_C                  = 190,
			KEYPAD_D                  = 191,
			KEYPAD_E                  = 192,
			KEYPAD_F                  = 193,
			KEYPAD_XOR                = 194,
			KEYPAD_CARET              = 195,
			KEYPAD_PERCENT            = 196,
			KEYPAD_OPEN_ANGLE_BRACKET = 197,
			KEYPAD_CLOSE_ANGLE_BRACKET = 198,
			KEYPAD_BITWISE_AND        = 199,
			KEYPAD_AND                = 200,
			KEYPAD_BITWISE_OR         = 201,
			KEYPAD_OR                 = 202,
			KEYPAD_COLON              = 203,
			KEYPAD_ASH                = 204,
			KEYPAD_SPACE              = 205,
			KEYPAD_AT                 = 206,
			KEYPAD_BANG               = 207,
			KEYPAD_MEMORY_STORE       = 208,
			KEYPAD_MEMORY_RECALL      = 209,
			KEYPAD_MEMORY_CLEAR       = 210,
			KEYPAD_MEMORY_ADD         = 211,
			KEYPAD_MEMORY_SUBTRACT    = 212,
			KEYPAD_MEMORY_MULTIPLY    = 213,
			KEYPAD_MEMORY_DIVIDE      = 214,
			KEYPAD_PLUS_MINUS         = 215,
			KEYPAD_CLEAR              = 216,
			KEYPAD_CLEAR_ENTRY        = 217,
			KEYPAD_BINARY             = 218,
			KEYPAD_OCTAL              = 219,
			KEYPAD_DECIMAL            = 220,
			KEYPAD_HEXADECIMAL        = 221,

			LEFT_CONTROL              = 224,
			LEFT_SHIFT                = 225,
			LEFT_ALT                  = 226,
			LEFT_GUI                  = 227,
			RIGHT_CONTROL             = 228,
			RIGHT_SHIFT               = 229,
			RIGHT_ALT                 = 230,
			RIGHT_GUI                 = 231,

			Entries                   = 219,

		};

		/// <summary>
		/// Tries, in order: a single character via the character table, an enum name or number, the
		/// explicit empty markers, and then the printable-name table. The first match wins. A null
		/// str throws at the Length check.
		/// </summary>
		public static ScanCode GetScanCodeByte(string str){
			if(str.Length == 1){
				// CharToScanCode returns (NO_EVENT, 0) for a character not in the table. That
				// passes the zero-modifier test, so such a one-character string returns NO_EVENT
				// here without reaching the later steps or the log.
				var scAndByte = CharToScanCode(str[0]);
				// A character whose table entry needs a modifier falls through, because a lone
				// scan code cannot express it.
				if(scAndByte.Item2 == 0){
					return scAndByte.Item1;
				}
			}
			// Enum.TryParse accepts member names and decimal numbers, so both "B" and "5" give
			// ScanCode.B.
			if(Enum.TryParse<ScanCode>(str, out ScanCode s)){
				// A number such as "170" parses but names no member, so IsDefined rejects it.
				// Likewise "255" fails here and is caught by the next check instead.
				if(Enum.IsDefined(typeof(ScanCode), s)){
					return s;
				}
			}
			// "0x00" and "0xff" are not decimal numbers, so TryParse never accepts them; they are
			// matched by this explicit comparison.
			if(str == "" || str == "0x00" || str == "255" || str == "0xff"){
				return ScanCode.NO_EVENT;
			}
			foreach(var scanCode in Tables.ScanCodeToPrintableStringDict){
				if(scanCode.Value == str){
					return scanCode.Key;
				}
			}
			// Unmatched input is logged and treated as no key.
			Utils.WriteLine("Unknown string in GetScanCodeByte: {0}", str);
			return ScanCode.NO_EVENT;
		}

		public static string GetScanCodeString(ScanCode sc){
			// For a byte with no member, ToString yields its decimal number rather than a name.
			return sc.ToString();
		}

		/// <summary>
		/// Splits on '+' and ORs each known name's bit. For example, "CTRL+SHIFT" gives 1|2 = 3.
		/// Matching is exact, so "CTRL + SHIFT" yields "CTRL " and " SHIFT", both ignored, and the
		/// result is 0. "ALT-GR" survives the split because it contains no '+'.
		/// </summary>
		public static byte GetModifiersByte(string modStr){
			byte ret = 0;
			foreach(var item in modStr.Split('+')){
				switch(item){
					case "Fn":
						ret |= HID.Modifier.Fn;
						break;
					case "NONE":
						// NONE contributes no bits; it only keeps the token from being treated as
						// unknown.
						ret |= HID.Modifier.NONE;
						break;
					case "LEFT_CTRL"  :
					case "LEFT_CONTROL"  :
					case "CTRL"  :
						ret |= HID.Modifier.LEFT_CTRL;
						break;
					case "LEFT_SHIFT" :
					case "SHIFT" :
						ret |= HID.Modifier.LEFT_SHIFT;
						break;
					case "LEFT_ALT"   :
					case "ALT"  :
						ret |= HID.Modifier.LEFT_ALT;
						break;
					case "LEFT_UI"    :
					case "LEFT_META"  :
					case "LEFT_GUI"  :
					case "META"  :
					case "WIN"  :
						ret |= HID.Modifier.LEFT_META;
						break;
					case "RIGHT_CTRL"  :
					case "RIGHT_CONTROL"  :
						ret |= HID.Modifier.RIGHT_CTRL;
						break;
					case "RIGHT_SHIFT":
						ret |= HID.Modifier.RIGHT_SHIFT;
						break;
					case "RIGHT_ALT":
					case "ALT-GR":
						ret |= HID.Modifier.RIGHT_ALT;
						break;
					case "RIGHT_UI":
					case "RIGHT_META":
					case "RIGHT_GUI":
					// These right-hand names set the Fn bit, which is the same bit as RIGHT_META.
					case "MENU":
						ret |= HID.Modifier.Fn;
						break;
					default:
						// In a switch inside foreach, continue and break both move on to the next
						// token.
						continue; // ignore unknown strings
				}
			}
			return ret;
		}

		/// <summary>
		/// Writes Fn as its own "Fn" token first, then clears that bit and formats the rest with
		/// GetModifiersString. For example, 0x81 gives "Fn+CTRL", 0x80 gives "Fn" and 0 gives
		/// "NONE". Because the bit is cleared first, "MENU" never appears in this output.
		/// </summary>
		public static string GetSpecialModifiersString(byte mods){
			string retStr = "";
			void AddModifier(string mod){
				if(retStr.Length != 0){
					retStr += "+";
				}
				retStr += mod;
			}
			if(mods == Modifier.NONE){
				return "NONE";
			}
			if((mods & (Modifier.Fn)) != (Modifier.NONE)){
				AddModifier("Fn");
				// ~ promotes to int, and ~128 is -129. The cast back to byte needs unchecked
				// because a constant that is out of range would not compile otherwise.
				mods &= unchecked((byte)~(Modifier.Fn));
			}
			if(mods == Modifier.NONE){
				return retStr;
			}
			AddModifier(GetModifiersString(mods));
			return retStr;
		}

		/// <summary>
		/// Emits names in a fixed order, joined by '+', and merges left and right CTRL and SHIFT
		/// into one name each. Every name is accepted by GetModifiersByte, but it parses back to
		/// the left bit. For example, RIGHT_SHIFT (0x20) gives "SHIFT", which parses to 0x02.
		/// </summary>
		public static string GetModifiersString(byte mods){
			string retStr = "";
			void AddModifier(string mod){
				if(retStr.Length != 0){
					retStr += "+";
				}
				retStr += mod;
			}
			if((mods & (Modifier.LEFT_CTRL | Modifier.RIGHT_CTRL)) != (Modifier.NONE)){
				AddModifier("CTRL");
			}
			if((mods & (Modifier.LEFT_SHIFT | Modifier.RIGHT_SHIFT)) != (Modifier.NONE)){
				AddModifier("SHIFT");
			}
			if((mods & (Modifier.LEFT_ALT)) != (Modifier.NONE)){
				AddModifier("ALT");
			}
			// RIGHT_ALT keeps its own name, unlike CTRL and SHIFT, so it parses back to the same
			// bit.
			if((mods & (Modifier.RIGHT_ALT)) != (Modifier.NONE)){
				AddModifier("ALT-GR");
			}
			if((mods & (Modifier.LEFT_META)) != (Modifier.NONE)){
				AddModifier("WIN");
			}
			// Bit 7 is written as "MENU" whether it came from Fn or RIGHT_META; GetModifiersByte
			// maps "MENU" back to that bit.
			if((mods & (Modifier.Fn)) != (Modifier.NONE)){
				AddModifier("MENU");
			}
			// A byte with no set bit gives "NONE", which GetModifiersByte reads as 0.
			if(string.IsNullOrWhiteSpace(retStr)){
				retStr = "NONE";
			}
			return retStr;
		}

		/// <summary>
		/// Keeps left and right CTRL and SHIFT apart and joins names with " + ", for example
		/// "L-CTRL + R-SHIFT". The L-/R- names are not cases in GetModifiersByte, and the spaced
		/// separator leaves tokens that do not match, so this form is for display only.
		/// </summary>
		public static string GetLongModifiersString(byte mods){
			string retStr = "";
			void AddModifier(string mod){
				if(retStr.Length != 0){
					retStr += " + ";
				}
				retStr += mod;
			}
			if((mods & (Modifier.LEFT_CTRL)) != (Modifier.NONE)){
				AddModifier("L-CTRL");
			}
			if((mods & (Modifier.RIGHT_CTRL)) != (Modifier.NONE)){
				AddModifier("R-CTRL");
			}
			if((mods & (Modifier.LEFT_SHIFT)) != (Modifier.NONE)){
				AddModifier("L-SHIFT");
			}
			if((mods & (Modifier.RIGHT_SHIFT)) != (Modifier.NONE)){
				AddModifier("R-SHIFT");
			}
			if((mods & (Modifier.LEFT_ALT)) != (Modifier.NONE)){
				AddModifier("ALT");
			}
			if((mods & (Modifier.RIGHT_ALT)) != (Modifier.NONE)){
				AddModifier("ALT-GR");
			}
			if((mods & (Modifier.LEFT_META)) != (Modifier.NONE)){
				AddModifier("WIN");
			}
			if((mods & (Modifier.Fn)) != (Modifier.NONE)){
				AddModifier("MENU");
			}
			if(string.IsNullOrWhiteSpace(retStr)){
				retStr = "NONE";
			}
			return retStr;
		}

		/// <summary>
		/// Modifiers are joined with " | " and the key is appended with " + ". For example, CTRL
		/// and SHIFT with a key give "CTRL | SHIFT + " followed by the key's label. A key alone
		/// gets no leading separator because retStr is still empty, and with neither a key nor
		/// modifiers the result is "".
		/// </summary>
		public static string GetShortCutText(byte mods, ScanCode sc){
			string retStr = "";
			void AddModifier(string mod){
				if(retStr.Length != 0){
					retStr += " | ";
				}
				retStr += mod;
			}
			void AddKey(string scancode){
				if(retStr.Length != 0){
					retStr += " + ";
				}
				// Labels may contain line breaks; replacing them keeps the shortcut on a single
				// line.
				retStr += scancode.Replace('\n', ' ');
			}
			if((mods & (Modifier.LEFT_CTRL | Modifier.RIGHT_CTRL)) != (Modifier.NONE)){
				AddModifier("CTRL");
			}
			if((mods & (Modifier.LEFT_SHIFT | Modifier.RIGHT_SHIFT)) != (Modifier.NONE)){
				AddModifier("SHIFT");
			}
			if((mods & (Modifier.LEFT_ALT)) != (Modifier.NONE)){
				// On macOS, ALT and the meta key are shown as the ⌥ and ⌘ symbols. The remaining
				// names stay the same on every platform.
				if(Target.Platform == Target.PlatformType.MacOS){
					AddModifier("⌥");
				} else {
					AddModifier("ALT");
				}
			}
			if((mods & (Modifier.RIGHT_ALT)) != (Modifier.NONE)){
				AddModifier("ALT-GR");
			}
			if((mods & (Modifier.LEFT_META)) != (Modifier.NONE)){
				if(Target.Platform == Target.PlatformType.MacOS){
					AddModifier("⌘");
				} else {
					AddModifier("WIN");
				}
			}
			if((mods & (Modifier.Fn)) != (Modifier.NONE)){
				AddModifier("MENU");
			}
			if(sc != ScanCode.NO_EVENT){
				var tmp = ScanCodeToPrintableString(sc);
				// The printable lookup can return null when neither table has the code; the
				// fallback then shows the code's number.
				if(tmp == null){
					tmp = ScanCodeToString(sc) ?? sc.ToString();
				}
				AddKey(tmp);
			}
			return retStr;
		}

		/// <summary>
		/// Returns the scan code and modifiers that produce a character
		/// </summary>
		public static (ScanCode, byte) CharToScanCode(char a){
			// A character missing from the table gives modifiers 0, the same as a character that
			// needs none. Callers cannot tell these apart by Item2 alone and must check Item1
			// against NO_EVENT.
			if(Tables.CharToHIDTable.ContainsKey(a)){
				return Tables.CharToHIDTable[a];
			} else {
				return (ScanCode.NO_EVENT,0);
			}
		}

		/// <summary>
		/// Returns a character corresponding to a key with modifiers
		/// </summary>
		public static char ScanCodeToChar(byte a, byte modifiers)
		{
			// Turns the byte into its decimal string so TryParse can read it as a number.
			// IsDefined then rejects bytes in the gaps, such as 170, which return '\0'.
			if(Enum.TryParse<ScanCode>(a.ToString(), out ScanCode s)){
				if(Enum.IsDefined(typeof(ScanCode), s)){
					// The overload's parameter order is modifiers first, so the arguments are
					// swapped here.
					return ScanCodeToChar(modifiers, s);
				}
			}
			return (char)0x00;
		}

		/// <summary>
		/// Returns a character corresponding to a key with modifiers
		/// </summary>
		public static char ScanCodeToChar(byte mods, ScanCode a)
		{
			// The key is the exact (code, modifiers) pair, so LEFT_SHIFT and RIGHT_SHIFT are
			// separate entries. Any combination not in the table returns '\0'.
			if(Tables.HIDToCharTable.ContainsKey((a,mods))){
				return Tables.HIDToCharTable[(a,mods)];
			} else {
				return (char)0x00;
			}
		}

		public static string ScanCodeToPrintableString(ScanCode scan_code){
			// TryGetValue leaves o null when the code is absent. The empty check then falls back
			// to the name table, so an empty printable entry also uses the name. The result is
			// null only if neither table has a non-empty entry.
			Tables.ScanCodeToPrintableStringDict.TryGetValue(scan_code, out string o);
			if(string.IsNullOrEmpty(o)){
				Tables.ScanCodeToStringDict.TryGetValue(scan_code, out o);
			}
			return o;
		}

		public static string ScanCodeToString(ScanCode scan_code){
			// Returns null for a code with no entry; GetShortCutText then falls back to the enum's
			// ToString.
			Tables.ScanCodeToStringDict.TryGetValue(scan_code, out string o);
			return o;
		}
	}
}
