/*
 * Serves goods received notes under api/GrnApi/{action}. Every action passes its input to a
 * GrnServices built on the request's database context and returns the service's result as 200; on
 * any exception it logs and answers a bare 500. AddNewGrn stamps the session's staff id and the
 * local time on the header before saving and returns the new id, which the lines sent to
 * AddNewGrnDetail carry as grnId. CancelGrn is the only action that answers 404, for a
 * KeyNotFoundException, with that exception's message.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using GardaZa.BusinessServices;
using GardaZa.Infrastructure.Entitites;

namespace GardaZa.Controllers.APIs
{
    [Route("api/[controller]/[action]")]
    [ApiController]
    public class GrnApiController : ControllerBase
    {
        private GrnServices service;
        private readonly ILogger _logger;

        public GrnApiController(SLCIHSContext db, ILogger<GrnApiController> logger)
        {
            service = new GrnServices(db);
            _logger = logger;
        }

        public string Message { get; set; }

        [HttpGet]
        public IActionResult GetGrnTypes()
        {
            try
            {
                return Ok(service.GetGrnTypes());
            }
            catch (Exception _exception)
            {
                _logger.LogError(_exception, $"{nameof(GrnApiController)}.{nameof(GetGrnTypes)}: " + _exception.Message);
                return StatusCode(500);
            }
        }

        /// <summary>
        /// Under ApiController the Grn is bound from the JSON body, and an invalid model is
        /// answered 400 before this method runs.
        /// </summary>
        [HttpPost]
        public IActionResult AddNewGrn(Grn grn)
        {
            try
            {
                // StaffId is the session key that UserController.AppLogin sets. Nothing here
                // demands a sign-in, so without one GetString gives null and CreatedUser is set to
                // null.
                grn.CreatedUser = HttpContext.Session.GetString("StaffId");
                // The created time is server local time, while the log line below uses UTC.
                grn.CreatedDate = DateTime.Now;
                int grnId = service.AddNewGrn(grn);

                Message = $"AddNewGrn - {nameof(GrnApiController)}.{nameof(AddNewGrn)} - GrnNo: {grn.GrnNo}, " +
                    $"on {DateTime.UtcNow.ToLongTimeString()}";
                _logger.LogInformation(Message);
                return Ok(grnId);
            }
            catch (Exception _exception)
            {
                _logger.LogError(_exception, $"{nameof(GrnApiController)}.{nameof(AddNewGrn)}: " + _exception.Message);
                return StatusCode(500);
            }
        }

        /// <summary>
        /// Unlike AddNewGrn, this stamps nothing: the line goes to the service as posted, and the
        /// service's result is returned as is.
        /// </summary>
        [HttpPost]
        public IActionResult AddNewGrnDetail(GrnDetails grnDetail)
        {
            try
            {
                return Ok(service.AddNewGrnDetail(grnDetail));
            }
            catch (Exception _exception)
            {
                _logger.LogError(_exception, $"{nameof(GrnApiController)}.{nameof(AddNewGrnDetail)}: " + _exception.Message);
                return StatusCode(500);
            }
        }

        [HttpGet]
        public IActionResult GetAllGrn()
        {
            try
            {
                return Ok(service.GetAllGrn());
            }
            catch (Exception _exception)
            {
                _logger.LogError(_exception, $"{nameof(GrnApiController)}.{nameof(GetAllGrn)}: " + _exception.Message);
                return StatusCode(500);
            }
        }

        /// <summary>
        /// The id comes from the query string, as in api/GrnApi/GetGrnBasicInfo?id=7.
        /// </summary>
        [HttpGet]
        public IActionResult GetGrnBasicInfo(int id)
        {
            try
            {
                return Ok(service.GetGrnBasicInfo(id));
            }
            catch (Exception _exception)
            {
                _logger.LogError(_exception, $"{nameof(GrnApiController)}.{nameof(GetGrnBasicInfo)}: " + _exception.Message);
                return StatusCode(500);
            }
        }

        [HttpGet]
        public IActionResult GetGrnDetailsBasicInfo(int id)
        {
            try
            {
                return Ok(service.GetGrnDetailsBasicInfo(id));
            }
            catch (Exception _exception)
            {
                _logger.LogError(_exception, $"{nameof(GrnApiController)}.{nameof(GetGrnDetailsBasicInfo)}: " + _exception.Message);
                return StatusCode(500);
            }
        }

        [HttpPost]
        public IActionResult CancelGrn(int id)
        {
            try
            {
                // After this call, GrnTests expects the header's status to read Refused, with
                // grn_status_id 5.
                string result = service.CancelGrn(id);
                _logger.LogInformation($"CancelGrn - {nameof(GrnApiController)}.{nameof(CancelGrn)} - id: {id}, on {DateTime.UtcNow.ToLongTimeString()}");
                return Ok(result);
            }
            catch (KeyNotFoundException _exception)
            {
                // An unknown id, such as 999999 in GrnTests, lands here. It is logged as a warning
                // without the exception object and answered 404 with the exception's message; any
                // other exception falls to the 500 below.
                _logger.LogWarning($"{nameof(GrnApiController)}.{nameof(CancelGrn)}: " + _exception.Message);
                return NotFound(_exception.Message);
            }
            catch (Exception _exception)
            {
                _logger.LogError(_exception, $"{nameof(GrnApiController)}.{nameof(CancelGrn)}: " + _exception.Message);
                return StatusCode(500);
            }
        }
    }
}
