/*
 * Keeps a small on-disk cache of EEPROM images keyed by CRC. The static constructor loads it from
 * the Cache file, Save inserts an entry and rewrites the whole file, and Load returns the stored
 * bytes or null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;

namespace LannoVel.Model.Cache
{
	public class Entry
	{
		[XmlText( DataType = "base64Binary" )]
		public byte[] eeprom;
		[XmlIgnore]
		public uint crc;

		public Entry()
		{
			crc = 0;
			eeprom = new byte[0];
		}

		/// <summary>
		/// Copies the array, so later changes by the caller do not alter the cached image.
		/// </summary>
		public Entry( uint crc, byte[] eeprom )
		{
			this.crc = crc;
			this.eeprom = eeprom.ToArray();
		}

		[XmlAttribute( "crc" )]
		[DefaultValue( "0" )]
		public string CRC
		{
			// A crc of 0x1A2B is written as "0x00001a2b"; the setter parses hex and accepts the 0x
			// prefix.
			get => string.Format( "0x{0:x08}", crc );
			set => crc = Convert.ToUInt32( value, 16 );
		}
	}

	[XmlType(TypeName = "Cache")]
    public class Base
    {
		public static int MaxSize = 16;

		protected static Base Instance = new Base();

		public List<Entry> Entries;

		private Base()
		{
			Entries = new List<Entry>();
		}
		/// <summary>
		/// An entry with the same CRC is removed first, so each CRC appears once and moves to the
		/// end. Beyond MaxSize the oldest entries at the front are dropped, so a 17th distinct CRC
		/// evicts the first.
		/// </summary>
		private void Add( uint crc, byte[] eeprom )
		{
			Entries.RemoveAll( item => item.crc == crc);
			Entries.Add( new Entry( crc, eeprom ));
			while( Entries.Count > MaxSize )
			{
				Entries.RemoveAt( 0 );
			}
		}
		private Entry Find( uint crc ) => Entries.Find( item => item.crc == crc );

		/// <summary>
		/// If the file is missing or fails to read, the error is reported and the empty instance
		/// from the field initializer stays in use.
		/// </summary>
		static Base()
        {
			try
			{
				Instance = FileIO.Read<Base>( Config.File.Cache );
			}
			catch( Exception.Application.FileNotFound e )
			{
				Utils.PrintException( e, false, false );
			}
			catch( System.Exception e )
			{
				Utils.PrintException( e, true, true );
			}
		}
		static public byte[] Load( uint crc ) => Instance.Find( crc )?.eeprom;
		static public void Save( uint crc, byte[] eeprom )
        {
			Instance.Add( crc, eeprom );
			FileIO.Write( Config.File.Cache, Instance );
		}
    }
}
