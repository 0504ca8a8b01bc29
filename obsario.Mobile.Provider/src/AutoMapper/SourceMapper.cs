/*
 * Converts database entities from the DC namespace into model objects from obsario.Model, with one
 * method per entity type. Each single-object method returns null for a null input. Otherwise it
 * builds a new model through an object initializer that assigns each listed property straight from
 * the source, with no conversion or calculation. Each collection overload passes its items one at
 * a time to the matching single-object method through a LINQ Select, so null items come out as
 * null entries. None of these methods reads or writes a field, so they need no particular call
 * order; they are linked only by those Select calls and by the model-to-model copy for expense
 * taxes.
 */
using System.Collections.Generic;
using System.Linq;
using obsario.Model;
using DC = obsario.Mobile.Provider.DbEntities;

namespace obsario.Mobile.Provider.AutoMapper
{
    public partial class SourceMapper
    {
        /// <summary>
        /// Builds a CompanyModel that holds the same values as the entity, with each target
        /// property taking the source property of the same name. A model property left out of this
        /// list keeps the model's own default, so a new column on DC.Company reaches callers only
        /// after a line for it is added here; until then they silently see the default.
        /// </summary>
        public CompanyModel MapToCompanyModel(DC.Company company)
        {
            // A null entity gives a null model instead of an exception, so a caller looking up a
            // company that may not exist must check the result for null itself.
            if (company is null) { return null; }
            // Target-typed new() creates the CompanyModel named by the return type. Value-typed
            // properties are copied by assignment. For any reference-typed property, the model and
            // the entity hold the same object, so changing a mutable object through one is visible
            // through the other.
            return new()
            {
                AccountingConnectorIdentifier = company.AccountingConnectorIdentifier,
                AccountingNotificationDisabled = company.AccountingNotificationDisabled,
                Address = company.Address,
                AutoAccounting = company.AutoAccounting,
                BankName = company.BankName,
                CompanyCode = company.CompanyCode,
                CounterPartAccount = company.CounterPartAccount,
                CountryID = company.CountryID,
                DateFormatID = company.DateFormatID,
                DelayForStatusPaid = company.DelayForStatusPaid,
                DeviseID = company.DeviseID,
                ExportCreateAccountingFile = company.ExportCreateAccountingFile,
                ExportCreateTransfertFile = company.ExportCreateTransfertFile,
                ExternalArchivingFirstName = company.ExternalArchivingFirstName,
                ExternalArchivingLastName = company.ExternalArchivingLastName,
                ExternalArchivingModuleData = company.ExternalArchivingModuleData,
                ExternalDocumentationName = company.ExternalDocumentationName,
                ExternalDocumentationUrl = company.ExternalDocumentationUrl,
                ForeignExpenseConvRateBonus = company.ForeignExpenseConvRateBonus,
                IntracommunityVAT = company.IntracommunityVAT,
                IsExpertComptableClient = company.IsExpertComptableClient,
                KeepTaxeEvenIfDifferentCurrency = company.KeepTaxeEvenIfDifferentCurrency,
                Lat = company.Lat,
                Lng = company.Lng,
                LogoID = company.LogoID,
                MileageRebillableDefaultPrice = company.MileageRebillableDefaultPrice,
                MileageRebillablePriceMethod = company.MileageRebillablePriceMethod,
                PredictiveVerificationForfeitScore = company.PredictiveVerificationForfeitScore,
                PredictiveVerificationMileageType = company.PredictiveVerificationMileageType,
                PredictiveVerificationRank2MinimumConfidence = company.PredictiveVerificationRank2MinimumConfidence,
                PredictiveVerificationRank3MaximumAmount = company.PredictiveVerificationRank3MaximumAmount,
                PredictiveVerificationRank3MinimumConfidence = company.PredictiveVerificationRank3MinimumConfidence,
                RegistrationNumber = company.RegistrationNumber,
                RoutingNumber = company.RoutingNumber,
                SepaFileName = company.SepaFileName,
                SepaFileNameAdvances = company.SepaFileNameAdvances,
                SepaLabelOnBankReceipt = company.SepaLabelOnBankReceipt,
                TaxpayerIdentificationNumber = company.TaxpayerIdentificationNumber,
                ToleranceBeforeAccountingProcess = company.ToleranceBeforeAccountingProcess,
                UsersCanInputBankInfo = company.UsersCanInputBankInfo,
                AccountID = company.AccountID,
                ID = company.ID,
                Name = company.Name,
            };
        }

