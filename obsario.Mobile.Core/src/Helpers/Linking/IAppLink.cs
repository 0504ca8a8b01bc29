namespace obsario.Mobile.Core.Helpers.Linking
{
	/// <summary>
	/// Describes an application link (eg: callback used by oidc authentication)
	/// </summary>
	/// <param name="Type">Type of link</param>
	/// <param name="Data">Link data</param>
	public interface IAppLink
	{
		/// <summary>
		/// Type names the kind of link, such as an oidc callback; Data carries its payload.
		/// </summary>
		string Type { get; }
		string Data { get; }
	}
}
