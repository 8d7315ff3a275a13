using System.Collections.Generic;
using System.Web.Mvc;
using EPiServer.Data.Dynamic;
using TimeZoneGadget.Controllers;
using TimeZoneGadget.Models;
using Xunit;

// One class: the store is shared by the whole process, so these tests must not run in parallel.
public class TimeZoneGadgetControllerTests
{
    private static List<Location> Listed(ActionResult result)
    {
        return (List<Location>)((ViewResult)result).Model;
    }

    [Fact]
    public void IndexListsSavedPlaces()
    {
        var place = new Location { Name = "Oslo", TimeZone = "Europe/Oslo" };
        DynamicDataStore<Location>.CreateStore(false).Save(place);
        Assert.Contains(place, Listed(new TimeZoneGadgetController().Index()));
    }

    [Fact]
    public void RemoveAllLocationsEmptiesTheList()
    {
        DynamicDataStore<Location>.CreateStore(false).Save(new Location { Name = "Oslo" });
        Assert.Empty(Listed(new TimeZoneGadgetController().RemoveAllLocations()));
        Assert.Empty(Listed(new TimeZoneGadgetController().Index()));
    }
}
