/*
 * Compact item row with units as text and a non-nullable quantity; itemDecsiption keeps the
 * entity's spelling.
 */
namespace GardaZa.Models
{
    public class ItemGeneralViewModel
    {
        public int      itemId { get; set; }
        public string   itemCode { get; set; }
        public string   itemDecsiption { get; set; }
        public string   units { get; set; }
        public decimal  quantity { get; set; }
    }
}
