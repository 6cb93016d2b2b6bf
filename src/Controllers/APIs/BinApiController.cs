/*
 * Lists stock bins over HTTP. GetBinInfo asks a BinServices, built on the injected database
 * context, for every bin. It answers 200 with only the id, description and code of each bin, or
 * logs the exception and answers 500.
 */
using System;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using GardaZa.BusinessServices;
using GardaZa.Infrastructure.Entitites;
using GardaZa.Models;

namespace GardaZa.Controllers.APIs
{
    [Route("api/[controller]/[action]")]
    [ApiController]
    public class BinApiController : ControllerBase
    {
        private BinServices service;
        private readonly ILogger _logger;

        public BinApiController(SLCIHSContext db, ILogger<BinApiController> logger)
        {
            service = new BinServices(db);
            _logger = logger;
        }

        public string Message { get; set; }

        /// <summary>
        /// This action has no HTTP verb attribute, so it answers any method at
        /// api/BinApi/GetBinInfo.
        /// </summary>
        public IActionResult GetBinInfo()
        {
            try
            {
                var binList = service.GetAllBins().Select(m => new BinInfoViewModel()
                {
                    BinId = m.BinId,
                    BinDescription = m.BinDescription,
                    BinCode = m.BinCode
                });

                Message = "GetBinInfo - BinApiController.GetBinInfo, on " + DateTime.UtcNow.ToLongTimeString();
                _logger.LogInformation(Message);
                return Ok(binList);
            }
            catch (Exception _exception)
            {
                // The client gets a bare 500; the exception and its message go only to the log.
                _logger.LogError(_exception, $"{nameof(BinApiController)}.{nameof(GetBinInfo)}: " + _exception.Message);
                return StatusCode(500);
            }
        }
    }
}
