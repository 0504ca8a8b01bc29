using obsario.Model;
using obsario.Model.Models;
using System.Collections.Generic;

namespace obsario.Manager
{
    /// <summary>
    /// Manages pending expenses, which are captured before they become full expenses.
    /// </summary>
    public interface IExpensePendingManager : In2fManager
    {
        void Save(ExpensePendingModel expensePending);

        void Delete(ExpensePendingIDModel expensePending);

        List<ExpensePendingDisplayModel> GetListByUser(int userId);
        /// <summary>
        /// Returns true when the user's pending expenses lack their document.
        /// </summary>
        bool DocumentDoesNotExist(int userId);

        /// <summary>
        /// Verify if an expense pending has been delete
        /// </summary>
        /// <param name="expensePendingId">The id of the expense pending</param>
        /// <returns>If the expense pending has been delete or not</returns>
        bool IsDeleted(int expensePendingId);
        /// <summary>
        /// Counts the pending expenses of the user.
        /// </summary>
        int Count(int userId);
    }
}
