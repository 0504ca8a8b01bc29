/*
 * Carries the data needed to notify about one card transaction. It groups the transaction's
 * identity, date and merchant, two amount-currency pairs, the payment method, cardholder display
 * settings, the account, any refusal reason and the MCC.
 */
using System;
using obsario.Attributes;

namespace obsario.Model.Models;

[SkipTypeScriptGeneration]
public class CardTransactionForNotification
{
    public string UniqueId { get; set; }
    public DateTime TransactionDate { get; set; }
    public string Merchant { get; set; }

    /// <summary>
    /// The Original-prefixed fields form their own amount and currency, separate from Amount and
    /// CurrencyId below. Each currency is given as both a long ID and a unique-ID string.
    /// </summary>
    public decimal OriginalAmount { get; set; }
    public string OriginalCurrencyUniqueId { get; set; }
    public long OriginalCurrencyId { get; set; }
    public string OriginalCurrencySigle { get; set; }

    public decimal Amount { get; set; }
    public long CurrencyId { get; set; }
    public string CurrencyUniqueId { get; set; }

    public string PaymentMethodUniqueId { get; set; }
    public int PaymentMethodId { get; set; }
    public string PaymentMethodName { get; set; }

    /// <summary>
    /// The culture string and the currency-before-amount flag describe the cardholder, not the
    /// merchant.
    /// </summary>
    public int CardHolderId { get; set; }
    public string CardHolderCulture { get; set; }
    public bool CardHolderCurrencyBeforeAmount { get; set; }

    public int AccountId { get; set; }
    public string RefusalReason { get; set; }
    public string MCC { get; set; }
}