        /// <summary>
        /// Maps the company-level vehicle settings one to one. CompanyID, VehiculeBaremKmID and
        /// VehiculeFuelID are carried as plain IDs; this method loads and maps none of the rows
        /// they refer to, so a caller that needs those rows must map them separately.
        /// </summary>
        public CompanyVehicleParameterModel MapToCompanyVehicleParameterModel(DC.CompanyVehicleParameter companyVehicleParameter)
        {
            if (companyVehicleParameter is null) { return null; }
            return new()
            {
                CanUpdateNbKmInit = companyVehicleParameter.CanUpdateNbKmInit,
                CanUpdateTypeRemboursement = companyVehicleParameter.CanUpdateTypeRemboursement,
                CanUpdateVehicleFuel = companyVehicleParameter.CanUpdateVehicleFuel,
                CompanyID = companyVehicleParameter.CompanyID,
                ID = companyVehicleParameter.ID,
                IndemniteKm = companyVehicleParameter.IndemniteKm,
                IsRegistrationDocumentRequired = companyVehicleParameter.IsRegistrationDocumentRequired,
                TypeRemboursement = companyVehicleParameter.TypeRemboursement,
                VehicleOwnership = companyVehicleParameter.VehicleOwnership,
                VehiculeBaremKmID = companyVehicleParameter.VehiculeBaremKmID,
                VehiculeFuelID = companyVehicleParameter.VehiculeFuelID,
            };
        }

        /// <summary>
        /// Copies a company's invoice settings field by field: expiry-date alerts and tolerance,
        /// mail import acknowledgement and empty-answer settings, and reverse-charge settings. No
        /// range check is made on the delays or on ReverseChargeRate, so whatever the entity holds,
        /// including zero or a negative number, reaches the model unchanged.
        /// </summary>
        public CompanyInvoiceParameterModel MapToCompanyInvoiceParameterModel(DC.CompanyInvoiceParameter companyInvoiceParameter)
        {
            if (companyInvoiceParameter is null) { return null; }
            // The excluded domains, recipient lists and mail bodies are assigned as they are; this
            // method does no splitting, trimming or parsing of them.
            return new()
            {
                AlertAfterExpiryDate = companyInvoiceParameter.AlertAfterExpiryDate,
                AlertBeforeExpiryDate = companyInvoiceParameter.AlertBeforeExpiryDate,
                AliasImportMailInvoice = companyInvoiceParameter.AliasImportMailInvoice,
                CompanyID = companyInvoiceParameter.CompanyID,
                DateTypeAfterExpiryDate = companyInvoiceParameter.DateTypeAfterExpiryDate,
                DateTypeBeforeExpiryDate = companyInvoiceParameter.DateTypeBeforeExpiryDate,
                DelayAfterExpiryDate = companyInvoiceParameter.DelayAfterExpiryDate,
                DelayBeforeExpiryDate = companyInvoiceParameter.DelayBeforeExpiryDate,
                ID = companyInvoiceParameter.ID,
                ImportAknowledgementEnabled = companyInvoiceParameter.ImportAknowledgementEnabled,
                ImportAknowledgementExcludedDomains = companyInvoiceParameter.ImportAknowledgementExcludedDomains,
                ImportAknowledgementInternalEnabled = companyInvoiceParameter.ImportAknowledgementInternalEnabled,
                ImportAknowledgementInternalRecipients = companyInvoiceParameter.ImportAknowledgementInternalRecipients,
                ImportAknowledgementMailBody = companyInvoiceParameter.ImportAknowledgementMailBody,
                ImportEmptyAnswerEnabled = companyInvoiceParameter.ImportEmptyAnswerEnabled,
                ImportEmptyAnswerMailBody = companyInvoiceParameter.ImportEmptyAnswerMailBody,
                ImportEmptyTransferEnabled = companyInvoiceParameter.ImportEmptyTransferEnabled,
                ImportEmptyTransferRecipients = companyInvoiceParameter.ImportEmptyTransferRecipients,
                MailImportReportTypeID = companyInvoiceParameter.MailImportReportTypeID,
                PurchaseRequestImportReportTypeID = companyInvoiceParameter.PurchaseRequestImportReportTypeID,
                ReverseChargeCreditAccount = companyInvoiceParameter.ReverseChargeCreditAccount,
                ReverseChargeDebitAccount = companyInvoiceParameter.ReverseChargeDebitAccount,
                ReverseChargeEnabled = companyInvoiceParameter.ReverseChargeEnabled,
                ReverseChargeRate = companyInvoiceParameter.ReverseChargeRate,
                ToleranceBeforeExpiryDate = companyInvoiceParameter.ToleranceBeforeExpiryDate,
            };
        }

