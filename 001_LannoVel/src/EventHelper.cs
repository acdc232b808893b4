/*
 * Runs named actions so that each name executes at most once at a time, by keeping a set of active
 * names that is only touched under a lock.
 */
using System;
using System.Collections.Generic;
using LannoVel;
using LannoVel.Config;

namespace LannoVel
{
    public class EventHelper
    {
        private static readonly ISet<string> active = new HashSet<string>();

        public static bool IsActive(string e)
        {
            lock (active) return active.Contains(e);
        }

        public static void Execute(string e, Action action)
        {
            lock (active)
                if (!active.Add(e))
                {
                    Utils.WriteLine("Event ignored: {0}", e);
                    return;
                }
            Utils.WriteLine("Event fired: {0}", e);
            // The exception is caught and logged so that the name is still removed below;
            // otherwise every later raise of it would be ignored.
            try
            {
                action();
            }
            catch (System.Exception ex)
            {
                Utils.PrintException(ex, true, true);
            }
            lock (active)
                active.Remove(e);
        }
    }
}
