/*
 * Exposes the static GlobalSettings.Instance through IGlobalSettingsService, reading it again on
 * each access of Value rather than caching it.
 */
namespace obsario.SharedConfiguration;

public class GlobalSettingsService : IGlobalSettingsService
{
    public IGlobalSettings Value => GlobalSettings.Instance;
}
