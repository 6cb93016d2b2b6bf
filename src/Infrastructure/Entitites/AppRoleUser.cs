/*
 * Row assigning a staff id to an AppRoleId over a FromDate to ToDate span; both dates are
 * non-nullable, so an unset date reads as DateTime.MinValue.
 */
using System;

#nullable disable

namespace GardaZa.Infrastructure.Entitites
{
    public class AppRoleUser
    {
        public string StaffId { get; set; }
        public int AppRoleId { get; set; }
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public string CreatedBy { get; set; }
        public int Id { get; set; }
        public bool ActiveStatus { get; set; }
    }
}
