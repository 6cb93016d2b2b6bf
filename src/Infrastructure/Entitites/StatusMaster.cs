/*
 * Status text by ID; GrnHeaders joins GrnStatusId here for display.
 */
#nullable disable

namespace GardaZa.Infrastructure.Entitites
{
    public partial class StatusMaster
    {
        public int StatusMasterId { get; set; }
        public string Status { get; set; }
    }
}
