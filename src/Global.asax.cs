/*
 * Configures the MVC application at startup: Application_Start registers areas, then adds
 * HandleErrorAttribute as a global filter, then maps routes.
 */
using System.Web.Mvc;
using System.Web.Routing;

namespace CarErrorSample
{
    // Note: For instructions on enabling IIS6 or IIS7 classic mode, 
    // visit http://go.microsoft.com/?LinkId=9394801

    public class MvcApplication : System.Web.HttpApplication
    {
        public static void RegisterGlobalFilters(GlobalFilterCollection filters)
        {
            filters.Add(new HandleErrorAttribute());
        }

        public static void RegisterRoutes(RouteCollection routes)
        {
            // Requests for .axd handlers are excluded before the default route so it does not
            // capture them.
            routes.IgnoreRoute("{resource}.axd/{*pathInfo}");

            // With these defaults "/" reaches HomeController.Index and "/Home/About" reaches About
            // with no id.
            routes.MapRoute(
                "Default", // Route name
                "{controller}/{action}/{id}", // URL with parameters
                new { controller = "Home", action = "Index", id = UrlParameter.Optional } // Parameter defaults
            );
        }

        protected void Application_Start()
        {
            AreaRegistration.RegisterAllAreas();

            RegisterGlobalFilters(GlobalFilters.Filters);
            RegisterRoutes(RouteTable.Routes);
        }
    }
}
