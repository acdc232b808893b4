/*
 * Declares what an animation exposes: start, stop, set, and a Core Animation group with its layer.
 */
namespace LannoVel.Mac
{

	public interface IAnimation {
		void Start();
		void Stop(); 
		void Set();
		CoreAnimation.CAAnimationGroup Anim { get; set; }
		Animation AnimLayer { get; set; }
	}
}
