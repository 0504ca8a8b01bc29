/*
 * Scheduled move of a user to a new company and hierarchy entity, synced only while pending: the
 * initial condition requires Deleted, ChangeDone and ChangeAbandoned all to be null for the
 * {UserID} value. Derived flags compare PlannedDate and NewReportBlockingDate with the clock, and
 * three methods close the change by stamping one of those timestamps.
 */
using obsario.Attributes;
using System;

namespace obsario.Model
{
  [SyncEntity]
  [SyncInitialCondition("UserID = {UserID} and Deleted is null and ChangeDone is null and ChangeAbandoned is null")]
  public class UserCompanyChangeModel : obsarioModel
  {
    [SyncEntityField]
    [SyncEntityReference(typeof(CompanyModel))]
    public int ActualCompanyID { get; set; }

    [SyncEntityField]
    [SyncEntityReference(typeof(EntityModel))]
    public int ActualHierarchyID { get; set; }

    [SyncEntityField]
    public DateTime? ChangeAbandoned { get; set; }

    [SyncEntityField]
    public DateTime? ChangeDone { get; set; }

    [SyncEntityField]
    public DateTime? Deleted { get; set; }

    [SyncEntityIdentifier]
    [SyncEntityField]
    public int ID { get; set; }

    [SyncEntityField]
    [SyncEntityReference(typeof(CompanyModel))]
    public int NewCompanyID { get; set; }

    [SyncEntityField]
    [SyncEntityReference(typeof(EntityModel))]
    public int NewHierarchyID { get; set; }

    [SyncEntityField]
    public DateTime NewReportBlockingDate { get; set; }

    [SyncEntityField]
    public DateTime PlannedDate { get; set; }

    [SyncEntityField]
    public DateTime RequestDate { get; set; }

    [SyncEntityField]
    [SyncEntityReference(typeof(UserModel))]
    public int RequestedByUserID { get; set; }

    [SyncEntityField]
    public string UniqueID { get; set; }

    [SyncEntityField]
    public string UserData { get; set; }

    [SyncEntityField]
    [SyncEntityReference(typeof(UserModel))]
    public int UserID { get; set; }

    [SyncEntityField]
    public string UsersToNotify { get; set; }

    public string UserMail { get; set; }

    public string NewCompanyName { get; set; }

    public bool IsChangeDelayExcedeed
    {
      get
      {
        // Days truncates, so 59 days and 23 hours after PlannedDate gives 59 and false, while 60
        // full days gives true; a future PlannedDate gives a negative count and false.
        return (DateTime.Now - this.PlannedDate).Days >= 60;
      }
    }

    public string UserCulture { get; set; }

    public bool IsNewReportBlocked
    {
      // Compared with midnight today, so a blocking date later today at 09:00 is not yet blocked;
      // any earlier date is.
      get { return this.NewReportBlockingDate <= DateTime.Today; }
    }

    public bool IsPlannedDateExpired
    {
      get { return this.PlannedDate <= DateTime.Today; }
    }

    public void Cancel()
    {
      // Any one of these three stamps takes the row out of the initial sync condition.
      this.Deleted = DateTime.Now;
    }

    public void MarkChangeAsDone()
    {
      this.ChangeDone = DateTime.Now;
    }

    public void AbandonChange()
    {
      this.ChangeAbandoned = DateTime.Now;
    }
  }
}
