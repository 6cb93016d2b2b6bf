/*
 * GRN summary row with type, status and airline as display text; grnId is a string here, not an
 * int.
 */
using System;

namespace GardaZa.Models
{
    public class GrnViewModel
    {
        public string grnId { get; set; }
        public string grnType { get; set; }
        public DateTime grnDate { get; set; }
        public string grnStatus { get; set; }
        public string grnAirline { get; set; }

    }
}
