/*
 * Maps the stores tables for EF Core. The options constructor serves the injected context that the
 * controllers receive. A context made with the parameterless constructor configures itself in
 * OnConfiguring from appsettings.json and environment variables. Either way, the context gets
 * snake-case names.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;

namespace GardaZa.Infrastructure.Entitites
{
    /// <summary>
    /// The stores database. Snake-case names under schema dbo give the names the raw SQL uses.
    /// </summary>
    public class SLCIHSContext : DbContext
    {
        public SLCIHSContext()
        {
        }

        public SLCIHSContext(DbContextOptions<SLCIHSContext> options) : base(options)
        {
        }

        public virtual DbSet<AirlineSupplier> AirlineSupplier { get; set; }
        public virtual DbSet<App> App { get; set; }
        public virtual DbSet<AppRoleUser> AppRoleUser { get; set; }
        public virtual DbSet<Grn> Grn { get; set; }
        public virtual DbSet<GrnDetails> GrnDetails { get; set; }
        public virtual DbSet<GrnType> GrnType { get; set; }
        public virtual DbSet<Issue> Issue { get; set; }
        public virtual DbSet<IssueDetails> IssueDetails { get; set; }
        public virtual DbSet<Item> Item { get; set; }
        public virtual DbSet<JournalEntry> JournalEntry { get; set; }
        public virtual DbSet<StatusMaster> StatusMaster { get; set; }
        public virtual DbSet<StockLog> StockLog { get; set; }

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            // Created without options (DataProcAuth): read the same connection string as Startup.
            if (!optionsBuilder.IsConfigured)
            {
                // Environment variables are added after the JSON file and so override it.
                // AppFactory sets ConnectionStrings__VALVIVELDatabase, which reads as
                // ConnectionStrings:VALVIVELDatabase.
                IConfiguration configuration = new ConfigurationBuilder()
                    .SetBasePath(AppContext.BaseDirectory)
                    .AddJsonFile("appsettings.json")
                    .AddEnvironmentVariables()
                    .Build();
                optionsBuilder.UseSqlServer(configuration.GetConnectionString("VALVIVELDatabase"));
            }
            // This line sits outside the check, so both ways of configuring agree on names:
            // GrnDetails becomes grn_details, and AirlineSupplierId becomes airline_supplier_id.
            optionsBuilder.UseSnakeCaseNamingConvention();
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            modelBuilder.HasDefaultSchema("dbo");
            // Bin, Stock and UnitOfMeasurement have no DbSet, so they are registered here to be
            // part of the model.
            modelBuilder.Entity<Bin>();
            modelBuilder.Entity<Stock>();
            // The key is named explicitly because convention looks for Id or UnitOfMeasurementId,
            // not UomId.
            modelBuilder.Entity<UnitOfMeasurement>().HasKey(e => e.UomId);
        }
    }
}
