/*
 * Writes and reads plain text through the platform clipboard.
 */
namespace obsario.Mobile.Core.Services
{
	public interface IClipboardService
	{
		void SetText(string text);
		string GetText();
	}
}
