/*
 * Translates a tag by asking Target.Instance.GetString for a fixed series of key variants and
 * returning the first result that is not blank. A blank tag returns an empty string. For
 * "Menu.File" it tries "Menu.File", "Menu_File", "Menu/File", "Menu.File/Text", "Menu.File.Text"
 * and "Menu.File_Text". If none of these resolves, it returns "Menu.File" itself. Target.Instance
 * must already be set before any call.
 */
using System;
using System.Text;

namespace LannoVel
{
    public abstract class tr
    {
        protected static tr Instance;

        public static string Get(string tag)
        {
            if (string.IsNullOrWhiteSpace(tag))
                return "";

            // Exact match
            string res = Target.Instance.GetString(tag);
            if (! string.IsNullOrWhiteSpace(res))
                return res;

            // Alternative methods
            res = Target.Instance.GetString(tag.Replace(".", "_"));
            if (! string.IsNullOrWhiteSpace(res))
                return res;

            res = Target.Instance.GetString(tag.Replace(".", "/"));
            if (! string.IsNullOrWhiteSpace(res))
                return res;

            res = Target.Instance.GetString(tag + "/Text");
            if (! string.IsNullOrWhiteSpace(res))
                return res;

            res = Target.Instance.GetString(tag + ".Text");
            if (! string.IsNullOrWhiteSpace(res))
                return res;

            res = Target.Instance.GetString(tag + "_Text");
            if (string.IsNullOrWhiteSpace(res))
                return tag;
            return res;
        }
        protected abstract string Get_(string str);

    }
}
