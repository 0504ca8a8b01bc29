/*
 * Platform actions for sharing a PDF, mail, opening the store or a browser; most return a bool.
 */
namespace obsario.Mobile.Core.Services
{
	public interface IShareService
    {
        bool SharePDF(string path);
        bool Mail(MailInfo mail, string reportUniqueId = null);
        string StoreNameTradCode { get; }
        bool OpenStore(bool update = false);
        bool OpenWebBrowser(string url);
        bool CreateMail();
    }
}
