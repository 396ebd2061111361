/*
 * Tests FB_Form's private rules by reflection through Ui: plating carrier, passenger ranges,
 * baggage and date checks, exchange rates, taxes, reply markup, separator choice and airport
 * cities. Each form test opens the form over its own screens text. In that text, a ">>> " line
 * names an entry and the lines below it are the host's answer. The test then calls the rule as the
 * form would and closes the form.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Xunit;

namespace FareBuilder.Tests
{
    /// <summary>
    /// The rules that the jobs rest on, each reached in FB_Form as its callers reach it.
    /// </summary>
    public class RuleTests
    {
        /// <summary>
        /// Verbatim header that heads each FZI answer, so rows built by a test line up as on a real
        /// screen.
        /// </summary>
        private const string fziHeader = @"RATES LAST UPDATED 22MAR24  1:03AM                             
             ROUNDING   RATE OF       EFF     DISC    REGION   
CUR CTRY CX RULE  UNIT  EXCHANGE      DATE    DATE     EQU     
";

        /// <summary>
        /// Calls the public static parameterless method named by screen on FareBuilder.TestData and
        /// returns its text.
        /// </summary>
        private static string testData(string screen)
        {
            return (string)typeof(FB_Form).Assembly.GetType("FareBuilder.TestData").GetMethod(screen).Invoke(null, null);
        }

        [Fact]
        public void PlatingIsTheMostFrequentCarrierAndTheFirstWinsTies()
        {
            Ui.Run(() =>
            {
                FB_Form form = Ui.Open();
                Func<string, string> plating = flights =>
                {
                    // Splitting on spaces and dropping empties turns "" into an empty list. Each
                    // code becomes a flight number such as "BA 100".
                    Ui.Data(form).flightDataList = flights.Split(' ').Where(f => f != "").Select(f => new FlightData { flightNumber = f + " 100" }).ToList();
                    return (string)Ui.Call(form, "getPlating");
                };

                // BA wins 2 to 1 wherever it stands.
                Assert.Equal("BA", plating("BA BA AA"));
                Assert.Equal("BA", plating("AA BA BA"));
                // With AA and BA tied 2 to 2 and AA first, AA is returned. With BA and LH tied 2
                // to 2 behind a single AA, the result is empty, as it is for no flights.
                Assert.Equal("AA", plating("AA BA BA AA"));
                Assert.Equal("", plating("AA BA BA LH LH"));
                Assert.Equal("", plating(""));
                Ui.Close(form);
            });
        }

        [Fact]
        public void PassengerNumbersBecomeRanges()
        {
            // Sorted and deduplicated, 5,3,4,7,7,1 becomes 1,3,4,5,7. The run 3,4,5 collapses to
            // 3-5, and items are joined by dots.
            Assert.Equal("1.3-5.7", Ui.Call(typeof(FB_Form), "convertToRanges", new[] { 5, 3, 4, 7, 7, 1 }));
            Assert.Equal("", Ui.Call(typeof(FB_Form), "convertToRanges", new int[0]));
            // An object array holding null passes one null argument, so a null array must also
            // give "".
            Assert.Equal("", Ui.Call(typeof(FB_Form), "convertToRanges", new object[] { null }));
        }

        [Fact]
        public void BaggageAndDatesAreChecked()
        {
            Ui.Run(() =>
            {
                FB_Form form = Ui.Open();
                Func<string, bool> bag = text => (bool)Ui.Call(form, "checkBag", text);
                Func<string, bool> date = text => (bool)Ui.Call(form, "checkDateValidity", text);
                // Invariant culture keeps English month names on any machine. Upper case matches
                // the ddMMMyy style the form checks.
                string today = DateTime.Today.ToString("ddMMMyy", CultureInfo.InvariantCulture).ToUpper();
                string yesterday = DateTime.Today.AddDays(-1).ToString("ddMMMyy", CultureInfo.InvariantCulture).ToUpper();

                // Accepted: 1 to 99 with K or L, leading zeros allowed as in 001K, one digit with
                // PC, NIL and CHK.
                Assert.All(new[] { "001K", "1K", "20K", "99L", "2PC", "NIL", "CHK" }, b => Assert.True(bag(b), b));
                // Rejected: null, empty, 0K, 100K, two-digit PC, an inner space and KG.
                Assert.All(new[] { null, "", "0K", "100K", "10PC", "2 PC", "20KG" }, b => Assert.False(bag(b), b));
                // An empty date is accepted and today is accepted. The past, an impossible day and
                // a date with no year are refused.
                Assert.True(date(""));
                Assert.True(date(today));
                Assert.False(date(yesterday));
                Assert.False(date("31FEB27"));
                Assert.False(date("12JAN"));
                Ui.Close(form);
            });
        }

        [Fact]
        public void RoeComesFromTheLastWorldwideOrDomesticRow()
        {
            Ui.Run(() =>
            {
                // The GB answer holds four rows at 0.700000, 0.787347, 0.790000 and 0.800000. Only
                // the DOMESTIC and WORLDWIDE rows qualify. The USD answer has those region names
                // replaced, so it has no qualifying row.
                FB_Form form = Ui.Open(">>> FZIGB\n" + fziHeader + @"GBP  GB  **  OF  1.0   0.700000      1APR24   OPEN   GB -      
GBP  GB  **  OF  1.0   0.787347      1APR24   OPEN   DOMESTIC  
GBP  GB  **  OF  1.0   0.790000      1APR24   OPEN   WORLDWIDE 
GBP  GB  **  OF  1.0   0.800000      1APR24   OPEN   GB -US    
END
>>> FZIUSD
" + testData("fzi_3").Replace("DOMESTIC", "US -").Replace("WORLDWIDE", "US -"));

                RoeCurrencyData gb = (RoeCurrencyData)Ui.Call(form, "getCurrencyDetails", "GB");
                RoeCurrencyData none = (RoeCurrencyData)Ui.Call(form, "getCurrencyDetails", "USD");

                // 0.790000 is the last qualifying row, beating the earlier DOMESTIC 0.787347 and
                // the later GB -US row.
                Assert.Equal("GBP 0.790000", gb.currency + " " + gb.roe);
                Assert.Equal("", none.currency + none.roe);
                Ui.Close(form);
            });
        }

        [Fact]
        public void TaxLinesAreReadAsAmountAndCode()
        {
            Ui.Run(() =>
            {
                FB_Form form = Ui.Open(">>> FQTE-00/P1\n" + testData("taxes"));

                // Returns the currency and fills taxDataList. The total is
                // 697+596+518+90+164+163+3481 = 5709.
                Assert.Equal("CZK", Ui.Call(form, "getTaxes", "1", "", true));
                Assert.Equal("CZ697 UB596 US518 XA90 XY164 YC163 YR3481", string.Join(" ", Ui.Data(form).taxDataList.Select(t => t.code + t.value)));
                Assert.Equal(5709m, Ui.Data(form).totalTax);
                // No FQTE-00/P2 answer exists in the screens, so passenger 2 gives an empty
                // currency.
                Assert.Equal("", Ui.Call(form, "getTaxes", "2", "", false));
                Ui.Close(form);
            });
        }

        [Fact]
        public void HostRepliesLoseTheirMarkupTags()
        {
            Ui.Run(() =>
            {
                FB_Form form = Ui.Open(">>> *R\n<SOM/>6C9GQK/37<TABSTOP/>BRQNH<NEWLINE/>FONE-PRGT<PILLOW/>NEWLINE<CARRIAGE_RETURN/><EOM/>");

                // TABSTOP becomes a space, NEWLINE a line break and PILLOW '@'. SOM,
                // CARRIAGE_RETURN and EOM vanish, while the literal word NEWLINE stays text.
                Assert.Equal("6C9GQK/37 BRQNH" + Environment.NewLine + "FONE-PRGT@NEWLINE", Ui.Call(Ui.Get<object>(form, "galileo"), "get", "*R"));
                Ui.Close(form);
            });
        }

        [Fact]
        public void SeparatorIsTheOneTheKeyboardSends()
        {
            Ui.Run(() =>
            {
                FB_Form form = Ui.Open(">>> QCB/0+0\nQ00 C00   TOTAL   0");
                Func<bool> check = () => (bool)Ui.Call(form, "checkSeparator");

                Assert.True(check());
                Assert.Equal('+', Ui.Data(form).separator);
                // When '+' draws INVALID FORMAT and '|' draws a totals line, '|' is kept.
                Ui.Screens(">>> QCB/0+0\nINVALID FORMAT\n>>> QCB/0|0\nQ00 C00   TOTAL   0");
                Assert.True(check());
                Assert.Equal('|', Ui.Data(form).separator);
                // With no answer to either test entry, the check still passes and falls back to
                // '+'. With empty screens it fails.
                Ui.Screens(">>> QCB/0\nINVALID FORMAT");
                Assert.True(check());
                Assert.Equal('+', Ui.Data(form).separator);
                Ui.Screens("");
                Assert.False(check());
                Ui.Close(form);
            });
        }

        [Fact]
        public void AirportsOnTheExceptionsListKeepTheirOwnCity()
        {
            Ui.Run(() =>
            {
                FB_Form form = Ui.Open();
                // cityExceptions is a newline-separated list. CDG keeps CDG as its city, while
                // JFK, not listed, gets NYC.
                Ui.Set(form, "cityExceptions", "ORY\nCDG\n");
                AirportDetails cdg = (AirportDetails)Ui.Call(form, "getAirportDetails", "CDG");
                AirportDetails jfk = (AirportDetails)Ui.Call(form, "getAirportDetails", "JFK");

                Assert.Equal("CHARLES DE GAULLE CDG FR", cdg.name + " " + cdg.city + " " + cdg.country);
                Assert.Equal("NYC US", jfk.city + " " + jfk.country);
                Ui.Close(form);
            });
        }
    }
}
