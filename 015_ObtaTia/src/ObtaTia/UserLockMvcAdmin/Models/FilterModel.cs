/*
 * Holds list-filter choices for the grid. Filter guards its page size; FilterResult carries the
 * same fields plus a search term, with no checks on any of them.
 */
namespace ObtaTia.UserLockMvcAdmin.Models
{
    public class Filter
    {
        private int _PageNumber = 50;

        public string Type { get; set; }
        public string PredefinedFilter { get; set; }
        public string Status { get; set; }
        public string Roles { get; set; }
        public string Ou { get; set; }
        public int PageNumber
        {
            get { return _PageNumber; }
            // Zero or negative values fall back to the default of 50; for example, 0 and -5 both
            // read back as 50.
            set { _PageNumber = value <= 0 ? 50 : value; }
        }
    }

    public class FilterResult
    {
        public string Type { get; set; }
        public string PredefinedFilter { get; set; }
        public string Status { get; set; }
        public string Roles { get; set; }
        public string Ou { get; set; }
        public int PageNumber { get; set; }
        public string Search { get; set; }
    }
}
