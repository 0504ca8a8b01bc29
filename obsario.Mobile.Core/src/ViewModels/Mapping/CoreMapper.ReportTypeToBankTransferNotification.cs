/*
 * Builds new instances of obsario model types from existing instances of the same types, for an
 * expense report type and the company data reachable from it. Each single-object mapper creates a
 * fresh destination and assigns every listed property from the source. Nested model members and
 * model collections go through their own mappers and so become new objects, while every other
 * member takes the source's value directly. Each list mapper walks its source collection in
 * enumeration order and calls the matching single-object mapper for each element. The chain runs
 * from report type to imputation companies, then to each company's account numbers, scan terms,
 * parameters, invoice settings, automatic accountings and bank transfer with its mail
 * notifications.
 */
using System.Collections.Generic;
using obsario.Model;

namespace obsario.Mobile.Core.ViewModels.Mapping;

public static partial class CoreMapper
{
    /// <summary>
    /// Returns a new ExpenseReportTypeModel carrying the source's values. The source must not be
    /// null: unlike most single-object mappers here there is no guard, and the first read of
    /// source.AccountID would throw NullReferenceException. Only ImputationCompanies and
    /// ExpenseReportTypesSubmissionPeriodAlloweds are rebuilt through other mappers; every other
    /// property is assigned straight from the source.
    /// </summary>
    static ExpenseReportTypeModel MapToExpenseReportTypeModel(ExpenseReportTypeModel source)
    {
        // The destination starts empty and is filled one property at a time, so any property not
        // assigned below keeps whatever default its constructor gives it.
        ExpenseReportTypeModel destination = new ExpenseReportTypeModel();
        destination.AccountID = source.AccountID;
        destination.AdvancePaymentRequestActivated = source.AdvancePaymentRequestActivated;
        // The conditional yields the source's value on both branches, so null stays null and any
        // other value is assigned unchanged. The same pattern recurs on many members below and
        // behaves the same way there.
        destination.AllowExpenseDeletionInAccounting = source.AllowExpenseDeletionInAccounting == null ? null : source.AllowExpenseDeletionInAccounting;
        destination.AllowExpenseDeletionInApproval = source.AllowExpenseDeletionInApproval == null ? null : source.AllowExpenseDeletionInApproval;
        destination.AllowExpenseDeletionInChecking = source.AllowExpenseDeletionInChecking == null ? null : source.AllowExpenseDeletionInChecking;
        destination.AllowExpenseRefusal = source.AllowExpenseRefusal;
        destination.AutoSubmissionActivated = source.AutoSubmissionActivated;
        destination.CanCreateExpense = source.CanCreateExpense;
        destination.CanCreateReport = source.CanCreateReport;
        destination.CanDeleteExpense = source.CanDeleteExpense;
        destination.CanDeleteReport = source.CanDeleteReport;
        destination.CanModifyExpense = source.CanModifyExpense == null ? null : source.CanModifyExpense;
        destination.CanModifyReportTitle = source.CanModifyReportTitle == null ? null : source.CanModifyReportTitle;
        destination.CanSubmitReportMaxLimit = source.CanSubmitReportMaxLimit;
        destination.CanSubmitReportMaxLimitPeriod = source.CanSubmitReportMaxLimitPeriod == null ? null : source.CanSubmitReportMaxLimitPeriod;
        destination.ConditionalNameFormat = source.ConditionalNameFormat == null ? null : source.ConditionalNameFormat;
        destination.ConditionalNameFormatDayDate = source.ConditionalNameFormatDayDate;
        destination.ConditionalNameFormatOperation = source.ConditionalNameFormatOperation == null ? null : source.ConditionalNameFormatOperation;
        destination.DefaultNameFormat = source.DefaultNameFormat == null ? null : source.DefaultNameFormat;
        destination.Deleted = source.Deleted;
        destination.DisplayHeaderInformations = source.DisplayHeaderInformations;
        destination.ExpenseRefusalAddToExistingReport = source.ExpenseRefusalAddToExistingReport;
        destination.ExpenseRefusalDefaultNameFormat = source.ExpenseRefusalDefaultNameFormat == null ? null : source.ExpenseRefusalDefaultNameFormat;
        destination.ExpenseRefusalNotifyUser = source.ExpenseRefusalNotifyUser;
        destination.HeaderInfoDocTradCode = source.HeaderInfoDocTradCode == null ? null : source.HeaderInfoDocTradCode;
        destination.HeaderInfoTitleTradCode = source.HeaderInfoTitleTradCode == null ? null : source.HeaderInfoTitleTradCode;
        destination.HeaderInfoTradCode = source.HeaderInfoTradCode == null ? null : source.HeaderInfoTradCode;
        destination.ID = source.ID;
        destination.InvoiceDueDateReminderActivated = source.InvoiceDueDateReminderActivated;
        destination.InvoiceDueDateReminderFirstDelay = source.InvoiceDueDateReminderFirstDelay;
        destination.InvoiceDueDateReminderNextDelay = source.InvoiceDueDateReminderNextDelay;
        destination.ManagerReminderActivated = source.ManagerReminderActivated;
        destination.ManagerReminderFirstDelay = source.ManagerReminderFirstDelay;
        destination.ManagerReminderNextDelay = source.ManagerReminderNextDelay;
        destination.MasterType = source.MasterType == null ? null : source.MasterType;
        destination.MaxExpenseAge = source.MaxExpenseAge;
        destination.MaxExpenseAgeActivated = source.MaxExpenseAgeActivated;
        destination.MaxExpenseAgeAlertText = source.MaxExpenseAgeAlertText == null ? null : source.MaxExpenseAgeAlertText;
        destination.MaxExpenseAgeBlocText = source.MaxExpenseAgeBlocText == null ? null : source.MaxExpenseAgeBlocText;
        destination.MaxExpenseAgeIsAlert = source.MaxExpenseAgeIsAlert;
        destination.MaxTotAmount = source.MaxTotAmount;
        destination.MaxTotAmountActivated = source.MaxTotAmountActivated;
        destination.MaxTotAmountAlertText = source.MaxTotAmountAlertText == null ? null : source.MaxTotAmountAlertText;
        destination.MaxTotAmountBlocText = source.MaxTotAmountBlocText == null ? null : source.MaxTotAmountBlocText;
        destination.MaxTotAmountIsAlert = source.MaxTotAmountIsAlert;
        destination.MissionOrderValidityPeriod = source.MissionOrderValidityPeriod;
        destination.NoTaxTaxCode = source.NoTaxTaxCode == null ? null : source.NoTaxTaxCode;
        destination.NotifyInternalGuest = source.NotifyInternalGuest;
        destination.OtherRatesTaxCode = source.OtherRatesTaxCode == null ? null : source.OtherRatesTaxCode;
        destination.RejectOldExpenseActivated = source.RejectOldExpenseActivated;
        destination.RejectOldExpenseAfterInDay = source.RejectOldExpenseAfterInDay;
        destination.SubmissionDisallowCondition = source.SubmissionDisallowCondition == null ? null : source.SubmissionDisallowCondition;
        destination.SubmissionMaxDay = source.SubmissionMaxDay;
        destination.SubmissionOpenDurationInDay = source.SubmissionOpenDurationInDay;
        destination.SubmissionPeriodActivated = source.SubmissionPeriodActivated;
        destination.SubmissionPeriodIdenticalEachMonth = source.SubmissionPeriodIdenticalEachMonth;
        destination.SubmissionReminderActivated = source.SubmissionReminderActivated;
        destination.SubmissionReminderDay = source.SubmissionReminderDay;
        destination.TaxActivated = source.TaxActivated;
        destination.TaxName = source.TaxName == null ? null : source.TaxName;
        destination.TaxOtherRatesAccounting = source.TaxOtherRatesAccounting == null ? null : source.TaxOtherRatesAccounting;
        destination.TaxUnRecoverableAccounting = source.TaxUnRecoverableAccounting == null ? null : source.TaxUnRecoverableAccounting;
        destination.TradCode = source.TradCode == null ? null : source.TradCode;
        destination.UniqueID = source.UniqueID == null ? null : source.UniqueID;
        destination.MaxExpenseAgeBlocTextValue = source.MaxExpenseAgeBlocTextValue == null ? null : source.MaxExpenseAgeBlocTextValue;
        destination.MaxExpenseAgeAlertTextValue = source.MaxExpenseAgeAlertTextValue == null ? null : source.MaxExpenseAgeAlertTextValue;
        destination.MaxTotAmountBlocTextValue = source.MaxTotAmountBlocTextValue == null ? null : source.MaxTotAmountBlocTextValue;
        destination.MaxTotAmountAlertTextValue = source.MaxTotAmountAlertTextValue == null ? null : source.MaxTotAmountAlertTextValue;
        destination.Name = source.Name == null ? null : source.Name;
        // ActiveCategories and Allowed are assigned directly rather than passed through a mapper,
        // so the destination takes exactly the value the source holds for them.
        destination.ActiveCategories = source.ActiveCategories;
        destination.Allowed = source.Allowed;
        // The check is needed because MapToListOfCompanyModel reads source.Count and would throw
        // on null. With it, null and empty stay distinct on the result: a null source list gives
        // null, and an empty one gives a new empty list.
        if (source.ImputationCompanies != null)
        {
            destination.ImputationCompanies = MapToListOfCompanyModel(source.ImputationCompanies);
        }
        else
        {
            destination.ImputationCompanies = null;
        }
        destination.ElementName = source.ElementName == null ? null : source.ElementName;
        destination.ElementNamePlural = source.ElementNamePlural == null ? null : source.ElementNamePlural;
        destination.WillCreateAutoExpense = source.WillCreateAutoExpense;
        destination.CanRecallUntilStatus = source.CanRecallUntilStatus;
        destination.CanRecallUntilStatusByte = source.CanRecallUntilStatusByte;
        // Uses the same guard as ImputationCompanies: each allowed submission period becomes a new
        // ExpenseReportTypesSubmissionPeriodAllowedModel, kept in source order.
        if (source.ExpenseReportTypesSubmissionPeriodAlloweds != null)
        {
            destination.ExpenseReportTypesSubmissionPeriodAlloweds = MapToListOfExpenseReportTypesSubmissionPeriodAllowedModel(source.ExpenseReportTypesSubmissionPeriodAlloweds);
        }
        else
        {
            destination.ExpenseReportTypesSubmissionPeriodAlloweds = null;
        }
        destination.HeaderInfoDoc = source.HeaderInfoDoc == null ? null : source.HeaderInfoDoc;
        destination.HeaderInfoTitle = source.HeaderInfoTitle == null ? null : source.HeaderInfoTitle;
        destination.HeaderInfo = source.HeaderInfo == null ? null : source.HeaderInfo;
        // Nothing here assigns to the source; the returned object is new, though the members that
        // are not mapped hold the source's values.
        return destination;
    }

