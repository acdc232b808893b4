/*
 * Supplies NSImage lookups by name as the shared LannoVel.Image instance, which the static
 * constructor sets.
 */
using System;
using AppKit;
namespace LannoVel.Mac
{
	public class Image : LannoVel.Image
	{
		static Image() {
			LannoVel.Image.Instance = new Image();
		}

		protected override Object Get_(string name) {
			return NSImage.ImageNamed(name);
		}
	}
}
