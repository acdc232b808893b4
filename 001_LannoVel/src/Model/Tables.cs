// Lookup tables for HID: US keyboard layout (character <-> scan code + modifiers), key and media
// button display names. HIDToCharTable is built as the inverse of CharToHIDTable.
using System.Collections.Generic;
using System.Linq;
using static LannoVel.Model.HID;

namespace LannoVel.Model
{
	/// <summary>
	/// Static fields are set up in the order they are declared, the first time the class is used,
	/// so a table built from another, as HIDToCharTable is, must be declared below it. An exception
	/// in any initializer makes every later use of Tables fail with a TypeInitializationException.
	/// </summary>
	public static class Tables{

		/// <summary>
		/// Short names for the modifier byte so each CharToHIDTable row stays aligned. N marks a
		/// character typed by the bare key.
		/// </summary>
		const byte N = Modifier.NONE;
		/// <summary>
		/// Only left shift is used for shifted characters. HIDToCharTable matches the modifier byte
		/// exactly, so a key read with any other shift byte finds no character there.
		/// </summary>
		const byte S = Modifier.LEFT_SHIFT;

		/// <summary>
		/// The names are the suffixes of the "ActionNameMediaButton..." texts and the word after
		/// "MediaButton " in action strings, so they contain no spaces.
		/// </summary>
		public static readonly Dictionary<MediaButton, string> MediaButtonToStringDict = new Dictionary<MediaButton, string>{
			{ MediaButton.DISP_BRIGHT_INC,     "ScreenBrightIncrease" },
			{ MediaButton.DISP_BRIGHT_DEC,     "ScreenBrightDecrease" },
			{ MediaButton.STOP,                "Stop" },
			{ MediaButton.SCAN_PREVIOUS_TRACK, "ScanPreviousTrack" },
			{ MediaButton.SCAN_NEXT_TRACK,     "ScanNextTrack" },
			{ MediaButton.PLAY_PAUSE,          "PlayPause" },
			{ MediaButton.VOLUME_MUTE,         "Mute" },
			{ MediaButton.VOLUME_INC,          "VolumeIncrement" },
			{ MediaButton.VOLUME_DEC,          "VolumeDecrement" },
			{ MediaButton.BASS_BOOST,          "BassBoost" },
			{ MediaButton.BASS_INCREMENT,      "BassIncrement" },
			{ MediaButton.BASS_DECREMENT,      "BassDecrement" },
			{ MediaButton.TREBLE_INCREMENT,    "TrebleIncrement" },
			{ MediaButton.TREBLE_DECREMENT,    "TrebleDecrement" },
			{ MediaButton.AL_CALCULATOR,       "Calculator" },
			{ MediaButton.AL_MY_COMPUTER,      "MyComputer" },
			{ MediaButton.AL_MEDIA_PLAYER,     "MediaPlayer" },
			{ MediaButton.AL_EMAIL_READER,     "EmailReader" },
			{ MediaButton.SEARCH,              "Search" },
			{ MediaButton.HOME,                "WebHome" },
			{ MediaButton.BACKWARD,            "WebBackward" },
			{ MediaButton.FORWARD,             "WebForward" },
			{ MediaButton.BOOKMARKS,           "Bookmarks" },
			{ MediaButton.REFRESH,             "Refresh" },
		};

