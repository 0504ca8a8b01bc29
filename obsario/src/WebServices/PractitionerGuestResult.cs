using System.Collections.Generic;

namespace obsario.WebServices
{
    using obsario.Attributes;

    [SkipTypeScriptGeneration]
    public class PractitionerGuestResult : WebServiceResult
    {
        /// <summary>
        /// Represent a key value array where the key is the practitioner identifier and
        /// the value the number of occurrences
        /// </summary>
        public Dictionary<string, int> PractitionerExpenseCountResult { get; set; }
    }
}
