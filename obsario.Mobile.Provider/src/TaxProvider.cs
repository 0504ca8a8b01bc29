/*
 * Reads tax configuration for expense types from the local database: a display name for taxes, the
 * full tax setup of one expense type, and the set of current rates across tax types. The connected
 * user's account and culture scope the name lookup, and the translation provider supplies a
 * generic label when names differ.
 */
using ZendaNoFramework;
using obsario.Mobile.Provider.AutoMapper;
using obsario.Mobile.Provider.DbEntities;
using obsario.Model;
using obsario.Provider;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace obsario.Mobile.Provider
{
    public class TaxProvider : SqlBaseProvider, ITaxProvider
    {
        [InjectField]
        private IDbProvider dbProvider;
        [InjectField]
        private ITranslationProvider tradProvider;
        [InjectField]
        private ConnectedUser connectedUser;

        public string GetTaxName()
        {
            var dbCnx = dbProvider.Get();

            // Deleted == null keeps only live types. Distinct runs over names, so a null TaxName
            // counts as its own value.
            var taxName = dbCnx.Table<ExpenseReportType>()
                .Where(e => e.AccountID == connectedUser.AccountID && e.Deleted == null)
                .Select(e => e.TaxName)
                .Distinct()
                .ToList();

            // With names VAT and GST the translated "TAXES" label is returned in the user's
            // culture, while two types both named VAT return VAT.
            if (taxName.Count > 1)
            {
                return tradProvider.GetAppTranslation("TAXES", connectedUser.Culture);
            }
            // With no matching expense types the list is empty and null is returned.
            return taxName.FirstOrDefault();
        }

        public TaxModel GetTaxe(int expenseReportTypeID)
        {
            TaxModel taxeModel = null;

            var dbCnx = dbProvider.Get();

            var expenseReportType = dbCnx.Find<ExpenseReportType>(expenseReportTypeID);

            // An unknown expense type returns null. Otherwise the model takes the type's own tax
            // fields plus each of its tax types.
            if (expenseReportType != null)
            {
                taxeModel = new TaxModel();
                taxeModel.Activated = expenseReportType.TaxActivated;
                taxeModel.TaxName = expenseReportType.TaxName;
                taxeModel.ExpenseReportTypeID = expenseReportType.ID;
                taxeModel.ExpenseReportTypeTradCode = expenseReportType.TradCode;
                taxeModel.ExpenseReportTypeMasterType = expenseReportType.MasterType;
                taxeModel.UnrecoverableAccounting = expenseReportType.TaxUnRecoverableAccounting;
                taxeModel.TaxTypes = new List<TaxTypeModel>();

                foreach (var type in dbCnx.Table<TaxType>().Where(tt => tt.ExpenseReportTypeID == expenseReportTypeID))
                {
                    var typeModel = DefaultMapper.Mapper.MapToTaxTypeModel(type);

                    // Rates are queried once per tax type and include every dated rate, not only
                    // the current one.
                    typeModel.Rates = DefaultMapper.Mapper.MapToTaxRateModel(dbCnx.Table<TaxRate>().Where(tr => tr.TaxTypeID == typeModel.ID).ToList()).ToList();

                    taxeModel.TaxTypes.Add(typeModel);
                }
            }

            return taxeModel;
        }

        public List<decimal> GetTaxeRatesByAccount(int accountID)
        {
            throw new System.NotImplementedException();
        }

        public List<decimal> GetTaxeRates()
        {
            var taxeRates = new List<decimal>();
            var dbCnx = dbProvider.Get();

            // Each tax type contributes only its rate with the latest AppliesFrom. Duplicate
            // values are then dropped in first-seen order: current rates 20, 20.0 and 5.5 give
            // [20, 5.5], since decimal equality ignores trailing zeros.
            var taxeGroups = dbCnx.Table<TaxRate>().GroupBy(tr => tr.TaxTypeID);

            foreach (var taxeGroup in taxeGroups)
            {
                var rate = taxeGroup.OrderByDescending(t => t.AppliesFrom).First();

                if (!taxeRates.Contains(rate.Rate))
                {
                    taxeRates.Add(rate.Rate);
                }
            }

            return taxeRates;
        }

        public List<VatFuelSpecificRuleModel> GetVatFuelSpecificRules()
        {
            throw new System.NotImplementedException();
        }

        public List<TaxModel> GetTaxes(int accountID)
        {
            throw new System.NotImplementedException();
        }
    }
}
