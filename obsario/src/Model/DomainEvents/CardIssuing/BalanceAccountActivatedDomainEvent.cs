/*
 * Wraps a balance account model as an activation event, exposing its ID.
 */
using obsario.Attributes;

namespace obsario.Model.DomainEvents.CardIssuing
{
    [SkipTypeScriptGeneration]
    public class BalanceAccountActivatedDomainEvent : BaseDomainEvent
    {
        private readonly BalanceAccountModel balanceAccount;

        public BalanceAccountActivatedDomainEvent(BalanceAccountModel model)
        {
            balanceAccount = model;
        }

        /// <summary>
        /// Reads the ID from the wrapped model on each access, so a null model fails here rather
        /// than at construction.
        /// </summary>
        public int BalanceAccountId => balanceAccount.Id;
    }
}
