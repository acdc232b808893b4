/*
 * Exposes localized user-interface strings to the Objective-C side of a Xamarin.Mac app through a
 * single NSObject subclass registered under the native class name Translation. Every member is a
 * read-only string property. Its getter forwards straight to the member of the same name on
 * Resources, and its Export attribute publishes that getter under a key string, so Cocoa code,
 * key-value coding or bindings can ask an instance for a text by key. The class keeps no state and
 * has no fields. Each read calls Resources again, so a caller sees whatever Resources returns at
 * that moment. The properties do not depend on each other and can be read in any order.
 */
using Foundation;
using AppKit;
using LannoVel.Mac.Wrappers;

namespace LannoVel.Mac.Wrappers
{
	/// <summary>
	/// Register gives the type the Objective-C class name Translation, whatever its C# namespace
	/// is. Native code that looks the class up or instantiates it does so by that string, so
	/// changing the string breaks such lookups, while renaming the C# class alone does not.
	/// Deriving from NSObject is what lets the runtime register the type and its exported getters
	/// at all.
	/// </summary>
	[Register("Translation")]
	public class Translation : NSObject
	{
		/// <summary>
		/// The Export string is the Objective-C selector and key-value-coding key for this getter,
		/// and native callers must spell it exactly, including case. Renaming only the C# property
		/// keeps the key intact. Editing the string breaks every native reference to the old key.
		/// Only a getter is declared, so the key is read-only from both sides.
		/// </summary>
		[Export("AboutLabelText")]
		public string AboutLabelText {
			// The getter keeps no copy: each read goes back to Resources. If what Resources
			// returns changes, the next read shows it, but this class sends no key-value change
			// notification, so a bound view keeps its old text until something reads the key
			// again.
			get {
				// When Resources yields null, null is passed through unchanged; there is no
				// fallback text in this class.
				return Resources.AboutLabelText;
			}
		}

		/// <summary>
		/// This is an independent key: reading it touches neither AboutLabelText nor any other
		/// member, so the About keys can be read or bound in any order.
		/// </summary>
		[Export("AboutRadio")]
		public string AboutRadio {
			get {
				return Resources.AboutRadio;
			}
		}

		/// <summary>
		/// Only label text is returned; nothing in this class reads a serial number, so any value
		/// shown beside this label has to be supplied by other code.
		/// </summary>
		[Export("AboutSerial")]
		public string AboutSerial {
			get {
				return Resources.AboutSerial;
			}
		}

		/// <summary>
		/// The pattern is the same as for AboutSerial: only the caption comes from here, and this
		/// class produces no version value.
		/// </summary>
		[Export("AboutVersion")]
		public string AboutVersion {
			get {
				return Resources.AboutVersion;
			}
		}

		/// <summary>
		/// The ActionName prefix is just part of each key string. The class offers no way to list
		/// or look up these keys as a group, so code that needs every action label has to name each
		/// key itself.
		/// </summary>
		[Export("ActionNameButtonPlayStop_Text")]
		public string ActionNameButtonPlayStop_Text {
			get {
				return Resources.ActionNameButtonPlayStop_Text;
			}
		}

		/// <summary>
		/// The channel digit is part of the literal key, not an argument. Code that picks a label
		/// from a channel number has to build the key itself: channel 2 becomes
		/// "ActionNameChangeRadioChannel2_Text". Only digits 0 to 3 have members here, so channel 4
		/// would produce a key that nothing exports.
		/// </summary>
		[Export("ActionNameChangeRadioChannel0_Text")]
		public string ActionNameChangeRadioChannel0_Text {
			get {
				return Resources.ActionNameChangeRadioChannel0_Text;
			}
		}

		/// <summary>
		/// This is the second of the four channel keys, with digit 1. It reads its own Resources
		/// member and shares nothing with channel 0.
		/// </summary>
		[Export("ActionNameChangeRadioChannel1_Text")]
		public string ActionNameChangeRadioChannel1_Text {
			get {
				return Resources.ActionNameChangeRadioChannel1_Text;
			}
		}

		/// <summary>
		/// This is the channel key with digit 2, the one used in the worked example at channel 0.
		/// </summary>
		[Export("ActionNameChangeRadioChannel2_Text")]
		public string ActionNameChangeRadioChannel2_Text {
			get {
				return Resources.ActionNameChangeRadioChannel2_Text;
			}
		}

		/// <summary>
		/// This is the highest channel digit exported here. Asking for a key with a larger digit
		/// through valueForKey: gets Cocoa's undefined-key exception rather than nil.
		/// </summary>
		[Export("ActionNameChangeRadioChannel3_Text")]
		public string ActionNameChangeRadioChannel3_Text {
			get {
				return Resources.ActionNameChangeRadioChannel3_Text;
			}
		}

		/// <summary>
		/// This key is separate from ActionNameDeactivateCB_Content below. Each reads a different
		/// Resources member, so editing one text leaves the other unchanged.
		/// </summary>
		[Export("ActionNameDeactivate_Text")]
		public string ActionNameDeactivate_Text {
			get {
				return Resources.ActionNameDeactivate_Text;
			}
		}

		/// <summary>
		/// The suffix here is _Content rather than _Text. The suffix has no meaning to this class;
		/// it is only part of the key a caller must spell.
		/// </summary>
		[Export("ActionNameDeactivateCB_Content")]
		public string ActionNameDeactivateCB_Content {
			get {
				return Resources.ActionNameDeactivateCB_Content;
			}
		}

		/// <summary>
		/// This forms a pair with ActionNameEdgeScrollWithWeb_Text. The two are distinct keys with
		/// no shared logic, so changing one resource never alters the other.
		/// </summary>
		[Export("ActionNameEdgeScrollNormal_Text")]
		public string ActionNameEdgeScrollNormal_Text {
			get {
				return Resources.ActionNameEdgeScrollNormal_Text;
			}
		}

		[Export("ActionNameEdgeScrollWithWeb_Text")]
		public string ActionNameEdgeScrollWithWeb_Text {
			get {
				return Resources.ActionNameEdgeScrollWithWeb_Text;
			}
		}

		/// <summary>
		/// This key and ActionNameEndSwitchNormal_Text below are paired only by name; code that
		/// shows both has to read them separately.
		/// </summary>
		[Export("ActionNameEndSwitchFast_Text")]
		public string ActionNameEndSwitchFast_Text {
			get {
				return Resources.ActionNameEndSwitchFast_Text;
			}
		}

		[Export("ActionNameEndSwitchNormal_Text")]
		public string ActionNameEndSwitchNormal_Text {
			get {
				return Resources.ActionNameEndSwitchNormal_Text;
			}
		}

		/// <summary>
		/// This tooltip key is declared before its _Text partner. Declaration order has no effect,
		/// because native lookup goes by the key string.
		/// </summary>
		[Export("ActionNameKeyboard_ToolTip")]
		public string ActionNameKeyboard_ToolTip {
			get {
				return Resources.ActionNameKeyboard_ToolTip;
			}
		}

		[Export("ActionNameKeyboard_Text")]
		public string ActionNameKeyboard_Text {
			get {
				return Resources.ActionNameKeyboard_Text;
			}
		}

		/// <summary>
		/// ActionNameKeyboardShortCuts_Text differs from the ShortCut keys further down by spelling
		/// and case of "ShortCuts"; since keys are case-sensitive, a caller has to match it
		/// exactly.
		/// </summary>
		[Export("ActionNameKeyboardShortCuts_Text")]
		public string ActionNameKeyboardShortCuts_Text {
			get {
				return Resources.ActionNameKeyboardShortCuts_Text;
			}
		}

		/// <summary>
		/// This starts the media-button keys. A caller that builds one from an action name must
		/// reproduce the exact spelling: Mute gives "ActionNameMediaButtonMute_Text", while
		/// "ActionNameMediaButtonmute_Text" matches nothing.
		/// </summary>
		[Export("ActionNameMediaButtonBassBoost_Text")]
		public string ActionNameMediaButtonBassBoost_Text {
			get {
				return Resources.ActionNameMediaButtonBassBoost_Text;
			}
		}

		/// <summary>
		/// Decrement and increment are separate keys, with BassBoost beside them. No member relates
		/// them, so a control offering all three reads three keys.
		/// </summary>
		[Export("ActionNameMediaButtonBassDecrement_Text")]
		public string ActionNameMediaButtonBassDecrement_Text {
			get {
				return Resources.ActionNameMediaButtonBassDecrement_Text;
			}
		}

		[Export("ActionNameMediaButtonBassIncrement_Text")]
		public string ActionNameMediaButtonBassIncrement_Text {
			get {
				return Resources.ActionNameMediaButtonBassIncrement_Text;
			}
		}

		/// <summary>
		/// This key reads its own Resources member and is unaffected by the neighbouring media
		/// keys.
		/// </summary>
		[Export("ActionNameMediaButtonBookmarks_Text")]
		public string ActionNameMediaButtonBookmarks_Text {
			get {
				return Resources.ActionNameMediaButtonBookmarks_Text;
			}
		}

		[Export("ActionNameMediaButtonCalculator_Text")]
		public string ActionNameMediaButtonCalculator_Text {
			get {
				return Resources.ActionNameMediaButtonCalculator_Text;
			}
		}

		[Export("ActionNameMediaButtonEmailReader_Text")]
		public string ActionNameMediaButtonEmailReader_Text {
			get {
				return Resources.ActionNameMediaButtonEmailReader_Text;
			}
		}

		[Export("ActionNameMediaButtonMediaPlayer_Text")]
		public string ActionNameMediaButtonMediaPlayer_Text {
			get {
				return Resources.ActionNameMediaButtonMediaPlayer_Text;
			}
		}

		/// <summary>
		/// This Mute key is the one used in the worked example above. It returns text only and
		/// carries no mute state.
		/// </summary>
		[Export("ActionNameMediaButtonMute_Text")]
		public string ActionNameMediaButtonMute_Text {
			get {
				return Resources.ActionNameMediaButtonMute_Text;
			}
		}

		[Export("ActionNameMediaButtonMyComputer_Text")]
		public string ActionNameMediaButtonMyComputer_Text {
			get {
				return Resources.ActionNameMediaButtonMyComputer_Text;
			}
		}

		[Export("ActionNameMediaButtonPlayPause_Text")]
		public string ActionNameMediaButtonPlayPause_Text {
			get {
				return Resources.ActionNameMediaButtonPlayPause_Text;
			}
		}

		[Export("ActionNameMediaButtonRefresh_Text")]
		public string ActionNameMediaButtonRefresh_Text {
			get {
				return Resources.ActionNameMediaButtonRefresh_Text;
			}
		}

		/// <summary>
		/// This is the plural "MediaButtons" key. It is distinct from the singular
		/// ActionNameMediaButton... keys and from the bare MediaButton key further down, so a key
		/// built with the wrong form finds nothing.
		/// </summary>
		[Export("ActionNameMediaButtons_Text")]
		public string ActionNameMediaButtons_Text {
			get {
				return Resources.ActionNameMediaButtons_Text;
			}
		}

		/// <summary>
		/// ScanNextTrack and ScanPreviousTrack are two keys with no ordering between them; code
		/// that cycles through tracks has to pick the key itself.
		/// </summary>
		[Export("ActionNameMediaButtonScanNextTrack_Text")]
		public string ActionNameMediaButtonScanNextTrack_Text {
			get {
				return Resources.ActionNameMediaButtonScanNextTrack_Text;
			}
		}

		[Export("ActionNameMediaButtonScanPreviousTrack_Text")]
		public string ActionNameMediaButtonScanPreviousTrack_Text {
			get {
				return Resources.ActionNameMediaButtonScanPreviousTrack_Text;
			}
		}

		/// <summary>
		/// The brightness keys use the words Decrease/Increase, while bass, treble and volume use
		/// Decrement/Increment. A caller composing keys from one verb pattern will miss one set or
		/// the other.
		/// </summary>
		[Export("ActionNameMediaButtonScreenBrightDecrease_Text")]
		public string ActionNameMediaButtonScreenBrightDecrease_Text {
			get {
				return Resources.ActionNameMediaButtonScreenBrightDecrease_Text;
			}
		}

		[Export("ActionNameMediaButtonScreenBrightIncrease_Text")]
		public string ActionNameMediaButtonScreenBrightIncrease_Text {
			get {
				return Resources.ActionNameMediaButtonScreenBrightIncrease_Text;
			}
		}

		[Export("ActionNameMediaButtonSearch_Text")]
		public string ActionNameMediaButtonSearch_Text {
			get {
				return Resources.ActionNameMediaButtonSearch_Text;
			}
		}

		[Export("ActionNameMediaButtonStop_Text")]
		public string ActionNameMediaButtonStop_Text {
			get {
				return Resources.ActionNameMediaButtonStop_Text;
			}
		}

		/// <summary>
		/// The treble pair follows the Decrement/Increment spelling, like the bass pair at
		/// ActionNameMediaButtonBassDecrement_Text.
		/// </summary>
		[Export("ActionNameMediaButtonTrebleDecrement_Text")]
		public string ActionNameMediaButtonTrebleDecrement_Text {
			get {
				return Resources.ActionNameMediaButtonTrebleDecrement_Text;
			}
		}

		[Export("ActionNameMediaButtonTrebleIncrement_Text")]
		public string ActionNameMediaButtonTrebleIncrement_Text {
			get {
				return Resources.ActionNameMediaButtonTrebleIncrement_Text;
			}
		}

		/// <summary>
		/// The volume decrement and increment texts are two independent keys, each forwarded
		/// unchanged from Resources.
		/// </summary>
		[Export("ActionNameMediaButtonVolumeDecrement_Text")]
		public string ActionNameMediaButtonVolumeDecrement_Text {
			get {
				return Resources.ActionNameMediaButtonVolumeDecrement_Text;
			}
		}

		[Export("ActionNameMediaButtonVolumeIncrement_Text")]
		public string ActionNameMediaButtonVolumeIncrement_Text {
			get {
				return Resources.ActionNameMediaButtonVolumeIncrement_Text;
			}
		}

		/// <summary>
		/// WebBackward, WebForward and WebHome are three separate keys. None of them falls back to
		/// another when Resources returns null.
		/// </summary>
		[Export("ActionNameMediaButtonWebBackward_Text")]
		public string ActionNameMediaButtonWebBackward_Text {
			get {
				return Resources.ActionNameMediaButtonWebBackward_Text;
			}
		}

		[Export("ActionNameMediaButtonWebForward_Text")]
		public string ActionNameMediaButtonWebForward_Text {
			get {
				return Resources.ActionNameMediaButtonWebForward_Text;
			}
		}

		[Export("ActionNameMediaButtonWebHome_Text")]
		public string ActionNameMediaButtonWebHome_Text {
			get {
				return Resources.ActionNameMediaButtonWebHome_Text;
			}
		}

		/// <summary>
		/// This is the generic mouse label. It is unrelated to the more specific ActionNameMouse...
		/// keys that follow, which each read their own Resources member.
		/// </summary>
		[Export("ActionNameMouse_Text")]
		public string ActionNameMouse_Text {
			get {
				return Resources.ActionNameMouse_Text;
			}
		}

		/// <summary>
		/// This tooltip goes with the ActionNameMouseButtonScroll_Text key on the next member; the
		/// two must be bound separately.
		/// </summary>
		[Export("ActionNameMouseButtonScroll_ToolTip")]
		public string ActionNameMouseButtonScroll_ToolTip {
			get {
				return Resources.ActionNameMouseButtonScroll_ToolTip;
			}
		}

		[Export("ActionNameMouseButtonScroll_Text")]
		public string ActionNameMouseButtonScroll_Text {
			get {
				return Resources.ActionNameMouseButtonScroll_Text;
			}
		}

		/// <summary>
		/// ScrollPan is a distinct key that adds "Pan" to the MouseButtonScroll prefix. A prefix
		/// match on "ActionNameMouseButtonScroll" would catch both this and the plain scroll keys.
		/// </summary>
		[Export("ActionNameMouseButtonScrollPan_Text")]
		public string ActionNameMouseButtonScrollPan_Text {
			get {
				return Resources.ActionNameMouseButtonScrollPan_Text;
			}
		}

