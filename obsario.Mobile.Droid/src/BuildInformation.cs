namespace obsario.Mobile.Droid
{
	/// <summary>
	/// Build information.
	/// </summary>
	public sealed class BuildInformation
	{
		/// <summary>
		/// Defines the value of the Sentry environment parameter.
		/// </summary>
		public const string SentryEnvironment = "production";
	}
}
