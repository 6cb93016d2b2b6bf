/*
 * Handles sign-in and the application's user list with MVC views. AppLogin first checks the staff
 * id and password through AuthProcessor, then checks that UserServices knows the id as an
 * application user. Only then does it store StaffId in the session and redirect home. Index,
 * AddUser and RemoveStaff show the login view instead of acting when that session value is
 * missing, and the API controllers read it when stamping CreatedUser.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using GardaZa.BusinessServices;
using GardaZa.Infrastructure.Entitites;
using GardaZa.Models.User;

namespace GardaZa.Controllers
{
    public class UserController : Controller
    {
        private UserServices service;
        private AuthProcessor authProc;
        private readonly ILogger _logger;

        public UserController(SLCIHSContext db, ILogger<UserController> logger)
        {
            service = new UserServices(db);
            authProc = new AuthProcessor();
            _logger = logger;
        }

        public string Message { get; set; }

        [HttpGet]
        public IActionResult AppLogin()
        {
            return View();
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult AppLogin(LogInUserModel model)
        {
            try
            {
                // Credentials are checked before membership, so the "not a user" message appears
                // only after a correct password. Either failure re-renders the form with the
                // posted model and a message.
                if (!authProc.IsValidated(model.staffId, model.password))
                {
                    ViewBag.Message = "Staff ID or password is incorrect.";
                    return View(model);
                }
                if (!service.IsAppUser(model.staffId))
                {
                    ViewBag.Message = $"Staff ID {model.staffId} is not a user of this application.";
                    return View(model);
                }
                // This session key is the sign-in marker that the checks below and the CreatedUser
                // stamps in the API controllers read.
                HttpContext.Session.SetString("StaffId", model.staffId);

                Message = $"AppLogin - {nameof(UserController)}.{nameof(AppLogin)} - StaffId: {model.staffId}, " +
                    $"on {DateTime.UtcNow.ToLongTimeString()}";
                _logger.LogInformation(Message);
                return RedirectToAction("Index", "Home");
            }
            catch (Exception e)
            {
                _logger.LogError(e, $"UserController.AppLogin: {e.Message}");
                return StatusCode(500);
            }
        }

        /// <summary>
        /// Active users, or all users when status is other than ACTIVE
        /// </summary>
        public IActionResult Index(string status)
        {
            // This renders the login view by path under the requested URL rather than redirecting
            // to AppLogin.
            if (HttpContext.Session.GetString("StaffId") == null)
            {
                return View("~/Views/User/AppLogin.cshtml");
            }
            try
            {
                // A missing status becomes ACTIVE, and the same ViewBag value goes both to the
                // service and to the view.
                ViewBag.Status = status ?? "ACTIVE";
                List<AppRoleUser> users = service.GetAllUsers(ViewBag.Status);
                return View(users);
            }
            catch (Exception e)
            {
                _logger.LogError(e, $"UserController.Index: {e.Message}");
                return StatusCode(500);
            }
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult AddUser(AppRoleUser item)
        {
            if (HttpContext.Session.GetString("StaffId") == null)
            {
                return View("~/Views/User/AppLogin.cshtml");
            }
            try
            {
                // TempData keeps the service's returned text across the redirect to Index. The
                // signed-in staff id is passed as the service's second argument.
                TempData["Message"] = service.AddNewUser(item, HttpContext.Session.GetString("StaffId"));
                return RedirectToAction("Index");
            }
            catch (Exception e)
            {
                _logger.LogError(e, $"UserController.AddUser: {e.Message}");
                return StatusCode(500);
            }
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult RemoveStaff(string staffId)
        {
            if (HttpContext.Session.GetString("StaffId") == null)
            {
                return View("~/Views/User/AppLogin.cshtml");
            }
            try
            {
                // The redirect carries no status, so Index then lists ACTIVE users.
                TempData["Message"] = service.RemoveStaff(staffId);
                return RedirectToAction("Index");
            }
            catch (Exception e)
            {
                _logger.LogError(e, $"UserController.RemoveStaff: {e.Message}");
                return StatusCode(500);
            }
        }
    }
}
