using System;

namespace obsario.WebServices
{
    using obsario.Attributes;

    [SkipTypeScriptGeneration]
    public class ValidateUserResult : WebServiceResult
    {
        public int UserID { get; set; }
        /// <summary>
        /// Null when the user has no Galratix identity.
        /// </summary>
        public Guid? GalratixID { get; set; }
    }
}
