/*
 * Extensions that fetch a provider's connection as a SQLiteConnection and compute the next ID for
 * an entity's table as max(ID) plus 1, so a largest ID of 41 gives 42. Any exception from the
 * query makes the result 1.
 */
using SQLite;
using System;

namespace obsario.Mobile.Provider
{
    using obsario.Provider;

    internal static class SQLiteDbProviderExtentions
    {
        internal static SQLiteConnection Get(this IDbProvider dbProvider)
        {
            return dbProvider.GetConnection() as SQLiteConnection;
        }
        internal static int Next<T>(this SQLiteConnection cnx, Func<T, int> selector) where T : class, new()
        {
            string sql = "select max(ID) from " + cnx.Table<T>().Table.TableName;
            try
            {
                return cnx.ExecuteScalar<int>(sql) + 1;
            }
            catch (Exception)
            {
                return 1;
            }
        }

        internal static long Next<T>(this SQLiteConnection cnx, Func<T, long> selector) where T : class, new()
        {
            string sql = "select max(ID) from " + cnx.Table<T>().Table.TableName;
            try
            {
                return cnx.ExecuteScalar<int>(sql) + 1;
            }
            catch (Exception)
            {
                return 1;
            }
        }
    }
}
