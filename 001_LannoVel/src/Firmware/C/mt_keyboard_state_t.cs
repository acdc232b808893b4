/*
 * Decodes an 8-byte keyboard report and presents it to XML as readable strings. The report is a
 * modifier byte, six scan codes, and a flag byte with Fn in bit 0 and rollover in bit 1. The raw
 * fields are XmlIgnore, and the Modifiers and ScanCodes properties format them through HID
 * helpers. ghosted is serialized directly.
 */
using System;

using System.Xml.Serialization;

using LannoVel.Model;
using LannoVel.Model.Device;
using static LannoVel.Model.HID;

namespace LannoVel.Firmware.C
{
    public class mt_keyboard_state_t
    {
        [XmlIgnore] public byte          mods;
        [XmlIgnore] public ScanCode[]    scan_codes;
        [XmlIgnore] public bool          fn;
        public             bool          ghosted;//is the scan code rollover bit set?

        #region construction
        public mt_keyboard_state_t(byte[] data) : this()
        {
            mods = data[0];
            for (var i = 0; i < scan_codes.Length; i++)
                try
                {
                    scan_codes[i] = (ScanCode)data[i + 1];
                }
                catch (System.Exception ex)
                {
                    Utils.PrintException(ex, true, true);
                }

                // These lines run once, after the loop, because the for body is only the
                // try/catch.
                fn      = ((data[7] & 0b0000_0001) != 0);
                ghosted = ((data[7] & 0b0000_0010) != 0);
        }

        public mt_keyboard_state_t(int val) : this() { }

        public mt_keyboard_state_t()
        {
            scan_codes = new ScanCode[6];
        }
        #endregion

        [XmlElement("modifiers")]
        public string Modifiers
        {
            get
            {
                var s = HID.GetLongModifiersString(mods);
                // With Fn held and no modifiers, the text is just "Fn". Otherwise "Fn + " is put
                // in front of the modifier text.
                if (fn)
                    s = mods == 0 ? "Fn" : $"Fn + {s}";

                return s;
            }

            // Sets only mods; fn keeps its previous value.
            set => mods = HID.GetModifiersByte(value);
        }

        #region Properties
        [XmlElement("scan_codes")]
        public string ScanCodes
        {
            get
            {
                // Joins every non-empty name with " + ", so codes naming A, nothing and B yield "A
                // + B". An all-empty set yields "NONE", and ERROR_ROLL_OVER is named explicitly
                // whatever GetScanCodeString returns.
                var res = "";
                foreach (var sc in scan_codes)
                {
                    var name = HID.GetScanCodeString(sc);
                    if (sc == ScanCode.ERROR_ROLL_OVER)
                        name = "ERROR_ROLL_OVER";

                    if (name != "")
                    {
                        if (res != "")
                            res += " + ";
                        res += name;
                    }
                }

                if (res == "")
                    res = "NONE";

                return res;
            }
            set => scan_codes = new ScanCode[6];
        }
        #endregion
    }
}
