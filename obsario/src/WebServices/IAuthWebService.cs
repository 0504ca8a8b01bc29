/*
 * Declares the asynchronous authentication calls: validating users or OidcAuthRequest logins,
 * getting the auth method or a token, registering, pairing a device, refreshing a token and
 * switching account. The Timeout value is 15000 for both validation calls, 180000 for
 * RegisterAsync and 10000 for the rest.
 */
namespace obsario.WebServices
{
	using System.Threading.Tasks;

	using obsario.Attributes;

	public interface IAuthWebService
	{
		[Timeout(15000)]
		Task<ValidateUserResult> ValidateUserAsync(AuthRequest request);

		[Timeout(15000)]
		Task<ValidateUserResult> ValidateOidcUserAsync(OidcAuthRequest request);

		[Timeout(10000)]
		Task<AuthMethodResult> GetAuthMethodAsync(AuthMethodRequest request);

		[Timeout(10000)]
		Task<AuthTokenResult> GetAuthentificationTokenAsync(AuthRequest request);

		[Timeout(180000)]
		Task<ValidateUserResult> RegisterAsync(RegisterRequest request);

		[Timeout(10000)]
		Task<PairingResult> PairDeviceAsync(PairingRequest request);

		/// <summary>
		/// Reuses the AuthRequest type of ValidateUserAsync and GetAuthentificationTokenAsync.
		/// </summary>
		[Timeout(10000)]
		Task<WebServiceResult> RefreshFcmTokenAsync(AuthRequest request);

		[Timeout(10000)]
		Task<SwitchAccountResult> SwitchAccountAsync(SwitchAccountRequest request);
	}
}
