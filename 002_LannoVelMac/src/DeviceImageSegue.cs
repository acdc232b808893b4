/*
 * Storyboard segue with an empty Perform, so performing it changes no views.
 */
using AppKit;
using Foundation;

namespace LannoVel.Mac
{
    [Register("DeviceImageSegue")]
    public class DeviceImageSegue : NSStoryboardSegue
    {
        public DeviceImageSegue(System.IntPtr handle) : base(handle)
        {
        }

        public override void Perform()
        {
        }

    }
}
