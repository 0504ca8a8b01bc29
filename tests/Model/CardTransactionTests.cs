/*
 * Unit tests of how CardTransactionModel applies transaction events. Each test builds an
 * authorised transaction and applies one or two later events with rising sequence numbers. It then
 * checks status, amounts, justification and raised domain events.
 */
using obsario.Model;
using obsario.Model.DomainEvents.CardIssuing.Transactions;
using Xunit;

namespace obsario.Tests.Model;

public class CardTransactionTests
{
    /// <summary>
    /// Every test starts from this state: sequence number 1, Amount equal to OriginalAmount, card 7
    /// on balance account 3, and a server-platform context.
    /// </summary>
    private static CardTransactionModel createAuthorised(decimal amount)
    {
        var received = new TransactionEventReceived { Status = "Authorised", Amount = amount, OriginalAmount = amount, SequenceNumber = 1 };
        return CardTransactionModel.Create(received, new IssuedCardModel { Id = 7, BalanceAccountId = 3 }, new ObsarioContext(new ObsarioContextOptions { Platform = obsarioPlatform.Server }), 1, 1);
    }

    [Fact]
    public void CancelAfterCaptureIsIgnored()
    {
        var transaction = createAuthorised(20m);
        // Capture at sequence 2 makes the transaction a captured one of 20.
        transaction.UpdateTransaction(new TransactionEventReceived { Status = "Captured", OldStatus = "Authorised", Amount = 20m, SequenceNumber = 2 }, 1, 1);

        // A cancellation that arrives after the capture must change neither status nor amount.
        transaction.UpdateTransaction(new TransactionEventReceived { Status = "Cancelled", OldStatus = "Captured", Amount = 0m, SequenceNumber = 3 }, 1, 1);

        Assert.Equal("Captured", transaction.Status);
        Assert.Equal(20m, transaction.Amount);
    }

    [Fact]
    public void PartialCancelKeepsTheRestAuthorised()
    {
        var transaction = createAuthorised(50m);

        // Cancelling 20 of 50 leaves 30. The event's Amount and ReservedAmount of 30 become the
        // transaction's, and its status stays Authorised.
        transaction.UpdateTransaction(new TransactionEventReceived { Status = "Cancelled", OldStatus = "Authorised", Amount = 30m, ReservedAmount = 30m, SequenceNumber = 2 }, 1, 1);

        Assert.Equal("Authorised", transaction.Status);
        Assert.Equal(30m, transaction.Amount);
        Assert.Equal(30m, transaction.ReservedAmount);
    }

    [Fact]
    public void RefusedTransactionRaisesItsEventAndNeedsNoReceipt()
    {
        var transaction = createAuthorised(12m);

        // A refusal event carries no amount. The checks below look at the reason, the
        // justification state and the raised event.
        transaction.UpdateTransaction(new TransactionEventReceived { Status = "Refused", OldStatus = "Authorised", SequenceNumber = 2 }, 1, 1);

        Assert.Equal("Refused", transaction.RefusalReason);
        Assert.Equal("NoReceiptNeeded", transaction.JustificationStatus);
        Assert.Contains(transaction.DomainEvents, e => e is CardTransactionRefusedDomainEvent);
    }
}
