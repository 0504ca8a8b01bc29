/*
 * Builds fresh copies of company-related model objects by copying properties from a source into a
 * new instance of the same type. Each single-item mapper copies the fields. Each MapToListOf
 * method walks a read-only collection and calls the matching item mapper, so order and count are
 * kept. Nested objects that have their own mapper are rebuilt through it rather than assigned, so
 * the invoice parameter and bank transfer mappers reach down into the recipient, notification,
 * user and language mappers. No state is shared between methods, so they can be called in any
 * order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using obsario.Model;

namespace obsario.Mobile.Provider.AutoMapper
{
    /// <summary>
    /// Classe utilitaire pour mapper les objets du modèle, facilitant la conversion entre différents modèles.
    /// </summary>
    public partial class SourceMapper
    {
        /// <summary>
        /// Copies a company account number into a new instance; a null source yields null, which
        /// lets the list mapper below pass null entries through.
        /// </summary>
        private CompanyAccountNumberModel MapToCompanyAccountNumberModel(CompanyAccountNumberModel source)
        {
            if (source == null)
            {
                return null; // Retourne null si l'objet source est null
            }

            // The pattern "x == null ? default : x" stores default when the value is null, and for
            // reference and nullable types default is null, so the value carries over unchanged;
            // ID, CompanyID, Deleted and IsDefault are assigned directly.
            return new CompanyAccountNumberModel
            {
                AbiCode = source.AbiCode == null ? default : source.AbiCode,
                AccountingAccount = source.AccountingAccount == null ? default : source.AccountingAccount,
                AccountNumber = source.AccountNumber == null ? default : source.AccountNumber,
                CompanyID = source.CompanyID,
                Deleted = source.Deleted,
                Encoding = source.Encoding == null ? default : source.Encoding,
                FileType = source.FileType == null ? default : source.FileType,
                ID = source.ID,
                IsDefault = source.IsDefault,
                Name = source.Name == null ? default : source.Name,
                SwiftOrBic = source.SwiftOrBic == null ? default : source.SwiftOrBic
            };
        }

        /// <summary>
        /// The source collection must not be null, because source.Count is read before any check
        /// and would throw a NullReferenceException.
        /// </summary>
        private List<CompanyAccountNumberModel> MapToListOfCompanyAccountNumberModel(IReadOnlyCollection<CompanyAccountNumberModel> source)
        {
            // The list is presized to the source count, so no regrowth happens while items are
            // added.
            var result = new List<CompanyAccountNumberModel>(source.Count);

            foreach (var item in source)
            {
                // A null item is not skipped: it maps to null and keeps its slot. For example, [a,
                // null, b] gives a list of three with null in the middle, and an empty collection
                // gives an empty list.
                result.Add(MapToCompanyAccountNumberModel(item)); // Mappe chaque élément de la collection
            }

            return result;
        }

        /// <summary>
        /// Mappe un objet de type SmartScanExcludedTermModel vers une nouvelle instance.
        /// </summary>
        private SmartScanExcludedTermModel MapToSmartScanExcludedTermModel(SmartScanExcludedTermModel source)
        {
            // Same null rule as the account number mapper: a null source returns null instead of
            // throwing.
            if (source == null)
            {
                return null; // Retourne null si l'objet source est null
            }

            // CompanyID and ID are copied directly; Term and UniqueID go through the
            // null-to-default pattern, which leaves them unchanged.
            return new SmartScanExcludedTermModel
            {
                CompanyID = source.CompanyID,
                ID = source.ID,
                Term = source.Term == null ? default : source.Term,
                UniqueID = source.UniqueID == null ? default : source.UniqueID
            };
        }

        /// <summary>
        /// Same contract as the other list mappers: the collection must be non-null, while null
        /// items become null entries in the same position.
        /// </summary>
        private List<SmartScanExcludedTermModel> MapToListOfSmartScanExcludedTermModel(IReadOnlyCollection<SmartScanExcludedTermModel> source)
        {
            var result = new List<SmartScanExcludedTermModel>(source.Count);

            foreach (var item in source)
            {
                result.Add(MapToSmartScanExcludedTermModel(item)); // Mappe chaque élément de la collection
            }

            return result;
        }

        /// <summary>
        /// Mappe un objet de type CompanyParameterModel vers une nouvelle instance.
        /// </summary>
        private CompanyParameterModel MapToCompanyParameterModel(CompanyParameterModel source)
        {
            // A null parameter maps to null, so a collection containing a null parameter keeps
            // that null in the output list.
            if (source == null)
            {
                return null; // Retourne null si l'objet source est null
            }

            return new CompanyParameterModel
            {
                CompanyID = source.CompanyID,
                Key = source.Key == null ? default : source.Key,
                Value = source.Value == null ? default : source.Value
            };
        }

        /// <summary>
        /// The list keeps the source order, so the n-th parameter in the result is the copy of the
        /// n-th parameter read from the source.
        /// </summary>
        private List<CompanyParameterModel> MapToListOfCompanyParameterModel(IReadOnlyCollection<CompanyParameterModel> source)
        {
            var result = new List<CompanyParameterModel>(source.Count);

            foreach (var item in source)
            {
                result.Add(MapToCompanyParameterModel(item)); // Mappe chaque élément de la collection
            }

            return result;
        }

        /// <summary>
        /// This mapper has no null guard, so the caller must pass a non-null source or the first
        /// property read throws a NullReferenceException.
        /// </summary>
        private CompanyInvoiceParameterModel MapToCompanyInvoiceParameterModel1(CompanyInvoiceParameterModel source)
        {
            var result = new CompanyInvoiceParameterModel();

            result.AlertAfterExpiryDate = source.AlertAfterExpiryDate;
            result.AlertBeforeExpiryDate = source.AlertBeforeExpiryDate;
            result.AliasImportMailInvoice = source.AliasImportMailInvoice == null ? default : source.AliasImportMailInvoice;
            result.CompanyID = source.CompanyID;
            result.DateTypeAfterExpiryDate = source.DateTypeAfterExpiryDate == null ? default : source.DateTypeAfterExpiryDate;
            result.DateTypeBeforeExpiryDate = source.DateTypeBeforeExpiryDate == null ? default : source.DateTypeBeforeExpiryDate;
            result.DelayAfterExpiryDate = source.DelayAfterExpiryDate;
            result.DelayBeforeExpiryDate = source.DelayBeforeExpiryDate;
            result.ID = source.ID;
            result.ImportAknowledgementEnabled = source.ImportAknowledgementEnabled;
            result.ImportAknowledgementExcludedDomains = source.ImportAknowledgementExcludedDomains == null ? default : source.ImportAknowledgementExcludedDomains;
            result.ImportAknowledgementInternalEnabled = source.ImportAknowledgementInternalEnabled;
            result.ImportAknowledgementInternalRecipients = source.ImportAknowledgementInternalRecipients == null ? default : source.ImportAknowledgementInternalRecipients;
            result.ImportAknowledgementMailBody = source.ImportAknowledgementMailBody == null ? default : source.ImportAknowledgementMailBody;
            result.ImportEmptyAnswerEnabled = source.ImportEmptyAnswerEnabled;
            result.ImportEmptyAnswerMailBody = source.ImportEmptyAnswerMailBody == null ? default : source.ImportEmptyAnswerMailBody;
            result.ImportEmptyTransferEnabled = source.ImportEmptyTransferEnabled;
            result.ImportEmptyTransferRecipients = source.ImportEmptyTransferRecipients == null ? default : source.ImportEmptyTransferRecipients;
            result.MailImportReportTypeID = source.MailImportReportTypeID;
            result.PurchaseRequestImportReportTypeID = source.PurchaseRequestImportReportTypeID;
            result.ReverseChargeCreditAccount = source.ReverseChargeCreditAccount == null ? default : source.ReverseChargeCreditAccount;
            result.ReverseChargeDebitAccount = source.ReverseChargeDebitAccount == null ? default : source.ReverseChargeDebitAccount;
            result.ReverseChargeEnabled = source.ReverseChargeEnabled;
            result.ReverseChargeRate = source.ReverseChargeRate;
            result.ToleranceBeforeExpiryDate = source.ToleranceBeforeExpiryDate;
            result.ImportMailEnvironment = source.ImportMailEnvironment == null ? default : source.ImportMailEnvironment;
            // The mapped recipient object is rebuilt through MapToInternalRecipientsModel only
            // when present, because that mapper has no null guard of its own.
            if (source.ImportAknowledgementInternalRecipientsMapped != null)
            {
                result.ImportAknowledgementInternalRecipientsMapped = MapToInternalRecipientsModel(source.ImportAknowledgementInternalRecipientsMapped);
            }
            else
            {
                result.ImportAknowledgementInternalRecipientsMapped = null;
            }
            // Same guard for the empty-transfer recipients, which use the same recipient mapper
            // and need the same non-null input.
            if (source.ImportEmptyTransferRecipientsMapped != null)
            {
                result.ImportEmptyTransferRecipientsMapped = MapToInternalRecipientsModel(source.ImportEmptyTransferRecipientsMapped);
            }
            else
            {
                result.ImportEmptyTransferRecipientsMapped = null;
            }
            // These two flags are set after the nested recipient objects, but no step depends on
            // another, so the order of assignments does not matter.
            result.EnableReverseChargeOnSupplier = source.EnableReverseChargeOnSupplier;
            result.TaxActivated = source.TaxActivated;

            return result;
        }

        /// <summary>
        /// Mappe un objet de type AutomaticAccountingModel vers une nouvelle instance.
        /// </summary>
        private AutomaticAccountingModel MapToAutomaticAccountingModel(AutomaticAccountingModel source)
        {
            // A null source returns null, so null entries survive the list mapping that follows.
            if (source == null)
            {
                return null; // Retourne null si l'objet source est null
            }

            // The two treatment dates, EnabledFlag and ResourceType are copied as they are;
            // ExtraParameters goes through the null-to-default pattern.
            return new AutomaticAccountingModel
            {
                CompanyID = source.CompanyID,
                EnabledFlag = source.EnabledFlag,
                ExtraParameters = source.ExtraParameters == null ? default : source.ExtraParameters,
                Id = source.Id,
                LastTreatmentDate = source.LastTreatmentDate,
                NextTreatmentDate = source.NextTreatmentDate,
                ResourceType = source.ResourceType
            };
        }

        /// <summary>
        /// Loops over the collection in order and maps each item, so the output has exactly as many
        /// entries as the input.
        /// </summary>
        private List<AutomaticAccountingModel> MapToListOfAutomaticAccountingModel(IReadOnlyCollection<AutomaticAccountingModel> source)
        {
            var result = new List<AutomaticAccountingModel>(source.Count);

            foreach (var item in source)
            {
                result.Add(MapToAutomaticAccountingModel(item)); // Mappe chaque élément de la collection
            }

            return result;
        }

        /// <summary>
        /// This mapper has no null guard; the caller must supply a non-null source.
        /// </summary>
        private CompanyBankTransferModel MapToCompanyBankTransferModel(CompanyBankTransferModel source)
        {
            var result = new CompanyBankTransferModel();

            result.FileTransferConnectionSettings = source.FileTransferConnectionSettings == null ? default : source.FileTransferConnectionSettings;
            result.FileTransferType = source.FileTransferType == null ? default : source.FileTransferType;
            result.Id = source.Id;
            result.LanguageID = source.LanguageID;
            // The notification list mapper reads Count straight away, so this null check is what
            // keeps a missing list from throwing; in that case the copy gets null, not an empty
            // list.
            if (source.CompanyBankTransferMailNotifications != null)
            {
                result.CompanyBankTransferMailNotifications = MapToListOfCompanyBankTransferMailNotificationModel(source.CompanyBankTransferMailNotifications);
            }
            else
            {
                result.CompanyBankTransferMailNotifications = null;
            }
            // MapToLanguageModel1 does not check for null, so the language is only mapped when one
            // is present.
            if (source.Language != null)
            {
                result.Language = MapToLanguageModel1(source.Language);
            }
            else
            {
                result.Language = null;
            }

            return result;
        }

        /// <summary>
        /// Mappe un objet de type ExpenseCategoryPaymentMethodSettingCompanyModel vers une nouvelle instance.
        /// </summary>
        private ExpenseCategoryPaymentMethodSettingCompanyModel MapToExpenseCategoryPaymentMethodSettingCompanyModel(ExpenseCategoryPaymentMethodSettingCompanyModel source)
        {
            // Returns null for a null source, which the list mapper below relies on for null
            // entries.
            if (source == null)
            {
                return null; // Retourne null si l'objet source est null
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
        /// The collection must be non-null; each item, null or not, gets one slot in the result at
        /// the same index.
        /// </summary>
        private List<ExpenseCategoryPaymentMethodSettingCompanyModel> MapToListOfExpenseCategoryPaymentMethodSettingCompanyModel(IReadOnlyCollection<ExpenseCategoryPaymentMethodSettingCompanyModel> source)
        {
            var result = new List<ExpenseCategoryPaymentMethodSettingCompanyModel>(source.Count);

            foreach (var item in source)
            {
                result.Add(MapToExpenseCategoryPaymentMethodSettingCompanyModel(item)); // Mappe chaque élément de la collection
            }

            return result;
        }

        /// <summary>
        /// This mapper has no null guard; both shown callers check for null before calling it.
        /// </summary>
        private InternalRecipientsModel MapToInternalRecipientsModel(InternalRecipientsModel source)
        {
            var result = new InternalRecipientsModel();

            result.RecipientsType = source.RecipientsType;
            // Recipients is handed to MapToListOfString only when present; otherwise the copy's
            // Recipients is null.
            if (source.Recipients != null)
            {
                result.Recipients = MapToListOfString(source.Recipients);
            }
            else
            {
                result.Recipients = null;
            }

            return result;
        }

        /// <summary>
        /// Unlike the bank transfer mapper that calls it, this mapper accepts null and returns
        /// null, so null entries in the notification list are kept.
        /// </summary>
        private CompanyBankTransferMailNotificationModel MapToCompanyBankTransferMailNotificationModel(CompanyBankTransferMailNotificationModel source)
        {
            if (source == null)
            {
                return null; // Retourne null si l'objet source est null
            }

            var result = new CompanyBankTransferMailNotificationModel();

            result.CompanyBankTransferId = source.CompanyBankTransferId;
            result.Id = source.Id;
            result.Mail = source.Mail == null ? default : source.Mail;
            result.UserID = source.UserID;
            // MapToUserModel1 is only called for a non-null user, and a missing user leaves User
            // as null on the copy.
            if (source.User != null)
            {
                result.User = MapToUserModel1(source.User);
            }
            else
            {
                result.User = null;
            }

            return result;
        }

        /// <summary>
        /// Builds the list in source order; for example, two notifications with one null give a
        /// two-entry list with the null kept in place.
        /// </summary>
        private List<CompanyBankTransferMailNotificationModel> MapToListOfCompanyBankTransferMailNotificationModel(IReadOnlyCollection<CompanyBankTransferMailNotificationModel> source)
        {
            var result = new List<CompanyBankTransferMailNotificationModel>(source.Count);

            foreach (var item in source)
            {
                result.Add(MapToCompanyBankTransferMailNotificationModel(item)); // Mappe chaque élément de la collection
            }

            return result;
        }

        /// <summary>
        /// This mapper has no null guard; the bank transfer mapper checks Language before calling
        /// it.
        /// </summary>
        private LanguageModel MapToLanguageModel1(LanguageModel source)
        {
            return new LanguageModel
            {
                Code = source.Code == null ? default : source.Code,
                EstimatedCountryID = source.EstimatedCountryID,
                Flag = source.Flag == null ? default : source.Flag,
                ID = source.ID,
                Name = source.Name == null ? default : source.Name,
                UniqueID = source.UniqueID == null ? default : source.UniqueID
            };
        }
    }
}
