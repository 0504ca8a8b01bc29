/*
 * Saves a pending expense by copying the model onto a row. On insert, the generated ID, creation
 * date and unique ID are written back to the model.
 */
using System;
using obsario.Model;
using obsario.Mobile.Provider.DbEntities;

namespace obsario.Mobile.Provider
{
    public partial class ExpensePendingProvider
    {
        /// <summary>
        /// Inserts a new pending expense (ID 0 gets the next ID) or updates the stored one.
        /// </summary>
        public void Save(ExpensePendingModel expensePending)
        {
            var db = dbProvider.Get();
            var row = expensePending.CopyTo<ExpensePending>();
            if (expensePending.ID == 0)
            {
                // The next ID is taken from the table's current IDs.
                row.ID = db.Next<ExpensePending>(e => e.ID);
                // Creation date and unique ID are filled only when the caller left them unset.
                if (row.CreationDate == default(DateTime))
                    row.CreationDate = DateTime.Now;
                if (string.IsNullOrEmpty(row.UniqueID))
                    row.UniqueID = Guid.NewGuid().ToString();
                db.Insert(row);
                // Written back so the caller's model matches the inserted row.
                expensePending.ID = row.ID;
                expensePending.CreationDate = row.CreationDate;
                expensePending.UniqueID = row.UniqueID;
            }
            else
                db.Update(row);
        }
    }
}
