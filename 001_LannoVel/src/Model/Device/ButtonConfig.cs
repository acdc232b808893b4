/*
 * Holds one button's settings: the button, a template string, a default string and a delay flag.
 * All are fixed at construction except Name, which stays settable.
 */
using LannoVel.Firmware;

namespace LannoVel.Model.Device
{
    public struct ButtonConfig
    {
        mt_button_names_t name;
        public mt_button_names_t Name { readonly get { return name; } set { name = value; } }
        public readonly string Template;
        public readonly string Default;
        public readonly bool NeedDelay;

        /// <summary>
        /// need_delay is false when the caller leaves it out.
        /// </summary>
        public ButtonConfig(mt_button_names_t name, string template, string def, bool need_delay = false)
        {
            // Set through the property, which writes the backing field name.
            Name = name;
            Template = template;
            Default = def;
            NeedDelay = need_delay;
        }
    }
}
