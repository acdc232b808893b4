/*
 * Wraps a keyboard state taken from bytes 0–7, with a row at byte 8 and a column at byte 9.
 */
using System.Linq;

using LannoVel.Model;

namespace LannoVel.Firmware.C
{
    public class mt_keyboard_meta_state_t
    {
        public mt_keyboard_state_t keyboard;
        public byte                row;
        public byte                col;

        #region construction
        public mt_keyboard_meta_state_t(byte[] data) : this()
        {
            keyboard = new mt_keyboard_state_t(data.Skip(0).ToArray());

            row = data[8];
            col = data[9];
        }

        /// <summary>
        /// Ignores val and builds the same empty state as the parameterless constructor.
        /// </summary>
        public mt_keyboard_meta_state_t(int val) : this() { }

        public mt_keyboard_meta_state_t()
        {
            keyboard = new mt_keyboard_state_t();
        }
        #endregion
    }
}
