using System.Collections.Generic;
using System.Linq;
using obsario.Mobile.Provider.AutoMapper;
using obsario.Mobile.Provider.DbEntities;
using obsario.Model;

namespace obsario.Mobile.Provider {
    public partial class ApplicationProvider {
        /// <summary>
        /// Every currency the database holds, in ID order (AppManager keeps them as its currency list).
        /// </summary>
        public List<DeviseModel> GetDevises() {
            var connection = dbProvider.Get();
            return DefaultMapper.Mapper.MapToDeviseModel(connection.Table<Devise>().OrderBy(d => d.ID)).ToList();
        }

        /// <summary>
        /// Every country the database holds, in name order.
        /// </summary>
        public List<CountryModel> GetCountries() {
            var connection = dbProvider.Get();
            return connection.Table<Country>().OrderBy(c => c.Name).ToList().Select(DefaultMapper.Mapper.MapToCountryModel).ToList();
        }
    }
}