		/// <summary>
		/// The click-type keys combine a kind (Double, Single, Sticky) with a button (Left, Middle,
		/// Right). For example, double with right becomes "ActionNameMouseDoubleRight_Text". Only
		/// Single adds Backward and Forward, so "ActionNameMouseDoubleBackward_Text" has no member.
		/// </summary>
		[Export("ActionNameMouseDoubleLeft_Text")]
		public string ActionNameMouseDoubleLeft_Text {
			get {
				return Resources.ActionNameMouseDoubleLeft_Text;
			}
		}

		/// <summary>
		/// This is the middle-button variant of the Double keys; it reads its own Resources entry.
		/// </summary>
		[Export("ActionNameMouseDoubleMiddle_Text")]
		public string ActionNameMouseDoubleMiddle_Text {
			get {
				return Resources.ActionNameMouseDoubleMiddle_Text;
			}
		}

		/// <summary>
		/// This is the last of the Double keys and the one used in the worked example at the left
		/// variant.
		/// </summary>
		[Export("ActionNameMouseDoubleRight_Text")]
		public string ActionNameMouseDoubleRight_Text {
			get {
				return Resources.ActionNameMouseDoubleRight_Text;
			}
		}

		/// <summary>
		/// The MouseEnhance tooltip and text are a key pair, as with the keyboard and scroll pairs
		/// above.
		/// </summary>
		[Export("ActionNameMouseEnhance_ToolTip")]
		public string ActionNameMouseEnhance_ToolTip {
			get {
				return Resources.ActionNameMouseEnhance_ToolTip;
			}
		}

		[Export("ActionNameMouseEnhance_Text")]
		public string ActionNameMouseEnhance_Text {
			get {
				return Resources.ActionNameMouseEnhance_Text;
			}
		}

		/// <summary>
		/// The ScrollDown and ScrollUp keys each come with a _ToolTip and a _Text member, four keys
		/// in all, and none of them is derived from another.
		/// </summary>
		[Export("ActionNameMouseScrollDown_ToolTip")]
		public string ActionNameMouseScrollDown_ToolTip {
			get {
				return Resources.ActionNameMouseScrollDown_ToolTip;
			}
		}

		[Export("ActionNameMouseScrollDown_Text")]
		public string ActionNameMouseScrollDown_Text {
			get {
				return Resources.ActionNameMouseScrollDown_Text;
			}
		}

		[Export("ActionNameMouseScrollUp_ToolTip")]
		public string ActionNameMouseScrollUp_ToolTip {
			get {
				return Resources.ActionNameMouseScrollUp_ToolTip;
			}
		}

		[Export("ActionNameMouseScrollUp_Text")]
		public string ActionNameMouseScrollUp_Text {
			get {
				return Resources.ActionNameMouseScrollUp_Text;
			}
		}

		/// <summary>
		/// The Single group has five keys, Backward, Forward, Left, Middle and Right, two more than
		/// the Double and Sticky groups.
		/// </summary>
		[Export("ActionNameMouseSingleBackward_Text")]
		public string ActionNameMouseSingleBackward_Text {
			get {
				return Resources.ActionNameMouseSingleBackward_Text;
			}
		}

		[Export("ActionNameMouseSingleForward_Text")]
		public string ActionNameMouseSingleForward_Text {
			get {
				return Resources.ActionNameMouseSingleForward_Text;
			}
		}

		/// <summary>
		/// This is the single left-click key. No member returns a left-click text for another click
		/// kind.
		/// </summary>
		[Export("ActionNameMouseSingleLeft_Text")]
		public string ActionNameMouseSingleLeft_Text {
			get {
				return Resources.ActionNameMouseSingleLeft_Text;
			}
		}

		[Export("ActionNameMouseSingleMiddle_Text")]
		public string ActionNameMouseSingleMiddle_Text {
			get {
				return Resources.ActionNameMouseSingleMiddle_Text;
			}
		}

		[Export("ActionNameMouseSingleRight_Text")]
		public string ActionNameMouseSingleRight_Text {
			get {
				return Resources.ActionNameMouseSingleRight_Text;
			}
		}

		/// <summary>
		/// The Sticky group covers Left, Middle and Right only, the same set as the Double group.
		/// </summary>
		[Export("ActionNameMouseStickyLeft_Text")]
		public string ActionNameMouseStickyLeft_Text {
			get {
				return Resources.ActionNameMouseStickyLeft_Text;
			}
		}

		[Export("ActionNameMouseStickyMiddle_Text")]
		public string ActionNameMouseStickyMiddle_Text {
			get {
				return Resources.ActionNameMouseStickyMiddle_Text;
			}
		}

		[Export("ActionNameMouseStickyRight_Text")]
		public string ActionNameMouseStickyRight_Text {
			get {
				return Resources.ActionNameMouseStickyRight_Text;
			}
		}

		/// <summary>
		/// The SwitchScreen tooltip is paired with the text key declared right after it.
		/// </summary>
		[Export("ActionNameMouseSwitchScreen_ToolTip")]
		public string ActionNameMouseSwitchScreen_ToolTip {
			get {
				return Resources.ActionNameMouseSwitchScreen_ToolTip;
			}
		}

		[Export("ActionNameMouseSwitchScreen_Text")]
		public string ActionNameMouseSwitchScreen_Text {
			get {
				return Resources.ActionNameMouseSwitchScreen_Text;
			}
		}

		/// <summary>
		/// The zoom-in and zoom-out texts are separate keys forwarded as they are.
		/// </summary>
		[Export("ActionNameMouseZoomIn_Text")]
		public string ActionNameMouseZoomIn_Text {
			get {
				return Resources.ActionNameMouseZoomIn_Text;
			}
		}

		[Export("ActionNameMouseZoomOut_Text")]
		public string ActionNameMouseZoomOut_Text {
			get {
				return Resources.ActionNameMouseZoomOut_Text;
			}
		}

		/// <summary>
		/// This ShiftFunctions text is distinct from PivotItemShiftFunctions_Text further down,
		/// even though both end in ShiftFunctions_Text.
		/// </summary>
		[Export("ActionNameShiftFunctions_Text")]
		public string ActionNameShiftFunctions_Text {
			get {
				return Resources.ActionNameShiftFunctions_Text;
			}
		}

		/// <summary>
		/// This is the generic ShortCut label. The keys after it append a shortcut name, for
		/// example "ActionNameShortCut" + "Copy" + "_Text" gives "ActionNameShortCutCopy_Text".
		/// </summary>
		[Export("ActionNameShortCut_Text")]
		public string ActionNameShortCut_Text {
			get {
				return Resources.ActionNameShortCut_Text;
			}
		}

		/// <summary>
		/// Each shortcut name below is its own key. Nothing here maps a key code to one of these
		/// names, so that mapping has to live in the caller.
		/// </summary>
		[Export("ActionNameShortCutBackspace_Text")]
		public string ActionNameShortCutBackspace_Text {
			get {
				return Resources.ActionNameShortCutBackspace_Text;
			}
		}

		[Export("ActionNameShortCutCloseTab_Text")]
		public string ActionNameShortCutCloseTab_Text {
			get {
				return Resources.ActionNameShortCutCloseTab_Text;
			}
		}

		[Export("ActionNameShortCutCloseWindow_Text")]
		public string ActionNameShortCutCloseWindow_Text {
			get {
				return Resources.ActionNameShortCutCloseWindow_Text;
			}
		}

		[Export("ActionNameShortCutContentMenu_Text")]
		public string ActionNameShortCutContentMenu_Text {
			get {
				return Resources.ActionNameShortCutContentMenu_Text;
			}
		}

		/// <summary>
		/// This covers control keys as a group and is independent of the single-key entries around
		/// it.
		/// </summary>
		[Export("ActionNameShortCutControlKeys_Text")]
		public string ActionNameShortCutControlKeys_Text {
			get {
				return Resources.ActionNameShortCutControlKeys_Text;
			}
		}

		/// <summary>
		/// Copy, Cut and Paste are three separate keys; Paste is declared further down, between
		/// PageUp and Pause.
		/// </summary>
		[Export("ActionNameShortCutCopy_Text")]
		public string ActionNameShortCutCopy_Text {
			get {
				return Resources.ActionNameShortCutCopy_Text;
			}
		}

		[Export("ActionNameShortCutCut_Text")]
		public string ActionNameShortCutCut_Text {
			get {
				return Resources.ActionNameShortCutCut_Text;
			}
		}

		[Export("ActionNameShortCutDelete_Text")]
		public string ActionNameShortCutDelete_Text {
			get {
				return Resources.ActionNameShortCutDelete_Text;
			}
		}

		/// <summary>
		/// The arrow keys Down, Left, Right and Up are spread through the list by spelling, not
		/// kept together. Declaration order does not matter for lookup.
		/// </summary>
		[Export("ActionNameShortCutDown_Text")]
		public string ActionNameShortCutDown_Text {
			get {
				return Resources.ActionNameShortCutDown_Text;
			}
		}

		[Export("ActionNameShortCutEnd_Text")]
		public string ActionNameShortCutEnd_Text {
			get {
				return Resources.ActionNameShortCutEnd_Text;
			}
		}

		[Export("ActionNameShortCutEnter_Text")]
		public string ActionNameShortCutEnter_Text {
			get {
				return Resources.ActionNameShortCutEnter_Text;
			}
		}

		[Export("ActionNameShortCutEscape_Text")]
		public string ActionNameShortCutEscape_Text {
			get {
				return Resources.ActionNameShortCutEscape_Text;
			}
		}

		/// <summary>
		/// This ShortCut function-keys label is separate from FunctionKeys_Text further down, which
		/// reads another Resources member.
		/// </summary>
		[Export("ActionNameShortCutFunctionKeys_Text")]
		public string ActionNameShortCutFunctionKeys_Text {
			get {
				return Resources.ActionNameShortCutFunctionKeys_Text;
			}
		}

		[Export("ActionNameShortCutHome_Text")]
		public string ActionNameShortCutHome_Text {
			get {
				return Resources.ActionNameShortCutHome_Text;
			}
		}

		[Export("ActionNameShortCutInsert_Text")]
		public string ActionNameShortCutInsert_Text {
			get {
				return Resources.ActionNameShortCutInsert_Text;
			}
		}

		/// <summary>
		/// Left is one of the four arrow-key names, each read independently.
		/// </summary>
		[Export("ActionNameShortCutLeft_Text")]
		public string ActionNameShortCutLeft_Text {
			get {
				return Resources.ActionNameShortCutLeft_Text;
			}
		}

		[Export("ActionNameShortCutLockComputer_Text")]
		public string ActionNameShortCutLockComputer_Text {
			get {
				return Resources.ActionNameShortCutLockComputer_Text;
			}
		}

		/// <summary>
		/// This is the numeric group label; it has no per-digit keys beside it.
		/// </summary>
		[Export("ActionNameShortCutNumeric_Text")]
		public string ActionNameShortCutNumeric_Text {
			get {
				return Resources.ActionNameShortCutNumeric_Text;
			}
		}

		/// <summary>
		/// PageDown and PageUp are separate keys, declared next to each other.
		/// </summary>
		[Export("ActionNameShortCutPageDown_Text")]
		public string ActionNameShortCutPageDown_Text {
			get {
				return Resources.ActionNameShortCutPageDown_Text;
			}
		}

		[Export("ActionNameShortCutPageUp_Text")]
		public string ActionNameShortCutPageUp_Text {
			get {
				return Resources.ActionNameShortCutPageUp_Text;
			}
		}

		[Export("ActionNameShortCutPaste_Text")]
		public string ActionNameShortCutPaste_Text {
			get {
				return Resources.ActionNameShortCutPaste_Text;
			}
		}

		[Export("ActionNameShortCutPause_Text")]
		public string ActionNameShortCutPause_Text {
			get {
				return Resources.ActionNameShortCutPause_Text;
			}
		}

		/// <summary>
		/// This is the PrintScreen shortcut label, forwarded with no change.
		/// </summary>
		[Export("ActionNameShortCutPrintScreen_Text")]
		public string ActionNameShortCutPrintScreen_Text {
			get {
				return Resources.ActionNameShortCutPrintScreen_Text;
			}
		}

		[Export("ActionNameShortCutRight_Text")]
		public string ActionNameShortCutRight_Text {
			get {
				return Resources.ActionNameShortCutRight_Text;
			}
		}

		[Export("ActionNameShortCutSelectAll_Text")]
		public string ActionNameShortCutSelectAll_Text {
			get {
				return Resources.ActionNameShortCutSelectAll_Text;
			}
		}

		[Export("ActionNameShortCutSpacebar_Text")]
		public string ActionNameShortCutSpacebar_Text {
			get {
				return Resources.ActionNameShortCutSpacebar_Text;
			}
		}

		/// <summary>
		/// This reads the StartButton label from Resources and keeps nothing.
		/// </summary>
		[Export("ActionNameShortCutStartButton_Text")]
		public string ActionNameShortCutStartButton_Text {
			get {
				return Resources.ActionNameShortCutStartButton_Text;
			}
		}

		[Export("ActionNameShortCutSwitchWindow_Text")]
		public string ActionNameShortCutSwitchWindow_Text {
			get {
				return Resources.ActionNameShortCutSwitchWindow_Text;
			}
		}

		[Export("ActionNameShortCutTab_Text")]
		public string ActionNameShortCutTab_Text {
			get {
				return Resources.ActionNameShortCutTab_Text;
			}
		}

		[Export("ActionNameShortCutTaskManager_Text")]
		public string ActionNameShortCutTaskManager_Text {
			get {
				return Resources.ActionNameShortCutTaskManager_Text;
			}
		}

		/// <summary>
		/// Up completes the arrow-key set; together with Down, Left and Right it makes four
		/// independent keys.
		/// </summary>
		[Export("ActionNameShortCutUp_Text")]
		public string ActionNameShortCutUp_Text {
			get {
				return Resources.ActionNameShortCutUp_Text;
			}
		}

		/// <summary>
		/// The TextString action label is distinct from TextString_Title and its button keys near
		/// the end, which are separate members.
		/// </summary>
		[Export("ActionNameTextString_Text")]
		public string ActionNameTextString_Text {
			get {
				return Resources.ActionNameTextString_Text;
			}
		}

		/// <summary>
		/// This starts the AppBar keys. Labels, tooltips, captions and button contents each have
		/// their own key, and there is no shared record, so a toolbar item that shows a label and a
		/// tooltip reads two keys.
		/// </summary>
		[Export("AppBarAboutButton_Label")]
		public string AppBarAboutButton_Label {
			get {
				return Resources.AppBarAboutButton_Label;
			}
		}

		/// <summary>
		/// This tooltip is declared before its _Label partner on the next member; the order has no
		/// effect.
		/// </summary>
		[Export("AppBarAdvancedSettings_ToolTip")]
		public string AppBarAdvancedSettings_ToolTip {
			get {
				return Resources.AppBarAdvancedSettings_ToolTip;
			}
		}

		[Export("AppBarAdvancedSettings_Label")]
		public string AppBarAdvancedSettings_Label {
			get {
				return Resources.AppBarAdvancedSettings_Label;
			}
		}

		/// <summary>
		/// The SaveWholeConfigArea pair has a tooltip and a label, each forwarded on its own.
		/// </summary>
		[Export("AppBarSaveWholeConfigArea_ToolTip")]
		public string AppBarSaveWholeConfigArea_ToolTip {
			get {
				return Resources.AppBarSaveWholeConfigArea_ToolTip;
			}
		}

		[Export("AppBarSaveWholeConfigArea_Label")]
		public string AppBarSaveWholeConfigArea_Label {
			get {
				return Resources.AppBarSaveWholeConfigArea_Label;
			}
		}

		/// <summary>
		/// The CreateProfile group has four keys: _ToolTip, _Label, Caption_Text and Text_Text,
		/// plus AppBarCreateProfileEmpty. Code that shows a creation prompt with its heading and
		/// body has to read each one.
		/// </summary>
		[Export("AppBarCreateProfile_ToolTip")]
		public string AppBarCreateProfile_ToolTip {
			get {
				return Resources.AppBarCreateProfile_ToolTip;
			}
		}

