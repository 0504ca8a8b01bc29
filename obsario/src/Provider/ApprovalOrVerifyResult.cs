/*
 * Plain property bag for a result type, the acting user's name, the report's name, number and type
 * fields, and the concerned user's mail, ID and culture.
 */
using System;
using obsario.Provider;

namespace obsario.Provider
{
    public class ApprovalOrVerifyResult
    {
        public string Type { get; set; }
        public string UserName { get; set; }
        public string ReportName { get; set; }
        public int ReportNumber { get; set; }
        public string ConcernedUserMail { get; set; }
        public string ConcernedUserUniqueID { get; set; }
        public string ConcernedUserCulture { get; set; }
        public string ReportMasterType { get; set; }
        public string ReportTypeElementName { get; set; }
    }
}
