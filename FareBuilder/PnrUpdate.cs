/*
 * Builds and files a Galileo manual fare from one FareData through a fixed order of host entries.
 * FBC opens the mask, three FBU entries fill segments, amounts and texts, FBF files it, and an
 * optional TMU adds tour code, commission and IT code to the filed fare. At the first entry whose
 * reply lacks the expected screen text, writeFare shows the reply, sends FBI and returns false.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace FareBuilder
{
    /// <summary>
    /// Files the manual fare of one passenger group in Galileo: FBC creates the fare build mask,
    /// FBU fills it, FBF files it, and TMU adds what the mask has no field for.
    /// </summary>
    public class PnrUpdate
    {
        /// <summary>
        /// send treats any reply that lacks this text as a refusal while the mask is open.
        /// </summary>
        private const string maskScreen = "CTY CX FLT";
        /// <summary>
        /// A successful FBF shows this text followed by the fare number, and TMU must answer with
        /// it too.
        /// </summary>
        private const string filedScreen = "FILED FARE";
        private Galileo galileo = new Galileo();

        /// <summary>
        /// Returns false when Galileo does not answer an entry with its screen; the unfinished
        /// build is then dropped with FBI and the data stays in the form for correction.
        /// </summary>
        public bool writeFare(FareData fareData)
        {
            string paxDescription = "";

            // Other types get no description; a CHD group of passenger 3 with plating OK gives
            // FBCP3*CNN/COK.
            if (fareData.paxType == "CHD") { paxDescription = "*CNN"; }

            if (fareData.paxType == "INF") { paxDescription = "*INF"; }

            if (!send("FBCP" + fareData.fbcList + paxDescription + "/C" + fareData.platingCarrier, maskScreen))
            {
                return false;
            }

            List<string> segments = new List<string>();
            // The designator follows every fare basis, e.g. QLOWCZ with CH gives FB1/QLOWCZ/CH.
            string ticketDesignator = string.IsNullOrEmpty(fareData.ticketDesignator) ? "" : "/" + fareData.ticketDesignator;

            for (int n = 1; n <= fareData.flightDataList.Count; n++)
            {
                FlightData flight = fareData.flightDataList[n - 1];

                // The last flight gets no X field, so three flights give X1 and X2 but no X3.
                if (n < fareData.flightDataList.Count) { segments.Add("X" + n + "/" + flight.stopover); }

                segments.Add("FB" + n + "/" + flight.fareBasis + ticketDesignator);

                if (!string.IsNullOrEmpty(flight.nvb)) { segments.Add("NVB" + n + "/" + flight.nvb); }

                if (!string.IsNullOrEmpty(flight.nva)) { segments.Add("NVA" + n + "/" + flight.nva); }

                segments.Add("BG" + n + "/" + flight.bag);
            }

            List<string> amounts = new List<string> { "FARE/" + fareData.equCurrency + fareData.equFare };

            // EQ is added only when the payment currency differs, while FARE always carries
            // equCurrency and equFare.
            if (fareData.currencyOfPayment != fareData.equCurrency) { amounts.Add("EQ/" + fareData.currencyOfPayment + fareData.fare); }

            if (!fareData.hideRoe) { amounts.Add("ROE/" + fareData.roe); }

            for (int i = 0; i < fareData.taxDataList.Count; i++)
            {
                // Taxes are numbered from 1 and written amount first, e.g. 1240 with code CZ gives
                // TAX1/1240CZ.
                amounts.Add("TAX" + (i + 1) + "/" + fareData.taxDataList[i].value + fareData.taxDataList[i].code);
            }

            if (!string.IsNullOrEmpty(fareData.pfcTax)) { amounts.Add("PFC/" + fareData.pfcTax); }

            if (!string.IsNullOrEmpty(fareData.tb1Tax)) { amounts.Add("TB1/" + fareData.tb1Tax); }

            List<string> texts = new List<string> { "FC/" + fareData.fareConstruction };

            if (!string.IsNullOrEmpty(fareData.endorsementRemarks)) { texts.Add("EB/" + fareData.endorsementRemarks); }

            // The three lists go as three FBU entries in this order, each joined by the form's
            // separator, and the first refused one ends the build.
            foreach (List<string> items in new[] { segments, amounts, texts })
            {
                if (!send("FBU" + string.Join(fareData.separator.ToString(), items), maskScreen))
                {
                    return false;
                }
            }

            string filed = galileo.get("FBF");
            // The fare number is the run of digits after FILED FARE and its whitespace, and it
            // addresses the TMU entry, as in TMU2IT. A reply without it counts as refused.
            string fareNumber = new Regex(@"(?<=" + filedScreen + @"\s+)\d+").Match(filed).Value;

            if (string.IsNullOrEmpty(fareNumber))
            {
                return refuse(filed);
            }

            List<string> modifiers = new List<string>();

            if (!string.IsNullOrEmpty(fareData.tourCode)) { modifiers.Add("TC" + fareData.tourCode); }

            if (!string.IsNullOrEmpty(fareData.commission)) { modifiers.Add(fareData.commissionType + fareData.commission); }

            if (fareData.itChecked) { modifiers.Add(fareData.itCode); }

            // TMU is sent only when there is at least one modifier, joined by slashes after the
            // fare number.
            if (modifiers.Count > 0 && !send("TMU" + fareNumber + string.Join("/", modifiers), filedScreen))
            {
                return false;
            }

            Display.Comment("\nFare filed for passengers " + fareData.fbcList);
            return true;
        }

        private bool send(string entry, string screen)
        {
            string reply = galileo.get(entry);
            // refuse runs only when the screen text is missing, and its false becomes the result.
            return reply.Contains(screen) || refuse(reply);
        }

        private bool refuse(string reply)
        {
            Display.Alert("\nGalileo refused the fare build:\n" + reply);
            // The reply to FBI is not checked.
            galileo.get("FBI");
            return false;
        }
    }
}