		[Export("AppBarCreateProfile_Label")]
		public string AppBarCreateProfile_Label {
			get {
				return Resources.AppBarCreateProfile_Label;
			}
		}

		[Export("AppBarCreateProfileCaption_Text")]
		public string AppBarCreateProfileCaption_Text {
			get {
				return Resources.AppBarCreateProfileCaption_Text;
			}
		}

		/// <summary>
		/// This key has no suffix, unlike its CreateProfile neighbours, so a caller appending
		/// "_Text" would miss it.
		/// </summary>
		[Export("AppBarCreateProfileEmpty")]
		public string AppBarCreateProfileEmpty {
			get {
				return Resources.AppBarCreateProfileEmpty;
			}
		}

		[Export("AppBarCreateProfileText_Text")]
		public string AppBarCreateProfileText_Text {
			get {
				return Resources.AppBarCreateProfileText_Text;
			}
		}

		/// <summary>
		/// The DeleteProfile group is a tooltip, a label and a caption. The confirmation sentence
		/// is a different key, ConfirmDeleteProfile_Text, declared far below.
		/// </summary>
		[Export("AppBarDeleteProfile_ToolTip")]
		public string AppBarDeleteProfile_ToolTip {
			get {
				return Resources.AppBarDeleteProfile_ToolTip;
			}
		}

		[Export("AppBarDeleteProfile_Label")]
		public string AppBarDeleteProfile_Label {
			get {
				return Resources.AppBarDeleteProfile_Label;
			}
		}

		[Export("AppBarDeleteProfileCaption_Text")]
		public string AppBarDeleteProfileCaption_Text {
			get {
				return Resources.AppBarDeleteProfileCaption_Text;
			}
		}

		/// <summary>
		/// The ExportProfileToFile group has four keys: tooltip, label, button content and caption.
		/// A separate ExportProfileToFile_ToolTip without the AppBar prefix appears further down
		/// and reads its own Resources member.
		/// </summary>
		[Export("AppBarExportProfileToFile_ToolTip")]
		public string AppBarExportProfileToFile_ToolTip {
			get {
				return Resources.AppBarExportProfileToFile_ToolTip;
			}
		}

		[Export("AppBarExportProfileToFile_Label")]
		public string AppBarExportProfileToFile_Label {
			get {
				return Resources.AppBarExportProfileToFile_Label;
			}
		}

		[Export("AppBarExportProfileToFileButton_Content")]
		public string AppBarExportProfileToFileButton_Content {
			get {
				return Resources.AppBarExportProfileToFileButton_Content;
			}
		}

		[Export("AppBarExportProfileToFileCaption_Text")]
		public string AppBarExportProfileToFileCaption_Text {
			get {
				return Resources.AppBarExportProfileToFileCaption_Text;
			}
		}

		/// <summary>
		/// The Help tooltip is declared here, but its label comes two members later, after
		/// AppBarQuit_Label; lookup by key does not care.
		/// </summary>
		[Export("AppBarHelp_ToolTip")]
		public string AppBarHelp_ToolTip {
			get {
				return Resources.AppBarHelp_ToolTip;
			}
		}

		/// <summary>
		/// This is the Quit label. It is placed between the Help tooltip and the Help label, and no
		/// tooltip key exists for it.
		/// </summary>
		[Export("AppBarQuit_Label")]
		public string AppBarQuit_Label {
			get {
				return Resources.AppBarQuit_Label;
			}
		}

		[Export("AppBarHelp_Label")]
		public string AppBarHelp_Label {
			get {
				return Resources.AppBarHelp_Label;
			}
		}

		/// <summary>
		/// The ImportProfileFromFile group has seven keys: tooltip, label, button tooltip, button
		/// content, caption, select-button tooltip and select-button content. Each is read
		/// separately.
		/// </summary>
		[Export("AppBarImportProfileFromFile_ToolTip")]
		public string AppBarImportProfileFromFile_ToolTip {
			get {
				return Resources.AppBarImportProfileFromFile_ToolTip;
			}
		}

		[Export("AppBarImportProfileFromFile_Label")]
		public string AppBarImportProfileFromFile_Label {
			get {
				return Resources.AppBarImportProfileFromFile_Label;
			}
		}

		[Export("AppBarImportProfileFromFileButton_ToolTip")]
		public string AppBarImportProfileFromFileButton_ToolTip {
			get {
				return Resources.AppBarImportProfileFromFileButton_ToolTip;
			}
		}

		[Export("AppBarImportProfileFromFileButton_Content")]
		public string AppBarImportProfileFromFileButton_Content {
			get {
				return Resources.AppBarImportProfileFromFileButton_Content;
			}
		}

		[Export("AppBarImportProfileFromFileCaption_Text")]
		public string AppBarImportProfileFromFileCaption_Text {
			get {
				return Resources.AppBarImportProfileFromFileCaption_Text;
			}
		}

		/// <summary>
		/// The select-button tooltip and content are distinct from SlectImportButton_Content
		/// further down, whose key is spelled exactly that way.
		/// </summary>
		[Export("AppBarImportProfileFromFileSelectButton_ToolTip")]
		public string AppBarImportProfileFromFileSelectButton_ToolTip {
			get {
				return Resources.AppBarImportProfileFromFileSelectButton_ToolTip;
			}
		}

		[Export("AppBarImportProfileFromFileSelectButton_Content")]
		public string AppBarImportProfileFromFileSelectButton_Content {
			get {
				return Resources.AppBarImportProfileFromFileSelectButton_Content;
			}
		}

		/// <summary>
		/// This new-firmware tooltip and label are apart from the NewFirmware... keys further down,
		/// which read other Resources members.
		/// </summary>
		[Export("AppBarNewFirmware_ToolTip")]
		public string AppBarNewFirmware_ToolTip {
			get {
				return Resources.AppBarNewFirmware_ToolTip;
			}
		}

		[Export("AppBarNewFirmware_Label")]
		public string AppBarNewFirmware_Label {
			get {
				return Resources.AppBarNewFirmware_Label;
			}
		}

		/// <summary>
		/// This profile text under the AppBar prefix is distinct from Profile_Text further down.
		/// </summary>
		[Export("AppBarProfile_Text")]
		public string AppBarProfile_Text {
			get {
				return Resources.AppBarProfile_Text;
			}
		}

		/// <summary>
		/// The Reload pair is a tooltip and a label, forwarded unchanged.
		/// </summary>
		[Export("AppBarReload_ToolTip")]
		public string AppBarReload_ToolTip {
			get {
				return Resources.AppBarReload_ToolTip;
			}
		}

		[Export("AppBarReload_Label")]
		public string AppBarReload_Label {
			get {
				return Resources.AppBarReload_Label;
			}
		}

		/// <summary>
		/// The RenameProfile group has a tooltip, a label, a caption and a text key, matching the
		/// layout of the CreateProfile group except for the Empty key.
		/// </summary>
		[Export("AppBarRenameProfile_ToolTip")]
		public string AppBarRenameProfile_ToolTip {
			get {
				return Resources.AppBarRenameProfile_ToolTip;
			}
		}

		[Export("AppBarRenameProfile_Label")]
		public string AppBarRenameProfile_Label {
			get {
				return Resources.AppBarRenameProfile_Label;
			}
		}

		[Export("AppBarRenameProfileCaption_Text")]
		public string AppBarRenameProfileCaption_Text {
			get {
				return Resources.AppBarRenameProfileCaption_Text;
			}
		}

		[Export("AppBarRenameProfileText_Text")]
		public string AppBarRenameProfileText_Text {
			get {
				return Resources.AppBarRenameProfileText_Text;
			}
		}

		/// <summary>
		/// For BondRadioDongle the _Label is declared before the _ToolTip, the reverse of most
		/// pairs here; the order has no effect.
		/// </summary>
		[Export("AppBarBondRadioDongle_Label")]
		public string AppBarBondRadioDongle_Label {
			get {
				return Resources.AppBarBondRadioDongle_Label;
			}
		}

		[Export("AppBarBondRadioDongle_ToolTip")]
		public string AppBarBondRadioDongle_ToolTip {
			get {
				return Resources.AppBarBondRadioDongle_ToolTip;
			}
		}

		/// <summary>
		/// The Restore group adds a _Text key on top of the usual _ToolTip and _Label, so it has
		/// three members in all.
		/// </summary>
		[Export("AppBarRestore_Text")]
		public string AppBarRestore_Text {
			get {
				return Resources.AppBarRestore_Text;
			}
		}

		[Export("AppBarRestore_ToolTip")]
		public string AppBarRestore_ToolTip {
			get {
				return Resources.AppBarRestore_ToolTip;
			}
		}

		[Export("AppBarRestore_Label")]
		public string AppBarRestore_Label {
			get {
				return Resources.AppBarRestore_Label;
			}
		}

		/// <summary>
		/// The SaveFactorySettings pair is a tooltip and a label, each a plain forwarding getter.
		/// </summary>
		[Export("AppBarSaveFactorySettings_ToolTip")]
		public string AppBarSaveFactorySettings_ToolTip {
			get {
				return Resources.AppBarSaveFactorySettings_ToolTip;
			}
		}

		[Export("AppBarSaveFactorySettings_Label")]
		public string AppBarSaveFactorySettings_Label {
			get {
				return Resources.AppBarSaveFactorySettings_Label;
			}
		}

		/// <summary>
		/// This SaveProfile pair is separate from the SaveProfile_ToolTip and SaveProfile_Label
		/// keys without the AppBar prefix further down.
		/// </summary>
		[Export("AppBarSaveProfile_ToolTip")]
		public string AppBarSaveProfile_ToolTip {
			get {
				return Resources.AppBarSaveProfile_ToolTip;
			}
		}

		[Export("AppBarSaveProfile_Label")]
		public string AppBarSaveProfile_Label {
			get {
				return Resources.AppBarSaveProfile_Label;
			}
		}

		/// <summary>
		/// The SaveToDevice tooltip and label are returned as text only; nothing here triggers a
		/// save.
		/// </summary>
		[Export("AppBarSaveToDevice_ToolTip")]
		public string AppBarSaveToDevice_ToolTip {
			get {
				return Resources.AppBarSaveToDevice_ToolTip;
			}
		}

		[Export("AppBarSaveToDevice_Label")]
		public string AppBarSaveToDevice_Label {
			get {
				return Resources.AppBarSaveToDevice_Label;
			}
		}

		/// <summary>
		/// The SelectDevice tooltip and label are independent keys.
		/// </summary>
		[Export("AppBarSelectDevice_ToolTip")]
		public string AppBarSelectDevice_ToolTip {
			get {
				return Resources.AppBarSelectDevice_ToolTip;
			}
		}

		[Export("AppBarSelectDevice_Label")]
		public string AppBarSelectDevice_Label {
			get {
				return Resources.AppBarSelectDevice_Label;
			}
		}

		/// <summary>
		/// TraceSaveToFile and TraceToFile are two different key pairs. Because the names differ
		/// only by "Save", they need careful spelling at the call site.
		/// </summary>
		[Export("AppBarTraceSaveToFile_ToolTip")]
		public string AppBarTraceSaveToFile_ToolTip {
			get {
				return Resources.AppBarTraceSaveToFile_ToolTip;
			}
		}

		[Export("AppBarTraceSaveToFile_Label")]
		public string AppBarTraceSaveToFile_Label {
			get {
				return Resources.AppBarTraceSaveToFile_Label;
			}
		}

		[Export("AppBarTraceToFile_ToolTip")]
		public string AppBarTraceToFile_ToolTip {
			get {
				return Resources.AppBarTraceToFile_ToolTip;
			}
		}

		[Export("AppBarTraceToFile_Label")]
		public string AppBarTraceToFile_Label {
			get {
				return Resources.AppBarTraceToFile_Label;
			}
		}

		/// <summary>
		/// This key is used exactly as spelled here; it forms a tooltip and label pair like the
		/// others.
		/// </summary>
		[Export("AppBarVisitDalmeRen_ToolTip")]
		public string AppBarVisitDalmeRen_ToolTip {
			get {
				return Resources.AppBarVisitDalmeRen_ToolTip;
			}
		}

		[Export("AppBarVisitDalmeRen_Label")]
		public string AppBarVisitDalmeRen_Label {
			get {
				return Resources.AppBarVisitDalmeRen_Label;
			}
		}

		/// <summary>
		/// The BadDevice group has four keys: plain text, attach text, page-link content and view
		/// caption. A link's content and its target come from different keys.
		/// </summary>
		[Export("BadDevice_Text")]
		public string BadDevice_Text {
			get {
				return Resources.BadDevice_Text;
			}
		}

		[Export("BadDeviceAttach_Text")]
		public string BadDeviceAttach_Text {
			get {
				return Resources.BadDeviceAttach_Text;
			}
		}

		[Export("BadDevicePageLink_Content")]
		public string BadDevicePageLink_Content {
			get {
				return Resources.BadDevicePageLink_Content;
			}
		}

		/// <summary>
		/// This caption key has no suffix, so code that appends "_Text" to the BadDevice prefix
		/// will not reach it.
		/// </summary>
		[Export("BadDeviceViewCaption")]
		public string BadDeviceViewCaption {
			get {
				return Resources.BadDeviceViewCaption;
			}
		}

		/// <summary>
		/// The key starts with a lowercase letter. Key-value-coding keys are case-sensitive, so
		/// "Battery_ToolTip" finds nothing.
		/// </summary>
		[Export("battery_ToolTip")]
		public string battery_ToolTip {
			get {
				return Resources.battery_ToolTip;
			}
		}

		/// <summary>
		/// The Bootloader group has four keys: don't-detach text, in-progress text, page text and
		/// page-link content. Each is read independently.
		/// </summary>
		[Export("BootloaderDontDetach_Text")]
		public string BootloaderDontDetach_Text {
			get {
				return Resources.BootloaderDontDetach_Text;
			}
		}

		[Export("BootloaderInProgress_Text")]
		public string BootloaderInProgress_Text {
			get {
				return Resources.BootloaderInProgress_Text;
			}
		}

		[Export("BootloaderPage_Text")]
		public string BootloaderPage_Text {
			get {
				return Resources.BootloaderPage_Text;
			}
		}

		[Export("BootloaderPageLink_Content")]
		public string BootloaderPageLink_Content {
			get {
				return Resources.BootloaderPageLink_Content;
			}
		}

		/// <summary>
		/// The BrowseSwitch group has a tooltip, a header and separate off and on contents. A
		/// toggle showing its state has to read the matching content key for each state.
		/// </summary>
		[Export("BrowseSwitch_ToolTip")]
		public string BrowseSwitch_ToolTip {
			get {
				return Resources.BrowseSwitch_ToolTip;
			}
		}

		[Export("BrowseSwitch_Header")]
		public string BrowseSwitch_Header {
			get {
				return Resources.BrowseSwitch_Header;
			}
		}

		/// <summary>
		/// This is the off-state content; the on-state text is the next member and is not derived
		/// from it.
		/// </summary>
		[Export("BrowseSwitch_OffContent")]
		public string BrowseSwitch_OffContent {
			get {
				return Resources.BrowseSwitch_OffContent;
			}
		}

		[Export("BrowseSwitch_OnContent")]
		public string BrowseSwitch_OnContent {
			get {
				return Resources.BrowseSwitch_OnContent;
			}
		}

		/// <summary>
		/// Button_Text and Buttons_Text are separate singular and plural keys.
		/// </summary>
		[Export("Button_Text")]
		public string Button_Text {
			get {
				return Resources.Button_Text;
			}
		}

		/// <summary>
		/// ButtonCancel_Content, Cancel_Content and CancelButton_Content are three distinct keys,
		/// each reading its own Resources member. Nothing keeps their texts in step.
		/// </summary>
		[Export("ButtonCancel_Content")]
		public string ButtonCancel_Content {
			get {
				return Resources.ButtonCancel_Content;
			}
		}

		/// <summary>
		/// ButtonNo_Content and ButtonYes_Content are separate from No_Content and Yes_Content near
		/// the end.
		/// </summary>
		[Export("ButtonNo_Content")]
		public string ButtonNo_Content {
			get {
				return Resources.ButtonNo_Content;
			}
		}

		[Export("Buttons_Text")]
		public string Buttons_Text {
			get {
				return Resources.Buttons_Text;
			}
		}

