/*
 * Display shape for a supplier's code, name and status; it carries no id and no validation.
 */
namespace GardaZa.Models
{
    public class AirLineSupplierDetailViewModel
    {
        public string AirlineSupplierCode { get; set; }

        public string AirlineSupplierName { get; set; }

        public bool   AirlineSupplierStatus { get; set; }
    }
}
