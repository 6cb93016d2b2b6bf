/*
 * Forwards issue creation to an IssueDataHandler over the given context. AddNewIssue stores the
 * header and returns its int id, and AddNewIssueDetail stores one detail line and returns its
 * string id. Both rethrow any exception unchanged.
 */
using System;
using GardaZa.DataServices;
using GardaZa.Infrastructure.Entitites;

namespace GardaZa.BusinessServices
{
    public class IssueServices
    {
        private IssueDataHandler DataHandler;

        public IssueServices(SLCIHSContext db)
        {
            DataHandler = new IssueDataHandler(db);
        }

        internal int AddNewIssue(Issue issue)
        {
            try
            {
                int issueId = DataHandler.AddNewIssue(issue);
                return issueId;
            }
            catch (Exception)
            {
                throw;
            }
        }

        internal string AddNewIssueDetail(IssueDetails issueDetail)
        {
            try
            {
                string issueDetailsId = DataHandler.AddNewIssueDetail(issueDetail);
                return issueDetailsId;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
