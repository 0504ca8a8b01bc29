/*
 * Carries one card-issuing expense row with its report, category icon and user details. The user's
 * first and last names stay out of the JSON output and reach clients only through the composed
 * UserName.
 */
using obsario.Attributes;
using Newtonsoft.Json;

namespace obsario.Model
{
    public class CardIssuingAccounting
    {
        public long ExpenseId { get; set; }
        public string ExpenseReportName { get; set; }
        public string ExpenseReportLink { get; set; }
        public string ExpenseReference { get; set; }
        public int ExpensesSplittedCount { get; set; }
        public string ExpenseCategoryIconGlyph { get; set; }
        public string ExpenseCategoryIconBgColor { get; set; }
        public string ExpenseCategoryIconTextColor { get; set; }        
        public int UserId { get; set; }
        [JsonIgnore]
        [SkipTypeScriptProperty]
        public string UserFirstName { get; set; }
        [JsonIgnore]
        [SkipTypeScriptProperty]
        public string UserLastName { get; set; }
        /// <summary>
        /// Upper-cased last name, a space, then first name, e.g. "abc" and "Def" give "ABC Def";
        /// UserLastName must be set, or ToUpper throws.
        /// </summary>
        public string UserName { get => (UserLastName.ToUpper() + " " + UserFirstName); }        
        public string UserMail { get; set; }
        public string UserAvatarId { get; set; }
        public int ExpenseReportId { get; set; }
    }
}
