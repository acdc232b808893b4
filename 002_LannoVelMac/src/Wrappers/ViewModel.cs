/*
 * Exposes one device view model to Cocoa bindings and to other C# code through a single static
 * instance. Create wraps the given Base object and stores the result in Instance, so Instance
 * stays null until Create has run once, and each later call replaces it. Nearly every exported
 * property holds no state of its own: each get and set goes straight to the VM field, so a binding
 * always sees the current value held by that object. MT is the one exception: it is a separate
 * wrapper built once, at construction. Resources is a static catalogue of option lists, keyed by
 * template name, and is rebuilt on every read.
 */
using AppKit;
using CoreGraphics;
using Foundation;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using LannoVel.ViewModel;

namespace LannoVel.Mac.Wrappers
{
    /// <summary>
    /// Register makes this class known to the Objective-C runtime under the name "ViewModel", and
    /// nib files and bindings find it by that name. Changing the string changes the Objective-C
    /// class name, which is independent of the C# name.
    /// </summary>
    [Register("ViewModel")]
    public class ViewModel : NSObject
    {
        /// <summary>
        /// The export name is the key-value coding key that bindings use. Renaming the export
        /// breaks every binding that refers to "MT".
        /// </summary>
        [Export ("MT")]
        public Wrappers.Device MT { get; set; }

        /// <summary>
        /// The constructor is private, so Create is the only way to build an instance. VMBase keeps
        /// the object as passed. VM is the same object seen as a LannoVel.ViewModel.Device, and is
        /// null when vm is not one; every property below that reads VM then throws a
        /// NullReferenceException. MT is built from vm directly, so it does not depend on that
        /// cast.
        /// </summary>
        private ViewModel(Base vm) : base()
        {
            // VMBase keeps the reference exactly as passed, even when it is not a
            // LannoVel.ViewModel.Device, so C# callers can still reach the original object.
            VMBase = vm;
            // The "as" cast yields null rather than throwing, so construction still succeeds when
            // vm is some other Base. In that case only the later property accesses fail.
            VM = vm as LannoVel.ViewModel.Device;
            // If vm itself is null, the two lines above succeed, with VMBase and VM both null, but
            // this line throws NullReferenceException when it reads vm.MT. The exception leaves
            // Create without assigning Instance.
            this.MT = new Wrappers.Device(vm.MT);
        }

        /// <summary>
        /// Builds a new wrapper on every call and makes it the shared instance. With two calls,
        /// Create(a) and then Create(b), Instance ends up wrapping b. The earlier wrapper is
        /// dropped from the field and not disposed here.
        /// </summary>
        public static void Create(Base vm)
        {
            // The assignment runs only after the constructor returns. If construction throws, for
            // example on a null vm, Instance keeps whatever value it held before.
            Instance = new Wrappers.ViewModel (vm);
        }

        /// <summary>
        /// Public static field, null before the first Create. Any code can also overwrite it
        /// directly, bypassing Create.
        /// </summary>
        public static Wrappers.ViewModel Instance;
        /// <summary>
        /// VMBase has no Export attribute, so bindings cannot reach it by key-value coding. Only C#
        /// code reads it.
        /// </summary>
        public Base VMBase;
        /// <summary>
        /// VM is the target of every forwarding property below. It is null whenever the object
        /// passed to Create is not a LannoVel.ViewModel.Device.
        /// </summary>
        public LannoVel.ViewModel.Device VM;

