#nullable enable
using System;
using obsario.Attributes;
using obsario.Model.Enum;

namespace obsario.Model
{
/// <summary>
/// Synced per company: the initial condition keeps only values whose axis belongs to the synced
/// company. ID is left out of deep comparison, so two methods that differ only by ID compare equal.
/// </summary>
[SyncEntity]
[DeepComparable(IgnoredProperties = new[] { nameof(PaymentMethodModel.ID)})]
[SyncInitialCondition("exists (select * from [Axes] inner join [AxeValeurs] on [AxeValeurs].[AxeID] = [Axes].[ID] where [AxeValeurs].[ID] = [AxeValeurs_PaymentMethod].[ID] and CompanyID = {CompanyID})")]
public partial class PaymentMethodModel: AxeValeurModel
{
	[SyncEntityField]
	public string? AccountToChargedWhenUnauthorizedExpense { get; set; }
	[SyncEntityField]
	public string? AdditionalMatchingInfo { get; set; }
	[SyncEntityField]
	public string? CardNumber { get; set; }
    [SyncEntityField]
	public string? CounterPartAccountCorp { get; set; }
	[SyncEntityField]
	public bool IsDebitingCompany { get; set; }
	[SyncEntityField]
	public bool IsPro { get; set; }
	[SyncEntityField]
	public string? Type { get; set; }
    /// <summary>
    /// Need because extended from AxeValeurModel who be can disabled (then lose the SyncEntityIdentifier)
    /// </summary>
    [SkipComparison]
    [SyncEntityField, SyncEntityIdentifier(DefaultDisabled = true)]
	new public int ID { get => base.ID; set => base.ID = value; }
    
    // A plain field, not a synced property, so it is only set through
    // CreateObsarioCardPaymentMethod and is null on instances loaded by sync.
    string? cardHolderName; // Nullable and not set on the sync OBSARIO card
    // When cardHolderName is null the interpolation leaves it empty, e.g. "Card **** 1234 - ".
    public string GetDefaultCardPaymentMethodFullName(string nameTranslated)
    {
        return $"{nameTranslated} {CardNumber} - {cardHolderName}";
    }

    // Builds an unsaved company-card payment method. Only lastFour is shown; the card number is
    // masked as "**** " plus those digits.
    public static PaymentMethodModel CreateObsarioCardPaymentMethod(string lastFour, string cardHolderName, string cardType, string? tradCode, string? additionalMatchingInfo)
    {
        PaymentMethodModel obsaRioCardPaymentMethod = new PaymentMethodModel()
        {
            IsPro = true,
            IsDebitingCompany = true,
            CardNumber = $"**** {lastFour}",
            MakeCommentMandatory = false,            // Per diem choice, not available for card, and obsario only policy
            RestreintGrantings = true,               // Restrict to HolderName as the only one that can grant' (based from old one)
            TradCode = tradCode,
            cardHolderName = cardHolderName,
            AdditionalMatchingInfo = additionalMatchingInfo
        };

        // cardType must be "Virtual", "VirtualUnique" or "Physical". Any other value throws
        // NotImplementedException, so new card kinds need a case here and in IsOBSARIOCard.
        switch (cardType)
        {
            case "Virtual":
                // Code is the prefix and lastFour joined by an underscore, e.g. "N2FVM_1234". Two
                // cards of the same kind with the same last four get the same Code.
                obsaRioCardPaymentMethod.Code = _GetCardCode("N2FVM", lastFour);
                obsaRioCardPaymentMethod.Name = "NAME_CARD_VIRTUAL";
                obsaRioCardPaymentMethod.Type = "VirtualCardOBSARIO";
                break;
            case "VirtualUnique":
                obsaRioCardPaymentMethod.Code = _GetCardCode("N2FVU", lastFour);
                obsaRioCardPaymentMethod.Name = "NAME_CARD_VIRTUAL_UNIQUE";
                obsaRioCardPaymentMethod.Type = "VirtualUniqueCardOBSARIO";
                break;
            case "Physical":
                obsaRioCardPaymentMethod.Code = _GetCardCode("N2FP", lastFour);
                obsaRioCardPaymentMethod.Name = "NAME_CARD_PHYSICAL";
                obsaRioCardPaymentMethod.Type = "CardOBSARIO";
                break;
            default:
                throw new NotImplementedException();
        };

        return obsaRioCardPaymentMethod;
    }

    // Format is "{prefix}_{lastFour}", e.g. ("N2FP", "9876") gives "N2FP_9876".
    static string _GetCardCode(string cardInfoCode, string lastFour) => $"{cardInfoCode}_{lastFour}";

    // Also true for "BredCard", which the factory above never produces. Excluded from comparison
    // because it is derived from Type.
    [SkipComparison] 
    public bool IsOBSARIOCard => Type == "VirtualCardOBSARIO" || Type == "VirtualUniqueCardOBSARIO" || Type == "CardOBSARIO" || Type == "BredCard";
}
}
