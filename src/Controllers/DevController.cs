/*
 * Exposes a user list page and a JSON lookup of an item's general details, both backed by a
 * TestServices instance built from the request's SLCIHSContext.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using GardaZa.Infrastructure.Entitites;
using GardaZa.BusinessServices;
using System.Collections.Generic;
using GardaZa.Models;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;

namespace GardaZa.Controllers
{
    public class DevController : Controller
    {
        private TestServices service;
        public DevController(SLCIHSContext db)
        {
            service = new TestServices(db);
        }
        public IActionResult Index()
        {
            return View();
        }

        public IActionResult UserList()
        {
            // Only the user list is gated on a StaffId in session; Index and GetItemGeneralDetails
            // answer without it.
            if (HttpContext.Session.GetString("StaffId") == null)
            {
                return View("~/Views/User/AppLogin.cshtml");
            }
            List<AppRoleUser> list = service.GetUserList();

            return View(list);
        }

        /// <summary>
        /// return item general details
        /// </summary>
        [HttpPost]
        public string GetItemGeneralDetails(string itemCode)
        {
            try
            {
                ItemGeneralViewModel _item = service.GetItemGeneralDetails(itemCode);
                // Returns JSON text directly; when the service returns null, the body is the
                // literal text null.
                return JsonConvert.SerializeObject(_item);
            }
            catch (System.Exception)
            {
                throw;
            }
        }
    }
}