        /// <summary>
        /// Maps a template name to the ordered items offered for it. The sixteen keys fall into two
        /// shapes. ComboBoxTemplate lists hold only strings. ButtonTemplate lists, apart from
        /// ButtonTemplateType0, mix strings, null entries and Tuple&lt;string,
        /// List&lt;object&gt;&gt; entries. Every top-level list, across all sixteen keys, ends with
        /// "Disabled". Nested lists do not.
        /// </summary>
        public static Dictionary<string, List<object>> Resources
        {
            // A new dictionary and new lists are built on every get. A caller may therefore change
            // what it receives without affecting other callers, and two reads never return the
            // same object. Each read also pays the full cost of building the whole catalogue
            // again.
            get
            {
                // The collection initializer calls Add for each entry, so a key typed twice makes
                // every read throw ArgumentException. In a tuple, Item1 is a label string and
                // Item2 is a list of the same mixed shape, nested up to two levels;
                // ActionNameKeyboard, for example, holds three further tuples. Null entries sit
                // between runs of related strings, so code that walks these lists must accept null
                // items. Worked count for ButtonTemplateType1: six mouse strings plus a null (7),
                // eight shortcut strings plus a null (16), four tuples (20), then a null and
                // "Disabled" (22). ButtonTemplateType2 appends "TextString" and a null (24), and
                // ButtonTemplateType3 also adds "ShiftFunctions" and a null (26).
                return new Dictionary<string, List<object>>
        {
            { "ComboBoxTemplateClickType1", (new List<object>{
                "Mouse Click Single Left", "Disabled",
            })},
            { "ComboBoxTemplateClickType2", (new List<object>{
                "Mouse Click Single Left", "Mouse Click Single Middle", "Mouse Click Single Right", "Mouse Click Single Backward", "Mouse Click Single Forward", "Mouse Click Double Left", "Disabled",
            })},
            { "ComboBoxTemplateClickType3", (new List<object>{
                "Mouse Click Single Left", "Mouse Click Single Middle", "Mouse Click Single Right", "Mouse Click Double Left", "Mouse Click Double Middle", "Mouse Click Double Right", "Mouse Click Sticky Left", "Mouse Click Sticky Middle", "Mouse Click Sticky Right", "Mouse Scroll Up", "Mouse Scroll Down", "Mouse Zoom In", "Mouse Zoom Out", "Mouse Click Single Backward", "Mouse Click Single Forward", "Mouse Button Scroll", "Mouse Button ScrollPan", "Mouse Switch Screen", "Mouse Enhance", "Disabled",
            })},
            { "ComboBoxTemplateClickType4", (new List<object>{
                "Mouse Click Single Left", "Mouse Click Single Middle", "Mouse Click Single Right", "Mouse Click Double Left", "Mouse Click Sticky Left", "Mouse Zoom In", "Mouse Zoom Out", "Disabled",
            })},
            { "ComboBoxTemplateClickType5", (new List<object>{
                "Mouse Click Single Left", "Mouse Click Single Middle", "Mouse Click Single Right", "Mouse Click Double Left", "Disabled",
            })},
            { "ComboBoxTemplateEdgeScrollType1", (new List<object>{
                "EdgeScroll Normal", "EdgeScroll WithWeb", "Disabled",
            })},
            { "ComboBoxTemplateEndSwitchType1", (new List<object>{
                "EndSwitch Normal", "EndSwitch Fast", "Disabled",
            })},
            { "ComboBoxTemplateKeyboard1", (new List<object>{
                "ShortCut", "TextString", "Disabled",
            })},
            { "ComboBoxTemplateKeyboard2", (new List<object>{
                "ShortCut", "TextString", "Mouse Click Single Left", "Mouse Click Single Middle", "Mouse Click Single Right", "Mouse Click Single Backward", "Mouse Click Single Forward", "Mouse Click Double Left", "Disabled",
            })},
            { "ComboBoxTemplateKeyboard3", (new List<object>{
                "ChangeRadioChannel 0", "ChangeRadioChannel 1", "ChangeRadioChannel 2", "ChangeRadioChannel 3", "ShortCut", "TextString", "ShortCut CTRL X", "ShortCut CTRL C", "ShortCut CTRL V", "ShortCut NONE DELETE", "ShortCut CTRL A", "ShortCut WIN L", "ShortCut ALT F4", "ShortCut CTRL+ALT DELETE", "ShortCut NONE F12", "MediaButton Mute", "MediaButton VolumeIncrement", "MediaButton VolumeDecrement", "MediaButton BassIncrement", "MediaButton BassDecrement", "MediaButton TrebleIncrement", "MediaButton TrebleDecrement", "MediaButton BassBoost", "MediaButton ScanPreviousTrack", "MediaButton PlayPause", "MediaButton Stop", "MediaButton ScanNextTrack", "MediaButton WebHome", "MediaButton WebBackward", "MediaButton WebForward", "MediaButton Refresh", "MediaButton Bookmarks", "MediaButton Search", "MediaButton Calculator", "MediaButton MyComputer", "MediaButton MediaPlayer", "MediaButton EmailReader", "MediaButton ScreenBrightIncrease", "MediaButton ScreenBrightDecrease", "Disabled",
            })},
            { "ButtonTemplateType0", (new List<object>{
                "Disabled",
            })},
            { "ButtonTemplateType1", (new List<object>{
                "Mouse Click Single Left", "Mouse Click Single Middle", "Mouse Click Single Right", "Mouse Click Single Backward", "Mouse Click Single Forward", "Mouse Click Double Left", null,
                    "ShortCut CTRL X", "ShortCut CTRL C", "ShortCut CTRL V", "ShortCut NONE DELETE", "ShortCut CTRL A", "ShortCut ALT TAB", "ShortCut CTRL W", "ShortCut WIN L", null,
                    new Tuple<string, List<object>> ("ActionNameMouse", new List<object> { "Mouse Click Sticky Left", "Mouse Scroll Up", "Mouse Scroll Down", "Mouse Button Scroll", "Mouse Button ScrollPan", "Mouse Zoom In", "Mouse Zoom Out", "Mouse Switch Screen", "Mouse Enhance" }),
                    new Tuple<string, List<object>> ("ActionNameKeyboardShortCuts", new List<object> { "ShortCut", "ShortCut CTRL X", "ShortCut CTRL C", "ShortCut CTRL V", "ShortCut NONE DELETE", "ShortCut CTRL A", "ShortCut WIN L", "ShortCut ALT F4", "ShortCut CTRL+ALT DELETE" }),
                    new Tuple<string, List<object>> ("ActionNameKeyboard", new List<object> { "ShortCut WIN 0x00", "ShortCut MENU 0x00", "ShortCut NONE SPACEBAR", "ShortCut NONE BACKSPACE", "ShortCut NONE TAB", "ShortCut NONE ESCAPE", "ShortCut NONE ENTER",
                        new Tuple<string, List<object>> ("ActionNameShortCutControlKeys", new List<object> { "ShortCut NONE PRINTSCREEN", "ShortCut NONE PAUSE", "ShortCut NONE INSERT", "ShortCut NONE HOME", "ShortCut NONE END", "ShortCut NONE PAGEUP", "ShortCut NONE PAGEDOWN", "ShortCut NONE LEFT", "ShortCut NONE RIGHT", "ShortCut NONE UP", "ShortCut NONE DOWN" }),
                        new Tuple<string, List<object>> ("ActionNameShortCutFunctionKeys", new List<object> { "ShortCut NONE F1", "ShortCut NONE F2", "ShortCut NONE F3", "ShortCut NONE F4", "ShortCut NONE F5", "ShortCut NONE F6", "ShortCut NONE F7", "ShortCut NONE F8", "ShortCut NONE F9", "ShortCut NONE F10", "ShortCut NONE F11", "ShortCut NONE F12" }),
                        new Tuple<string, List<object>> ("ActionNameShortCutNumeric", new List<object> { "ShortCut NONE 0", "ShortCut NONE 1", "ShortCut NONE 2", "ShortCut NONE 3", "ShortCut NONE 4", "ShortCut NONE 5", "ShortCut NONE 6", "ShortCut NONE 7", "ShortCut NONE 8", "ShortCut NONE 9", "ShortCut NONE +", "ShortCut NONE -", "ShortCut NONE *", "ShortCut SHIFT 7", "ShortCut SHIFT 0" })
                    }),
                    new Tuple<string, List<object>> ("ActionNameMediaButtons", new List<object> { "MediaButton Mute", "MediaButton VolumeIncrement", "MediaButton VolumeDecrement", "MediaButton BassIncrement", "MediaButton BassDecrement", "MediaButton TrebleIncrement", "MediaButton TrebleDecrement", "MediaButton BassBoost", null,
                        "MediaButton ScanPreviousTrack", "MediaButton PlayPause", "MediaButton Stop", "MediaButton ScanNextTrack", null,
                        "MediaButton WebHome", "MediaButton WebBackward", "MediaButton WebForward", "MediaButton Refresh", "MediaButton Bookmarks", "MediaButton Search", null,
                        "MediaButton Calculator", "MediaButton MyComputer", "MediaButton MediaPlayer", "MediaButton EmailReader"
                    }),
                    null,
                    "Disabled",
            })},
            { "ButtonTemplateType2", (new List<object>{
                "Mouse Click Single Left", "Mouse Click Single Middle", "Mouse Click Single Right", "Mouse Click Single Backward", "Mouse Click Single Forward", "Mouse Click Double Left", null,
                    "ShortCut CTRL X", "ShortCut CTRL C", "ShortCut CTRL V", "ShortCut NONE DELETE", "ShortCut CTRL A", "ShortCut ALT TAB", "ShortCut CTRL W", "ShortCut WIN L", null,
                    new Tuple<string, List<object>> ("ActionNameMouse", new List<object> { "Mouse Click Sticky Left", "Mouse Scroll Up", "Mouse Scroll Down", "Mouse Button Scroll", "Mouse Button ScrollPan", "Mouse Zoom In", "Mouse Zoom Out", "Mouse Switch Screen", "Mouse Enhance" }),
                    new Tuple<string, List<object>> ("ActionNameKeyboardShortCuts", new List<object> { "ShortCut", "ShortCut CTRL X", "ShortCut CTRL C", "ShortCut CTRL V", "ShortCut NONE DELETE", "ShortCut CTRL A", "ShortCut WIN L", "ShortCut ALT F4", "ShortCut CTRL+ALT DELETE" }),
                    new Tuple<string, List<object>> ("ActionNameKeyboard", new List<object> { "ShortCut WIN 0x00", "ShortCut MENU 0x00", "ShortCut NONE SPACEBAR", "ShortCut NONE BACKSPACE", "ShortCut NONE TAB", "ShortCut NONE ESCAPE", "ShortCut NONE ENTER",
                        new Tuple<string, List<object>> ("ActionNameShortCutControlKeys", new List<object> { "ShortCut NONE PRINTSCREEN", "ShortCut NONE PAUSE", "ShortCut NONE INSERT", "ShortCut NONE HOME", "ShortCut NONE END", "ShortCut NONE PAGEUP", "ShortCut NONE PAGEDOWN", "ShortCut NONE LEFT", "ShortCut NONE RIGHT", "ShortCut NONE UP", "ShortCut NONE DOWN" }),
                        new Tuple<string, List<object>> ("ActionNameShortCutFunctionKeys", new List<object> { "ShortCut NONE F1", "ShortCut NONE F2", "ShortCut NONE F3", "ShortCut NONE F4", "ShortCut NONE F5", "ShortCut NONE F6", "ShortCut NONE F7", "ShortCut NONE F8", "ShortCut NONE F9", "ShortCut NONE F10", "ShortCut NONE F11", "ShortCut NONE F12" }),
                        new Tuple<string, List<object>> ("ActionNameShortCutNumeric", new List<object> { "ShortCut NONE 0", "ShortCut NONE 1", "ShortCut NONE 2", "ShortCut NONE 3", "ShortCut NONE 4", "ShortCut NONE 5", "ShortCut NONE 6", "ShortCut NONE 7", "ShortCut NONE 8", "ShortCut NONE 9", "ShortCut NONE +", "ShortCut NONE -", "ShortCut NONE *", "ShortCut SHIFT 7", "ShortCut SHIFT 0" })
                    }),
                    new Tuple<string, List<object>> ("ActionNameMediaButtons", new List<object> { "MediaButton Mute", "MediaButton VolumeIncrement", "MediaButton VolumeDecrement", "MediaButton BassIncrement", "MediaButton BassDecrement", "MediaButton TrebleIncrement", "MediaButton TrebleDecrement", "MediaButton BassBoost", null,
                        "MediaButton ScanPreviousTrack", "MediaButton PlayPause", "MediaButton Stop", "MediaButton ScanNextTrack", null,
                        "MediaButton WebHome", "MediaButton WebBackward", "MediaButton WebForward", "MediaButton Refresh", "MediaButton Bookmarks", "MediaButton Search", null,
                        "MediaButton Calculator", "MediaButton MyComputer", "MediaButton MediaPlayer", "MediaButton EmailReader"
                    }),
                    null,
                    "TextString",
                    null,
                    "Disabled",
            })},
            { "ButtonTemplateType3", (new List<object>{
                "Mouse Click Single Left", "Mouse Click Single Middle", "Mouse Click Single Right", "Mouse Click Single Backward", "Mouse Click Single Forward", "Mouse Click Double Left", null,
                    "ShortCut CTRL X", "ShortCut CTRL C", "ShortCut CTRL V", "ShortCut NONE DELETE", "ShortCut CTRL A", "ShortCut ALT TAB", "ShortCut CTRL W", "ShortCut WIN L", null,
                    new Tuple<string, List<object>> ("ActionNameMouse", new List<object> { "Mouse Click Sticky Left", "Mouse Scroll Up", "Mouse Scroll Down", "Mouse Button Scroll", "Mouse Button ScrollPan", "Mouse Zoom In", "Mouse Zoom Out", "Mouse Switch Screen", "Mouse Enhance" }),
                    new Tuple<string, List<object>> ("ActionNameKeyboardShortCuts", new List<object> { "ShortCut", "ShortCut CTRL X", "ShortCut CTRL C", "ShortCut CTRL V", "ShortCut NONE DELETE", "ShortCut CTRL A", "ShortCut WIN L", "ShortCut ALT F4", "ShortCut CTRL+ALT DELETE" }),
                    new Tuple<string, List<object>> ("ActionNameKeyboard", new List<object> { "ShortCut WIN 0x00", "ShortCut MENU 0x00", "ShortCut NONE SPACEBAR", "ShortCut NONE BACKSPACE", "ShortCut NONE TAB", "ShortCut NONE ESCAPE", "ShortCut NONE ENTER",
                        new Tuple<string, List<object>> ("ActionNameShortCutControlKeys", new List<object> { "ShortCut NONE PRINTSCREEN", "ShortCut NONE PAUSE", "ShortCut NONE INSERT", "ShortCut NONE HOME", "ShortCut NONE END", "ShortCut NONE PAGEUP", "ShortCut NONE PAGEDOWN", "ShortCut NONE LEFT", "ShortCut NONE RIGHT", "ShortCut NONE UP", "ShortCut NONE DOWN" }),
                        new Tuple<string, List<object>> ("ActionNameShortCutFunctionKeys", new List<object> { "ShortCut NONE F1", "ShortCut NONE F2", "ShortCut NONE F3", "ShortCut NONE F4", "ShortCut NONE F5", "ShortCut NONE F6", "ShortCut NONE F7", "ShortCut NONE F8", "ShortCut NONE F9", "ShortCut NONE F10", "ShortCut NONE F11", "ShortCut NONE F12" }),
                        new Tuple<string, List<object>> ("ActionNameShortCutNumeric", new List<object> { "ShortCut NONE 0", "ShortCut NONE 1", "ShortCut NONE 2", "ShortCut NONE 3", "ShortCut NONE 4", "ShortCut NONE 5", "ShortCut NONE 6", "ShortCut NONE 7", "ShortCut NONE 8", "ShortCut NONE 9", "ShortCut NONE +", "ShortCut NONE -", "ShortCut NONE *", "ShortCut SHIFT 7", "ShortCut SHIFT 0" })
                    }),
                    new Tuple<string, List<object>> ("ActionNameMediaButtons", new List<object> { "MediaButton Mute", "MediaButton VolumeIncrement", "MediaButton VolumeDecrement", "MediaButton BassIncrement", "MediaButton BassDecrement", "MediaButton TrebleIncrement", "MediaButton TrebleDecrement", "MediaButton BassBoost", null,
                        "MediaButton ScanPreviousTrack", "MediaButton PlayPause", "MediaButton Stop", "MediaButton ScanNextTrack", null,
                        "MediaButton WebHome", "MediaButton WebBackward", "MediaButton WebForward", "MediaButton Refresh", "MediaButton Bookmarks", "MediaButton Search", null,
                        "MediaButton Calculator", "MediaButton MyComputer", "MediaButton MediaPlayer", "MediaButton EmailReader"
                    }),
                    null,
                    "TextString",
                    null,
                    "ShiftFunctions",
                    null,
                    "Disabled",
            })},
            { "ButtonTemplateClickType4", (new List<object>{
                "Mouse Click Single Left", "Mouse Click Single Middle", "Mouse Click Single Right", "Mouse Click Single Backward", "Mouse Click Single Forward", "Mouse Click Double Left", null,
                    new Tuple<string, List<object>> ("ActionNameMouse", new List<object> { "Mouse Click Sticky Left", "Mouse Scroll Up", "Mouse Scroll Down", "Mouse Button Scroll", "Mouse Button ScrollPan", "Mouse Zoom In", "Mouse Zoom Out", "Mouse Switch Screen", "Mouse Enhance" }),
                    null,
                    "Disabled",
            })},
            {
                "ButtonTemplateKeyboard1", (new List<object>{
                    "ChangeRadioChannel 0", "ChangeRadioChannel 1", "ChangeRadioChannel 2", "ChangeRadioChannel 3",
                    new Tuple<string, List<object>> ("ActionNameKeyboardShortCuts", new List<object> { "ShortCut", "ShortCut CTRL X", "ShortCut CTRL C", "ShortCut CTRL V", "ShortCut NONE DELETE", "ShortCut CTRL A", "ShortCut WIN L", "ShortCut ALT F4", "ShortCut CTRL+ALT DELETE", "ShortCut NONE F12" }),
                    new Tuple<string, List<object>> ("ActionNameMediaButtons", new List<object> { "MediaButton Mute", "MediaButton VolumeIncrement", "MediaButton VolumeDecrement", "MediaButton BassIncrement", "MediaButton BassDecrement", "MediaButton TrebleIncrement", "MediaButton TrebleDecrement", "MediaButton BassBoost", null,
                        "MediaButton ScanPreviousTrack", "MediaButton PlayPause", "MediaButton Stop", "MediaButton ScanNextTrack", null,
                        "MediaButton WebHome", "MediaButton WebBackward", "MediaButton WebForward", "MediaButton Refresh", "MediaButton Bookmarks", "MediaButton Search", null,
                        "MediaButton Calculator", "MediaButton MyComputer", "MediaButton MediaPlayer", "MediaButton EmailReader", null,
                        "MediaButton ScreenBrightIncrease", "MediaButton ScreenBrightDecrease"
                    }),
                    null,
                    "TextString",
                    null,
                    "Disabled",
                })
            },
        };
            }
        }

