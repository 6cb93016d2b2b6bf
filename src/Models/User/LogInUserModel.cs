/*
 * Login form input: staff id and password, both plain strings.
 */
namespace GardaZa.Models.User
{
    public class LogInUserModel
    {
        public string staffId { get; set; }
        public string password { get; set; }

    }
}
