/*
 * Tests PnrUpdate.writeFare on a child fare: one case where the host takes the build and one where
 * it refuses it. Each case checks the journal of entries sent and the text left in the comms
 * window. A last check joins the Yes and No captions. Form tests run on the form thread through
 * Ui.Run and end with Ui.Close, which skips the Exit box.
 */
using System.Collections.Generic;
using Xunit;

namespace FareBuilder.Tests
{
    /// <summary>
    /// PnrUpdate.writeFare against the shipped screens, and the button captions that the
    /// passenger-group loop asks with.
    /// </summary>
    public class PnrUpdateTests
    {
        /// <summary>
        /// Gives two flights, and the second carries only a fare basis and bag. Only fbcList
        /// changes between tests, so the screens' answer to the FBCP entry decides the outcome.
        /// </summary>
        private static FareData childFare(string fbcList)
        {
            return new FareData
            {
                fbcList = fbcList,
                paxType = "CHD",
                ticketDesignator = "CH",
                platingCarrier = "OK",
                separator = '|',
                flightDataList = new List<FlightData>
                {
                    new FlightData { fareBasis = "QLOWCZ", nvb = "12JAN27", nva = "12JAN27", bag = "1PC", stopover = "O" },
                    new FlightData { fareBasis = "QLOWCZ", bag = "NIL" }
                },
                equCurrency = "EUR",
                equFare = "450.00",
                currencyOfPayment = "CZK",
                fare = "10940",
                roe = "0.920012",
                taxDataList = new List<TaxData> { new TaxData { code = "CZ", value = "1240" }, new TaxData { code = "FR", value = "620" } },
                fareConstruction = "PRG OK PAR M/IT",
                endorsementRemarks = "NONREF",
                tourCode = "IT6OK2NWF",
                commission = "5",
                commissionType = "ZA",
                itCode = "BT"
            };
        }

        [Fact]
        public void WriteFareFilesTheChildGroupInOneBuild()
        {
            Ui.Run(() =>
            {
                FB_Form form = Ui.Open();

                Assert.True(new PnrUpdate().writeFare(childFare("3")));
                // The expected lines trace the data. FBCP3 carries fbcList "3". CH is appended to
                // each fare basis, and stopover "O" shows as FBUX1/O. The second flight yields
                // only FB2 and BG2. Taxes come as value then code, as in 1240CZ. Fields are joined
                // by the '|' separator.
                Assert.Equal(new[]
                {
                    "FBCP3*CNN/COK",
                    "FBUX1/O|FB1/QLOWCZ/CH|NVB1/12JAN27|NVA1/12JAN27|BG1/1PC|FB2/QLOWCZ/CH|BG2/NIL",
                    "FBUFARE/EUR450.00|EQ/CZK10940|ROE/0.920012|TAX1/1240CZ|TAX2/620FR",
                    "FBUFC/PRG OK PAR M/IT|EB/NONREF",
                    "FBF",
                    "TMU2TCIT6OK2NWF/ZA5/BT"
                }, Ui.Journal());
                Assert.Contains("Fare filed for passengers 3", form.commsWindow.Text);
                Ui.Close(form);
            });
        }

        [Fact]
        public void WriteFareStopsAndDropsTheBuildOnAHostError()
        {
            Ui.Run(() =>
            {
                FB_Form form = Ui.Open();

                // With fbcList "9" the FBCP entry is answered with an error. Only FBI follows it
                // in the journal, so no fare lines are sent.
                Assert.False(new PnrUpdate().writeFare(childFare("9")));
                Assert.Equal(new[] { "FBCP9*CNN/COK", "FBI" }, Ui.Journal());
                Assert.Contains("Galileo refused the fare build:\nNAME SELECT ERROR", form.commsWindow.Text);
                Ui.Close(form);
            });
        }

        [Fact]
        public void ButtonCaptionsComeWithoutAccessKeys()
        {
            // Passes only if both captions are the bare words.
            Assert.Equal("Yes No", Buttons.Yes + " " + Buttons.No);
        }
    }
}
