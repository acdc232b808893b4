/*
 * Contract with a write-only DownloadBusy flag and two notifications that each pass a property
 * name.
 */
namespace LannoVel
{
	public interface IView
	{
		bool DownloadBusy { set; }
		void WillChangeValue(string propertyName);
		void DidChangeValue(string propertyName);
	}
}
