/*
 * Maps the pairing of UserID with WingmanID over a period to an SQLite table, keyed by ID. To is
 * nullable, so a period can have a start with no end.
 */
using System;
using SQLite;

namespace obsario.Mobile.Provider.DbEntities;

[Table("Wingmen")]
public class Wingman
{
    [PrimaryKey]
    public int ID { get; set; }
    public DateTime From { get; set; }
    public DateTime? To { get; set; }
    public int UserID { get; set; }
    public int WingmanID { get; set; }
    public bool? ForwardMailNotifications { get; set; }
}
