/*
 * Flattens an issued card and its configuration into one flat result that combines the card's
 * status and type with spending limits, weekday and time-of-day settings, and channel and
 * merchant-category permission flags. FromModel is the only way this type fills itself. It reads
 * status and type from the card model and picks a currency label from the currency model. It then
 * copies each setting from model.IssuedCardConfiguration one to one. Nothing is computed except
 * the currency label, and the unjustified-transaction rule list is assigned by reference rather
 * than cloned.
 */
using System.Collections.Generic;

namespace obsario.Model
{
    public class IssuedCardConfigurationResult
    {
        public string CardType { get; set; }
        public string CardStatus { get; set; }
        public string CardCurrency { get; set; }
        /// <summary>
        /// Unlike the other three limits, the monthly limit is a non-nullable decimal, so a result
        /// always carries a monthly figure, while weekly, daily and per-transaction limits may be
        /// null.
        /// </summary>
        public decimal MonthlyLimit { get; set; }
        public decimal? WeeklyLimit { get; set; }
        public decimal? DailyLimit { get; set; }
        public decimal? PerTransactionLimit { get; set; }
        /// <summary>
        /// The seven weekday flags, IsOnTimePeriodLimited, TimeZone and the period times are copied
        /// as they are from the configuration, and no logic ties them together here.
        /// </summary>
        public bool Monday { get; set; }
        public bool Tuesday { get; set; }
        public bool Wednesday { get; set; }
        public bool Thursday { get; set; }
        public bool Friday { get; set; }
        public bool Saturday { get; set; }
        public bool Sunday { get; set; }
        public bool IsOnTimePeriodLimited { get; set; }
        public string TimeZone { get; set; }
        /// <summary>
        /// The start and end times stay strings and pass through unparsed, so no format or ordering
        /// between them is checked in this type.
        /// </summary>
        public string PeriodOfDayStartTime { get; set; }
        public string PeriodOfDayEndTime { get; set; }
        public bool AllowWithdrawal { get; set; }
        public bool AllowContactLess { get; set; }
        public bool AllowInternet { get; set; }
        public bool AllowForeignCurrency { get; set; }
        /// <summary>
        /// From here the flags are nullable, so each has three states, and a null copied from the
        /// configuration must be handled apart from false.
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
        public bool? IsMCPaymentLimited { get; set; }
        public bool? IsUnjustifiedPaymentLimited { get; set; }
        /// <summary>
        /// The list holds the same instance as model.IssuedCardConfiguration, so adding to or
        /// removing from one list changes the other.
        /// </summary>
        public List<IssuedCardUnjustifiedTransactionRuleModel> IssuedCardUnjustifiedTransactionRules { get; set; }

        /// <summary>
        /// model, model.IssuedCardConfiguration and devise must all be non-null, because each is
        /// dereferenced without a check and a null throws NullReferenceException.
        /// </summary>
        public static IssuedCardConfigurationResult FromModel(IssuedCardModel model, DeviseModel devise)
        {
            // The currency label is Sigle when it is non-empty, otherwise CodeISO. For example,
            // Sigle "€" gives "€", and a null or empty Sigle with CodeISO "EUR" gives "EUR".
            return new IssuedCardConfigurationResult
            {
                CardStatus = model.Status,
                CardType = model.CardType,
                CardCurrency = !string.IsNullOrEmpty(devise.Sigle) ? devise.Sigle : devise.CodeISO,
                DailyLimit = model.IssuedCardConfiguration.DailyLimit,
                WeeklyLimit = model.IssuedCardConfiguration.WeeklyLimit,
                MonthlyLimit = model.IssuedCardConfiguration.MonthlyLimit,
                PerTransactionLimit = model.IssuedCardConfiguration.PerTransactionLimit,
                AllowContactLess = model.IssuedCardConfiguration.AllowContactLess,
                AllowInternet = model.IssuedCardConfiguration.AllowInternet,
                AllowForeignCurrency = model.IssuedCardConfiguration.AllowForeignCurrency,
                AllowWithdrawal = model.IssuedCardConfiguration.AllowWithdrawal,
                AllowChangeLimit = model.IssuedCardConfiguration.AllowChangeLimit,
                AllowOtherMCPayment = model.IssuedCardConfiguration.AllowOtherMCPayment,
                AllowParkingMCPayment = model.IssuedCardConfiguration.AllowParkingMCPayment,
                AllowPhoneMCPayment = model.IssuedCardConfiguration.AllowPhoneMCPayment,
                AllowPlaneMCPayment = model.IssuedCardConfiguration.AllowPlaneMCPayment,
                AllowPublicTransportMCPayment = model.IssuedCardConfiguration.AllowPublicTransportMCPayment,
                AllowRestaurantMCPayment = model.IssuedCardConfiguration.AllowRestaurantMCPayment,
                AllowTollMCPayment = model.IssuedCardConfiguration.AllowTollMCPayment,
                AllowTrainMCPayment = model.IssuedCardConfiguration.AllowTrainMCPayment,
                AllowTaxiMCPayment = model.IssuedCardConfiguration.AllowTaxiMCPayment,
                AllowCarRentalMCPayment = model.IssuedCardConfiguration.AllowCarRentalMCPayment,
                AllowFuelMCPayment = model.IssuedCardConfiguration.AllowFuelMCPayment,
                AllowHotelMCPayment = model.IssuedCardConfiguration.AllowHotelMCPayment,
                IsMCPaymentLimited = model.IssuedCardConfiguration.IsMCPaymentLimited,
                IsUnjustifiedPaymentLimited = model.IssuedCardConfiguration.IsUnjustifiedPaymentLimited,
                IssuedCardUnjustifiedTransactionRules = model.IssuedCardConfiguration.IssuedCardUnjustifiedTransactionRules,
                Monday = model.IssuedCardConfiguration.Monday,
                Tuesday = model.IssuedCardConfiguration.Tuesday,
                Wednesday = model.IssuedCardConfiguration.Wednesday,
                Thursday = model.IssuedCardConfiguration.Thursday,
                Friday = model.IssuedCardConfiguration.Friday,
                Saturday = model.IssuedCardConfiguration.Saturday,
                Sunday = model.IssuedCardConfiguration.Sunday,
                IsOnTimePeriodLimited = model.IssuedCardConfiguration.IsOnTimePeriodLimited,
                PeriodOfDayEndTime = model.IssuedCardConfiguration.PeriodOfDayEndTime,
                PeriodOfDayStartTime = model.IssuedCardConfiguration.PeriodOfDayStartTime,
                TimeZone = model.IssuedCardConfiguration.TimeZone

            };
        }
    }
}
