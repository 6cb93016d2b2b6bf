/*
 * Integration tests for stock movement: issues, their cancellations, single journal entries,
 * stock-move logging and the stock page. Each test makes its own supplier and items through the
 * running app, calls its HTTP endpoints and then reads the database through app.Sql to check stock
 * and journal rows. SaveIssue drives the same three-step sequence as the issue pages. The tests
 * rely on sequential execution within the "app" collection: they share one database, and
 * assertions such as the newest journal id assume no other test writes in between.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using System.Threading.Tasks;
using Xunit;

namespace GardaZa.Tests
{
    [Collection("app")]
    public class IssueJournalStockTests : AppTests
    {
        public IssueJournalStockTests(AppFactory app) : base(app)
        {
        }

        /// <summary>
        /// Creates the item through the API, then sets its stock quantity directly in SQL. An
        /// UPDATE changes nothing when no row matches, so the later stock assertions depend on
        /// AddItem having created a stock row for the item.
        /// </summary>
        private async Task<int> ItemWithStock(string code, int supplierId, decimal qty)
        {
            int itemId = await AppFactory.AddItem(client, code, supplierId);
            app.Sql($"UPDATE stock SET qty = {qty} WHERE item_id = {itemId}");
            return itemId;
        }

        /// <summary>Saves an issue of the given lines as the issue pages do, then posts it to the journal.</summary>
        private async Task SaveIssue(string issueNo, string referenceNo, int supplierId, int status, params (int itemId, decimal qty)[] lines)
        {
            // The header is saved first because the detail calls and the journal form both need
            // the issue id it returns.
            var saved = await client.PostAsJsonAsync("api/IssueApi/AddNewIssue", new
            {
                issueNo, issueDate = "2026-04-01", airlineSupplierId = supplierId, referenceNo, statusMasterId = status
            });
            int issueId = await saved.Content.ReadFromJsonAsync<int>();
            var form = new Dictionary<string, string>
            {
                ["issue.IssueId"] = issueId.ToString(), ["issue.IssueNo"] = issueNo, ["issue.StatusMasterId"] = status.ToString(),
                ["issue.AirlineSupplierId"] = supplierId.ToString(), ["issue.ReferenceNo"] = referenceNo
            };
            // Each line is saved as a detail in bin 1 and also added to the journal form under
            // indexed names such as issueDetails[0].ItemId, which model binding reads as a list.
            for (int i = 0; i < lines.Length; i++)
            {
                (await client.PostAsJsonAsync("api/IssueApi/AddNewIssueDetail", new
                {
                    issueId, itemId = lines[i].itemId, binId = 1, qty = lines[i].qty
                })).EnsureSuccessStatusCode();
                form[$"issueDetails[{i}].ItemId"] = lines[i].itemId.ToString();
                form[$"issueDetails[{i}].Qty"] = lines[i].qty.ToString();
            }
            (await client.PostAsync("api/JournalApi/AddIssuanceJournalEntry", new FormUrlEncodedContent(form))).EnsureSuccessStatusCode();
        }

        [Fact]
        public async Task IssueLowersStockAndItsCancelGivesItBack()
        {
            int supplierId = app.NewSupplier();
            int meal = await ItemWithStock("MEAL-1", supplierId, 50);
            int cake = await ItemWithStock("CAKE-1", supplierId, 20);

            // Stock is 50 meal and 20 cake, so issuing 12 and 5 should leave 38 and 15.
            await SaveIssue("ISS-A1", null, supplierId, 1, (meal, 12), (cake, 5));

            Assert.Equal(38m, app.StockOf(meal));
            Assert.Equal(15m, app.StockOf(cake));
            // One journal row is expected per issued line, so two lines give two rows of type 7.
            Assert.Equal(2L, app.Sql("SELECT count(*) FROM journal_entry WHERE reference_id = 'ISS-A1' AND transaction_type_id = 7"));
            Assert.Equal(1, app.Sql("SELECT status_master_id FROM issue WHERE issue_no = 'ISS-A1'"));

            // Saving the same lines with status 3 and the first issue number as reference should
            // undo the issue, returning both items to their starting stock and writing type 8 rows
            // under the new number.
            await SaveIssue("ISS-A1C", "ISS-A1", supplierId, 3, (meal, 12), (cake, 5));

            Assert.Equal(50m, app.StockOf(meal));
            Assert.Equal(20m, app.StockOf(cake));
            Assert.Equal(2L, app.Sql("SELECT count(*) FROM journal_entry WHERE reference_id = 'ISS-A1C' AND transaction_type_id = 8"));
        }

        [Fact]
        public async Task JournalEntryMovesStockByItsTypeAndReturnsItsReference()
        {
            int supplierId = app.NewSupplier();
            string code = (string)app.Sql($"SELECT airline_supplier_code FROM airline_supplier WHERE airline_supplier_id = {supplierId}");
            int ice = await ItemWithStock("ICE-1", supplierId, 30);

            // Type 1 takes 8 from 30, leaving 22, and type 3 then adds 10, giving 32.
            var issued = await client.PostAsJsonAsync("api/JournalApi/AddJournalInfo",
                new { transactionTypeId = 1, airlineSupplierId = supplierId, itemId = ice, qty = 8 });
            Assert.Equal(22m, app.StockOf(ice));
            var received = await client.PostAsJsonAsync("api/JournalApi/AddJournalInfo",
                new { transactionTypeId = 3, airlineSupplierId = supplierId, itemId = ice, qty = 10 });
            Assert.Equal(32m, app.StockOf(ice));

            string reference = (await received.Content.ReadFromJsonAsync<JsonElement>()).GetProperty("id").GetString();
            DateTime today = DateTime.Now;
            // The expected reference is "J", the supplier code, then the unpadded local day, month
            // and year, then the new journal id. The id is appended through string concatenation
            // of the object that app.Sql returns.
            Assert.Equal($"J{code}{today.Day}{today.Month}{today.Year}" + app.Sql("SELECT max(journal_entry_id) FROM journal_entry"), reference);
            Assert.Equal(HttpStatusCode.OK, issued.StatusCode);
            Assert.Equal(reference, app.Sql("SELECT reference_id FROM journal_entry ORDER BY journal_entry_id DESC LIMIT 1"));
        }

        [Fact]
        public async Task JournalEntryForAnUnknownSupplierFailsAndMovesNothing()
        {
            // Supplier 999999 is assumed not to exist, so the call should fail with 500 and leave
            // stock at 30.
            int ice = await ItemWithStock("ICE-2", app.NewSupplier(), 30);

            var response = await client.PostAsJsonAsync("api/JournalApi/AddJournalInfo",
                new { transactionTypeId = 1, airlineSupplierId = 999999, itemId = ice, qty = 8 });

            Assert.Equal(HttpStatusCode.InternalServerError, response.StatusCode);
            Assert.Equal(30m, app.StockOf(ice));
        }

        [Fact]
        public async Task StockMoveAndReportTakeEachItemsOwnMovesAndTheMoveIsDatedToday()
        {
            int supplierId = app.NewSupplier();
            int gin = await ItemWithStock("GIN-1", supplierId, 9);
            int rum = await ItemWithStock("RUM-1", supplierId, 4);
            int vodka = await ItemWithStock("VODKA-1", app.NewSupplier(), 4);
            // Gin is issued 2 in total and rum 3 + 1 = 4. Vodka belongs to another supplier, so
            // the move for this supplier must not touch it.
            await SaveIssue("ISS-M1", null, supplierId, 1, (gin, 2), (rum, 3));
            await SaveIssue("ISS-M2", null, supplierId, 1, (rum, 1));
            var move = new { airLineId = supplierId.ToString(), startDate = "2026-01-01", endDate = "2099-12-31" };

            var response = await client.PostAsJsonAsync("api/StockApi/SetStockMove", move);
            // The move is run twice. The expected logs show the first call writing the negative
            // issued total (-2 gin, -4 rum) and the second call writing double that (-4, -8).
            await client.PostAsJsonAsync("api/StockApi/SetStockMove", move);

            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            Assert.Equal("-2.00 -4.00", app.Sql($"SELECT string_agg(qty::text, ' ' ORDER BY stock_log_id) FROM stock_log WHERE item_id = {gin}"));
            Assert.Equal("-4.00 -8.00", app.Sql($"SELECT string_agg(qty::text, ' ' ORDER BY stock_log_id) FROM stock_log WHERE item_id = {rum}"));
            Assert.Equal(0L, app.Sql($"SELECT count(*) FROM stock_log WHERE item_id = {vodka}"));
            // The last move date is compared with the UTC date, while the journal reference uses
            // the local date.
            Assert.Equal(DateTime.UtcNow.ToString("yyyy-MM-dd"), await client.GetStringAsync("api/StockApi/GetLastStockMoveDate"));

            var report = await client.PostAsJsonAsync("api/ItemApi/GetItemMoreDetails", move);
            var rows = await report.Content.ReadFromJsonAsync<JsonElement>();
            // Each row is flattened to "code total lastIssue move" and sorted, so the row order
            // the report returns does not matter. Rum's last issue is ISS-M2 and its move is the
            // newest value, -8.00.
            Assert.Equal(new[] { "GIN-1 2.00 ISS-M1 -4.00", "RUM-1 4.00 ISS-M2 -8.00" }, rows.EnumerateArray().Select(r => string.Join(" ",
                r.GetProperty("itemCode"), r.GetProperty("total_Issued"), r.GetProperty("last_Issue_No"), r.GetProperty("stock_Move"))).OrderBy(r => r));
        }

        [Fact]
        public async Task StockPageListsTheStockRows()
        {
            int itemId = await ItemWithStock("SALT-1", app.NewSupplier(), 17.5m);

            string html = await client.GetStringAsync("/Stock/Index");

            // The page is expected to format 17.5 with two decimals, as 17.50, beside the item id.
            Assert.Contains($"<tr><td>{itemId}</td><td>17.50</td>", html);
        }
    }
}
