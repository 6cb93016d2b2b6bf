/*
 * Display shape copying Bin's id, description and code under the same names.
 */
namespace GardaZa.Models
{
    public class BinInfoViewModel
    {
        public int BinId { get; set; }
        public string BinDescription { get; set; }
        public string BinCode { get; set; }

    }
}