        /// <summary>
        /// TraceToFile is the NoDevice setting that the Device view model inherits. If VM is null,
        /// both the get and the set throw NullReferenceException.
        /// </summary>
        [Export ("TraceToFile")]
        public bool TraceToFile
        {
            get { return VM.TraceToFile; }
            set { VM.TraceToFile = value; }
        }

        /// <summary>
        /// NeedSaving has only a getter, so bindings can read the key but any attempt to set it
        /// through key-value coding fails. Like every property here, it throws
        /// NullReferenceException when VM is null.
        /// </summary>
        [Export("NeedSaving")]
        public bool NeedSaving { get { return VM.NeedSaving; } }

        /// <summary>
        /// Reads and writes go straight to VM with no value of their own kept in the wrapper.
        /// Neither accessor raises a key-value change notification of its own.
        /// </summary>
        [Export("ConfigurationDirty")]
        public bool ConfigurationDirty { get { return VM.ConfigurationDirty; } set { VM.ConfigurationDirty = value; } }

        /// <summary>
        /// The wrapper passes values through both ways without checking or changing them, so any
        /// rule about when this flag may change belongs to VM.
        /// </summary>
        [Export("ConfigurationNotAsDefault")]
        public bool ConfigurationNotAsDefault { get { return VM.ConfigurationNotAsDefault; } set { VM.ConfigurationNotAsDefault = value; } }

