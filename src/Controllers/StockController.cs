/*
 * Shows the stock list. It fetches the list from a StockServices built over the request's
 * SLCIHSContext and passes the result to the view unchanged, with no session check.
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
    public class StockController : Controller
    {

        private StockServices service;


        public StockController(SLCIHSContext db)
        {
            service = new StockServices(db);
        }

        public IActionResult Index()
        {
            var stocklist = service.GetAllStocks();


            return View(stocklist);
        }
    }
}