        /// <summary>
        /// The largest mapper here copies every listed expense column into a new ExpenseModel. This
        /// covers amounts and conversion rates, alerts, mileage, fuel, hotel, meal, plane, train
        /// and rental-car details, OCR results, and creation and modification data. Nothing is
        /// computed: AmountReimbursableCalculated, CompanyConvRateCalculated and
        /// UserConvRateCalculated arrive with whatever was stored, so mapping an expense never
        /// recalculates them.
        /// </summary>
        public ExpenseModel MapToExpenseModel(DC.Expense expense)
        {
            // Returning null here is what lets the collection overload below pass null items
            // through instead of failing on a property read.
            if (expense is null) { return null; }
            // This initializer sets no collection of taxes, receipts or axis values. Those rows
            // have their own mappers below, and each carries an ExpenseID that matches this
            // model's ID, which is how a caller can join them back to the expense.
            return new()
            {
                AccountingAccount = expense.AccountingAccount,
                AccountingAllocationMaxDeductibleAmount = expense.AccountingAllocationMaxDeductibleAmount,
                AccountingAllocationRuleId = expense.AccountingAllocationRuleId,
                AffectedUserID = expense.AffectedUserID,
                AlertCloneExpenseID = expense.AlertCloneExpenseID,
                AlertDayOff = expense.AlertDayOff,
                AlertDistance = expense.AlertDistance,
                AlertPerDiemMealExpenseID = expense.AlertPerDiemMealExpenseID,
                AlertVat = expense.AlertVat,
                AlertVehicleStatus = expense.AlertVehicleStatus,
                AmountReimbursableCalculated = expense.AmountReimbursableCalculated,
                AmountReimbursableEffective = expense.AmountReimbursableEffective,
                AmountTTC = expense.AmountTTC,
                AppliedRate = expense.AppliedRate,
                AutoCreated = expense.AutoCreated,
                AxeVehiculeID = expense.AxeVehiculeID,
                AxeVehiculeMileage = expense.AxeVehiculeMileage,
                CheckDate = expense.CheckDate,
                CheckUserID = expense.CheckUserID,
                ChosenPlace = expense.ChosenPlace,
                Comment = expense.Comment,
                CompanyConvRateCalculated = expense.CompanyConvRateCalculated,
                CreatedFromExpenseID = expense.CreatedFromExpenseID,
                CreationDate = expense.CreationDate,
                CreationUserID = expense.CreationUserID,
                DeductionAmountApplied = expense.DeductionAmountApplied,
                Deleted = expense.Deleted,
                Description = expense.Description,
                DetailExpenseReportID = expense.DetailExpenseReportID,
                DeviseID = expense.DeviseID,
                ExpenseCategoryID = expense.ExpenseCategoryID,
                ExpenseDate = expense.ExpenseDate,
                ExpensePreApprovedByExpenseID = expense.ExpensePreApprovedByExpenseID,
                ExpenseReportID = expense.ExpenseReportID,
                ExpenseReportTypeID = expense.ExpenseReportTypeID,
                ExpenseType = expense.ExpenseType,
                ForfeitQty = expense.ForfeitQty,
                FuelAverageConsumptionSinceLastRefill = expense.FuelAverageConsumptionSinceLastRefill,
                FuelMileage = expense.FuelMileage,
                FuelVehiculeID = expense.FuelVehiculeID,
                FuelVolume = expense.FuelVolume,
                HotelCheckInDate = expense.HotelCheckInDate,
                HotelNights = expense.HotelNights,
                HotelTaxAmount = expense.HotelTaxAmount,
                ID = expense.ID,
                ImputCompanyDeviseConvRate = expense.ImputCompanyDeviseConvRate,
                ImputCompanyDeviseID = expense.ImputCompanyDeviseID,
                InternalMailConversationStatus = expense.InternalMailConversationStatus,
                IsAbroadExpense = expense.IsAbroadExpense,
                IsExceedingOrToReimburse = expense.IsExceedingOrToReimburse,
                IsForeignExpense = expense.IsForeignExpense,
                IsIncomplete = expense.IsIncomplete,
                IsRebillable = expense.IsRebillable,
                IsReimbursable = expense.IsReimbursable,
                LastModificationDate = expense.LastModificationDate,
                MealExternalGuests = expense.MealExternalGuests,
                MealInternalGuests = expense.MealInternalGuests,
                MealType = expense.MealType,
                MileageDistance = expense.MileageDistance,
                MileageDistanceDeducted = expense.MileageDistanceDeducted,
                MileageDistanceSinceLastRefill = expense.MileageDistanceSinceLastRefill,
                MileageGoogleMapsDistanceCalculated = expense.MileageGoogleMapsDistanceCalculated,
                MileageIsReturnedToHome = expense.MileageIsReturnedToHome,
                MileageIsStartedFromHome = expense.MileageIsStartedFromHome,
                MileageRateImputed = expense.MileageRateImputed,
                MileageVehiculeID = expense.MileageVehiculeID,
                OcrAmountRead = expense.OcrAmountRead,
                OcrAmountTTC = expense.OcrAmountTTC,
                OcrBic = expense.OcrBic,
                OcrCodeActivite = expense.OcrCodeActivite,
                OcrCurrency = expense.OcrCurrency,
                OcrDate = expense.OcrDate,
                OcrDescription = expense.OcrDescription,
                OcrDueDate = expense.OcrDueDate,
                OcrExpenseCategories = expense.OcrExpenseCategories,
                OcrExpenseTime = expense.OcrExpenseTime,
                OcrFuelType = expense.OcrFuelType,
                OcrFuelVolume = expense.OcrFuelVolume,
                OcrHotelNights = expense.OcrHotelNights,
                OcrHotelTaxAmount = expense.OcrHotelTaxAmount,
                OcrIban = expense.OcrIban,
                OcrInvoiceNumber = expense.OcrInvoiceNumber,
                OcrOrderNumber = expense.OcrOrderNumber,
                OcrPaymentMethodType = expense.OcrPaymentMethodType,
                OcrPurchaseOrderNumber = expense.OcrPurchaseOrderNumber,
                OcrQuotationNumber = expense.OcrQuotationNumber,
                OcrSiren = expense.OcrSiren,
                OcrSiret = expense.OcrSiret,
                OcrTaxes = expense.OcrTaxes,
                OcrTipAmount = expense.OcrTipAmount,
                OcrTvaIntra = expense.OcrTvaIntra,
                OcrTypeCategSuggere = expense.OcrTypeCategSuggere,
                ParentExpenseID = expense.ParentExpenseID,
                PlafondIsRaised = expense.PlafondIsRaised,
                PlafondRaisedDate = expense.PlafondRaisedDate,
                PlafondRaisingUserID = expense.PlafondRaisingUserID,
                PlaneArrival = expense.PlaneArrival,
                PlaneArrivalTime = expense.PlaneArrivalTime,
                PlaneCompany = expense.PlaneCompany,
                PlaneDeparture = expense.PlaneDeparture,
                PlaneDepartureTime = expense.PlaneDepartureTime,
                PlaneFlightNumber = expense.PlaneFlightNumber,
                PredictiveVerificationConfidenceIndex = expense.PredictiveVerificationConfidenceIndex,
                Reference = expense.Reference,
                RentalCarArrival = expense.RentalCarArrival,
                RentalCarArrivalTime = expense.RentalCarArrivalTime,
                RentalCarBrand = expense.RentalCarBrand,
                RentalCarCompany = expense.RentalCarCompany,
                RentalCarDeparture = expense.RentalCarDeparture,
                RentalCarDepartureTime = expense.RentalCarDepartureTime,
                RentalCarModel = expense.RentalCarModel,
                RentalCarVehiculeTypeID = expense.RentalCarVehiculeTypeID,
                TimePeriod = expense.TimePeriod,
                TimeQuantity = expense.TimeQuantity,
                TimeRate = expense.TimeRate,
                TipAmount = expense.TipAmount,
                TrainArrival = expense.TrainArrival,
                TrainArrivalTime = expense.TrainArrivalTime,
                TrainDeparture = expense.TrainDeparture,
                TrainDepartureTime = expense.TrainDepartureTime,
                TrainNumber = expense.TrainNumber,
                UniqueID = expense.UniqueID,
                UserConvRateCalculated = expense.UserConvRateCalculated,
                UserDeviseConvRate = expense.UserDeviseConvRate,
                UserDeviseID = expense.UserDeviseID,
                VisitedPlace = expense.VisitedPlace,
            };
        }

