/*
 * Image button that takes its Name from its storyboard title and reacts to hover. The "DeviceURL"
 * button tints its own cell grey, while every other button asks the parent controller to start or
 * stop its combo animation. It implements IAnimation in the same way as the pop-up button, hosting
 * the shared pulse layer.
 */
using AppKit;
using CoreAnimation;
using CoreGraphics;
using Foundation;
using System;

namespace LannoVel.Mac
{
    [Register("DeviceImageButton")]
    public class DeviceImageButton : NSButton, IAnimation
    {
        public DeviceViewController Parent;
        NSTrackingArea ta;

        public string Name
        {
            get;
            private set;
        }

        #region Constructors

        public DeviceImageButton (IntPtr handle) : base (handle)
        {
            // Layer backing is switched on first so that Layer exists when the corner radius is
            // set.
            WantsLayer = true;
            Layer.CornerRadius = 5;
            // The storyboard title is kept as the button's identity, then cleared so no text is
            // drawn. Name is set only here.
            Name = Title;
            Title = "";
        }
        #endregion Constructors
        public override void UpdateTrackingAreas()
        {
            base.UpdateTrackingAreas();
            if (ta != null) {
                RemoveTrackingArea(ta);
            }
            ta = new NSTrackingArea(Bounds, NSTrackingAreaOptions.MouseEnteredAndExited | NSTrackingAreaOptions.ActiveInActiveApp, this, null);
            AddTrackingArea(ta);
        }

        public override void MouseEntered(NSEvent theEvent)
        {
            base.MouseEntered(theEvent);
            if (Name == "DeviceURL") {
                Cell.Transparent = false;
                // FromRgba with integer channels uses a 0–255 scale, so 128 gives about 50% grey
                // at half opacity. MouseExited restores a clear, transparent cell.
                Cell.BackgroundColor = NSColor.FromRgba(128, 128, 128, 128);
            }
            else {
                Parent?.ComboAnimationStart(Name);
            }
        }

        public override void MouseExited(NSEvent theEvent)
        {
            base.MouseExited(theEvent);
            if (Name == "DeviceURL") {
                Cell.Transparent = true;
                Cell.BackgroundColor = NSColor.FromRgba(0, 0, 0, 0);
            }
            else {
                Parent?.ComboAnimationStop(Name);
            }
        }

        // Background animation
        public CAAnimationGroup Anim { get; set; }

        public Animation AnimLayer { get; set; }

        void IAnimation.Set ()
        {
            AnimLayer.AddSublayer (Layer);
            Layer = AnimLayer;
        }

        void IAnimation.Start ()
        {
            AnimationLayer.Add (this);
            AnimLayer.AddAnimation (Anim, "animation");
        }

        void IAnimation.Stop ()
        {
            AnimationLayer.Add (this);
            AnimLayer.RemoveAnimation ("animation");
        }


        void ReleaseDesignerOutlets()
        {
        }
    }
}
