/*
 * Shows the stock move view, sending visitors without a StaffId in session to the login view
 * instead.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace GardaZa.Controllers
{
    public class StockMoveController : Controller
    {
        public IActionResult StockMove()
        {
            if (HttpContext.Session.GetString("StaffId") == null)
            {
                return View("~/Views/User/AppLogin.cshtml");
            }
            return View();
        }

    }
}