        /// <summary>
        /// The method group MapToExpenseModel resolves to the single-entity overload, because
        /// Select needs a Func&lt;DC.Expense, ExpenseModel&gt;. This method therefore does not call
        /// itself.
        /// </summary>
        public IEnumerable<ExpenseModel> MapToExpenseModel(IEnumerable<DC.Expense> expenses)
        {
            // Select defers the work: nothing is mapped until the result is enumerated, and each
            // enumeration builds fresh ExpenseModel objects. Enumerating twice gives two sets of
            // distinct instances and reflects any change made to the source in between. A null
            // sequence throws ArgumentNullException at once, and an empty one gives an empty
            // result. Three expenses whose second is null give three items whose second is null.
            // Call ToList on the result if the source must be read only once.
            return expenses.Select(MapToExpenseModel);
        }

        /// <summary>
        /// Maps one axis-value row, tied to an expense through ExpenseID. AxeID, AxeValeurID and
        /// Value are passed on together and unchanged; this method does not check that they agree
        /// with one another.
        /// </summary>
        public ExpensesAxesValeurModel MapToExpensesAxesValeurModel(DC.ExpensesAxesValeur expensesAxesValeur)
        {
            if (expensesAxesValeur is null) { return null; }
            return new()
            {
                AxeID = expensesAxesValeur.AxeID,
                AxeValeurID = expensesAxesValeur.AxeValeurID,
                ExpenseID = expensesAxesValeur.ExpenseID,
                ID = expensesAxesValeur.ID,
                Value = expensesAxesValeur.Value,
            };
        }

