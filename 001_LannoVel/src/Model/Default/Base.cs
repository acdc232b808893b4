/*
 * Finds a default device configuration for a connected device and keeps an index of downloadable
 * defaults. GetDefault refreshes the index, then tries local files for three revision/version
 * patterns from most to least specific, then embedded resources. If none is found, it falls back
 * to Utils.DeepCopy of the caller's configuration. GetDefaultFromNetwork downloads the matching
 * index entries into the same local file names that GetDefault looks for.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;

namespace LannoVel.Model.Default
{
	[XmlType(TypeName = "Index")]
    public class Base : Meta.UrlLoader<Base>, IVersions
    {
		string IVersions.URL { get => Config.URL.Default; }
		string IVersions.FileName { get => Config.File.Default; }

		[XmlElement("Default")]
		public List<Default> Items = new List<Default>();

		/// <summary>
		/// URLs already saved in this process. A URL is added only after its download has been
		/// written, so a failed request is tried again on the next call.
		/// </summary>
		static readonly HashSet<string> HasDownloaded = new HashSet<string>();

		public Base() { }

		/// <summary>
		/// Patterns run from most to least specific. For example, revision 0x23 with master version
		/// 1.4 gives ("23","14"), ("23","1x") and ("2x","1x").
		/// </summary>
		private static List<(string rev, string ver)> GetPatterns(Dalmeren.Device mt) =>
			new List<(string, string)>
			{
				( string.Format( "{0:x02}", mt.Data.revision.rev ), string.Format( "{0}{1}", mt.Data.master.version.major, mt.Data.master.version.minor )),
				( string.Format( "{0:x02}", mt.Data.revision.rev ), string.Format( "{0}x", mt.Data.master.version.major )),
				( string.Format( "{0:x}x", mt.Data.revision.rev >> 4 ), string.Format( "{0}x", mt.Data.master.version.major ))
			};
		/// <summary>
		/// Copies the device's own usbrcosc and radio_sn into the default so they are kept; a null
		/// source, or one with a null config, leaves the defaults unchanged. On macOS, firmware
		/// with the new config type also gets mac_mode set.
		/// </summary>
		static private Configuration UpdateConfig(Dalmeren.Device mt, Configuration src, Configuration dst)
		{
			if( src?.config != null )
			{
				dst.config.usbrcosc = src.config.usbrcosc;
				dst.config.radio_sn = src.config.radio_sn;
			}
			if( Target.Platform == Target.PlatformType.MacOS && mt.FW.MT_HAS_NEW_CONFIG_TYPE )
			{
				dst.flags.mac_mode = true;
			}
			return dst;
		}

		static public Configuration GetDefault( Dalmeren.Device mt, Configuration config )
		{
			// Errors while refreshing the index are logged inside GetIndex and do not stop the
			// lookup.
			GetIndex();
			foreach( (string rev, string ver) in GetPatterns( mt ))
			{
				string path = Config.Dir.Default + "/" + mt.Name + "-rev" + rev + "-ver" + ver + ".xml";
				// A file that fails to read or update is reported, and the next pattern is tried.
				if( FileIO.Exists( path ))
				{
					try
					{
						Utils.WriteLine( "Using default configuration from: {0}", path );
						Configuration c = FileIO.Read<Configuration>( path );
						return UpdateConfig( mt, config, c );
					}
					catch( System.Exception e )
					{
						Utils.PrintException( e, true, true );
					}
				}
			}
			// Resource names come from the three profile file name properties. A deserialization
			// error in one resource ends the whole resource search through the outer handler,
			// while an error in UpdateConfig moves on to the next resource.
			try
			{
				List<string> resources = new List<string>();
				resources.Add( string.Format( "LannoVel.Default.{0}", mt.ProfileFileNameRevVer ));
				resources.Add( string.Format( "LannoVel.Default.{0}", mt.ProfileFileNameRevVerShort ));
				resources.Add( string.Format( "LannoVel.Default.{0}", mt.ProfileFileNameRevShortVerShort ));
				Assembly assembly = Assembly.GetExecutingAssembly();
				string[] names = assembly.GetManifestResourceNames();
				foreach( string resource in resources )
				{
					if( names.Contains( resource ))
					{
						Stream stream = assembly.GetManifestResourceStream( resource );
						if( stream != null )
						{
							using ( var reader = new StreamReader( stream ))
							{
								Utils.WriteLine( "Using default configuration from: {0}", resource );
								var x = new XmlSerializer( typeof( Configuration ));
								Configuration c = (Configuration) x.Deserialize( reader );
								try
								{
									return UpdateConfig( mt, config, c );
								}
								catch( System.Exception e)
								{
									Utils.PrintException( e, true, true );
								}
							}
						}
					}
				}
			}
			catch( System.Exception e )
			{
				Utils.PrintException( e, true, true );
			}
			// Reaching this point means no default was found; an attached debugger is stopped
			// before the fallback is returned.
			if( System.Diagnostics.Debugger.IsAttached )
			{
				System.Diagnostics.Debugger.Break();
			}
			return Utils.DeepCopy<Configuration>( config );
		}

		/// <summary>
		/// Missing-file, no-internet and HTTP failures from GetFile are only logged, so callers
		/// continue without an exception.
		/// </summary>
		static public void GetIndex()
		{
            try
            {
				GetFile();
			}
			catch( Exception.Application.FileNotFound e )
			{
				Utils.PrintException( e, false, false );
			}
			catch( Exception.Application.NoInternet e )
			{
				Utils.PrintException( e, false, false );
			}
			catch( Exception.Firmware.HttpError e )
			{
				Utils.PrintException( e, false, true );
			}
			catch( System.Exception e )
			{
				Utils.PrintException( e, true, true );
			}
		}

		/// <summary>
		/// Does nothing for a URL already downloaded in this process, or when firmware downloads
		/// are turned off, as /no-download does.
		/// </summary>
		protected static void DownloadDefaultData(Dalmeren.Device mt, string rev, string ver, string url)
		{
			if( HasDownloaded.Contains( url ))
			{
				return;
			}
			if( !Config.Firmware.Flags.DownloadFirmware )
			{
				return;
			}
			Utils.DoHttpRequest( url, delegate( Stream res )
			{
				var x = new XmlSerializer( typeof( Configuration ));
				Configuration c = (Configuration) x.Deserialize( res );
				FileIO.Write( Config.Dir.Default + "/" + mt.Name + "-rev" + rev + "-ver" + ver + ".xml", c );
				HasDownloaded.Add( url );
			});
		}

		/// <summary>
		/// Downloads every index entry for this model whose rev and ver equal one of the patterns.
		/// The saved names use the same pattern text that GetDefault builds, so a later GetDefault
		/// finds them. Unlike GetIndex, errors from GetFile here reach the caller.
		/// </summary>
		static public void GetDefaultFromNetwork( Dalmeren.Device mt )
		{
			if( !Target.Instance.HasInternet )
			{
				return;
			}
			List<Default> items = new List<Default>();
			foreach( Default item in GetFile().Items )
			{
				if( item.model == mt.Name )
				{
					items.Add( item );
				}
			}
			foreach( (string rev, string ver) in GetPatterns( mt ))
			{
				foreach( Default item in items )
				{
					if( item.rev == rev && item.ver == ver )
					{
						DownloadDefaultData( mt, item.rev, item.ver, item.URL );
					}
				}
			}
		}
    }
}
