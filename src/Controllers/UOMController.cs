/*
 * Answers GET api/uom with the units of measurement as a JSON string. The context is injected into
 * the action itself rather than the constructor.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using GardaZa.Infrastructure.Entitites;
using GardaZa.BusinessServices;
using Microsoft.Net.Http.Headers;
using Newtonsoft.Json;
using System;

namespace GardaZa.Controllers
{
    public class UOMController : Controller
    {
        // get all UOMS for dropdownlist
        /// <summary>
        /// Get All Uoms
        /// </summary>
        /// <param name="db"></param>
        /// <returns></returns>
        [HttpGet]
        [Route("api/uom")]
        public string GetAllUoms([FromServices]SLCIHSContext db)
        {
            try
            {
                UomServices _service = new UomServices(db);

                // get uoms from db

                var uoms = _service.GetAllUoms();

                // Serializing enumerates the result, so if the service hands back a deferred
                // query, its database work runs here, still inside the try.
                return JsonConvert.SerializeObject(uoms);
            }
            catch (Exception e)
            {
                Response.StatusCode = StatusCodes.Status500InternalServerError;

                return e.Message;
            }
        }
    }
}
