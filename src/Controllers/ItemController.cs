/*
 * Serves item pages and saves item edits through an ItemServices built from the request's
 * SLCIHSContext. EditItem loads an item by id and maps it to ItemIndexViewModel for the form.
 * Update takes a posted Item, reloads the stored row by ItemCode, copies the editable fields onto
 * it and stamps who changed it and when. Index and Update require a StaffId in session; AddItem
 * and EditItem do not.
 */
using System;
using AutoMapper;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using GardaZa.BusinessServices;
using GardaZa.Infrastructure.Entitites;
using GardaZa.Models;
using Microsoft.Extensions.Logging;


namespace GardaZa.Controllers
{
    public class ItemController : Controller
    {
        private ItemServices service;
        private readonly ILogger _logger;
        private readonly IMapper _mapper;
        public ItemController(SLCIHSContext db, ILogger<ItemController> logger, IMapper mapper)
        {
            service = new ItemServices(db);
            _logger = logger;
            _mapper = mapper;
        }

        /// <summary>
        /// Holds the text of the last information log entry; each action overwrites it.
        /// </summary>
        public string Message { get; set; }
        public IActionResult Index()
        {
            if (HttpContext.Session.GetString("StaffId") == null)
            {
                return View("~/Views/User/AppLogin.cshtml");
            }
            return View();
        }

        /// <summary>
        /// Get Add Item View
        /// </summary>
        public IActionResult AddItem()
        {
            return View();
        }



        /// <summary>
        /// Get Edit Item View
        /// </summary>
        public IActionResult EditItem(string id)
        {
            try
            {
                // A null result, including one for an unknown id, is answered with 404 after a
                // warning is logged.
                Item item = service.GetByItemId(id);

                if (item == null)
                {
                    _logger.LogWarning($"Edit - {nameof(ItemController)}.{nameof(EditItem)} - Id: {id}, bad request.");
                    return NotFound();
                }

                ItemIndexViewModel ItemIndexViewModel = _mapper.Map<ItemIndexViewModel>(item);

                Message = $"EditItem - {nameof(ItemController)}.{nameof(EditItem)} - Id: {id}, on {DateTime.UtcNow.ToLongTimeString()}";

                // log
                _logger.LogInformation(Message);
                return View(ItemIndexViewModel);
            }
            catch (Exception e)
            {
                // log this exception
                _logger.LogError(e, $"ItemController.EditItem: {e.Message}");

                // return a generic http status 500 (Internal Server Error)
                return StatusCode(500);
            }

        }

        /// <summary>
        /// Update details
        /// </summary>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult Update(Item model)
        {
            // The session check runs before the try block, so a post without a StaffId never
            // reaches the service.
            if (HttpContext.Session.GetString("StaffId") == null)
            {
                return View("~/Views/User/AppLogin.cshtml");
            }
            try
            {
                // An invalid model skips the update and renders the Update view without a model.
                if (ModelState.IsValid)
                {

                    // The stored row is found by the posted ItemCode, so the code itself
                    // identifies the item being edited.
                    Item item = service.GetByItemId(model.ItemCode);

                    if (item == null)
                    {
                        _logger.LogWarning($"Update - {nameof(ItemController)}.{nameof(Update)} - ItemCode: " +
                            $"{model.ItemCode}, bad request.");
                        return NotFound();
                    }

                    // assign current user id to model

                    item.ModifiedUser = HttpContext.Session.GetString("StaffId");
                    // ModifiedDate uses local server time, while the log message below uses UTC.
                    item.ModifiedDate = DateTime.Now;

                    // Only these six fields are copied from the post; any other columns on the
                    // stored item, such as its id, keep their current values.
                    item.ItemCode = model.ItemCode;
                    item.ItemDecsiption = model.ItemDecsiption;
                    item.AirlineSupplierId = model.AirlineSupplierId;
                    item.UomId = model.UomId;
                    item.Status = model.Status;
                    item.BinId = model.BinId;


                    // Update receives the entity loaded above, now carrying the posted values and
                    // the modifier stamp.
                    service.Update(item);

                    Message = $"Update - {nameof(ItemController)}.{nameof(Update)} - ItemCode: {model.ItemCode}, " +
                        $"on {DateTime.UtcNow.ToLongTimeString()}";

                    // log
                    _logger.LogInformation(Message);
                    return RedirectToAction("Index");
                }

                return View();
            }
            catch (Exception e)
            {
                // log this exception
                _logger.LogError(e, $"ItemController.Update: {e.Message}");

                // return a generic http status 500 (Internal Server Error)
                return StatusCode(500);
            }
        }
    }
}
