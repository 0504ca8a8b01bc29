// Model pieces the managers (obsario.Manager) use and the model defines nowhere.
namespace obsario.Model
{
    /// <summary>
    /// Whether card issuing can be offered to an account: already activated by a plan option,
    /// enabled, or disabled on this platform.
    /// </summary>
    public static class IssuingServicePlanActivationStatus
    {
        public const string Activated = "Activated";
        public const string Enabled = "Enabled";
        public const string Disabled = "Disabled";
    }

    public partial class PlanSubscriptionModel
    {
        /// <summary>
        /// Values of TrialStatus.
        /// </summary>
        public static class TrialStatuses
        {
            public const string Trial = "Trial";
        }

        /// <summary>
        /// Values of SellsType: how the subscription was sold.
        /// </summary>
        public static class SellsTypes
        {
            public const string Web = "Web";
        }
    }
}
