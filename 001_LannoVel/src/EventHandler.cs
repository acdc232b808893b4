/*
 * Static events for HID connection changes, BLE device sightings, connected-state changes,
 * connection actions and device events, each raised through a public On... method. Every raiser
 * logs its argument and then runs the invocation through EventHelper.Execute, keyed by its own
 * event name. A raise that arrives while the same name is still running is therefore dropped, not
 * queued. The HID and BLE raisers also hold their own semaphore around the handler call. Handlers
 * always receive null as sender.
 */
using System;
using LannoVel;
using LannoVel.Config;

namespace LannoVel
{
    public class EventHandler
    {
        public static Semaphore HidConnectionStateChangeSemaphore = new Semaphore(nameof(EventHandler));
        public static event EventHandler<EventArgs> HidConnectionStateChange;
        public static void OnHidConnectionStateChange(string reason)
        {
            string EVENT = "OnHidConnectionStateChange";
            Utils.WriteLine("{0}: \"{1}\"", EVENT, reason);
            EventHelper.Execute(EVENT, () =>
            {
                HidConnectionStateChangeSemaphore.Wait(EVENT);
                try
                {
                    // Handlers run synchronously on the raising thread while the semaphore is
                    // held, and the finally block releases it even if a handler throws.
                    HidConnectionStateChange?.Invoke(null, EventArgs.Empty);
                }
                finally
                {
                    HidConnectionStateChangeSemaphore.Release(EVENT);
                }
            });
        }

        public static Semaphore OnBleDeviceSeenSemaphore = new Semaphore(nameof(EventHandler));
        public class OnBleDeviceSeenEventArgs : EventArgs
        {
            public enum Event
            {
                Connected,
                Disconnected,
                Unknown
            }
            public OnBleDeviceSeenEventArgs(IHID hid, Event type)
            {
                HID = hid;
                Type = type;
            }

            public Event Type { get; set; }
            public IHID HID { get; set; }

        }
        public static event EventHandler<OnBleDeviceSeenEventArgs> BleDeviceSeen;
        public static void OnBleDeviceSeen(IHID hid, OnBleDeviceSeenEventArgs.Event type)
        {
            string EVENT = "OnBleDeviceSeen";
            // hid is dereferenced for the log line before anything else, so a null hid throws here
            // instead of reaching any handler.
            Utils.WriteLine("{0}: \"{1}\"", EVENT, hid.Address);
            EventHelper.Execute(EVENT, () =>
            {
                OnBleDeviceSeenSemaphore.Wait(EVENT);
                try
                {
                    BleDeviceSeen?.Invoke(null, new OnBleDeviceSeenEventArgs(hid, type));
                }
                finally
                {
                    OnBleDeviceSeenSemaphore.Release(EVENT);
                }
            });
        }

        public static event EventHandler<EventArgs> ConnectedStateChanged;
        public static void OnConnectedStateChanged(string state)
        {
            string EVENT = "OnConnectedStateChanged";
            Utils.WriteLine("{0}: \"{1}\"", EVENT, state);
            // Unlike the two raisers above, this one takes no semaphore, so EventHelper's per-name
            // guard is the only thing that keeps its raises from overlapping.
            EventHelper.Execute(EVENT, () =>
            {
                ConnectedStateChanged?.Invoke(null, EventArgs.Empty);
            });
        }

        public class OnConnectionActionEventArgs : EventArgs
        {
            public OnConnectionActionEventArgs(string tag)
            {
                EventTag = tag;
            }
            public string EventTag { get; set; }
        }
        public static event EventHandler<OnConnectionActionEventArgs> ConnectionAction;
        public static void OnConnectionAction(string tag)
        {
            string EVENT = "OnConnectionAction";
            Utils.WriteLine("{0}: \"{1}\"", EVENT, tag);
            EventHelper.Execute(EVENT, () =>
            {
                ConnectionAction?.Invoke(null, new OnConnectionActionEventArgs(tag));
            });
        }

        public class OnDeviceEventArgs : EventArgs
        {
            public enum Event { Connected, Disconnected, Unknown }
            /// <summary>
            /// MT is the device the event concerns, and Type says whether that device connected,
            /// disconnected or neither.
            /// </summary>
            public OnDeviceEventArgs(Model.Dalmeren.Device mt, Event type)
            {
                MT = mt;
                Type = type;
            }

            public Model.Dalmeren.Device MT { get; set; }

            public Event Type { get; set; }
        }
        public static event EventHandler<OnDeviceEventArgs> DeviceEvent;
        public static void OnDeviceEvent(Model.Dalmeren.Device mt, OnDeviceEventArgs.Event type)
        {
            string EVENT = "OnDeviceEvent";
            // mt.Name is read while the message is built, so mt must not be null.
            Utils.WriteLine($"{EVENT}: event sent for {mt.Name} {type}");
            EventHelper.Execute(EVENT, () =>
            {
                DeviceEvent?.Invoke(null, new OnDeviceEventArgs(mt, type));
            });
        }
    }
}
