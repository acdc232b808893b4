/*
 * A combo box that tells its owning view controller, by Name, when the mouse enters or leaves it,
 * and that carries the IAnimation hooks used to highlight it. UpdateTrackingAreas keeps a single
 * tracking area sized to the current bounds, which is what makes the enter and exit handlers fire.
 */
using System;
using AppKit;
using Foundation;

namespace LannoVel.Mac
{
	[Register("ComboBoxWrapper")]
	public class ComboBoxWrapper: NSComboBox, IAnimation
	{
		public DeviceViewController Parent;
		public string Name;

		#region IAnimation implementation

		public CoreAnimation.CAAnimationGroup Anim { get; set; }
		public Animation AnimLayer { get; set; }

		void IAnimation.Set ()
		{
			// The current layer goes under AnimLayer before Layer is replaced; reversed, AnimLayer
			// would be added to itself.
			AnimLayer.AddSublayer (Layer);
			Layer = AnimLayer;
		}

		void IAnimation.Start ()
		{
			BackgroundColor = NSColor.FromRgba (128, 128, 128, 128);
		}

		void IAnimation.Stop ()
		{
			BackgroundColor = NSColor.TextBackground;
		}

		#endregion

		NSTrackingArea ta;

		public ComboBoxWrapper (IntPtr handle) : base (handle)
		{
		}

		public override void UpdateTrackingAreas ()
		{
			base.UpdateTrackingAreas ();

			if (ta != null)
				RemoveTrackingArea (ta);

			ta = new NSTrackingArea (Bounds, NSTrackingAreaOptions.ActiveInKeyWindow | NSTrackingAreaOptions.MouseEnteredAndExited, this, null);

			AddTrackingArea (ta);
		}

		public override void MouseUp (NSEvent theEvent)
		{
			base.MouseUp (theEvent);
		}

		public override void MouseEntered (NSEvent theEvent)
		{
			base.MouseEntered (theEvent);

			// With no Parent set, hover changes are ignored.
			if (Parent != null)
				Parent.AnimationStart (Name);
		}

		public override void MouseExited (NSEvent theEvent)
		{
			base.MouseExited (theEvent);

			if (Parent != null)
				Parent.AnimationStop (Name);
		}

		void ReleaseDesignerOutlets ()
		{
		}
	}
}