    /// <summary>
    /// Returns null for a null source. Otherwise it returns a new RolePermissionModel whose four
    /// members are taken from the source; there are no nested models to map.
    /// </summary>
    static RolePermissionModel MapToRolePermissionModel(RolePermissionModel source)
    {
        if (source == null)
        {
            return null;
        }
        return new RolePermissionModel
        {
            ID = source.ID,
            Permission = source.Permission == null ? null : source.Permission,
            PermissionGroup = source.PermissionGroup == null ? null : source.PermissionGroup,
            RoleID = source.RoleID
        };
    }

    /// <summary>
    /// Produces a new list with one entry per source element, in enumeration order. A null source
    /// collection throws when Count is read, so callers must check first. Example: three items with
    /// the second null give a three-item list whose second entry is null, because
    /// MapToRolePermissionModel returns null for it.
    /// </summary>
    static List<RolePermissionModel> MapToListOfRolePermissionModel(IReadOnlyCollection<RolePermissionModel> source)
    {
        // Capacity is preset to the source count so the list need not reallocate while filling;
        // the final Count equals source.Count.
        var result = new List<RolePermissionModel>(source.Count);
        foreach (var item in source)
        {
            // Each item goes through the single mapper even when it is null, which keeps output
            // positions aligned with the source.
            result.Add(MapToRolePermissionModel(item));
        }
        return result;
    }

