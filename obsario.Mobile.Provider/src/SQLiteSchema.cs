using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using SQLite;
using obsario.Mobile.Provider.DbEntities;

namespace obsario.Mobile.Provider
{
	/// <summary>
	/// Creates on an empty file the schema of the database the app downloads at sign-in: one table per
	/// [Table] entity, EntityEntity, the AxeValeurs_PaymentMethod / AxeValeurs_Client tables the raw SQL joins to
	/// AxeValeurs, and DB_VERSION set so MobileManager.EnsureDatabaseVersion runs no script twice.
	/// Seed data is not written here.
	/// </summary>
	public static class SQLiteSchema
	{
		/// <param name="databasePath">SQLite file; created when missing.</param>
		/// <param name="dbVersion">The version the scripts bring the file to (DbUpdate.Scripts.Count + 1).</param>
		public static void Create(string databasePath, int dbVersion)
		{
			using (var db = new SQLiteConnection(databasePath, false))
			{
				db.RunInTransaction(() =>
				{
					var entityTypes = typeof(SQLiteSchema).Assembly.GetTypes()
						.Where(t => t.IsClass && !t.IsAbstract && t.GetCustomAttribute<TableAttribute>() != null)
						.OrderBy(t => t.FullName);
					foreach (var type in entityTypes)
					{
						var mapping = db.GetMapping(type);
						// Entities with no column (the *AuditConfiguration markers) have no table.
						if (mapping.Columns.Length == 0)
							continue;
						// Entities_User and Entities_Company hold what a user or a company adds to
						// its Entities row (UserSave writes Entities_User without the shared columns).
						if (mapping.TableName.StartsWith("Entities_"))
							createSpecificTable(db, type, typeof(Entity), mapping.TableName);
						else
							db.CreateTable(type);
					}

					createSpecificTable(db, typeof(PaymentMethod), typeof(AxeValeur), "AxeValeurs_PaymentMethod");
					createSpecificTable(db, typeof(Client), typeof(AxeValeur), "AxeValeurs_Client");
					// The parent/child links UserProvider reads; the entity carries no [Table].
					db.CreateTable<EntityEntity>();

					db.Execute("delete from MobileDeviceParameters where Key = ?", "DB_VERSION");
					db.Insert(new MobileDeviceParameter { Key = "DB_VERSION", Value = dbVersion.ToString() });
				});
			}
		}

		/// <summary>
		/// The columns the entity has beyond its base table's, keyed by the base row's ID; columns
		/// already there (another entity of the same table) are kept.
		/// </summary>
		static void createSpecificTable(SQLiteConnection db, Type type, Type baseType, string tableName)
		{
			var baseColumns = new HashSet<string>(db.GetMapping(baseType).Columns.Select(c => c.Name), StringComparer.OrdinalIgnoreCase);
			var existing = new HashSet<string>(db.GetTableInfo(tableName).Select(c => c.Name), StringComparer.OrdinalIgnoreCase);
			var columns = db.GetMapping(type).Columns.Where(c => !baseColumns.Contains(c.Name)).ToList();
			if (existing.Count == 0)
				db.Execute($"create table \"{tableName}\" (\"ID\" integer primary key not null" + string.Concat(columns.Select(c => ", " + Orm.SqlDecl(c, false, false))) + ")");
			else
				foreach (var column in columns.Where(c => !existing.Contains(c.Name)))
					db.Execute($"alter table \"{tableName}\" add column " + Orm.SqlDecl(column, false, false));
		}
	}
}
