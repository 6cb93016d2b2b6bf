// Part of the SQL Server stand-in: a DbTransaction over NpgsqlTransaction that answers with the
// stand-in's connection, as the context expects of a transaction begun on it.
using System.Data;
using System.Data.Common;
using Npgsql;

namespace Microsoft.EntityFrameworkCore
{
    public class TSqlTransaction : DbTransaction
    {
        private readonly DbConnection connection;

        public TSqlTransaction(NpgsqlTransaction inner, DbConnection connection)
        {
            Inner = inner;
            this.connection = connection;
        }

        public NpgsqlTransaction Inner { get; }
        public override IsolationLevel IsolationLevel => Inner.IsolationLevel;
        protected override DbConnection DbConnection => connection;

        public override void Commit() => Inner.Commit();
        public override void Rollback() => Inner.Rollback();

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Inner.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
