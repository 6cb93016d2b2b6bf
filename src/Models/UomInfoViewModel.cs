/*
 * Unit of measure row: an integer UomId, a code and a name.
 */
namespace GardaZa.Models
{
    public class UomInfoViewModel
    {
        public int UomId { get; set; }
        public string UomCode { get; set; }
        public string UomName { get; set; }
    }
}
