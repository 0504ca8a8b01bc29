/*
 * Read-only contract for shared settings: plain string values plus grouped settings whose types
 * are nested inside GlobalSettings, with no setters.
 */
namespace obsario.SharedConfiguration;

public interface IGlobalSettings
{
    string ExpeditorDev { get; }
    string ExpeditorSupport { get; }
    GlobalSettings.FeaturesSettings Features { get; }
    GlobalSettings.CardIssuingSettings CardIssuing { get; }
    string NoMailDomain { get; }
    GlobalSettings.PythonSettings Python { get; }
    GlobalSettings.C2paSettings C2pa { get; }
}
