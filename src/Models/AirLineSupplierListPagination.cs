/*
 * A List<T> holding one page of items plus PageIndex and TotalPages; Create slices an in-memory
 * list, and the two flags report whether neighbouring pages exist.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GardaZa.Models
{
    public class AirLineSupplierListPagination<T> : List<T>
    {
        public int PageIndex { get; private set; }
        public int TotalPages { get; private set; }

        public AirLineSupplierListPagination(List<T> items,int count, int pageIndex, int pageSize)
        {
            PageIndex = pageIndex;
            // Rounds up: 23 items at pageSize 10 gives 2.3, so 3 pages.
            TotalPages = (int)Math.Ceiling(count / (double)pageSize);

            this.AddRange(items);
        }

        public bool IsPreviousPageAvailable
        {
            get
            {
                // Pages are 1-based, so page 1 has no previous page.
                return PageIndex > 1;

            }
        }

        public bool IsNextPageAvailable
        {
            get {
                return PageIndex < TotalPages;
            }
        }

        public static AirLineSupplierListPagination<T> Create(IList<T> source,int pageIndex,int pageSize)
        {
            var count = source.Count();
            // Page 3 at size 10 skips 20 and takes up to 10; a page past the end yields an empty
            // list.
            var items = source.Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();
            return new AirLineSupplierListPagination<T>(items, count, pageIndex, pageSize);
        }
    }
}
