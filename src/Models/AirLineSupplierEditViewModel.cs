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
        /// Exactly two characters, uppercase letters or digits only, as on Create.
        /// </summary>
        [Required(ErrorMessage = "AirLine Code is required")]
        [RegularExpression(@"^[A-Z0-9]{2,2}$", ErrorMessage = "AirLine Code is invalid")]
        public string AirlineSupplierCode { get; set; }

        /// <summary>
        /// 2 to 50 characters of letters, digits, spaces, quotes or hyphens, as on Create.
        /// </summary>
        [Required(ErrorMessage = "AirLine Name is required")]
        [StringLength(50, MinimumLength = 2)]
        [RegularExpression(@"^[a-zA-Z0-9""'\s-]*$", ErrorMessage = "AirLine Name is invalid")]
        public string AirlineSupplierName { get; set; }

        public bool AirlineSupplierStatus { get; set; }
    }
}
