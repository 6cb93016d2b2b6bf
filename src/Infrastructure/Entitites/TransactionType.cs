/*
 * Names for the TransactionTypeId values that journal entries carry.
 */
#nullable disable

namespace GardaZa.Infrastructure.Entitites
{
    public partial class TransactionType
    {
        public int TransactionTypeId { get; set; }
        public string TransactionTypeName { get; set; }
    }
}
