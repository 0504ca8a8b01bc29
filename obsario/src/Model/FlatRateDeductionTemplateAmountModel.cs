/*
 * Describes a synced amount of a flat-rate deduction template that applies from a given date. The
 * initial condition selects amounts whose template belongs to the {AccountID} account, correlated
 * on FlatRateDeductionTemplateID.
 */
using obsario.Attributes;
using System;
using System.Linq;

namespace obsario.Model
{
    [SyncEntity]
    [SyncInitialCondition("exists (select * from FlatRateDeductionTemplates where AccountID = {AccountID} and [FlatRateDeductionTemplateAmounts].FlatRateDeductionTemplateID = ID)")]
    public class FlatRateDeductionTemplateAmountModel : obsarioModel
    {
        [SyncEntityField]
        public decimal Amount { get; set; }
        /// <summary>
        /// Several amounts can belong to one template, each with its own AppliesFrom date.
        /// </summary>
        [SyncEntityField]
        public DateTime AppliesFrom { get; set; }
        [SyncEntityField]
        [SyncEntityReference(typeof(FlatRateDeductionTemplateModel))]
        public int FlatRateDeductionTemplateID { get; set; }
        [SyncEntityField]
        [SyncEntityIdentifier]
        public int ID { get; set; }
    }
}
