/*
 * Identifies the format of an imported bank transaction file. The formats include bank-specific
 * layouts, EBICS feeds, a CFONB 240 layout, spreadsheet formats and a CSV format. Most values are
 * single PascalCase tokens equal to the constant name. There are two exceptions: Cfonb240, whose
 * value is upper-case, and one entry whose value contains a space. Values must therefore be taken
 * from the constants, not derived from the names.
 */
namespace obsario.Model
{
    [StringEnum]
    public static class BankTransactionsFileType
    {
        public const string BancoSabadell = "BancoSabadell";
        public const string SmartDataMasterCardCDF3 = "SmartDataMasterCardCDF3";
        public const string Cfonb240 = "CFONB240";
        public const string XlsxOBSARIOTemplate = "XlsxOBSARIOTemplate";
        public const string BECM = "BECM";
        public const string NEXI = "NEXI";
        public const string NEXIXlsx = "NEXIXlsx";
        public const string SogecarteNet = "SogecarteNet";
        public const string BNPCE = "BNPCE";
        public const string BNPCarteCorporate = "BNPCarteCorporate";
        public const string AMEX = "AMEX";
        public const string AMEXGL1025 = "AMEXGL1025";
        public const string DeutscheBank = "DeutscheBank";
        public const string CitiBank = "Citi Bank";
        public const string SocieteGeneraleEBICS = "SocieteGeneraleEBICS";
        public const string CICCadrolEBICS = "CICCadrolEBICS";
        public const string UBS = "UBS";
        public const string BNPEBICS = "BNPEBICS";
        public const string BREDEBICS = "BREDEBICS";
        public const string BancaIntesa = "BancaIntesa";
        public const string BanquePopulaireEBICS = "BanquePopulaireEBICS";
        public const string LCL = "LCL";
        public const string CreditMutuelEBICS = "CreditMutuelEBICS";
        public const string OBSARIOCsvFormat = "OBSARIOCsvFormat";

    }
}
