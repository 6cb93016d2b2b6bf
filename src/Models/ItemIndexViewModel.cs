/*
 * Item form and listing model that AutoMapper maps both ways with Item, plus lookup codes and
 * stock totals that Item lacks.
 */
using System.ComponentModel.DataAnnotations;

namespace GardaZa.Models
{
    public class ItemIndexViewModel
    {

        public int ItemId { get; set; }

        [Required(ErrorMessage = "Item Code is required")]
        public string ItemCode { get; set; }

        public int UomId { get; set; }

        [Required(ErrorMessage = "Unit Code is required")]
        public string UomCode { get; set; }

        public int AirlineSupplierId { get; set; }


        [Required(ErrorMessage = "Airline Supplier Code is required")]
        public string AirlineSupplierCode { get; set; }

        /// <summary>
        /// Total_Issued, Total_Received, Last_Issue_No, Last_GRN_No, Stock_Move, Qty, UomCode,
        /// AirlineSupplierCode and Success have no Item property, so maps from Item leave them at
        /// defaults.
        /// </summary>
        public decimal Total_Issued { get; set; }

        public decimal Total_Received { get; set; }

        public string Last_Issue_No { get; set; }

        public string Last_GRN_No { get; set; }

        public decimal Stock_Move { get; set; }

        public decimal Qty { get; set; }

        /// <summary>
        /// RequiredAttribute only rejects null, so on this and IsExpiry, both non-nullable bools,
        /// it accepts true and false alike.
        /// </summary>
        [Required(ErrorMessage = "Item Status is required")]
        public bool Status { get; set; }

        [Required(ErrorMessage = "Item Decsiption is required")]
        public string ItemDecsiption { get; set; }

        public decimal? MinStock { get; set; }

        public int BinId { get; set; }

        [Required(ErrorMessage = "Item Expiry is required")]
        public bool IsExpiry { get; set; }

        public bool Success { get; set; }

    }
}
