/*
 * Storyboard segue whose Perform does nothing, so no view is swapped or shown.
 */
using AppKit;
using Foundation;

namespace LannoVel.Mac
{

    [Register("EmptySegue")]
    public class EmptySegue : NSStoryboardSegue
    {
        public EmptySegue(System.IntPtr handle) : base(handle)
        {
        }

        public override void Perform()
        {
        }

    }
}