        /// <summary>
        /// ShowInternalSettings is read-only here, unlike ShowAdvancedSettings below, which
        /// bindings can also set.
        /// </summary>
        [Export("ShowInternalSettings")]
        public bool ShowInternalSettings { get { return VM.ShowInternalSettings; } }

        /// <summary>
        /// SaveFactorySettings and SaveWholeConfigArea are independent flags at this level. The
        /// wrapper applies neither one's value to the other.
        /// </summary>
        [Export("SaveFactorySettings")]
        public bool SaveFactorySettings { get { return VM.SaveFactorySettings; } set { VM.SaveFactorySettings = value; } }

        [Export("SaveWholeConfigArea")]
        public bool SaveWholeConfigArea { get { return VM.SaveWholeConfigArea; } set { VM.SaveWholeConfigArea = value; } }

        /// <summary>
        /// Each get re-reads VM. A control bound to this key therefore shows whatever VM holds at
        /// the moment of the read, not a value cached when the wrapper was created.
        /// </summary>
        [Export("ShowAdvancedSettings")]
        public bool ShowAdvancedSettings { get { return VM.ShowAdvancedSettings; } set { VM.ShowAdvancedSettings = value; } }

        [Export("SettingsNeverUseRadio")]
        public bool SettingsNeverUseRadio { get { return VM.SettingsNeverUseRadio; } set { VM.SettingsNeverUseRadio = value; } }

