/*
 * Row listing one ItemId under a CatalogId, both plain integer ids.
 */
#nullable disable

namespace GardaZa.Infrastructure.Entitites
{
    public class CatalogDetails
    {
        public int CatalogDetailId { get; set; }
        public int CatalogId { get; set; }
        public int ItemId { get; set; }
    }
}
