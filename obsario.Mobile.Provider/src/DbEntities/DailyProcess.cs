/*
 * Maps a DailyProcesses row for sqlite-net: a creation date plus nullable start and end times for
 * steps 2, 3 and 4, each null until set.
 */
using SQLite;
using System;

namespace obsario.Mobile.Provider.DbEntities
{
  [Table("DailyProcesses")]
  public class DailyProcess
  {
    /// <summary>
    /// No AutoIncrement, so the caller assigns each ID before insert.
    /// </summary>
    [PrimaryKey]
    public int ID { get; set; }
    public DateTime CreationDate { get; set; }
    public DateTime? Step2Start { get; set; }
    public DateTime? Step2End { get; set; }
    public DateTime? Step3Start { get; set; }
    public DateTime? Step3End { get; set; }
    public DateTime? Step4Start { get; set; }
    public DateTime? Step4End { get; set; }
  }
}
