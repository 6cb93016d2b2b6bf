/*
 * Tests for sign-in and user administration. They cover anonymous redirects to the sign-in page,
 * the two distinct failure messages, adding, updating and removing an application user, and the
 * signed-in Dev pages. AppFactory.SignIn returns the HTML it lands on and leaves the client signed
 * in for later calls.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Xunit;

namespace GardaZa.Tests
{
    [Collection("app")]
    public class UserTests : AppTests
    {
        public UserTests(AppFactory app) : base(app)
        {
        }

        [Fact]
        public async Task ReadmeAccountSignsInAndReachesHome()
        {
            // Both the root and Home/Index show the sign-in page while the client is anonymous.
            Assert.Contains("<h1>Sign in</h1>", await client.GetStringAsync("/"));
            Assert.Contains("<h1>Sign in</h1>", await client.GetStringAsync("/Home/Index"));

            // With no credentials given, SignIn uses account S1001.
            string home = await AppFactory.SignIn(client);

            Assert.Contains("Signed in as S1001", home);
            Assert.Contains("Signed in as S1001", await client.GetStringAsync("/Home/Index"));
        }

        [Fact]
        public async Task WrongPasswordOrNoAppUserGetsTheLoginPageWithAMessage()
        {
            string wrong = await AppFactory.SignIn(client, "S1001", "nope");
            Assert.Contains("Staff ID or password is incorrect.", wrong);

            // S2002 signs in with its password but is not a user of this application, so it gets
            // its own message rather than the wrong-password one.
            string notAppUser = await AppFactory.SignIn(client, "S2002", "stores-2002");
            Assert.Contains("Staff ID S2002 is not a user of this application.", notAppUser);

            // Neither failed attempt leaves the client signed in.
            Assert.Contains("<h1>Sign in</h1>", await client.GetStringAsync("/User/Index"));
        }

        [Fact]
        public async Task UserIsAddedUpdatedListedAndRemoved()
        {
            await AppFactory.SignIn(client);
            var user = new Dictionary<string, string> { ["StaffId"] = "S3003", ["AppRoleId"] = "2" };

            string added = await AppFactory.PostForm(client, "/User/Index", "/User/AddUser", user);
            Assert.Contains("Added", added);
            Assert.Contains("<td>S3003</td>", added);
            // Posting the same staff id a second time updates the existing user and reports
            // "Updated" rather than adding a duplicate.
            Assert.Contains("Updated", await AppFactory.PostForm(client, "/User/Index", "/User/AddUser", user));
            // created_by records the signed-in account.
            Assert.Equal("S1001", app.Sql("SELECT created_by FROM app_role_user WHERE staff_id = 'S3003'"));

            string removed = await AppFactory.PostForm(client, "/User/Index", "/User/RemoveStaff",
                new Dictionary<string, string> { ["staffId"] = "S3003" });
            Assert.Contains("OK. Removed Staff S3003 !", removed);
            Assert.DoesNotContain("<td>S3003</td>", removed);
            // A removed user disappears from the default list but still appears when the list is
            // asked for status=ALL.
            Assert.Contains("<td>S3003</td>", await client.GetStringAsync("/User/Index?status=ALL"));
        }

        [Fact]
        public async Task DevLookUpReturnsTheItemDetailsAndItsUserListNeedsASignIn()
        {
            await AppFactory.AddItem(client, "DEV-1", app.NewSupplier());
            // Anonymous, the user list shows the sign-in page and none of the user rows.
            string anonymous = await client.GetStringAsync("/Dev/UserList");
            Assert.Contains("<h1>Sign in</h1>", anonymous);
            Assert.DoesNotContain("<td>S1001</td>", anonymous);
            await AppFactory.SignIn(client);

            // The lookup takes the item code as a form field and answers with camelCase JSON.
            var response = await client.PostAsync("/Dev/GetItemGeneralDetails",
                new FormUrlEncodedContent(new Dictionary<string, string> { ["itemCode"] = "DEV-1" }));

            string json = await response.Content.ReadAsStringAsync();
            Assert.Contains("\"itemCode\":\"DEV-1\"", json);
            Assert.Contains("\"units\":\"EA\"", json);
            Assert.Contains("<td>S1001</td>", await client.GetStringAsync("/Dev/UserList"));
        }
    }
}
