/*
 * Describes the firmware and application version tables and the data read from a device, and
 * checks and fetches firmware images. Versions.GetVersionData looks up a hardware revision in the
 * firmware table and picks the Meta for a processor by reflecting on the Version field of the same
 * name. CheckAndDownloadFirmware compares that entry with what the device reports. GetFirmware
 * downloads the image file named after the CRC when it is absent and internet is available, and
 * VerifyFirmware checks the target, CRC and SHA-256 digest. AddMissingPhases builds the upgrade
 * step queue from the device's boot state.
 */
namespace LannoVel.Model
{
    namespace Bootloader
    {
		using System;
		using System.IO;
		using System.Xml.Serialization;
		using System.Reflection;
		using System.ComponentModel;
		using System.Security.Cryptography;
		using System.Linq;

		using LannoVel.Firmware.C;

		using LannoVel.Meta;
		using LannoVel.Model.Dongle;
		using static LannoVel.Exception.Firmware;
		using static LannoVel.Exception.Application;

		public class Meta : LannoVel.Meta.Base<version_t>
        {
			[XmlAttribute( "crc" )]
			public string CRC;
			/// <summary>
			/// Parses the hex attribute on each access; a null attribute gives 0.
			/// </summary>
			[XmlIgnore]
			public uint crc { get => Convert.ToUInt32( CRC, 16 ); }

			public Meta() {}
        }

		public class VerSerializableDictionary : SerializableDictionary<Version>
		{
			protected override string key_name => "revision";
			public VerSerializableDictionary() { }
		}

		/// <summary>
		/// One revision's record in the firmware table: a Meta per processor, each field named after
		/// its Architecture member, as GetVersionData looks them up. A processor the record leaves
		/// out keeps an empty Meta, whose missing crc GetVersionData reports.
		/// </summary>
		[XmlType( TypeName = "version" )]
		public class Version
		{
			public Meta undefined = new Meta();
			public Meta xmega32a4u = new Meta();
			public Meta cy8c4127bl473 = new Meta();
			public Meta cy8c4128bl573 = new Meta();
			public Meta stm32wb55cc = new Meta();
			public Meta dongle = new Meta();
		}

		[XmlType( TypeName = "VersionTable" )]
		public class Versions : LannoVel.Meta.Versions<VerSerializableDictionary, Versions>, IVersions
        {

			[DefaultValue( "" )]
			[XmlElement( "RequiredVersion" )]
			public string requiredVersion;

			string IVersions.URL { get => Config.Firmware.RemoteURL; }
			string IVersions.FileName { get => Config.Firmware.LocalFileName; }

			[XmlIgnore]
			public static LannoVel.Version RequiredVersion
            {
				// Read from the table each time the property is accessed.
				get => new LannoVel.Version( GetFile().requiredVersion );
            }

			/// <summary>
			/// Throws RevisionMissing when the revision is not in the table, and FirmwareMissing
			/// when the processor's entry has no crc attribute.
			/// </summary>
			public static Meta GetVersionData( string HwRevision, LannoVel.Model.Device.Architecture arch )
			{
				Versions versions = GetFile();
				if( false == versions.versions.ContainsKey( HwRevision ))
				{
					throw new RevisionMissing( "We must have a latest version for the hardware, failed to download version data" );
				}
				Version device = versions.versions[ HwRevision ];
				FieldInfo fi = typeof( Version ).GetField( arch.ToString() );
				Meta data = (Meta) fi.GetValue( device );
				if( data.CRC == null )
				{
					throw new FirmwareMissing( string.Format( "Firmware data is missing in verson table for {0} {1}", HwRevision, arch ));
				}
				return data;
			}
		}

		public class McuData
		{
			public enum Role { Undefined, Master, Slave }

			public version_t version;
			public version_t bl_version;
			public Role role;
			public uint crc;
			public bool in_boot;
			public LannoVel.Model.Device.Architecture arch;

			public McuData()
            {
				role = Role.Undefined;
				version = new version_t();
				crc = 0;
				in_boot = false;
				arch = LannoVel.Model.Device.Architecture.undefined;
            }

