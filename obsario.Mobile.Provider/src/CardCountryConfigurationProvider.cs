/*
 * Card country configuration is not available here: the single member throws NotSupportedException
 * for every country id.
 */
using obsario.Model;
using obsario.Provider;
using System;
using System.Threading.Tasks;

namespace obsario.Mobile.Provider
{
    public class CardCountryConfigurationProvider : ICardCountryConfigurationProvider
    {
        public Task<CardCountryConfigurationModel> GetForCountryAsync(int countryId) => throw new NotSupportedException();
    }
}