        public IEnumerable<ExpensesAxesValeurModel> MapToExpensesAxesValeurModel(IEnumerable<DC.ExpensesAxesValeur> expensesAxesValeurs)
        {
            // Follows the same deferred, per-item pattern as the expense overload. Null items stay
            // null, a null sequence throws when Select is called, and new models are built on
            // every enumeration.
            return expensesAxesValeurs.Select(MapToExpensesAxesValeurModel);
        }

        /// <summary>
        /// Copies the category settings: limit and forfeit options, maximum-occurrence rules with
        /// their alert and blocking texts, icon colours and glyph, and tax recovery settings.
        /// TradCode and TradCodeHint are passed through unchanged; nothing is resolved from them
        /// here.
        /// </summary>
        public ExpenseCategoryModel MapToExpenseCategoryModel(DC.ExpenseCategory expenseCategory)
        {
            if (expenseCategory is null) { return null; }
            // Deleted and Activated are copied, not acted on. A deleted or inactive category still
            // maps to a full model, so filtering out such categories is left to the caller or to
            // whatever supplies the entities.
            return new()
            {
                AccountingAccount = expenseCategory.AccountingAccount,
                Activated = expenseCategory.Activated,
                AutoCreateExpenseAllowDelete = expenseCategory.AutoCreateExpenseAllowDelete,
                AutoCreateExpenseCount = expenseCategory.AutoCreateExpenseCount,
                BusinessTripNameRequiredType = expenseCategory.BusinessTripNameRequiredType,
                CanBeSplitted = expenseCategory.CanBeSplitted,
                CopyAxeValuesFromMissionOrder = expenseCategory.CopyAxeValuesFromMissionOrder,
                CreatedByUser = expenseCategory.CreatedByUser,
                CreationDate = expenseCategory.CreationDate,
                CreationUserID = expenseCategory.CreationUserID,
                Deleted = expenseCategory.Deleted,
                ExpenseReportTypeID = expenseCategory.ExpenseReportTypeID,
                ExpensesLinkedToMissionOrder = expenseCategory.ExpensesLinkedToMissionOrder,
                FixIKAmount = expenseCategory.FixIKAmount,
                FlatRateDeductionTemplateId = expenseCategory.FlatRateDeductionTemplateId,
                ForfeitAmount = expenseCategory.ForfeitAmount,
                ForfeitWithQuantity = expenseCategory.ForfeitWithQuantity,
                IconBgColor = expenseCategory.IconBgColor,
                IconGlyph = expenseCategory.IconGlyph,
                IconTextColor = expenseCategory.IconTextColor,
                ID = expenseCategory.ID,
                IsAssetAccount = expenseCategory.IsAssetAccount,
                LastModificationDate = expenseCategory.LastModificationDate,
                LimitAlertText = expenseCategory.LimitAlertText,
                LimitBlocText = expenseCategory.LimitBlocText,
                LimitOrForfeitOrNone = expenseCategory.LimitOrForfeitOrNone,
                MaxOccurence = expenseCategory.MaxOccurence,
                MaxOccurenceActivated = expenseCategory.MaxOccurenceActivated,
                MaxOccurenceAlertText = expenseCategory.MaxOccurenceAlertText,
                MaxOccurenceBlocText = expenseCategory.MaxOccurenceBlocText,
                MaxOccurenceIsAlert = expenseCategory.MaxOccurenceIsAlert,
                MaxOccurencePeriod = expenseCategory.MaxOccurencePeriod,
                PerDiemFillAnalyticsInCreation = expenseCategory.PerDiemFillAnalyticsInCreation,
                PreventExpenseLinkingToOutOfRangeMissionOrder = expenseCategory.PreventExpenseLinkingToOutOfRangeMissionOrder,
                TaxAutoCalculationID = expenseCategory.TaxAutoCalculationID,
                TaxRecoverRate = expenseCategory.TaxRecoverRate,
                TaxRecoverRateIsSpecFuel = expenseCategory.TaxRecoverRateIsSpecFuel,
                TradCode = expenseCategory.TradCode,
                TradCodeHint = expenseCategory.TradCodeHint,
                Type = expenseCategory.Type,
                UniqueID = expenseCategory.UniqueID,
            };
        }

        public IEnumerable<ExpenseCategoryModel> MapToExpenseCategoryModel(IEnumerable<DC.ExpenseCategory> expenseCategories)
        {
            // Select keeps the input order, so two categories give two models in the same order.
            // As with the other overloads, the models are built only when the result is
            // enumerated.
            return expenseCategories.Select(MapToExpenseCategoryModel);
        }

