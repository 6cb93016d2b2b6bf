/*
 * Filter input carrying a date range and an airline id, all as unparsed strings.
 */
using System;

namespace GardaZa.Models
{
    public class ItemParams
    {
        public String StartDate { get; set; }
        public String EndDate { get; set; }
        public String AirLineId { get; set; }
    }
}
