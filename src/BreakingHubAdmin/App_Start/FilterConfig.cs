/*
 * Applies HandleErrorAttribute to every action, so unhandled exceptions show the Error view when
 * customErrors is on.
 */
using System.Web.Mvc;

namespace BreakingHubAdmin
{
    public class FilterConfig
    {
        public static void RegisterGlobalFilters(GlobalFilterCollection filters)
        {
            filters.Add(new HandleErrorAttribute());
        }
    }
}
