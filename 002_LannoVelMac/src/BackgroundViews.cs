/*
 * Draws a pulsing highlight behind hovered controls, using a Core Animation layer that animates
 * its own Color property. The static Add runs once per IAnimation target. It stores on the target
 * a repeating group that fades clear to grey and back, plus the new layer, then calls Set to put
 * the layer into the view. The two subclasses differ only in how Color reaches the screen: one
 * fills its bounds, the other sets BackgroundColor.
 */
using AppKit;
using CoreAnimation;
using CoreGraphics;
using Foundation;
using System;

namespace LannoVel.Mac
{
    // Background animation layer. 
    public class Animation : CALayer
    {
        #region Constructors
        public Animation () { }

        [Export ("initWithLayer:")]
        public Animation (CALayer other) : base (other) { }
        #endregion Constructors

        /// <summary>
        /// Copies Color as well as the base state, so a copy made from this layer through
        /// initWithLayer: keeps the current color.
        /// </summary>
        public override void Clone (CALayer other)
        {
            Color = ((Animation) other).Color;
            base.Clone (other);
        }

        [Export ("color")]
        public CGColor Color { get; set; }

        /// <summary>
        /// Returning true for "color" makes Core Animation redraw the layer on every animated
        /// change of Color; every other key falls back to the default answer.
        /// </summary>
        [Export ("needsDisplayForKey:")]
        static bool NeedsDisplayForKey (NSString key)
        {
            if (((string)key).CompareTo ("color") == 0)
                return true;

            return CALayer.NeedsDisplayForKey ((string)key);
        }

        /// <summary>
        /// Only the first call for a target builds anything. Later calls return at once, so the
        /// stored group and layer stay the ones made the first time.
        /// </summary>
        public static void Add (Animation al, IAnimation target)
        {
            // If we already have an AnimLayer then we can stop here
            if (target.AnimLayer != null)
                return;

            // Create animations
            var greyColor = new CGColor (0.5f, 0.5f, 0.5f, 0.5f);
            var clearColor = new CGColor (0, 0, 0, 0);

            var colorAnimation = CABasicAnimation.FromKeyPath ("color");
            colorAnimation.Duration = 0.5f;
            colorAnimation.From = new NSObject(clearColor.Handle);
            colorAnimation.To = new NSObject(greyColor.Handle);

            var colorAnimation2 = CABasicAnimation.FromKeyPath ("color");
            colorAnimation2.Duration = 0.5f;
            // This second half starts after the first 0.5 s one, so within the 1 s group the color
            // goes from clear to grey, then from grey back to clear.
            colorAnimation2.BeginTime = 0.5f;
            colorAnimation2.From = colorAnimation.To;
            colorAnimation2.To = new NSObject(clearColor.Handle);
            // Group animations
            target.Anim = new CAAnimationGroup ();
            target.Anim.RepeatCount = 4711;
            target.Anim.Duration = 1f;
            target.Anim.AutoReverses = true;
            target.Anim.RemovedOnCompletion = true;
            target.Anim.Animations = new CAAnimation [] { colorAnimation, colorAnimation2 };

            // Set the AnimLayer for the button
            target.AnimLayer = al;
            target.AnimLayer.CornerRadius = 5;
            target.AnimLayer.Color = new CGColor (0, 0, 0, 0);

            // Set the layout manager
            var layoutManager = CAConstraintLayoutManager.LayoutManager;
            target.AnimLayer.LayoutManager = layoutManager;

            target.Set ();
        }
    }

    public class AnimationLayer : Animation
    {
        #region Constructors
        public AnimationLayer () { }

        [Export ("initWithLayer:")]
        public AnimationLayer (CALayer other) : base (other) { }
        #endregion Constructors

        public override void DrawInContext (CGContext context)
        {
            base.DrawInContext (context);

            // Fills the whole bounds with the current Color, which may be a value in the middle of
            // the animation.
            context.AddRect (Bounds);
            context.SetFillColor (Color);
            context.FillPath ();
        }

        public static void Add (IAnimation target)
        {
            Add (new AnimationLayer (), target);
        }
    }

    public class OpacityAnimationLayer : Animation
    {
        #region Constructors
        public OpacityAnimationLayer () { }

        [Export ("initWithLayer:")]
        public OpacityAnimationLayer (CALayer other) : base (other) { }
        #endregion Constructors

        public static void Add (IAnimation target)
        {
            Add (new OpacityAnimationLayer (), target);
        }

        public override void DrawInContext (CGContext context)
        {
            base.DrawInContext (context);

            // Copies the animated Color into BackgroundColor on each redraw, so the layer's own
            // background shows it.
            this.BackgroundColor = this.Color;
        }
    }
}
