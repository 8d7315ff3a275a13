using System.Web;
using System.Web.Mvc;

namespace TimeZoneGadget
{
    public class _Default : System.Web.UI.Page
    {
        public void Page_Load(object sender, System.EventArgs e)
        {
            // Rewrite the URL using the current request information
            // This invokes the routing engine
            string origPath = Request.Path;
            // Rewriting to the application root lets routing resolve the default controller and
            // action.
            HttpContext.Current.RewritePath(Request.ApplicationPath, false);
            IHttpHandler httpHandler = new MvcHttpHandler();
            httpHandler.ProcessRequest(HttpContext.Current);
            // Restore the original path so later stages see the URL the client requested.
            HttpContext.Current.RewritePath(origPath, false);
        }
    }
}