		/// <summary>
		/// ButtonSave_Content, Save_Content and SaveButton_Content are three independent keys for
		/// save wording.
		/// </summary>
		[Export("ButtonSave_Content")]
		public string ButtonSave_Content {
			get {
				return Resources.ButtonSave_Content;
			}
		}

		[Export("ButtonYes_Content")]
		public string ButtonYes_Content {
			get {
				return Resources.ButtonYes_Content;
			}
		}

		[Export("Cancel_Content")]
		public string Cancel_Content {
			get {
				return Resources.Cancel_Content;
			}
		}

		[Export("CancelButton_Content")]
		public string CancelButton_Content {
			get {
				return Resources.CancelButton_Content;
			}
		}

		/// <summary>
		/// This is the signature-cancel label, paired with SaveSignature_Label further down rather
		/// than with the nearby cancel keys.
		/// </summary>
		[Export("CancelSignature_Label")]
		public string CancelSignature_Label {
			get {
				return Resources.CancelSignature_Label;
			}
		}

		/// <summary>
		/// The CanChangeError group is one caption and seven message keys. This class only supplies
		/// texts; nothing here decides which error applies.
		/// </summary>
		[Export("CanChangeErrorCaption")]
		public string CanChangeErrorCaption {
			get {
				return Resources.CanChangeErrorCaption;
			}
		}

		/// <summary>
		/// This is one of the seven CanChangeError messages, read directly from Resources.
		/// </summary>
		[Export("CanChangeErrorNoActiveProfile")]
		public string CanChangeErrorNoActiveProfile {
			get {
				return Resources.CanChangeErrorNoActiveProfile;
			}
		}

		[Export("CanChangeErrorNoLeftClick")]
		public string CanChangeErrorNoLeftClick {
			get {
				return Resources.CanChangeErrorNoLeftClick;
			}
		}

		[Export("CanChangeErrorNoSpaceLeftOnDevice")]
		public string CanChangeErrorNoSpaceLeftOnDevice {
			get {
				return Resources.CanChangeErrorNoSpaceLeftOnDevice;
			}
		}

		[Export("CanChangeErrorNoStringAllowed")]
		public string CanChangeErrorNoStringAllowed {
			get {
				return Resources.CanChangeErrorNoStringAllowed;
			}
		}

		/// <summary>
		/// The scan-code message key is forwarded without formatting, so if the resource holds
		/// placeholders, filling them is up to the caller.
		/// </summary>
		[Export("CanChangeErrorScanCodeAlreadyUsed")]
		public string CanChangeErrorScanCodeAlreadyUsed {
			get {
				return Resources.CanChangeErrorScanCodeAlreadyUsed;
			}
		}

		/// <summary>
		/// The key is used exactly as spelled, "ToManyStrings", and must be requested that way; the
		/// neighbouring key spells "TooManyShifts".
		/// </summary>
		[Export("CanChangeErrorToManyStrings")]
		public string CanChangeErrorToManyStrings {
			get {
				return Resources.CanChangeErrorToManyStrings;
			}
		}

		[Export("CanChangeErrorTooManyShifts")]
		public string CanChangeErrorTooManyShifts {
			get {
				return Resources.CanChangeErrorTooManyShifts;
			}
		}

		/// <summary>
		/// The ClickSelect text stands alone; the ClickSwitch keys that follow form a
		/// header-plus-state group.
		/// </summary>
		[Export("ClickSelect_Text")]
		public string ClickSelect_Text {
			get {
				return Resources.ClickSelect_Text;
			}
		}

		/// <summary>
		/// The ClickSwitch header, off content and on content follow the same three-key layout as
		/// BrowseSwitch, apart from the tooltip.
		/// </summary>
		[Export("ClickSwitch_Header")]
		public string ClickSwitch_Header {
			get {
				return Resources.ClickSwitch_Header;
			}
		}

		[Export("ClickSwitch_OffContent")]
		public string ClickSwitch_OffContent {
			get {
				return Resources.ClickSwitch_OffContent;
			}
		}

		[Export("ClickSwitch_OnContent")]
		public string ClickSwitch_OnContent {
			get {
				return Resources.ClickSwitch_OnContent;
			}
		}

		/// <summary>
		/// This is the delete-profile confirmation sentence, separate from the AppBarDeleteProfile
		/// keys above.
		/// </summary>
		[Export("ConfirmDeleteProfile_Text")]
		public string ConfirmDeleteProfile_Text {
			get {
				return Resources.ConfirmDeleteProfile_Text;
			}
		}

		/// <summary>
		/// The ConnectionAction group has four keys: Connected, Done and Found device, plus
		/// ReadConfig. Code that reports connection progress picks the key for each step itself.
		/// </summary>
		[Export("ConnectionActionConnectedDevice")]
		public string ConnectionActionConnectedDevice {
			get {
				return Resources.ConnectionActionConnectedDevice;
			}
		}

		[Export("ConnectionActionDoneDevice")]
		public string ConnectionActionDoneDevice {
			get {
				return Resources.ConnectionActionDoneDevice;
			}
		}

		[Export("ConnectionActionFoundDevice")]
		public string ConnectionActionFoundDevice {
			get {
				return Resources.ConnectionActionFoundDevice;
			}
		}

		[Export("ConnectionActionReadConfig")]
		public string ConnectionActionReadConfig {
			get {
				return Resources.ConnectionActionReadConfig;
			}
		}

		/// <summary>
		/// This default profile name is a different key from ProfileDefault_Content further down.
		/// </summary>
		[Export("DefaultProfileName")]
		public string DefaultProfileName {
			get {
				return Resources.DefaultProfileName;
			}
		}

		/// <summary>
		/// The key is used exactly as spelled, "DefualtButton_Content"; a request spelled any other
		/// way fails.
		/// </summary>
		[Export("DefualtButton_Content")]
		public string DefualtButton_Content {
			get {
				return Resources.DefualtButton_Content;
			}
		}

		[Export("Delete_Text")]
		public string Delete_Text {
			get {
				return Resources.Delete_Text;
			}
		}

		/// <summary>
		/// This is the heading text for the device selector, forwarded with no change.
		/// </summary>
		[Export("DeviceSelectorConnectedDevices_Text")]
		public string DeviceSelectorConnectedDevices_Text {
			get {
				return Resources.DeviceSelectorConnectedDevices_Text;
			}
		}

		/// <summary>
		/// The unexpected-detach content and title are two keys, declared content first.
		/// </summary>
		[Export("DeviceUnexpectedlyDetachedContent")]
		public string DeviceUnexpectedlyDetachedContent {
			get {
				return Resources.DeviceUnexpectedlyDetachedContent;
			}
		}

		[Export("DeviceUnexpectedlyDetachedTitle")]
		public string DeviceUnexpectedlyDetachedTitle {
			get {
				return Resources.DeviceUnexpectedlyDetachedTitle;
			}
		}

		/// <summary>
		/// This is a tooltip text only; the class builds no link from it.
		/// </summary>
		[Export("DeviceURL_ToolTip")]
		public string DeviceURL_ToolTip {
			get {
				return Resources.DeviceURL_ToolTip;
			}
		}

		/// <summary>
		/// The Divide text and Multiply_Text further down are separate keys; they are not adjacent
		/// in the list.
		/// </summary>
		[Export("Divide_Text")]
		public string Divide_Text {
			get {
				return Resources.Divide_Text;
			}
		}

		/// <summary>
		/// This is the general edge-scroll label. The EdgeScroll keys after it cover circular,
		/// function, inversion, precision, start and switch texts.
		/// </summary>
		[Export("EdgeScroll_Text")]
		public string EdgeScroll_Text {
			get {
				return Resources.EdgeScroll_Text;
			}
		}

		/// <summary>
		/// The Circular pair is separate from the TrueCircular pair further down;
		/// "EdgeScrollCircular" is a prefix of neither key, since "True" comes first in the other.
		/// </summary>
		[Export("EdgeScrollCircular_ToolTip")]
		public string EdgeScrollCircular_ToolTip {
			get {
				return Resources.EdgeScrollCircular_ToolTip;
			}
		}

		[Export("EdgeScrollCircular_Text")]
		public string EdgeScrollCircular_Text {
			get {
				return Resources.EdgeScrollCircular_Text;
			}
		}

		[Export("EdgeScrollFunction_ToolTip")]
		public string EdgeScrollFunction_ToolTip {
			get {
				return Resources.EdgeScrollFunction_ToolTip;
			}
		}

		[Export("EdgeScrollFunction_Text")]
		public string EdgeScrollFunction_Text {
			get {
				return Resources.EdgeScrollFunction_Text;
			}
		}

		[Export("EdgeScrollInversion_ToolTip")]
		public string EdgeScrollInversion_ToolTip {
			get {
				return Resources.EdgeScrollInversion_ToolTip;
			}
		}

		[Export("EdgeScrollInversion_Text")]
		public string EdgeScrollInversion_Text {
			get {
				return Resources.EdgeScrollInversion_Text;
			}
		}

		/// <summary>
		/// The precision group has a tooltip and a text, plus three level keys: Enhanced, Fast and
		/// Normal. A selector listing the levels reads all three.
		/// </summary>
		[Export("EdgeScrollPrecision_ToolTip")]
		public string EdgeScrollPrecision_ToolTip {
			get {
				return Resources.EdgeScrollPrecision_ToolTip;
			}
		}

		[Export("EdgeScrollPrecision_Text")]
		public string EdgeScrollPrecision_Text {
			get {
				return Resources.EdgeScrollPrecision_Text;
			}
		}

		[Export("EdgeScrollPrecisionEnhanced_Text")]
		public string EdgeScrollPrecisionEnhanced_Text {
			get {
				return Resources.EdgeScrollPrecisionEnhanced_Text;
			}
		}

		[Export("EdgeScrollPrecisionFast_Text")]
		public string EdgeScrollPrecisionFast_Text {
			get {
				return Resources.EdgeScrollPrecisionFast_Text;
			}
		}

		[Export("EdgeScrollPrecisionNormal_Text")]
		public string EdgeScrollPrecisionNormal_Text {
			get {
				return Resources.EdgeScrollPrecisionNormal_Text;
			}
		}

		/// <summary>
		/// The key is used exactly as spelled, with "Allways", for both the tooltip and the text
		/// member.
		/// </summary>
		[Export("EdgeScrollStartAllways_ToolTip")]
		public string EdgeScrollStartAllways_ToolTip {
			get {
				return Resources.EdgeScrollStartAllways_ToolTip;
			}
		}

		[Export("EdgeScrollStartAllways_Text")]
		public string EdgeScrollStartAllways_Text {
			get {
				return Resources.EdgeScrollStartAllways_Text;
			}
		}

		/// <summary>
		/// The EdgeScrollSwitch header, off content and on content are laid out like ClickSwitch
		/// but carry their own texts.
		/// </summary>
		[Export("EdgeScrollSwitch_Header")]
		public string EdgeScrollSwitch_Header {
			get {
				return Resources.EdgeScrollSwitch_Header;
			}
		}

		[Export("EdgeScrollSwitch_OffContent")]
		public string EdgeScrollSwitch_OffContent {
			get {
				return Resources.EdgeScrollSwitch_OffContent;
			}
		}

		[Export("EdgeScrollSwitch_OnContent")]
		public string EdgeScrollSwitch_OnContent {
			get {
				return Resources.EdgeScrollSwitch_OnContent;
			}
		}

		/// <summary>
		/// TrueCircular has its own tooltip and text keys, independent of the Circular pair.
		/// </summary>
		[Export("EdgeScrollTrueCircular_ToolTip")]
		public string EdgeScrollTrueCircular_ToolTip {
			get {
				return Resources.EdgeScrollTrueCircular_ToolTip;
			}
		}

		[Export("EdgeScrollTrueCircular_Text")]
		public string EdgeScrollTrueCircular_Text {
			get {
				return Resources.EdgeScrollTrueCircular_Text;
			}
		}

		/// <summary>
		/// The EdgeSwitch group has four keys: tooltip, header, off content and on content.
		/// </summary>
		[Export("EdgeSwitch_ToolTip")]
		public string EdgeSwitch_ToolTip {
			get {
				return Resources.EdgeSwitch_ToolTip;
			}
		}

		[Export("EdgeSwitch_Header")]
		public string EdgeSwitch_Header {
			get {
				return Resources.EdgeSwitch_Header;
			}
		}

		[Export("EdgeSwitch_OffContent")]
		public string EdgeSwitch_OffContent {
			get {
				return Resources.EdgeSwitch_OffContent;
			}
		}

		[Export("EdgeSwitch_OnContent")]
		public string EdgeSwitch_OnContent {
			get {
				return Resources.EdgeSwitch_OnContent;
			}
		}

		/// <summary>
		/// The EditProfile tooltip and text are a pair, forwarded unchanged.
		/// </summary>
		[Export("EditProfile_ToolTip")]
		public string EditProfile_ToolTip {
			get {
				return Resources.EditProfile_ToolTip;
			}
		}

		[Export("EditProfile_Text")]
		public string EditProfile_Text {
			get {
				return Resources.EditProfile_Text;
			}
		}

		/// <summary>
		/// The EndSwitch group has the same four-key layout as EdgeSwitch. More EndSwitch keys
		/// follow for detection, header text, reduce-contact and speed.
		/// </summary>
		[Export("EndSwitch_ToolTip")]
		public string EndSwitch_ToolTip {
			get {
				return Resources.EndSwitch_ToolTip;
			}
		}

		[Export("EndSwitch_Header")]
		public string EndSwitch_Header {
			get {
				return Resources.EndSwitch_Header;
			}
		}

		[Export("EndSwitch_OffContent")]
		public string EndSwitch_OffContent {
			get {
				return Resources.EndSwitch_OffContent;
			}
		}

		[Export("EndSwitch_OnContent")]
		public string EndSwitch_OnContent {
			get {
				return Resources.EndSwitch_OnContent;
			}
		}

		/// <summary>
		/// The Detection tooltip and text are a pair.
		/// </summary>
		[Export("EndSwitchDetection_ToolTip")]
		public string EndSwitchDetection_ToolTip {
			get {
				return Resources.EndSwitchDetection_ToolTip;
			}
		}

		[Export("EndSwitchDetection_Text")]
		public string EndSwitchDetection_Text {
			get {
				return Resources.EndSwitchDetection_Text;
			}
		}

		/// <summary>
		/// This EndSwitch header text is distinct from EndSwitch_Header two members above and from
		/// OpticsEndSwitchHeader_Text further down.
		/// </summary>
		[Export("EndSwitchHeader_Text")]
		public string EndSwitchHeader_Text {
			get {
				return Resources.EndSwitchHeader_Text;
			}
		}

		[Export("EndSwitchReduceContact_ToolTip")]
		public string EndSwitchReduceContact_ToolTip {
			get {
				return Resources.EndSwitchReduceContact_ToolTip;
			}
		}

		[Export("EndSwitchReduceContact_Text")]
		public string EndSwitchReduceContact_Text {
			get {
				return Resources.EndSwitchReduceContact_Text;
			}
		}

		/// <summary>
		/// The speed group has four keys: a plain text, AcceleratingOff, Alt and a combo tooltip. A
		/// speed list reads each option key separately.
		/// </summary>
		[Export("EndSwitchSpeed_Text")]
		public string EndSwitchSpeed_Text {
			get {
				return Resources.EndSwitchSpeed_Text;
			}
		}

		[Export("EndSwitchSpeedAcceleratingOff_Text")]
		public string EndSwitchSpeedAcceleratingOff_Text {
			get {
				return Resources.EndSwitchSpeedAcceleratingOff_Text;
			}
		}

		[Export("EndSwitchSpeedAlt_Text")]
		public string EndSwitchSpeedAlt_Text {
			get {
				return Resources.EndSwitchSpeedAlt_Text;
			}
		}

		[Export("EndSwitchSpeedCombo_ToolTip")]
		public string EndSwitchSpeedCombo_ToolTip {
			get {
				return Resources.EndSwitchSpeedCombo_ToolTip;
			}
		}

