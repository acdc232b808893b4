/*
 * Contract exposing a URL and a file name, both as read-only strings.
 */
namespace LannoVel
{
	public interface IVersions
	{
		string URL { get; }
		string FileName { get; }
	}
}