        /// <summary>
        /// Copies the report-type rules: which create, modify, delete, refusal and recall actions
        /// are allowed, naming formats, submission periods and reminders, maximum age and amount
        /// checks, and tax codes and accounts. AccountID and UniqueID come along as plain values,
        /// so a caller can match the model back to its entity without holding a reference to it.
        /// </summary>
        public ExpenseReportTypeModel MapToExpenseReportTypeModel(DC.ExpenseReportType expenseReportType)
        {
            if (expenseReportType is null) { return null; }
            // MaxExpenseAge and MaxTotAmount each come with four companion fields: an Activated
            // flag, an IsAlert flag, an alert text and a blocking text. All five are copied
            // independently, so any combination stored in the entity, such as a text without its
            // flag, reaches the model as it is.
            return new()
            {
                AccountID = expenseReportType.AccountID,
                AdvancePaymentRequestActivated = expenseReportType.AdvancePaymentRequestActivated,
                AllowExpenseDeletionInAccounting = expenseReportType.AllowExpenseDeletionInAccounting,
                AllowExpenseDeletionInApproval = expenseReportType.AllowExpenseDeletionInApproval,
                AllowExpenseDeletionInChecking = expenseReportType.AllowExpenseDeletionInChecking,
                AllowExpenseRefusal = expenseReportType.AllowExpenseRefusal,
                AutoSubmissionActivated = expenseReportType.AutoSubmissionActivated,
                CanCreateExpense = expenseReportType.CanCreateExpense,
                CanCreateReport = expenseReportType.CanCreateReport,
                CanDeleteExpense = expenseReportType.CanDeleteExpense,
                CanDeleteReport = expenseReportType.CanDeleteReport,
                CanModifyExpense = expenseReportType.CanModifyExpense,
                CanModifyReportTitle = expenseReportType.CanModifyReportTitle,
                CanSubmitReportMaxLimit = expenseReportType.CanSubmitReportMaxLimit,
                CanSubmitReportMaxLimitPeriod = expenseReportType.CanSubmitReportMaxLimitPeriod,
                ConditionalNameFormat = expenseReportType.ConditionalNameFormat,
                ConditionalNameFormatDayDate = expenseReportType.ConditionalNameFormatDayDate,
                ConditionalNameFormatOperation = expenseReportType.ConditionalNameFormatOperation,
                DefaultNameFormat = expenseReportType.DefaultNameFormat,
                Deleted = expenseReportType.Deleted,
                DisplayHeaderInformations = expenseReportType.DisplayHeaderInformations,
                ExpenseRefusalAddToExistingReport = expenseReportType.ExpenseRefusalAddToExistingReport,
                ExpenseRefusalDefaultNameFormat = expenseReportType.ExpenseRefusalDefaultNameFormat,
                ExpenseRefusalNotifyUser = expenseReportType.ExpenseRefusalNotifyUser,
                HeaderInfoDocTradCode = expenseReportType.HeaderInfoDocTradCode,
                HeaderInfoTitleTradCode = expenseReportType.HeaderInfoTitleTradCode,
                HeaderInfoTradCode = expenseReportType.HeaderInfoTradCode,
                ID = expenseReportType.ID,
                InvoiceDueDateReminderActivated = expenseReportType.InvoiceDueDateReminderActivated,
                InvoiceDueDateReminderFirstDelay = expenseReportType.InvoiceDueDateReminderFirstDelay,
                InvoiceDueDateReminderNextDelay = expenseReportType.InvoiceDueDateReminderNextDelay,
                ManagerReminderActivated = expenseReportType.ManagerReminderActivated,
                ManagerReminderFirstDelay = expenseReportType.ManagerReminderFirstDelay,
                ManagerReminderNextDelay = expenseReportType.ManagerReminderNextDelay,
                MasterType = expenseReportType.MasterType,
                MaxExpenseAge = expenseReportType.MaxExpenseAge,
                MaxExpenseAgeActivated = expenseReportType.MaxExpenseAgeActivated,
                MaxExpenseAgeAlertText = expenseReportType.MaxExpenseAgeAlertText,
                MaxExpenseAgeBlocText = expenseReportType.MaxExpenseAgeBlocText,
                MaxExpenseAgeIsAlert = expenseReportType.MaxExpenseAgeIsAlert,
                MaxTotAmount = expenseReportType.MaxTotAmount,
                MaxTotAmountActivated = expenseReportType.MaxTotAmountActivated,
                MaxTotAmountAlertText = expenseReportType.MaxTotAmountAlertText,
                MaxTotAmountBlocText = expenseReportType.MaxTotAmountBlocText,
                MaxTotAmountIsAlert = expenseReportType.MaxTotAmountIsAlert,
                MissionOrderValidityPeriod = expenseReportType.MissionOrderValidityPeriod,
                NoTaxTaxCode = expenseReportType.NoTaxTaxCode,
                NotifyInternalGuest = expenseReportType.NotifyInternalGuest,
                OtherRatesTaxCode = expenseReportType.OtherRatesTaxCode,
                RejectOldExpenseActivated = expenseReportType.RejectOldExpenseActivated,
                RejectOldExpenseAfterInDay = expenseReportType.RejectOldExpenseAfterInDay,
                SubmissionDisallowCondition = expenseReportType.SubmissionDisallowCondition,
                SubmissionMaxDay = expenseReportType.SubmissionMaxDay,
                SubmissionOpenDurationInDay = expenseReportType.SubmissionOpenDurationInDay,
                SubmissionPeriodActivated = expenseReportType.SubmissionPeriodActivated,
                SubmissionPeriodIdenticalEachMonth = expenseReportType.SubmissionPeriodIdenticalEachMonth,
                SubmissionReminderActivated = expenseReportType.SubmissionReminderActivated,
                SubmissionReminderDay = expenseReportType.SubmissionReminderDay,
                TaxActivated = expenseReportType.TaxActivated,
                TaxName = expenseReportType.TaxName,
                TaxOtherRatesAccounting = expenseReportType.TaxOtherRatesAccounting,
                TaxUnRecoverableAccounting = expenseReportType.TaxUnRecoverableAccounting,
                TradCode = expenseReportType.TradCode,
                UniqueID = expenseReportType.UniqueID,
                CanRecallUntilStatus = expenseReportType.CanRecallUntilStatus,
            };
        }

