/*
 * Records a cardholder's request to raise a card's spending limits, and its approval or refusal.
 * Create snapshots the current configuration limits as the Init values next to the requested ones,
 * sets status Waiting and raises a request event. Validate or Refuse then stamps the decision
 * date, approver and status and raises its own event. The Validated limits are what
 * IssuedCardModel.IncreaseConfigurationLimit copies into the card configuration.
 */
using obsario.Attributes;
using obsario.ClearingHouse;
using obsario.ClearingHouse.CardHolders.Shared.Requests;
using obsario.ClearingHouse.Invoices.Request;
using obsario.ClearingHouse.Invoices.UpdateInvoice;
using obsario.Extensions;
using obsario.Helpers;
using obsario.Model.DomainEvents.CardIssuing.IssuedCard;
using obsario.Model.Enums;
using obsario.Model.Models;
using System;

#nullable disable
namespace obsario.Model;

[SkipTypeScriptGeneration]
public class IssuedCardLimitIncreaseRequestModel : obsarioModel
{
    public int? ApprovingUserID { get; set; }

    public int CardHolderID { get; set; }

    public string Comment { get; set; }

    /// <summary>
    /// Holds the requested value. DailyLimitInit holds the configuration value at request time and
    /// DailyLimitValidated the approved one; the weekly, monthly and per-transaction groups follow
    /// the same pattern.
    /// </summary>
    public decimal? DailyLimit { get; set; }

    public decimal? DailyLimitInit { get; set; }

    public decimal? DailyLimitValidated { get; set; }

    public int Id { get; set; }

    public int IssuedCardId { get; set; }

    public decimal? MonthlyLimit { get; set; }

    public decimal? MonthlyLimitInit { get; set; }

    public decimal? MonthlyLimitValidated { get; set; }

    public decimal? PerTransactionLimit { get; set; }

    public decimal? PerTransactionLimitInit { get; set; }

    public decimal? PerTransactionLimitValidated { get; set; }

    public string RefusedComment { get; set; }

    public DateTime RequestDate { get; set; }

    public DateTime? RequestRefusedDate { get; set; }

    public DateTime? RequestValidatedDate { get; set; }

    public string Status { get; set; }

    public decimal? WeeklyLimit { get; set; }

    public decimal? WeeklyLimitInit { get; set; }

    public decimal? WeeklyLimitValidated { get; set; }

    /// <summary>
    /// Renvoi si la demande a une valeur modifier par rapport à la requete validé pour un des montants de plafond
    /// </summary>
    public bool HasBeenModified => (DailyLimit == DailyLimitValidated && WeeklyLimit == WeeklyLimitValidated &&
                                   MonthlyLimit == MonthlyLimitValidated &&
                                   PerTransactionLimit == PerTransactionLimitValidated) is false;

    /// <summary>
    /// For a virtual unique card only the per-transaction limit is kept; the daily, weekly and
    /// monthly requested and initial values are all left null. Example: requesting daily 1000 on
    /// such a card stores DailyLimit null.
    /// </summary>
    public static IssuedCardLimitIncreaseRequestModel Create(IssuedCardLimitIncreaseRequestRequest increaseRequest, int cardHolderId, IssuedCardConfigurationModel issuedCardConfiguration, bool isVirtualUnique, DateTime utcNow)
    {
        var issuedCardLimitIncreaseRequest = new IssuedCardLimitIncreaseRequestModel
        {
            DailyLimitInit = isVirtualUnique ? null : issuedCardConfiguration.DailyLimit,
            DailyLimit = isVirtualUnique ? null : increaseRequest.DailyLimit,
            MonthlyLimit = isVirtualUnique ? null : increaseRequest.MonthlyLimit,
            MonthlyLimitInit = isVirtualUnique ? null : issuedCardConfiguration.MonthlyLimit,
            WeeklyLimitInit = isVirtualUnique ? null : issuedCardConfiguration.WeeklyLimit,
            WeeklyLimit = isVirtualUnique ? null : increaseRequest.WeeklyLimit,
            PerTransactionLimitInit = issuedCardConfiguration.PerTransactionLimit,        
            PerTransactionLimit = increaseRequest.PerTransactionLimit,
            RequestDate = utcNow,
            Comment = increaseRequest.Comment,
            CardHolderID = cardHolderId,
            IssuedCardId = increaseRequest.IssuedCardId,
            Status = "Waiting"
        };

        issuedCardLimitIncreaseRequest.RaiseDomainEvent(new IssuedCardLimitIncreaseRequestDomainEvent(issuedCardLimitIncreaseRequest));
        return issuedCardLimitIncreaseRequest;
    }

    /// <summary>
    /// Copies all four requested limits into the Validated fields, nulls included, without checking
    /// the current Status. A validated null later leaves that card limit unchanged in
    /// IncreaseConfigurationLimit.
    /// </summary>
    public void Validate(IssuedCardLimitIncreaseRequestRequest increaseRequest, DateTime utcNow, int approvingUserID)
    {
        Status = "Validated";
        RequestValidatedDate = utcNow;
        DailyLimitValidated = increaseRequest.DailyLimit;
        MonthlyLimitValidated = increaseRequest.MonthlyLimit;
        WeeklyLimitValidated = increaseRequest.WeeklyLimit;
        PerTransactionLimitValidated = increaseRequest.PerTransactionLimit;
        ApprovingUserID = approvingUserID;
        RaiseDomainEvent(new IssuedCardLimitIncreaseRequestValidatedDomainEvent(this));
    }

    /// <summary>
    /// Leaves the requested and validated limits untouched and, like Validate, does not check the
    /// current Status.
    /// </summary>
    public void Refuse(IssuedCardLimitIncreaseRequestRequest increaseRequest, DateTime utcNow, int approvingUserID)
    {
        Status = "Refused";
        RefusedComment = increaseRequest.RefusedComment;
        RequestRefusedDate = utcNow;
        ApprovingUserID = approvingUserID;
        RaiseDomainEvent(new IssuedCardLimitIncreaseRequestRefusedDomainEvent(this));
    }
}
