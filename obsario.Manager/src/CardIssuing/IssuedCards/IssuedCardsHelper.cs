/*
 * Builds audit rows describing how a card limit increase request changes each of the four limits.
 * For each limit, the effective value is the validated amount when present, else the requested
 * amount. A row is added only if that value exceeds the initial limit. Labels are translated
 * through appManager, and amounts are shown as whole numbers followed by the currency.
 */
using System.Collections.Generic;
using obsario.Model;

namespace obsario.Manager.CardIssuing.IssuedCards
{
    public static class IssuedCardsHelper
    {
        public static List<AuditDetailModel> GetCurrentAndRequestedOrValidatedLimits(IAppManager appManager, IssuedCardLimitIncreaseRequestModel issuedCardLimitsIncreaseRequest, string currency)
        {
            var auditDetailModels = new List<AuditDetailModel>();

            // Example: MonthlyLimitInit 1000, MonthlyLimit 2000 and MonthlyLimitValidated 1500
            // give 1500, so the row shows 1000 changing to 1500. A validated 800 gives no row.
            var monthlyLimit = issuedCardLimitsIncreaseRequest.MonthlyLimitValidated ?? issuedCardLimitsIncreaseRequest.MonthlyLimit;
            var weeklyLimit = issuedCardLimitsIncreaseRequest.WeeklyLimitValidated ?? issuedCardLimitsIncreaseRequest.WeeklyLimit;
            var dailyLimit = issuedCardLimitsIncreaseRequest.DailyLimitValidated ?? issuedCardLimitsIncreaseRequest.DailyLimit;
            var perTransactionLimit = issuedCardLimitsIncreaseRequest.PerTransactionLimitValidated ?? issuedCardLimitsIncreaseRequest.PerTransactionLimit;

            // A lifted comparison with a null operand is false, so a row is built only when both
            // values exist, which the null-forgiving reads below rely on. The int cast drops any
            // fraction, so 1500.75 shows as 1500.
            if (monthlyLimit > issuedCardLimitsIncreaseRequest.MonthlyLimitInit)
            {
                auditDetailModels.Add(new AuditDetailModel
                {
                    PropertyName = appManager.Translate("MONTHLY_LIMIT"),
                    OldValue = $"{(int)issuedCardLimitsIncreaseRequest.MonthlyLimitInit!.Value}  {currency}",
                    NewValue = $"{(int)monthlyLimit!.Value}  {currency}"
                });
            }

            if (weeklyLimit > issuedCardLimitsIncreaseRequest.WeeklyLimitInit)
            {
                auditDetailModels.Add(new AuditDetailModel()
                {
                    PropertyName = appManager.Translate("WEEKLY_LIMIT"),
                    OldValue = $"{(int)issuedCardLimitsIncreaseRequest.WeeklyLimitInit!.Value}  {currency}",
                    NewValue = $"{(int)weeklyLimit!.Value}  {currency}"
                });
            }

            if (dailyLimit > issuedCardLimitsIncreaseRequest.DailyLimitInit)
            {
                auditDetailModels.Add(new AuditDetailModel()
                {
                    PropertyName = appManager.Translate("DAILY_LIMIT"),
                    OldValue = $"{(int)issuedCardLimitsIncreaseRequest.DailyLimitInit!.Value}  {currency}",
                    NewValue = $"{(int)dailyLimit!.Value}  {currency}"
                });
            }

            if (perTransactionLimit > issuedCardLimitsIncreaseRequest.PerTransactionLimitInit)
            {
                auditDetailModels.Add(new AuditDetailModel()
                {
                    PropertyName = appManager.Translate("TRANSACTION_LIMIT"),
                    OldValue = $"{(int)issuedCardLimitsIncreaseRequest.PerTransactionLimitInit!.Value}  {currency}",
                    NewValue = $"{(int)perTransactionLimit!.Value}  {currency}"
                });
            }

            return auditDetailModels;
        }
    }
}
