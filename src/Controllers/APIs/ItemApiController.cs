/*
 * Manages stock items under api/ItemApi/{action} through an ItemServices built on the request's
 * database context. AddNewItem refuses an item code already in use with 400; otherwise it stamps
 * the session's staff id and the local time and returns the new id. The two list lookups answer
 * 200 with materialised lists, and GetItemGeneralDetails answers 404 for an unknown code. Every
 * exception is logged and answered with a bare 500.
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
    public class ItemApiController : ControllerBase
    {
        private ItemServices service;
        private readonly ILogger _logger;

        public ItemApiController(SLCIHSContext db, ILogger<ItemApiController> logger)
        {
            service = new ItemServices(db);
            _logger = logger;
        }

        public string Message { get; set; }

        [HttpGet]
        public IActionResult GetAllItems()
        {
            try
            {
                // ToList runs the query inside the try, so any failure while reading the items is
                // caught here and becomes a 500.
                var items = service.GetAllItemList().OrderBy(m => m.ItemCode).ToList();
                return Ok(items);
            }
            catch (Exception _exception)
            {
                _logger.LogError(_exception, $"{nameof(ItemApiController)}.{nameof(GetAllItems)}: " + _exception.Message);
                return StatusCode(500);
            }
        }

        [HttpPost]
        public IActionResult AddNewItem(Item item)
        {
            try
            {
                // Validate is true when the code is taken, so a duplicate such as a second SODA-1
                // gets 400 with this message and nothing is stamped or saved.
                if (service.Validate(item.ItemCode))
                {
                    return BadRequest($"Item code {item.ItemCode} is already in use.");
                }
                item.CreatedUser = HttpContext.Session.GetString("StaffId");
                item.CreatedDate = DateTime.Now;
                int itemId = service.AddNewItem(item);

                Message = $"AddNewItem - {nameof(ItemApiController)}.{nameof(AddNewItem)} - ItemCode: {item.ItemCode}, " +
                    $"on {DateTime.UtcNow.ToLongTimeString()}";
                _logger.LogInformation(Message);
                return Ok(itemId);
            }
            catch (Exception _exception)
            {
                _logger.LogError(_exception, $"{nameof(ItemApiController)}.{nameof(AddNewItem)}: " + _exception.Message);
                return StatusCode(500);
            }
        }

        [HttpGet]
        public IActionResult GetItemGeneralDetails(string itemCode)
        {
            try
            {
                ItemGeneralViewModel item = service.GetItemGeneralDetails(itemCode);
                // An unknown code gives a null view model, which is answered 404 with no body.
                if (item == null)
                {
                    return NotFound();
                }
                return Ok(item);
            }
            catch (Exception _exception)
            {
                _logger.LogError(_exception, $"{nameof(ItemApiController)}.{nameof(GetItemGeneralDetails)}: " + _exception.Message);
                return StatusCode(500);
            }
        }

        /// <summary>
        /// This is a POST because the search criteria arrive as an ItemParams JSON body; ToList
        /// runs the search within the try.
        /// </summary>
        [HttpPost]
        public IActionResult GetItemMoreDetails(ItemParams itemParams)
        {
            try
            {
                var items = service.GetItemMoreDetails(itemParams).ToList();
                return Ok(items);
            }
            catch (Exception _exception)
            {
                _logger.LogError(_exception, $"{nameof(ItemApiController)}.{nameof(GetItemMoreDetails)}: " + _exception.Message);
                return StatusCode(500);
            }
        }
    }
}
