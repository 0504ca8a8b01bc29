/*
 * Answers card questions from the local IssuedCard table, either for the connected user given at
 * construction or for an explicit user ID.
 */
using System.Linq;
using System.Threading.Tasks;

using obsario.Exceptions;
using obsario.Model;
using obsario.Model.Enum;
using obsario.Provider;

namespace obsario.Mobile.Provider
{
	public partial class IssuedCardProvider : IIssuedCardProvider
	{
		private readonly IDbProvider dbProvider;
		private readonly ConnectedUser connectedUser;

		#region Constructor

		public IssuedCardProvider(IDbProvider dbProvider, ConnectedUser connectedUser)
		{
			this.dbProvider = dbProvider;
			this.connectedUser = connectedUser;
		}

		#endregion Constructor

        #region Utils methods
        public bool HasAnyCard()
        {
			// Uses connectedUser.ID as it is when called, not when constructed.
			return dbProvider.Get().Table<DbEntities.IssuedCard>().Any(ic => ic.CardHolderId == connectedUser.ID);
        }

        public bool HasIssuedCardPlanOptionManagers(int accountId)
        {
            // Returns false for every account ID.
            return false;
        }

        #endregion

        public Task<bool> HasAnyCardAlreadyActivatedAsync(int userID)
        {
            int userId = userID;
            // Any status other than "Created" or "Ordered", for example "Active", counts as
            // already activated.
            return Task.FromResult(dbProvider.Get().Table<DbEntities.IssuedCard>().Any(c => c.CardHolderId == userId && c.Status != "Created" && c.Status != "Ordered"));
        }
    }
}
