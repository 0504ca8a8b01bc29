/*
 * Plain data carriers for card lines, balance accounts and their reports, accounting and
 * advance-payment exports, and query options; they hold no logic beyond a few static factories.
 * Many classes have no members at all, so their values carry only their type. Several response
 * classes pair IsSuccess with ErrorCode: their Failure factories set IsSuccess to false with the
 * given code and leave every other member at its default, and AuthMethodCardResponse alone adds a
 * Success factory.
 */
using System;
using System.Collections.Generic;

namespace obsario.Model
{
    /// <summary>
    /// A card line as the card issuer lists it.
    /// </summary>
    public class IssuedCardLineResponseModel
    {
        public int Id { get; set; }
        public string Status { get; set; }
        public string CardType { get; set; }
        public DateTime? ExpirationDate { get; set; }
        public int? LastFourNumber { get; set; }
        public DateTime? LastTransactionOn { get; set; }
        /// <summary>
        /// MonthlyLimit is not nullable, so a line built without it reads 0, while an absent
        /// WeeklyLimit stays null and can be told apart from a zero limit.
        /// </summary>
        public decimal MonthlyLimit { get; set; }
        public decimal? WeeklyLimit { get; set; }
        public IssuedCardLineCardHolder CardHolder { get; set; }
        public IssuedCardLineBalanceAccount BalanceAccount { get; set; }
    }

