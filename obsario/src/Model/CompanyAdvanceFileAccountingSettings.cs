/*
 * Holds the default language for a company's advance-file accounting settings.
 */
namespace obsario.Model
{
    public class CompanyAdvanceFileAccountingSettings
    {
        public string DefaultLanguage { get; set; }
    }
}
