/*
 * Plain data holders for flights, airports, taxes, exchange rates and passengers, with no behavior
 * of their own. String members default to empty, so a reader sees null only if a caller assigns
 * it.
 */
namespace FareBuilder
{
    /// <summary>
    /// One flight segment, with every value kept as text, including the date.
    /// </summary>
    public class FlightData
    {
        public string flightNumber { get; set; } = "";
        public string date { get; set; } = "";
        public string rbd { get; set; } = "";
        public string departure { get; set; } = "";
        public string depCity { get; set; } = "";
        public string depCountry { get; set; } = "";
        public string arrival { get; set; } = "";
        public string arrCity { get; set; } = "";
        public string fareBasis { get; set; } = "";
        public string nvb { get; set; } = "";
        public string nva { get; set; } = "";
        public string bag { get; set; } = "";
        public string stopover { get; set; } = "";
    }

    public class AirportDetails
    {
        public string name { get; set; } = "";
        public string city { get; set; } = "";
        public string country { get; set; } = "";
    }

    public class TaxData
    {
        public string code { get; set; } = "";
        public string value { get; set; } = "";
    }

    public class RoeCurrencyData
    {
        public string currency { get; set; } = "";
        public string roe { get; set; } = "";
    }

    /// <summary>
    /// Index has no default and starts at 0. Selected starts true and Processed starts false, so a
    /// new passenger counts as picked but not yet handled.
    /// </summary>
    public class PaxData
    {
        public int Index { get; set; }
        public string Name { get; set; } = "";
        public string Type { get; set; } = "";
        public bool Selected { get; set; } = true;
        public bool Processed { get; set; }
    }
}