    public class IssuedCardLineCardHolder
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Mail { get; set; }
        public string AvatarId { get; set; }
    }

    public class IssuedCardLineBalanceAccount
    {
        public string Name { get; set; }
        public string CurrencySymbol { get; set; }
    }

    /// <summary>
    /// Period and closing balance of a balance account report.
    /// </summary>
    public class BalanceReportInformation
    {
        /// <summary>
        /// Every member is nullable, so a report whose period or closing balance is unknown holds
        /// null rather than DateTime.MinValue or 0.
        /// </summary>
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        public string Frequency { get; set; }
        public decimal? EndPeriodAmount { get; set; }
    }

    /// <summary>
    /// Account holder status of a balance account as the card issuer reports it.
    /// </summary>
    public class AccountHolderStatusResult
    {
        public string Value { get; set; }
        /// <summary>
        /// Both dates are nullable: null means no deadline or no invalid KYC received, not a
        /// default date.
        /// </summary>
        public DateTime? DeadLine { get; set; }
        public DateTime? LastInvalidKycReceivedDate { get; set; }
    }

    /// <summary>
    /// A webhook metadata entry: its key and the value read when none is stored.
    /// </summary>
    public class WebhookMetadataDesc
    {
        public string Key { get; set; }
        /// <summary>
        /// DefaultValue stands in whenever the entry named by Key has no stored value.
        /// </summary>
        public string DefaultValue { get; set; }
    }

    /// <summary>
    /// What a transaction behaviour decided for a received event: whether it applies, and the
    /// status the transaction takes.
    /// </summary>
    public class CardTransactionMutationResult
    {
        /// <summary>
        /// IsSuccess false means the behaviour does not apply to the event, whatever Status holds.
        /// </summary>
        public bool IsSuccess { get; set; }
        public string Status { get; set; }
    }

    public class AccountParamQueryOptions
    {
        public int AccountID { get; set; }
        public string Key { get; set; }
    }

    public class AccountValidationModel
    {
    }

    public class AccountingDisplayModel
    {
        public int ID { get; set; }
        public DateTime CreationDate { get; set; }
    }

    public class AccountingExportFileModel
    {
        public int AccountID { get; set; }
        public int CompanyID { get; set; }
        /// <summary>
        /// ExportAccFileID is nullable, while AccountID and CompanyID are not, so a file model can
        /// exist with no export file ID.
        /// </summary>
        public int? ExportAccFileID { get; set; }
        public string ExportFileFormatTypeName { get; set; }
        public string FileName { get; set; }
        /// <summary>
        /// FileContent is kept as text, and Encoding names separately the encoding that goes with
        /// it.
        /// </summary>
        public string FileContent { get; set; }
        public string Encoding { get; set; }
    }

    public class AccountingExportFileNotificationModel
    {
    }

    public class AdvancePaymentAccountingAndSepaRequest
    {
    }

    public class AdvancePaymentAccountingResult
    {
    }

    public class AdvancePaymentBalanceModel
    {
    }

    public class AdvancePaymentBalanceQueryOptions
    {
        /// <summary>
        /// UserID is the one member that cannot be left unset; the nullable members can be null, so
        /// UseUserDevise null is a third state beside true and false.
        /// </summary>
        public int UserID { get; set; }
        public string AdvancePaymentType { get; set; }
        public DateTime? DateMax { get; set; }
        public int? AdvanceManualListID { get; set; }
        public bool? UseUserDevise { get; set; }
    }

    public class AdvancePaymentExportCombinedResult
    {
    }

    public class AdvancePaymentExportFileModel
    {
        public int AccountID { get; set; }
        public List<int> AdvancePaymentIDs { get; set; }
        public string FileName { get; set; }
        public string FileContent { get; set; }
        public string Encoding { get; set; }
    }

    public class AdvancePaymentExportResultModel
    {
    }

    public class AdvancePaymentExtractModel
    {
    }

    public class AdvancePaymentFilesDisplayModel
    {
        public DateTime CreationDate { get; set; }
        public List<int> AdvancePaymentFileIDs { get; set; }
    }

    public class AdvancePaymentInfoModel
    {
    }

    public class AdvancePaymentManualQueryOptions
    {
        /// <summary>
        /// UserID is long? here but int in AdvancePaymentBalanceQueryOptions, so moving a value
        /// from this type to that one needs a cast.
        /// </summary>
        public long? UserID { get; set; }
        public int? ReportID { get; set; }
        public bool? Accounted { get; set; }
    }

    public class AdvancePaymentRequestDisplayModel
    {
        /// <summary>
        /// The currency comes twice, as DeviseID and as the Currency text; neither member is
        /// derived from the other.
        /// </summary>
        public decimal? Amount { get; set; }
        public long? DeviseID { get; set; }
        public string Currency { get; set; }
        public string Comment { get; set; }
    }

    public class AdvancePaymentRequestUpdateDisplayModel
    {
        /// <summary>
        /// Every Updated member is nullable, so a request that was never changed reads null for
        /// amount, currency, comment, author and date.
        /// </summary>
        public decimal? UpdatedAmount { get; set; }
        public long? UpdatedDeviseID { get; set; }
        public string Currency { get; set; }
        public string UpdatedComment { get; set; }
        public string UpdatedBy { get; set; }
        public int? UpdatedByID { get; set; }
        public DateTime? UpdatedDate { get; set; }
    }

    public class AdvancePaymentSavedResult
    {
    }

    public class AdyenChangeCardPinRequest
    {
        public string PaymentInstrumentId { get; set; }
    }

    public class AdyenChangeCardPinResponse
    {
        public bool IsSuccess { get; set; }
        public string ErrorCode { get; set; }

        /// <summary>
        /// Failure("X") gives IsSuccess false and ErrorCode "X"; no other member is set.
        /// </summary>
        public static AdyenChangeCardPinResponse Failure(string errorCode) => new AdyenChangeCardPinResponse { IsSuccess = false, ErrorCode = errorCode };
    }

    public class AdyenPublicKeyResponse
    {
        public string PublicKey { get; set; }
    }

    public class AdyenRevealCardPinResponse
    {
        public bool IsSuccess { get; set; }
        public string ErrorCode { get; set; }
        /// <summary>
        /// The pin block and token are only set outside Failure, which leaves both null.
        /// </summary>
        public string EncryptedPinBlock { get; set; }
        public string Token { get; set; }

        public static AdyenRevealCardPinResponse Failure(string errorCode) => new AdyenRevealCardPinResponse { IsSuccess = false, ErrorCode = errorCode };
    }

    public class AdyenRevealCardRequest
    {
        public string PaymentInstrumentId { get; set; }
        public string EncryptedKey { get; set; }
    }

    public class AdyenRevealCardResponse
    {
        public bool IsSuccess { get; set; }
        public string ErrorCode { get; set; }
        /// <summary>
        /// EncryptedData stays null on a Failure result; only a result built another way fills it.
        /// </summary>
        public string EncryptedData { get; set; }

        public static AdyenRevealCardResponse Failure(string errorCode) => new AdyenRevealCardResponse { IsSuccess = false, ErrorCode = errorCode };
    }

    public class AnalyticValue
    {
        public string Name { get; set; }
        /// <summary>
        /// Value is nullable, so an analytic value can carry a Name with no amount.
        /// </summary>
        public decimal? Value { get; set; }
    }

    public class AppModule
    {
    }

    public class AuditEntryQueryOptions
    {
    }

    public class AuthMethodCardRequest
    {
        public string Password { get; set; }
        public string Phone { get; set; }
    }

    public class AuthMethodCardResponse
    {
        public bool IsSuccess { get; set; }
        public string ErrorCode { get; set; }

        /// <summary>
        /// Success sets IsSuccess true and leaves ErrorCode null, so a caller reads ErrorCode only
        /// after IsSuccess is false.
        /// </summary>
        public static AuthMethodCardResponse Success() => new AuthMethodCardResponse { IsSuccess = true };
        public static AuthMethodCardResponse Failure(string errorCode) => new AuthMethodCardResponse { IsSuccess = false, ErrorCode = errorCode };
    }

    public class AutoSubmission
    {
    }

    public class AutoSubmissionAttempt
    {
    }

    public class AutomaticAccountingSchedulingInfo
    {
    }

    public class AvailableForOnBoardingCompany
    {
        public int LegalEntityId { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// CountryId and LegalEntityId are plain ints, so an unset one reads 0.
        /// </summary>
        public int CountryId { get; set; }
        public string OnboardingType { get; set; }
    }

    public class AxeExportFileModel
    {
    }

    public class AxeValeurQueryOptions
    {
        /// <summary>
        /// Each filter is nullable or a list: a null member is simply unset, while ValuesFilter and
        /// CodeStartWith can hold several strings at once.
        /// </summary>
        public int? UserID { get; set; }
        public int? ParentAxeValeurID { get; set; }
        public bool? ExpenseMode { get; set; }
        public string Predicate { get; set; }
        public List<string> ValuesFilter { get; set; }
        public List<string> CodeStartWith { get; set; }
    }

    public class BalanceAccountBalance
    {
        /// <summary>
        /// Available, Balance and Reserved are three separate figures; none of them is computed
        /// from the other two in this type.
        /// </summary>
        public decimal Available { get; set; }
        public decimal Balance { get; set; }
        public decimal Reserved { get; set; }
        public string CurrencyCode { get; set; }
    }

    public class BalanceAccountBalanceResult
    {
        /// <summary>
        /// Holds the same three amounts as BalanceAccountBalance, with the currency kept in Sigle
        /// instead of CurrencyCode.
        /// </summary>
        public decimal Available { get; set; }
        public decimal Balance { get; set; }
        public decimal Reserved { get; set; }
        public string Sigle { get; set; }
    }

    public class BalanceAccountBankStatementsQueryOptions
    {
    }

    public class BalanceAccountBusinessLineRequest
    {
        public string IndustryCode { get; set; }
    }

    public class BalanceAccountTransactionQueryOptions
    {
        /// <summary>
        /// Month and Year are not nullable and read 0 when unset; Cursor can be null.
        /// </summary>
        public string Cursor { get; set; }
        public int Month { get; set; }
        public int Year { get; set; }
    }

    public class DefaultTransactionAccountInfo
    {
        /// <summary>
        /// Both identifiers are strings, so their values are kept exactly as given, with no
        /// conversion to a number.
        /// </summary>
        public string ExternalBalanceAccountId { get; set; }
        public string ExternalIssuedCardId { get; set; }
    }

    public class ExpenseLimitRaiseModel
    {
    }

    public class ExpenseReportAutoAccounting
    {
    }

    public class InternalRecipientsModel
    {
        /// <summary>
        /// RecipientsType and Recipients are separate members, so the list of strings is held
        /// whatever RecipientsType holds.
        /// </summary>
        public ImportAknowledgementInternalRecipientsType RecipientsType { get; set; }
        public List<string> Recipients { get; set; }
    }

    public class MissionOrderValidationCustomNotification
    {
    }

    public class UserMailNotifyResult
    {
    }

    public class WriteParameters
    {
    }

}
