/*
 * Grants an expense report type to an entity known only by EntityID. The sync condition keeps
 * grants whose EntityID is the {UserID} placeholder itself, or a parent of that user in
 * UserMemberships. This way, both direct and membership-based grants reach the user.
 */
using obsario.Attributes;
using System;

namespace obsario.Model
{
    [SyncEntity, SyncInitialCondition("EntityID = {UserID} or exists (select * from [UserMemberships] where [UserID] = {UserID} and Parents_ID = [ExpenseReportTypeGrantings].[EntityID])"), SkipTypeScriptResourceGeneration]
    public class ExpenseReportTypeGrantingModel : obsarioModel
    {
        [SyncEntityField]
        public int EntityID { get; set; }

        [SyncEntityField, SyncEntityReference(typeof(ExpenseReportTypeModel))]
        public int ExpenseReportTypeID { get; set; }

        [SyncEntityField, SyncEntityIdentifier]
        public int ID { get; set; }

        [SyncEntityField]
        public DateTime? LastModificationDate { get; set; }
    }
}
