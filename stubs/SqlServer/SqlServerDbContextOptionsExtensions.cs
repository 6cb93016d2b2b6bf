// Stand-in for the SQL Server provider of EF Core: SQL Server cannot run here, so UseSqlServer hands
// the context on to PostgreSQL through Npgsql, on a connection that turns the T-SQL of the program's
// raw queries into PostgreSQL when a command runs.
using System;
using Npgsql;

namespace Microsoft.EntityFrameworkCore
{
    public static class SqlServerDbContextOptionsExtensions
    {
        public static DbContextOptionsBuilder UseSqlServer(this DbContextOptionsBuilder optionsBuilder, string connectionString)
        {
            // SQL Server's datetime has no time zone: keep DateTime as timestamp without time zone.
            AppContext.SetSwitch("Npgsql.EnableLegacyTimestampBehavior", true);
            return optionsBuilder.UseNpgsql(new TSqlConnection(new NpgsqlConnection(connectionString)), contextOwnsConnection: true);
        }
    }
}
