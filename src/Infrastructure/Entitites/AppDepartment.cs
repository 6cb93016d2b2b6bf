/*
 * Data row pairing an integer department key with its name.
 */
#nullable disable

namespace GardaZa.Infrastructure.Entitites
{
    public class AppDepartment
    {
        public int AppDepartmentId { get; set; }
        public string AppDepartmentName { get; set; }
    }
}