		/// <summary>
		/// The enhance-precision text sits next to the EnhanceLess and EnhanceMore keys, which are
		/// two separate values.
		/// </summary>
		[Export("EnhanceCursorPrecision_Text")]
		public string EnhanceCursorPrecision_Text {
			get {
				return Resources.EnhanceCursorPrecision_Text;
			}
		}

		[Export("EnhanceLess_Text")]
		public string EnhanceLess_Text {
			get {
				return Resources.EnhanceLess_Text;
			}
		}

		[Export("EnhanceMore_Text")]
		public string EnhanceMore_Text {
			get {
				return Resources.EnhanceMore_Text;
			}
		}

		/// <summary>
		/// The EnterKeyboardShortcut pair is distinct from EnterShortcut_Text on the following
		/// member.
		/// </summary>
		[Export("EnterKeyboardShortcut_ToolTip")]
		public string EnterKeyboardShortcut_ToolTip {
			get {
				return Resources.EnterKeyboardShortcut_ToolTip;
			}
		}

		[Export("EnterKeyboardShortcut_Text")]
		public string EnterKeyboardShortcut_Text {
			get {
				return Resources.EnterKeyboardShortcut_Text;
			}
		}

		[Export("EnterShortcut_Text")]
		public string EnterShortcut_Text {
			get {
				return Resources.EnterShortcut_Text;
			}
		}

		/// <summary>
		/// The signature prompt key has no suffix, unlike EnterSignatureHeader_Text beside it.
		/// </summary>
		[Export("EnterSignature")]
		public string EnterSignature {
			get {
				return Resources.EnterSignature;
			}
		}

		[Export("EnterSignatureHeader_Text")]
		public string EnterSignatureHeader_Text {
			get {
				return Resources.EnterSignatureHeader_Text;
			}
		}

		/// <summary>
		/// This is the bare Error key. It returns Resources.Error only and never one of the
		/// numbered messages below.
		/// </summary>
		[Export("Error")]
		public string Error {
			get {
				return Resources.Error;
			}
		}

		/// <summary>
		/// The numbered keys are literal strings. A caller building "Error" plus a code matches
		/// only 11, 12, 13 and 131: code 13 gives "Error13", code 131 gives "Error131", and code 14
		/// gives "Error14", which nothing exports.
		/// </summary>
		[Export("Error11")]
		public string Error11 {
			get {
				return Resources.Error11;
			}
		}

		[Export("Error12")]
		public string Error12 {
			get {
				return Resources.Error12;
			}
		}

		[Export("Error13")]
		public string Error13 {
			get {
				return Resources.Error13;
			}
		}

		/// <summary>
		/// Error13_No and Error13_Yes are separate from Error13 itself. Code that wants the Error13
		/// text together with both answers has to read three keys.
		/// </summary>
		[Export("Error13_No")]
		public string Error13_No {
			get {
				return Resources.Error13_No;
			}
		}

		[Export("Error13_Yes")]
		public string Error13_Yes {
			get {
				return Resources.Error13_Yes;
			}
		}

		/// <summary>
		/// Error131 is an independent key, not Error13 with an index, and it reads its own
		/// Resources member.
		/// </summary>
		[Export("Error131")]
		public string Error131 {
			get {
				return Resources.Error131;
			}
		}

		/// <summary>
		/// The key ends in a lowercase c. Because keys are case-sensitive, "Error13C" is not found.
		/// </summary>
		[Export("Error13c")]
		public string Error13c {
			get {
				return Resources.Error13c;
			}
		}

		/// <summary>
		/// This key without the AppBar prefix reads a different Resources member than
		/// AppBarExportProfileToFile_ToolTip.
		/// </summary>
		[Export("ExportProfileToFile_ToolTip")]
		public string ExportProfileToFile_ToolTip {
			get {
				return Resources.ExportProfileToFile_ToolTip;
			}
		}

		/// <summary>
		/// The disabled-function text is returned as is; whether a function is disabled is not
		/// known to this class.
		/// </summary>
		[Export("FunctionDisabled")]
		public string FunctionDisabled {
			get {
				return Resources.FunctionDisabled;
			}
		}

		/// <summary>
		/// This function-keys label is distinct from ActionNameShortCutFunctionKeys_Text above.
		/// </summary>
		[Export("FunctionKeys_Text")]
		public string FunctionKeys_Text {
			get {
				return Resources.FunctionKeys_Text;
			}
		}

		/// <summary>
		/// Help_ToolTip and Help_Label are separate from the AppBarHelp pair, with help_url
		/// declared between them.
		/// </summary>
		[Export("Help_ToolTip")]
		public string Help_ToolTip {
			get {
				return Resources.Help_ToolTip;
			}
		}

		/// <summary>
		/// The key is lowercase, and the getter returns plain text. Nothing here checks that the
		/// text is a well-formed address, so a caller turning it into a URL has to handle a string
		/// that does not parse.
		/// </summary>
		[Export("help_url")]
		public string help_url {
			get {
				return Resources.help_url;
			}
		}

		[Export("Help_Label")]
		public string Help_Label {
			get {
				return Resources.Help_Label;
			}
		}

		/// <summary>
		/// This is another lowercase address key. It is independent of URLhomepage near the end,
		/// and nothing keeps the two values equal.
		/// </summary>
		[Export("home_url")]
		public string home_url {
			get {
				return Resources.home_url;
			}
		}

		/// <summary>
		/// ImportButton_Content and ImportProfile_Text are two independent import texts, apart from
		/// the AppBar import keys.
		/// </summary>
		[Export("ImportButton_Content")]
		public string ImportButton_Content {
			get {
				return Resources.ImportButton_Content;
			}
		}

		[Export("ImportProfile_Text")]
		public string ImportProfile_Text {
			get {
				return Resources.ImportProfile_Text;
			}
		}

		[Export("ImportProfileFromFile_ToolTip")]
		public string ImportProfileFromFile_ToolTip {
			get {
				return Resources.ImportProfileFromFile_ToolTip;
			}
		}

		/// <summary>
		/// The Internal keys are ordinary exported keys like all the others; the prefix does not
		/// hide them from native callers.
		/// </summary>
		[Export("InternalDontUseUSB_ToolTip")]
		public string InternalDontUseUSB_ToolTip {
			get {
				return Resources.InternalDontUseUSB_ToolTip;
			}
		}

		[Export("InternalDontUseUSB_Text")]
		public string InternalDontUseUSB_Text {
			get {
				return Resources.InternalDontUseUSB_Text;
			}
		}

		/// <summary>
		/// The activation-keys tooltip and text are a pair.
		/// </summary>
		[Export("KeyboardActivationKeys_ToolTip")]
		public string KeyboardActivationKeys_ToolTip {
			get {
				return Resources.KeyboardActivationKeys_ToolTip;
			}
		}

		[Export("KeyboardActivationKeys_Text")]
		public string KeyboardActivationKeys_Text {
			get {
				return Resources.KeyboardActivationKeys_Text;
			}
		}

		/// <summary>
		/// The KeyboardButton tooltips are the base tooltip plus an Fn variant and a
		/// SwapFunctionKeys variant, three separate keys.
		/// </summary>
		[Export("KeyboardButton_ToolTip")]
		public string KeyboardButton_ToolTip {
			get {
				return Resources.KeyboardButton_ToolTip;
			}
		}

		[Export("KeyboardButtonFn_ToolTip")]
		public string KeyboardButtonFn_ToolTip {
			get {
				return Resources.KeyboardButtonFn_ToolTip;
			}
		}

		[Export("KeyboardButtonSwapFunctionKeys_ToolTip")]
		public string KeyboardButtonSwapFunctionKeys_ToolTip {
			get {
				return Resources.KeyboardButtonSwapFunctionKeys_ToolTip;
			}
		}

		/// <summary>
		/// Each of these keyboard texts reads its own Resources member.
		/// </summary>
		[Export("KeyboardFnInverted_Text")]
		public string KeyboardFnInverted_Text {
			get {
				return Resources.KeyboardFnInverted_Text;
			}
		}

		[Export("KeyboardFunction_Text")]
		public string KeyboardFunction_Text {
			get {
				return Resources.KeyboardFunction_Text;
			}
		}

		[Export("KeyboardKey_Text")]
		public string KeyboardKey_Text {
			get {
				return Resources.KeyboardKey_Text;
			}
		}

		/// <summary>
		/// The modifier error has a caption key and a text key, so a message box needs both reads.
		/// </summary>
		[Export("KeyboardModifierErrorCaption")]
		public string KeyboardModifierErrorCaption {
			get {
				return Resources.KeyboardModifierErrorCaption;
			}
		}

		[Export("KeyboardModifierErrorText")]
		public string KeyboardModifierErrorText {
			get {
				return Resources.KeyboardModifierErrorText;
			}
		}

		/// <summary>
		/// The no-space-left caption and text are a separate pair from
		/// CanChangeErrorNoSpaceLeftOnDevice above.
		/// </summary>
		[Export("KeyboardNoSpaceLeftCaption")]
		public string KeyboardNoSpaceLeftCaption {
			get {
				return Resources.KeyboardNoSpaceLeftCaption;
			}
		}

		[Export("KeyboardNoSpaceLeftText")]
		public string KeyboardNoSpaceLeftText {
			get {
				return Resources.KeyboardNoSpaceLeftText;
			}
		}

		/// <summary>
		/// The key starts lowercase, so it must be requested as "languageLabel_Text".
		/// </summary>
		[Export("languageLabel_Text")]
		public string languageLabel_Text {
			get {
				return Resources.languageLabel_Text;
			}
		}

		/// <summary>
		/// This is another lowercase key; "Link_ToolTip" would not match it.
		/// </summary>
		[Export("link_ToolTip")]
		public string link_ToolTip {
			get {
				return Resources.link_ToolTip;
			}
		}

		/// <summary>
		/// This is the macros label, forwarded unchanged.
		/// </summary>
		[Export("Macros_Text")]
		public string Macros_Text {
			get {
				return Resources.Macros_Text;
			}
		}

		/// <summary>
		/// This bare key is distinct from ActionNameMediaButtons_Text and the
		/// ActionNameMediaButton... keys.
		/// </summary>
		[Export("MediaButton")]
		public string MediaButton {
			get {
				return Resources.MediaButton;
			}
		}

		[Export("Multiply_Text")]
		public string Multiply_Text {
			get {
				return Resources.Multiply_Text;
			}
		}

		/// <summary>
		/// This message text is returned as is; reconnecting is not handled here.
		/// </summary>
		[Export("MustReconnectBLE")]
		public string MustReconnectBLE {
			get {
				return Resources.MustReconnectBLE;
			}
		}

		/// <summary>
		/// The NewFirmware group has a tooltip, a content key and a dialog group of text, title,
		/// yes and no. A dialog built from it reads four keys.
		/// </summary>
		[Export("NewFirmware_ToolTip")]
		public string NewFirmware_ToolTip {
			get {
				return Resources.NewFirmware_ToolTip;
			}
		}

		[Export("NewFirmwareContent")]
		public string NewFirmwareContent {
			get {
				return Resources.NewFirmwareContent;
			}
		}

		[Export("NewFirmwareDialog")]
		public string NewFirmwareDialog {
			get {
				return Resources.NewFirmwareDialog;
			}
		}

		[Export("NewFirmwareDialogNo")]
		public string NewFirmwareDialogNo {
			get {
				return Resources.NewFirmwareDialogNo;
			}
		}

		[Export("NewFirmwareDialogTitle")]
		public string NewFirmwareDialogTitle {
			get {
				return Resources.NewFirmwareDialogTitle;
			}
		}

		[Export("NewFirmwareDialogYes")]
		public string NewFirmwareDialogYes {
			get {
				return Resources.NewFirmwareDialogYes;
			}
		}

		/// <summary>
		/// The firmware error dialog has three keys: text, title and an Unknown variant. Choosing
		/// between the text and the Unknown variant is up to the caller.
		/// </summary>
		[Export("NewFirmwareErrorDialog")]
		public string NewFirmwareErrorDialog {
			get {
				return Resources.NewFirmwareErrorDialog;
			}
		}

		[Export("NewFirmwareErrorDialogTitle")]
		public string NewFirmwareErrorDialogTitle {
			get {
				return Resources.NewFirmwareErrorDialogTitle;
			}
		}

		[Export("NewFirmwareErrorDialogUnknown")]
		public string NewFirmwareErrorDialogUnknown {
			get {
				return Resources.NewFirmwareErrorDialogUnknown;
			}
		}

		[Export("NewLannoVelVersionCaption")]
		public string NewLannoVelVersionCaption {
			get {
				return Resources.NewLannoVelVersionCaption;
			}
		}

		[Export("NewLannoVelVersionText")]
		public string NewLannoVelVersionText {
			get {
				return Resources.NewLannoVelVersionText;
			}
		}

		/// <summary>
		/// NewProfile_ToolTip and NewProfile_Label are separate from the AppBarCreateProfile keys.
		/// </summary>
		[Export("NewProfile_ToolTip")]
		public string NewProfile_ToolTip {
			get {
				return Resources.NewProfile_ToolTip;
			}
		}

		[Export("NewProfile_Label")]
		public string NewProfile_Label {
			get {
				return Resources.NewProfile_Label;
			}
		}

		/// <summary>
		/// No_Content is independent of ButtonNo_Content and Error13_No.
		/// </summary>
		[Export("No_Content")]
		public string No_Content {
			get {
				return Resources.No_Content;
			}
		}

		/// <summary>
		/// The NoDevice group has four keys: attach text, connected text, a link target and link
		/// content. The target and the visible link text come from two different keys.
		/// </summary>
		[Export("NoDeviceAttach_Text")]
		public string NoDeviceAttach_Text {
			get {
				return Resources.NoDeviceAttach_Text;
			}
		}

		[Export("NoDeviceConnected_Text")]
		public string NoDeviceConnected_Text {
			get {
				return Resources.NoDeviceConnected_Text;
			}
		}

		/// <summary>
		/// The link target is returned as plain text and is never parsed here, so a malformed value
		/// only shows up where the caller converts it.
		/// </summary>
		[Export("NoDeviceLink_NavigateUri")]
		public string NoDeviceLink_NavigateUri {
			get {
				return Resources.NoDeviceLink_NavigateUri;
			}
		}

		[Export("NoDevicePageLink_Content")]
		public string NoDevicePageLink_Content {
			get {
				return Resources.NoDevicePageLink_Content;
			}
		}

		/// <summary>
		/// The not-accessible caption and text are a pair read separately.
		/// </summary>
		[Export("DeviceNotAccessibleCaption")]
		public string DeviceNotAccessibleCaption {
			get {
				return Resources.DeviceNotAccessibleCaption;
			}
		}

		[Export("DeviceNotAccessibleText")]
		public string DeviceNotAccessibleText {
			get {
				return Resources.DeviceNotAccessibleText;
			}
		}

		/// <summary>
		/// This OK text key has no suffix.
		/// </summary>
		[Export("OkButtonText")]
		public string OkButtonText {
			get {
				return Resources.OkButtonText;
			}
		}

		/// <summary>
		/// The Optics header keys cover edge scroll, end switch, mouse and wheel. Each is a
		/// separate _Text member.
		/// </summary>
		[Export("OpticsEdgeScrollHeader_Text")]
		public string OpticsEdgeScrollHeader_Text {
			get {
				return Resources.OpticsEdgeScrollHeader_Text;
			}
		}

		[Export("OpticsEndSwitchHeader_Text")]
		public string OpticsEndSwitchHeader_Text {
			get {
				return Resources.OpticsEndSwitchHeader_Text;
			}
		}

		/// <summary>
		/// The mouse click-function tooltip and text are a pair. A roller click-function text,
		/// OpticsRollerClickFunction_Text, follows later with no tooltip key.
		/// </summary>
		[Export("OpticsMouseClickFunction_ToolTip")]
		public string OpticsMouseClickFunction_ToolTip {
			get {
				return Resources.OpticsMouseClickFunction_ToolTip;
			}
		}

		[Export("OpticsMouseClickFunction_Text")]
		public string OpticsMouseClickFunction_Text {
			get {
				return Resources.OpticsMouseClickFunction_Text;
			}
		}

		[Export("OpticsMouseHeader_Text")]
		public string OpticsMouseHeader_Text {
			get {
				return Resources.OpticsMouseHeader_Text;
			}
		}

