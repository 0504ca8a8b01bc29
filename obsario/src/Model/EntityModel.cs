/*
 * Sync entity for a record with a code, name and UniqueID, tied to an account. It adds a helper
 * that reads a creation timestamp out of UniqueID. The class conditions decide which entities a
 * connected user receives, and GetCreationDateFromUniquedID reads only UniqueID.
 */
using System;
using obsario;
using obsario.Attributes;
using System.Globalization;

namespace obsario.Model
{
	// Both conditions are the same union of four cases: entities of the {AccountID} account that
	// have no Entities_User row; the connected user's own Entities_User row; users for whom the
	// connected user is the WingmanID in Wingmen; and the connected user's own wingmen.
	[SkipTypeScriptGeneration]
	[SyncEntity]
	[SyncInitialCondition("exists\r\n(\r\n       -- Les structures du compte\r\n       select 1\r\n       from Entities es\r\n       left outer join Entities_User eus on es.ID = eus.ID\r\n       where [Entities].ID = es.ID and es.AccountID = {AccountID} and eus.ID is null\r\n       UNION\r\n       -- Le connectedUser\r\n       select 1\r\n       from Entities_User eu\r\n       where eu.ID = {UserID} and [Entities].ID = eu.ID\r\n       -- Ses délégations\r\n       UNION\r\n       select 1\r\n       from Wingmen w\r\n       where w.WingmanID = {UserID} and w.UserID = [Entities].ID\r\n       -- Les users qui ont une délégation sur le connectedUser\r\n       UNION\r\n       select 1\r\n       from Wingmen w\r\n       where w.UserID = {UserID} and w.WingmanID = [Entities].ID\r\n)")]
	[SyncResultCondition("exists\r\n(\r\n       -- Les structures du compte\r\n       select 1\r\n       from Entities es\r\n       left outer join Entities_User eus on es.ID = eus.ID\r\n       where [Entities].ID = es.ID and es.AccountID = {AccountID} and eus.ID is null\r\n       UNION\r\n       -- Le connectedUser\r\n       select 1\r\n       from Entities_User eu\r\n       where eu.ID = {UserID} and [Entities].ID = eu.ID\r\n       -- Ses délégations\r\n       UNION\r\n       select 1\r\n       from Wingmen w\r\n       where w.WingmanID = {UserID} and w.UserID = [Entities].ID\r\n       -- Les users qui ont une délégation sur le connectedUser\r\n       UNION\r\n       select 1\r\n       from Wingmen w\r\n       where w.UserID = {UserID} and w.WingmanID = [Entities].ID\r\n)")]
	public class EntityModel : obsarioModel
	{
		[SyncEntityField]
		[SyncEntityReference(typeof(AccountModel))]
		public int AccountID { get; set; }
		[SyncEntityField]
		public string Code { get; set; }
		[SyncEntityField]
		public DateTime? Deleted { get; set; }
		[SyncEntityField]
		[SyncEntityIdentifier]
		public int ID { get; set; }
		[SyncEntityField]
		public string Name { get; set; }
		[SyncEntityField]
		public string UniqueID { get; set; }

		public DateTime? GetCreationDateFromUniquedID()
		{
			// The length check protects the Substring calls below, which read up to index 14.
			if (UniqueID == null || UniqueID.Length < 15)
				return null;

			var cultureInfo = new CultureInfo("fr");
			DateTime creationDate;

			// Joins characters 0 to 7 and 9 to 14, skipping index 8 whatever it holds, into a
			// 14-character string. A UniqueID that starts with eight date digits, one separator
			// and six time digits parses; any non-digit or out-of-range part makes TryParseExact
			// fail.
			var isDateParsable = DateTime.TryParseExact(UniqueID.Substring(0, 8) + UniqueID.Substring(9, 6), "yyyyMMddHHmmss", cultureInfo, DateTimeStyles.None, out creationDate);

			if (isDateParsable)
				return creationDate;

			// An unparsable prefix gives null rather than an exception.
			return null;
		}
	}
}