			/// <summary>
			/// Lets an McuData be used wherever a string is expected, producing the ToString text.
			/// </summary>
			public static implicit operator string( McuData mcu ) => mcu.ToString();

            public override string ToString()
            {
				return string.Format( "{0} {1} {2}", arch, version, in_boot ? "in boot" : "" );
            }
        }

		public class DeviceData
		{
			public McuData master;
			public McuData slave;
			public string BLE_address { get => Utils.MakeBleString( Address ); }

			public virtual ulong Address { get; set; }

			public uint crc_eeprom;
			public hardware_version_t revision;

			public DeviceData()
			{
				master = new McuData();
				slave = new McuData();
				revision = new hardware_version_t();
			}
		}

		public class DongleData : DeviceData
		{
			public Data State;
			/// <summary>
			/// Maps onto the 32-bit sn of State, so in an unchecked context the cast drops the
			/// upper 32 bits of the value.
			/// </summary>
			public override ulong Address { get => State.sn; set => State.sn = (uint) value; }
		}

		public class BootLoaderData : DeviceData
		{
			public version_t boot_ver;
			public string mcu;
			public uint fsize;
			public ushort psize;
			public uint crc_app;
			public uint crc_boot;
			public string serial;
		}

		[XmlType(TypeName = "Firmware")]
		public class Firmware
		{
			/// <summary>
			/// The binary fields are left out of the XML and travel through the string properties
			/// at the end of the class: firmware as base64 text, crc as a hex attribute, and md and
			/// iv as hex strings.
			/// </summary>
			[XmlIgnore]
			public byte[] iv;
			[XmlIgnore]
			public uint crc;
			[XmlIgnore]
			public byte[] md;
			[XmlIgnore]
			public byte[] firmware;

			[XmlAttribute( "address" )]
			[DefaultValue( 0 )]
			public uint address;

			[XmlAttribute( "target" )]
			public LannoVel.Model.Device.Architecture target;

			public Firmware()
			{
				iv = new byte[0];
				md = new byte[0];
			}
			/// <summary>
			/// Any CRC difference counts as new, including an older image; version numbers are not
			/// compared.
			/// </summary>
			public static bool HasNewVersion( string HwRevision, LannoVel.Model.Device.Architecture mcu, uint crc )
			{
				Meta v = Versions.GetVersionData( HwRevision, mcu );
				return Convert.ToUInt32( v.CRC, 16 ) != crc;
			}

			/// <summary>
			/// Saved under the CRC taken from the downloaded document, formatted as 0x plus eight
			/// lowercase hex digits, which is the name GetFirmware reads back.
			/// </summary>
			public static void DownloadFirmware( string url )
			{
				Utils.DoHttpRequest( url, delegate( Stream res )
				{
					var x = new XmlSerializer( typeof( Firmware ));
					Firmware fw = (Firmware) x.Deserialize( res );
					FileIO.Write( Config.Dir.Firmware + "/" + fw.CRC + ".xml", fw );
				});
			}

