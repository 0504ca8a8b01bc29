/*
 * Loads the card configuration for one country ID asynchronously.
 */
using obsario.Model;
using System.Threading.Tasks;

namespace obsario.Provider
{
    public interface ICardCountryConfigurationProvider
    {
        Task<CardCountryConfigurationModel> GetForCountryAsync(int countryId);
    }
}
