/*
 * Holds the base addresses the app talks to and the login-screen prefill values. Each is a virtual
 * property with a default that a setter or a subclass can replace, and DebugSettings adds one
 * static shared instance.
 */
using telveTor.MvvmCross;

namespace obsario.Mobile.Core;
public class EnvironmentSettings
{
    /// <summary>
    /// Has no initializer, so it stays null until set.
    /// </summary>
    public virtual string VisionUrl { get; set; }
    public virtual string FrontUrl { get; set; } = "https://wwwdev.expenses.example/";
    public virtual string AppUrl { get; set; } = "https://wwwdev.expenses.example/app/";
    public virtual string ServicesUrl { get; set; } = "https://wwwdev.expenses.example/services/";
    public virtual string C2paCheckUrl { get; set; } = "https://c2pa-check.corp.dev.expenses.example/";

    #region DEBUG SETTINGS

    /// <summary>
    /// These start empty, unlike the address defaults above.
    /// </summary>
    public virtual string GalratixAuthUrl { get; set; } = "";
    public virtual string ObsarioServiceProviderId { get; set; } = "";

    // Prefilled email field at login screen
    public virtual string PrefillLoginUsername { get; set; } = "";
    // Prefilled password field at login screen
    public virtual string PrefillLoginPassword { get; set; } = "";

    #endregion
}

public class DebugSettings : EnvironmentSettings
{
    /// <summary>
    /// Created once, when the type is initialized, and shared by every caller.
    /// </summary>
    public static readonly DebugSettings Instance = new DebugSettings();
}
