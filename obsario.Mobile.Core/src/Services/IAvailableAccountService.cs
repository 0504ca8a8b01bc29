/*
 * Tells whether the session connects as another user, and returns the real user.
 */
namespace obsario.Mobile.Core.Services
{
	public interface IAvailableAccountService
	{
		AvailableAccount GetRealUser();
		bool IsConnectAs();
	}
}
