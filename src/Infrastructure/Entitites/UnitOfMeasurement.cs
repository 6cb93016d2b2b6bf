/*
 * Unit lookup; GRN detail lines show UomCode through the item's UomId.
 */
#nullable disable

namespace GardaZa.Infrastructure.Entitites
{
    public partial class UnitOfMeasurement
    {
        public int UomId { get; set; }
        public string UomCode { get; set; }
        public string UomName { get; set; }
    }
}
