/*
 * Kinds of daily process, most of them reminder or information emails. They cover trial end,
 * manual renewal, stopped use, recovery after expiry for each plan, probation archiving and per
 * diem information, plus AutoRenew. Reminders come in First and Second steps, and some also have
 * an Expired follow-up.
 */
namespace obsario.Model
{
    [StringEnum]
    public static class DailyProcessType
    {
        public const string AutoRenew = "AutoRenew";
        public const string ExpiredManualRenewReminder = "ExpiredManualRenewReminder";
        public const string ExpiredTrialEndReminder = "ExpiredTrialEndReminder";
        public const string FirstManualRenewReminder = "FirstManualRenewReminder";
        public const string FirstTrialEndReminder = "FirstTrialEndReminder";
        public const string InformationEmail = "InformationEmail";
        public const string ResellerDemoReminder = "ResellerDemoReminder";
        public const string SecondManualRenewReminder = "SecondManualRenewReminder";
        public const string SecondTrialEndReminder = "SecondTrialEndReminder";
        public const string FirstStopUseReminder = "FirstStopUseReminder";
        public const string FirstRecoveryAfterExpiredBusiness = "FirstRecoveryAfterExpiredBusiness";
        /// <summary>
        /// Unlike FirstRecoveryAfterExpiredBusiness, this value and the next put an underscore
        /// before the plan word, so here the constant name does not equal its value.
        /// </summary>
        public const string FirstRecoveryAfterExpiredEnterprise = "FirstRecoveryAfterExpired_Enterprise";
        public const string FirstRecoveryAfterExpiredAdvanced = "FirstRecoveryAfterExpired_Advanced";
        public const string InformationEmailNumber2 = "InformationEmailNumber2";
        public const string InformationEmailNumber2Probating = "InformationEmailNumber2Probating";
        public const string ProbatingArchivingReminder = "ProbatingArchivingReminder";
        public const string HowToAddUsers = "HowToAddUsers";
        public const string ProbatingArchivingDiscountOffer = "ProbatingArchivingDiscountOffer";
        public const string InformationPerDiem = "InformationPerDiem";
    }
}
