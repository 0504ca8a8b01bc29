/*
 * Pairs a country model with a currency model.
 */
namespace obsario.Model.Models;

public class CountryCurrencyModel
{
    public CountryModel Country { get; set; }
    public DeviseModel Currency { get; set; }
}
