/*
 * Loads a no-image placeholder as bytes, and country, currency and language data as strings.
 */
using Newtonsoft.Json.Linq;

namespace obsario.Mobile.Core.Services
{
    public interface IAssetLoaderService
    {
	    byte[] LoadNoImage();
	    string LoadCountries();
	    string LoadCurrencies();
	    string LoadLanguages();
    }
}
