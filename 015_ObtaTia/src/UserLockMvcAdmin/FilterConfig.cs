/*
 * Registers HandleErrorAttribute as a global MVC filter for every controller action.
 */
using System.Web;
using System.Web.Mvc;

namespace UserLockMvcAdmin
{
    public class FilterConfig
    {
        public static void RegisterGlobalFilters(GlobalFilterCollection filters)
        {
            filters.Add(new HandleErrorAttribute());
        }
    }
}
