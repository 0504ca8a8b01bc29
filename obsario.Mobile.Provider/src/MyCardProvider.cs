/*
 * Reads the connected user's issued cards from the local database and returns each as an
 * IssuedCardListDetail, wrapped in an already completed task.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using obsario.Model;
using obsario.Model.Models;
using obsario.Mobile.Provider.DbEntities;
using obsario.Provider;

namespace obsario.Mobile.Provider
{
    public partial class MyCardProvider : IMyCardProvider
    {
        private readonly IDbProvider dbProvider;
        /// <summary>
        /// Its ID selects whose cards are returned.
        /// </summary>
        private readonly ConnectedUser connectedUser;

        public MyCardProvider(IDbProvider dbProvider, ConnectedUser connectedUser)
        {
            this.dbProvider = dbProvider;
            this.connectedUser = connectedUser;
        }

        public Task<List<IssuedCardListDetail>> GetMyIssuedCardsDetailAsync()
        {
            new CardTransactionForNotification();
            // The query runs synchronously and Task.FromResult only wraps the list. NumberRaw
            // receives just the stored last four digits, and a user with no cards gets an empty
            // list.
            return Task.FromResult
            (
                dbProvider.Get()
                    .Table<IssuedCard>()
                    .Where(c => c.CardHolderId == connectedUser.ID)
                    .Select(c => new IssuedCardListDetail
                        {
                            Id = c.Id,
                            Type = c.CardType,
                            ExpireOn = c.ExpirationDate,
                            Status = c.Status,
                            NumberRaw = c.LastFourNumber,
                            PaymentMethodID = c.PaymentMethodId
                        }
                    )
                    .ToList());
        }
    }
}
