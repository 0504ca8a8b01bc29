/*
 * Writes flat-rate deduction templates for the connected user's account. Save inserts or updates
 * each template row and rebuilds its amount rows inside one transaction, then reads the saved
 * templates back through Get. Remove marks a template with a deletion timestamp instead of
 * removing the row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using obsario.Model;
using obsario.Mobile.Provider.DbEntities;

namespace obsario.Mobile.Provider
{
    partial class FlatRateDeductionTemplateProvider
    {
        /// <summary>
        /// Soft delete of a template of the connected user's account; false when there is none.
        /// </summary>
        public bool Remove(int id)
        {
            var db = dbProvider.Get();
            // The Deleted is null condition makes a second removal of the same ID affect zero
            // rows, so it returns false. The AccountID condition keeps IDs from other accounts
            // from matching.
            return db.Execute("update FlatRateDeductionTemplates set Deleted = ? where ID = ? and AccountID = ? and Deleted is null", DateTime.Now, id, connectedUser.AccountID) > 0;
        }

        /// <summary>
        /// Inserts or updates each template of the connected user's account, and replaces its amounts.
        /// </summary>
        public List<FlatRateDeductionTemplateModel> Save(List<FlatRateDeductionTemplateModel> templates)
        {
            var db = dbProvider.Get();
            var ids = new List<int>();
            // sqlite-net's RunInTransaction rolls the whole batch back if any statement throws,
            // and then rethrows. The ids list is only read after the transaction has completed.
            db.RunInTransaction(() =>
            {
                foreach (var template in templates)
                {
                    var row = template.CopyTo<FlatRateDeductionTemplate>();
                    // The account always comes from the connected user, whatever the model
                    // carried.
                    row.AccountID = connectedUser.AccountID;
                    // ID 0 marks a new template. Any other ID is updated as an existing row.
                    if (template.ID == 0)
                    {
                        row.ID = db.Next<FlatRateDeductionTemplate>(t => t.ID);
                        row.CreationDate = DateTime.Now;
                        // A UniqueID already present in the model is kept through the insert. Only
                        // a missing or empty one gets a fresh GUID.
                        row.UniqueID = string.IsNullOrEmpty(row.UniqueID) ? Guid.NewGuid().ToString() : row.UniqueID;
                        db.Insert(row);
                    }
                    else
                        db.Update(row);
                    ids.Add(row.ID);
                    // Amounts are replaced, not merged. Every existing amount row of the template
                    // is deleted and each amount in the model is inserted with a new ID, so amount
                    // IDs in the model are ignored. A null amounts list leaves the template with
                    // no amounts.
                    db.Execute("delete from FlatRateDeductionTemplateAmounts where FlatRateDeductionTemplateID = ?", row.ID);
                    foreach (var amount in template.FlatRateDeductionTemplateAmounts ?? new List<FlatRateDeductionTemplateAmountModel>())
                    {
                        var amountRow = amount.CopyTo<FlatRateDeductionTemplateAmount>();
                        amountRow.ID = db.Next<FlatRateDeductionTemplateAmount>(a => a.ID);
                        amountRow.FlatRateDeductionTemplateID = row.ID;
                        db.Insert(amountRow);
                    }
                }
            });
            // The result follows the order of the input list, with each entry being what Get
            // returns for that saved ID.
            return ids.Select(Get).ToList();
        }
    }
}
