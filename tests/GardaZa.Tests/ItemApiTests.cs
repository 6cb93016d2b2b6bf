/*
 * Tests for the item endpoints: lookup by code, the supplier item report, duplicate-code refusal,
 * the signed-in edit form, and the seeded bin and unit lists. Items are created through
 * AppFactory.AddItem and checked both through the API's JSON and with direct SQL against the
 * shared database.
 */
using System;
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
    public class ItemApiTests : AppTests
    {
        public ItemApiTests(AppFactory app) : base(app)
        {
        }

        [Fact]
        public async Task AddedItemComesBackWithItsStockAndInTheSupplierReport()
        {
            int supplierId = app.NewSupplier();
            int itemId = await AppFactory.AddItem(client, "JUICE-1", supplierId);

            var general = await client.GetFromJsonAsync<JsonElement>("api/ItemApi/GetItemGeneralDetails?itemCode=JUICE-1");
            Assert.Equal(itemId, general.GetProperty("itemId").GetInt32());
            // The description asserted here is the one AddItem gives: "Item " followed by the
            // code.
            Assert.Equal("Item JUICE-1", general.GetProperty("itemDecsiption").GetString());
            Assert.Equal("EA", general.GetProperty("units").GetString());
            Assert.Equal(0m, general.GetProperty("quantity").GetDecimal());

            // The local date plus 23:59:59 makes the window end after the item was added today.
            string today = DateTime.Now.ToString("yyyy-MM-dd");
            var report = await client.PostAsJsonAsync("api/ItemApi/GetItemMoreDetails",
                new { airLineId = supplierId.ToString(), startDate = "2000-01-01", endDate = today + " 23:59:59" });
            var rows = await report.Content.ReadFromJsonAsync<JsonElement>();
            // The supplier is new and has only this item, so exactly one report row is expected.
            var row = Assert.Single(rows.EnumerateArray());
            Assert.Equal("JUICE-1", row.GetProperty("itemCode").GetString());
            Assert.Equal("EA", row.GetProperty("uomCode").GetString());
            Assert.Equal(0m, row.GetProperty("qty").GetDecimal());
        }

        [Fact]
        public async Task CodeInUseIsRefusedWhateverItsCase()
        {
            int supplierId = app.NewSupplier();
            await AppFactory.AddItem(client, "CUP-1", supplierId);

            // The lower-case code differs only in case from CUP-1. It must be refused with 400,
            // and a case-insensitive count must still find one row.
            var response = await client.PostAsJsonAsync("api/ItemApi/AddNewItem",
                new { itemCode = "cup-1", itemDecsiption = "Again", uomId = 1, airlineSupplierId = supplierId, binId = 1 });

            Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
            Assert.Contains("already in use", await response.Content.ReadAsStringAsync());
            Assert.Equal(1L, app.Sql("SELECT count(*) FROM item WHERE lower(item_code) = 'cup-1'"));
        }

        [Fact]
        public async Task UnknownItemCodeIsNotFound()
        {
            var response = await client.GetAsync("api/ItemApi/GetItemGeneralDetails?itemCode=NO-SUCH");
            Assert.Equal(HttpStatusCode.NotFound, response.StatusCode);
        }

        [Fact]
        public async Task ItemIsEditedThroughUpdateOnlyWhenSignedIn()
        {
            int supplierId = app.NewSupplier();
            await AppFactory.AddItem(client, "TEA-1", supplierId);
            var edit = new Dictionary<string, string>
            {
                ["ItemCode"] = "TEA-1", ["ItemDecsiption"] = "Green tea", ["AirlineSupplierId"] = supplierId.ToString(),
                ["UomId"] = "2", ["BinId"] = "3", ["Status"] = "false"
            };

            // Unsigned, the post ends on the sign-in page and the description keeps the value
            // AddItem gave it.
            Assert.Contains("<h1>Sign in</h1>", await AppFactory.PostForm(client, "/Item/EditItem/TEA-1", "/Item/Update", edit));
            Assert.Equal("Item TEA-1", app.Sql("SELECT item_decsiption FROM item WHERE item_code = 'TEA-1'"));

            await AppFactory.SignIn(client);
            await AppFactory.PostForm(client, "/Item/EditItem/TEA-1", "/Item/Update", edit);

            // After the edit, the row should carry the new unit, bin and status, and modified_user
            // should be S1001, the account SignIn uses when given no credentials. initcap turns
            // the stored false into "False".
            Assert.Equal("Green tea|2|3|False|S1001", app.Sql(
                "SELECT item_decsiption || '|' || uom_id || '|' || bin_id || '|' || initcap(status::text) || '|' || modified_user FROM item WHERE item_code = 'TEA-1'"));
        }

        [Fact]
        public async Task BinListHasTheSeededBins()
        {
            var bins = await client.GetFromJsonAsync<JsonElement>("api/BinApi/GetBinInfo");
            Assert.Equal(3, bins.GetArrayLength());
            Assert.Contains(bins.EnumerateArray(), b => b.GetProperty("binCode").GetString() == "C-01");
        }

        [Fact]
        public async Task UomListHasTheSeededUnits()
        {
            var units = await client.GetFromJsonAsync<JsonElement>("api/uom");
            // GetProperty is case-sensitive, so this endpoint's JSON must use the PascalCase name
            // UomCode, unlike the camelCase names of the other endpoints.
            Assert.Contains(units.EnumerateArray(), u => u.GetProperty("UomCode").GetString() == "EA");
            Assert.Equal(4, units.GetArrayLength());
        }
    }
}
