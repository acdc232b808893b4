/*
 * Pop-up button that reports mouse enter and exit to its parent controller by Name, and can host
 * the shared pulse layer through IAnimation.
 */
using AppKit;
using CoreAnimation;
using CoreGraphics;
using Foundation;
using System;

namespace LannoVel.Mac
{
    [Register("DalmerenPopUpButton")]
    public class DalmerenPopUpButton : NSPopUpButton, IAnimation
    {
        public DeviceViewController Parent;
        public string Name;
        NSTrackingArea ta;

        #region Constructors

        public DalmerenPopUpButton (IntPtr handle) : base (handle)
        {

        }

        #endregion Constructors
        /// <summary>
        /// Swaps the old tracking area for one that covers the current bounds. Without the removal,
        /// every update would register one more area.
        /// </summary>
        public override void UpdateTrackingAreas()
        {
            base.UpdateTrackingAreas();
            if (ta != null)
                this.RemoveTrackingArea(ta);
            ta = new NSTrackingArea(this.Bounds, NSTrackingAreaOptions.MouseEnteredAndExited | NSTrackingAreaOptions.ActiveInActiveApp, this, null);
            this.AddTrackingArea(ta);
        }

        public override void MouseUp(NSEvent theEvent)
        {
            base.MouseUp (theEvent);
        }

        public override void MouseEntered(NSEvent theEvent)
        {
            base.MouseEntered(theEvent);
                // If no Parent is assigned, the hover is ignored.
                Parent?.AnimationStart(Name);
        }

        public override void MouseExited(NSEvent theEvent)
        {
            base.MouseExited(theEvent);
                Parent?.AnimationStop(Name);
        }

        // Background animation
        public CAAnimationGroup Anim { get; set; }

        public Animation AnimLayer { get; set; }

        /// <summary>
        /// The view's existing layer becomes a sublayer of AnimLayer, which then takes its place,
        /// so the pulse is drawn underneath the original content.
        /// </summary>
        void IAnimation.Set()
        {
            AnimLayer.AddSublayer(this.Layer);
            this.Layer = AnimLayer;
        }

        void IAnimation.Start()
        {
            // Add builds AnimLayer and Anim only on first use. The "animation" key lets Stop
            // remove the same group later.
            AnimationLayer.Add(this);
            AnimLayer.AddAnimation(Anim, "animation");
        }

        void IAnimation.Stop()
        {
            AnimationLayer.Add(this);
            AnimLayer.RemoveAnimation("animation");
        }

        void ReleaseDesignerOutlets()
        {
        }
    }
}