    /// <summary>
    /// Null-guarded copy of a company account number. Every member, including the bank identifiers
    /// and the IsDefault flag, is assigned from the source without any recalculation or validation.
    /// </summary>
    static CompanyAccountNumberModel MapToCompanyAccountNumberModel(CompanyAccountNumberModel source)
    {
        if (source == null)
        {
            return null;
        }
        return new CompanyAccountNumberModel
        {
            AbiCode = source.AbiCode == null ? null : source.AbiCode,
            AccountingAccount = source.AccountingAccount == null ? null : source.AccountingAccount,
            AccountNumber = source.AccountNumber == null ? null : source.AccountNumber,
            CompanyID = source.CompanyID,
            Deleted = source.Deleted,
            Encoding = source.Encoding == null ? null : source.Encoding,
            FileType = source.FileType == null ? null : source.FileType,
            ID = source.ID,
            IsDefault = source.IsDefault,
            Name = source.Name == null ? null : source.Name,
            SwiftOrBic = source.SwiftOrBic == null ? null : source.SwiftOrBic
        };
    }

    /// <summary>
    /// Follows the same per-element pattern as the role permission list: order is kept, null
    /// elements become null entries, and a null source throws on Count. MapToCompanyModel1 checks
    /// CompanyAccountNumbers for null before calling it.
    /// </summary>
    static List<CompanyAccountNumberModel> MapToListOfCompanyAccountNumberModel(IReadOnlyCollection<CompanyAccountNumberModel> source)
    {
        var result = new List<CompanyAccountNumberModel>(source.Count);
        foreach (var item in source)
        {
            result.Add(MapToCompanyAccountNumberModel(item));
        }
        return result;
    }

