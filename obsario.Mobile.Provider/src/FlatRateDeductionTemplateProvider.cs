/*
 * Reads flat-rate deduction templates, and the amounts attached to each, from the local SQLite
 * database. Both methods limit the templates to the connected user's account and skip rows whose
 * Deleted is set. Each template row is mapped to a model by DefaultMapper, and its amount rows are
 * then loaded and mapped into the model's amount list.
 */
using System.Collections.Generic;
using ZendaNoFramework;
using obsario.Mobile.Provider.AutoMapper;
using obsario.Model;
using obsario.Provider;
using SQLite;
using System.Linq;

namespace obsario.Mobile.Provider
{
    partial class FlatRateDeductionTemplateProvider : SqlBaseProvider, IFlatRateDeductionTemplateProvider
    {
        [InjectField]
        IDbProvider dbProvider;
        [InjectField]
        ConnectedUser connectedUser;

        public FlatRateDeductionTemplateModel Get(int id)
        {
            // The database and the account ID are read on each call, so each query uses the
            // current connection and user.
            var db = dbProvider.Get();
            var accountID = connectedUser.AccountID;

            var itemQuery = db.Table<DbEntities.FlatRateDeductionTemplate>()
                .Where(e => e.AccountID == accountID && e.Deleted == null && e.ID == id)
                .Distinct();
            var item = itemQuery.FirstOrDefault();
            // A missing, deleted or other-account ID gives null rather than an exception.
            if (item == null) return null;
            var result = DefaultMapper.Mapper.MapToFlatRateDeductionTemplateModel(item);

            // Amounts are matched only on the template ID; no Deleted or account filter applies to
            // them.
            var amountsQuery = db.Table<DbEntities.FlatRateDeductionTemplateAmount>()
                .Where(x => x.FlatRateDeductionTemplateID == result.ID);
            foreach (var amount in amountsQuery.ToList())
            {
                // Appends to the amount list on the model that the mapper returns; this method
                // does not create that list.
                result.FlatRateDeductionTemplateAmounts.Add(DefaultMapper.Mapper.MapToFlatRateDeductionTemplateAmountModel(amount));
            }
            return result;
        }

        public List<FlatRateDeductionTemplateModel> GetAll()
        {
            var results = new List<FlatRateDeductionTemplateModel>();
            var db = dbProvider.Get();
            var accountID = connectedUser.AccountID;

            var itemsQuery = db.Table<DbEntities.FlatRateDeductionTemplate>()
                .Where(e => e.AccountID == accountID && e.Deleted == null)
                .Distinct();
            foreach (var item in itemsQuery.ToList())
            {
                var result = DefaultMapper.Mapper.MapToFlatRateDeductionTemplateModel(item);
                // The amount list is replaced with an empty one before filling, so only the
                // amounts found below end up in it.
                result.FlatRateDeductionTemplateAmounts = new List<FlatRateDeductionTemplateAmountModel>();

                // One amount query runs per template, so 10 templates cost 11 queries in all.
                var amountsQuery = db.Table<DbEntities.FlatRateDeductionTemplateAmount>()
                    .Where(x => x.FlatRateDeductionTemplateID == result.ID);
                foreach (var amount in amountsQuery.ToList())
                {
                    result.FlatRateDeductionTemplateAmounts.Add(DefaultMapper.Mapper.MapToFlatRateDeductionTemplateAmountModel(amount));
                }
                results.Add(result);
            }
            return results;
        }
    }
}
