/*
 * API controller that records journal entries through JournalEntryServices, built over the
 * injected SLCIHSContext. AddJournalInfo stamps the entry with the StaffId stored in the session
 * and returns a Journal_Entry carrying only the new id. The GRN and issuance endpoints bind a
 * header and its detail list from form fields and return the new id as a string. Each action logs
 * an information message on success; on any exception it logs the exception with the action name
 * and answers with status 500.
 */
using System;
using System.Collections.Generic;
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
    public class JournalApiController : ControllerBase
    {
        private JournalEntryServices service;
        private readonly ILogger _logger;

        public JournalApiController(SLCIHSContext db, ILogger<JournalApiController> logger)
        {
            service = new JournalEntryServices(db);
            _logger = logger;
        }

        /// <summary>
        /// Scratch text for the information log, overwritten by each action before it logs.
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// With no source attribute, [ApiController] binds the JournalEntry from the request body,
        /// unlike the form-bound actions below.
        /// </summary>
        [HttpPost]
        public IActionResult AddJournalInfo(JournalEntry journal)
        {
            try
            {
                // Without a StaffId in the session, GetString returns null and the entry goes to
                // the service with a null CreatedUser.
                journal.CreatedUser = HttpContext.Session.GetString("StaffId");
                string jId = service.AddNewJournalEntry(journal);
                // The journal argument is formatted through its ToString, and the time is in UTC.
                Message = String.Format("AddJournalInfo - {0}.{1} - journal is {2}, on {3}",
                    nameof(JournalApiController),
                    nameof(AddJournalInfo),
                    journal,
                    DateTime.UtcNow.ToLongTimeString());
                _logger.LogInformation(Message);

                Journal_Entry jeObj = new Journal_Entry
                {
                    Id = jId,
                };
                return Ok(jeObj);
            }
            catch (Exception _exception)
            {
                _logger.LogError(_exception, $"{nameof(JournalApiController)}.{nameof(AddJournalInfo)}: " + _exception.Message);
                return StatusCode(500);
            }
        }

        /// <summary>
        /// [FromForm] binds the header and the detail list from form fields, overriding the body
        /// binding that [ApiController] would infer for these complex types.
        /// </summary>
        [HttpPost]
        public IActionResult AddGRNJournalEntry([FromForm] Grn grn, [FromForm] List<GrnDetails> grnDetails) // Covers GRN Add
        {
            try
            {
                // The service's int id is turned into a string, so the response carries it as
                // text.
                string jeId = service.AddGRNTypeJournalEntry(grn, grnDetails).ToString();
                Message = String.Format("AddGRNJournalEntry - {0}.{1} - GRN_Id is {2}, List<GrnDetails> is {3}, on {4}",
                    nameof(JournalApiController),
                    nameof(AddGRNJournalEntry),
                    grn.GrnId,
                    grnDetails,
                    DateTime.UtcNow.ToLongTimeString());
                _logger.LogInformation(Message);
                return Ok(jeId);
            }
            catch (Exception _exception)
            {
                _logger.LogError(_exception, $"{nameof(JournalApiController)}.{nameof(AddGRNJournalEntry)}: " + _exception.Message);
                return StatusCode(500);
            }
        }

        /// <summary>
        /// Follows AddGRNJournalEntry, but for an issue header and its detail lines.
        /// </summary>
        [HttpPost]
        public IActionResult AddIssuanceJournalEntry([FromForm] Issue issue, [FromForm] List<IssueDetails> issueDetails) // For Issue Add.
        {
            try
            {
                string jeId = service.AddIssuanceJournalEntry(issue, issueDetails).ToString();
                Message = String.Format("AddIssuanceJournalEntry - {0}.{1} - Issue_Id is {2}, List<IssueDetails> issueDetails is {3}, on {4}",
                    nameof(JournalApiController),
                    nameof(AddIssuanceJournalEntry),
                    issue.IssueId,
                    issueDetails,
                    DateTime.UtcNow.ToLongTimeString());
                _logger.LogInformation(Message);
                return Ok(jeId);
            }
            catch (Exception _exception)
            {
                _logger.LogError(_exception, $"{nameof(JournalApiController)}.{nameof(AddIssuanceJournalEntry)}: " + _exception.Message);
                return StatusCode(500);
            }
        }
    }
}
