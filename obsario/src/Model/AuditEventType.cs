/*
 * Lists audit event types as strings equal to their names: logins and connect-as attempts with
 * their failures, mobile sync, and entity added, restored, modified and deleted events.
 */
using obsario.Model;

namespace obsario.Model
{
	[StringEnum]
	public static class AuditEventType{
		public const string Login = "Login";
		public const string LoginFailed = "LoginFailed";
		public const string ConnectAs = "ConnectAs";
		public const string ConnectAsFailed = "ConnectAsFailed";
		public const string MobileSync = "MobileSync";
		public const string EntityAdded = "EntityAdded";
		public const string EntityRestored = "EntityRestored";
		public const string EntityModified = "EntityModified";
		public const string EntityDeleted = "EntityDeleted";
	}
}
