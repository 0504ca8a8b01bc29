/*
 * Sources a bank connection can come from: manual entry, a named bank, a card scheme, or a file
 * format. The values are display-style text, many with spaces. They often differ from the values
 * of same-named constants in BankTransactionsFileType, so the two sets cannot be matched against
 * each other by value.
 */
namespace obsario.Model
{
    [StringEnum]
    public static class BankConnectionSource
    {
        public const string Manual = "Manual";
        public const string BudgetInsight = "Budget Insight";
        public const string SmartDataMasterCard = "SmartData MasterCard";
        public const string NEXI = "NEXI";
        public const string BNPCarteCorporate = "BNP Carte Corporate";
        public const string DeutscheBank = "Deutsche Bank";
        public const string CitiBank = "Citi Bank";
        public const string EBICS = "EBICS";
        public const string UBS = "UBS";
        public const string AirPlus = "AirPlus International";
        public const string BancaIntesa = "Banca Intesa";
        public const string LCL = "LCL";
        public const string OBSARIOCsvFormat = "OBSARIO Csv Format";
        public const string AMEX = "AMEX";
        public const string VisaVcf4 = "Visa VCF4";
        public const string Bnl = "Banca Nazionale del Lavoro";
    }
}
