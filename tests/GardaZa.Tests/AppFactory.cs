using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.Testing;
using Npgsql;
using Xunit;

namespace GardaZa.Tests
{
    /// <summary>
    /// The program over Startup, on a database of its own loaded from src/Database/schema.sql.
    /// </summary>
    public class AppFactory : WebApplicationFactory<Startup>
    {
        private const string Host = "Host=localhost;Username=slcihs;Password=slcihs";
        public const string Database = Host + ";Database=slcihs_test;Search Path=dbo";
        private static int codes;

        public AppFactory()
        {
            // As the SQL Server stand-in does, before this process first uses Npgsql.
            AppContext.SetSwitch("Npgsql.EnableLegacyTimestampBehavior", true);
            using (var admin = new NpgsqlConnection(Host + ";Database=postgres"))
            {
                admin.Open();
                Run(admin, "DROP DATABASE IF EXISTS slcihs_test WITH (FORCE)");
                Run(admin, "CREATE DATABASE slcihs_test");
            }
            string dir = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "GardaZa.sln")))
            {
                dir = Path.GetDirectoryName(dir);
            }
            Sql(File.ReadAllText(Path.Combine(dir, "src", "Database", "schema.sql")));
            Environment.SetEnvironmentVariable("ConnectionStrings__VALVIVELDatabase", Database);
        }

        private static object Run(NpgsqlConnection connection, string sql)
        {
            using var command = new NpgsqlCommand(sql, connection);
            return command.ExecuteScalar();
        }

        /// <summary>Runs SQL on the test database and returns the first column of the first row.</summary>
        public object Sql(string sql)
        {
            using var connection = new NpgsqlConnection(Database);
            connection.Open();
            return Run(connection, sql);
        }

        /// <summary>A two-character code no other test has used.</summary>
        public static string NewCode()
        {
            int n = System.Threading.Interlocked.Increment(ref codes);
            return "" + (char)('A' + n / 26 % 26) + (char)('A' + n % 26);
        }

        public int NewSupplier()
        {
            return (int)Sql($"INSERT INTO airline_supplier (airline_supplier_code, airline_supplier_name, airline_supplier_status) VALUES ('{NewCode()}', 'Test Air', true) RETURNING airline_supplier_id");
        }

        /// <summary>Adds an item through api/ItemApi/AddNewItem and returns its id.</summary>
        public static async Task<int> AddItem(HttpClient client, string code, int supplierId)
        {
            var response = await client.PostAsJsonAsync("api/ItemApi/AddNewItem", new
            {
                itemCode = code, itemDecsiption = "Item " + code, uomId = 1, airlineSupplierId = supplierId,
                binId = 1, status = true, isExpiry = true
            });
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<int>();
        }

        /// <summary>Posts a form with the antiforgery token of the page it is on.</summary>
        public static async Task<string> PostForm(HttpClient client, string page, string action, Dictionary<string, string> fields)
        {
            string html = await client.GetStringAsync(page);
            fields["__RequestVerificationToken"] = Regex.Match(html, "__RequestVerificationToken\" type=\"hidden\" value=\"([^\"]+)\"").Groups[1].Value;
            var response = await client.PostAsync(action, new FormUrlEncodedContent(fields));
            return await response.Content.ReadAsStringAsync();
        }

        /// <summary>Signs in with the README account and returns the page it lands on.</summary>
        public static Task<string> SignIn(HttpClient client, string staffId = "S1001", string password = "stores-1001")
        {
            return PostForm(client, "/User/AppLogin", "/User/AppLogin",
                new Dictionary<string, string> { ["staffId"] = staffId, ["password"] = password });
        }

        public decimal StockOf(int itemId) => (decimal)Sql($"SELECT qty FROM stock WHERE item_id = {itemId}");
    }

    /// <summary>Tests over the one program of the "app" collection, each with its own client.</summary>
    public abstract class AppTests
    {
        protected readonly AppFactory app;
        protected readonly HttpClient client;

        protected AppTests(AppFactory app)
        {
            this.app = app;
            client = app.CreateClient();
        }
    }

    [CollectionDefinition("app")]
    public class AppCollection : ICollectionFixture<AppFactory>
    {
    }
}
