namespace obsario.Mobile.Core.Helpers.Linking
{
	/// <summary>
	/// A linker class interface is the entry point to handle application links
	/// (eg: callback used by oidc authentication)
	/// </summary>
	public interface IAppLinker
	{
		/// <summary>
		/// Handle the provided link
		/// </summary>
		/// <param name="link">Link to be handled</param>
		public void HandleLink(IAppLink link);
	}
}
