/*
 * Serves the airline supplier pages: a paged list, create and edit forms, and a read-only detail
 * view. Each action reads or writes through the injected IAirLineSupplierServices, and AutoMapper
 * converts between the view models and the AirlineSupplier entity. Every action except Detail
 * wraps its work in a try block that logs the exception and answers with status 500. Only Index
 * sends visitors without a StaffId in session to the login view; the other actions make no such
 * check.
 */
using System;
using System.Linq;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using GardaZa.BusinessServices.Interface;
using GardaZa.Models;
using GardaZa.Infrastructure.Entitites;
using AutoMapper;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;

namespace GardaZa.Controllers
{
    public class AirLineSupplierController : Controller
    {
        private readonly IAirLineSupplierServices _service;
        private readonly IMapper _mapper;
        private readonly ILogger _logger;
        public AirLineSupplierController(IAirLineSupplierServices Service, ILogger<AirLineSupplierController> logger, IMapper mapper)
        {
            _service = Service;
            _logger = logger;
            _mapper = mapper;
        }

        /// <summary>
        /// Holds the text of the last information log entry; each action overwrites it before
        /// logging.
        /// </summary>
        public string Message { get; set; }
        public IActionResult Index(int? pageNumber)
        {
            List<AirLineSupplierIndexViewModel> viewModels;

            int pageSize;
            try
            {
                // A missing StaffId in session means nobody has logged in, so the login view is
                // rendered in place of the list.
                if (HttpContext.Session.GetString("StaffId") == null)
                {
                    return View("~/Views/User/AppLogin.cshtml");
                }


                // Only code, name and status are copied, so the list view gets no other supplier
                // fields.
                viewModels = _service.GetAllSuppliers().Select(m => new AirLineSupplierIndexViewModel()
                {
                    AirlineSupplierCode = m.AirlineSupplierCode,
                    AirlineSupplierName = m.AirlineSupplierName,
                    AirlineSupplierStatus = m.AirlineSupplierStatus,
                }).ToList();

                pageSize = 10;
                Message = $"Index - {nameof(AirLineSupplierController)}.{nameof(Index)} - pageNumber: {pageNumber}, " +
                    $"on {DateTime.UtcNow.ToLongTimeString()}";

                // log
                _logger.LogInformation(Message);
                // The full list, the page number (1 when none is given) and a page size of 10 are
                // handed to the pagination type's Create.
                return View(AirLineSupplierListPagination<AirLineSupplierIndexViewModel>.Create(viewModels,
                        pageNumber ?? 1, pageSize));
            }
            catch (Exception e)
            {
                // log this exception
                _logger.LogError(e, $"AirLineSupplierController.Index: {e.Message}");

                // return a generic http status 500 (Internal Server Error)
                return StatusCode(500);
            }
        }

        [HttpGet]
        public IActionResult Create()
        {
            try
            {

                // An empty model gives the form blank fields.
                AirLineSupplierCreateViewModel model = new AirLineSupplierCreateViewModel();
                Message = $"Create - {nameof(AirLineSupplierController)}.{nameof(Create)}, " +
                    $"on {DateTime.UtcNow.ToLongTimeString()}";

                // log
                _logger.LogInformation(Message);
                return View(model);
            }
            catch (Exception e)
            {
                // log this exception
                _logger.LogError(e, $"AirLineSupplierController.Create: {e.Message}");

                // return a generic http status 500 (Internal Server Error)
                return StatusCode(500);
            }
            
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult Create(AirLineSupplierCreateViewModel  model)
        {
            try
            {
                // Mapping into a new entity sets only the members the mapper configuration fills;
                // the rest keep the entity's defaults.
                AirlineSupplier airline = _mapper.Map<AirLineSupplierCreateViewModel, AirlineSupplier>(model, new AirlineSupplier());

                Message = $"Create - {nameof(AirLineSupplierController)}.{nameof(Create)} - " +
                    $"AirLineSupplierCode: {model.AirlineSupplierCode}, on {DateTime.UtcNow.ToLongTimeString()}";

                // log
                _logger.LogInformation(Message);

                // Redirecting after the save means a browser refresh reloads the list instead of
                // resending the form.
                _service.Create(airline);
                return RedirectToAction("Index");
            }
            catch (Exception e)
            {
                // log this exception
                _logger.LogError(e, $"AirLineSupplierController.Create: {e.Message}");

                // return a generic http status 500 (Internal Server Error)
                return StatusCode(500);
            }
            
        }

        public IActionResult Edit(string id)
        {
            try
            {
                // Looks the supplier up by the id from the route or query string; a null result
                // gives 404 instead of an empty form.
                AirlineSupplier supplier = _service.GetBySupplierId(id);

                if (supplier == null)
                {
                    _logger.LogWarning($"Edit - {nameof(AirLineSupplierController)}.{nameof(Edit)} - id: {id}, bad request.");
                    return NotFound();
                }

                AirLineSupplierEditViewModel AirLineSupplier = _mapper.Map<AirLineSupplierEditViewModel>(supplier);

                Message = $"Edit - {nameof(AirLineSupplierController)}.{nameof(Edit)} - id: {id}, on {DateTime.UtcNow.ToLongTimeString()}";

                // log
                _logger.LogInformation(Message);
                return View(AirLineSupplier);
            }
            catch (Exception e)
            {
                // log this exception
                _logger.LogError(e, $"AirLineSupplierController.Edit: {e.Message}");

                // return a generic http status 500 (Internal Server Error)
                return StatusCode(500);
            }

        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult Edit(AirLineSupplierEditViewModel model)
        {
            try
            {
               // The lookup uses the posted supplier code, while the warning and information log
               // lines record model.Id.
               AirlineSupplier supplier = _service.GetBySupplierId(model.AirlineSupplierCode);
                if (supplier == null)
                {
                    _logger.LogWarning($"Edit - {nameof(AirLineSupplierController)}.{nameof(Edit)} - " +
                    $"Airline Id: {model.Id}, bad request.");
                    return NotFound();
                }

                // Map with a destination copies the posted values onto the loaded entity, so
                // fields the edit model does not map keep their stored values when Update runs.
                AirlineSupplier _updatedAirlineSupplier = _mapper.Map<AirLineSupplierEditViewModel, AirlineSupplier>(model, supplier);

                _service.Update(_updatedAirlineSupplier);

                Message = $"Edit - {nameof(AirLineSupplierController)}.{nameof(Edit)} - " +
                    $"Airline Id: {model.Id}, on {DateTime.UtcNow.ToLongTimeString()}";

                // log
                _logger.LogInformation(Message);

                return RedirectToAction("Index");

            }
            catch (Exception e)
            {
                // log this exception
                _logger.LogError(e, $"AirLineSupplierController.Edit: {e.Message}");

                // return a generic http status 500 (Internal Server Error)
                return StatusCode(500);
            }

        }

        [HttpGet]
        public IActionResult Detail(string id)
        {
            // Detail has no try block, so an exception from the service passes on to the
            // framework's error handling.
            AirlineSupplier supplier = _service.GetBySupplierId(id);

            if (supplier == null)
            {
                return NotFound();
            }

            // Built by hand rather than through the mapper, copying the same three fields the list
            // shows.
            AirLineSupplierDetailViewModel AirLineSupplier = new AirLineSupplierDetailViewModel()
            {
                AirlineSupplierCode = supplier.AirlineSupplierCode,
                AirlineSupplierName = supplier.AirlineSupplierName,
                AirlineSupplierStatus = supplier.AirlineSupplierStatus
            };
            return View(AirLineSupplier);
        }
    }
}
