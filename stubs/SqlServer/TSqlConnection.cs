// Part of the SQL Server stand-in: a thin DbConnection over NpgsqlConnection whose commands
// translate T-SQL to PostgreSQL when they run.
using System.Data;
using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using Npgsql;

namespace Microsoft.EntityFrameworkCore
{
    public class TSqlConnection : DbConnection
    {
        private readonly NpgsqlConnection inner;

        public TSqlConnection(NpgsqlConnection inner)
        {
            this.inner = inner;
        }

        [AllowNull]
        public override string ConnectionString { get => inner.ConnectionString; set => inner.ConnectionString = value; }
        public override string Database => inner.Database;
        public override string DataSource => inner.DataSource;
        public override string ServerVersion => inner.ServerVersion;
        public override ConnectionState State => inner.State;

        public override void ChangeDatabase(string databaseName) => inner.ChangeDatabase(databaseName);
        public override void Open() => inner.Open();
        public override Task OpenAsync(CancellationToken cancellationToken) => inner.OpenAsync(cancellationToken);
        public override void Close() => inner.Close();
        /// <summary>
        /// TSqlCommand casts its transaction to TSqlTransaction, so transactions must come from
        /// here.
        /// </summary>
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) => new TSqlTransaction(inner.BeginTransaction(isolationLevel), this);
        protected override DbCommand CreateDbCommand() => new TSqlCommand(inner.CreateCommand(), this);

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
