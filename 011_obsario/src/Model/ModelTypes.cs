using System;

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
        public DateTime? DeadLine { get; set; }
        public DateTime? LastInvalidKycReceivedDate { get; set; }
    }

    /// <summary>
    /// A webhook metadata entry: its key and the value read when none is stored.
    /// </summary>
    public class WebhookMetadataDesc
    {
        public string Key { get; set; }
        public string DefaultValue { get; set; }
    }

    /// <summary>
    /// What a transaction behaviour decided for a received event: whether it applies, and the
    /// status the transaction takes.
    /// </summary>
    public class CardTransactionMutationResult
    {
        public bool IsSuccess { get; set; }
        public string Status { get; set; }
    }

    public class AccountParamQueryOptions
    {
    }

    public class AccountValidationModel
    {
    }

    public class AccountingDisplayModel
    {
    }

    public class AccountingExportFileModel
    {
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
    }

    public class AdvancePaymentExportCombinedResult
    {
    }

    public class AdvancePaymentExportFileModel
    {
    }

    public class AdvancePaymentExportResultModel
    {
    }

    public class AdvancePaymentExtractModel
    {
    }

    public class AdvancePaymentFilesDisplayModel
    {
    }

    public class AdvancePaymentInfoModel
    {
    }

    public class AdvancePaymentManualQueryOptions
    {
    }

    public class AdvancePaymentRequestDisplayModel
    {
    }

    public class AdvancePaymentRequestUpdateDisplayModel
    {
    }

    public class AdvancePaymentSavedResult
    {
    }

    public class AdyenChangeCardPinRequest
    {
    }

    public class AdyenChangeCardPinResponse
    {
    }

    public class AdyenPublicKeyResponse
    {
    }

    public class AdyenRevealCardPinResponse
    {
    }

    public class AdyenRevealCardRequest
    {
    }

    public class AdyenRevealCardResponse
    {
    }

    public class AnalyticValue
    {
    }

    public class AppModule
    {
    }

    public class AuditEntryQueryOptions
    {
    }

    public class AuthMethodCardRequest
    {
    }

    public class AuthMethodCardResponse
    {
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
    }

    public class AxeExportFileModel
    {
    }

    public class AxeValeurQueryOptions
    {
    }

    public class BalanceAccountBalance
    {
    }

    public class BalanceAccountBalanceResult
    {
    }

    public class BalanceAccountBankStatementsQueryOptions
    {
    }

    public class BalanceAccountBusinessLineRequest
    {
    }

    public class BalanceAccountTransactionQueryOptions
    {
    }

    public class DefaultTransactionAccountInfo
    {
    }

    public class ExpenseLimitRaiseModel
    {
    }

    public class ExpenseReportAutoAccounting
    {
    }

    public class InternalRecipientsModel
    {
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