    /// <summary>
    /// Null-guarded copy of an excluded scan term, carrying its company, ID, term text and
    /// UniqueID.
    /// </summary>
    static SmartScanExcludedTermModel MapToSmartScanExcludedTermModel(SmartScanExcludedTermModel source)
    {
        if (source == null)
        {
            return null;
        }
        return new SmartScanExcludedTermModel
        {
            CompanyID = source.CompanyID,
            ID = source.ID,
            Term = source.Term == null ? null : source.Term,
            UniqueID = source.UniqueID == null ? null : source.UniqueID
        };
    }

    /// <summary>
    /// Creates one mapped element per source element, in source order; null elements stay null
    /// through the single mapper's guard.
    /// </summary>
    static List<SmartScanExcludedTermModel> MapToListOfSmartScanExcludedTermModel(IReadOnlyCollection<SmartScanExcludedTermModel> source)
    {
        var result = new List<SmartScanExcludedTermModel>(source.Count);
        foreach (var item in source)
        {
            result.Add(MapToSmartScanExcludedTermModel(item));
        }
        return result;
    }

    /// <summary>
    /// Copies a company parameter as CompanyID plus a Key/Value pair. Key and Value are assigned as
    /// they stand, so empty or repeated keys pass through unchanged.
    /// </summary>
    static CompanyParameterModel MapToCompanyParameterModel(CompanyParameterModel source)
    {
        if (source == null)
        {
            return null;
        }
        return new CompanyParameterModel
        {
            CompanyID = source.CompanyID,
            Key = source.Key == null ? null : source.Key,
            Value = source.Value == null ? null : source.Value
        };
    }

    /// <summary>
    /// Maps each parameter in enumeration order into a list sized to source.Count; the caller must
    /// ensure the collection is not null.
    /// </summary>
    static List<CompanyParameterModel> MapToListOfCompanyParameterModel(IReadOnlyCollection<CompanyParameterModel> source)
    {
        var result = new List<CompanyParameterModel>(source.Count);
        foreach (var item in source)
        {
            result.Add(MapToCompanyParameterModel(item));
        }
        return result;
    }

