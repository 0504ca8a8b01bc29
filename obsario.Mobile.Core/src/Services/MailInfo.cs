/*
 * Holds the parts of an outgoing mail: subject, body, recipient and a list of attached files given
 * as strings.
 */
using ZendaNoFramework;

using obsario.Services;
using obsario.WebServices;

namespace obsario.Mobile.Core.Services
{
	public class MailInfo
	{
		public string? Subject { get; set; }
		public string? Body { get; set; }
		public string? To { get; set; }
		public List<string>? Files { get; set; }
	}
}
