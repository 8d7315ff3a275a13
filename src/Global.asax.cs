/*
 * Sets up MVC routing when the application starts. Requests for .axd resources bypass MVC, and
 * every other URL maps to controller/action/id, with Home, Index and an empty id as the defaults.
 */
using System;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace TimeZoneGadget
{
    public class MvcApplication : System.Web.HttpApplication
    {
        public static void RegisterRoutes(RouteCollection routes)
        {
            routes.IgnoreRoute("{resource}.axd/{*pathInfo}");

            routes.MapRoute(
                "Default",                                              // Route name
                "{controller}/{action}/{id}",                           // URL with parameters
                new { controller = "Home", action = "Index", id = ""}  // Parameter defaults
            );

        }

        protected void Application_Start()
        {
            RegisterRoutes(RouteTable.Routes);
        }
    }
}
