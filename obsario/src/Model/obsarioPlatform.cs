namespace obsario.Model
{
    /// <summary>
    /// The platform the code runs on (ObsarioContext.Platform). The generations of the code spell
    /// one platform several ways; each spelling is an alias of that platform's value. The mobile
    /// app's own platform checks (MobileApp, mobile) hold on Android.
    /// </summary>
    public enum obsarioPlatform
    {
        WEB = 0,
        Web = WEB,
        web = WEB,
        WebApp = WEB,

        WINSERVICE = 1,

        IOS = 2,
        Ios = IOS,
        iOS = IOS,

        ANDROID = 3,
        Android = ANDROID,
        Droid = ANDROID,
        Android_Fly = ANDROID,
        MobileApp = ANDROID,
        mobile = ANDROID,

        WP = 4,
        UWP = 5,
        Desktop = 6,
        Phone = 7,
        Server = 8,
        Api = 9,
        Direct = 10,
        RestService = 11,
        WebService = 12,
        WsPublicApi = 13,
        wms = 14,
    }
}
