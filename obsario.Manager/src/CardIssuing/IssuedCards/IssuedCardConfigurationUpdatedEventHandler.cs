/*
 * Works out which settings of an issued card's configuration changed and sends the cardholder one
 * notification listing them. Handle loads the card and its holder, then hands the card's stored
 * configuration and the prior configuration carried by the event to getModifications.
 * getModifications compares the two field by field, in a fixed order, and appends one audit row
 * per difference. addAuditMccConfiguration and addAuditUnjustifiedRules add more rows to the same
 * list. Every label and yes/no value is translated into the cardholder's culture, and amounts are
 * formatted in the currency carried by the event. When nothing differs, no notification is sent.
 */
using MediatR;
using obsario.Model;
using obsario.Model.DomainEvents;
using obsario.Model.DomainEvents.CardIssuing.IssuedCard;
using obsario.Model.Services;
using obsario.Provider;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace obsario.Manager.CardIssuing.IssuedCards
{
    /// <summary>
    /// Handles the configuration-updated domain event and also serves as a MediatR notification
    /// handler for the same event type, so one Handle method serves both interfaces. The handler
    /// keeps no state of its own between calls beyond the injected services.
    /// </summary>
    public sealed class IssuedCardConfigurationUpdatedEventHandler : IDomainEventHandler<IssuedCardConfigurationUpdatedDomainEvent>, INotificationHandler<IssuedCardConfigurationUpdatedDomainEvent>
    {
        /// <summary>
        /// Supplies every translated label and yes/no value, keyed by text key and culture.
        /// </summary>
        private readonly IAppManager appManager;

        /// <summary>
        /// Receives the final list of audit rows when at least one setting changed.
        /// </summary>
        private readonly INotificationService notificationService;

        /// <summary>
        /// Used only to report a card that cannot be found.
        /// </summary>
        private readonly obsario.Services.ITraceService traceService;

        /// <summary>
        /// Used only to format the four spending-limit amounts.
        /// </summary>
        private readonly In2fContext context;

        /// <summary>
        /// Loads the card whose configuration now holds the new values.
        /// </summary>
        private readonly IIssuedCardProvider issuedCardProvider;

        /// <summary>
        /// Resolves the cardholder, whose Culture drives every translation in the comparison.
        /// </summary>
        private readonly IUserProvider userProvider;

        /// <summary>
        /// Passed through to the notification as-is. The comparison never reads it.
        /// </summary>
        private readonly ConnectedUser connectedUser;

        public IssuedCardConfigurationUpdatedEventHandler(IAppManager appManager, obsario.Services.ITraceService traceService, 
            INotificationService notificationService, In2fContext context,
            IIssuedCardProvider issuedCardProvider, IUserProvider userProvider, ConnectedUser connectedUser)
        {
            this.appManager = appManager;
            this.traceService = traceService;
            this.notificationService = notificationService;
            this.context = context;
            this.issuedCardProvider = issuedCardProvider;
            this.userProvider = userProvider;
            this.connectedUser = connectedUser;
        }

        /// <summary>
        /// The event carries only the card id, the old configuration and the currency. The new
        /// values are read back from the card provider, so the card must already hold the updated
        /// configuration when this runs. Each early return ends the method without sending anything
        /// and without throwing.
        /// </summary>
        public async Task Handle(IssuedCardConfigurationUpdatedDomainEvent configuration, CancellationToken cancellationToken)
        {
            // A missing card is logged as an error and then dropped, so the event does not fail.
            IssuedCardModel issuedCard = await this.issuedCardProvider.GetByIdAsync(configuration.IssuedCardId);
            if (issuedCard == null)
            {
                this.traceService.Error($"IssuedCardConfigurationUpdatedEventHandler: IssuedCard with id {configuration.IssuedCardId} not found");
                return;
            }

            // A missing cardholder ends the method silently with no trace entry. Every label below
            // needs the holder's Culture, so no comparison can be built without it.
            UserModel cardHolder = this.userProvider.GetUser(issuedCard.CardHolderId, false);
            if (cardHolder == null)
            {
                return;
            }

            // Compares the card's current configuration, the "new" side, against the event's
            // OldConfiguration, the "old" side. The event's Currency is used for amount
            // formatting, not a currency taken from the card.
            List<obsario.Model.AuditDetailModel> modifications = getModifications(cardHolder, issuedCard.IssuedCardConfiguration,
                configuration.OldConfiguration, configuration.Currency);
            // Prevents an empty notification when the update changed nothing this handler
            // compares.
            if (modifications.Any())
            {
                // Identifies the card to the holder only by LastFour and sends the whole list in
                // the order it was built.
                this.notificationService.SendIssuedCardConfigurationModified(connectedUser, cardHolder, issuedCard.LastFour,
                    modifications);
            }
        }

        /// <summary>
        /// Builds the audit rows in a fixed order: the seven allowed days, the four limits, the
        /// hour restriction, time zone and time window, the payment-channel flags, then the
        /// merchant-category rows and the unjustified-rule rows. Each scalar field produces at most
        /// one row, and only when the old and new values differ. Both configurations must be
        /// non-null, because their properties are read without checks.
        /// </summary>
        private List<obsario.Model.AuditDetailModel> getModifications(UserModel cardHolder, obsario.Model.IssuedCardConfigurationModel newConfiguration,
            obsario.Model.IssuedCardConfigurationModel oldConfiguration, string currency)
        {
            List<obsario.Model.AuditDetailModel> modifications = new List<obsario.Model.AuditDetailModel>();

            // For a day flag going from true to false, OldValue is the translated "YES", NewValue
            // the translated "NO", and PropertyName is the translated "ALLOWED_DAYS" text, then
            // two spaces, then the lower-cased day name.
            if (oldConfiguration.Monday != newConfiguration.Monday)
            {
                modifications.Add(new obsario.Model.AuditDetailModel
                {
                    OldValue = appManager.Translate(oldConfiguration.Monday ? "YES" : "NO", cardHolder.Culture),
                    NewValue = appManager.Translate(newConfiguration.Monday ? "YES" : "NO", cardHolder.Culture),
                    PropertyName = appManager.Translate("ALLOWED_DAYS", cardHolder.Culture) + "  " + appManager.Translate("MONDAY", cardHolder.Culture).ToLower()
                });
            }

            // Same day-flag pattern as Monday, for Tuesday.
            if (oldConfiguration.Tuesday != newConfiguration.Tuesday)
            {
                modifications.Add(new obsario.Model.AuditDetailModel
                {
                    OldValue = appManager.Translate(oldConfiguration.Tuesday ? "YES" : "NO", cardHolder.Culture),
                    NewValue = appManager.Translate(newConfiguration.Tuesday ? "YES" : "NO", cardHolder.Culture),
                    PropertyName = appManager.Translate("ALLOWED_DAYS", cardHolder.Culture) + "  " + appManager.Translate("TUESDAY", cardHolder.Culture).ToLower()
                });
            }

            // Same day-flag pattern as Monday, for Wednesday.
            if (oldConfiguration.Wednesday != newConfiguration.Wednesday)
            {
                modifications.Add(new obsario.Model.AuditDetailModel
                {
                    OldValue = appManager.Translate(oldConfiguration.Wednesday ? "YES" : "NO", cardHolder.Culture),
                    NewValue = appManager.Translate(newConfiguration.Wednesday ? "YES" : "NO", cardHolder.Culture),
                    PropertyName = appManager.Translate("ALLOWED_DAYS", cardHolder.Culture) + "  " + appManager.Translate("WEDNESDAY", cardHolder.Culture).ToLower()
                });
            }

            // Same day-flag pattern as Monday, for Thursday.
            if (oldConfiguration.Thursday != newConfiguration.Thursday)
            {
                modifications.Add(new obsario.Model.AuditDetailModel
                {
                    OldValue = appManager.Translate(oldConfiguration.Thursday ? "YES" : "NO", cardHolder.Culture),
                    NewValue = appManager.Translate(newConfiguration.Thursday ? "YES" : "NO", cardHolder.Culture),
                    PropertyName = appManager.Translate("ALLOWED_DAYS", cardHolder.Culture) + "  " + appManager.Translate("THURSDAY", cardHolder.Culture).ToLower()
                });
            }

            // Same day-flag pattern as Monday, for Friday.
            if (oldConfiguration.Friday != newConfiguration.Friday)
            {
                modifications.Add(new obsario.Model.AuditDetailModel
                {
                    OldValue = appManager.Translate(oldConfiguration.Friday ? "YES" : "NO", cardHolder.Culture),
                    NewValue = appManager.Translate(newConfiguration.Friday ? "YES" : "NO", cardHolder.Culture),
                    PropertyName = appManager.Translate("ALLOWED_DAYS", cardHolder.Culture) + "  " + appManager.Translate("FRIDAY", cardHolder.Culture).ToLower()
                });
            }

            // Same day-flag pattern as Monday, for Saturday.
            if (oldConfiguration.Saturday != newConfiguration.Saturday)
            {
                modifications.Add(new obsario.Model.AuditDetailModel
                {
                    OldValue = appManager.Translate(oldConfiguration.Saturday ? "YES" : "NO", cardHolder.Culture),
                    NewValue = appManager.Translate(newConfiguration.Saturday ? "YES" : "NO", cardHolder.Culture),
                    PropertyName = appManager.Translate("ALLOWED_DAYS", cardHolder.Culture) + "  " + appManager.Translate("SATURDAY", cardHolder.Culture).ToLower()
                });
            }

            // Same day-flag pattern as Monday, for Sunday.
            if (oldConfiguration.Sunday != newConfiguration.Sunday)
            {
                modifications.Add(new obsario.Model.AuditDetailModel
                {
                    OldValue = appManager.Translate(oldConfiguration.Sunday ? "YES" : "NO", cardHolder.Culture),
                    NewValue = appManager.Translate(newConfiguration.Sunday ? "YES" : "NO", cardHolder.Culture),
                    PropertyName = appManager.Translate("ALLOWED_DAYS", cardHolder.Culture) + "  " + appManager.Translate("SUNDAY", cardHolder.Culture).ToLower()
                });
            }

            // Limit rows show amounts rather than yes/no. Both values go through the context's
            // FormatAmount with the cardholder, the event currency and the same fixed trailing
            // arguments. PropertyName joins the "LIMIT" label and the lower-cased limit label with
            // a single space.
            if (oldConfiguration.DailyLimit != newConfiguration.DailyLimit)
            {
                modifications.Add(new obsario.Model.AuditDetailModel
                {
                    OldValue = this.context.FormatAmount(cardHolder, oldConfiguration.DailyLimit, currency, false, "Default", "0.00"),
                    NewValue = this.context.FormatAmount(cardHolder, newConfiguration.DailyLimit, currency, false, "Default", "0.00"),
                    PropertyName = appManager.Translate("LIMIT", cardHolder.Culture) + " " + appManager.Translate("DAILY_LIMIT", cardHolder.Culture).ToLower()
                });
            }

            // Weekly limit, formatted the same way as the daily limit.
            if (oldConfiguration.WeeklyLimit != newConfiguration.WeeklyLimit)
            {
                modifications.Add(new obsario.Model.AuditDetailModel
                {
                    OldValue = this.context.FormatAmount(cardHolder, oldConfiguration.WeeklyLimit, currency, false, "Default", "0.00"),
                    NewValue = this.context.FormatAmount(cardHolder, newConfiguration.WeeklyLimit, currency, false, "Default", "0.00"),
                    PropertyName = appManager.Translate("LIMIT", cardHolder.Culture) + " " + appManager.Translate("WEEKLY_LIMIT", cardHolder.Culture).ToLower()
                });
            }

            // Monthly limit, formatted the same way as the daily limit.
            if (oldConfiguration.MonthlyLimit != newConfiguration.MonthlyLimit)
            {
                modifications.Add(new obsario.Model.AuditDetailModel
                {
                    OldValue = this.context.FormatAmount(cardHolder, oldConfiguration.MonthlyLimit, currency, false, "Default", "0.00"),
                    NewValue = this.context.FormatAmount(cardHolder, newConfiguration.MonthlyLimit, currency, false, "Default", "0.00"),
                    PropertyName = appManager.Translate("LIMIT", cardHolder.Culture) + " " + appManager.Translate("MONTHLY_LIMIT", cardHolder.Culture).ToLower()
                });
            }

            // Per-transaction limit, labelled with the TRANSACTION_LIMIT key and formatted the
            // same way as the daily limit.
            if (oldConfiguration.PerTransactionLimit != newConfiguration.PerTransactionLimit)
            {
                modifications.Add(new obsario.Model.AuditDetailModel
                {
                    OldValue = this.context.FormatAmount(cardHolder, oldConfiguration.PerTransactionLimit, currency, false, "Default", "0.00"),
                    NewValue = this.context.FormatAmount(cardHolder, newConfiguration.PerTransactionLimit, currency, false, "Default", "0.00"),
                    PropertyName = appManager.Translate("LIMIT", cardHolder.Culture) + " " + appManager.Translate("TRANSACTION_LIMIT", cardHolder.Culture).ToLower()
                });
            }

            // Yes/no row for whether the card is limited to a time period of the day. Its label is
            // a single translated key with no prefix.
            if (oldConfiguration.IsOnTimePeriodLimited != newConfiguration.IsOnTimePeriodLimited)
            {
                modifications.Add(new obsario.Model.AuditDetailModel
                {
                    OldValue = appManager.Translate(oldConfiguration.IsOnTimePeriodLimited ? "YES" : "NO", cardHolder.Culture),
                    NewValue = appManager.Translate(newConfiguration.IsOnTimePeriodLimited ? "YES" : "NO", cardHolder.Culture),
                    PropertyName = appManager.Translate("HOUR_RESTRICTION", cardHolder.Culture)
                });
            }

            // String inequality here is ordinal and case-sensitive. A null, empty or whitespace
            // zone is passed through unchanged. Any other value is wrapped, so "+2" is shown as
            // "(GMT+2)".
            if (oldConfiguration.TimeZone != newConfiguration.TimeZone)
            {
                modifications.Add(new obsario.Model.AuditDetailModel
                {
                    OldValue = string.IsNullOrWhiteSpace(oldConfiguration.TimeZone) ? oldConfiguration.TimeZone : "(GMT" + oldConfiguration.TimeZone + ")",
                    NewValue = string.IsNullOrWhiteSpace(newConfiguration.TimeZone) ? newConfiguration.TimeZone : "(GMT" + newConfiguration.TimeZone + ")",
                    PropertyName = appManager.Translate("TIMEZONE", cardHolder.Culture)
                });
            }

            // Start and end times are copied into the row exactly as stored, with no translation
            // or formatting. Only the label is localised.
            if (oldConfiguration.PeriodOfDayStartTime != newConfiguration.PeriodOfDayStartTime)
            {
                modifications.Add(new obsario.Model.AuditDetailModel
                {
                    OldValue = oldConfiguration.PeriodOfDayStartTime,
                    NewValue = newConfiguration.PeriodOfDayStartTime,
                    PropertyName = appManager.Translate("START_TIME", cardHolder.Culture)
                });
            }

            // End time follows the same raw copy as the start time.
            if (oldConfiguration.PeriodOfDayEndTime != newConfiguration.PeriodOfDayEndTime)
            {
                modifications.Add(new obsario.Model.AuditDetailModel
                {
                    OldValue = oldConfiguration.PeriodOfDayEndTime,
                    NewValue = newConfiguration.PeriodOfDayEndTime,
                    PropertyName = appManager.Translate("END_TIME", cardHolder.Culture)
                });
            }

            // The four payment-channel flags (contactless, foreign currency, online, withdrawals)
            // each yield a yes/no row under their own label.
            if (oldConfiguration.AllowContactLess != newConfiguration.AllowContactLess)
            {
                modifications.Add(new obsario.Model.AuditDetailModel
                {
                    OldValue = appManager.Translate(oldConfiguration.AllowContactLess ? "YES" : "NO", cardHolder.Culture),
                    NewValue = appManager.Translate(newConfiguration.AllowContactLess ? "YES" : "NO", cardHolder.Culture),
                    PropertyName = appManager.Translate("ALLOW_CONTACTLESS_PAYMENTS", cardHolder.Culture)
                });
            }

            // Foreign-currency payment flag, rendered as a yes/no row.
            if (oldConfiguration.AllowForeignCurrency != newConfiguration.AllowForeignCurrency)
            {
                modifications.Add(new obsario.Model.AuditDetailModel
                {
                    OldValue = appManager.Translate(oldConfiguration.AllowForeignCurrency ? "YES" : "NO", cardHolder.Culture),
                    NewValue = appManager.Translate(newConfiguration.AllowForeignCurrency ? "YES" : "NO", cardHolder.Culture),
                    PropertyName = appManager.Translate("ALLOW_FOREIGN_CURRENCY_PAYMENTS", cardHolder.Culture)
                });
            }

            // Online payment flag, rendered as a yes/no row.
            if (oldConfiguration.AllowInternet != newConfiguration.AllowInternet)
            {
                modifications.Add(new obsario.Model.AuditDetailModel
                {
                    OldValue = appManager.Translate(oldConfiguration.AllowInternet ? "YES" : "NO", cardHolder.Culture),
                    NewValue = appManager.Translate(newConfiguration.AllowInternet ? "YES" : "NO", cardHolder.Culture),
                    PropertyName = appManager.Translate("ALLOW_ONLINE_PAYMENTS", cardHolder.Culture)
                });
            }

            // Withdrawal flag, rendered as a yes/no row.
            if (oldConfiguration.AllowWithdrawal != newConfiguration.AllowWithdrawal)
            {
                modifications.Add(new obsario.Model.AuditDetailModel
                {
                    OldValue = appManager.Translate(oldConfiguration.AllowWithdrawal ? "YES" : "NO", cardHolder.Culture),
                    NewValue = appManager.Translate(newConfiguration.AllowWithdrawal ? "YES" : "NO", cardHolder.Culture),
                    PropertyName = appManager.Translate("ALLOW_WITHDRAWALS", cardHolder.Culture)
                });
            }

            // Values are tested with == true, so any value other than true is rendered as "NO".
            if (oldConfiguration.AllowChangeLimit != newConfiguration.AllowChangeLimit)
            {
                modifications.Add(new obsario.Model.AuditDetailModel
                {
                    OldValue = appManager.Translate(oldConfiguration.AllowChangeLimit == true ? "YES" : "NO", cardHolder.Culture),
                    NewValue = appManager.Translate(newConfiguration.AllowChangeLimit == true ? "YES" : "NO", cardHolder.Culture),
                    PropertyName = appManager.Translate("ALLOW_CHANGE_LIMIT", cardHolder.Culture)
                });
            }

            // The merchant-category rows must come after the scalar rows and before the
            // unjustified-rule rows, because the list order is the order shown in the
            // notification.
            this.addAuditMccConfiguration(newConfiguration, oldConfiguration, modifications, cardHolder.Culture);

            // Appends rule additions, removals and edits last.
            this.addAuditUnjustifiedRules(newConfiguration, oldConfiguration, modifications, cardHolder.Culture);

            return modifications;
        }
        /// <summary>
        /// Appends rows to the caller's list in place and returns nothing. It covers the master
        /// merchant-category switch, one flag per expense category and, last, the
        /// unjustified-payment switch. Every flag is tested with == true, so any value other than
        /// true shows as "NO".
        /// </summary>
        private void addAuditMccConfiguration(obsario.Model.IssuedCardConfigurationModel newConfiguration, obsario.Model.IssuedCardConfigurationModel oldConfiguration, List<obsario.Model.AuditDetailModel> modifications, string culture)
        {
            // Master switch row, labelled with a plain translated key rather than a
            // category-plus-suffix label.
            if (oldConfiguration.IsMCPaymentLimited != newConfiguration.IsMCPaymentLimited)
            {
                modifications.Add(new obsario.Model.AuditDetailModel
                {
                    OldValue = this.appManager.Translate(oldConfiguration.IsMCPaymentLimited == true ? "YES" : "NO", culture),
                    NewValue = this.appManager.Translate(newConfiguration.IsMCPaymentLimited == true ? "YES" : "NO", culture),
                    PropertyName = this.appManager.Translate("LIMIT_PAYMENTS_BY_MERCHANT_CATEGORY", culture)
                });
            }

            // Category rows use buildPropertyNameLabel, which appends the shared "authorised"
            // suffix to the category name.
            if (oldConfiguration.AllowPlaneMCPayment != newConfiguration.AllowPlaneMCPayment)
            {
                modifications.Add(new obsario.Model.AuditDetailModel
                {
                    OldValue = this.appManager.Translate(oldConfiguration.AllowPlaneMCPayment == true ? "YES" : "NO", culture),
                    NewValue = this.appManager.Translate(newConfiguration.AllowPlaneMCPayment == true ? "YES" : "NO", culture),
                    PropertyName = this.buildPropertyNameLabel("EXPENSE_CATEGORY_TYPE_PLANE", culture)
                });
            }

            // Car rental builds its label inline with the MCC_CATEGORIES_AUTHORISED_FEMININE
            // suffix key instead of the shared suffix, so changing buildPropertyNameLabel does not
            // affect this row.
            if (oldConfiguration.AllowCarRentalMCPayment != newConfiguration.AllowCarRentalMCPayment)
            {
                modifications.Add(new obsario.Model.AuditDetailModel
                {
                    OldValue = this.appManager.Translate(oldConfiguration.AllowCarRentalMCPayment == true ? "YES" : "NO", culture),
                    NewValue = this.appManager.Translate(newConfiguration.AllowCarRentalMCPayment == true ? "YES" : "NO", culture),
                    PropertyName = this.appManager.Translate("EXPENSE_CATEGORY_TYPE_CARRENT", culture) + " " + this.appManager.Translate("MCC_CATEGORIES_AUTHORISED_FEMININE", culture)
                });
            }

            // Hotel category row.
            if (oldConfiguration.AllowHotelMCPayment != newConfiguration.AllowHotelMCPayment)
            {
                modifications.Add(new obsario.Model.AuditDetailModel
                {
                    OldValue = this.appManager.Translate(oldConfiguration.AllowHotelMCPayment == true ? "YES" : "NO", culture),
                    NewValue = this.appManager.Translate(newConfiguration.AllowHotelMCPayment == true ? "YES" : "NO", culture),
                    PropertyName = this.buildPropertyNameLabel("EXPENSE_CATEGORY_TYPE_HOTEL", culture)
                });
            }

            // Train category row.
            if (oldConfiguration.AllowTrainMCPayment != newConfiguration.AllowTrainMCPayment)
            {
                modifications.Add(new obsario.Model.AuditDetailModel
                {
                    OldValue = this.appManager.Translate(oldConfiguration.AllowTrainMCPayment == true ? "YES" : "NO", culture),
                    NewValue = this.appManager.Translate(newConfiguration.AllowTrainMCPayment == true ? "YES" : "NO", culture),
                    PropertyName = this.buildPropertyNameLabel("EXPENSE_CATEGORY_TYPE_TRAIN", culture)
                });
            }

            // Taxi category row.
            if (oldConfiguration.AllowTaxiMCPayment != newConfiguration.AllowTaxiMCPayment)
            {
                modifications.Add(new obsario.Model.AuditDetailModel
                {
                    OldValue = this.appManager.Translate(oldConfiguration.AllowTaxiMCPayment == true ? "YES" : "NO", culture),
                    NewValue = this.appManager.Translate(newConfiguration.AllowTaxiMCPayment == true ? "YES" : "NO", culture),
                    PropertyName = this.buildPropertyNameLabel("EXPENSE_CATEGORY_TYPE_TAXI", culture)
                });
            }

            // Public-transport category row, using the EXPENSE_CATEGORY_TYPE_TC key.
            if (oldConfiguration.AllowPublicTransportMCPayment != newConfiguration.AllowPublicTransportMCPayment)
            {
                modifications.Add(new obsario.Model.AuditDetailModel
                {
                    OldValue = this.appManager.Translate(oldConfiguration.AllowPublicTransportMCPayment == true ? "YES" : "NO", culture),
                    NewValue = this.appManager.Translate(newConfiguration.AllowPublicTransportMCPayment == true ? "YES" : "NO", culture),
                    PropertyName = this.buildPropertyNameLabel("EXPENSE_CATEGORY_TYPE_TC", culture)
                });
            }

            // Toll category row.
            if (oldConfiguration.AllowTollMCPayment != newConfiguration.AllowTollMCPayment)
            {
                modifications.Add(new obsario.Model.AuditDetailModel
                {
                    OldValue = this.appManager.Translate(oldConfiguration.AllowTollMCPayment == true ? "YES" : "NO", culture),
                    NewValue = this.appManager.Translate(newConfiguration.AllowTollMCPayment == true ? "YES" : "NO", culture),
                    PropertyName = this.buildPropertyNameLabel("EXPENSE_CATEGORY_TYPE_TOLL", culture)
                });
            }

            // Fuel category row.
            if (oldConfiguration.AllowFuelMCPayment != newConfiguration.AllowFuelMCPayment)
            {
                modifications.Add(new obsario.Model.AuditDetailModel
                {
                    OldValue = this.appManager.Translate(oldConfiguration.AllowFuelMCPayment == true ? "YES" : "NO", culture),
                    NewValue = this.appManager.Translate(newConfiguration.AllowFuelMCPayment == true ? "YES" : "NO", culture),
                    PropertyName = this.buildPropertyNameLabel("EXPENSE_CATEGORY_TYPE_FUEL", culture)
                });
            }

            // Restaurant category row, using the EXPENSE_CATEGORY_TYPE_RESTO key.
            if (oldConfiguration.AllowRestaurantMCPayment != newConfiguration.AllowRestaurantMCPayment)
            {
                modifications.Add(new obsario.Model.AuditDetailModel
                {
                    OldValue = this.appManager.Translate(oldConfiguration.AllowRestaurantMCPayment == true ? "YES" : "NO", culture),
                    NewValue = this.appManager.Translate(newConfiguration.AllowRestaurantMCPayment == true ? "YES" : "NO", culture),
                    PropertyName = this.buildPropertyNameLabel("EXPENSE_CATEGORY_TYPE_RESTO", culture)
                });
            }

            // Parking category row.
            if (oldConfiguration.AllowParkingMCPayment != newConfiguration.AllowParkingMCPayment)
            {
                modifications.Add(new obsario.Model.AuditDetailModel
                {
                    OldValue = this.appManager.Translate(oldConfiguration.AllowParkingMCPayment == true ? "YES" : "NO", culture),
                    NewValue = this.appManager.Translate(newConfiguration.AllowParkingMCPayment == true ? "YES" : "NO", culture),
                    PropertyName = this.buildPropertyNameLabel("EXPENSE_CATEGORY_TYPE_PARKING", culture)
                });
            }

            // Phone category row.
            if (oldConfiguration.AllowPhoneMCPayment != newConfiguration.AllowPhoneMCPayment)
            {
                modifications.Add(new obsario.Model.AuditDetailModel
                {
                    OldValue = this.appManager.Translate(oldConfiguration.AllowPhoneMCPayment == true ? "YES" : "NO", culture),
                    NewValue = this.appManager.Translate(newConfiguration.AllowPhoneMCPayment == true ? "YES" : "NO", culture),
                    PropertyName = this.buildPropertyNameLabel("EXPENSE_CATEGORY_TYPE_PHONE", culture)
                });
            }

            // Catch-all row for merchant categories not listed above.
            if (oldConfiguration.AllowOtherMCPayment != newConfiguration.AllowOtherMCPayment)
            {
                modifications.Add(new obsario.Model.AuditDetailModel
                {
                    OldValue = this.appManager.Translate(oldConfiguration.AllowOtherMCPayment == true ? "YES" : "NO", culture),
                    NewValue = this.appManager.Translate(newConfiguration.AllowOtherMCPayment == true ? "YES" : "NO", culture),
                    PropertyName = this.buildPropertyNameLabel("OTHER_MERCHANT_CATEGORIES", culture)
                });
            }

            // The unjustified-payment switch is appended here, so it appears just before the
            // individual unjustified-rule rows added by addAuditUnjustifiedRules.
            if (oldConfiguration.IsUnjustifiedPaymentLimited != newConfiguration.IsUnjustifiedPaymentLimited)
            {
                modifications.Add(new obsario.Model.AuditDetailModel
                {
                    OldValue = this.appManager.Translate(oldConfiguration.IsUnjustifiedPaymentLimited == true ? "YES" : "NO", culture),
                    NewValue = this.appManager.Translate(newConfiguration.IsUnjustifiedPaymentLimited == true ? "YES" : "NO", culture),
                    PropertyName = this.appManager.Translate("LIMIT_UNJUSTIFIED_PAYMENT", culture)
                });
            }
        }

        /// <summary>
        /// Joins the translated category name and the translated "MCC_CATEGORIES_AUTHORISED" suffix
        /// with one space, so key "EXPENSE_CATEGORY_TYPE_HOTEL" becomes the hotel label, a space,
        /// then the suffix text.
        /// </summary>
        private string buildPropertyNameLabel(string baseTextKey, string culture)
        {
            return this.appManager.Translate(baseTextKey, culture) + " " + this.appManager.Translate("MCC_CATEGORIES_AUTHORISED", culture);
        }
        /// <summary>
        /// Matches rules between the two configurations by Id only. An old Id absent from the new
        /// list becomes a removal row, a new Id absent from the old list becomes an addition row,
        /// and an Id present in both becomes an update row only if NbrTransactions or
        /// NbrDaysSeniority differ. For example, old rules {1, 2} and new rules {2, 3}, with rule
        /// 2's NbrTransactions changed, give a removal for 1, an addition for 3 and an update for
        /// 2, in that order. A null old list yields no removals or updates, and every new rule is
        /// an addition. A null new list makes every old rule a removal.
        /// </summary>
        private void addAuditUnjustifiedRules(obsario.Model.IssuedCardConfigurationModel newConfiguration, obsario.Model.IssuedCardConfigurationModel oldConfiguration, List<obsario.Model.AuditDetailModel> modifications, string culture)
        {
            //----Unjustified rules : Delete
            List<obsario.Model.IssuedCardUnjustifiedTransactionRuleModel> toAudit = oldConfiguration.IssuedCardUnjustifiedTransactionRules?.Where(oldRule => newConfiguration.IssuedCardUnjustifiedTransactionRules == null || !newConfiguration.IssuedCardUnjustifiedTransactionRules.Any(r => r.Id == oldRule.Id)).ToList();

            //----Unjustified rules : Add
            List<obsario.Model.IssuedCardUnjustifiedTransactionRuleModel> toAddAudit = newConfiguration.IssuedCardUnjustifiedTransactionRules?.Where(newRule => oldConfiguration.IssuedCardUnjustifiedTransactionRules == null || !oldConfiguration.IssuedCardUnjustifiedTransactionRules.Any(r => r.Id == newRule.Id)).ToList();

            //----Unjustified rules : Updated
            List<obsario.Model.IssuedCardUnjustifiedTransactionRuleModel> toUpdateAudit = oldConfiguration.IssuedCardUnjustifiedTransactionRules?.Where(oldRule => newConfiguration.IssuedCardUnjustifiedTransactionRules != null && newConfiguration.IssuedCardUnjustifiedTransactionRules.Any(r => r.Id == oldRule.Id && (r.NbrTransactions != oldRule.NbrTransactions || r.NbrDaysSeniority != oldRule.NbrDaysSeniority))).ToList();

            // Unjustified rules : Create an audit rows
            if (toAudit != null)
            {
                // Removal rows put the rule's translated text in OldValue and leave NewValue
                // empty.
                foreach (obsario.Model.IssuedCardUnjustifiedTransactionRuleModel rule in toAudit)
                {
                    modifications.Add(new obsario.Model.AuditDetailModel
                    {
                        OldValue = this.getUnjustifedRuleTranslated(rule, culture),
                        NewValue = string.Empty,
                        PropertyName = this.appManager.Translate("UNJUSTIFED_RULE_PROPERTY_NAME", culture)
                    });
                }
            }
            // Null when the new configuration has no rule list at all, in which case no additions
            // are written.
            if (toAddAudit != null)
            {
                // Addition rows mirror removals: OldValue is empty and NewValue holds the rule
                // text.
                foreach (obsario.Model.IssuedCardUnjustifiedTransactionRuleModel rule in toAddAudit)
                {
                    modifications.Add(new obsario.Model.AuditDetailModel
                    {
                        OldValue = string.Empty,
                        NewValue = this.getUnjustifedRuleTranslated(rule, culture),
                        PropertyName = this.appManager.Translate("UNJUSTIFED_RULE_PROPERTY_NAME", culture)
                    });
                }
            }
            // Null only when the old configuration has no rule list.
            if (toUpdateAudit != null)
            {
                // Each rule here comes from the old list. Its counterpart is looked up again in
                // the new list for the new side.
                foreach (obsario.Model.IssuedCardUnjustifiedTransactionRuleModel rule in toUpdateAudit)
                {
                    // Single requires exactly one rule with this Id in the new list. The update
                    // filter guarantees at least one, but a duplicate Id would make Single throw
                    // and abort the whole comparison.
                    modifications.Add(new obsario.Model.AuditDetailModel
                    {
                        OldValue = this.getUnjustifedRuleTranslated(rule, culture),
                        NewValue = this.getUnjustifedRuleTranslated(newConfiguration.IssuedCardUnjustifiedTransactionRules.Single(r => r.Id == rule.Id), culture),
                        PropertyName = this.appManager.Translate("UNJUSTIFED_RULE_PROPERTY_NAME", culture)
                    });
                }
            }
        }

        /// <summary>
        /// Renders a rule as a translated sentence by replacing the {{nbrTransactions}} and
        /// {{nbrDaysSeniority}} placeholders in a template. Only an exact, case-sensitive
        /// "WithSeniority" RuleType uses the seniority template. Any other value, including null,
        /// falls back to the template without seniority. If a translation lacks a placeholder,
        /// Replace leaves the text as it is.
        /// </summary>
        private string getUnjustifedRuleTranslated(obsario.Model.IssuedCardUnjustifiedTransactionRuleModel rule, string culture)
        {
            if (rule.RuleType == "WithSeniority")
            {
                // With NbrTransactions 3 and NbrDaysSeniority 30, both placeholders become "3" and
                // "30" in the translated seniority template.
                return this.appManager.Translate("UNJUSTIFIED_RULE_WITH_SENIORITY", culture).Replace("{{nbrTransactions}}", rule.NbrTransactions.ToString()).Replace("{{nbrDaysSeniority}}", rule.NbrDaysSeniority.ToString());
            }
            // Only the transaction count is substituted. NbrDaysSeniority is ignored for rules
            // without seniority.
            return this.appManager.Translate("UNJUSTIFIED_RULE_WITHOUT_SENIORITY", culture).Replace("{{nbrTransactions}}", rule.NbrTransactions.ToString());
        }
    }
}
