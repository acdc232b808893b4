/*
 * Holds the program's process-wide settings as static fields grouped by area, and builds local
 * paths and remote addresses from them. Application.Initialize applies platform and tester
 * defaults once. The argv overload then scans the arguments twice: the first pass only turns
 * tracing on, and the second hands each argument to ProcessArg, which changes flags in the other
 * classes. Arguments that ProcessArg does not recognise are collected and returned to the caller.
 * Firmware file names are recomputed on every read, so they follow the current Internal flag and
 * FileGeneration.
 */
namespace LannoVel
{
	namespace Config
	{
		using System;
		using System.IO;
		using System.Collections.Generic;
		using System.Runtime.CompilerServices;

		using LannoVel.Model;

		static public class Application
		{
			/// <summary>
			/// Part of the remote firmware table name built by Firmware.RemoteFileName, so 9 gives
			/// a name ending in "-gen-9.xml"; it is also logged the first time Trace is assigned.
			/// </summary>
			public static int FileGeneration = 9;
			/// <summary>
			/// Raised by one each time Trace is set true and reset to zero when it is set false;
			/// EnableInternal overrides it with 42.
			/// </summary>
			public static int TraceLevel = 0;

			public static string Language = "";
			/// <summary>
			/// Guards Initialize so the defaults it applies run only on the first call.
			/// </summary>
			static private bool initialized = false;

			static public class Flags
			{
				public static bool PrintSystemInformation = true;
				public static bool Tester = false;
				public static bool Internal = false;

				public static bool DoSetView = true;
				public static bool UseResourceLoader = true;
				public static bool ShowAdvancedSettings = false;

				static private bool trace = false;

				/// <summary>
				/// Makes the startup banner print only on the first Trace assignment, whether the
				/// value is true or false.
				/// </summary>
				static private bool shown = false;
				/// <summary>
				/// Every assignment has side effects, even when the value is unchanged: TraceLevel
				/// is adjusted, and when PrintSystemInformation is set and Target.Instance exists,
				/// system information is printed again.
				/// </summary>
				public static bool Trace {
					get => trace;
					set {
						if( value )
						{
							TraceLevel++;
						}
						else
						{
							TraceLevel = 0;
						}
						trace = value;
						if( false == shown )
						{
							Utils.WriteLine( "Started in production mode" );
							Utils.WriteLine( "AppData location: {0}", FileIO.ConfigPath );
							Utils.WriteLine( "MT Keys generation: {0}", FileGeneration );
						}
						shown = true;
						if( PrintSystemInformation && Target.Instance != null )
						{
							Target.Instance.PrintSystemInformation();
						}
					}
				}
			}

			public static class Analytics
			{
				public static string MacOS = "YOUR_MACOS_APP_SECRET";
				public static string UWP = "YOUR_UWP_APP_SECRET";
			}

			/// <summary>
			/// Matched with a leading slash as a command-line argument, both in the first pass of
			/// Initialize(argv) and in ProcessArg.
			/// </summary>
			public const string InternalCmd = "1n73rn41";

            /// <summary>
            /// Trace is set before TraceLevel so that the increment made by the Trace setter does
            /// not disturb the fixed level of 42. Setting Internal also switches the Firmware file
            /// names to the internal table.
            /// </summary>
            public static void EnableInternal()
			{
				Flags.Trace = true;
				Flags.Internal = true;
				TraceLevel = 42;
				Firmware.Flags.SaveFactorySettings = true;
				BLE.Flags.Ignore = false;
			}
			public static void Initialize()
			{
				if( initialized )
				{
					return;
				}

				initialized = true;

				// On macOS a directory is made through FileIO before the old trace and live-data
				// files are deleted.
				if( Target.Platform == Target.PlatformType.MacOS )
				{
					FileIO.MakeDir( "/" );
				}
				FileIO.Delete( FileNames.Trace );
				FileIO.Delete( FileNames.LiveData );
				if( Target.Platform == Target.PlatformType.MacOS )
				{
					Flags.Trace = true;
				}
				// BLE is ignored by default; the /ble argument and EnableInternal turn it back on,
				// and both run after this line when called from Initialize(argv).
				BLE.Flags.Ignore = true;
				Device.Enable.Test = false;
				// Tester mode overrides the defaults just set. It turns Device.Enable.Test back
				// on, stops config reads, hides upgrade message boxes, and allows downgrades and
				// forced firmware upgrades.
				if( Config.Application.Flags.Tester )
				{
					Flags.Trace = true;
					Flags.DoSetView = false;
					Flags.UseResourceLoader = true;
					Config.BLE.Flags.AutoConnect = false;
					Config.BLE.Flags.UseFast = true;
					Config.BLE.Flags.Handle = false;
					Config.BLE.Flags.GenerateEvents = true;
					Config.Device.Enable.Test = true;
					Config.Device.Flags.ReadConfig = false;
					Config.Device.Upgrade.Flags.AllowDowngrade = true;
					Config.Device.Upgrade.Flags.ShowMessageBoxes = false;
					Config.Firmware.Flags.ForceUpgrade = true;
				}
			}

