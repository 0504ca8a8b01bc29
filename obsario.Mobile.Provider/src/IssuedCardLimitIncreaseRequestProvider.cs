/*
 * Keeps the database provider and connected user passed to its constructor in read-only fields for
 * IIssuedCardLimitIncreaseRequestProvider.
 */
using obsario.Model;
using obsario.Provider;


namespace obsario.Mobile.Provider
{
	public partial class IssuedCardLimitIncreaseRequestProvider : IIssuedCardLimitIncreaseRequestProvider
	{
		private readonly IDbProvider dbProvider;
		private readonly ConnectedUser connectedUser;

		#region Constructor

		public IssuedCardLimitIncreaseRequestProvider(IDbProvider dbProvider, ConnectedUser connectedUser)
		{
			this.dbProvider = dbProvider;
			this.connectedUser = connectedUser;
		}

		#endregion
	}
}
