/*
 * Exercises GRN receipt, return and cancellation end to end through the HTTP API on the shared app
 * database. Each test makes its own supplier and items, saves a GRN with its lines and journal
 * posting, then checks stock, journal_entry rows and what the GRN endpoints report. Tests in one
 * xUnit collection do not run in parallel, so counts read before and after a call reflect only
 * that call.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using System.Threading.Tasks;
using Xunit;

namespace GardaZa.Tests
{
    [Collection("app")]
    public class GrnTests : AppTests
    {
        public GrnTests(AppFactory app) : base(app)
        {
        }

        /// <summary>Saves a GRN of the given lines as the AddGrn page does, then posts it to the journal.</summary>
        private async Task<int> SaveGrn(string grnNo, int supplierId, int status, params (int itemId, decimal qty)[] lines)
        {
            // Status 2 is received stock and status 4 a return, as the tests below show by stock
            // going up and then down.
            var saved = await client.PostAsJsonAsync("api/GrnApi/AddNewGrn", new
            {
                grnNo, grnDate = "2026-03-01", invoiceNo = "INV-" + grnNo, grnTypeId = 1, airlineSupplierId = supplierId,
                remark = "by test", grnStatusId = status
            });
            int grnId = await saved.Content.ReadFromJsonAsync<int>();
            // The keys use the grn.X and grnDetails[i].X shape, which MVC form binding reads as an
            // object and an indexed list for the journal action.
            var form = new Dictionary<string, string>
            {
                ["grn.GrnId"] = grnId.ToString(), ["grn.GrnNo"] = grnNo, ["grn.GrnStatusId"] = status.ToString(),
                ["grn.AirlineSupplierId"] = supplierId.ToString()
            };
            for (int i = 0; i < lines.Length; i++)
            {
                (await client.PostAsJsonAsync("api/GrnApi/AddNewGrnDetail", new
                {
                    grnId, itemId = lines[i].itemId, binId = 1, qty = lines[i].qty, expiryDate = "2027-01-31"
                })).EnsureSuccessStatusCode();
                form[$"grnDetails[{i}].ItemId"] = lines[i].itemId.ToString();
                form[$"grnDetails[{i}].Qty"] = lines[i].qty.ToString();
            }
            (await client.PostAsync("api/JournalApi/AddGRNJournalEntry", new FormUrlEncodedContent(form))).EnsureSuccessStatusCode();
            return grnId;
        }

        [Fact]
        public async Task ReceivedGrnRaisesStockAndIsListedShownAndCancelled()
        {
            int supplierId = app.NewSupplier();
            int soda = await AppFactory.AddItem(client, "SODA-1", supplierId);
            int nuts = await AppFactory.AddItem(client, "NUTS-1", supplierId);

            // With soda 24 and nuts 6.5 on status 2, stock should be 24 and 6.5, with one type-5
            // journal entry per line, two in all.
            int grnId = await SaveGrn("GRN-A1", supplierId, 2, (soda, 24), (nuts, 6.5m));

            Assert.Equal(24m, app.StockOf(soda));
            Assert.Equal(6.5m, app.StockOf(nuts));
            // count(*) comes back as bigint, boxed as long, so the expectation must be 2L for
            // Assert.Equal to match.
            Assert.Equal(2L, app.Sql("SELECT count(*) FROM journal_entry WHERE reference_id = 'GRN-A1' AND transaction_type_id = 5"));

            var all = await client.GetFromJsonAsync<JsonElement>("api/GrnApi/GetAllGrn");
            // GetAllGrn reports ids as strings, so the int id is compared as text.
            Assert.Contains(all.EnumerateArray(), g => g.GetProperty("grnId").GetString() == grnId.ToString());
            var header = await client.GetFromJsonAsync<JsonElement>($"api/GrnApi/GetGrnBasicInfo?id={grnId}");
            Assert.Equal("GRN-A1", header.GetProperty("grnNumber").GetString());
            Assert.Equal("INV-GRN-A1", header.GetProperty("invoiceNumber").GetString());
            Assert.Equal("Purchase", header.GetProperty("grnType").GetString());
            Assert.Equal("Received", header.GetProperty("grnStatus").GetString());
            var lines = await client.GetFromJsonAsync<JsonElement>($"api/GrnApi/GetGrnDetailsBasicInfo?id={grnId}");
            Assert.Equal(2, lines.GetArrayLength());
            Assert.Equal("SODA-1", lines[0].GetProperty("itemCode").GetString());
            // AddItem gives every item uomId 1, which reports as EA.
            Assert.Equal("EA", lines[0].GetProperty("unit").GetString());
            Assert.Equal(24m, lines[0].GetProperty("receivedQuantity").GetDecimal());
            Assert.StartsWith("2027-01-31", lines[0].GetProperty("expiryDate").GetString());

            (await client.PostAsync($"api/GrnApi/CancelGrn?id={grnId}", null)).EnsureSuccessStatusCode();
            header = await client.GetFromJsonAsync<JsonElement>($"api/GrnApi/GetGrnBasicInfo?id={grnId}");
            Assert.Equal("Refused", header.GetProperty("grnStatus").GetString());
            // The status is read straight from the table: cancelling stored status 5.
            Assert.Equal(5, app.Sql($"SELECT grn_status_id FROM grn WHERE grn_id = {grnId}"));
        }

        [Fact]
        public async Task ReturnedGrnLowersStock()
        {
            int supplierId = app.NewSupplier();
            int wine = await AppFactory.AddItem(client, "WINE-1", supplierId);
            await SaveGrn("GRN-B1", supplierId, 2, (wine, 12));

            // Worked stock: 12 received on GRN-B1, then 5 returned on GRN-B2 with status 4, leaves
            // 12 - 5 = 7.
            await SaveGrn("GRN-B2", supplierId, 4, (wine, 5));

            Assert.Equal(7m, app.StockOf(wine));
            // A return posts with transaction type 6, rather than the 5 of a receipt.
            Assert.Equal(1L, app.Sql("SELECT count(*) FROM journal_entry WHERE reference_id = 'GRN-B2' AND transaction_type_id = 6"));
        }

        [Fact]
        public async Task CancelOfAnUnknownGrnIsRefusedAndChangesNothing()
        {
            // The count is read first because other tests, such as the one that cancels GRN-A1,
            // may leave refused GRNs in the same database.
            long before = (long)app.Sql("SELECT count(*) FROM grn WHERE grn_status_id = 5");

            // 999999 is far above any id these tests create, so the service finds no GRN.
            var response = await client.PostAsync("api/GrnApi/CancelGrn?id=999999", null);

            Assert.Equal(HttpStatusCode.NotFound, response.StatusCode);
            Assert.Equal(before, app.Sql("SELECT count(*) FROM grn WHERE grn_status_id = 5"));
        }
    }
}
