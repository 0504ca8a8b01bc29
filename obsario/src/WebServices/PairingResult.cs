/*
 * Pairing result holding a user ID, an optional Galratix ID and an RSA public key as a string.
 */
using System;

namespace obsario.WebServices
{
    using obsario.Attributes;

    [SkipTypeScriptGeneration]
    public class PairingResult : WebServiceResult
    {
        public int UserID { get; set; }
        public Guid? GalratixID { get; set; }
        public string RsaPublicKey { get; set; }
    }
}
