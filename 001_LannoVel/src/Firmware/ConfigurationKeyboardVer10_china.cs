/*
 * Gives fixed answers for one keyboard variant. Each Can method returns null whatever its
 * arguments, and both virtual size methods return 0 for every button name through a switch that
 * has only a default case, so a subclass must override them to report real sizes.
 */
using LannoVel.Model;
using static LannoVel.Model.HID;
using LannoVel.Model.Device;
using MT = LannoVel.Model.Configuration;

namespace LannoVel.Firmware
{
    public class ConfigurationKeyboardVer10_china
    {
        public string CanFit()
        {
            return null;
        }

        public string CanChangeFunction(byte pos, ScanCode sc)
        {
            return null;
        }

        public string CanChangeAction(mt_button_names_t name, ButtonRepresentation action)
        {
            return null;
        }


        public string CanChangeAction(mt_button_names_t name, ProgramType type)
        {
            return null;
        }

        public virtual int GetFreeStringSpace(mt_button_names_t name)
        {
            switch (name)
            {
                default:
                    return 0;
            }
        }

        public virtual int GetStringLength(mt_button_names_t name, string str)
        {
            switch (name)
            {
                default:
                    return 0;
            }
        }
    }
}
