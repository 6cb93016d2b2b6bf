/*
 * Runs raw SQL on a DbContext's own connection and maps each result row onto a new T by matching
 * column names to T's properties. The data handlers use it both for report queries and for INSERT
 * and UPDATE statements; those return no rows, so such calls yield an empty list that the callers
 * ignore. Because the command joins the context's current transaction, raw statements issued after
 * BeginTransaction commit or roll back together with the EF changes.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace GardaZa.DataServices
{
    public static class Helper
    {
        public static List<T> ExecuteQuery<T>(this DbContext db, string query) where T : class, new()
        {
            // Passes null for the parameters, so the statement runs with none bound.
            return ExecuteQuery<T>(db, query, null);
        }

        public static List<T> ExecuteQuery<T>(this DbContext db, string query, IDictionary<string, object> parameters) where T : class, new()
        {
            using (var command = db.Database.GetDbConnection().CreateCommand())
            {
                command.CommandText = query;
                command.CommandType = CommandType.Text;
                // Enlists the command in the transaction the context has open; this is null when
                // no transaction is open.
                command.Transaction = db.Database.CurrentTransaction?.GetDbTransaction();
                if (parameters != null)
                {
                    foreach (var pair in parameters)
                    {
                        var parameter = command.CreateParameter();
                        parameter.ParameterName = pair.Key;
                        // A null value is sent as DBNull.Value, which is how ADO.NET passes SQL
                        // NULL.
                        parameter.Value = pair.Value ?? DBNull.Value;
                        command.Parameters.Add(parameter);
                    }
                }
                db.Database.OpenConnection();
                using (var dataReader = command.ExecuteReader())
                {
                    var entityList = new List<T> { };
                    // DeclaredOnly limits the mapping to properties declared on T itself;
                    // inherited properties are never set.
                    var properties = new T().GetType().GetProperties(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).ToList();
                    while (dataReader.Read())
                    {
                        var newT = new T();
                        for (int i = 0; i < dataReader.FieldCount; i++)
                        {
                            var name = dataReader.GetName(i);
                            // The match ignores case, so a column aliased 'itemCode' fills a
                            // property named ItemCode; columns with no matching property are
                            // skipped.
                            var prop = properties.FirstOrDefault(a => a.Name.ToLower().Equals(name.ToLower()));
                            if (prop != null)
                            {
                                // The reader value is assigned as it is, so its type must fit the
                                // property's type; a NULL column sets null.
                                var val = dataReader.IsDBNull(i) ? null : dataReader[i];
                                prop.SetValue(newT, val, null);
                            }
                        }
                        entityList.Add(newT);
                    }
                    return entityList;
                }
            }
        }
    }
}
