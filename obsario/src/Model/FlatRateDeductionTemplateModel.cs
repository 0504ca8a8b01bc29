/*
 * Describes a synced, account-scoped flat-rate deduction template. It registers
 * FlatRateDeductionTemplateAmountModel as a dependant entity and holds the dated amounts in
 * FlatRateDeductionTemplateAmounts. The initial condition keeps templates whose AccountID equals
 * {AccountID}.
 */
using obsario.Attributes;
using System;
using System.Collections.Generic;

namespace obsario.Model
{
    [SyncEntity]
    [SyncInitialCondition("AccountID = {AccountID}")]
    [RegisterDependantEntity(typeof(FlatRateDeductionTemplateAmountModel))]
    public class FlatRateDeductionTemplateModel : obsarioModel
    {
        [SyncEntityField]
        [SyncEntityReference(typeof(AccountModel))]
        public int AccountID { get; set; }
        [SyncEntityField]
        public DateTime CreationDate { get; set; }
        [SyncEntityField]
        public DateTime? Deleted { get; set; }
        [SyncEntityField]
        [SyncEntityIdentifier]
        public int ID { get; set; }
        [SyncEntityField]
        public string Name { get; set; }
        [SyncEntityField]
        public string UniqueID { get; set; }
        /// <summary>
        /// This list has no sync attribute, and the amounts sync as their own entity.
        /// </summary>
        public List<FlatRateDeductionTemplateAmountModel> FlatRateDeductionTemplateAmounts { get; set; }
    }
}