        [Export("SettingsMacMode")]
        public bool SettingsMacMode { get { return VM.SettingsMacMode; } set { VM.SettingsMacMode = value; } }

        /// <summary>
        /// This is the only string passthrough. A null from either side is handed on as null,
        /// without replacement.
        /// </summary>
        [Export("SettingsDeviceName")]
        public string SettingsDeviceName { get { return VM.SettingsDeviceName; } set { VM.SettingsDeviceName = value; } }

        /// <summary>
        /// Exported names match the C# property names throughout this class. Bindings depend only
        /// on the Export string, so a rename should change both together to keep the two in step.
        /// </summary>
        [Export("InternalCompensateClick")]
        public bool InternalCompensateClick { get { return VM.InternalCompensateClick; } set { VM.InternalCompensateClick = value; } }

        [Export("SettingsSwapFunctionKeys")]
        public bool SettingsSwapFunctionKeys { get { return VM.SettingsSwapFunctionKeys; } set { VM.SettingsSwapFunctionKeys = value; } }

        [Export("SettingsVisualFeedBack")]
        public bool SettingsVisualFeedBack { get { return VM.SettingsVisualFeedBack; } set { VM.SettingsVisualFeedBack = value; } }

        /// <summary>
        /// Like the other Settings flags, this forwards a bool unchanged. The wrapper adds no
        /// dependency between it and SettingsSwapFunctionKeys or SettingsMenuConfig.
        /// </summary>
        [Export("SettingsCanLockFnKey")]
        public bool SettingsCanLockFnKey { get { return VM.SettingsCanLockFnKey; } set { VM.SettingsCanLockFnKey = value; } }

