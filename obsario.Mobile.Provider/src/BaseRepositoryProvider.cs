/*
 * Loads reference currencies and countries from the local SQLite database and maps them to models.
 * GetRawCurrencies builds on GetRawCountries to give each currency, sorted by Sigle, its VAT
 * rounding step. Countries are also flagged when any VAT-recoverable-rate row marks them with
 * specific fuel rules.
 */
using obsario.Model;
using obsario.Mobile.Provider.AutoMapper;
using obsario.Provider;
using SQLite;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ConstrainedExecution;

namespace obsario.Mobile.Provider
{
    public class BaseRepositoryProvider : IBaseRepositoryProvider
    {
        private readonly IDbProvider dbProvider;

        public BaseRepositoryProvider(IDbProvider dbProvider)
        {
            this.dbProvider = dbProvider;
        }

        public List<DeviseModel> GetRawCurrencies()
        {
            var rawCurrencies = dbProvider.Get().Table<DbEntities.Devise>().OrderBy(d => d.Sigle).ToList();
            List<DeviseModel> r = new List<DeviseModel>();
            // All countries are loaded once per call, so every currency shares one in-memory list
            // instead of running its own query.
            var countries = GetRawCountries();
            foreach (var item in rawCurrencies)
            {
                var newItem = AutoMapper.DefaultMapper.Mapper.MapToDeviseModel(item);
                // The first country whose DeviseID matches this currency supplies the rounding
                // step. A currency that no country uses gets 0.01.
                newItem.VatDecimalRound = countries.FirstOrDefault(c => c.DeviseID == item.ID)?.VatDecimalRound ?? 0.01m;
                r.Add(newItem);
            }

            return r;
        }

        public List<CountryModel> GetRawCountries()
        {
            SQLiteConnection connexion = dbProvider.Get();
            var rawCountries = connexion.Table<DbEntities.Country>().ToList();
            List<CountryModel> r = new List<CountryModel>();
            foreach (var c in rawCountries)
            {
                r.Add(AutoMapper.DefaultMapper.Mapper.MapToCountryModel(c));
            }

            // The VatRecoverRate filter runs against the table. The country IDs are then collected
            // in memory and de-duplicated, so each country is flagged once.
            var fuelRules = connexion.Table<DbEntities.ExpenseCategCountryVatRecoverableRate>().Where(eccvrr => eccvrr.VatRecoverRate == "SpecificFuelRules").ToList().Select(eccvrr => eccvrr.CountryID).Distinct().ToList();
            foreach (var id in fuelRules)
            {
                // First throws if a rate row names a country ID that is absent from the Country
                // table, which fails the whole load.
                r.First(c => c.ID == id).AllowFuelSpecificRules = true;
            }

            return r;
        }
    }
}