    /// <summary>
    /// There is no null guard, so the source must be non-null; MapToCompanyModel1 checks
    /// InvoiceParameter before calling. The plain recipient text fields are assigned as they are,
    /// while the two Mapped members are rebuilt as new InternalRecipientsModel objects.
    /// </summary>
    static CompanyInvoiceParameterModel MapToCompanyInvoiceParameterModel(CompanyInvoiceParameterModel source)
    {
        CompanyInvoiceParameterModel destination = new CompanyInvoiceParameterModel();
        destination.AlertAfterExpiryDate = source.AlertAfterExpiryDate;
        destination.AlertBeforeExpiryDate = source.AlertBeforeExpiryDate;
        destination.AliasImportMailInvoice = source.AliasImportMailInvoice == null ? null : source.AliasImportMailInvoice;
        destination.CompanyID = source.CompanyID;
        destination.DateTypeAfterExpiryDate = source.DateTypeAfterExpiryDate == null ? null : source.DateTypeAfterExpiryDate;
        destination.DateTypeBeforeExpiryDate = source.DateTypeBeforeExpiryDate == null ? null : source.DateTypeBeforeExpiryDate;
        destination.DelayAfterExpiryDate = source.DelayAfterExpiryDate;
        destination.DelayBeforeExpiryDate = source.DelayBeforeExpiryDate;
        destination.ID = source.ID;
        destination.ImportAknowledgementEnabled = source.ImportAknowledgementEnabled;
        destination.ImportAknowledgementExcludedDomains = source.ImportAknowledgementExcludedDomains == null ? null : source.ImportAknowledgementExcludedDomains;
        destination.ImportAknowledgementInternalEnabled = source.ImportAknowledgementInternalEnabled;
        destination.ImportAknowledgementInternalRecipients = source.ImportAknowledgementInternalRecipients == null ? null : source.ImportAknowledgementInternalRecipients;
        destination.ImportAknowledgementMailBody = source.ImportAknowledgementMailBody == null ? null : source.ImportAknowledgementMailBody;
        destination.ImportEmptyAnswerEnabled = source.ImportEmptyAnswerEnabled;
        destination.ImportEmptyAnswerMailBody = source.ImportEmptyAnswerMailBody == null ? null : source.ImportEmptyAnswerMailBody;
        destination.ImportEmptyTransferEnabled = source.ImportEmptyTransferEnabled;
        destination.ImportEmptyTransferRecipients = source.ImportEmptyTransferRecipients == null ? null : source.ImportEmptyTransferRecipients;
        destination.MailImportReportTypeID = source.MailImportReportTypeID;
        destination.PurchaseRequestImportReportTypeID = source.PurchaseRequestImportReportTypeID;
        destination.ReverseChargeCreditAccount = source.ReverseChargeCreditAccount == null ? null : source.ReverseChargeCreditAccount;
        destination.ReverseChargeDebitAccount = source.ReverseChargeDebitAccount == null ? null : source.ReverseChargeDebitAccount;
        destination.ReverseChargeEnabled = source.ReverseChargeEnabled;
        destination.ReverseChargeRate = source.ReverseChargeRate;
        destination.ToleranceBeforeExpiryDate = source.ToleranceBeforeExpiryDate;
        destination.ImportMailEnvironment = source.ImportMailEnvironment == null ? null : source.ImportMailEnvironment;
        // This guard is required because MapToInternalRecipientsModel has no null check of its own
        // and would throw on a null source.
        if (source.ImportAknowledgementInternalRecipientsMapped != null)
        {
            destination.ImportAknowledgementInternalRecipientsMapped = MapToInternalRecipientsModel(source.ImportAknowledgementInternalRecipientsMapped);
        }
        else
        {
            destination.ImportAknowledgementInternalRecipientsMapped = null;
        }
        // Applies the same guard to the empty-transfer recipients. The two recipient sets are
        // mapped by separate calls, so even one shared source object yields two distinct
        // destination objects.
        if (source.ImportEmptyTransferRecipientsMapped != null)
        {
            destination.ImportEmptyTransferRecipientsMapped = MapToInternalRecipientsModel(source.ImportEmptyTransferRecipientsMapped);
        }
        else
        {
            destination.ImportEmptyTransferRecipientsMapped = null;
        }
        destination.EnableReverseChargeOnSupplier = source.EnableReverseChargeOnSupplier;
        destination.TaxActivated = source.TaxActivated;
        return destination;
    }

    /// <summary>
    /// Null-guarded copy of an automatic accounting entry. LastTreatmentDate and NextTreatmentDate
    /// are assigned as they are, with no recalculation.
    /// </summary>
    static AutomaticAccountingModel MapToAutomaticAccountingModel(AutomaticAccountingModel source)
    {
        if (source == null)
        {
            return null;
        }
        return new AutomaticAccountingModel
        {
            CompanyID = source.CompanyID,
            EnabledFlag = source.EnabledFlag,
            ExtraParameters = source.ExtraParameters == null ? null : source.ExtraParameters,
            Id = source.Id,
            LastTreatmentDate = source.LastTreatmentDate,
            NextTreatmentDate = source.NextTreatmentDate,
            ResourceType = source.ResourceType
        };
    }

    /// <summary>
    /// Maps each automatic accounting entry in order; null entries map to null and a null
    /// collection throws on Count.
    /// </summary>
    static List<AutomaticAccountingModel> MapToListOfAutomaticAccountingModel(IReadOnlyCollection<AutomaticAccountingModel> source)
    {
        var result = new List<AutomaticAccountingModel>(source.Count);
        foreach (var item in source)
        {
            result.Add(MapToAutomaticAccountingModel(item));
        }
        return result;
    }

    /// <summary>
    /// There is no null guard; MapToCompanyBankTransferModel relies on MapToCompanyModel1 checking
    /// CompanyBankTransfer first. Scalar settings are assigned directly, while the notification
    /// list and Language are rebuilt through their own mappers.
    /// </summary>
    static CompanyBankTransferModel MapToCompanyBankTransferModel(CompanyBankTransferModel source)
    {
        CompanyBankTransferModel destination = new CompanyBankTransferModel();
        destination.FileTransferConnectionSettings = source.FileTransferConnectionSettings == null ? null : source.FileTransferConnectionSettings;
        destination.FileTransferType = source.FileTransferType == null ? null : source.FileTransferType;
        destination.Id = source.Id;
        destination.LanguageID = source.LanguageID;
        // A null list stays null. Otherwise each notification goes through
        // MapToCompanyBankTransferMailNotificationModel, which also maps its attached User.
        if (source.CompanyBankTransferMailNotifications != null)
        {
            destination.CompanyBankTransferMailNotifications = MapToListOfCompanyBankTransferMailNotificationModel(source.CompanyBankTransferMailNotifications);
        }
        else
        {
            destination.CompanyBankTransferMailNotifications = null;
        }
        // Language is mapped through MapToLanguageModel only when present. LanguageID above is
        // assigned independently of this branch, so it is still set when Language is null.
        if (source.Language != null)
        {
            destination.Language = MapToLanguageModel(source.Language);
        }
        else
        {
            destination.Language = null;
        }
        return destination;
    }