        public IEnumerable<ExpenseReportTypeModel> MapToExpenseReportTypeModel(IEnumerable<DC.ExpenseReportType> expenseReportTypes)
        {
            // Maps report types lazily in input order. A null element yields a null model, and a
            // null sequence throws ArgumentNullException from Select.
            return expenseReportTypes.Select(MapToExpenseReportTypeModel);
        }

        /// <summary>
        /// Maps one allowed submission window of a report type. MonthNumber,
        /// SubmissionPeriodStartDayIncluded and SubmissionPeriodEndDayIncluded are copied without
        /// checking that the days fit the month or that the start comes before the end.
        /// </summary>
        public ExpenseReportTypesSubmissionPeriodAllowedModel MapToExpenseReportTypesSubmissionPeriodAllowedModel(DC.ExpenseReportTypesSubmissionPeriodAllowed expenseReportTypesSubmissionPeriodAllowed)
        {
            if (expenseReportTypesSubmissionPeriodAllowed is null) { return null; }
            return new()
            {
                ExpenseReportTypeID = expenseReportTypesSubmissionPeriodAllowed.ExpenseReportTypeID,
                ID = expenseReportTypesSubmissionPeriodAllowed.ID,
                MonthNumber = expenseReportTypesSubmissionPeriodAllowed.MonthNumber,
                SubmissionPeriodEndDayIncluded = expenseReportTypesSubmissionPeriodAllowed.SubmissionPeriodEndDayIncluded,
                SubmissionPeriodStartDayIncluded = expenseReportTypesSubmissionPeriodAllowed.SubmissionPeriodStartDayIncluded,
            };
        }

        /// <summary>
        /// Maps one tax line of an expense, whose ExpenseID matches the ID of the owning
        /// ExpenseModel. Amount, AmountTTC and Rate are copied, not recomputed, so they are not
        /// checked against each other or against the expense's own AmountTTC.
        /// </summary>
        public ExpenseTaxeModel MapToExpenseTaxeModel(DC.ExpenseTaxe expenseTaxe)
        {
            if (expenseTaxe is null) { return null; }
            return new()
            {
                Amount = expenseTaxe.Amount,
                AmountTTC = expenseTaxe.AmountTTC,
                ExpenseID = expenseTaxe.ExpenseID,
                ID = expenseTaxe.ID,
                Rate = expenseTaxe.Rate,
            };
        }

        /// <summary>
        /// Copies an ExpenseTaxeModel into a new ExpenseTaxeModel with the same five values. It
        /// shares its name with the entity overload above, and C# chooses between the two by the
        /// static type of the argument. A DC.ExpenseTaxe goes to the entity version, and an
        /// ExpenseTaxeModel comes here.
        /// </summary>
        public ExpenseTaxeModel MapToExpenseTaxeModel(ExpenseTaxeModel source)
        {
            // Null input gives null, matching the entity overload, so switching a call between the
            // two does not change how null is handled.
            if (source is null) { return null; }
            // Because a new object is built, a caller can edit the copy, for example its Rate,
            // without altering the model it came from. Only these five properties are set on the
            // copy.
            return new()
            {
                Amount = source.Amount,
                AmountTTC = source.AmountTTC,
                ExpenseID = source.ExpenseID,
                ID = source.ID,
                Rate = source.Rate,
            };
        }

        /// <summary>
        /// Select resolves MapToExpenseTaxeModel to the model-to-model overload because the items
        /// are ExpenseTaxeModel. Deferred execution means every enumeration produces new copies, so
        /// edits made to items from one enumeration are gone on the next. Call ToList before
        /// editing the results.
        /// </summary>
        public IEnumerable<ExpenseTaxeModel> MapToExpenseTaxeModel(IEnumerable<ExpenseTaxeModel> expenseTaxes)
        {
            return expenseTaxes.Select(MapToExpenseTaxeModel);
        }

