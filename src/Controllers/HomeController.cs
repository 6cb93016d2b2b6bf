/*
 * Serves the home, privacy and error pages. Only Index requires a StaffId in session; without one
 * it shows the login view.
 */
using System;
using System.Diagnostics;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using GardaZa.BusinessServices;
using GardaZa.Infrastructure.Entitites;
using GardaZa.Models;

namespace GardaZa.Controllers
{
    public class HomeController : Controller
    {
        private readonly ILogger<HomeController> _logger;
        private AuthProcessor authProc;

        public HomeController(ILogger<HomeController> logger)
        {
            _logger = logger;
            authProc = new AuthProcessor();
        }


        public IActionResult Index()
        {
            
            if (HttpContext.Session.GetString("StaffId") == null)
            {
                return View("~/Views/User/AppLogin.cshtml");
            }

            return View();
        }


        public IActionResult Privacy()
        {
            return View();
        }

        /// <summary>
        /// Caching is switched off, so each error page carries the identifier of the request that
        /// actually failed.
        /// </summary>
        [ResponseCache(Duration = 0, Location = ResponseCacheLocation.None, NoStore = true)]
        public IActionResult Error()
        {
            // Uses the current Activity id when tracing is active and falls back to the request's
            // TraceIdentifier otherwise.
            return View(new ErrorViewModel { RequestId = Activity.Current?.Id ?? HttpContext.TraceIdentifier });
        }
    }
}