		/// <summary>
		/// The character a key types without modifiers. Each entry is also a CharToHIDTable entry
		/// with no modifiers, so GetScanCodeByte reads it back to the same key.
		/// </summary>
		public static readonly Dictionary<ScanCode, string> ScanCodeToPrintableStringDict = new Dictionary<ScanCode, string>{
			{ ScanCode.A, "a" }, { ScanCode.B, "b" }, { ScanCode.C, "c" }, { ScanCode.D, "d" },
			{ ScanCode.E, "e" }, { ScanCode.F, "f" }, { ScanCode.G, "g" }, { ScanCode.H, "h" },
			{ ScanCode.I, "i" }, { ScanCode.J, "j" }, { ScanCode.K, "k" }, { ScanCode.L, "l" },
			{ ScanCode.M, "m" }, { ScanCode.N, "n" }, { ScanCode.O, "o" }, { ScanCode.P, "p" },
			{ ScanCode.Q, "q" }, { ScanCode.R, "r" }, { ScanCode.S, "s" }, { ScanCode.T, "t" },
			{ ScanCode.U, "u" }, { ScanCode.V, "v" }, { ScanCode.W, "w" }, { ScanCode.X, "x" },
			{ ScanCode.Y, "y" }, { ScanCode.Z, "z" },
			{ ScanCode.ONE, "1" }, { ScanCode.TWO, "2" }, { ScanCode.THREE, "3" }, { ScanCode.FOUR, "4" },
			{ ScanCode.FIVE, "5" }, { ScanCode.SIX, "6" }, { ScanCode.SEVEN, "7" }, { ScanCode.EIGHT, "8" },
			{ ScanCode.NINE, "9" }, { ScanCode.ZERO, "0" },
			{ ScanCode.UNDERSCORE, "-" }, { ScanCode.PLUS, "=" }, { ScanCode.OPEN_BRACKET, "[" },
			{ ScanCode.CLOSE_BRACKET, "]" }, { ScanCode.BACKSLASH, "\\" }, { ScanCode.COLON, ";" },
			{ ScanCode.QUOTE, "'" }, { ScanCode.TILDE, "`" }, { ScanCode.COMMA, "," },
			{ ScanCode.DOT, "." }, { ScanCode.SLASH, "/" },
		};

		/// <summary>
		/// Names shown for keys that type no character (or a blank one, like Space).
		/// </summary>
		public static readonly Dictionary<ScanCode, string> ScanCodeToStringDict = new Dictionary<ScanCode, string>{
			{ ScanCode.ENTER, "Enter" }, { ScanCode.ESCAPE, "Esc" }, { ScanCode.BACKSPACE, "Backspace" },
			{ ScanCode.TAB, "Tab" }, { ScanCode.SPACEBAR, "Space" }, { ScanCode.CAPS_LOCK, "Caps Lock" },
			{ ScanCode.ASH, "Non-US #" }, { ScanCode.PIPE, "Non-US \\" },
			{ ScanCode.F1, "F1" }, { ScanCode.F2, "F2" }, { ScanCode.F3, "F3" }, { ScanCode.F4, "F4" },
			{ ScanCode.F5, "F5" }, { ScanCode.F6, "F6" }, { ScanCode.F7, "F7" }, { ScanCode.F8, "F8" },
			{ ScanCode.F9, "F9" }, { ScanCode.F10, "F10" }, { ScanCode.F11, "F11" }, { ScanCode.F12, "F12" },
			{ ScanCode.F13, "F13" }, { ScanCode.F14, "F14" }, { ScanCode.F15, "F15" }, { ScanCode.F16, "F16" },
			{ ScanCode.F17, "F17" }, { ScanCode.F18, "F18" }, { ScanCode.F19, "F19" }, { ScanCode.F20, "F20" },
			{ ScanCode.F21, "F21" }, { ScanCode.F22, "F22" }, { ScanCode.F23, "F23" }, { ScanCode.F24, "F24" },
			{ ScanCode.PRINTSCREEN, "Print Screen" }, { ScanCode.SCROLL_LOCK, "Scroll Lock" }, { ScanCode.PAUSE, "Pause" },
			{ ScanCode.INSERT, "Insert" }, { ScanCode.HOME, "Home" }, { ScanCode.PAGEUP, "Page Up" },
			{ ScanCode.DELETE, "Delete" }, { ScanCode.END, "End" }, { ScanCode.PAGEDOWN, "Page Down" },
			{ ScanCode.RIGHT, "Right" }, { ScanCode.LEFT, "Left" }, { ScanCode.DOWN, "Down" }, { ScanCode.UP, "Up" },
			{ ScanCode.KEYPAD_NUM_LOCK, "Num Lock" }, { ScanCode.KEYPAD_DIVIDE, "Num /" },
			{ ScanCode.KEYPAD_MULTIPLY, "Num *" }, { ScanCode.KEYPAD_MINUS, "Num -" },
			{ ScanCode.KEYPAD_PLUS, "Num +" }, { ScanCode.KEYPAD_ENTER, "Num Enter" },
			{ ScanCode.KEYPAD_1, "Num 1" }, { ScanCode.KEYPAD_2, "Num 2" }, { ScanCode.KEYPAD_3, "Num 3" },
			{ ScanCode.KEYPAD_4, "Num 4" }, { ScanCode.KEYPAD_5, "Num 5" }, { ScanCode.KEYPAD_6, "Num 6" },
			{ ScanCode.KEYPAD_7, "Num 7" }, { ScanCode.KEYPAD_8, "Num 8" }, { ScanCode.KEYPAD_9, "Num 9" },
			{ ScanCode.KEYPAD_0, "Num 0" }, { ScanCode.KEYPAD_DOT, "Num ." }, { ScanCode.KEYPAD_EQUAL, "Num =" },
			{ ScanCode.APPLICATION, "Menu" }, { ScanCode.POWER, "Power" },
			{ ScanCode.MUTE, "Mute" }, { ScanCode.VOLUME_UP, "Volume Up" }, { ScanCode.VOLUME_DOWN, "Volume Down" },
			{ ScanCode.LEFT_CONTROL, "Left Ctrl" }, { ScanCode.LEFT_SHIFT, "Left Shift" },
			{ ScanCode.LEFT_ALT, "Left Alt" }, { ScanCode.LEFT_GUI, "Left Win" },
			{ ScanCode.RIGHT_CONTROL, "Right Ctrl" }, { ScanCode.RIGHT_SHIFT, "Right Shift" },
			{ ScanCode.RIGHT_ALT, "Right Alt" }, { ScanCode.RIGHT_GUI, "Right Win" },
		};

