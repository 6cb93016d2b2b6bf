/*
 * Form input for a new airline supplier, checked by data-annotation validation before AutoMapper
 * copies it onto an AirlineSupplier.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace GardaZa.Models
{
    public class AirLineSupplierCreateViewModel
    {
        /// <summary>
        /// Exactly two uppercase letters or digits: "A1" passes, while "a1" and "ABC" fail.
        /// </summary>
        [Required(ErrorMessage = "AirLine Code is required")]
        [RegularExpression(@"^[A-Z0-9]{2,2}$", ErrorMessage = "AirLine Code is invalid")]
        public string AirlineSupplierCode { get; set; }

        [Required(ErrorMessage = "AirLine Name is required")]
        [StringLength(50, MinimumLength = 2)]
        [RegularExpression(@"^[a-zA-Z0-9""'\s-]*$", ErrorMessage = "AirLine Name is invalid")]
        public string AirlineSupplierName { get; set; }

        /// <summary>
        /// DefaultValue is metadata only; it does not set the property, which still starts as
        /// false.
        /// </summary>
        [DefaultValue(true)]
        public bool AirlineSupplierStatus { get; set; }
      
    }
}
