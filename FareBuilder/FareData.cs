/*
 * Holds one fare being built: its flight segments, taxes and passengers, plus the text and numeric
 * values of the price. All members are public and mutable, so code can fill them in any order.
 * Lists start empty and strings start as empty text.
 */
using System.Collections.Generic;

namespace FareBuilder
{
    public class FareData
    {
        public List<FlightData> flightDataList { get; set; } = new List<FlightData>();
        public List<TaxData> taxDataList { get; set; } = new List<TaxData>();
        /// <summary>
        /// Unlike its neighbors this is a public field, not a property, though it also starts as an
        /// empty list.
        /// </summary>
        public List<PaxData> paxDataList = new List<PaxData>();
        public string platingCarrier { get; set; } = "";
        public string currencyOfPayment { get; set; } = "";
        public string fare { get; set; } = "";
        public string roe { get; set; } = "";
        public string equCurrency { get; set; } = "";
        public string equFare { get; set; } = "";
        public string fareConstruction { get; set; } = "";
        /// <summary>
        /// The two totals are decimals, while fare, roe and equFare stay as strings.
        /// </summary>
        public decimal totalTax { get; set; }
        public decimal totalFare { get; set; }
        public string endorsementRemarks { get; set; } = "";
        public string pfcTax { get; set; } = "";
        public string tb1Tax { get; set; } = "";
        public string itCode { get; set; } = "IT";
        public bool itChecked { get; set; } = true;
        public string tourCode { get; set; } = "";
        public string pcc { get; set; } = "";
        public string pccCountry { get; set; } = "";
        public string fbcList { get; set; } = "";
        public string paxType { get; set; } = "";
        public string ticketDesignator { get; set; } = "";
        public int decimals { get; set; }
        public int equDecimals { get; set; }
        public bool final { get; set; }
        public bool hideRoe { get; set; }
        public bool processing { get; set; }
        /// <summary>
        /// Defaults: separator '+', itCode "IT" with itChecked true, and commissionType "Z". The
        /// other bools start false and the ints start at 0.
        /// </summary>
        public char separator { get; set; } = '+';
        public string taxPaxIndex { get; set; } = "";
        public string commission { get; set; } = "";
        public string commissionType { get; set; } = "Z";
    }
}
