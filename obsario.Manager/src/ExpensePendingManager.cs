/*
 * Passes pending-expense saves, lists, deleted checks, counts and document checks straight through
 * to the pending-expense provider, adding no logic of its own. Only deletion does more: it runs
 * inside a transaction that the sync manager creates for the item being deleted.
 */
namespace obsario.Manager
{
using System;
using System.Collections.Generic;
using System.Linq;
using Attributes;
using Model;
using Model.Models;
using Model.Provider;

public class ExpensePendingManager : BaseManager, IExpensePendingManager
{
    #region Fields
    private readonly IExpensePendingProvider expensePendingProvider;
    private readonly ISyncManager syncManager;
    #endregion

    #region Ctr
    public ExpensePendingManager(IExpensePendingProvider expensePendingProvider, ISyncManager syncManager)
    {
        this.expensePendingProvider = expensePendingProvider;
        this.syncManager = syncManager;
    }
    #endregion

    public void Save(ExpensePendingModel expensePending)
    {
        expensePendingProvider.Save(expensePending);
    }

    [ErrorContextResolver]
    public void Delete(ExpensePendingIDModel expensePending)
    {
        // Commit runs only after the provider delete returns. If the delete throws, Commit is
        // skipped and the using block disposes the transaction without committing it.
        using (var transaction = syncManager.CreateTransaction(expensePending))
        {
            expensePendingProvider.Delete(expensePending.ID);

            transaction.Commit();
        }
    }

    public List<ExpensePendingDisplayModel> GetListByUser(int userId)
    {
        return expensePendingProvider.GetListByUser(userId);
    }

    public bool IsDeleted(int expensePendingId)
    {
        return expensePendingProvider.IsDeleted(expensePendingId);
    }

    public int Count(int userId)
    {
        return expensePendingProvider.Count(userId);
    }
    public bool DocumentDoesNotExist(int userId)
    {
        return expensePendingProvider.DocumentDoesNotExist(userId);
    }
}
}
