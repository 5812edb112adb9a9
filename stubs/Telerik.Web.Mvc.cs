// Stand-in for Telerik.Web.Mvc, which no registry serves: only what src/services.cs uses.
using System;
using System.Collections;
using System.Linq;

namespace Telerik.Web.Mvc
{
    public class GridModel
    {
        public IEnumerable Data
        {
            get;
            set;
        }

        public int Total
        {
            get;
            set;
        }
    }
}

namespace Telerik.Web.Mvc.Extensions
{
    public static class QueryableExtensions
    {
        public static GridModel ToGridModel<T>(this IQueryable<T> source, int page, int size, string orderBy, string groupBy, string filter)
        {
            var rows = source;
            foreach (var term in Split(filter, "~and~"))
            {
                var part = term.Split('~');
                var value = part[2].Trim('\'');
                // Every operator but contains and eq acts as not-equal in this stub, and all
                // values compare as strings, unlike Telerik, which also parses typed operators
                // such as gt and startswith.
                rows = rows.Where(row => part[1] == "contains" ? Read(row, part[0]).Contains(value) : (Read(row, part[0]) == value) == (part[1] == "eq"));
            }
            foreach (var sort in Split(groupBy, "~").Concat(Split(orderBy, "~")).Reverse())
            {
                var member = sort.Split('-')[0];
                rows = sort.EndsWith("-desc") ? rows.OrderByDescending(row => Read(row, member)) : rows.OrderBy(row => Read(row, member));
            }
            return new GridModel
            {
                Data = (size > 0 ? rows.Skip((page - 1) * size).Take(size) : rows).ToList(),
                Total = rows.Count(),
            };
        }

        private static string Read<T>(T row, string member)
        {
            return Convert.ToString(typeof(T).GetProperty(member).GetValue(row, null));
        }

        private static string[] Split(string text, string separator)
        {
            return (text ?? "").Split(new[] { separator }, StringSplitOptions.RemoveEmptyEntries);
        }
    }
}