        /// <summary>
        /// This is the entity counterpart of the overload above; the DC.ExpenseTaxe element type
        /// steers Select to the entity mapper. The two collection overloads differ only in element
        /// type, so the static type of the sequence passed in decides which one runs.
        /// </summary>
        public IEnumerable<ExpenseTaxeModel> MapToExpenseTaxeModel(IEnumerable<DC.ExpenseTaxe> expenseTaxes)
        {
            return expenseTaxes.Select(MapToExpenseTaxeModel);
        }

        /// <summary>
        /// Maps a receipt's link to its expense along with Size and Document_ID. Only the document
        /// identifier is carried; this method reads no document content.
        /// </summary>
        public ReceiptModel MapToReceiptModel(DC.Receipt receipt)
        {
            if (receipt is null) { return null; }
            return new()
            {
                ExpenseID = receipt.ExpenseID,
                ID = receipt.ID,
                Size = receipt.Size,
                Document_ID = receipt.Document_ID,
            };
        }

        public IEnumerable<ReceiptModel> MapToReceiptModel(IEnumerable<DC.Receipt> receipts)
        {
            // Receipts are mapped one by one when the result is enumerated; an empty input gives
            // an empty result, and null receipts stay null.
            return receipts.Select(MapToReceiptModel);
        }

        /// <summary>
        /// Maps one key/value setting of a user. No ID is set: UserID and Key are the only
        /// identifying fields copied.
        /// </summary>
        public UserParameterModel MapToUserParameterModel(DC.UserParameter userParameter)
        {
            if (userParameter is null) { return null; }
            return new()
            {
                Key = userParameter.Key,
                UserID = userParameter.UserID,
                Value = userParameter.Value,
            };
        }

        public IEnumerable<UserParameterModel> MapToUserParameterModel(IEnumerable<DC.UserParameter> userParameters)
        {
            // Nothing here groups or filters, so duplicate UserID and Key pairs in the input stay
            // duplicates in the output. If a caller builds a dictionary from this result with
            // ToDictionary keyed on Key, that call throws when one user has the same key twice.
            return userParameters.Select(MapToUserParameterModel);
        }

        /// <summary>
        /// Copies a vehicle's identity, its IsVehiculePerso, IsVehiculeLoan and IsVehiculeRental
        /// flags, its allowance settings and its initial mileage data. The three flags are copied
        /// independently; this method neither checks nor enforces how many of them are set.
        /// </summary>
        public VehiculeModel MapToVehiculeModel(DC.Vehicule vehicule)
        {
            if (vehicule is null) { return null; }
            // CarteGrisePhoto and RestreintGrantings are assigned as they stand, keeping in the
            // model whatever form they have in the entity. A vehicle with Deleted set still maps
            // normally; no filtering happens here.
            return new()
            {
                CarteGrisePhoto = vehicule.CarteGrisePhoto,
                CompanyID = vehicule.CompanyID,
                CreationDate = vehicule.CreationDate,
                CreationUserID = vehicule.CreationUserID,
                Deleted = vehicule.Deleted,
                ID = vehicule.ID,
                Immatriculation = vehicule.Immatriculation,
                IndemniteDeviseID = vehicule.IndemniteDeviseID,
                IndemniteKm = vehicule.IndemniteKm,
                IsValidatedAccounting = vehicule.IsValidatedAccounting,
                IsVehiculeLoan = vehicule.IsVehiculeLoan,
                IsVehiculePerso = vehicule.IsVehiculePerso,
                IsVehiculeRental = vehicule.IsVehiculeRental,
                LastModificationDate = vehicule.LastModificationDate,
                Marque = vehicule.Marque,
                Modele = vehicule.Modele,
                NbChevaux = vehicule.NbChevaux,
                RestreintGrantings = vehicule.RestreintGrantings,
                TypeRemboursement = vehicule.TypeRemboursement,
                UniqueID = vehicule.UniqueID,
                VehiculeBaremKmID = vehicule.VehiculeBaremKmID,
                VehiculeClassificationID = vehicule.VehiculeClassificationID,
                VehiculeFuelID = vehicule.VehiculeFuelID,
                VehiculePersoNbKmInit = vehicule.VehiculePersoNbKmInit,
                VehiculePersoPeriodeInit = vehicule.VehiculePersoPeriodeInit,
                VehiculeTypeID = vehicule.VehiculeTypeID,
            };
        }

        public IEnumerable<VehiculeModel> MapToVehiculeModel(IEnumerable<DC.Vehicule> vehicules)
        {
            // Uses the same deferred Select as the other collection overloads: order is kept, null
            // entries stay null, and each enumeration builds new VehiculeModel objects.
            return vehicules.Select(MapToVehiculeModel);
        }
    }
}