    /// <summary>
    /// Null-guarded copy of the link between a company and an expense category payment method
    /// setting, keeping its Deleted flag as in the source.
    /// </summary>
    static ExpenseCategoryPaymentMethodSettingCompanyModel MapToExpenseCategoryPaymentMethodSettingCompanyModel(ExpenseCategoryPaymentMethodSettingCompanyModel source)
    {
        if (source == null)
        {
            return null;
        }
        return new ExpenseCategoryPaymentMethodSettingCompanyModel
        {
            CompanyID = source.CompanyID,
            Deleted = source.Deleted,
            ExpenseCategoryPaymentMethodSettingId = source.ExpenseCategoryPaymentMethodSettingId,
            Id = source.Id
        };
    }

    /// <summary>
    /// Maps each link in enumeration order into a list of the same length; the caller checks the
    /// collection for null beforehand.
    /// </summary>
    static List<ExpenseCategoryPaymentMethodSettingCompanyModel> MapToListOfExpenseCategoryPaymentMethodSettingCompanyModel(IReadOnlyCollection<ExpenseCategoryPaymentMethodSettingCompanyModel> source)
    {
        var result = new List<ExpenseCategoryPaymentMethodSettingCompanyModel>(source.Count);
        foreach (var item in source)
        {
            result.Add(MapToExpenseCategoryPaymentMethodSettingCompanyModel(item));
        }
        return result;
    }