		/// <summary>
		/// US layout: every printable ASCII character plus newline and tab, with the scan code and
		/// modifier byte that type it.
		/// </summary>
		public static readonly Dictionary<char, (ScanCode, byte)> CharToHIDTable = new Dictionary<char, (ScanCode, byte)>{
			{ 'a', (ScanCode.A, N) }, { 'b', (ScanCode.B, N) }, { 'c', (ScanCode.C, N) }, { 'd', (ScanCode.D, N) },
			{ 'e', (ScanCode.E, N) }, { 'f', (ScanCode.F, N) }, { 'g', (ScanCode.G, N) }, { 'h', (ScanCode.H, N) },
			{ 'i', (ScanCode.I, N) }, { 'j', (ScanCode.J, N) }, { 'k', (ScanCode.K, N) }, { 'l', (ScanCode.L, N) },
			{ 'm', (ScanCode.M, N) }, { 'n', (ScanCode.N, N) }, { 'o', (ScanCode.O, N) }, { 'p', (ScanCode.P, N) },
			{ 'q', (ScanCode.Q, N) }, { 'r', (ScanCode.R, N) }, { 's', (ScanCode.S, N) }, { 't', (ScanCode.T, N) },
			{ 'u', (ScanCode.U, N) }, { 'v', (ScanCode.V, N) }, { 'w', (ScanCode.W, N) }, { 'x', (ScanCode.X, N) },
			{ 'y', (ScanCode.Y, N) }, { 'z', (ScanCode.Z, N) },
			{ 'A', (ScanCode.A, S) }, { 'B', (ScanCode.B, S) }, { 'C', (ScanCode.C, S) }, { 'D', (ScanCode.D, S) },
			{ 'E', (ScanCode.E, S) }, { 'F', (ScanCode.F, S) }, { 'G', (ScanCode.G, S) }, { 'H', (ScanCode.H, S) },
			{ 'I', (ScanCode.I, S) }, { 'J', (ScanCode.J, S) }, { 'K', (ScanCode.K, S) }, { 'L', (ScanCode.L, S) },
			{ 'M', (ScanCode.M, S) }, { 'N', (ScanCode.N, S) }, { 'O', (ScanCode.O, S) }, { 'P', (ScanCode.P, S) },
			{ 'Q', (ScanCode.Q, S) }, { 'R', (ScanCode.R, S) }, { 'S', (ScanCode.S, S) }, { 'T', (ScanCode.T, S) },
			{ 'U', (ScanCode.U, S) }, { 'V', (ScanCode.V, S) }, { 'W', (ScanCode.W, S) }, { 'X', (ScanCode.X, S) },
			{ 'Y', (ScanCode.Y, S) }, { 'Z', (ScanCode.Z, S) },
			{ '1', (ScanCode.ONE,   N) }, { '!', (ScanCode.ONE,   S) }, { '2', (ScanCode.TWO,   N) }, { '@', (ScanCode.TWO,   S) },
			{ '3', (ScanCode.THREE, N) }, { '#', (ScanCode.THREE, S) }, { '4', (ScanCode.FOUR,  N) }, { '$', (ScanCode.FOUR,  S) },
			{ '5', (ScanCode.FIVE,  N) }, { '%', (ScanCode.FIVE,  S) }, { '6', (ScanCode.SIX,   N) }, { '^', (ScanCode.SIX,   S) },
			{ '7', (ScanCode.SEVEN, N) }, { '&', (ScanCode.SEVEN, S) }, { '8', (ScanCode.EIGHT, N) }, { '*', (ScanCode.EIGHT, S) },
			{ '9', (ScanCode.NINE,  N) }, { '(', (ScanCode.NINE,  S) }, { '0', (ScanCode.ZERO,  N) }, { ')', (ScanCode.ZERO,  S) },
			{ '\n', (ScanCode.ENTER, N) }, { '\t', (ScanCode.TAB, N) }, { ' ', (ScanCode.SPACEBAR, N) },
			{ '-',  (ScanCode.UNDERSCORE,    N) }, { '_', (ScanCode.UNDERSCORE,    S) },
			{ '=',  (ScanCode.PLUS,          N) }, { '+', (ScanCode.PLUS,          S) },
			{ '[',  (ScanCode.OPEN_BRACKET,  N) }, { '{', (ScanCode.OPEN_BRACKET,  S) },
			{ ']',  (ScanCode.CLOSE_BRACKET, N) }, { '}', (ScanCode.CLOSE_BRACKET, S) },
			{ '\\', (ScanCode.BACKSLASH,     N) }, { '|', (ScanCode.BACKSLASH,     S) },
			{ ';',  (ScanCode.COLON,         N) }, { ':', (ScanCode.COLON,         S) },
			{ '\'', (ScanCode.QUOTE,         N) }, { '"', (ScanCode.QUOTE,         S) },
			{ '`',  (ScanCode.TILDE,         N) }, { '~', (ScanCode.TILDE,         S) },
			{ ',',  (ScanCode.COMMA,         N) }, { '<', (ScanCode.COMMA,         S) },
			{ '.',  (ScanCode.DOT,           N) }, { '>', (ScanCode.DOT,           S) },
			{ '/',  (ScanCode.SLASH,         N) }, { '?', (ScanCode.SLASH,         S) },
		};

