/*
 * Holds a balance account's threshold-notification and export settings, with a validity check, a
 * default set of values and a mapping from a BalanceAccountConfigurationDetail. Both the default
 * and the mapping put the Camt053 option first and the Cfonb120 option second in
 * BalanceAccountExportOptions. The mapping also changes the detail it is given: before copying, it
 * sets UseLocalIban to false on the detail's Camt053 option, so the caller's object is modified
 * too.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using obsario.Attributes;
using obsario.Framework.Model;

namespace obsario.Model
{
    [SkipTypeScriptGeneration]
    public class BalanceAccountConfigurationModel : obsarioModel
    {
        public int? AmountThreshold { get; set; }
        public bool HasThreshold { get; set; }
        public int Id { get; set; }
        public DateTime? LastSentNotificationThreshold { get; set; }
        public string TypeNotificationThreshold { get; set; }
        public string CurrencySymbol { get; set; }
        public List<BalanceAccountExportOptionModel> BalanceAccountExportOptions { get; set; }
        public string BalanceAccountName { get; set; }

        public bool IsValidModel()
        {
            // The model is valid only when three things hold. The threshold must be above zero,
            // and a null AmountThreshold makes the lifted comparison false. The notification type
            // must not be empty. Export options may be absent, but when present there must be
            // exactly two, and each activated one must be daily or monthly. Example: an option
            // with IsActivated true and both IsDaily and IsMonthly false fails the check.
            return (AmountThreshold > 0 && AmountThreshold.HasValue && !String.IsNullOrEmpty(TypeNotificationThreshold)) && 
                   (BalanceAccountExportOptions == null || BalanceAccountExportOptions.Count == 2 && BalanceAccountExportOptions.All(bae => !bae.IsActivated || bae.IsDaily || bae.IsMonthly));
        }

        public static BalanceAccountConfigurationModel CreateDefault()
        {
            // The defaults are a threshold of 2000 with the threshold on, one-day notification,
            // and both export options deactivated and set to monthly, so this model passes
            // IsValidModel.
            return new BalanceAccountConfigurationModel() 
            {
                AmountThreshold = 2000,
                HasThreshold = true,
                TypeNotificationThreshold = "OneDayNotification",
                BalanceAccountExportOptions = new List<BalanceAccountExportOptionModel>
                {
                    new BalanceAccountExportOptionModel { ExportType = IssuedCardExportType.Camt053, IsActivated = false, IsMonthly = true },
                    new BalanceAccountExportOptionModel { ExportType = IssuedCardExportType.Cfonb120, IsActivated = false, IsMonthly = true}
                }
            };
        }

        public static BalanceAccountConfigurationModel FromBalanceAccountConfigurationDetail(BalanceAccountConfigurationDetail balanceAccountConfigurationDetail)
        {
            // This runs first, so the detail's Camt053 option already has UseLocalIban false when
            // it is put into the list below.
            _Camt053ShouldNotUseLocalIban(balanceAccountConfigurationDetail);
            return new BalanceAccountConfigurationModel()
            {
                Id = balanceAccountConfigurationDetail.Id,
                BalanceAccountExportOptions = new List<BalanceAccountExportOptionModel>
                {
                    balanceAccountConfigurationDetail.Camt053BalanceAccountExportOption,
                    balanceAccountConfigurationDetail.Cfonb120BalanceAccountExportOption
                },
                AmountThreshold = balanceAccountConfigurationDetail.AmountThreshold,
                CurrencySymbol = balanceAccountConfigurationDetail.CurrencySymbol,
                HasThreshold = balanceAccountConfigurationDetail.HasThreshold,
                LastSentNotificationThreshold = balanceAccountConfigurationDetail.LastSentNotificationThreshold,
                TypeNotificationThreshold = balanceAccountConfigurationDetail.TypeNotificationThreshold,
                BalanceAccountName = balanceAccountConfigurationDetail.BalanceAccountName
            };
        }

        private static void _Camt053ShouldNotUseLocalIban(BalanceAccountConfigurationDetail balanceAccountConfigurationDetail)
        {
            balanceAccountConfigurationDetail.Camt053BalanceAccountExportOption.UseLocalIban = false;
        }
    }
}