    /// <summary>
    /// Returns null for a null source. Otherwise it returns a new CompanyModel with scalar members
    /// taken from the source and seven nested members rebuilt through their mappers: five lists
    /// plus InvoiceParameter and CompanyBankTransfer. Each nested member is left null when the
    /// source member is null.
    /// </summary>
    static CompanyModel MapToCompanyModel1(CompanyModel source)
    {
        // This guard is what lets MapToListOfCompanyModel turn a null company element into a null
        // entry instead of throwing.
        if (source == null)
        {
            return null;
        }
        CompanyModel destination = new CompanyModel();
        destination.AccountingConnectorIdentifier = source.AccountingConnectorIdentifier == null ? null : source.AccountingConnectorIdentifier;
        destination.AccountingNotificationDisabled = source.AccountingNotificationDisabled;
        destination.Address = source.Address == null ? null : source.Address;
        destination.AutoAccounting = source.AutoAccounting;
        destination.BankName = source.BankName == null ? null : source.BankName;
        destination.CompanyCode = source.CompanyCode == null ? null : source.CompanyCode;
        destination.CounterPartAccount = source.CounterPartAccount == null ? null : source.CounterPartAccount;
        destination.CountryID = source.CountryID;
        destination.DateFormatID = source.DateFormatID;
        destination.DelayForStatusPaid = source.DelayForStatusPaid;
        destination.DeviseID = source.DeviseID;
        destination.ExportCreateAccountingFile = source.ExportCreateAccountingFile;
        destination.ExportCreateTransfertFile = source.ExportCreateTransfertFile;
        destination.ExternalArchivingFirstName = source.ExternalArchivingFirstName == null ? null : source.ExternalArchivingFirstName;
        destination.ExternalArchivingLastName = source.ExternalArchivingLastName == null ? null : source.ExternalArchivingLastName;
        destination.ExternalArchivingModuleData = source.ExternalArchivingModuleData == null ? null : source.ExternalArchivingModuleData;
        destination.ExternalDocumentationName = source.ExternalDocumentationName == null ? null : source.ExternalDocumentationName;
        destination.ExternalDocumentationUrl = source.ExternalDocumentationUrl == null ? null : source.ExternalDocumentationUrl;
        destination.ForeignExpenseConvRateBonus = source.ForeignExpenseConvRateBonus;
        destination.IntracommunityVAT = source.IntracommunityVAT == null ? null : source.IntracommunityVAT;
        destination.IsExpertComptableClient = source.IsExpertComptableClient;
        destination.KeepTaxeEvenIfDifferentCurrency = source.KeepTaxeEvenIfDifferentCurrency;
        destination.Lat = source.Lat;
        destination.Lng = source.Lng;
        destination.LogoID = source.LogoID == null ? null : source.LogoID;
        destination.MileageRebillableDefaultPrice = source.MileageRebillableDefaultPrice;
        destination.MileageRebillablePriceMethod = source.MileageRebillablePriceMethod == null ? null : source.MileageRebillablePriceMethod;
        destination.PredictiveVerificationForfeitScore = source.PredictiveVerificationForfeitScore;
        destination.PredictiveVerificationMileageType = source.PredictiveVerificationMileageType == null ? null : source.PredictiveVerificationMileageType;
        destination.PredictiveVerificationRank2MinimumConfidence = source.PredictiveVerificationRank2MinimumConfidence;
        destination.PredictiveVerificationRank3MaximumAmount = source.PredictiveVerificationRank3MaximumAmount;
        destination.PredictiveVerificationRank3MinimumConfidence = source.PredictiveVerificationRank3MinimumConfidence;
        destination.RegistrationNumber = source.RegistrationNumber == null ? null : source.RegistrationNumber;
        destination.RoutingNumber = source.RoutingNumber == null ? null : source.RoutingNumber;
        destination.SepaFileName = source.SepaFileName == null ? null : source.SepaFileName;
        destination.SepaFileNameAdvances = source.SepaFileNameAdvances == null ? null : source.SepaFileNameAdvances;
        destination.SepaLabelOnBankReceipt = source.SepaLabelOnBankReceipt == null ? null : source.SepaLabelOnBankReceipt;
        destination.TaxpayerIdentificationNumber = source.TaxpayerIdentificationNumber == null ? null : source.TaxpayerIdentificationNumber;
        destination.ToleranceBeforeAccountingProcess = source.ToleranceBeforeAccountingProcess;
        destination.UsersCanInputBankInfo = source.UsersCanInputBankInfo;
        destination.CountryFlag = source.CountryFlag == null ? null : source.CountryFlag;
        destination.CountryCaption = source.CountryCaption == null ? null : source.CountryCaption;
        destination.AccountID = source.AccountID;
        // Each nested-list branch below follows the same rule. A null source list stays null, and
        // a non-null one becomes a new list built element by element, because the list mappers
        // read Count and cannot accept null.
        if (source.CompanyAccountNumbers != null)
        {
            destination.CompanyAccountNumbers = MapToListOfCompanyAccountNumberModel(source.CompanyAccountNumbers);
        }
        else
        {
            destination.CompanyAccountNumbers = null;
        }
        if (source.SmartScanExcludedTerms != null)
        {
            destination.SmartScanExcludedTerms = MapToListOfSmartScanExcludedTermModel(source.SmartScanExcludedTerms);
        }
        else
        {
            destination.SmartScanExcludedTerms = null;
        }
        if (source.CompanyParameters != null)
        {
            destination.CompanyParameters = MapToListOfCompanyParameterModel(source.CompanyParameters);
        }
        else
        {
            destination.CompanyParameters = null;
        }
        // Checked here because MapToCompanyInvoiceParameterModel does not guard against a null
        // source itself.
        if (source.InvoiceParameter != null)
        {
            destination.InvoiceParameter = MapToCompanyInvoiceParameterModel(source.InvoiceParameter);
        }
        else
        {
            destination.InvoiceParameter = null;
        }
        destination.IsCompanyBicOptional = source.IsCompanyBicOptional;
        destination.IsEmployeeBicOptional = source.IsEmployeeBicOptional;
        destination.AutoAccountingBatchSize = source.AutoAccountingBatchSize;
        if (source.AutomaticAccountings != null)
        {
            destination.AutomaticAccountings = MapToListOfAutomaticAccountingModel(source.AutomaticAccountings);
        }
        else
        {
            destination.AutomaticAccountings = null;
        }
        // The reason is the same: MapToCompanyBankTransferModel dereferences its source without a
        // check.
        if (source.CompanyBankTransfer != null)
        {
            destination.CompanyBankTransfer = MapToCompanyBankTransferModel(source.CompanyBankTransfer);
        }
        else
        {
            destination.CompanyBankTransfer = null;
        }
        // SepaFileNameAdvancesOrDefault is assigned from the source's own value rather than
        // derived from SepaFileNameAdvances here, so the result carries whatever the source holds.
        destination.SepaFileNameAdvancesOrDefault = source.SepaFileNameAdvancesOrDefault == null ? null : source.SepaFileNameAdvancesOrDefault;
        if (source.ExpenseCategoryPaymentMethodSettingCompanies != null)
        {
            destination.ExpenseCategoryPaymentMethodSettingCompanies = MapToListOfExpenseCategoryPaymentMethodSettingCompanyModel(source.ExpenseCategoryPaymentMethodSettingCompanies);
        }
        else
        {
            destination.ExpenseCategoryPaymentMethodSettingCompanies = null;
        }
        destination.ID = source.ID;
        destination.Name = source.Name == null ? null : source.Name;
        destination.UniqueID = source.UniqueID == null ? null : source.UniqueID;
        return destination;
    }

