/*
 * Reasons a customer may give for leaving, ranging from payment and cost to satisfaction with the
 * application or service, with Other as a catch-all.
 */
namespace obsario.Model
{
    [StringEnum]
    public static class ChurnReasons
    {
        public const string PayOnTime = "PayOnTime";
        public const string OtherAccount = "OtherAccount";
        public const string StopObsario = "StopObsario";
        public const string NotSatisfiedApplication = "NotSatisfiedApplication";
        public const string TooExpensive = "TooExpensive";
        public const string NoMoreNeed = "NoMoreNeed";
        public const string NotSatisfiedService = "NotSatisfiedService";
        public const string Other = "Other";
    }
}
