/*
 * Turns a balance account and its optional configuration into one flat detail object.
 * CreateInstance checks the account, sets the Vostro flag from the account type string and passes
 * the account's configuration and name to the private constructor. That constructor copies the
 * threshold and currency fields and picks one export option per format, CAMT.053 and CFONB 120.
 * For any format with no stored option it makes a monthly default. With a null configuration, only
 * the Vostro flag is set and every other property keeps its default, including the name.
 */
using obsario.Attributes;
using System.Linq;

namespace obsario.Model
{
    [SkipTypeScriptResourceGeneration]
    public sealed class BalanceAccountConfigurationDetail
    {
        /// <summary>
        /// Leaves every property at its default value; only CreateInstance fills the object from a
        /// balance account.
        /// </summary>
        public BalanceAccountConfigurationDetail() { }

        private BalanceAccountConfigurationDetail(BalanceAccountConfigurationModel configuration, bool isVostro, string balanceAccountName)
        {
            // This is assigned before the null check so the flag survives when there is no
            // configuration, while BalanceAccountName is assigned after the early return and stays
            // null in that case.
            IsVostroBankAccount = isVostro;
            if (configuration == null)
            {
                return;
            }

            Id = configuration.Id;
            HasThreshold = configuration.HasThreshold;
            AmountThreshold = configuration.AmountThreshold;
            LastSentNotificationThreshold = configuration.LastSentNotificationThreshold;
            TypeNotificationThreshold = configuration.TypeNotificationThreshold;
            CurrencySymbol = configuration.CurrencySymbol;
            // FirstOrDefault keeps the first CAMT.053 option if several exist. When the list is
            // null or has none, it builds a new option linked to this configuration's Id and
            // marked monthly, so the property is never null once a configuration exists.
            Camt053BalanceAccountExportOption = configuration.BalanceAccountExportOptions?.FirstOrDefault(bae => bae.ExportType == IssuedCardExportType.Camt053) ?? new BalanceAccountExportOptionModel { ExportType = IssuedCardExportType.Camt053, BalanceAccountConfigurationId = configuration.Id, IsMonthly = true };
            // Follows the same rule as the CAMT.053 option: the first stored CFONB 120 option, or
            // else a new monthly one linked to this configuration's Id.
            Cfonb120BalanceAccountExportOption = configuration.BalanceAccountExportOptions?.FirstOrDefault(bae => bae.ExportType == IssuedCardExportType.Cfonb120) ?? new BalanceAccountExportOptionModel { ExportType = IssuedCardExportType.Cfonb120, BalanceAccountConfigurationId = configuration.Id, IsMonthly = true };
            BalanceAccountName = balanceAccountName;
        }

        /// <summary>
        /// Throws ArgumentNullException for a null account. The Vostro flag is true only when the
        /// account type is exactly "AdyenVostro", compared case-sensitively.
        /// </summary>
        public static BalanceAccountConfigurationDetail CreateInstance(BalanceAccountModel balanceAccount)
        {
            if (balanceAccount == null)
            {
                throw new System.ArgumentNullException(nameof(balanceAccount));
            }

            return new BalanceAccountConfigurationDetail(
                balanceAccount.BalanceAccountConfiguration,
                balanceAccount.BalanceAccountType == "AdyenVostro",
                balanceAccount.Name);
        }

        public int Id { get; set; }
        public bool HasThreshold { get; set; }
        public int? AmountThreshold { get; set; }
        public System.DateTime? LastSentNotificationThreshold { get; set; }
        public string TypeNotificationThreshold { get; set; }
        public string CurrencySymbol { get; set; }
        public BalanceAccountExportOptionModel Camt053BalanceAccountExportOption { get; set; }
        public BalanceAccountExportOptionModel Cfonb120BalanceAccountExportOption { get; set; }
        public bool IsVostroBankAccount { get; set; }
        public string BalanceAccountName { get; set; }
    }
}
