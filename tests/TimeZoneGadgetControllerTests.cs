/*
 * Drives the TimeZoneGadget controller's actions and checks the List<Location> each returns as its
 * view model. Saved places live in a store shared by the whole process, so each test checks only
 * what it adds or removes, or compares with the list it read first.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using EPiServer.Data.Dynamic;
using TimeZoneGadget.Controllers;
using TimeZoneGadget.Models;
using Xunit;

// One class: the store is shared by the whole process, so these tests must not run in parallel.
public class TimeZoneGadgetControllerTests
{
    /// <summary>
    /// Throws InvalidCastException if an action returns anything but a ViewResult whose model is a
    /// List&lt;Location&gt;.
    /// </summary>
    private static List<Location> Listed(ActionResult result)
    {
        return (List<Location>)((ViewResult)result).Model;
    }

    [Fact]
    public void IndexListsSavedPlaces()
    {
        var place = new Location { Name = "Oslo", TimeZone = "Europe/Oslo" };
        DynamicDataStore<Location>.CreateStore(false).Save(place);
        // Uses Contains rather than an exact list, since other tests may already have saved
        // places.
        Assert.Contains(place, Listed(new TimeZoneGadgetController().Index()));
    }

    [Fact]
    public void RemoveAllLocationsEmptiesTheList()
    {
        DynamicDataStore<Location>.CreateStore(false).Save(new Location { Name = "Oslo" });
        Assert.Empty(Listed(new TimeZoneGadgetController().RemoveAllLocations()));
        // The second Index shows the removal reached the store, not just the returned list.
        Assert.Empty(Listed(new TimeZoneGadgetController().Index()));
    }

    [Fact]
    public void FindLocationGivesTheHitsOfAName()
    {
        var hits = Listed(new TimeZoneGadgetController().FindLocation("london"));
        Assert.Equal(new[] { "United Kingdom", "Canada" }, hits.Select(h => h.Country));
        var uk = hits[0];
        Assert.Equal(new[] { "2643743", "London", "51.50853", "-0.12574", "PPLC" },
            new[] { uk.GeonameId, uk.Name, uk.Lat, uk.Lng, uk.FCode });

        Assert.Empty(Listed(new TimeZoneGadgetController().FindLocation("   ")));
    }

    [Theory]
    [InlineData("1275339", "Asia/Kolkata", "5.5", 6)]
    [InlineData("6324733", "America/St_Johns", "-3.5", -4)]
    public void GetTimeZoneSavesThePlaceWithItsRoundedOffset(string id, string zone, string offset, int rounded)
    {
        // The new place is expected last in the returned list, and halves round away from zero, so
        // 5.5 gives 6 and -3.5 gives -4.
        var place = Listed(new TimeZoneGadgetController().GetTimeZone(id)).Last();
        Assert.Equal(new[] { id, zone, offset }, new[] { place.GeonameId, place.TimeZone, place.GmtOffset });
        Assert.Equal(rounded, place.GmtOffsetInt);
        Assert.Contains(place, Listed(new TimeZoneGadgetController().Index()));
    }

    [Fact]
    public void GetTimeZoneOfAnUnknownIdListsTheSavedPlacesAndSavesNothing()
    {
        var saved = Listed(new TimeZoneGadgetController().Index());
        Assert.Equal(saved, Listed(new TimeZoneGadgetController().GetTimeZone("1")));
        Assert.Equal(saved, Listed(new TimeZoneGadgetController().Index()));
    }
}
