/*
 * Tests for the airline supplier pages: create, list, edit and detail, and the index's paging of
 * ten rows per page. Other tests in the collection add suppliers to the same table, so these tests
 * search every index page or work from the live row count instead of expecting fixed positions.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

namespace GardaZa.Tests
{
    [Collection("app")]
    public class SupplierTests : AppTests
    {
        public SupplierTests(AppFactory app) : base(app)
        {
        }

        /// <summary>
        /// Signs in, then fetches index pages from 1 upward and joins their HTML. It stops at the
        /// first page that has no Next link, so a supplier is found whichever page it lands on.
        /// </summary>
        private async Task<string> AllPages()
        {
            await AppFactory.SignIn(client);
            string pages = "";
            for (int page = 1; ; page++)
            {
                string html = await client.GetStringAsync($"/AirLineSupplier/Index?pageNumber={page}");
                pages += html;
                if (!html.Contains(">Next</a>")) return pages;
            }
        }

        [Fact]
        public async Task SupplierIsCreatedListedEditedAndShown()
        {
            // The code is built from a fresh AppFactory code with its first character dropped and
            // "7" appended.
            string code = AppFactory.NewCode().Substring(1) + "7";
            await AppFactory.PostForm(client, "/AirLineSupplier/Create", "/AirLineSupplier/Create", new Dictionary<string, string>
            {
                ["AirlineSupplierCode"] = code, ["AirlineSupplierName"] = "blue sky 7 catering", ["AirlineSupplierStatus"] = "true"
            });
            Assert.Contains($"<td>{code}</td>", await AllPages());

            // The Edit page's own rules accept the values it was given.
            string edit = await client.GetStringAsync($"/AirLineSupplier/Edit/{code}");
            // Captures each input's validation pattern and the value attribute that follows it in
            // the same tag. Both are HTML-decoded before each value is matched against its own
            // pattern.
            var rules = Regex.Matches(edit, "data-val-regex-pattern=\"([^\"]+)\"[^>]* value=\"([^\"]*)\"");
            Assert.Equal(2, rules.Count);
            Assert.All(rules, rule => Assert.Matches(WebUtility.HtmlDecode(rule.Groups[1].Value), WebUtility.HtmlDecode(rule.Groups[2].Value)));

            await AppFactory.PostForm(client, $"/AirLineSupplier/Edit/{code}", "/AirLineSupplier/Edit", new Dictionary<string, string>
            {
                ["AirlineSupplierCode"] = code, ["AirlineSupplierName"] = "Blue Sky Inflight", ["AirlineSupplierStatus"] = "false"
            });

            string detail = await client.GetStringAsync($"/AirLineSupplier/Detail/{code}");
            Assert.Contains("<td>Blue Sky Inflight</td>", detail);
            Assert.Contains("<td>False</td>", detail);
            // Editing must update the existing row rather than add a second one with the same
            // code.
            Assert.Equal(1L, app.Sql($"SELECT count(*) FROM airline_supplier WHERE airline_supplier_code = '{code}'"));
        }

        [Fact]
        public async Task IndexPagesTenSuppliersAtATime()
        {
            // Eleven new suppliers guarantee more than ten rows, so there are at least two pages.
            for (int i = 0; i < 11; i++)
            {
                app.NewSupplier();
            }
            long count = (long)app.Sql("SELECT count(*) FROM airline_supplier");
            // For example, 23 suppliers give ceiling(2.3) = 3 pages, and the last page should show
            // 23 - 20 = 3 Detail links.
            int pages = (int)Math.Ceiling(count / 10.0);

            await AppFactory.SignIn(client);
            string first = await client.GetStringAsync("/AirLineSupplier/Index");
            string last = await client.GetStringAsync($"/AirLineSupplier/Index?pageNumber={pages}");

            Assert.Equal(10, Regex.Matches(first, ">Detail</a>").Count);
            Assert.Contains(">Next</a>", first);
            Assert.DoesNotContain(">Previous</a>", first);
            Assert.Equal(count - 10 * (pages - 1), Regex.Matches(last, ">Detail</a>").Count);
            Assert.Contains(">Previous</a>", last);
            Assert.DoesNotContain(">Next</a>", last);
        }
    }
}
