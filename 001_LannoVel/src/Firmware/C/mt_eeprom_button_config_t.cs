/*
 * Stores a button program as a 4-byte EEPROM record: options at bytes 0–1 in BitConverter order,
 * the program type byte at 2 and condition at 3. The abstract base leaves the byte encoding of
 * ProgramType to subclasses. The generic layer implements both directions by matching member names
 * between ProgramType and a firmware-specific enum T. Only types whose names exist in both survive
 * a round trip.
 */
using System;
using System.Linq;

using LannoVel.Model;

namespace LannoVel.Firmware.C
{
    public abstract class mt_eeprom_button_config_t
    {
        public ushort options;
        public ProgramType type;
        public byte condition;

        protected abstract byte GetProgramType(ProgramType t);
        protected abstract ProgramType GetProgramType(byte b);

        public mt_eeprom_button_config_t(byte[] eeprom)
        {
            options   = BitConverter.ToUInt16(eeprom, 0);
            condition = eeprom[3];
            // Calls the overridden GetProgramType before the bodies of derived constructors run,
            // so the override must rely only on T and not on instance fields.
            type      = GetProgramType(eeprom[2]);
        }
        public mt_eeprom_button_config_t()
        {
            type = ProgramType.program_type_undefined;
        }

        public byte[] GetBytes()
        {
            // All four bytes are overwritten, so the 0xff fill never reaches the output.
            var data = Enumerable.Repeat<byte>(0xff, 4).ToArray();
            BitConverter.GetBytes(options).CopyTo(data, 0);
            data[2] = GetProgramType(type);
            data[3] = condition;
            return data;
        }
    }
    public abstract class mt_eeprom_button_config_t_<T> : mt_eeprom_button_config_t
            where T : Enum
    {
        public mt_eeprom_button_config_t_(byte[] eeprom) : base(eeprom) { }
        public mt_eeprom_button_config_t_() : base() { }
        protected override byte GetProgramType(ProgramType t)
        {
            try
            {
                // Parses t's name in T and unboxes the result to byte, which needs T's underlying
                // type to be byte. A name that T lacks, or any other failure, is printed and
                // yields 0.
                return (byte)Enum.Parse(typeof(T), t.ToString());
            }
            catch (System.Exception ex)
            {
                Utils.PrintException(ex, true, true);
                return 0;
            }
        }

        protected override ProgramType GetProgramType(byte b)
        {
            try
            {
                // The byte is parsed as a number; a value that T does not name has no name, so
                // the conversion to ProgramType fails and the result falls back to undefined.
                var s = b.ToString();
                var r = Enum.GetName(typeof(T), Enum.Parse(typeof(T), s));
                return (ProgramType)Enum.Parse(typeof(ProgramType), r);
            }
            catch (System.Exception ex)
            {
                Utils.PrintException(ex, true, true);
                return ProgramType.program_type_undefined;
            }
        }
    }
}
