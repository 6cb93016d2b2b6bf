/*
 * Row for supplier listings whose property names match AirlineSupplier one for one, key included.
 */
namespace GardaZa.Models
{
    public class AirLineSupplierIndexViewModel
    {
        public int AirlineSupplierId { get; set; }

        public string AirlineSupplierCode { get; set; }

        public string AirlineSupplierName { get; set; }

        public bool AirlineSupplierStatus { get; set; }
    }
}
