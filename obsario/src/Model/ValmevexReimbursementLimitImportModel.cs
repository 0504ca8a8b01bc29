/*
 * One import row setting a reimbursement limit amount for a user, given by mail and user ID.
 */
using obsario.Attributes;

namespace obsario.Model
{
    [SkipTypeScriptGeneration]
    public class ValmevexReimbursementLimitImportModel
    {
        public string Mail { get; set; }
        public int UserID { get; set; }
        public decimal ReimbursementLimitAmount { get; set; }
    }
}
