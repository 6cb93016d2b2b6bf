/*
 * Serves the journal list and add-journal views. Both send visitors without a StaffId in session
 * to the login view.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System;

namespace GardaZa.Controllers
{
    public class JournalController : Controller
    {

        public IActionResult Index()
        {
            // validate if the user is authorized gobally.
            if (HttpContext.Session.GetString("StaffId") == null)
            {
                return View("~/Views/User/AppLogin.cshtml");
            }
            return View();
        }

        /// <summary>
        /// Get Add Journal View
        /// </summary>
        public IActionResult AddJournal()
        {
            // AddJournal repeats the check because each action is gated on its own.
            if (HttpContext.Session.GetString("StaffId") == null)
            {
                return View("~/Views/User/AppLogin.cshtml");
            }

            return View();
        }

    }
}
