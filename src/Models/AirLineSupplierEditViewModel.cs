using System.ComponentModel.DataAnnotations;

namespace GardaZa.Models
{
    /// <summary>
    /// Edit form model; Id picks the record being changed.
    /// </summary>
    public class AirLineSupplierEditViewModel
    {
        public int Id { get; set; }

        /// <summary>
        /// Exactly two uppercase letters; digits are not accepted here.
        /// </summary>
        [Required(ErrorMessage = "AirLine Code is required")]
        [RegularExpression(@"^[A-Z]{2,2}$", ErrorMessage = "AirLine Code is invalid")]
        public string AirlineSupplierCode { get; set; }

        /// <summary>
        /// Must start with an uppercase letter, then letters, spaces, quotes or hyphens, 2 to 50
        /// characters in all.
        /// </summary>
        [Required(ErrorMessage = "AirLine Name is required")]
        [StringLength(50, MinimumLength = 2)]
        [RegularExpression(@"^[A-Z][a-zA-Z""'\s-]*$", ErrorMessage = "AirLine Name is invalid")]
        public string AirlineSupplierName { get; set; }

        public bool AirlineSupplierStatus { get; set; }
    }
}
