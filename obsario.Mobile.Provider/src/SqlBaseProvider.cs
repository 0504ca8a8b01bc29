/*
 * Base for the SQL providers, carrying the DC container and two SQL text helpers.
 * NullableBooleanCondition("Deleted", false) yields "(Deleted = 0 or Deleted is null)"; ToSql
 * doubles single quotes.
 */
using System;

namespace obsario.Mobile.Provider
{
    public class SqlBaseProvider : ZendaNoFramework.IDCObject
    {
        public ZendaNoFramework.IDCContainer DC { get; set; }

        public static string NullableBooleanCondition(string fieldName, bool value)
        {
            if (value)
                return fieldName + " = 1";
            else
                return String.Format("({0} = 0 or {0} is null)", fieldName);
        }

        public static string ToSql(string value)
        {
            if (value == null) return value;
            return value.Replace("'", "''");
        }
    }
}