			public static List<string> Initialize( string[] argv )
            {
				Initialize();
				List<string> args = new List<string>();
				// The first pass only turns tracing on, so the argument logging in the second pass
				// is active even when /trace comes after other arguments. A null entry is skipped
				// here, but in the second pass it reaches ProcessArg, where the default branch
				// throws and the general handler logs it.
				foreach( string arg in argv )
				{
					if( arg == null )
					{
						continue;
					}
					if( arg == "/" + InternalCmd || arg == "/trace" )
					{
						Flags.Trace = true;
					}
				}
				// Each argument is logged and then processed. An unrecognised one is reported and
				// kept for the caller; any other failure, such as a bad /hw: value, is only
				// reported, and the loop goes on.
				foreach( string arg in argv )
                {
					Utils.WriteLine( "Argument: \"{0}\"", arg );
					try
                    {
						ProcessArg( arg );
                    }
					catch( LannoVel.Exception.Application.UnknownArgument e )
					{
						Utils.PrintException( e, false, true );
						args.Add( arg );
					}
					catch( Exception e )
                    {
						Utils.PrintException( e, true, true );
                    }
                }
				return args;
            }

			/// <summary>
			/// Exact matches are handled by the switch cases, and prefix forms fall to default. For
			/// example, "/lang:de" sets Language to "de", and "/hw:1A2B" sets HwID to 0x1A2B.
			/// </summary>
			private static void ProcessArg( string arg )
            {
				switch( arg )
				{
					case "/" + InternalCmd:
						EnableInternal();
						break;
					case "/ble":
						BLE.Flags.Ignore = false;
						break;
					case "/factory":
						Firmware.Flags.SaveFactorySettings = true;
						break;
					case "/trace":
						Flags.Trace = true;
						break;
					case "/no-download":
						Firmware.Flags.DownloadFirmware = false;
						break;
					case "/allow-downgrade":
						Device.Upgrade.Flags.AllowDowngrade = true;
						break;
					case "/force":
						Firmware.Flags.ForceUpgrade = true;
						break;
					case "/primary":
						Device.Upgrade.Only = Device.Upgrade.PhaseType.Primary;
						break;
					case "/secondary":
						Device.Upgrade.Only = Device.Upgrade.PhaseType.Secondary;
						break;
					default:
						if( arg.StartsWith( "/lang:" ))
						{
							Language = arg.Replace( "/lang:", "" );
						}
						else if( arg.StartsWith( "/hw:" ))
						{
							// The value is parsed as hexadecimal. A value above 0xFFFF throws
							// OverflowException and non-hex text throws FormatException;
							// Initialize(argv) catches both with its general handler.
							Device.HwID = Convert.ToUInt16( arg.Replace( "/hw:", "" ), 16 );
						}
						else
						{
							throw new LannoVel.Exception.Application.UnknownArgument( "Unknown argument " + arg );
						}
						break;
				}
            }
		}

        /// <summary>
        /// Directory names shared by URL, which prefixes them with Base, and by File, which uses
        /// them as relative local paths.
        /// </summary>
        static public class Dir
        {
			public static string Default => "Default";
			public static string Firmware => "Firmware";
			public static string Version => "Version";
        }
        static public class URL
        {
			public static string Base => "https://downloads.vendor.example";
			public static string History => Base + "/" + Dir.Version + "/history.xml";
			public static string Default => Base + "/" + Dir.Default + "/index.xml";
			public static string Application => Base + "/" + Dir.Version + "/application.xml";
		}

		static public class FileNames
        {
			public static string Trace = "trace.txt";
			public static string LiveData = "live-data.xml";
			public static string TestLog = "test-log.xml";
		}

