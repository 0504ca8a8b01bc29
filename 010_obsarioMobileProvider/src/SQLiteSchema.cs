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
	/// [Table] entity, the AxeValeurs_PaymentMethod / AxeValeurs_Client tables the raw SQL joins to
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
						// Entities with no column (the *AuditConfiguration markers) have no table.
						if (db.GetMapping(type).Columns.Length == 0)
							continue;
						db.CreateTable(type);
					}

					createSpecificTable<PaymentMethod>(db, "AxeValeurs_PaymentMethod");
					createSpecificTable<Client>(db, "AxeValeurs_Client");

					db.Execute("delete from MobileDeviceParameters where Key = ?", "DB_VERSION");
					db.Insert(new MobileDeviceParameter { Key = "DB_VERSION", Value = dbVersion.ToString() });
				});
			}
		}

		/// <summary>
		/// The columns the entity has beyond AxeValeur's, keyed by the AxeValeurs ID.
		/// </summary>
		static void createSpecificTable<T>(SQLiteConnection db, string tableName)
		{
			var baseColumns = new HashSet<string>(db.GetMapping(typeof(AxeValeur)).Columns.Select(c => c.Name), StringComparer.OrdinalIgnoreCase);
			var columns = db.GetMapping(typeof(T)).Columns
				.Where(c => !baseColumns.Contains(c.Name))
				.Select(c => Orm.SqlDecl(c, false, false));
			db.Execute($"create table if not exists \"{tableName}\" (\"ID\" integer primary key not null" + string.Concat(columns.Select(c => ", " + c)) + ")");
		}
	}
}
