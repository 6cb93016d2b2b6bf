/*
 * Lookup row whose GrnType1 holds the type text for a GrnTypeId.
 */
#nullable disable

namespace GardaZa.Infrastructure.Entitites
{
    public class GrnType
    {
        public int GrnTypeId { get; set; }
        public string GrnType1 { get; set; }
    }
}
