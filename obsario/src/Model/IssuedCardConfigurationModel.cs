/*
 * Holds an issued card's spending limits, allowed weekdays and hours, payment options,
 * merchant-category permissions and unjustified-transaction rules, synced to holders of cards that
 * use it. The constructor is private, so instances come only from Empty, Create,
 * FromConfigurationRequest or Clone. Create and FromConfigurationRequest both go through Update,
 * which runs every validation before assigning any field. A rejected request therefore throws
 * InvalidIssuedCardConfigurationException and leaves the model as it was. Clone copies every
 * field, identity included, and clones each unjustified-transaction rule.
 */
using obsario.Attributes;
using obsario.Model.Exceptions.CardIssuing;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace obsario.Model
{
    /// <summary>
    /// Excluded from TypeScript generation and synced to a user only when an IssuedCards row with
    /// that user as CardHolderId points at this configuration through IssuedCardConfiguration_Id.
    /// </summary>
    [SkipTypeScriptGeneration]
    [SyncEntity]
    [SyncInitialCondition(@"exists (select 1 from [IssuedCards] where [IssuedCards].CardHolderId = {UserID} and [IssuedCards].IssuedCardConfiguration_Id = [IssuedCardConfigurations].Id)")]
    public class IssuedCardConfigurationModel : obsarioModel
    {
        /// <summary>
        /// Upper bound for MonthlyLimit, checked only by Create and inclusive at both ends: 0 and
        /// 100000 pass, while -1 or 100000.01 throw. Update and FromConfigurationRequest do not
        /// apply it.
        /// </summary>
        public const decimal MaxMonthlyAmount = 100000;

        [SyncEntityField]
        public bool? AllowCarRentalMCPayment { get; set; }
        [SyncEntityField]
        public bool? AllowChangeLimit { get; set; }
        [SyncEntityField]
        public bool AllowContactLess { get; set; }
        [SyncEntityField]
        public bool AllowForeignCurrency { get; set; }
        [SyncEntityField]
        public bool? AllowFuelMCPayment { get; set; }
        [SyncEntityField]
        public bool? AllowHotelMCPayment { get; set; }
        [SyncEntityField]
        public bool AllowInternet { get; set; }
        [SyncEntityField]
        public bool? AllowOtherMCPayment { get; set; }
        [SyncEntityField]
        public bool? AllowParkingMCPayment { get; set; }
        [SyncEntityField]
        public bool? AllowPhoneMCPayment { get; set; }
        [SyncEntityField]
        public bool? AllowPlaneMCPayment { get; set; }
        [SyncEntityField]
        public bool? AllowPublicTransportMCPayment { get; set; }
        [SyncEntityField]
        public bool? AllowRestaurantMCPayment { get; set; }
        [SyncEntityField]
        public bool? AllowTaxiMCPayment { get; set; }
        [SyncEntityField]
        public bool? AllowTollMCPayment { get; set; }
        [SyncEntityField]
        public bool? AllowTrainMCPayment { get; set; }
        [SyncEntityField]
        public bool AllowWithdrawal { get; set; }
        [SyncEntityField]
        public decimal? DailyLimit { get; set; }
        [SyncEntityField]
        public bool Friday { get; set; }
        [SyncEntityField]
        [SyncEntityIdentifier()]
        public int Id { get; set; }
        /// <summary>
        /// When true, Update requires at least one of the twelve merchant-category payment flags to
        /// be true; null and false both skip that check.
        /// </summary>
        [SyncEntityField]
        public bool? IsMCPaymentLimited { get; set; }
        /// <summary>
        /// When false, Update clears PeriodOfDayStartTime, PeriodOfDayEndTime and TimeZone to null;
        /// when true, all three must pass the format checks in _EnsureCanLimitOnTimePeriod.
        /// </summary>
        [SyncEntityField]
        public bool IsOnTimePeriodLimited { get; set; }
        [SyncEntityField]
        public bool? IsUnjustifiedPaymentLimited { get; set; }
        [SyncEntityField]
        public bool Monday { get; set; }
        [SyncEntityField]
        public decimal MonthlyLimit { get; set; }
        /// <summary>
        /// Whole-hour strings such as 18:00, from 00:00 to 24:00, which must be later than
        /// PeriodOfDayStartTime when the time period limit is on.
        /// </summary>
        [SyncEntityField]
        public string PeriodOfDayEndTime { get; set; }
        [SyncEntityField]
        public string PeriodOfDayStartTime { get; set; }
        [SyncEntityField]
        public decimal? PerTransactionLimit { get; set; }
        [SyncEntityField]
        public bool Saturday { get; set; }
        [SyncEntityField]
        public bool Sunday { get; set; }
        [SyncEntityField]
        public bool Thursday { get; set; }
        /// <summary>
        /// Whole-hour offset such as +02:00 or -05:00, accepted from -12:00 to +13:00 with
        /// two-digit hours.
        /// </summary>
        [SyncEntityField]
        public string TimeZone { get; set; }
        [SyncEntityField]
        public bool Tuesday { get; set; }
        [SyncEntityField]
        public string UniqueID { get; set; }
        [SyncEntityField]
        public bool Wednesday { get; set; }
        [SyncEntityField]
        public decimal? WeeklyLimit { get; set; }
        /// <summary>
        /// Not a synced field; Update stores the request's list itself, while Clone builds a new
        /// list of cloned rules.
        /// </summary>
        public List<IssuedCardUnjustifiedTransactionRuleModel> IssuedCardUnjustifiedTransactionRules { get; set; }

        /// <summary>
        /// Kept private so callers go through the factory methods; the object initializers in Empty
        /// and Clone can still use it from inside the class.
        /// </summary>
        private IssuedCardConfigurationModel()
        {
            
        }

        /// <summary>
        /// True when at least one weekday is disallowed. All seven true gives false, and a model
        /// from Empty, with every day false, gives true.
        /// </summary>
        public bool HasDayRestriction => !Monday ||
                                         !Tuesday ||
                                         !Wednesday ||
                                         !Thursday ||
                                         !Friday ||
                                         !Saturday ||
                                         !Sunday;

        /// <summary>
        /// Sets only UniqueID and skips every check, so MonthlyLimit is 0, every boolean flag and
        /// day is false, and nullable fields are null.
        /// </summary>
        public static IssuedCardConfigurationModel Empty(string uniqueId)
        {
            return new IssuedCardConfigurationModel
            {
                UniqueID = uniqueId
            };
        }

        /// <summary>
        /// Checks MonthlyLimit against 0 and MaxMonthlyAmount first, naming the property in the
        /// exception rather than the error code used elsewhere. It then wraps the input in an
        /// IssuedCardConfigurationRequest and runs Update. UniqueID is set afterwards because
        /// Update never writes it.
        /// </summary>
        public static IssuedCardConfigurationModel Create(IssuedCardForCreation issuedCardForCreation, string uniqueId)
        {
            if (issuedCardForCreation.MonthlyLimit > MaxMonthlyAmount || issuedCardForCreation.MonthlyLimit < 0)
            {
                throw new InvalidIssuedCardConfigurationException(nameof(issuedCardForCreation.MonthlyLimit));
            }

            var model = new IssuedCardConfigurationModel();
            model.Update(issuedCardForCreation.CardType, new IssuedCardConfigurationRequest(issuedCardForCreation));
            model.UniqueID = uniqueId;
            return model;
        }

        /// <summary>
        /// Runs the six checks first, then copies every request value onto the model, leaving Id
        /// and UniqueID untouched. Because nothing is assigned until every check passes, a thrown
        /// exception leaves the current configuration intact.
        /// </summary>
        public void Update(string cardType, IssuedCardConfigurationRequest configuration)
        {
            // The order decides which failure is reported first: card-type checks on withdrawal,
            // contactless and internet, then category limits, the time window and unjustified
            // rules.
            _EnsureCanAddWithdrawal(cardType, configuration.AllowWithdrawal);
            _EnsureCanAddContactless(cardType, configuration.AllowContactLess);
            _EnsureCanAddInternet(cardType, configuration.AllowInternet);
            _EnsureCanAddLimitedMCPayment(configuration);
            _EnsureCanLimitOnTimePeriod(configuration);
            _EnsureCanAddUnjustifiedTransactionRules(configuration);

            DailyLimit = configuration.DailyLimit;
            WeeklyLimit = configuration.WeeklyLimit;
            MonthlyLimit = configuration.MonthlyLimit;
            PerTransactionLimit = configuration.PerTransactionLimit;
            Monday = configuration.Monday;
            Tuesday = configuration.Tuesday;
            Wednesday = configuration.Wednesday;
            Thursday = configuration.Thursday;
            Friday = configuration.Friday;
            Saturday = configuration.Saturday;
            Sunday = configuration.Sunday;
            AllowForeignCurrency = configuration.AllowForeignCurrency;
            AllowWithdrawal = configuration.AllowWithdrawal;
            AllowContactLess = configuration.AllowContactLess;
            AllowInternet = configuration.AllowInternet;
            AllowChangeLimit = configuration.AllowChangeLimit;
            IsOnTimePeriodLimited = configuration.IsOnTimePeriodLimited;
            // The window and zone are kept only while the time limit is on, so switching it off
            // erases old values instead of leaving them behind.
            PeriodOfDayStartTime = configuration.IsOnTimePeriodLimited ? configuration.PeriodOfDayStartTime : null;
            PeriodOfDayEndTime = configuration.IsOnTimePeriodLimited ? configuration.PeriodOfDayEndTime : null;
            TimeZone = configuration.IsOnTimePeriodLimited ? configuration.TimeZone : null;
            IsMCPaymentLimited = configuration.IsMCPaymentLimited;
            AllowParkingMCPayment = configuration.AllowParkingMCPayment;
            AllowHotelMCPayment = configuration.AllowHotelMCPayment;
            AllowFuelMCPayment = configuration.AllowFuelMCPayment;
            AllowPhoneMCPayment = configuration.AllowPhoneMCPayment;
            AllowPlaneMCPayment = configuration.AllowPlaneMCPayment;
            AllowPublicTransportMCPayment = configuration.AllowPublicTransportMCPayment;
            AllowRestaurantMCPayment = configuration.AllowRestaurantMCPayment;
            AllowTaxiMCPayment = configuration.AllowTaxiMCPayment;
            AllowTollMCPayment = configuration.AllowTollMCPayment;
            AllowTrainMCPayment = configuration.AllowTrainMCPayment;
            AllowCarRentalMCPayment = configuration.AllowCarRentalMCPayment;
            AllowOtherMCPayment = configuration.AllowOtherMCPayment;
            IsUnjustifiedPaymentLimited = configuration.IsUnjustifiedPaymentLimited;
            // Assigns the same list instance as the request, so later changes to that list show up
            // here too.
            IssuedCardUnjustifiedTransactionRules = configuration.IssuedCardUnjustifiedTransactionRules;
        }

        /// <summary>
        /// Copies Id and UniqueID as well, so the copy stands for the same entity. Rules are cloned
        /// one by one, a null list stays null, and no check runs.
        /// </summary>
        public IssuedCardConfigurationModel Clone() =>
            new IssuedCardConfigurationModel
            {
                DailyLimit = DailyLimit,
                WeeklyLimit = WeeklyLimit,
                MonthlyLimit = MonthlyLimit,
                PerTransactionLimit = PerTransactionLimit,
                Monday = Monday,
                Tuesday = Tuesday,
                Wednesday = Wednesday,
                Thursday = Thursday,
                Friday = Friday,
                Saturday = Saturday,
                Sunday = Sunday,
                AllowForeignCurrency = AllowForeignCurrency,
                AllowWithdrawal = AllowWithdrawal,
                AllowContactLess = AllowContactLess,
                AllowInternet = AllowInternet,
                AllowChangeLimit = AllowChangeLimit,
                IsOnTimePeriodLimited = IsOnTimePeriodLimited,
                PeriodOfDayStartTime = PeriodOfDayStartTime,
                PeriodOfDayEndTime = PeriodOfDayEndTime,
                TimeZone = TimeZone,
                Id = Id,
                UniqueID = UniqueID,
                IsMCPaymentLimited = IsMCPaymentLimited,
                AllowParkingMCPayment = AllowParkingMCPayment,
                AllowHotelMCPayment = AllowHotelMCPayment,
                AllowFuelMCPayment = AllowFuelMCPayment,
                AllowPhoneMCPayment = AllowPhoneMCPayment,
                AllowPlaneMCPayment = AllowPlaneMCPayment,
                AllowPublicTransportMCPayment = AllowPublicTransportMCPayment,
                AllowRestaurantMCPayment = AllowRestaurantMCPayment,
                AllowTaxiMCPayment = AllowTaxiMCPayment,
                AllowTollMCPayment = AllowTollMCPayment,
                AllowTrainMCPayment = AllowTrainMCPayment,
                AllowCarRentalMCPayment = AllowCarRentalMCPayment,
                AllowOtherMCPayment = AllowOtherMCPayment,
                IsUnjustifiedPaymentLimited = IsUnjustifiedPaymentLimited,
                IssuedCardUnjustifiedTransactionRules =
                    IssuedCardUnjustifiedTransactionRules?.Select(r => r.Clone()).ToList()
            };

        /// <summary>
        /// Same as Create without the MonthlyLimit range check and without setting UniqueID, which
        /// stays null.
        /// </summary>
        public static IssuedCardConfigurationModel FromConfigurationRequest(string cardType,
            IssuedCardConfigurationRequest configuration)
        {
            var model = new IssuedCardConfigurationModel();
            model.Update(cardType, configuration);
            return model;
        }

        /// <summary>
        /// Every card type other than exactly Physical, null included, must allow internet
        /// payments; a Physical card may have them on or off.
        /// </summary>
        private static void _EnsureCanAddInternet(string cardType, bool allowInternet)
        {
            if (cardType != "Physical" && !allowInternet)
            {
                throw new InvalidIssuedCardConfigurationException("CARD_ISSUING_ISSUED_CARD_CONFIGURATION_ERROR");
            }
        }

        /// <summary>
        /// VirtualUnique cards must not allow contactless and Virtual cards must allow it; any
        /// other card type may choose freely. Comparisons are exact and case-sensitive.
        /// </summary>
        private static void _EnsureCanAddContactless(string cardType, bool allowContactless)
        {
            if (cardType == "VirtualUnique" && allowContactless)
            {
                throw new InvalidIssuedCardConfigurationException("CARD_ISSUING_ISSUED_CARD_CONFIGURATION_ERROR");
            }
            
            if (cardType == "Virtual" && allowContactless == false)
            {
                throw new InvalidIssuedCardConfigurationException("CARD_ISSUING_ISSUED_CARD_CONFIGURATION_ERROR");
            }
        }

        /// <summary>
        /// Only VirtualUnique is barred from withdrawals; every other card type may allow or refuse
        /// them.
        /// </summary>
        private static void _EnsureCanAddWithdrawal(string cardType, bool allowWithdrawal)
        {
            if (cardType == "VirtualUnique" && allowWithdrawal)
            {
                throw new InvalidIssuedCardConfigurationException("CARD_ISSUING_ISSUED_CARD_CONFIGURATION_ERROR");
            }
        }

        /// <summary>
        /// With IsMCPaymentLimited true, at least one of the twelve category flags must be exactly
        /// true, and null counts like false, so all twelve null throws. Example: only
        /// AllowTaxiMCPayment true passes.
        /// </summary>
        private static void _EnsureCanAddLimitedMCPayment(IssuedCardConfigurationRequest issuedCardConfigurationRequest)
        {
            if (issuedCardConfigurationRequest.IsMCPaymentLimited == true)
            {
                if (issuedCardConfigurationRequest.AllowCarRentalMCPayment != true &&
                    issuedCardConfigurationRequest.AllowFuelMCPayment != true &&
                    issuedCardConfigurationRequest.AllowHotelMCPayment != true &&
                    issuedCardConfigurationRequest.AllowOtherMCPayment != true &&
                    issuedCardConfigurationRequest.AllowParkingMCPayment != true &&
                    issuedCardConfigurationRequest.AllowPhoneMCPayment != true &&
                    issuedCardConfigurationRequest.AllowPlaneMCPayment != true &&
                    issuedCardConfigurationRequest.AllowPublicTransportMCPayment != true &&
                    issuedCardConfigurationRequest.AllowRestaurantMCPayment != true &&
                    issuedCardConfigurationRequest.AllowTollMCPayment != true &&
                    issuedCardConfigurationRequest.AllowTrainMCPayment != true &&
                    issuedCardConfigurationRequest.AllowTaxiMCPayment != true)
                {
                    throw new InvalidIssuedCardConfigurationException("CARD_ISSUING_ISSUED_CARD_CONFIGURATION_ERROR");
                }
            }
        }

        /// <summary>
        /// Does nothing when the time limit is off. Otherwise it requires a non-empty zone, start
        /// and end, then checks their formats, then checks that start comes before end.
        /// </summary>
        private static void _EnsureCanLimitOnTimePeriod(IssuedCardConfigurationRequest configuration)
        {
            if (!configuration.IsOnTimePeriodLimited)
            {
                return;
            }

            if (string.IsNullOrEmpty(configuration.TimeZone) ||
                string.IsNullOrEmpty(configuration.PeriodOfDayStartTime) ||
                string.IsNullOrEmpty(configuration.PeriodOfDayEndTime))
            {
                throw new InvalidIssuedCardConfigurationException("CARD_ISSUING_ISSUED_CARD_CONFIGURATION_ERROR");
            }

            // Accepts only a sign, two-digit hours and :00: +13:00 and -12:00 pass, while +5:00,
            // -13:00 and +02:30 throw.
            if (!Regex.Match(configuration.TimeZone, @"^(\+0[0-9]|\+1[0-3]|\-0[0-9]|\-1[0-2]):00$").Success)
            {
                throw new InvalidIssuedCardConfigurationException("CARD_ISSUING_ISSUED_CARD_CONFIGURATION_ERROR");
            }

            // Hours run from 00 to 24 with minutes fixed at 00, so 24:00 can close a window at
            // midnight; 7:00 or 12:30 throw.
            if (!Regex.Match(configuration.PeriodOfDayStartTime, @"^(?:[01][0-9]|2[0-3]|24):00$").Success ||
                !Regex.Match(configuration.PeriodOfDayEndTime, @"^(?:[01][0-9]|2[0-3]|24):00$").Success)
            {
                throw new InvalidIssuedCardConfigurationException("CARD_ISSUING_ISSUED_CARD_CONFIGURATION_ERROR");
            }

            // Both strings share the HH:00 shape, so the comparison follows hour order: 08:00 to
            // 18:00 passes, while equal times or 22:00 to 06:00 throw. A window therefore cannot
            // wrap past midnight.
            if (string.Compare(configuration.PeriodOfDayStartTime, configuration.PeriodOfDayEndTime,
                    StringComparison.InvariantCultureIgnoreCase) >= 0)
            {
                throw new InvalidIssuedCardConfigurationException("CARD_ISSUING_ISSUED_CARD_CONFIGURATION_ERROR");
            }
        }
        
        /// <summary>
        /// Skips unless IsUnjustifiedPaymentLimited is exactly true. Otherwise it checks the rule
        /// count and then each rule, with messages that carry the rule's Id instead of the shared
        /// error code.
        /// </summary>
        private static void _EnsureCanAddUnjustifiedTransactionRules(IssuedCardConfigurationRequest issuedCardConfigurationRequest)
        {
            if (issuedCardConfigurationRequest.IsUnjustifiedPaymentLimited != true)
            {
                return;
            }

            // Exactly one rule may have RuleType WithoutSeniority, so none or two such rules
            // throw.
            if (issuedCardConfigurationRequest.IssuedCardUnjustifiedTransactionRules.Count(r =>
                    r.RuleType == "WithoutSeniority") != 1)
            {
                throw new InvalidIssuedCardConfigurationException(
                    "Unjustified rules must contain one rule without seniority");
            }

            foreach(var rule in issuedCardConfigurationRequest.IssuedCardUnjustifiedTransactionRules)
            {
                // Each rule must allow at least one transaction; 0 or a negative count throws.
                if (rule.NbrTransactions <= 0)
                {
                    throw new InvalidIssuedCardConfigurationException(
                        $"Invalid number of transactions for unJustified rule {rule.Id}");
                }
                
                // Rejects a rule whose NbrDaysSeniority is zero or less, and also a
                // WithoutSeniority rule whose value is above zero, since && binds tighter than ||.
                if (rule.NbrDaysSeniority <= 0 || rule.RuleType == "WithoutSeniority" && rule.NbrDaysSeniority > 0)
                {
                    throw new InvalidIssuedCardConfigurationException(
                        $"Invalid number of days seniority for unJustified rule {rule.Id}");
                }
            }
        }
    }
}
