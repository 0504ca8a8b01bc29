/*
 * Contract for saving, deleting, listing and counting a user's pending expenses. Delete takes a
 * long id, while IsDeleted takes an int.
 */
using System.Collections.Generic;
using obsario.Model.Models;

namespace obsario.Model.Provider;

public interface IExpensePendingProvider
{
    /// <summary>
    /// Saves
    /// </summary>
    void Save(ExpensePendingModel expensePending);

    void Delete(long id);

    List<ExpensePendingDisplayModel> GetListByUser(int userId);

    bool IsDeleted(int expensePendingId);

    int Count(int userId);

    bool DocumentDoesNotExist(int userId);
}
