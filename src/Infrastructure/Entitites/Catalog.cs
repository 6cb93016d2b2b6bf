/*
 * Row tying a catalog to an AirlineSupplierId with optional start and end dates, either of which
 * may be null.
 */
using System;

#nullable disable

namespace GardaZa.Infrastructure.Entitites
{
    public class Catalog
    {
        public int CatalogId { get; set; }
        public int AirlineSupplierId { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
    }
}
