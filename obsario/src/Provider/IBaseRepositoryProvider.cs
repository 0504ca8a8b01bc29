/*
 * Reads the raw currency and country lists as model objects.
 */
using obsario.Model;
using System.Collections.Generic;

namespace obsario.Provider
{
    public interface IBaseRepositoryProvider
    {
        List<DeviseModel> GetRawCurrencies();
        List<CountryModel> GetRawCountries();
    }
}
