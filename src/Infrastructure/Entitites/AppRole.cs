/*
 * Data row for a role tied to an App through the integer AppId; unlike App, CreatedDate here is
 * non-nullable.
 */
using System;

#nullable disable

namespace GardaZa.Infrastructure.Entitites
{
    public class AppRole
    {
        public int RoleId { get; set; }
        public string RoleName { get; set; }
        public int AppId { get; set; }
        public string CreatedUser { get; set; }
        public DateTime CreatedDate { get; set; }
        public bool ActiveStatus { get; set; }
    }
}