        [Export("SettingsMenuConfig")]
        public bool SettingsMenuConfig { get { return VM.SettingsMenuConfig; } set { VM.SettingsMenuConfig = value; } }

        [Export("SettingsClickSound")]
        public bool SettingsClickSound { get { return VM.SettingsClickSound; } set { VM.SettingsClickSound = value; } }

        /// <summary>
        /// The ushort type fixes the range at 0 to 65535 in both directions. The wrapper performs
        /// no further range check, so any finer limits on scroll level belong to VM.
        /// </summary>
        [Export("SettingsScrollLevel")]
        public ushort SettingsScrollLevel { get { return VM.SettingsScrollLevel; } set { VM.SettingsScrollLevel = value; } }

        /// <summary>
        /// Same ushort passthrough as SettingsScrollLevel, with no clamping here.
        /// </summary>
        [Export("SettingsClickLevel")]
        public ushort SettingsClickLevel { get { return VM.SettingsClickLevel; } set { VM.SettingsClickLevel = value; } }

        /// <summary>
        /// LowBatLimit is also ushort and is forwarded unchanged, so a value written here reaches
        /// VM exactly as given.
        /// </summary>
        [Export("LowBatLimit")]
        public ushort LowBatLimit { get { return VM.LowBatLimit; } set { VM.LowBatLimit = value; } }

