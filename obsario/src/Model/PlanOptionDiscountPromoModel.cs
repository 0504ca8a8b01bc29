/*
 * A discount on a plan option reference. Its PlanOptionReferenceID matches
 * PlanOptionReferenceModel.ID, and those discounts are collected in
 * PlanOptionReferenceModel.Promoes. It has an optional account, a date window, a lifetime flag and
 * minimum commitment and user counts.
 */
using obsario.Attributes;

using System;

namespace obsario.Model
{
    [SkipTypeScriptResourceGeneration]
    public class PlanOptionDiscountPromoModel : obsarioModel
    {
        public int ID { get; set; }
        public int PlanOptionReferenceID { get; set; }
        public int? AccountID { get; set; }
        public decimal DiscountPercentage { get; set; }
        public DateTime AppliesFromDateIncluded { get; set; }
        public DateTime AppliesUntilDateIncluded { get; set; }
        public bool IsLifeTimeValid { get; set; }
        public string Comment { get; set; }
        public short MinMonthCommitmentRequired { get; set; }
        public short MinUserRequired { get; set; }
    }
}
