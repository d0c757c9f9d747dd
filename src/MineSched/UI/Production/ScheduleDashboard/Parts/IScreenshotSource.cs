/*
 * Something whose image can be copied to the clipboard.
 */
namespace MineSched.UI.Production.ScheduleDashboard.Parts
{
	public interface IScreenshotSource
	{
		void CopyImageToClipboard();
	}
}