		/// <summary>
		/// The inhibit-delay pair returns text only; the delay value itself is not part of this
		/// class.
		/// </summary>
		[Export("OpticsMouseInhibitDelay_ToolTip")]
		public string OpticsMouseInhibitDelay_ToolTip {
			get {
				return Resources.OpticsMouseInhibitDelay_ToolTip;
			}
		}

		[Export("OpticsMouseInhibitDelay_Text")]
		public string OpticsMouseInhibitDelay_Text {
			get {
				return Resources.OpticsMouseInhibitDelay_Text;
			}
		}

		/// <summary>
		/// The invert-axis pair is separate from the wheel's InvertScrollDirection pair further
		/// down.
		/// </summary>
		[Export("OpticsMouseInvertAxis_ToolTip")]
		public string OpticsMouseInvertAxis_ToolTip {
			get {
				return Resources.OpticsMouseInvertAxis_ToolTip;
			}
		}

		[Export("OpticsMouseInvertAxis_Text")]
		public string OpticsMouseInvertAxis_Text {
			get {
				return Resources.OpticsMouseInvertAxis_Text;
			}
		}

		/// <summary>
		/// Mouse sensitivity and wheel sensitivity are two independent key pairs.
		/// </summary>
		[Export("OpticsMouseSensitivity_ToolTip")]
		public string OpticsMouseSensitivity_ToolTip {
			get {
				return Resources.OpticsMouseSensitivity_ToolTip;
			}
		}

		[Export("OpticsMouseSensitivity_Text")]
		public string OpticsMouseSensitivity_Text {
			get {
				return Resources.OpticsMouseSensitivity_Text;
			}
		}

		/// <summary>
		/// This swap-buttons pair is separate from SwapButtons_Text and its Yes and No keys near
		/// the end.
		/// </summary>
		[Export("OpticsMouseSwapButtons_ToolTip")]
		public string OpticsMouseSwapButtons_ToolTip {
			get {
				return Resources.OpticsMouseSwapButtons_ToolTip;
			}
		}

		[Export("OpticsMouseSwapButtons_Text")]
		public string OpticsMouseSwapButtons_Text {
			get {
				return Resources.OpticsMouseSwapButtons_Text;
			}
		}

		/// <summary>
		/// This roller click-function key has no _ToolTip partner, while the wheel click function
		/// just below has one.
		/// </summary>
		[Export("OpticsRollerClickFunction_Text")]
		public string OpticsRollerClickFunction_Text {
			get {
				return Resources.OpticsRollerClickFunction_Text;
			}
		}

		[Export("OpticsWheelClickFunction_ToolTip")]
		public string OpticsWheelClickFunction_ToolTip {
			get {
				return Resources.OpticsWheelClickFunction_ToolTip;
			}
		}

		[Export("OpticsWheelClickFunction_Text")]
		public string OpticsWheelClickFunction_Text {
			get {
				return Resources.OpticsWheelClickFunction_Text;
			}
		}

		/// <summary>
		/// The wheel enable pair is returned as text only.
		/// </summary>
		[Export("OpticsWheelEnable_ToolTip")]
		public string OpticsWheelEnable_ToolTip {
			get {
				return Resources.OpticsWheelEnable_ToolTip;
			}
		}

		[Export("OpticsWheelEnable_Text")]
		public string OpticsWheelEnable_Text {
			get {
				return Resources.OpticsWheelEnable_Text;
			}
		}

		[Export("OpticsWheelHeader_Text")]
		public string OpticsWheelHeader_Text {
			get {
				return Resources.OpticsWheelHeader_Text;
			}
		}

		[Export("OpticsWheelInvertScrollDirection_ToolTip")]
		public string OpticsWheelInvertScrollDirection_ToolTip {
			get {
				return Resources.OpticsWheelInvertScrollDirection_ToolTip;
			}
		}

		/// <summary>
		/// This text is the partner of the invert-direction tooltip declared just before it.
		/// </summary>
		[Export("OpticsWheelInvertScrollDirection_Text")]
		public string OpticsWheelInvertScrollDirection_Text {
			get {
				return Resources.OpticsWheelInvertScrollDirection_Text;
			}
		}

		[Export("OpticsWheelSensitivity_ToolTip")]
		public string OpticsWheelSensitivity_ToolTip {
			get {
				return Resources.OpticsWheelSensitivity_ToolTip;
			}
		}

		[Export("OpticsWheelSensitivity_Text")]
		public string OpticsWheelSensitivity_Text {
			get {
				return Resources.OpticsWheelSensitivity_Text;
			}
		}

		/// <summary>
		/// The PivotItem keys are eight labels declared together: Advanced, EdgeScroll, EndSwitch,
		/// Keyboard, Miscellaneous, Mouse, ShiftFunctions and SwitchScreen. Two more, Internal and
		/// LiveData, are declared far below.
		/// </summary>
		[Export("PivotItemAdvanced_Text")]
		public string PivotItemAdvanced_Text {
			get {
				return Resources.PivotItemAdvanced_Text;
			}
		}

		[Export("PivotItemEdgeScroll_Text")]
		public string PivotItemEdgeScroll_Text {
			get {
				return Resources.PivotItemEdgeScroll_Text;
			}
		}

		[Export("PivotItemEndSwitch_Text")]
		public string PivotItemEndSwitch_Text {
			get {
				return Resources.PivotItemEndSwitch_Text;
			}
		}

		[Export("PivotItemKeyboard_Text")]
		public string PivotItemKeyboard_Text {
			get {
				return Resources.PivotItemKeyboard_Text;
			}
		}

		[Export("PivotItemMiscellaneous_Text")]
		public string PivotItemMiscellaneous_Text {
			get {
				return Resources.PivotItemMiscellaneous_Text;
			}
		}

		[Export("PivotItemMouse_Text")]
		public string PivotItemMouse_Text {
			get {
				return Resources.PivotItemMouse_Text;
			}
		}

		[Export("PivotItemShiftFunctions_Text")]
		public string PivotItemShiftFunctions_Text {
			get {
				return Resources.PivotItemShiftFunctions_Text;
			}
		}

		[Export("PivotItemSwitchScreen_Text")]
		public string PivotItemSwitchScreen_Text {
			get {
				return Resources.PivotItemSwitchScreen_Text;
			}
		}

		/// <summary>
		/// Profile_Text is distinct from AppBarProfile_Text, and ProfileDefault_Content differs
		/// from DefaultProfileName.
		/// </summary>
		[Export("Profile_Text")]
		public string Profile_Text {
			get {
				return Resources.Profile_Text;
			}
		}

		[Export("ProfileDefault_Content")]
		public string ProfileDefault_Content {
			get {
				return Resources.ProfileDefault_Content;
			}
		}

		/// <summary>
		/// This is a second profile content key, read on its own.
		/// </summary>
		[Export("ProfileOffice_Content")]
		public string ProfileOffice_Content {
			get {
				return Resources.ProfileOffice_Content;
			}
		}

		/// <summary>
		/// The remove-profile tooltip is separate from the AppBarDeleteProfile keys.
		/// </summary>
		[Export("RemoveProfile_ToolTip")]
		public string RemoveProfile_ToolTip {
			get {
				return Resources.RemoveProfile_ToolTip;
			}
		}

		[Export("RestoreProfile_Label")]
		public string RestoreProfile_Label {
			get {
				return Resources.RestoreProfile_Label;
			}
		}

		/// <summary>
		/// The key is lowercase; "Rssi_ToolTip" would not match it.
		/// </summary>
		[Export("rssi_ToolTip")]
		public string rssi_ToolTip {
			get {
				return Resources.rssi_ToolTip;
			}
		}

		[Export("Save_Content")]
		public string Save_Content {
			get {
				return Resources.Save_Content;
			}
		}

		[Export("SaveButton_Content")]
		public string SaveButton_Content {
			get {
				return Resources.SaveButton_Content;
			}
		}

		/// <summary>
		/// SaveProfile_ToolTip and SaveProfile_Label are separate from the AppBarSaveProfile pair.
		/// </summary>
		[Export("SaveProfile_ToolTip")]
		public string SaveProfile_ToolTip {
			get {
				return Resources.SaveProfile_ToolTip;
			}
		}

		[Export("SaveProfile_Label")]
		public string SaveProfile_Label {
			get {
				return Resources.SaveProfile_Label;
			}
		}

		[Export("SaveSignature_Label")]
		public string SaveSignature_Label {
			get {
				return Resources.SaveSignature_Label;
			}
		}

		/// <summary>
		/// Settings_Text is the general label. The Settings keys after it cover click level, click
		/// sound, device name, forgetting radio devices, mac mode, menu config, never-use-radio,
		/// swapping function keys and visual feedback.
		/// </summary>
		[Export("Settings_Text")]
		public string Settings_Text {
			get {
				return Resources.Settings_Text;
			}
		}

		/// <summary>
		/// This click-level text has no tooltip key, unlike InternalClickLevel further down.
		/// </summary>
		[Export("SettingsClickLevel_Text")]
		public string SettingsClickLevel_Text {
			get {
				return Resources.SettingsClickLevel_Text;
			}
		}

		[Export("SettingsClickSound_ToolTip")]
		public string SettingsClickSound_ToolTip {
			get {
				return Resources.SettingsClickSound_ToolTip;
			}
		}

		[Export("SettingsClickSound_Text")]
		public string SettingsClickSound_Text {
			get {
				return Resources.SettingsClickSound_Text;
			}
		}

		[Export("SettingsDeviceName_ToolTip")]
		public string SettingsDeviceName_ToolTip {
			get {
				return Resources.SettingsDeviceName_ToolTip;
			}
		}

		[Export("SettingsDeviceName_Text")]
		public string SettingsDeviceName_Text {
			get {
				return Resources.SettingsDeviceName_Text;
			}
		}

		/// <summary>
		/// ForgetRadioDevices has three keys: _ToolTip, _TT_Content and _Text. The _TT_Content key
		/// is distinct from _ToolTip and is read separately.
		/// </summary>
		[Export("SettingsForgetRadioDevices_ToolTip")]
		public string SettingsForgetRadioDevices_ToolTip {
			get {
				return Resources.SettingsForgetRadioDevices_ToolTip;
			}
		}

		[Export("SettingsForgetRadioDevices_TT_Content")]
		public string SettingsForgetRadioDevices_TT_Content {
			get {
				return Resources.SettingsForgetRadioDevices_TT_Content;
			}
		}

		[Export("SettingsForgetRadioDevices_Text")]
		public string SettingsForgetRadioDevices_Text {
			get {
				return Resources.SettingsForgetRadioDevices_Text;
			}
		}

		/// <summary>
		/// The mac-mode tooltip and text are a pair forwarded unchanged.
		/// </summary>
		[Export("SettingsMacMode_ToolTip")]
		public string SettingsMacMode_ToolTip {
			get {
				return Resources.SettingsMacMode_ToolTip;
			}
		}

		[Export("SettingsMacMode_Text")]
		public string SettingsMacMode_Text {
			get {
				return Resources.SettingsMacMode_Text;
			}
		}

		[Export("SettingsMenuConfig_ToolTip")]
		public string SettingsMenuConfig_ToolTip {
			get {
				return Resources.SettingsMenuConfig_ToolTip;
			}
		}

		[Export("SettingsMenuConfig_Text")]
		public string SettingsMenuConfig_Text {
			get {
				return Resources.SettingsMenuConfig_Text;
			}
		}

		[Export("SettingsNeverUseRadio_ToolTip")]
		public string SettingsNeverUseRadio_ToolTip {
			get {
				return Resources.SettingsNeverUseRadio_ToolTip;
			}
		}

		[Export("SettingsNeverUseRadio_Text")]
		public string SettingsNeverUseRadio_Text {
			get {
				return Resources.SettingsNeverUseRadio_Text;
			}
		}

		/// <summary>
		/// This pair is separate from KeyboardButtonSwapFunctionKeys_ToolTip above.
		/// </summary>
		[Export("SettingsSwapFunctionKeys_ToolTip")]
		public string SettingsSwapFunctionKeys_ToolTip {
			get {
				return Resources.SettingsSwapFunctionKeys_ToolTip;
			}
		}

		[Export("SettingsSwapFunctionKeys_Text")]
		public string SettingsSwapFunctionKeys_Text {
			get {
				return Resources.SettingsSwapFunctionKeys_Text;
			}
		}

		/// <summary>
		/// The key spells "FeedBack" with a capital B, and that is how it must be requested.
		/// </summary>
		[Export("SettingsVisualFeedBack_ToolTip")]
		public string SettingsVisualFeedBack_ToolTip {
			get {
				return Resources.SettingsVisualFeedBack_ToolTip;
			}
		}

		[Export("SettingsVisualFeedBack_Text")]
		public string SettingsVisualFeedBack_Text {
			get {
				return Resources.SettingsVisualFeedBack_Text;
			}
		}

		/// <summary>
		/// The shift-function button name is returned as is, with no per-button formatting.
		/// </summary>
		[Export("ShiftFunctionButtonName")]
		public string ShiftFunctionButtonName {
			get {
				return Resources.ShiftFunctionButtonName;
			}
		}

		/// <summary>
		/// ShortCut_ has a close-button text, a primary-button text and a title, the same layout as
		/// the TextString_ group further down.
		/// </summary>
		[Export("ShortCut_CloseButtonText")]
		public string ShortCut_CloseButtonText {
			get {
				return Resources.ShortCut_CloseButtonText;
			}
		}

		[Export("ShortCut_PrimaryButtonText")]
		public string ShortCut_PrimaryButtonText {
			get {
				return Resources.ShortCut_PrimaryButtonText;
			}
		}

		[Export("ShortCut_Title")]
		public string ShortCut_Title {
			get {
				return Resources.ShortCut_Title;
			}
		}

		/// <summary>
		/// The key starts lowercase and is distinct from ShortCut_Title and the ShortCut... texts.
		/// </summary>
		[Export("shortcutLabel_Text")]
		public string shortcutLabel_Text {
			get {
				return Resources.shortcutLabel_Text;
			}
		}

		[Export("ShortcutMacro_Text")]
		public string ShortcutMacro_Text {
			get {
				return Resources.ShortcutMacro_Text;
			}
		}

		[Export("ShortCutSelected_Text")]
		public string ShortCutSelected_Text {
			get {
				return Resources.ShortCutSelected_Text;
			}
		}

		/// <summary>
		/// The key is used exactly as spelled, "SlectImportButton_Content".
		/// </summary>
		[Export("SlectImportButton_Content")]
		public string SlectImportButton_Content {
			get {
				return Resources.SlectImportButton_Content;
			}
		}

		/// <summary>
		/// The SwapButtons group is No, Text and Yes; the Yes key comes last in declaration.
		/// </summary>
		[Export("SwapButtons_No")]
		public string SwapButtons_No {
			get {
				return Resources.SwapButtons_No;
			}
		}

		[Export("SwapButtons_Text")]
		public string SwapButtons_Text {
			get {
				return Resources.SwapButtons_Text;
			}
		}

		[Export("SwapButtons_Yes")]
		public string SwapButtons_Yes {
			get {
				return Resources.SwapButtons_Yes;
			}
		}

		/// <summary>
		/// The switch-screen edge keys cover BottomLeft, BottomRight, Left and Right. There are no
		/// top-edge keys here, so a caller asking for one gets the undefined-key exception through
		/// valueForKey:.
		/// </summary>
		[Export("SwitchScreenFromBottomLeftEdge_Text")]
		public string SwitchScreenFromBottomLeftEdge_Text {
			get {
				return Resources.SwitchScreenFromBottomLeftEdge_Text;
			}
		}

		[Export("SwitchScreenFromBottomRightEdge_Text")]
		public string SwitchScreenFromBottomRightEdge_Text {
			get {
				return Resources.SwitchScreenFromBottomRightEdge_Text;
			}
		}

		[Export("SwitchScreenFromLeftEdge_Text")]
		public string SwitchScreenFromLeftEdge_Text {
			get {
				return Resources.SwitchScreenFromLeftEdge_Text;
			}
		}

		[Export("SwitchScreenFromRightEdge_Text")]
		public string SwitchScreenFromRightEdge_Text {
			get {
				return Resources.SwitchScreenFromRightEdge_Text;
			}
		}

