/*
 * Plain holder for a user's mail, unique ID, culture and date format, a report's name and number,
 * a delay value and a preformatted advance string.
 */
namespace obsario.Provider
{
    public class CountResult
    {
        public string UserMail { get; set; }
        public string UserUniqueID { get; set; }
        public string UserCulture { get; set; }
        public string UserDateFormat { get; set; }
        public string ReportName { get; set; }
        public int ReportNumber { get; set; }
        public int DelayForPaidStatus { get; set; }
        public string FormattedAdvance { get; set; }
    }
}
