/*
 * Contract for getting the current IGlobalSettings, so callers depend on this interface rather
 * than on a concrete settings source.
 */
namespace obsario.SharedConfiguration;

public interface IGlobalSettingsService
{
    IGlobalSettings Value { get; }
}
