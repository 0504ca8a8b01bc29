/*
 * Flat record of a report's status and reserved amount with its devise sigle, plus the linked
 * expense's reference, split count, category icon and user details.
 */
using obsario.Attributes;

namespace obsario.Model
{
    [SkipTypeScriptResourceGeneration]
    public class CardIssuingAccountingStatus
    {
        public int ReportId { get; set; }
        public string ReportLink { get; set; }
        public string Status { get; set; }
        public decimal ReservedAmount { get; set; }
        public string DeviseSigle { get; set; }
        public string ExpenseReportName { get; set; }
        public int ExpensesSplittedCount { get; set; }
        public string ExpenseCategoryIconGlyph { get; set; }
        public string ExpenseCategoryIconBgColor { get; set; }
        public string ExpenseCategoryIconTextColor { get; set; }
        public string ExpenseReference { get; set; }
        public long ExpenseId { get; set; }
        /// <summary>
        /// These names carry no JsonIgnore, unlike the other accounting models, so they are
        /// serialized alongside the composed UserName, which throws if UserLastName is null.
        /// </summary>
        [SkipTypeScriptProperty]
        public string UserFirstName { get; set; }
        [SkipTypeScriptProperty]
        public string UserLastName { get; set; }
        public string UserName { get => (UserLastName.ToUpper() + " " + UserFirstName); }        
        public string UserEmail { get; set; }
        public string UserAvatarId { get; set; }
    }
}
