/*
 * A card configuration payload covering spending limits, allowed channels, allowed weekdays, a
 * time-of-day window, per-category MC payment permissions and unjustified-transaction rules. It is
 * either built empty or filled field by field from an IssuedCardForCreation.
 */
using System;
using System.Collections.Generic;

namespace obsario.Model {
    public class IssuedCardConfigurationRequest {
        /// <summary>
        /// Leaves every value at its default: limits 0 or null, flags false or null, and the rule
        /// list null.
        /// </summary>
        public IssuedCardConfigurationRequest() {
        }

        /// <summary>
        /// Copies each configuration value across but not CardId, which stays 0 until assigned. A
        /// null issuedCardForCreation throws on the first property read.
        /// </summary>
        public IssuedCardConfigurationRequest(IssuedCardForCreation issuedCardForCreation) {
            MonthlyLimit = issuedCardForCreation.MonthlyLimit;
            DailyLimit = issuedCardForCreation.DailyLimit;
            WeeklyLimit = issuedCardForCreation.WeeklyLimit;
            PerTransactionLimit = issuedCardForCreation.PerTransactionLimit;

            AllowForeignCurrency = issuedCardForCreation.AllowForeignCurrency;
            AllowWithdrawal = issuedCardForCreation.AllowWithdrawal;
            AllowContactLess = issuedCardForCreation.AllowContactLess;
            AllowInternet = issuedCardForCreation.AllowInternet;
            AllowChangeLimit = issuedCardForCreation.AllowChangeLimit;

            Monday = issuedCardForCreation.Monday;
            Tuesday = issuedCardForCreation.Tuesday;
            Wednesday = issuedCardForCreation.Wednesday;
            Thursday = issuedCardForCreation.Thursday;
            Friday = issuedCardForCreation.Friday;
            Saturday = issuedCardForCreation.Saturday;
            Sunday = issuedCardForCreation.Sunday;

            // The time zone and the start and end times are copied as strings; their format is not
            // checked here.
            IsOnTimePeriodLimited = issuedCardForCreation.IsOnTimePeriodLimited;
            TimeZone = issuedCardForCreation.TimeZone;
            PeriodOfDayStartTime = issuedCardForCreation.PeriodOfDayStartTime;
            PeriodOfDayEndTime = issuedCardForCreation.PeriodOfDayEndTime;

            // These permissions are nullable, so a null in the source carries through unchanged,
            // as distinct from false.
            AllowOtherMCPayment = issuedCardForCreation.AllowOtherMCPayment;
            AllowParkingMCPayment = issuedCardForCreation.AllowParkingMCPayment;
            AllowPhoneMCPayment = issuedCardForCreation.AllowPhoneMCPayment;
            AllowPlaneMCPayment = issuedCardForCreation.AllowPlaneMCPayment;
            AllowPublicTransportMCPayment = issuedCardForCreation.AllowPublicTransportMCPayment;
            AllowRestaurantMCPayment = issuedCardForCreation.AllowRestaurantMCPayment;
            AllowTollMCPayment = issuedCardForCreation.AllowTollMCPayment;
            AllowTrainMCPayment = issuedCardForCreation.AllowTrainMCPayment;
            AllowTaxiMCPayment = issuedCardForCreation.AllowTaxiMCPayment;
            AllowCarRentalMCPayment = issuedCardForCreation.AllowCarRentalMCPayment;
            AllowFuelMCPayment = issuedCardForCreation.AllowFuelMCPayment;
            AllowHotelMCPayment = issuedCardForCreation.AllowHotelMCPayment;
            IsMCPaymentLimited = issuedCardForCreation.IsMCPaymentLimited;

            // The rule list is assigned here, not copied element by element.
            IsUnjustifiedPaymentLimited = issuedCardForCreation.IsUnjustifiedPaymentLimited;
            IssuedCardUnjustifiedTransactionRules = issuedCardForCreation.IssuedCardUnjustifiedTransactionRules;
        }


        /// <summary>
        /// Not set by the copying constructor.
        /// </summary>
        public int CardId { get; set; }
        /// <summary>
        /// MonthlyLimit is the only non-nullable limit; the weekly, daily and per-transaction
        /// limits may be null.
        /// </summary>
        public decimal MonthlyLimit { get; set; }
        public decimal? WeeklyLimit { get; set; }
        public decimal? DailyLimit { get; set; }
        public decimal? PerTransactionLimit { get; set; }
        public bool Monday { get; set; }
        public bool Tuesday { get; set; }
        public bool Wednesday { get; set; }
        public bool Thursday { get; set; }
        public bool Friday { get; set; }
        public bool Saturday { get; set; }
        public bool Sunday { get; set; }
        /// <summary>
        /// IsOnTimePeriodLimited goes with the time zone and the start and end strings that
        /// describe the daily window.
        /// </summary>
        public bool IsOnTimePeriodLimited { get; set; }
        public string TimeZone { get; set; }
        public string PeriodOfDayStartTime { get; set; }
        public string PeriodOfDayEndTime { get; set; }
        public bool AllowWithdrawal { get; set; }
        public bool AllowContactLess { get; set; }
        public bool AllowInternet { get; set; }
        public bool AllowForeignCurrency { get; set; }
        /// <summary>
        /// AllowChangeLimit is nullable, unlike the four channel flags above it.
        /// </summary>
        public bool? AllowChangeLimit { get; set; }
        public bool? AllowCarRentalMCPayment { get; set; }
        public bool? AllowFuelMCPayment { get; set; }
        public bool? AllowHotelMCPayment { get; set; }
        public bool? AllowOtherMCPayment { get; set; }
        public bool? AllowParkingMCPayment { get; set; }
        public bool? AllowPhoneMCPayment { get; set; }
        public bool? AllowPlaneMCPayment { get; set; }
        public bool? AllowPublicTransportMCPayment { get; set; }
        public bool? AllowRestaurantMCPayment { get; set; }
        public bool? AllowTollMCPayment { get; set; }
        public bool? AllowTrainMCPayment { get; set; }
        public bool? AllowTaxiMCPayment { get; set; }
        /// <summary>
        /// IsMCPaymentLimited goes with the category permissions above, and
        /// IsUnjustifiedPaymentLimited goes with the rule list below; both are nullable.
        /// </summary>
        public bool? IsMCPaymentLimited { get; set; }
        public bool? IsUnjustifiedPaymentLimited { get; set; }
        public List<IssuedCardUnjustifiedTransactionRuleModel> IssuedCardUnjustifiedTransactionRules { get; set; }
    }
}