        /// <summary>
        /// The four Optics flags are forwarded separately. Setting one never touches the others in
        /// this wrapper.
        /// </summary>
        [Export("OpticsMouseInvertAxis")]
        public bool OpticsMouseInvertAxis { get { return VM.OpticsMouseInvertAxis; } set { VM.OpticsMouseInvertAxis = value; } }

        [Export("OpticsMouseSwapButtons")]
        public bool OpticsMouseSwapButtons { get { return VM.OpticsMouseSwapButtons; } set { VM.OpticsMouseSwapButtons = value; } }

        [Export("OpticsMouseClickFunction")]
        public bool OpticsMouseClickFunction { get { return VM.OpticsMouseClickFunction; } set { VM.OpticsMouseClickFunction = value; } }

        [Export("OpticsWheelEnable")]
        public bool OpticsWheelEnable { get { return VM.OpticsWheelEnable; } set { VM.OpticsWheelEnable = value; } }

        /// <summary>
        /// The int sensitivities and delays here accept the full int range at this level, including
        /// negative values, and pass them on untouched.
        /// </summary>
        [Export("OpticsMouseSensitivity")]
        public int OpticsMouseSensitivity { get { return VM.OpticsMouseSensitivity; } set { VM.OpticsMouseSensitivity = value; } }

        [Export("OpticsMouseInhibitDelay")]
        public int OpticsMouseInhibitDelay { get { return VM.OpticsMouseInhibitDelay; } set { VM.OpticsMouseInhibitDelay = value; } }

        [Export("OpticsWheelSensitivity")]
        public int OpticsWheelSensitivity { get { return VM.OpticsWheelSensitivity; } set { VM.OpticsWheelSensitivity = value; } }

        /// <summary>
        /// WheelUsePAxis is a plain bool passthrough like the Optics flags above.
        /// </summary>
        [Export("WheelUsePAxis")]
        public bool WheelUsePAxis { get { return VM.WheelUsePAxis; } set { VM.WheelUsePAxis = value; } }

        /// <summary>
        /// EdgeScrollSpeed and EdgeScrollSpeedLevel are exposed as two separate keys. Writing one
        /// through this wrapper does not write the other.
        /// </summary>
        [Export("EdgeScrollSpeed")]
        public int EdgeScrollSpeed { get { return VM.EdgeScrollSpeed; } set { VM.EdgeScrollSpeed = value; } }
        /// <summary>
        /// EdgeScrollSpeedLevel is stored and read only through VM. Any link it has to
        /// EdgeScrollSpeed is kept by VM, not here.
        /// </summary>
        [Export("EdgeScrollSpeedLevel")]
        public int EdgeScrollSpeedLevel { get { return VM.EdgeScrollSpeedLevel; } set { VM.EdgeScrollSpeedLevel = value; } }

        [Export("EdgeScrollInversion")]
        public bool EdgeScrollInversion { get { return VM.EdgeScrollInversion; } set { VM.EdgeScrollInversion = value; } }

        /// <summary>
        /// EdgeScrollEnabled has only a getter. A control bound to it can show it but cannot change
        /// it through this key.
        /// </summary>
        [Export("EdgeScrollEnabled")]
        public bool EdgeScrollEnabled { get { return VM.EdgeScrollEnabled; } }

        [Export("EdgeScrollTrueCircular")]
        public bool EdgeScrollTrueCircular { get { return VM.EdgeScrollTrueCircular; } set { VM.EdgeScrollTrueCircular = value; } }

        /// <summary>
        /// The export key keeps the spelling "EdgeScrollStartAllways". Bindings must use that exact
        /// string, or they will not resolve.
        /// </summary>
        [Export("EdgeScrollStartAllways")]
        public bool EdgeScrollStartAllways { get { return VM.EdgeScrollStartAllways; } set { VM.EdgeScrollStartAllways = value; } }

