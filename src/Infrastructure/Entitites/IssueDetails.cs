/*
 * Line row under an Issue via IssueId, recording item, quantity, bin and remark; unlike GrnDetails
 * it has no price, expiry or remaining quantity.
 */
using System;

#nullable disable

namespace GardaZa.Infrastructure.Entitites
{
    public class IssueDetails
    {
        public int IssueDetailsId { get; set; }
        public int IssueId { get; set; }
        public int ItemId { get; set; }
        public decimal Qty { get; set; }
        public int BinId { get; set; }
        public string Remark { get; set; }
        public string CreatedUser { get; set; }
        public DateTime? CreatedDate { get; set; }
        public string ModifiedUser { get; set; }
        public DateTime? ModifiedDate { get; set; }
    }
}
