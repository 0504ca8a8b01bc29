/*
 * A locked report with its lock date and the name, mail and avatar id of a person tied to the
 * lock.
 */
using System;

namespace obsario.Model
{
  public class LockedReportModel
  {
    public int ReportID { get; set; }
    public DateTime LockDate { get; set; }
    public string Firstname { get; set; }
    public string Lastname { get; set; }
    public string Mail { get; set; }
    public string AvatarID { get; set; }
  }
}
