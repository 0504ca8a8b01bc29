/*
 * Passes pending-expense saves, per-user lists and counts, and deletion checks by ID straight to
 * an injected provider. Only deletion involves the sync manager, which runs it inside a
 * transaction created with the model.
 */
using System;
using ZendaNoFramework;
using obsario.Attributes;
using obsario.Model;
using obsario.Model.Models;
using obsario.Model.Provider;
using System.Collections.Generic;

namespace obsario.Manager
{
    public class ExpensePendingManager : BaseManager, IExpensePendingManager
    {
        [InjectField]
        private IExpensePendingProvider expensePendingProvider;

        [InjectField]
        private ISyncManager syncManager;

        public void Save(ExpensePendingModel expensePending)
        {
            this.expensePendingProvider.Save(expensePending);
        }

        [ErrorContextResolver]
        public void Delete(ExpensePendingIDModel expensePending)
        {
            // Commit is reached only if the provider delete returns. An exception skips it, and
            // the using block disposes the uncommitted transaction.
            using (var t = this.syncManager.CreateTransaction(new object[] { expensePending }))
            {
                this.expensePendingProvider.Delete((long)expensePending.ID);
                t.Commit();
            }
        }

        public List<ExpensePendingDisplayModel> GetListByUser(int userId)
        {
            return expensePendingProvider.GetListByUser(userId);
        }

        public bool IsDeleted(int expensePendingId)
        {
            return this.expensePendingProvider.IsDeleted(expensePendingId);
        }

        public int Count(int userId)
        {
            return this.expensePendingProvider.Count(userId);
        }
    }       
}
