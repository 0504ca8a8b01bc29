/*
 * A plan with an account type, an optional partner, free-trial and reseller-demo durations as
 * integers, and reseller and web availability flags.
 */
using obsario.Attributes;


namespace obsario.Model
{
    [SkipTypeScriptResourceGeneration]
    public class PlanModel: obsarioModel
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string AccountType { get; set; }
        /// <summary>
        /// Optional. The partner-related discount model is keyed on option references instead.
        /// </summary>
        public int? PartnerID { get; set; }
        public int FreeTrialDuration { get; set; }
        public int ResellerDemoDuration { get; set; }

        public bool IsResellerAvail { get; set; }
        public bool IsWebAvail { get; set; }
    }
}
