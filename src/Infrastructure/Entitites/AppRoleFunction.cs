/*
 * Pairs a RoleId with a FunctionId by integer ids, plus the user who created the link.
 */
#nullable disable

namespace GardaZa.Infrastructure.Entitites
{
    public class AppRoleFunction
    {
        public int Id { get; set; }
        public int RoleId { get; set; }
        public int FunctionId { get; set; }
        public string CreatedBy { get; set; }
    }
}
