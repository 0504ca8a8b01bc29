/*
 * Holds the process-wide settings in one shared object, grouped into nested sections. Every
 * section and credential object is created when the instance is built, so a read such as
 * Urls.Services or CardIssuing.Activated does not fail on a null section before the host fills in
 * the values.
 */
using System.Collections.Generic;

namespace obsario.SharedConfiguration;

/// <summary>
/// The settings shared by the whole process. The host fills them at start (Setup's
/// loadAndApplySettings, CoreHelper.SwitchToEnvironmentUrl); until then the URLs point at this
/// machine and every other value is unset.
/// </summary>
public class GlobalSettings : IGlobalSettings
{
    /// <summary>
    /// Instance has no setter, so the host changes values on this one object rather than replacing
    /// it.
    /// </summary>
    public static GlobalSettings Instance { get; } = new GlobalSettings();

    public UrlsSettings Urls { get; set; } = new UrlsSettings();
    public FeaturesSettings Features { get; set; } = new FeaturesSettings();
    public CardIssuingSettings CardIssuing { get; set; } = new CardIssuingSettings();
    public PythonSettings Python { get; set; } = new PythonSettings();
    public C2paSettings C2pa { get; set; } = new C2paSettings();

    public string GalratixAuthUrl { get; set; } = "http://127.0.0.1/";
    public StandardCredential GalratixAuthApi { get; set; } = new StandardCredential();
    public StandardCredential MailImportExpenses { get; set; } = new StandardCredential();

    public string ExpeditorDev { get; set; }
    public string ExpeditorSupport { get; set; }
    public string NoMailDomain { get; set; }
    public string GoogleApiKey { get; set; }
    public string Environment { get; set; }
    public string[] EncryptionMasterKeys { get; set; }
    public string[] EncryptionSalts { get; set; }
    public int MobileSyncVersion { get; set; }
    public bool Debug { get; set; }

    public class UrlsSettings
    {
        public string ObsarioFront { get; set; } = "http://127.0.0.1/";
        public string ObsarioApp { get; set; } = "http://127.0.0.1/app/";
        public string Services { get; set; } = "http://127.0.0.1/services/";
        /// <summary>
        /// Null means Services + "/vision".
        /// </summary>
        public string Vision { get; set; }
    }

    public class FeaturesSettings
    {
        public bool UseGalratixAuth { get; set; }
        public bool PurchaseRequests { get; set; }
        public bool HideCriticalData { get; set; }
    }

    public class CardIssuingSettings
    {
        public bool Activated { get; set; }
        public bool IsProduction { get; set; }
        public string RelayedAuthorizationUrl { get; set; } = "http://127.0.0.1";
        /// <summary>
        /// Unlike the URL, this list has no default and stays null until set.
        /// </summary>
        public List<string> WatcherMails { get; set; }
    }

    public class PythonSettings
    {
    }

    public class C2paSettings
    {
        public string C2paServerAddress { get; set; } = "http://127.0.0.1/";
    }

    /// <summary>
    /// Holds only a username. GalratixAuthApi and MailImportExpenses each start with their own
    /// instance.
    /// </summary>
    public class StandardCredential
    {
        public string Username { get; set; }
    }
}