		/// <summary>
		/// Relative names for the downloaded tables mirror the remote layout in URL. The trace,
		/// live-data and test-log paths are rooted at FileIO.ConfigPath instead.
		/// </summary>
		static public class File
        {
			public static string Application => Dir.Version + "/application.xml";
			public static string Cache => "Cache.xml";
			public static string Default => Dir.Default + "/index.xml";
			public static string History => Dir.Version + "/history.xml";
			public static string Trace => FileIO.ConfigPath + "/" + FileNames.Trace;
			public static string LiveData => FileIO.ConfigPath + "/" + FileNames.LiveData;
			public static string TestLog => FileIO.ConfigPath + "/" + FileNames.TestLog;
		}

		static public class BLE
        {
			public const ushort UsagePage = 0xffff;
			public const ushort UsageId = 2;

			public static Guid Service = new Guid( "cafebabe-feed-beef-face-deadcafebabe" );
			public static Guid Characheristic = new Guid( "cafebabe-feed-beef-face-deadcafebabe" );

            public static class Flags
			{
				public static bool Ignore = false;
				public static bool Handle = true;
				public static bool AutoConnect = false;
				public static bool GenerateEvents = false;

				public static bool UseFast = false;
            }
		}
		static public class Device
        {
			static Device()
			{
			}
			/// <summary>
			/// Set by the /hw: argument in ProcessArg.
			/// </summary>
			public static ushort HwID;

			static public class Enable
            {
				public static bool Bootloader = true;

				public static bool Legacy = true;

				public static bool Test = true;
            }
			static public class Upgrade
            {
				public static string Serial { get; set; } = "";
				public static int Phase;
				public static int CurrentPhase;
				public static int TotalPhases;
				public static string YABL = "YABL-rev10";
				public class Version
                {
					public static int from;
					public static int to;
				}

				/// <summary>
				/// Stays Undefined unless /primary or /secondary is given. AddMissingPhases checks
				/// it for Primary when the slave is in boot.
				/// </summary>
				public static PhaseType Only = PhaseType.Undefined;
				/// <summary>
				/// Upgrade steps in the order they run. AddMissingPhases fills the queue only when
				/// it is empty and copies its count into TotalPhases.
				/// </summary>
				public static Queue<PhaseType> Phases = new Queue<PhaseType>();
				public static class Flags
				{
					public static bool AllowDowngrade = false;
					public static bool ShowMessageBoxes = true;
				}

				public enum PhaseType
				{
					Undefined,
					Primary,
					Secondary,
					ForgetPeerDevices,
					YABL,
					WriteConfiguration
				}
			}
			static public class Flags
            {
				public static bool SaveWholeConfigArea = false;

				public static bool ReadConfig = true;

				public static bool ShowMessageInteraction = true;
				public static bool ShowMessageContent = true;
			}
		}
		/// <summary>
		/// With Internal off and FileGeneration at 9, the remote name is
		/// "Versions-Public-gen-9.xml" and the local one is "Version/Public.xml"; Internal switches
		/// both to "Internal".
		/// </summary>
		static public class Firmware
        {
			static public string RemoteURL => string.Format( URL.Base + "/" + RemoteFileName );
			static private string VersionType => Config.Application.Flags.Internal ? "Internal" : "Public";
			static public string LocalFileName => string.Format( Dir.Version + "/" + VersionType + ".xml" );
			static public string RemoteFileName => string.Format( "Versions-{0}-gen-{1}.xml", VersionType, Config.Application.FileGeneration );
			static public class Flags
			{
				public static bool DownloadFirmware = true;
				public static bool HasNewVersion = false;
				public static bool SaveFactorySettings = false;
				public static bool ForceUpgrade = false;
				public static bool ShowBootloadingMessages = false;
			}
		}

		static public class Instance
		{
			/// <summary>
			/// A single live-data settings object, created when the class is first used and shared
			/// by every reader of Instance.
			/// </summary>
			public static LiveData LiveData = new LiveData();
		}

		public class LiveData
		{
			public int InterRequestDelay { get; set; } = 250;
			public bool UpdateLiveData { get; set; } = true;
			public bool UpdateEngineData { get; set; } = true;
			public bool UpdateSlaveData { get; set; } = true;
			public bool UpdateOpticalRegisters { get; set; }
			public bool ReadTraceBuffer { get; set; }
			public bool UpdateBatteryValue { get; set; } = true;
		}
	}
}
