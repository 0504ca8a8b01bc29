/*
 * Web service result carrying an authentication token and an integer validity value.
 */
namespace obsario.WebServices
{
    using obsario.Attributes;

    [SkipTypeScriptGeneration]
    public class AuthTokenResult: WebServiceResult
    {
        public string AuthentificationToken { get; set; }

        public int Validity { get; set; }
    }
}
