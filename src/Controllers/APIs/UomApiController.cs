/*
 * API controller that lists units of measurement as UomInfoViewModel objects holding only their
 * id, code and name. It logs an information line per call, and on an exception it logs and answers
 * with status 500.
 */
using System;
using System.Linq;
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
    public class UomApiController : ControllerBase
    {
        private UomServices service;
        private readonly ILogger _logger;

        public UomApiController(SLCIHSContext db, ILogger<UomApiController> logger)
        {
            service = new UomServices(db);
            _logger = logger;
        }

        public string Message { get; set; }

        public IActionResult GetUomInfo()
        {
            try
            {
                // Select only shapes the IQueryable. The query runs when the Ok result is
                // serialized after the action returns, so the information log is written before
                // any rows are read, and errors raised while reading happen outside this try
                // block.
                var uomList = service.GetAllUoms().Select(m => new UomInfoViewModel()
                {
                    UomId = m.UomId,
                    UomCode = m.UomCode,
                    UomName = m.UomName
                });

                Message = "GetUomInfo - UomApiController.GetUomInfo, on " + DateTime.UtcNow.ToLongTimeString();
                _logger.LogInformation(Message);
                return Ok(uomList);
            }
            catch (Exception _exception)
            {
                _logger.LogError(_exception, $"{nameof(UomApiController)}.{nameof(GetUomInfo)}: " + _exception.Message);
                return StatusCode(500);
            }
        }
    }
}
