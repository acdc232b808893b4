/*
 * Produces a short label for a keyboard button action by cutting LongText to its first line,
 * capping the length, and passing the result through the function supplied at construction.
 */
using System;

namespace LannoVel.ViewModel
{
    public class KeyboardActionContext : ActionContext
    {
        // Constructors
        
        readonly Func<string, string> func;

        public KeyboardActionContext(Device vm, Model.Device.ButtonConfig config, Func<string, string> f) : base(vm, config)
        {
            func = f;
        }
        
        // Interface
        
        public override string ShortText
        {
            get
            {
                var text = LongText;

                // The first line break ends the label. For example, "ab\ncd" becomes "ab...",
                // which the carriage-return check below leaves alone.
                if (text.Contains("\n"))
                {
                    text = (text.Split('\n')[0]) + "...";
                }
                
                if (text.Contains("\r"))
                {
                    text = (text.Split('\r')[0]) + "...";
                }
                
                // A 45-character first line plus "..." gives 48 characters, which is over 40, so
                // the label becomes the first 35 characters plus "...", 38 in all.
                if (text.Length > 40)
                {
                    text = text.Substring(0, 35) + "...";
                }

                return func(text);
            }
        }
    }
}
