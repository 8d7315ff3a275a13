/*
 * Sends requests for the home page on to the TimeZoneGadget controller's Index.
 */
using System.Web.Mvc;

namespace TimeZoneGadget.Controllers
{
    public class HomeController : Controller
    {
        public ActionResult Index()
        {
            return RedirectToAction("Index", "TimeZoneGadget");
        }
    }
}
