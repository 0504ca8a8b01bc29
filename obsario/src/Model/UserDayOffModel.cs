/*
 * Plain record of a user's day off from DateStart to DateEnd, with a half-day marker for each end,
 * a type, a colour and a nullable WorkedDay flag; no logic.
 */
using System;

namespace obsario.Model
{
  /// <summary>
  /// POJO for an item of type UserDayOff
  /// </summary>
  public class UserDayOffModel : obsarioModel
  {
    public string Color { get; set; }
    public DateTime DateEnd { get; set; }
    public DateTime DateStart { get; set; }
    public int ID { get; set; }
    public string MorningOrAfternoonEnd { get; set; }
    public string MorningOrAfternoonStart { get; set; }
    public string Type { get; set; }
    public int UserID { get; set; }
    public bool? WorkedDay { get; set; }
  }
}