    /// <summary>
    /// Called by MapToExpenseReportTypeModel for ImputationCompanies. Each element goes through
    /// MapToCompanyModel1, so a null company becomes a null entry and the list keeps the source's
    /// length and order.
    /// </summary>
    static List<CompanyModel> MapToListOfCompanyModel(IReadOnlyCollection<CompanyModel> source)
    {
        var result = new List<CompanyModel>(source.Count);
        foreach (var item in source)
        {
            result.Add(MapToCompanyModel1(item));
        }
        return result;
    }

    /// <summary>
    /// Null-guarded copy of one allowed submission period. MonthNumber and the start and end day
    /// values are assigned as they are, with no range check.
    /// </summary>
    static ExpenseReportTypesSubmissionPeriodAllowedModel MapToExpenseReportTypesSubmissionPeriodAllowedModel(ExpenseReportTypesSubmissionPeriodAllowedModel source)
    {
        if (source == null)
        {
            return null;
        }
        return new ExpenseReportTypesSubmissionPeriodAllowedModel
        {
            ExpenseReportTypeID = source.ExpenseReportTypeID,
            ID = source.ID,
            MonthNumber = source.MonthNumber,
            SubmissionPeriodEndDayIncluded = source.SubmissionPeriodEndDayIncluded,
            SubmissionPeriodStartDayIncluded = source.SubmissionPeriodStartDayIncluded
        };
    }

    /// <summary>
    /// Maps each allowed period in source order; the caller checks the collection for null before
    /// passing it in.
    /// </summary>
    static List<ExpenseReportTypesSubmissionPeriodAllowedModel> MapToListOfExpenseReportTypesSubmissionPeriodAllowedModel(IReadOnlyCollection<ExpenseReportTypesSubmissionPeriodAllowedModel> source)
    {
        var result = new List<ExpenseReportTypesSubmissionPeriodAllowedModel>(source.Count);
        foreach (var item in source)
        {
            result.Add(MapToExpenseReportTypesSubmissionPeriodAllowedModel(item));
        }
        return result;
    }

    /// <summary>
    /// Must not receive null, because it reads RecipientsType at once without a guard; its caller
    /// checks first. Recipients becomes a new list from MapToListOfString, or null when the source
    /// list is null.
    /// </summary>
    static InternalRecipientsModel MapToInternalRecipientsModel(InternalRecipientsModel source)
    {
        InternalRecipientsModel destination = new InternalRecipientsModel();
        destination.RecipientsType = source.RecipientsType;
        if (source.Recipients != null)
        {
            destination.Recipients = MapToListOfString(source.Recipients);
        }
        else
        {
            destination.Recipients = null;
        }
        return destination;
    }

    /// <summary>
    /// Returns null for a null source. Otherwise it copies the notification's IDs and Mail and maps
    /// the attached User through MapToUserModel when present. UserID is assigned independently, so
    /// it is kept even when User is null.
    /// </summary>
    static CompanyBankTransferMailNotificationModel MapToCompanyBankTransferMailNotificationModel(CompanyBankTransferMailNotificationModel source)
    {
        if (source == null)
        {
            return null;
        }
        CompanyBankTransferMailNotificationModel destination = new CompanyBankTransferMailNotificationModel();
        destination.CompanyBankTransferId = source.CompanyBankTransferId;
        destination.Id = source.Id;
        destination.Mail = source.Mail == null ? null : source.Mail;
        destination.UserID = source.UserID;
        if (source.User != null)
        {
            destination.User = MapToUserModel(source.User);
        }
        else
        {
            destination.User = null;
        }
        return destination;
    }

    /// <summary>
    /// Maps each notification in enumeration order, and null elements become null entries through
    /// the guard in the single mapper. A null collection would throw on Count, which
    /// MapToCompanyBankTransferModel avoids by checking first.
    /// </summary>
    static List<CompanyBankTransferMailNotificationModel> MapToListOfCompanyBankTransferMailNotificationModel(IReadOnlyCollection<CompanyBankTransferMailNotificationModel> source)
    {
        var result = new List<CompanyBankTransferMailNotificationModel>(source.Count);
        foreach (var item in source)
        {
            result.Add(MapToCompanyBankTransferMailNotificationModel(item));
        }
        return result;
    }
}
