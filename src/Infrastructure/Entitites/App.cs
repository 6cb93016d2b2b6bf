/*
 * Data row for an application record with id, name, code and creator; CreatedDate may be null.
 */
using System;

#nullable disable

namespace GardaZa.Infrastructure.Entitites
{
    public class App
    {
        public int AppId { get; set; }
        public string AppName { get; set; }
        public string CreatedUser { get; set; }
        public DateTime? CreatedDate { get; set; }
        public string AppCode { get; set; }
    }
}
