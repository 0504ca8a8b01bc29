namespace obsario.Mobile.Core.Helpers.AuthMfa
{
	/// <summary>
	/// Helpers containing validation error with associated message.
	/// These validation error are produced by the Biometric and PIN
	/// authentication service
	/// </summary>
	public static class AuthMfaValidationError
	{
		/// <summary>
		/// Validation error when biometrics authentication is not possible.
		/// This could be because user device don't support biometry
		/// authentication or the biometry A.P.I is not available for recognized
		/// reason.
		/// </summary>
		public const string BiometricsAuthNotAvailable =
			"BIOMETRICS_AUTH_NOT_AVAILABLE";

		/// <summary>
		/// Validation error when biometrics authentication fail due to wrong
		/// print or face.
		/// </summary>
		public const string BiometricsAuthFailed = "BIOMETRICS_AUTH_FAILED";

		/// <summary>
		/// Validation error when biometrics authentication is not set up
		/// on the device.
		/// </summary>
		public const string BiometricsAuthNotSetup = "BIOMETRICS_AUTH_NOT_SETUP";
	}
}
