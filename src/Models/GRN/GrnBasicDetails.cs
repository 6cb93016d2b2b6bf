/*
 * Extends GrnViewModel's summary fields with GRN number, invoice number and remarks as strings.
 */
namespace GardaZa.Models.GRN
{
    public class GrnBasicDetails : GrnViewModel
    {
        public string grnNumber { get; set; }
        public string invoiceNumber { get; set; }
        public string remarks { get; set; }
        
    }


}
