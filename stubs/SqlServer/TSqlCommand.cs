// Part of the SQL Server stand-in: a DbCommand over NpgsqlCommand that rewrites the T-SQL the
// program's raw queries use before PostgreSQL sees them.
using System.Data;
using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using System.Text.RegularExpressions;
using Npgsql;
using NpgsqlTypes;

namespace Microsoft.EntityFrameworkCore
{
    public class TSqlCommand : DbCommand
    {
        private readonly NpgsqlCommand inner;
        private DbConnection connection;
        private TSqlTransaction? transaction;

        public TSqlCommand(NpgsqlCommand inner, DbConnection connection)
        {
            this.inner = inner;
            this.connection = connection;
        }

        [AllowNull]
        public override string CommandText { get; set; } = string.Empty;
        public override int CommandTimeout { get => inner.CommandTimeout; set => inner.CommandTimeout = value; }
        public override CommandType CommandType { get => inner.CommandType; set => inner.CommandType = value; }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get => inner.UpdatedRowSource; set => inner.UpdatedRowSource = value; }
        protected override DbParameterCollection DbParameterCollection => inner.Parameters;

        protected override DbConnection? DbConnection
        {
            get => connection;
            set => connection = value!;
        }

        protected override DbTransaction? DbTransaction
        {
            get => transaction;
            set
            {
                transaction = (TSqlTransaction?)value;
                inner.Transaction = transaction?.Inner;
            }
        }

        /// <summary>
        /// [NAME] to a lowercase quoted name, the database part of [DB].[dbo].[NAME] dropped,
        /// IsNull to coalesce, getdate() to localtimestamp, as 'alias' to as "alias".
        /// </summary>
        public static string Translate(string sql)
        {
            // Unlike SqlCommand, which sends its text as written, this command rewrites it on
            // every run. For example, [DB].[dbo].[Item] becomes [dbo].[Item] and then
            // "dbo"."item", and IsNull(a, 0) becomes coalesce(a, 0).
            sql = Regex.Replace(sql, @"\[\w+\]\.(\[dbo\]\.)", "$1", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\[(\w+)\]", m => "\"" + m.Groups[1].Value.ToLowerInvariant() + "\"");
            sql = Regex.Replace(sql, @"\bIsNull\(", "coalesce(", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\bgetdate\(\)", "localtimestamp", RegexOptions.IgnoreCase);
            return Regex.Replace(sql, @"\bas\s+'(\w+)'", "as \"$1\"", RegexOptions.IgnoreCase);
        }

        private void TranslateForPostgreSql()
        {
            inner.CommandText = Translate(CommandText);
            foreach (NpgsqlParameter parameter in inner.Parameters)
            {
                // Untyped, as SQL Server would take a string: PostgreSQL converts it where it is used.
                if (parameter.Value is string)
                {
                    parameter.NpgsqlDbType = NpgsqlDbType.Unknown;
                }
            }
        }

        public override void Cancel() => inner.Cancel();
        public override void Prepare()
        {
            TranslateForPostgreSql();
            inner.Prepare();
        }
        protected override DbParameter CreateDbParameter() => inner.CreateParameter();

        public override int ExecuteNonQuery()
        {
            TranslateForPostgreSql();
            return inner.ExecuteNonQuery();
        }

        public override object? ExecuteScalar()
        {
            TranslateForPostgreSql();
            return inner.ExecuteScalar();
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            TranslateForPostgreSql();
            return inner.ExecuteReader(behavior);
        }

        protected override async Task<DbDataReader> ExecuteDbDataReaderAsync(CommandBehavior behavior, CancellationToken cancellationToken)
        {
            TranslateForPostgreSql();
            return await inner.ExecuteReaderAsync(behavior, cancellationToken);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                inner.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
