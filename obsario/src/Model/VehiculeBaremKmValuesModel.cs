/*
 * Holds one rate line of a mileage scale: an amount and an older amount in one currency, valid for
 * a date window, a kilometre band and a horsepower band. Each line links back to its scale and a
 * vehicle type, and optionally to a fuel. It has no logic; the bounds are plain values and nothing
 * here checks that start is below end.
 */
using obsario.Attributes;
using System;

namespace obsario.Model
{
    [SkipTypeScriptResourceGeneration]
    [SyncEntity]
    public class VehiculeBaremKmValuesModel : obsarioModel
    {
        #region properties

        [SyncEntityField]
        public decimal Amount { get; set; }

        [SyncEntityField]
        public decimal AmountOld { get; set; }

        [SyncEntityField]
        public DateTime AppliesFrom { get; set; }

        /// <summary>
        /// Nullable unlike AppliesFrom, so a line can have a start date with no end date.
        /// </summary>
        [SyncEntityField]
        public DateTime? AppliesUntil { get; set; }

        [SyncEntityField]
        [SyncEntityReference(typeof(DeviseModel))]
        public long DeviseID { get; set; }
        
        [SyncEntityField]
        [SyncEntityIdentifier]
        public int ID { get; set; }

        [SyncEntityField]
        public int KmEnd { get; set; }

        /// <summary>
        /// Spelled with a lower-case s, unlike KmEnd; code that looks the name up must use this
        /// exact casing.
        /// </summary>
        [SyncEntityField]
        public int Kmstart { get; set; }

        [SyncEntityField]
        public short NbCvFrom { get; set; }

        [SyncEntityField]
        public short NbCvUntil { get; set; }

        [SyncEntityField]
        public string UniqueID { get; set; }

        [SyncEntityField]
        [SyncEntityReference(typeof(VehiculeBaremKmModel))]
        public int VehiculeBaremKmID { get; set; }

        /// <summary>
        /// Nullable, so a line may apply without naming any fuel.
        /// </summary>
        [SyncEntityField]
        [SyncEntityReference(typeof(VehiculeFuelModel))]
        public int? VehiculeFuelID { get; set; }

        [SyncEntityField]
        [SyncEntityReference(typeof(VehiculeTypeModel))]
        public int VehiculeTypeID { get; set; }

        /// <summary>
        /// The only property here without SyncEntityField, so it is not among the fields marked for
        /// sync.
        /// </summary>
        public decimal? ExpenseToBaremConvRate { get; set; }

        #endregion
    }
}
