/*
 * Encodes a 20-byte keyboard EEPROM record. The remap table sits from offset 0 with one scan code
 * per byte, the modifiers byte is at 16 and the swap_f_keys word at 18–19. The remap length comes
 * from program_slots_t.mt_kbd_scan_code_map_size, and the constructor reads that many bytes.
 */
using System;
using System.Linq;

using static LannoVel.Model.HID;

namespace LannoVel.Firmware.C
{
    public class mt_eeprom_keyboard_t
    {
        public ScanCode[] remap;            /* key/button combination for mapping keyboards      */
        public byte modifiers;         /* keyboard modifier bits                            */
        public byte pad;               /* to maintain alignment when using arrays           */
        public ushort swap_f_keys;             /* swap fkey row with fn shifted number row          */

        #region construction
        /// <summary>
        /// Chains to this() so that remap is allocated before the loop fills it.
        /// </summary>
        public mt_eeprom_keyboard_t(byte[] eeprom) : this()
        {
            for (int i = 0; i < remap.Length; i++)
            {
                remap[i] = (ScanCode)eeprom[i];
            }
            modifiers   = eeprom[16];
            swap_f_keys = BitConverter.ToUInt16(eeprom, 18);
        }

        public mt_eeprom_keyboard_t()
        {
            remap = new ScanCode[(int)program_slots_t.mt_kbd_scan_code_map_size];
        }

        public byte[] GetBytes()
        {
            var data = Enumerable.Repeat<byte>(0xff, 20).ToArray();
            remap.CopyTo(data, 0);
            data[16] = modifiers;
            // data.Length - 2 is 18, the same offset the constructor reads. Byte 17 stays 0xff
            // because pad is never written.
            BitConverter.GetBytes(swap_f_keys).CopyTo(data, data.Length - 2);
            return data;
        }
        #endregion
    }
}
