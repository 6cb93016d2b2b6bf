/*
 * API controller for stock moves over StockMoveServices. One action records a stock move stamped
 * with the session's StaffId; the other returns the date of the latest stock move as text. Both
 * actions log any exception by its type name and answer with status 500.
 */
using System;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using GardaZa.BusinessServices;
using GardaZa.Infrastructure.Entitites;
using GardaZa.Models;

namespace GardaZa.Controllers.APIs
{
    [Route("api/[controller]/[action]")]
    [ApiController]
    public class StockApiController : ControllerBase
    {
        private StockMoveServices service;
        private readonly ILogger _logger;

        public StockApiController(SLCIHSContext db, ILogger<StockApiController> logger)
        {
            service = new StockMoveServices(db);
            _logger = logger;
        }

        public string Message { get; set; }

        /// <summary>
        /// Has no HTTP verb attribute, so the route accepts any method, and [ApiController] binds
        /// the model from the request body.
        /// </summary>
        public IActionResult SetStockMove (StockMoveGeneralViewModel model)
        {
            try
            {
                // If the session has no StaffId, CreatedUser is set to null.
                model.CreatedUser = HttpContext.Session.GetString("StaffId");

                service.StockMove(model);

                Message = "Add Stock Move Data : on " + DateTime.Now.ToLongTimeString();
                _logger.LogInformation(Message);
                return Ok();
            }
            catch (Exception _exception)
            {
                // Only the exception's type name is logged, not its message or stack trace.
                Message = _exception.GetType().ToString();
                _logger.LogError(Message);
                return StatusCode(500);
            }
        }

        public IActionResult GetLastStockMoveDate()
        {
            try
            {
                string date = service.GetStockMoveLastDate();
                return Ok(date);
            }
            catch (Exception _exception)
            {
                Message = _exception.GetType().ToString();
                _logger.LogError(Message);
                return StatusCode(500);
            }
        }
    }
}
