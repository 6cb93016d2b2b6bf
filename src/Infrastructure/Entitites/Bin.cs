/*
 * Data row for a bin: integer key, description and code; Item, GrnDetails and IssueDetails each
 * carry an integer BinId.
 */
#nullable disable

namespace GardaZa.Infrastructure.Entitites
{
    public class Bin
    {
        public int BinId { get; set; }
        public string BinDescription { get; set; }
        public string BinCode { get; set; }
    }
}
