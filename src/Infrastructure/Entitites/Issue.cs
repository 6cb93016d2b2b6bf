/*
 * Header row for an issue: number, date, supplier, reference, remark, a StatusMasterId and audit
 * fields; IssueDate is required while CreatedDate and ModifiedDate may be null.
 */
using System;

#nullable disable

namespace GardaZa.Infrastructure.Entitites
{
    public class Issue
    {
        public int IssueId { get; set; }
        public string IssueNo { get; set; }
        public DateTime IssueDate { get; set; }
        public int AirlineSupplierId { get; set; }
        public string ReferenceNo { get; set; }
        public string Remark { get; set; }
        public int StatusMasterId { get; set; }
        public string CreatedUser { get; set; }
        public DateTime? CreatedDate { get; set; }
        public string ModifiedUser { get; set; }
        public DateTime? ModifiedDate { get; set; }
    }
}