		/// <summary>
		/// This inverts CharToHIDTable, so it depends on that table being declared above it. For
		/// example, 'A' maps to (ScanCode.A, S), and (ScanCode.A, S) maps back to 'A'. ToDictionary
		/// throws on a duplicate key, so giving two characters the same scan code and modifier pair
		/// in CharToHIDTable would break the whole class when it loads.
		/// </summary>
		public static readonly Dictionary<(ScanCode, byte), char> HIDToCharTable = CharToHIDTable.ToDictionary(e => e.Value, e => e.Key);

		/// <summary>
		/// Keyboard activation modifier checkboxes (macOS front end): button identifier to modifier
		/// mask. The identifiers are the names GetModifiersString uses.
		/// </summary>
		public static readonly Dictionary<string, int> OverridableModifierStringToHID = new Dictionary<string, int>{
			{ "CTRL",   Modifier.LEFT_CTRL | Modifier.RIGHT_CTRL },
			{ "SHIFT",  Modifier.LEFT_SHIFT | Modifier.RIGHT_SHIFT },
			{ "ALT",    Modifier.LEFT_ALT },
			{ "ALT-GR", Modifier.RIGHT_ALT },
			{ "WIN",    Modifier.LEFT_META },
			{ "MENU",   Modifier.Fn },
		};
	}
}
