/*
 * Stock movement filter: date range, airline id and creating user, each kept as an unparsed
 * string.
 */
using System;

namespace GardaZa.Models
{
    public class StockMoveGeneralViewModel
    {
        public String StartDate { get; set; }
        public String EndDate { get; set; }
        public String AirLineId { get; set; }
        public String CreatedUser { get; set; }
    }
}
