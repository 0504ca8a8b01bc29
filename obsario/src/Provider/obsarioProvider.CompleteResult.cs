/*
 * Flat holder for a user's mail, unique ID, culture and names, a report's name and number, a
 * mission order validity period, an element name and an account ID.
 */
namespace obsario.Provider
{
    public class CompleteResult
    {
        public string UserMail { get; set; }
        public string UserUniqueID { get; set; }

        public string UserCulture { get; set; }

        public string ReportName { get; set; }

        public int ReportNumber { get; set; }

        public int MissionOrderValidityPeriod { get; set; }
        public string ElementName { get; set; }
        public int AccountID { get; set; }
        public string UserFirstName { get; set; }
        public string UserLastName { get; set; }
    }
}
