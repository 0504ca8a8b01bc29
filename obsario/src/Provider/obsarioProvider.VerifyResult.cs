/*
 * Plain holder for a user name and a report's name and number.
 */
namespace obsario.Provider
{
    public class VerifyResult
    {
        public string UserName { get; set; }
        public string ReportName { get; set; }
        public int ReportNumber { get; set; }
    }
}
