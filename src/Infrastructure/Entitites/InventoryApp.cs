/*
 * Data row pairing an integer InventoryAppId with its name.
 */
#nullable disable

namespace GardaZa.Infrastructure.Entitites
{
    public class InventoryApp
    {
        public int InventoryAppId { get; set; }
        public string InventoryAppName { get; set; }
    }
}
