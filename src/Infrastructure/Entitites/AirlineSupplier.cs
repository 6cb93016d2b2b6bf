/*
 * Plain data row for an airline supplier; DomainToResponseProfile maps the edit and create view
 * models onto it, and it onto the edit model.
 */
#nullable disable

namespace GardaZa.Infrastructure.Entitites
{
    public class AirlineSupplier
    {
        public int AirlineSupplierId { get; set; }
        public string AirlineSupplierCode { get; set; }
        public string AirlineSupplierName { get; set; }
        public bool AirlineSupplierStatus { get; set; }
    }
}
