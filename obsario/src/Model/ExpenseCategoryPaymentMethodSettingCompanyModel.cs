/*
 * Declares a synced row that links one payment method setting to one company and has its own
 * Deleted timestamp.
 */
using System;
using obsario.Attributes;
using System.Linq;

namespace obsario.Model
{
    /// <summary>
    /// A row qualifies only for {CompanyID} and only while the parent setting's Deleted is null;
    /// the row's own Deleted column is not tested.
    /// </summary>
    [SyncEntity]
    [SyncInitialCondition("CompanyID = {CompanyID} and exists (select * from [ExpenseCategoryPaymentMethodSettings] where [ExpenseCategoryPaymentMethodSettings].ID = [ExpenseCategoryPaymentMethodSettingCompanies].ExpenseCategoryPaymentMethodSettingId and [ExpenseCategoryPaymentMethodSettings].Deleted is null)")]
    public class ExpenseCategoryPaymentMethodSettingCompanyModel : obsarioModel
    {
        [SyncEntityField]
        [SyncEntityReference(typeof(CompanyModel))]
        public int CompanyID { get; set; }

        [SyncEntityField]
        public DateTime? Deleted { get; set; }

        [SyncEntityField]
        [SyncEntityReference(typeof(ExpenseCategoryPaymentMethodSettingModel))]
        public int ExpenseCategoryPaymentMethodSettingId { get; set; }

        [SyncEntityField]
        [SyncEntityIdentifier]
        public int Id { get; set; }
    }
}
