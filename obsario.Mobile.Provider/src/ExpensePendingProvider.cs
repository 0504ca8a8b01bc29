/*
 * Reads and soft-deletes a user's pending expenses in the local database and turns them into
 * display models. Delete only stamps Deleted. Listing, counting and the document check skip
 * stamped rows, while IsDeleted reports them. Display models load the linked document, decode the
 * stored taxes JSON and fall back to the user's own currency when a row has none.
 */
using ZendaNoFramework;
using obsario.Manager;
using obsario.Model;
using obsario.Model.Models;
using obsario.Model.Provider;
using obsario.Mobile.Provider.DbEntities;
using obsario.Provider;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace obsario.Mobile.Provider
{
    public partial class ExpensePendingProvider : IExpensePendingProvider
    {

        /// <summary>
        /// These dependencies are set through the InjectField attribute, since no constructor here
        /// assigns them.
        /// </summary>
        [InjectField]
        private IDbProvider dbProvider;
        [InjectField]
        private IAppManager appManager;
        [InjectField]
        private ConnectedUser connectedUser;
        [InjectField]
        private IUserManager userManager;

        public void Delete(long id)
        {
            var db = dbProvider.Get();
            // Soft delete; the row is kept with Deleted set to local time.
            var expensePending = db.Find<ExpensePending>(id);
            expensePending.Deleted = DateTime.Now;
            db.Update(expensePending);
        }

        public List<ExpensePendingDisplayModel> GetListByUser(int userId)
        {
            var db = dbProvider.Get();

            // Default currency is the connected user's when the IDs match, which avoids a user
            // lookup; otherwise it is that user's. First throws if no currency matches.
            var currentDevise = connectedUser.ID == userId ? appManager.Devises.First(d => d.ID == connectedUser.DeviseID) : appManager.Devises.First(d => d.ID == userManager.GetUser(userId).DeviseID);

            // ToList runs the filtered, oldest-first query before Select, so each row's document
            // lookup and JSON decoding happen in memory, one extra query per row.
            return db.Table<ExpensePending>().Where(b => b.UserID == userId && b.Deleted == null).OrderBy(e => e.CreationDate).ToList().Select(e =>
            {

                // A document ID with no row gives a null Document, null Taxes give an empty list,
                // and a null DeviseID uses the default currency found above.
                var displayModel = new ExpensePendingDisplayModel
                {
                    ID = e.ID,
                    UserID = e.UserID,
                    AmountTTC = e.AmountTTC,
                    //DocumentModel
                    Document = db.FindWithQuery<Document>("select * from documents where id = ?", e.DocumentID) is Document doc ? ProviderExtention.ToModel(doc) : null,
                    CategType = e.CategType,
                    CreationDate = e.CreationDate,
                    CreationSource = e.CreationSource,
                    Date = e.Date,
                    Description = e.Description,
                    //ExpenseTaxeModel
                    Taxes = e.Taxes != null ? JsonConvert.DeserializeObject<List<ExpenseTaxeModel>>(e.Taxes) : new List<ExpenseTaxeModel>(),
                    //DeviseModel 
                    Devise = e.DeviseID != null ? appManager.Devises.First(d => d.ID == e.DeviseID) : currentDevise,
                    HotelTaxAmount = e.HotelTaxAmount,
                    TipAmount = e.TipAmount,
                    HotelNights = e.HotelNights,
                    FuelVolume = e.FuelVolume,
                    
                };

                return displayModel;
            }).ToList();
        }

        public bool IsDeleted(int expensePendingId)
        {
            var db = dbProvider.Get();
            // Returns false both for a live row and for an ID with no row.
            return db.Table<ExpensePending>().Any(b => b.ID == expensePendingId && b.Deleted != null);
        }

        public int Count(int userId)
        {
            return dbProvider.Get().Table<ExpensePending>().Count(b => b.UserID == userId && b.Deleted == null);
        }

        public bool DocumentDoesNotExist(int userId)
        {
           // True when at least one live pending row points to a document ID absent from
           // Documents; with no such row the scalar defaults to false.
           return dbProvider.Get().ExecuteScalar<bool>(@"select 1
                                    from expensependings
                                    where expensependings.userId = ? and expensependings.deleted is null and not exists (select * from documents where documents.id = expensependings.documentid)", userId);

        }
    }
}