		/// <summary>
		/// InitialX and InitialY are two label keys; no coordinate values are held here.
		/// </summary>
		[Export("SwitchScreenInitialX_Text")]
		public string SwitchScreenInitialX_Text {
			get {
				return Resources.SwitchScreenInitialX_Text;
			}
		}

		[Export("SwitchScreenInitialY_Text")]
		public string SwitchScreenInitialY_Text {
			get {
				return Resources.SwitchScreenInitialY_Text;
			}
		}

		/// <summary>
		/// This slider tooltip stands alone, with no matching _Text key.
		/// </summary>
		[Export("SwitchScreenSlider_ToolTip")]
		public string SwitchScreenSlider_ToolTip {
			get {
				return Resources.SwitchScreenSlider_ToolTip;
			}
		}

		[Export("SwitchScreenSwitchScreen_Text")]
		public string SwitchScreenSwitchScreen_Text {
			get {
				return Resources.SwitchScreenSwitchScreen_Text;
			}
		}

		/// <summary>
		/// The TextString dialog has a close-button text, a primary-button text and a title, each
		/// its own key.
		/// </summary>
		[Export("TextString_CloseButtonText")]
		public string TextString_CloseButtonText {
			get {
				return Resources.TextString_CloseButtonText;
			}
		}

		[Export("TextString_PrimaryButtonText")]
		public string TextString_PrimaryButtonText {
			get {
				return Resources.TextString_PrimaryButtonText;
			}
		}

		[Export("TextString_Title")]
		public string TextString_Title {
			get {
				return Resources.TextString_Title;
			}
		}

		/// <summary>
		/// The key is all uppercase before the suffix, and case must match exactly.
		/// </summary>
		[Export("UNKNOWNDONGLE_Text")]
		public string UNKNOWNDONGLE_Text {
			get {
				return Resources.UNKNOWNDONGLE_Text;
			}
		}

		/// <summary>
		/// URLdownload, URLhelp and URLhomepage read different Resources members from help_url and
		/// home_url. Nothing here keeps them equal or checks that they parse as addresses.
		/// </summary>
		[Export("URLdownload")]
		public string URLdownload {
			get {
				return Resources.URLdownload;
			}
		}

		[Export("URLhelp")]
		public string URLhelp {
			get {
				return Resources.URLhelp;
			}
		}

		[Export("URLhomepage")]
		public string URLhomepage {
			get {
				return Resources.URLhomepage;
			}
		}

		/// <summary>
		/// The USB label is returned unchanged.
		/// </summary>
		[Export("USB_Text")]
		public string USB_Text {
			get {
				return Resources.USB_Text;
			}
		}

		/// <summary>
		/// Yes_Content is independent of ButtonYes_Content and Error13_Yes.
		/// </summary>
		[Export("Yes_Content")]
		public string Yes_Content {
			get {
				return Resources.Yes_Content;
			}
		}

		/// <summary>
		/// This key is declared here, away from the other NewFirmware keys. Its placement has no
		/// effect on lookup, but anyone collecting the firmware dialog texts has to include it as
		/// well.
		/// </summary>
		[Export("NewFirmwareDialogWarning")]
		public string NewFirmwareDialogWarning {
			get {
				return Resources.NewFirmwareDialogWarning;
			}
		}

		/// <summary>
		/// The static-speed text and tooltip are a pair, separate from the EndSwitchSpeed keys
		/// above.
		/// </summary>
		[Export("InternalEndSwitchStaticSpeed_Text")]
		public string InternalEndSwitchStaticSpeed_Text {
			get {
				return Resources.InternalEndSwitchStaticSpeed_Text;
			}
		}

		[Export("InternalEndSwitchStaticSpeed_ToolTip")]
		public string InternalEndSwitchStaticSpeed_ToolTip {
			get {
				return Resources.InternalEndSwitchStaticSpeed_ToolTip;
			}
		}

		/// <summary>
		/// BLE security mode has a text and a tooltip, plus four option keys: None, Encrypted,
		/// Keyboard and FixedPin. Nothing here converts a mode value to one of them, so the caller
		/// has to make that choice.
		/// </summary>
		[Export("InternalBLESecurityMode_Text")]
		public string InternalBLESecurityMode_Text {
			get {
				return Resources.InternalBLESecurityMode_Text;
			}
		}

		[Export("InternalBLESecurityMode_ToolTip")]
		public string InternalBLESecurityMode_ToolTip {
			get {
				return Resources.InternalBLESecurityMode_ToolTip;
			}
		}

		[Export("InternalBLESecurityModeNone_Text")]
		public string InternalBLESecurityModeNone_Text {
			get {
				return Resources.InternalBLESecurityModeNone_Text;
			}
		}

		[Export("InternalBLESecurityModeEncrypted_Text")]
		public string InternalBLESecurityModeEncrypted_Text {
			get {
				return Resources.InternalBLESecurityModeEncrypted_Text;
			}
		}

		[Export("InternalBLESecurityModeKeyboard_Text")]
		public string InternalBLESecurityModeKeyboard_Text {
			get {
				return Resources.InternalBLESecurityModeKeyboard_Text;
			}
		}

		[Export("InternalBLESecurityModeFixedPin_Text")]
		public string InternalBLESecurityModeFixedPin_Text {
			get {
				return Resources.InternalBLESecurityModeFixedPin_Text;
			}
		}

		/// <summary>
		/// The P-axis pair is returned as text; no axis setting is read here.
		/// </summary>
		[Export("InternalWheelUsePAxis_Text")]
		public string InternalWheelUsePAxis_Text {
			get {
				return Resources.InternalWheelUsePAxis_Text;
			}
		}

		[Export("InternalWheelUsePAxis_ToolTip")]
		public string InternalWheelUsePAxis_ToolTip {
			get {
				return Resources.InternalWheelUsePAxis_ToolTip;
			}
		}

		/// <summary>
		/// This Settings pair is declared among the Internal keys; declaration order has no effect
		/// on lookup.
		/// </summary>
		[Export("SettingsCanLockFnKey_Text")]
		public string SettingsCanLockFnKey_Text {
			get {
				return Resources.SettingsCanLockFnKey_Text;
			}
		}

		[Export("SettingsCanLockFnKey_ToolTip")]
		public string SettingsCanLockFnKey_ToolTip {
			get {
				return Resources.SettingsCanLockFnKey_ToolTip;
			}
		}

		/// <summary>
		/// The scroll-level text and tooltip are a pair.
		/// </summary>
		[Export("InternalScrollLevel_Text")]
		public string InternalScrollLevel_Text {
			get {
				return Resources.InternalScrollLevel_Text;
			}
		}

		[Export("InternalScrollLevel_ToolTip")]
		public string InternalScrollLevel_ToolTip {
			get {
				return Resources.InternalScrollLevel_ToolTip;
			}
		}

		/// <summary>
		/// ResetUSBRCOSC has three keys: _Text, _ToolTip and _TT_Content. The last one is separate
		/// from the tooltip and must be read on its own.
		/// </summary>
		[Export("InternalResetUSBRCOSC_Text")]
		public string InternalResetUSBRCOSC_Text {
			get {
				return Resources.InternalResetUSBRCOSC_Text;
			}
		}

		[Export("InternalResetUSBRCOSC_ToolTip")]
		public string InternalResetUSBRCOSC_ToolTip {
			get {
				return Resources.InternalResetUSBRCOSC_ToolTip;
			}
		}

		[Export("InternalResetUSBRCOSC_TT_Content")]
		public string InternalResetUSBRCOSC_TT_Content {
			get {
				return Resources.InternalResetUSBRCOSC_TT_Content;
			}
		}

		/// <summary>
		/// ResetRadioSN has the same three keys, declared _TT_Content first, which makes no
		/// difference to lookup.
		/// </summary>
		[Export("InternalResetRadioSN_TT_Content")]
		public string InternalResetRadioSN_TT_Content {
			get {
				return Resources.InternalResetRadioSN_TT_Content;
			}
		}

		[Export("InternalResetRadioSN_Text")]
		public string InternalResetRadioSN_Text {
			get {
				return Resources.InternalResetRadioSN_Text;
			}
		}

		[Export("InternalResetRadioSN_ToolTip")]
		public string InternalResetRadioSN_ToolTip {
			get {
				return Resources.InternalResetRadioSN_ToolTip;
			}
		}

		/// <summary>
		/// InternalClickLevel is a tooltip-plus-text pair, separate from SettingsClickLevel_Text.
		/// </summary>
		[Export("InternalClickLevel_Text")]
		public string InternalClickLevel_Text {
			get {
				return Resources.InternalClickLevel_Text;
			}
		}

		[Export("InternalClickLevel_ToolTip")]
		public string InternalClickLevel_ToolTip {
			get {
				return Resources.InternalClickLevel_ToolTip;
			}
		}

		/// <summary>
		/// The low-battery limit pair carries labels only; the limit value is not in this class.
		/// </summary>
		[Export("InternalLowBatLimit_Text")]
		public string InternalLowBatLimit_Text {
			get {
				return Resources.InternalLowBatLimit_Text;
			}
		}

		[Export("InternalLowBatLimit_ToolTip")]
		public string InternalLowBatLimit_ToolTip {
			get {
				return Resources.InternalLowBatLimit_ToolTip;
			}
		}

		/// <summary>
		/// The BLE channel text and tooltip are independent of the ActionNameChangeRadioChannel
		/// keys.
		/// </summary>
		[Export("InternalBLEChannel_Text")]
		public string InternalBLEChannel_Text {
			get {
				return Resources.InternalBLEChannel_Text;
			}
		}

		[Export("InternalBLEChannel_ToolTip")]
		public string InternalBLEChannel_ToolTip {
			get {
				return Resources.InternalBLEChannel_ToolTip;
			}
		}

		/// <summary>
		/// The scale-index axis keys are X, Y, Z and P. A caller building a key from an axis letter
		/// gets, for example, "InternalScaleIndexZ_Text" for Z.
		/// </summary>
		[Export("InternalScaleIndexX_Text")]
		public string InternalScaleIndexX_Text {
			get {
				return Resources.InternalScaleIndexX_Text;
			}
		}

		[Export("InternalScaleIndexY_Text")]
		public string InternalScaleIndexY_Text {
			get {
				return Resources.InternalScaleIndexY_Text;
			}
		}

		[Export("InternalScaleIndexZ_Text")]
		public string InternalScaleIndexZ_Text {
			get {
				return Resources.InternalScaleIndexZ_Text;
			}
		}

		/// <summary>
		/// P is the fourth axis key, alongside the usual X, Y and Z.
		/// </summary>
		[Export("InternalScaleIndexP_Text")]
		public string InternalScaleIndexP_Text {
			get {
				return Resources.InternalScaleIndexP_Text;
			}
		}

		/// <summary>
		/// A single tooltip key covers all four axis texts, because no per-axis tooltip keys exist
		/// here.
		/// </summary>
		[Export("InternalScaleIndex_ToolTip")]
		public string InternalScaleIndex_ToolTip {
			get {
				return Resources.InternalScaleIndex_ToolTip;
			}
		}

		/// <summary>
		/// The delay keys are keyboard, mouse button, media button and mouse move. Each is a _Text
		/// and _ToolTip pair, eight keys in all.
		/// </summary>
		[Export("InternalKeyboardDelay_Text")]
		public string InternalKeyboardDelay_Text {
			get {
				return Resources.InternalKeyboardDelay_Text;
			}
		}

		[Export("InternalKeyboardDelay_ToolTip")]
		public string InternalKeyboardDelay_ToolTip {
			get {
				return Resources.InternalKeyboardDelay_ToolTip;
			}
		}

		[Export("InternalMouseButtonDelay_Text")]
		public string InternalMouseButtonDelay_Text {
			get {
				return Resources.InternalMouseButtonDelay_Text;
			}
		}

		[Export("InternalMouseButtonDelay_ToolTip")]
		public string InternalMouseButtonDelay_ToolTip {
			get {
				return Resources.InternalMouseButtonDelay_ToolTip;
			}
		}

		[Export("InternalMediaButtonDelay_Text")]
		public string InternalMediaButtonDelay_Text {
			get {
				return Resources.InternalMediaButtonDelay_Text;
			}
		}

		[Export("InternalMediaButtonDelay_ToolTip")]
		public string InternalMediaButtonDelay_ToolTip {
			get {
				return Resources.InternalMediaButtonDelay_ToolTip;
			}
		}

		[Export("InternalMouseMoveDelay_Text")]
		public string InternalMouseMoveDelay_Text {
			get {
				return Resources.InternalMouseMoveDelay_Text;
			}
		}

		[Export("InternalMouseMoveDelay_ToolTip")]
		public string InternalMouseMoveDelay_ToolTip {
			get {
				return Resources.InternalMouseMoveDelay_ToolTip;
			}
		}

		/// <summary>
		/// The key is spelled "ThresHold", with a capital H, in both members of this pair. The
		/// speed-threshold pair below spells "Threshold".
		/// </summary>
		[Export("InternalMouseMoveThresHold_Text")]
		public string InternalMouseMoveThresHold_Text {
			get {
				return Resources.InternalMouseMoveThresHold_Text;
			}
		}

		[Export("InternalMouseMoveThresHold_ToolTip")]
		public string InternalMouseMoveThresHold_ToolTip {
			get {
				return Resources.InternalMouseMoveThresHold_ToolTip;
			}
		}

		/// <summary>
		/// The speed-threshold pair uses lowercase "hold", unlike the move-threshold pair above.
		/// </summary>
		[Export("InternalMouseSpeedThreshold_Text")]
		public string InternalMouseSpeedThreshold_Text {
			get {
				return Resources.InternalMouseSpeedThreshold_Text;
			}
		}

		[Export("InternalMouseSpeedThreshold_ToolTip")]
		public string InternalMouseSpeedThreshold_ToolTip {
			get {
				return Resources.InternalMouseSpeedThreshold_ToolTip;
			}
		}

		/// <summary>
		/// The compensate-click text and tooltip are a pair.
		/// </summary>
		[Export("InternalCompensateClick_Text")]
		public string InternalCompensateClick_Text {
			get {
				return Resources.InternalCompensateClick_Text;
			}
		}

		[Export("InternalCompensateClick_ToolTip")]
		public string InternalCompensateClick_ToolTip {
			get {
				return Resources.InternalCompensateClick_ToolTip;
			}
		}

		/// <summary>
		/// These two PivotItem keys sit apart from the other eight declared earlier; lookup does
		/// not depend on that.
		/// </summary>
		[Export("PivotItemInternal_Text")]
		public string PivotItemInternal_Text {
			get {
				return Resources.PivotItemInternal_Text;
			}
		}

		[Export("PivotItemLiveData_Text")]
		public string PivotItemLiveData_Text {
			get {
				return Resources.PivotItemLiveData_Text;
			}
		}

		/// <summary>
		/// The LiveData keys are tooltips only, with no _Text partners, so each value shown on that
		/// page gets its label text from a single key.
		/// </summary>
		[Export("LiveDataReadTraceBuffer_ToolTip")]
		public string LiveDataReadTraceBuffer_ToolTip {
			get {
				return Resources.LiveDataReadTraceBuffer_ToolTip;
			}
		}

		[Export("LiveDataBattery_ToolTip")]
		public string LiveDataBattery_ToolTip {
			get {
				return Resources.LiveDataBattery_ToolTip;
			}
		}

		[Export("LiveDataEdgeScroll_ToolTip")]
		public string LiveDataEdgeScroll_ToolTip {
			get {
				return Resources.LiveDataEdgeScroll_ToolTip;
			}
		}

		/// <summary>
		/// The LiveData axis tooltips are X, Y, Z and P, one key each. This differs from
		/// InternalScaleIndex, which shares one tooltip.
		/// </summary>
		[Export("LiveDataX_ToolTip")]
		public string LiveDataX_ToolTip {
			get {
				return Resources.LiveDataX_ToolTip;
			}
		}

		[Export("LiveDataY_ToolTip")]
		public string LiveDataY_ToolTip {
			get {
				return Resources.LiveDataY_ToolTip;
			}
		}

