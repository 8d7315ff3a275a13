/*
 * Lets a user search place names against the geonames web service, look up the chosen place's time
 * zone, and keep saved locations in an EPiServer dynamic data store. Every action renders the same
 * "Index" view with a list of Location, which holds the stored locations, the search results or
 * nothing. FindLocation returns candidates without saving them. GetTimeZone fetches one place by
 * geoname id and saves it. Both get their XML through LoadFeed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Xml;
using EPiServer.Data.Dynamic;
using EPiServer.Shell.Gadgets;
using EPiServer.Shell.Web;
using TimeZoneGadget.Models;
using System.Xml.Linq;

namespace TimeZoneGadget.Controllers
{
    [Gadget]
    [ScriptResource("Scripts/Silverlight.js")]
    [CssResource("Styles/TimeZone.css")]
    public class TimeZoneGadgetController : Controller
    {
        /// <summary>
        /// Index, RemoveAllLocations and GetTimeZone read or write saved locations through this
        /// store; FindLocation never uses it.
        /// </summary>
        private DynamicDataStore<Location> store = DynamicDataStore<Location>.CreateStore(false);

        public ActionResult Index()
        {
            var results = from m in store select m;
            return View("Index", results.ToList());
        }
        /// <summary>
        /// Deletes the stored locations one at a time, then shows an empty list instead of querying
        /// the store again.
        /// </summary>
        public ActionResult RemoveAllLocations()
        {
            var results = from loc in store select loc;
            foreach (var r in results)
            {
                store.Delete(r);
            }
            return View("Index", new List<Location>());
        }

        public ActionResult FindLocation(string location)
        {
            // The search text is trimmed and URL-escaped, and maxRows caps the reply at 10
            // geonames; a null location throws on Trim.
            string url = "http://ws.geonames.org/search?q=" + Uri.EscapeDataString(location.Trim()) + "&maxRows=10";
            var feedData = LoadFeed(url);

            var listOfLocations = from feed in feedData.Descendants("geoname")
                                  select new Location
                                  {
                                      // Element(...).Value throws NullReferenceException if a
                                      // geoname lacks any of these child elements.
                                      GeonameId = feed.Element("geonameId").Value,
                                      Name = feed.Element("name").Value,
                                      Lat = feed.Element("lat").Value,
                                      Lng = feed.Element("lng").Value,
                                      Country = feed.Element("countryName").Value,
                                      FCode = feed.Element("fcode").Value,
                                  };
            return View("Index", listOfLocations.ToList());
        }

        public ActionResult GetTimeZone(string geonameId)
        {
            // Fetches a single geoname by id; its timezone element carries the gmtOffset attribute
            // read below.
            string url = "http://ws.geonames.org/get?geonameId=" + geonameId.Trim();
            var feedData = LoadFeed(url);
            var listOfLocation = from feed in feedData.Descendants("geoname")
                                 select new Location
                                 {
                                     GeonameId = feed.Element("geonameId").Value,
                                     Name = feed.Element("name").Value,
                                     TimeZone = feed.Element("timezone").Value,
                                     GmtOffset = feed.Element("timezone").Attribute("gmtOffset").Value
                                 };

            Location loc = new Location();
            // Each SingleOrDefault call re-runs the query and reloads nothing new, but throws if
            // the feed holds more than one geoname, and returns null if none: then nothing is saved.
            if (listOfLocation.SingleOrDefault() == null)
            {
                // With no geoname in the reply there is nothing to save, so the stored list is
                // shown unchanged.
                return Index();
            }
            loc.GeonameId = listOfLocation.SingleOrDefault().GeonameId;
            loc.Name = listOfLocation.SingleOrDefault().Name;
            loc.TimeZone = listOfLocation.SingleOrDefault().TimeZone;
            loc.GmtOffset = listOfLocation.SingleOrDefault().GmtOffset;

            // The offset text is parsed with the invariant culture and rounded to a whole number
            // through the "0" format, e.g. "5.75" gives 5.75, then "6", then 6.
            loc.GmtOffsetInt = int.Parse(double.Parse(loc.GmtOffset, CultureInfo.InvariantCulture).ToString("0"));

            // Save location 
            store.Save(loc);

            // Reads the whole store again so the view includes the location just saved.
            var results = from m in store select m;
            return View("Index", results.ToList());
        }

        private static XDocument LoadFeed(string url)
        {
            // Ignoring the DTD, rather than prohibiting it, lets a feed that declares a DOCTYPE
            // still load.
            var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore };
            // Given a URL, XmlReader.Create downloads the feed, and any network or parse failure
            // reaches the calling action as an exception.
            using (var reader = XmlReader.Create(url, settings))
            {
                return XDocument.Load(reader);
            }
        }
    }
}
