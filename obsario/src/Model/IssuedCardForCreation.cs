/*
 * Input for creating an issued card: card type and country, the holder's identity and birth date,
 * a postal address split into fields, and the same limit, weekday, time-window and permission
 * settings that IssuedCardConfigurationResult exposes. It has no behaviour, so values stay exactly
 * as the caller sets them and nothing is validated here.
 */
using System;
using System.Collections.Generic;

namespace obsario.Model
{
  public class IssuedCardForCreation
  {
    public string CardType { get; set; }
    public int CountryId { get; set; }
    public int CardHolderId { get; set; }
    public string FirstName { get; set; }
    public string LastName { get; set; }
    public DateTime BirthDate { get; set; }
    /// <summary>
    /// The address first and last names are kept apart from FirstName and LastName, so the delivery
    /// name can differ from the holder's name.
    /// </summary>
    public string AddressFirstName { get; set; }
    public string AddressLastName { get; set; }
    public string AddressStreetName { get; set; }
    public string AddressZipCode { get; set; }
    public string AddressCity { get; set; }
    /// <summary>
    /// AddressCountryId is separate from CountryId, so the address country and the card country can
    /// differ.
    /// </summary>
    public int AddressCountryId { get; set; }
    public string AddressState { get; set; }
    /// <summary>
    /// MonthlyLimit is non-nullable and reads 0 when never set, while the other limits stay null.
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
    public bool IsOnTimePeriodLimited { get; set; }
    public string TimeZone { get; set; }
    public string PeriodOfDayStartTime { get; set; }
    public string PeriodOfDayEndTime { get; set; }
    public bool AllowWithdrawal { get; set; }
    public bool AllowContactLess { get; set; }
    public bool AllowInternet { get; set; }
    public bool AllowForeignCurrency { get; set; }
    /// <summary>
    /// Nullable flags let a request leave a permission unset, which is distinct from an explicit
    /// false.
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
    /// The rule list is null unless the caller assigns one.
    /// </summary>
    public List<IssuedCardUnjustifiedTransactionRuleModel> IssuedCardUnjustifiedTransactionRules { get; set; }
  }
}