			/// <summary>
			/// Fills the queue only when it is empty, so phases queued elsewhere are kept. A slave
			/// in boot gives Primary alone when /primary was given, otherwise YABL, Secondary and
			/// then Primary. A master in boot, or a YABL or STM bootloader product id, gives
			/// Primary; the STM case also marks the master as in boot. TotalPhases becomes 3 in the
			/// full slave case, and 0 when nothing matched.
			/// </summary>
			public static void AddMissingPhases(LannoVel.ViewModel.Base vm)
			{
				if( 0 == Config.Device.Upgrade.Phases.Count )
				{
					//	Add additional upgrade steps in boot.
					if( vm.MT.Data.slave.in_boot )
					{
						if( Config.Device.Upgrade.Only == Config.Device.Upgrade.PhaseType.Primary )
						{
							Config.Device.Upgrade.Phases.Enqueue( Config.Device.Upgrade.PhaseType.Primary );
						}
						else
						{
							Config.Device.Upgrade.Phases.Enqueue( Config.Device.Upgrade.PhaseType.YABL );
							Config.Device.Upgrade.Phases.Enqueue( Config.Device.Upgrade.PhaseType.Secondary );
							Config.Device.Upgrade.Phases.Enqueue( Config.Device.Upgrade.PhaseType.Primary );
						}
					}
					else if( vm.MT.Data.master.in_boot )
					{
						Config.Device.Upgrade.Phases.Enqueue( Config.Device.Upgrade.PhaseType.Primary );
					}
					else if( vm.MT.HID.PID == LannoVel.Firmware.API.MT_PID_YABL )
					{
						Config.Device.Upgrade.Phases.Enqueue( Config.Device.Upgrade.PhaseType.Primary );
					}
					else if( vm.MT.HID.PID == LannoVel.Firmware.API.MT_PID_BL_STM )
					{
						vm.MT.Data.master.in_boot = true;
						Config.Device.Upgrade.Phases.Enqueue( Config.Device.Upgrade.PhaseType.Primary );
					}
					Config.Device.Upgrade.TotalPhases = Config.Device.Upgrade.Phases.Count;
				}
			}
			/// <summary>
			/// Fetches and verifies the latest image for the revision and processor without
			/// comparing it with anything installed, and returns false after logging any failure.
			/// </summary>
			public static bool CheckAndDownloadFirmware( string rev, LannoVel.Model.Device.Architecture arch )
			{
				try
				{
					Meta version = Versions.GetVersionData( rev, arch );
					Utils.WriteLine( string.Format( "{0} {1} latest version: {2} (0x{3:x08})", rev, arch, version.Version, version.crc ));
					GetFirmware( rev, arch );
					return true;
				}
				catch( LannoVel.Exception.Firmware.HttpError e )
				{
					Utils.PrintException( e, false, true );
				}
				catch( LannoVel.Exception.Firmware.RevisionMissing e )
				{
					Utils.PrintException( e, false, true );
				}
				catch( Exception e )
				{
					Utils.PrintException( e, true, true );
				}
				return false;
			}
			public static bool CheckAndDownloadFirmware( string rev, McuData mcu )
			{
				Utils.WriteLine( string.Format( "Testing version for {0} with {1}", rev, mcu ));
				try
				{
					// A version of 0 means there is nothing installed to compare, so nothing is
					// downloaded.
					if( (ushort)mcu.version == 0 )
					{
						return false;
					}
					Meta version = Versions.GetVersionData( rev, mcu.arch );
					Utils.WriteLine( string.Format( "{0} {1} version installed {2} (0x{3:x08}) latest version: {4} (0x{5:x08})", rev, mcu.arch, mcu.version, mcu.crc, version.Version, version.crc ));
					// For example, a table version of 0x0105 against an installed 0x0104 downloads
					// when the CRCs differ. Equal versions download only when the CRC differs or
					// ForceUpgrade is set, and an older table version also needs AllowDowngrade.
					if( (ushort)version.Version >= (ushort)mcu.version || Config.Device.Upgrade.Flags.AllowDowngrade )
					{
						if( version.crc != mcu.crc || Config.Firmware.Flags.ForceUpgrade )
						{
							GetFirmware( rev, mcu.arch );
							return true;
						}
					}
				}
				catch( LannoVel.Exception.Application.FileNotFound e )
				{
					Utils.PrintException( e, false, false );
				}
				catch( LannoVel.Exception.Firmware.HttpError e )
				{
					Utils.PrintException( e, false, true );
				}
				catch( LannoVel.Exception.Firmware.RevisionMissing e )
				{
					Utils.PrintException( e, false, true );
				}
				catch( Exception e )
				{
					Utils.PrintException( e, true, true );
				}
				return false;
			}

			/// <summary>
			/// Without internet an absent file is not downloaded before the read below. Read and
			/// verification errors reach the caller.
			/// </summary>
			public static Firmware GetFirmware( string HwRevision, LannoVel.Model.Device.Architecture arch )
			{
				Meta v = Versions.GetVersionData( HwRevision, arch );
				string filename = Config.Dir.Firmware + "/" + v.CRC + ".xml";
				if( Target.Instance.HasInternet && !FileIO.Exists( filename ))
				{
					DownloadFirmware( v.URL );
				}
				Firmware fw = FileIO.Read<Firmware>( filename );
				VerifyFirmware( fw, arch, v.crc );
				return fw;
			}

