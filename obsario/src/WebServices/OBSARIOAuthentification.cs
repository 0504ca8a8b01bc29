/*
 * Authentication block embedded as Auth in many requests here. It holds a token, a culture, and
 * sync and database version numbers.
 */
namespace obsario.WebServices
{
    using obsario.Attributes;

    [SkipTypeScriptGeneration]
    public class OBSARIOAuthentification
    {
        public string AuthentificationToken { get; set; }
        public string Culture { get; set; }
        public int SyncVersion { get; set; }
        public int DbVersion { get; set; }
    }
}
