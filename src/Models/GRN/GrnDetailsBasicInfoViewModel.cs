/*
 * Display row for one received GRN line; expiryDate is non-nullable, unlike GrnDetails.ExpiryDate,
 * so a missing expiry reads as DateTime.MinValue.
 */
using System;

namespace GardaZa.Models.GRN
{
    public class GrnDetailsBasicInfoViewModel
    {
        public int grnId { get; set; }
        public string itemCode { get; set; }
        public string itemName { get; set; }
        public DateTime expiryDate { get; set; }
        public string unit { get; set; }
        public decimal receivedQuantity { get; set; }
    }
}