			public static void DeleteFirmwareFile( string crc)
            {
				FileIO.Delete( Config.Dir.Firmware + "/" + crc + ".xml" );
            }

			/// <summary>
			/// Checks in order the target processor, the file's CRC against the table's, and the
			/// SHA-256 of the image bytes against md; each failure throws its own exception type.
			/// </summary>
			private static void VerifyFirmware( Firmware fw, LannoVel.Model.Device.Architecture arch, uint crc )
			{
				if( fw.target != arch )
				{
					throw new InvalidMCU( "Bad magic" );
				}
				if( crc != fw.crc )
				{
					throw new InvalidCRC( "Bad expected crc" );
				}
				byte[] hash = SHA256.Create().ComputeHash( fw.firmware );
				if( false == hash.SequenceEqual( fw.md ))
				{
					throw new InvalidHash( "Bad expected md" );
				}
			}

			/// <summary>
			/// Two hex digits per byte, so "0aff" gives {0x0A, 0xFF} and an empty string gives an
			/// empty array. An odd length throws on the last Substring.
			/// </summary>
			private byte[] ToBytes( string s )
			{
				byte[] a = new byte[s.Length / 2];
				for( int i = 0; i < s.Length; i += 2 )
				{
					string hex = s.Substring( i, 2 );
					a[i / 2] = Convert.ToByte( hex, 16 );
				}
				return a;
			}
			/// <summary>
			/// Two lowercase hex digits per byte, the inverse of ToBytes.
			/// </summary>
			public string ToString( byte[] v )
			{
				string s = "";
				foreach( byte b in v )
				{
					s += b.ToString( "x2" );
				}
				return s;
			}

			[XmlText]
			public string FW { get => Convert.ToBase64String( firmware ); set => firmware = Convert.FromBase64String( value ).ToArray(); }

			[XmlAttribute( "crc" )]
			public string CRC { get => string.Format( "0x{0:x08}", crc ); set => crc = Convert.ToUInt32( value, 16 ); }
			[XmlAttribute( "md" )]
			public string MD { get => ToString( md ); set => md = ToBytes( value ); }
			[XmlAttribute( "iv" )]
			[DefaultValue( "" )]
			public string IV { get => iv != null ? ToString( iv ) : ""; set => iv = ToBytes( value ); }

			/// <summary>
			/// XmlSerializer finds this method by its naming convention, so the iv attribute is
			/// written only when IV is not empty.
			/// </summary>
			public bool ShouldSerializeIV()
            {
				return iv != null && iv.Length != 0;
            }
		}
	}

	namespace Application
	{
		using System.Xml.Serialization;

		using LannoVel.Firmware.C;
		using LannoVel.Model;
		using LannoVel.Meta;
		using System.ComponentModel;
		using static LannoVel.Exception.Firmware;

		[XmlType( TypeName = "version" )]
		public class Meta : LannoVel.Meta.Base<Version>
		{
			[XmlAttribute( "application" )]
			public string attribute;

			public Meta() { }
		}
		public class VerSerializableDictionary : SerializableDictionary<Meta>
		{
			protected override string key_name => "application";
			public VerSerializableDictionary() { }
		}

		[XmlType( TypeName = "VersionTable" )]
		public class Versions : LannoVel.Meta.Versions<VerSerializableDictionary, Versions>, IVersions
		{
			string IVersions.URL { get => Config.URL.Application; }
			string IVersions.FileName { get => Config.File.Application; }

			/// <summary>
			/// The key is the application name and platform joined by a hyphen, so an AppName of
			/// "X" on MacOS gives "X-MacOS". A missing key throws TypeNotPresent.
			/// </summary>
			public static Meta GetVersionData()
			{
				string name = Target.Instance.AppName;
				string attribute = string.Format( "{0}-{1}", name, Target.Platform );
				Versions versions = GetFile();
				if( versions.versions.ContainsKey( attribute ))
				{
					return versions.versions[attribute];
				}
				else
				{
					throw new TypeNotPresent( "No version data for " + attribute );
				}
			}
		}
	}
}
