/*
 * Data row for an application function: code, description, URL, a boolean ActiveStatus and the
 * creating user.
 */
#nullable disable

namespace GardaZa.Infrastructure.Entitites
{
    public class AppFunction
    {
        public int Id { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
        public string Url { get; set; }
        public bool ActiveStatus { get; set; }
        public string CreatedBy { get; set; }
    }
}
