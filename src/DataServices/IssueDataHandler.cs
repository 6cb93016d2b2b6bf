/*
 * Inserts issue headers and their detail lines through the shared SLCIHSContext, each with its own
 * SaveChanges. AddNewIssue returns IssueId as it stands after the save, and AddNewIssueDetail
 * returns the fixed string "OK", with failures rethrown as exceptions.
 */
using System;
using GardaZa.Infrastructure.Entitites;

namespace GardaZa.DataServices
{
    public class IssueDataHandler
    {
        private SLCIHSContext db;
        public IssueDataHandler(SLCIHSContext db)
        {
            this.db = db;
        }

        //Add Issue
        internal int AddNewIssue(Issue issue)
        {
            try
            {
                db.Issue.Add(issue);
                db.SaveChanges();
                return issue.IssueId;
            }
            catch (Exception)
            {
                throw;
            }
        }

        //Add Issue Detail
        internal string AddNewIssueDetail(IssueDetails issueDetail)
        {
            try
            {
                db.IssueDetails.Add(issueDetail);
                db.SaveChanges();
                return "OK";
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
