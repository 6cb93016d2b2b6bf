using AutoMapper;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using GardaZa.BusinessServices;
using GardaZa.Infrastructure.Entitites;
using GardaZa.Models;

namespace GardaZa.Controllers
{
    /// <summary>
    /// Both actions only return their views; neither reads the session or touches data.
    /// </summary>
    public class IssueController : Controller
    {
        /// <summary>
        /// Get Add Issue View
        /// </summary>
        public IActionResult AddIssue()
        {
            return View();
        }

        /// <summary>
        /// Get Cancel Issue View
        /// </summary>
        public IActionResult CancelIssue()
        {
            return View();
        }

    }
}
