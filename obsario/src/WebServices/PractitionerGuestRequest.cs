using System;
using System.Collections.Generic;

namespace obsario.WebServices
{
    using obsario.Attributes;

    [SkipTypeScriptGeneration]
    public class PractitionerGuestRequest
    {
        public OBSARIOAuthentification Auth { get; set; }
        /// <summary>
        /// represent a list of practitioner number
        /// </summary>
        public List<string> Practitioner { get; set; }

        /// <summary>
        /// Occurrences are counted relative to this date.
        /// </summary>
        public DateTime ExpenseDate { get; set; }

        /// <summary>
        /// ExpenseUniqueID not to take into consideration when requesting the number of occurrences
        /// </summary>
        public string ExcludedExpenseUniqueID { get; set; }
    }
}
