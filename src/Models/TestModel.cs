/*
 * Holds a staff id, a staff name and an integer duration.
 */
namespace GardaZa.Models
{
    public class TestModel
    {
        public string staffId { get; set; }

        public string staffName { get; set; }

        public int duration { get; set; }
    }
}
