/*
 * Holds one geonames place as plain strings. The search fields and the time zone fields are filled
 * by different controller actions, and GmtOffsetInt holds the offset rounded to a whole number.
 */
namespace TimeZoneGadget.Models
{
    public class Location
    {
        //id
        public string GeonameId { get; set; }
        //name
        public string Name { get; set; }
        //latitude
        public string Lat { get; set; }
        //longitude
        public string Lng { get; set; }
        //countryName
        public string Country { get; set; }
        //fcode
        public string FCode { get; set; }
        //timezone
        public string TimeZone { get; set; }
        //gmtOffset
        public string GmtOffset{ get; set; }
        //gmtOffset 
        public int GmtOffsetInt { get; set; }
    }
}