		[Export("LiveDataZ_ToolTip")]
		public string LiveDataZ_ToolTip {
			get {
				return Resources.LiveDataZ_ToolTip;
			}
		}

		[Export("LiveDataP_ToolTip")]
		public string LiveDataP_ToolTip {
			get {
				return Resources.LiveDataP_ToolTip;
			}
		}

		/// <summary>
		/// The three ADC tooltips, left, right and solar cell, are independent keys.
		/// </summary>
		[Export("LiveDataLeftADC_ToolTip")]
		public string LiveDataLeftADC_ToolTip {
			get {
				return Resources.LiveDataLeftADC_ToolTip;
			}
		}

		[Export("LiveDataRightADC_ToolTip")]
		public string LiveDataRightADC_ToolTip {
			get {
				return Resources.LiveDataRightADC_ToolTip;
			}
		}

		[Export("LiveDataSolarCellADC_ToolTip")]
		public string LiveDataSolarCellADC_ToolTip {
			get {
				return Resources.LiveDataSolarCellADC_ToolTip;
			}
		}

		/// <summary>
		/// The Mods, ScanCodes, Buttons and Center tooltips each read their own Resources member.
		/// </summary>
		[Export("LiveDataMods_ToolTip")]
		public string LiveDataMods_ToolTip {
			get {
				return Resources.LiveDataMods_ToolTip;
			}
		}

		[Export("LiveDataScanCodes_ToolTip")]
		public string LiveDataScanCodes_ToolTip {
			get {
				return Resources.LiveDataScanCodes_ToolTip;
			}
		}

		[Export("LiveDataButtons_ToolTip")]
		public string LiveDataButtons_ToolTip {
			get {
				return Resources.LiveDataButtons_ToolTip;
			}
		}

		[Export("LiveDataCenter_ToolTip")]
		public string LiveDataCenter_ToolTip {
			get {
				return Resources.LiveDataCenter_ToolTip;
			}
		}

		/// <summary>
		/// The slave UART tooltips are RX, TX, CRC, Magic and Overflow. The master set below has
		/// the same five names in a different order, and each side also has a Resend key further
		/// down.
		/// </summary>
		[Export("LiveDataSlaveUartRX_ToolTip")]
		public string LiveDataSlaveUartRX_ToolTip {
			get {
				return Resources.LiveDataSlaveUartRX_ToolTip;
			}
		}

		[Export("LiveDataSlaveUartTX_ToolTip")]
		public string LiveDataSlaveUartTX_ToolTip {
			get {
				return Resources.LiveDataSlaveUartTX_ToolTip;
			}
		}

		[Export("LiveDataSlaveUartCRC_ToolTip")]
		public string LiveDataSlaveUartCRC_ToolTip {
			get {
				return Resources.LiveDataSlaveUartCRC_ToolTip;
			}
		}

		[Export("LiveDataSlaveUartMagic_ToolTip")]
		public string LiveDataSlaveUartMagic_ToolTip {
			get {
				return Resources.LiveDataSlaveUartMagic_ToolTip;
			}
		}

		[Export("LiveDataSlaveUartOverflow_ToolTip")]
		public string LiveDataSlaveUartOverflow_ToolTip {
			get {
				return Resources.LiveDataSlaveUartOverflow_ToolTip;
			}
		}

		/// <summary>
		/// The master UART tooltips cover the same five names as the slave set; a master key never
		/// returns a slave text.
		/// </summary>
		[Export("LiveDataMasterUartRX_ToolTip")]
		public string LiveDataMasterUartRX_ToolTip {
			get {
				return Resources.LiveDataMasterUartRX_ToolTip;
			}
		}

		[Export("LiveDataMasterUartTX_ToolTip")]
		public string LiveDataMasterUartTX_ToolTip {
			get {
				return Resources.LiveDataMasterUartTX_ToolTip;
			}
		}

		[Export("LiveDataMasterUartMagic_ToolTip")]
		public string LiveDataMasterUartMagic_ToolTip {
			get {
				return Resources.LiveDataMasterUartMagic_ToolTip;
			}
		}

		[Export("LiveDataMasterUartCRC_ToolTip")]
		public string LiveDataMasterUartCRC_ToolTip {
			get {
				return Resources.LiveDataMasterUartCRC_ToolTip;
			}
		}

		[Export("LiveDataMasterUartOverflow_ToolTip")]
		public string LiveDataMasterUartOverflow_ToolTip {
			get {
				return Resources.LiveDataMasterUartOverflow_ToolTip;
			}
		}

		/// <summary>
		/// The slave BLE RSSI and state tooltips, together with the connection-interval tooltip
		/// further down, form the slave BLE keys.
		/// </summary>
		[Export("LiveDataSlaveBleRssi_ToolTip")]
		public string LiveDataSlaveBleRssi_ToolTip {
			get {
				return Resources.LiveDataSlaveBleRssi_ToolTip;
			}
		}

		[Export("LiveDataSlaveBleState_ToolTip")]
		public string LiveDataSlaveBleState_ToolTip {
			get {
				return Resources.LiveDataSlaveBleState_ToolTip;
			}
		}

		/// <summary>
		/// The last-row and last-column tooltips are a pair.
		/// </summary>
		[Export("LiveDataLastRow_ToolTip")]
		public string LiveDataLastRow_ToolTip {
			get {
				return Resources.LiveDataLastRow_ToolTip;
			}
		}

		[Export("LiveDataLastColumn_ToolTip")]
		public string LiveDataLastColumn_ToolTip {
			get {
				return Resources.LiveDataLastColumn_ToolTip;
			}
		}

		/// <summary>
		/// The reports keys name four kinds (Mouse, Keyboard, Media and Power) and then four mouse
		/// axes (X, Y, Z and P). For example, the Y axis gives "LiveDataReportsMouseY_ToolTip".
		/// </summary>
		[Export("LiveDataReportsMouse_ToolTip")]
		public string LiveDataReportsMouse_ToolTip {
			get {
				return Resources.LiveDataReportsMouse_ToolTip;
			}
		}

		[Export("LiveDataReportsKeyboard_ToolTip")]
		public string LiveDataReportsKeyboard_ToolTip {
			get {
				return Resources.LiveDataReportsKeyboard_ToolTip;
			}
		}

		[Export("LiveDataReportsMedia_ToolTip")]
		public string LiveDataReportsMedia_ToolTip {
			get {
				return Resources.LiveDataReportsMedia_ToolTip;
			}
		}

		[Export("LiveDataReportsPower_ToolTip")]
		public string LiveDataReportsPower_ToolTip {
			get {
				return Resources.LiveDataReportsPower_ToolTip;
			}
		}

		/// <summary>
		/// The mouse-axis report keys repeat the X, Y, Z, P pattern with a "ReportsMouse" prefix.
		/// </summary>
		[Export("LiveDataReportsMouseX_ToolTip")]
		public string LiveDataReportsMouseX_ToolTip {
			get {
				return Resources.LiveDataReportsMouseX_ToolTip;
			}
		}

		[Export("LiveDataReportsMouseY_ToolTip")]
		public string LiveDataReportsMouseY_ToolTip {
			get {
				return Resources.LiveDataReportsMouseY_ToolTip;
			}
		}

		[Export("LiveDataReportsMouseZ_ToolTip")]
		public string LiveDataReportsMouseZ_ToolTip {
			get {
				return Resources.LiveDataReportsMouseZ_ToolTip;
			}
		}

		[Export("LiveDataReportsMouseP_ToolTip")]
		public string LiveDataReportsMouseP_ToolTip {
			get {
				return Resources.LiveDataReportsMouseP_ToolTip;
			}
		}

		/// <summary>
		/// ProgramsRunning, with an s, is a different key from ProgramRunning below, and there is
		/// also a ProgramsRunningCombo key. The three names differ only slightly.
		/// </summary>
		[Export("LiveDataProgramsRunning_ToolTip")]
		public string LiveDataProgramsRunning_ToolTip {
			get {
				return Resources.LiveDataProgramsRunning_ToolTip;
			}
		}

		/// <summary>
		/// ProgramPC and ProgramBGPC are two separate tooltips, as are ProgramStateState and
		/// ProgramStateBGState below.
		/// </summary>
		[Export("LiveDataProgramPC_ToolTip")]
		public string LiveDataProgramPC_ToolTip {
			get {
				return Resources.LiveDataProgramPC_ToolTip;
			}
		}

		[Export("LiveDataProgramBGPC_ToolTip")]
		public string LiveDataProgramBGPC_ToolTip {
			get {
				return Resources.LiveDataProgramBGPC_ToolTip;
			}
		}

		[Export("LiveDataProgramRunning_ToolTip")]
		public string LiveDataProgramRunning_ToolTip {
			get {
				return Resources.LiveDataProgramRunning_ToolTip;
			}
		}

		[Export("LiveDataProgramStateState_ToolTip")]
		public string LiveDataProgramStateState_ToolTip {
			get {
				return Resources.LiveDataProgramStateState_ToolTip;
			}
		}

		[Export("LiveDataProgramStateBGState_ToolTip")]
		public string LiveDataProgramStateBGState_ToolTip {
			get {
				return Resources.LiveDataProgramStateBGState_ToolTip;
			}
		}

		/// <summary>
		/// The timeout and delay tooltips are independent keys.
		/// </summary>
		[Export("LiveDataProgramTimeout_ToolTip")]
		public string LiveDataProgramTimeout_ToolTip {
			get {
				return Resources.LiveDataProgramTimeout_ToolTip;
			}
		}

		[Export("LiveDataProgramDelay_ToolTip")]
		public string LiveDataProgramDelay_ToolTip {
			get {
				return Resources.LiveDataProgramDelay_ToolTip;
			}
		}

		/// <summary>
		/// The ButtonConfig tooltips cover the entry point, the conditions and the type, three keys
		/// read separately.
		/// </summary>
		[Export("LiveDataButtonConfigEntryPoint_ToolTip")]
		public string LiveDataButtonConfigEntryPoint_ToolTip {
			get {
				return Resources.LiveDataButtonConfigEntryPoint_ToolTip;
			}
		}

		[Export("LiveDataButtonConfigConditions_ToolTip")]
		public string LiveDataButtonConfigConditions_ToolTip {
			get {
				return Resources.LiveDataButtonConfigConditions_ToolTip;
			}
		}

		[Export("LiveDataButtonConfigType_ToolTip")]
		public string LiveDataButtonConfigType_ToolTip {
			get {
				return Resources.LiveDataButtonConfigType_ToolTip;
			}
		}

		[Export("LiveDataProgramsRunningCombo_ToolTip")]
		public string LiveDataProgramsRunningCombo_ToolTip {
			get {
				return Resources.LiveDataProgramsRunningCombo_ToolTip;
			}
		}

		/// <summary>
		/// The restart tooltips for MCU and Engine are a pair.
		/// </summary>
		[Export("LiveDataRestartsMCU_ToolTip")]
		public string LiveDataRestartsMCU_ToolTip {
			get {
				return Resources.LiveDataRestartsMCU_ToolTip;
			}
		}

		[Export("LiveDataRestartsEngine_ToolTip")]
		public string LiveDataRestartsEngine_ToolTip {
			get {
				return Resources.LiveDataRestartsEngine_ToolTip;
			}
		}

		/// <summary>
		/// This timestamp tooltip returns text only; no time value is produced here.
		/// </summary>
		[Export("LiveDataTimeStamp_ToolTip")]
		public string LiveDataTimeStamp_ToolTip {
			get {
				return Resources.LiveDataTimeStamp_ToolTip;
			}
		}

		/// <summary>
		/// The InterRequestDelay and the three InterUpdate tooltips (LiveData, EngineData and
		/// SlaveData further down) are separate keys.
		/// </summary>
		[Export("LiveDataInterRequestDelay_ToolTip")]
		public string LiveDataInterRequestDelay_ToolTip {
			get {
				return Resources.LiveDataInterRequestDelay_ToolTip;
			}
		}

		[Export("LiveDataInterUpdateLiveData_ToolTip")]
		public string LiveDataInterUpdateLiveData_ToolTip {
			get {
				return Resources.LiveDataInterUpdateLiveData_ToolTip;
			}
		}

		[Export("LiveDataInterUpdateEngineData_ToolTip")]
		public string LiveDataInterUpdateEngineData_ToolTip {
			get {
				return Resources.LiveDataInterUpdateEngineData_ToolTip;
			}
		}

		[Export("LiveDataSlaveBleConnectionInterval_ToolTip")]
		public string LiveDataSlaveBleConnectionInterval_ToolTip {
			get {
				return Resources.LiveDataSlaveBleConnectionInterval_ToolTip;
			}
		}

		/// <summary>
		/// The tooltip is text only; this class deletes no file.
		/// </summary>
		[Export("LiveDataDeleteLiveDataFile_ToolTip")]
		public string LiveDataDeleteLiveDataFile_ToolTip {
			get {
				return Resources.LiveDataDeleteLiveDataFile_ToolTip;
			}
		}

		/// <summary>
		/// The mouse register tooltips are ICQ, FrameAvg, Shutter and Extra, four independent keys.
		/// </summary>
		[Export("LiveDataMouseRegICQ_ToolTip")]
		public string LiveDataMouseRegICQ_ToolTip {
			get {
				return Resources.LiveDataMouseRegICQ_ToolTip;
			}
		}

		[Export("LiveDataMouseRegFrameAvg_ToolTip")]
		public string LiveDataMouseRegFrameAvg_ToolTip {
			get {
				return Resources.LiveDataMouseRegFrameAvg_ToolTip;
			}
		}

		[Export("LiveDataMouseRegShutter_ToolTip")]
		public string LiveDataMouseRegShutter_ToolTip {
			get {
				return Resources.LiveDataMouseRegShutter_ToolTip;
			}
		}

		[Export("LiveDataMouseRegExtra_ToolTip")]
		public string LiveDataMouseRegExtra_ToolTip {
			get {
				return Resources.LiveDataMouseRegExtra_ToolTip;
			}
		}

		/// <summary>
		/// The update tooltips for optical registers and battery value are separate keys.
		/// </summary>
		[Export("LiveDataUpdateOpticalRegisters_ToolTip")]
		public string LiveDataUpdateOpticalRegisters_ToolTip {
			get {
				return Resources.LiveDataUpdateOpticalRegisters_ToolTip;
			}
		}

		[Export("LiveDataUpdateBatteryValue_ToolTip")]
		public string LiveDataUpdateBatteryValue_ToolTip {
			get {
				return Resources.LiveDataUpdateBatteryValue_ToolTip;
			}
		}

		/// <summary>
		/// This master Resend tooltip completes the master UART set, and the slave Resend follows
		/// it.
		/// </summary>
		[Export("LiveDataMasterUartResend_ToolTip")]
		public string LiveDataMasterUartResend_ToolTip {
			get {
				return Resources.LiveDataMasterUartResend_ToolTip;
			}
		}

		[Export("LiveDataSlaveUartResend_ToolTip")]
		public string LiveDataSlaveUartResend_ToolTip {
			get {
				return Resources.LiveDataSlaveUartResend_ToolTip;
			}
		}

		/// <summary>
		/// This slave-data update tooltip belongs with the InterUpdate keys declared further up.
		/// </summary>
		[Export("LiveDataInterUpdateSlaveData_ToolTip")]
		public string LiveDataInterUpdateSlaveData_ToolTip {
			get {
				return Resources.LiveDataInterUpdateSlaveData_ToolTip;
			}
		}

		/// <summary>
		/// ExtraAdjusted and ExtraClick are two more tooltip keys. They are separate from
		/// LiveDataMouseRegExtra_ToolTip, although they share the "Extra" wording.
		/// </summary>
		[Export("LiveDataExtraAdjusted_ToolTip")]
		public string LiveDataExtraAdjusted_ToolTip {
			get {
				return Resources.LiveDataExtraAdjusted_ToolTip;
			}
		}

		/// <summary>
		/// A new text becomes reachable from native code only once this class has a property with a
		/// matching Export string. Adding the Resources member alone does not expose it as a key.
		/// </summary>
		[Export("LiveDataExtraClick_ToolTip")]
		public string LiveDataExtraClick_ToolTip {
			get {
				return Resources.LiveDataExtraClick_ToolTip;
			}
		}
	}
}
