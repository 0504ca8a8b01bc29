/*
 * Wraps a balance account model as a pending-state event, exposing its ID.
 */
using obsario.Attributes;

namespace obsario.Model.DomainEvents.CardIssuing
{
    [SkipTypeScriptGeneration]
    public class BalanceAccountPendingDomainEvent : BaseDomainEvent
    {
        private readonly BalanceAccountModel balanceAccount;

        public BalanceAccountPendingDomainEvent(BalanceAccountModel model)
        {
            balanceAccount = model;
        }

        /// <summary>
        /// Read from the wrapped model on each access, so a null model throws here, not in the
        /// constructor.
        /// </summary>
        public int BalanceAccountId => balanceAccount.Id;
    }
}