        [Export("EdgeScrollStopOnLeave")]
        public bool EdgeScrollStopOnLeave { get { return VM.EdgeScrollStopOnLeave; } set { VM.EdgeScrollStopOnLeave = value; } }

        /// <summary>
        /// EndSwitchReduceContact is forwarded as a bool, with the same null-VM failure as every
        /// other property.
        /// </summary>
        [Export("EndSwitchReduceContact")]
        public bool EndSwitchReduceContact { get { return VM.EndSwitchReduceContact; } set { VM.EndSwitchReduceContact = value; } }

        /// <summary>
        /// Byte properties limit values to 0 through 255. A larger number cannot be stored in the
        /// C# type, so that range is fixed before VM sees it.
        /// </summary>
        [Export("InternalEndSwitchStaticSpeed")]
        public byte InternalEndSwitchStaticSpeed { get { return VM.InternalEndSwitchStaticSpeed; } set { VM.InternalEndSwitchStaticSpeed = value; } }

        [Export("InternalDontUseUSB")]
        public bool InternalDontUseUSB { get { return VM.InternalDontUseUSB; } set { VM.InternalDontUseUSB = value; } }

        /// <summary>
        /// InternalBLESecurityMode is an int here, so the wrapper itself accepts any int value and
        /// leaves any limit to VM.
        /// </summary>
        [Export("InternalBLESecurityMode")]
        public int InternalBLESecurityMode { get { return VM.InternalBLESecurityMode; } set { VM.InternalBLESecurityMode = value; } }

        /// <summary>
        /// The four InternalScaleIndex keys, X, Y, Z and P, are separate byte passthroughs with no
        /// shared storage in the wrapper.
        /// </summary>
        [Export("InternalScaleIndexX")]
        public byte InternalScaleIndexX { get { return VM.InternalScaleIndexX; } set { VM.InternalScaleIndexX = value; } }

        [Export("InternalScaleIndexY")]
        public byte InternalScaleIndexY { get { return VM.InternalScaleIndexY; } set { VM.InternalScaleIndexY = value; } }

        [Export("InternalScaleIndexZ")]
        public byte InternalScaleIndexZ { get { return VM.InternalScaleIndexZ; } set { VM.InternalScaleIndexZ = value; } }

        [Export("InternalScaleIndexP")]
        public byte InternalScaleIndexP { get { return VM.InternalScaleIndexP; } set { VM.InternalScaleIndexP = value; } }

        /// <summary>
        /// The four delay bytes that start here, for keyboard, mouse button, media button and mouse
        /// move, are each forwarded on their own, so changing one leaves the others as VM holds
        /// them.
        /// </summary>
        [Export("InternalKeyboardDelay")]
        public byte InternalKeyboardDelay { get { return VM.InternalKeyboardDelay; } set { VM.InternalKeyboardDelay = value; } }

        [Export("InternalMouseButtonDelay")]
        public byte InternalMouseButtonDelay { get { return VM.InternalMouseButtonDelay; } set { VM.InternalMouseButtonDelay = value; } }

        [Export("InternalMediaButtonDelay")]
        public byte InternalMediaButtonDelay { get { return VM.InternalMediaButtonDelay; } set { VM.InternalMediaButtonDelay = value; } }

        [Export("InternalMouseMoveDelay")]
        public byte InternalMouseMoveDelay { get { return VM.InternalMouseMoveDelay; } set { VM.InternalMouseMoveDelay = value; } }

        /// <summary>
        /// The export key keeps the mixed casing of "InternalMouseMoveThresHold", and bindings must
        /// match it exactly. The next property spells "Threshold" differently.
        /// </summary>
        [Export("InternalMouseMoveThresHold")]
        public byte InternalMouseMoveThresHold { get { return VM.InternalMouseMoveThresHold; } set { VM.InternalMouseMoveThresHold = value; } }

        [Export("InternalMouseSpeedThreshold")]
        public byte InternalMouseSpeedThreshold { get { return VM.InternalMouseSpeedThreshold; } set { VM.InternalMouseSpeedThreshold = value; } }

        /// <summary>
        /// HasNewFirmware is settable through bindings as well as readable. The wrapper places no
        /// restriction on either direction.
        /// </summary>
        [Export("HasNewFirmware")]
        public bool HasNewFirmware { get { return VM.HasNewFirmware; } set { VM.HasNewFirmware = value; } }

        /// <summary>
        /// NeedBondRadioDongle is the last forwarding property. Like all of them it keeps no copy,
        /// so its value always comes from the VM captured at construction, even if Instance is
        /// later replaced.
        /// </summary>
        [Export("NeedBondRadioDongle")]
        public bool NeedBondRadioDongle { get { return VM.NeedBondRadioDongle; } set { VM.NeedBondRadioDongle = value; } }
    }
}
