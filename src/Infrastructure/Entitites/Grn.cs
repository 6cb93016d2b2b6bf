/*
 * Header row for a GRN with number, date, invoice, type, supplier, status, cancel reason and audit
 * fields; GrnDetails rows carry the same GrnId for its lines.
 */
using System;

#nullable disable

namespace GardaZa.Infrastructure.Entitites
{
    public class Grn
    {
        public int GrnId { get; set; }
        public string GrnNo { get; set; }
        public DateTime GrnDate { get; set; }
        public string InvoiceNo { get; set; }
        public int GrnTypeId { get; set; }
        public int AirlineSupplierId { get; set; }
        public string Remark { get; set; }
        public int GrnStatusId { get; set; }
        public string ReasonToCancel { get; set; }
        public string CreatedUser { get; set; }
        public DateTime? CreatedDate { get; set; }
        public string ModifiedUser { get; set; }
        public DateTime? ModifiedDate { get; set; }
        /// <summary>
        /// Three-state flag: null is possible besides true and false, so readers must handle a
        /// missing value.
        /// </summary>
        public bool? IsCorrection { get; set; }
        public string CorrectionReference { get; set; }
    }
}
