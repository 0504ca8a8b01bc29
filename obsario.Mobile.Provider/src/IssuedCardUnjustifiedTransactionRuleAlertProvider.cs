/*
 * Writes alert models to the local table one at a time and removes all alerts of a card with a
 * single delete; both run synchronously and return a task that is already complete.
 */
using obsario.Model;
using obsario.Provider;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZendaNoFramework;

namespace obsario.Mobile.Provider
{
	/// <summary>
	/// The alerts raised on a card by its unjustified-transaction rules (IssuedCardUnjustifiedTransactionRuleAlerts).
	/// </summary>
	public class IssuedCardUnjustifiedTransactionRuleAlertProvider : IIssuedCardUnjustifiedTransactionRuleAlertProvider
	{
		[InjectField]
		private IDbProvider dbProvider;

		public Task DeleteAllAsync(int issuedCardId)
		{
			// Removes every alert of the card; a card with no alerts simply changes no rows.
			dbProvider.Get().Execute("delete from IssuedCardUnjustifiedTransactionRuleAlerts where IssuedCardId = ?", issuedCardId);
			return Task.CompletedTask;
		}

		public Task SaveAsync(List<IssuedCardUnjustifiedTransactionRuleAlertModel> rules)
		{
			var db = dbProvider.Get();
			foreach (var rule in rules)
			{
				var row = rule.CopyTo<DbEntities.IssuedCardUnjustifiedTransactionRuleAlert>();
				// Id 0 marks a new alert: it gets the next key, and that key is written back to
				// the model, so saving the same model again updates instead of inserting.
				if (rule.Id == 0)
				{
					row.Id = db.Next<DbEntities.IssuedCardUnjustifiedTransactionRuleAlert>(a => a.Id);
					db.Insert(row);
					rule.Id = row.Id;
				}
				else
					db.Update(row);
			}
			return Task.CompletedTask;
		}
	}
}
