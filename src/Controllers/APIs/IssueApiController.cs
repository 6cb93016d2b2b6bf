/*
 * Records stock issues under api/IssueApi/{action} through an IssueServices built on the request's
 * database context. AddNewIssue stamps the session's staff id and the local time on the header,
 * saves it and returns its id. AddNewIssueDetail saves each line as posted. Any exception is
 * logged and answered with a bare 500.
 */
using System;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using GardaZa.BusinessServices;
using GardaZa.Infrastructure.Entitites;

namespace GardaZa.Controllers.APIs
{
    [Route("api/[controller]/[action]")]
    [ApiController]
    public class IssueApiController : ControllerBase
    {
        private IssueServices service;
        private readonly ILogger _logger;

        public IssueApiController(SLCIHSContext db, ILogger<IssueApiController> logger)
        {
            service = new IssueServices(db);
            _logger = logger;
        }

        public string Message { get; set; }

        [HttpPost]
        public IActionResult AddNewIssue(Issue issue)
        {
            try
            {
                // StaffId is set by UserController.AppLogin. No sign-in is required here, so a
                // call without one sets CreatedUser to null.
                issue.CreatedUser = HttpContext.Session.GetString("StaffId");
                issue.CreatedDate = DateTime.Now;
                int issueId = service.AddNewIssue(issue);

                Message = $"AddNewIssue - {nameof(IssueApiController)}.{nameof(AddNewIssue)} - IssueNo: {issue.IssueNo}, " +
                    $"on {DateTime.UtcNow.ToLongTimeString()}";
                _logger.LogInformation(Message);
                return Ok(issueId);
            }
            catch (Exception _exception)
            {
                _logger.LogError(_exception, $"{nameof(IssueApiController)}.{nameof(AddNewIssue)}: " + _exception.Message);
                return StatusCode(500);
            }
        }

        [HttpPost]
        public IActionResult AddNewIssueDetail(IssueDetails issueDetail)
        {
            try
            {
                // The service's return value goes back to the client unchanged as 200.
                return Ok(service.AddNewIssueDetail(issueDetail));
            }
            catch (Exception _exception)
            {
                _logger.LogError(_exception, $"{nameof(IssueApiController)}.{nameof(AddNewIssueDetail)}: " + _exception.Message);
                return StatusCode(500);
            }
        }
    }
}
