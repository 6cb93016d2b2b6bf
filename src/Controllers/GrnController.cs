/*
 * Returns the Grn views without loading any data or checking the session for a StaffId.
 */
using System;
using AutoMapper;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using GardaZa.BusinessServices;
using GardaZa.Infrastructure.Entitites;
using GardaZa.Models;

namespace GardaZa.Controllers
{
    public class GrnController : Controller
    {
  
        public IActionResult Index()
        {
            return View();
        }

        public IActionResult AddGrn()
        {
            return View();
        }

        /// <summary>
        /// Get View All Grn 
        /// </summary>
        public IActionResult ViewAllGrn()
        {
            return View();
        }

        /// <summary>
        /// table index page
        /// </summary>
        public IActionResult ViewGrn([FromQuery]string id)
        {
            // The id from the query string reaches the view through ViewBag; a missing id leaves
            // it null.
            ViewBag.Id = id;
            return View();
        }
    }
}
