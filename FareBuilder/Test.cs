/*
 * Builds one text dump of a FareData instance, the Buttons values and the Status flags, then shows
 * it in a single message box for debugging. run adds the fields in a fixed order and hands the
 * per-tax lines to taxes, which returns them as one string.
 */
using System;
using System.Windows.Forms;

namespace FareBuilder
{
    static class Test
    {
        //debugging and special forced executions
        public static void run(FareData fareData)
        {
            string message = "Fare data structure:\n";

            // Prints each Buttons member next to its name so the values can be read alongside the
            // fare data.
            message += "\nButtons:";
            message += "\nOK = " + Buttons.OK;
            message += "\nCancel = " + Buttons.Cancel;
            message += "\nAbort = " + Buttons.Abort;
            message += "\nRetry = " + Buttons.Retry;
            message += "\nIgnore = " + Buttons.Ignore;
            message += "\nYes = " + Buttons.Yes;
            message += "\nNo = " + Buttons.No;
            message += "\n";

            message += "\nPlating carrier: " + fareData.platingCarrier;
            message += "\nNo of flights: " + fareData.flightDataList.Count;
            // Guarded because indexing [0] on an empty flight list would throw; with no flights
            // only the count line appears.
            if (fareData.flightDataList.Count > 0) { message += "\n1st flight: " + fareData.flightDataList[0].flightNumber; }
            message += "\nNo of taxes: " + fareData.taxDataList.Count;
            // The per-tax lines follow the tax count directly, so the count and the listed entries
            // can be compared.
            message += taxes(fareData);
            message += "\nCurrency of Payment: " + fareData.currencyOfPayment;
            message += "\nFare: " + fareData.fare;
            message += "\nDecimals: " + fareData.decimals;
            message += "\nEqu currency: " + fareData.equCurrency;
            message += "\nEqu fare: " + fareData.equFare;
            message += "\nEqu Decimals: " + fareData.equDecimals;
            message += "\nROE: " + fareData.roe;
            message += "\nTotal tax: " + fareData.totalTax;
            message += "\nTotal fare: " + fareData.totalFare;
            message += "\nFC: " + fareData.fareConstruction;
            message += "\nEB: " + fareData.endorsementRemarks;
            message += "\nPFC tax: " + fareData.pfcTax;
            message += "\nTB1 tax: " + fareData.tb1Tax;
            message += "\nFBC list: " + fareData.fbcList;
            message += "\nPAX Type: " + fareData.paxType;
            message += "\nTicket Designator: " + fareData.ticketDesignator;
            message += "\nFinal: " + fareData.final;

            message += "\n\nOthers:\n";
            // These come from Status rather than fareData, so they show global state at the moment
            // run is called.
            message += "\nAuthorised: " + Status.Authorized;
            message += "\nLogging enabled: " + Status.LoggingEnabled;
            message += "\nLogging started: " + Status.LoggingStarted;
            message += "\nSeparator: " + fareData.separator;

            MessageBox.Show(message);
        }

        private static string taxes(FareData fareData)
        {
            string message = "";
            // Indexes from zero, so three taxes print as TAX0, TAX1 and TAX2; an empty list
            // returns an empty string and adds nothing.
            for (int i = 0; i < fareData.taxDataList.Count; i++)
            {
                TaxData tax = fareData.taxDataList[i];
                message += "\nTAX" + i + ": " + tax.value;
            }
            return message;
        }
    }
}
