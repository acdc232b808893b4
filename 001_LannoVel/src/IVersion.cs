/*
 * Contract for a value that is set by parsing a version string.
 */
namespace LannoVel
{
	public interface IVersion
	{
		void FromString(string ver);
	}
}
