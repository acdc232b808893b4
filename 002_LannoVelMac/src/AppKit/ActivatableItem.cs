/*
 * Toolbar item whose enabled state follows Active: on each validation, Validate runs the base
 * logic and then sets Enabled from Active, which defaults to true.
 */
using System;
using AppKit;

namespace AppKit
{
	[Foundation.Register ("ActivatableItem")]
	public class ActivatableItem : NSToolbarItem
	{
		public bool Active { get; set; } = true;

		public ActivatableItem() : base() {}
		public ActivatableItem(IntPtr handle) : base(handle) {}
		public ActivatableItem(Foundation.NSObjectFlag t) : base(t) {}

		public ActivatableItem(string title) : base(title) { }

		public override void Validate ()
		{
			 base.Validate();
			 Enabled = Active;
		}
	}
}
