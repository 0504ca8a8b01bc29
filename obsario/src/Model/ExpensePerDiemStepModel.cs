/*
 * Describes one step of a per-diem record: a dated, geolocated point tied to its parent through
 * ExpensePerDiemID, with an offset for turning its local times into UTC. Properties tagged
 * SyncEntityField form the synchronized row. The expense list and the two UTC getters are plain
 * in-memory members.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using obsario.Attributes;

namespace obsario.Model
{
    /// <summary>
    /// A step is kept only when its parent ExpensePerDiems row matches the {AccountID} and {UserID}
    /// placeholders and has no Deleted value.
    /// </summary>
    [SyncEntity, SyncInitialCondition("exists (select * from [ExpensePerDiems] where [ExpensePerDiems].AccountID = {AccountID} and [ExpensePerDiems].AffectedUserID = {UserID} and [ExpensePerDiems].Deleted is null and [ExpensePerDiems].ID = [ExpensePerDiemSteps].ExpensePerDiemID)")
    , RegisterDependantEntity(typeof(ExpensePerDiemExpenseModel))]
    public class ExpensePerDiemStepModel : obsarioModel
    {
        [SyncEntityField]
        public string AddressComponent { get; set; }

        [SyncEntityField]
        public DateTime? BorderCrossingDate { get; set; }

        [SyncEntityField]
        public DateTime Date { get; set; }

        [SyncEntityField, SyncEntityReference(typeof(ExpensePerDiemModel))]
        public int ExpensePerDiemID { get; set; }

        [SyncEntityField, SyncEntityIdentifier]
        public int ID { get; set; } 

        [SyncEntityField]
        public decimal Latitude { get; set; } 

        [SyncEntityField]
        public decimal Longitude { get; set; }

        [SyncEntityField]
        public string PlaceID { get; set; }

        [SyncEntityField]
        public string PlaceLabel { get; set; }

        [SyncEntityField]
        public int StepOrder { get; set; }

        [SyncEntityField]
        public string UniqueID { get; set; } 

        /// <summary>
        /// The getters below treat this as minutes and subtract it from local times.
        /// </summary>
        [SyncEntityField]
        public int UtcOffset { get; set; }

        public List<ExpensePerDiemExpenseModel> ExpensePerDiemExpenses { get; set; }

        /// <summary>
        /// Subtracts the offset from Date. For example, Date 14:00 with UtcOffset 120 gives 12:00,
        /// and an offset of -300 moves 14:00 to 19:00.
        /// </summary>
        public DateTime UtcDate
        {
            get
            {
                return this.Date.AddMinutes(-this.UtcOffset);
            }
        }

        /// <summary>
        /// A null BorderCrossingDate yields default(DateTime), which is DateTime.MinValue, not
        /// null. Callers therefore cannot tell a missing date from that value.
        /// </summary>
        public DateTime UtcBorderCrossingDate
        {
            get
            {
                return this.BorderCrossingDate?.AddMinutes(-this.UtcOffset) ?? default(DateTime);
            }
        }
    }
}
