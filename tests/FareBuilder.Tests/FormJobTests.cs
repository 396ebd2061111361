/*
 * Drives FB_Form through its jobs on one shipped PNR and checks its grids, its FareData and the
 * host entries it sends. select ticks passengers and starts processPassengerGroups. confirm also
 * presses Confirm Selection and waits for the prompt for the remaining data, and most tests build
 * on one of the two. Each test opens its own form and closes it at the end.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace FareBuilder.Tests
{
    /// <summary>
    /// The form's jobs on the shipped screens file, as the agent runs them after Retrieve PNR.
    /// </summary>
    public class FormJobTests
    {
        [Fact]
        public void RetrieveShowsItineraryAndPassengers()
        {
            Ui.Run(() =>
            {
                FB_Form form = Ui.Open();
                Assert.Equal("6C9GQK", Ui.Retrieve(form));
                DataGridView flights = Ui.Get<DataGridView>(form, "flightDgv");
                DataGridView pax = form.paxDgv;

                // Each flight reads departure-city>arrival-city and the departure country; the
                // second flight ends in NYC while the third starts in BOS.
                Assert.Equal(new[] { "PRG-PRG>CDG-PAR CZ", "CDG-PAR>JFK-NYC FR", "BOS-BOS>PRG-PRG US" },
                    Ui.Data(form).flightDataList.Select(f => f.departure + "-" + f.depCity + ">" + f.arrival + "-" + f.arrCity + " " + f.depCountry));
                // The red arrival city of row 1 and departure city of row 2 mark that break
                // between NYC and BOS.
                Assert.Equal(Color.Red, flights.Rows[1].Cells["arrCity"].Style.ForeColor);
                Assert.Equal(Color.Red, flights.Rows[2].Cells["depCity"].Style.ForeColor);
                Assert.Equal("OK", Ui.Data(form).platingCarrier);
                // Row 1, the second adult, is read-only and its selection cell holds no bool, so
                // it cannot be ticked.
                Assert.Equal(new[] { "ADT", "ADT", "CHD", "INF" }, pax.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["paxType"].Value));
                Assert.True(pax.Rows[1].ReadOnly);
                Assert.False(pax.Rows[1].Cells["paxSelect"].Value is bool);
                // The labels count infants, children and adults in that order: 1, 1 and 2 for the
                // four rows above.
                Assert.Equal(new[] { "1", "1", "2" }, new[] { form.countInfLabel.Text, form.countChdLabel.Text, form.countAdtLabel.Text });
                Ui.Close(form);
            });
        }

        [Fact]
        public void ClickingASelBoxTicksThatPassengerOnly()
        {
            Ui.Run(() =>
            {
                FB_Form form = Ui.Open();
                Ui.Retrieve(form);
                Ui.Call(form, "deselectAllButton_Click", null, null);

                Ui.Click(form.paxDgv, 0, 2);
                // Only the third passenger is ticked, and fbcList holds that passenger's number,
                // 3. The read-only row keeps its empty value.
                Assert.Equal("3", Ui.Data(form).fbcList);
                Assert.Equal(new object[] { false, "", true, false }, form.paxDgv.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["paxSelect"].Value));
                Ui.Click(form.paxDgv, 0, 2);
                Ui.Click(form.paxDgv, 2, 0);
                // The second click on the same passenger unticks it and the other click ticks
                // nothing, so fbcList ends empty.
                Assert.Equal("", Ui.Data(form).fbcList);
                Assert.Equal(new object[] { false, "", false, false }, form.paxDgv.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["paxSelect"].Value));
                Ui.Close(form);
            });
        }

        /// <summary>
        /// Retrieves the shipped PNR and ticks the open passengers of the given types; then
        /// processPassengerGroups waits for Confirm Selection as it does after Retrieve PNR.
        /// </summary>
        private static Task<bool> select(FB_Form form, params string[] paxTypes)
        {
            Ui.Retrieve(form);

            // Read-only rows are skipped; every other row is ticked exactly when its type is in
            // paxTypes.
            foreach (DataGridViewRow row in form.paxDgv.Rows.Cast<DataGridViewRow>().Where(r => !r.ReadOnly))
            {
                row.Cells["paxSelect"].Value = paxTypes.Contains(row.Cells["paxType"].Value);
            }

            Ui.Set(form, "firstGroup", true);
            // The task is returned without being awaited, and
            // CreateFilesTheLastGroupAndEndsTheLoop later waits for it to complete.
            return (Task<bool>)Ui.Call(form, "processPassengerGroups");
        }

        private static Task<bool> confirm(FB_Form form, params string[] paxTypes)
        {
            Task<bool> groups = select(form, paxTypes);
            Ui.Get<Button>(form, "confirmSelectionButton").PerformClick();
            // By the time this prompt appears, ROE, taxes and fare construction are filled, as
            // ConfirmSelectionFetchesRoeTaxesAndBuildsFc checks.
            Ui.Pump(() => form.commsWindow.Text.Contains("Complete all remaining data"));
            return groups;
        }

        [Fact]
        public void ConfirmSelectionFetchesRoeTaxesAndBuildsFc()
        {
            Ui.Run(() =>
            {
                FB_Form form = Ui.Open();
                confirm(form, "CHD");
                FareData data = Ui.Data(form);

                // With only the child ticked, the group is passenger 3, and the CHD type brings
                // the CH designator.
                Assert.Equal("3", data.fbcList);
                Assert.Equal("CHD", data.paxType);
                Assert.Equal("CH", data.ticketDesignator);
                Assert.Equal("CZK", data.equCurrency);
                Assert.Equal("CZK", data.currencyOfPayment);
                Assert.Equal("23.340062", data.roe);
                Assert.Equal("CZ1240 FR620 US510 XA120 XY160 YC140 XF112 ZP578", string.Join(" ", data.taxDataList.Select(t => t.code + t.value)));
                // The total adds only the eight listed taxes: 1240+620+510+120+160+140+112+578 =
                // 3480. PFC and TB1 are kept apart and are not part of it.
                Assert.Equal(3480m, data.totalTax);
                Assert.Equal("BOS4.50", data.pfcTax);
                Assert.Equal("BOS24.80", data.tb1Tax);
                Assert.Equal("PRG OK PAR AF NYC /- BOS OK PRG M/IT", data.fareConstruction);
                // After confirmation the passenger type column can no longer be edited.
                Assert.True(Ui.Get<DataGridView>(form, "paxDgv").Columns["paxType"].ReadOnly);
                Ui.Close(form);
            });
        }

        [Fact]
        public void TypingAnotherPaymentCurrencyRepricesTheTaxes()
        {
            Ui.Run(() =>
            {
                FB_Form form = Ui.Open();
                confirm(form, "INF");
                TextBox currency = Ui.Get<TextBox>(form, "taxCurrencyBox");
                currency.Focus();
                currency.Text = "EUR";
                FareData data = Ui.Data(form);

                // The new FQTE is for passenger 4, the infant, in EUR.
                Assert.Contains("FQTE-00/P4:EUR.T", Ui.Journal().Last(e => e.StartsWith("FQTE")));
                Assert.Equal("CZ48.88 FR24.44 US20.10 XA4.73 XY6.31 YC5.52 XF4.41 ZP22.78", string.Join(" ", data.taxDataList.Select(t => t.code + t.value)));
                // 48.88+24.44+20.10+4.73+6.31+5.52+4.41+22.78 = 137.17, and the first grid row
                // still holds CZ.
                Assert.Equal(137.17m, data.totalTax);
                Assert.Equal("CZ", Ui.Get<DataGridView>(form, "taxDgv")["code", 0].Value);
                Ui.Close(form);
            });
        }

        [Fact]
        public void PickingAnEarlierCalculationDateRefreshesRoeAndTaxes()
        {
            Ui.Run(() =>
            {
                FB_Form form = Ui.Open();
                confirm(form, "CHD");
                Ui.ClearJournal();
                DateTime earlier = DateTime.Today.AddMonths(-1);
                // The date goes into entries as day, three-letter month and two-digit year, in
                // upper case and invariant culture.
                string date = earlier.ToString("ddMMMyy", CultureInfo.InvariantCulture).ToUpper();
                Ui.Get<DateTimePicker>(form, "conversionDatePicker").Value = earlier;

                // A new date sends three entries in this order: FZI for the ROE, FQTE for
                // passenger 3 in CZK, then FTAX for the PFC at BOS.
                Assert.Equal(new[] { "FZICZK." + date, "FQTE-00/P3:CZK.T" + date, "FTAX*PFC-BOS" }, Ui.Journal());
                // A screens block answers any entry that starts with its key, so the undated
                // blocks also answer the dated entries and ROE and total stay unchanged.
                Assert.Equal("23.340062", Ui.Data(form).roe);
                Assert.Equal(3480m, Ui.Data(form).totalTax);

                // A date whose reply has fewer taxes leaves none of the earlier ones in the grid.
                date = earlier.AddDays(-1).ToString("ddMMMyy", CultureInfo.InvariantCulture).ToUpper();
                // This block's key is the full dated FQTE entry, longer than any other key the
                // entry starts with, so it alone answers the next date with two taxes.
                Ui.Screens(File.ReadAllText(Environment.GetEnvironmentVariable("HOSTACCESS_SCREENS")) + ">>> FQTE-00/P3:CZK.T" + date + "\n*TAXES ONLY*\nCZK1860 \n1240CZ 620FR \n");
                Ui.Get<DateTimePicker>(form, "conversionDatePicker").Value = earlier.AddDays(-1);
                // The six earlier taxes do not survive the shorter reply: only CZ 1240 and FR 620
                // remain, totalling 1860.
                Assert.Equal("CZ1240 FR620", string.Join(" ", Ui.Data(form).taxDataList.Select(t => t.code + t.value)));
                Assert.Equal(1860m, Ui.Data(form).totalTax);

                // An edited tax is added up past the emptied rows.
                DataGridView taxes = Ui.Get<DataGridView>(form, "taxDgv");
                taxes.CurrentCell = taxes["value", 0];
                taxes.BeginEdit(true);
                taxes.EditingControl.Text = "1300";
                taxes.EndEdit();
                // With CZ edited to 1300, the total is 1300+620 = 1920, shown as currency and
                // amount.
                Assert.Equal("CZK 1920", Ui.Get<Label>(form, "totalTaxesLabel").Text);
                Ui.Close(form);
            });
        }

        [Fact]
        public void CreateFilesTheLastGroupAndEndsTheLoop()
        {
            Ui.Run(() =>
            {
                FB_Form form = Ui.Open();
                // Ticking all three open types makes one group of passengers 1, 3 and 4, as the
                // FBCP entry shows.
                Task<bool> groups = confirm(form, "ADT", "CHD", "INF");
                DataGridView flights = Ui.Get<DataGridView>(form, "flightDgv");

                foreach (DataGridViewRow row in flights.Rows)
                {
                    row.Cells["fareBasis"].Value = "QLOWCZ";
                    row.Cells["bag"].Value = "1PC";
                }

                // Stopovers are set on the first two rows only, so the third flight has none.
                flights.Rows[0].Cells["stopover"].Value = "X";
                flights.Rows[1].Cells["stopover"].Value = "O";
                Ui.Get<TextBox>(form, "equFareBox").Text = "15200";
                // checkFare is called after the fare is typed, as in
                // FareDataEditingChecksCopiesAndConverts, where it formats 600 as 600.00.
                Ui.Call(form, "checkFare");
                Ui.ClearJournal();
                Ui.Set(form, "createButtonPressed", true);
                Ui.Pump(() => groups.IsCompleted);
                FareData data = Ui.Data(form);
                string[] journal = Ui.Journal();

                // The loop's task ends with false once the last group is filed, while data.final
                // is set.
                Assert.False(groups.Result);
                Assert.True(data.final);
                // No *CNN or *INF follows the list, so this mixed group's type is neither CHD nor
                // INF.
                Assert.Equal("FBCP1.3-4/COK", journal[0]);
                List<FlightData> f = data.flightDataList;
                Assert.Equal("12JAN", f[0].nvb.Substring(0, 5));
                // No designator follows the fare basis, and the third flight has no X field.
                Assert.Equal($"FBUX1/X+FB1/QLOWCZ+NVB1/{f[0].nvb}+NVA1/{f[0].nva}+BG1/1PC+X2/O+FB2/QLOWCZ+NVB2/{f[1].nvb}+NVA2/{f[1].nva}+BG2/1PC+FB3/QLOWCZ+NVB3/{f[2].nvb}+NVA3/{f[2].nva}+BG3/1PC", journal[1]);
                // No EQ appears because payment and fare are both in CZK, and taxes are written
                // amount first.
                Assert.Equal("FBUFARE/CZK15200+ROE/23.340062+TAX1/1240CZ+TAX2/620FR+TAX3/510US+TAX4/120XA+TAX5/160XY+TAX6/140YC+TAX7/112XF+TAX8/578ZP+PFC/BOS4.50+TB1/BOS24.80", journal[2]);
                // The X stopover on the first flight turns PAR into X/PAR in the fare
                // construction.
                Assert.Equal("FBUFC/PRG OK X/PAR AF NYC M/IT /- BOS OK PRG M/IT", journal[3]);
                // FBF's reply carries fare number 2, and the only modifier is the IT code, giving
                // TMU2IT.
                Assert.Equal(new[] { "FBF", "TMU2IT" }, journal.Skip(4));
                Ui.Close(form);
            });
        }

        [Fact]
        public void FareDataEditingChecksCopiesAndConverts()
        {
            Ui.Run(() =>
            {
                FB_Form form = Ui.Open();
                confirm(form, "CHD");
                DataGridView flights = Ui.Get<DataGridView>(form, "flightDgv");
                DataGridView taxes = Ui.Get<DataGridView>(form, "taxDgv");
                // Cells and boxes that still need data are painted this colour.
                Color errorBack = Color.FromArgb(255, 200, 149);

                flights.Rows[0].Cells["fareBasis"].Value = "QLOWCZ";
                flights.Rows[0].Cells["bag"].Value = "20K";
                // The typed 0 is read as O, as the stopover assertion below shows.
                flights.Rows[0].Cells["stopover"].Value = "0";
                // Row 1 has no fare basis yet, so its cell is marked.
                Assert.Equal(errorBack, flights.Rows[1].Cells["fareBasis"].Style.BackColor);
                Rectangle header = flights.GetCellDisplayRectangle(flights.Columns["fareBasis"].Index, -1, false);
                Ui.Call(form, "flightDgv_MouseClick", flights, new MouseEventArgs(MouseButtons.Left, 1, header.X + 5, header.Y + 5, 0));
                Ui.Get<ContextMenuStrip>(form, "flightCms").Close();
                // A left click on the fare basis column header makes that column current and opens
                // flightCms, which the test closes.
                Assert.Equal(flights.Columns["fareBasis"].Index, flights.CurrentCell.ColumnIndex);
                Ui.Call(form, "copyDownwards", flights.Columns["fareBasis"].Index);
                Ui.Call(form, "copyDownwards", flights.Columns["stopover"].Index);
                Assert.Equal(new[] { "QLOWCZ", "QLOWCZ", "QLOWCZ" }, Ui.Data(form).flightDataList.Select(f => f.fareBasis));
                // The stopover is copied only to the second flight; the last flight keeps none.
                Assert.Equal(new[] { "O", "O", "" }, Ui.Data(form).flightDataList.Select(f => f.stopover));
                Assert.NotEqual(errorBack, flights.Rows[1].Cells["fareBasis"].Style.BackColor);
                // Fare basis was copied down, but the 20K bag was not, so row 1's bag stays
                // marked.
                Assert.Equal(errorBack, flights.Rows[1].Cells["bag"].Style.BackColor);
                Assert.Equal("PRG OK PAR M/IT AF NYC M/IT /- BOS OK PRG M/IT", Ui.Data(form).fareConstruction);
                Ui.Call(form, "clearFcButton_Click", null, null);
                Assert.Equal("", Ui.Data(form).fareConstruction);
                // An emptied fare construction is marked in its box.
                Assert.Equal(errorBack, Ui.Get<TextBox>(form, "fcBox").BackColor);
                Ui.Get<RadioButton>(form, "btRadioButton").Checked = true;
                Ui.Call(form, "clearFcButton_Click", null, null);
                // With the BT option chosen, the rebuilt construction ends each part with M/BT
                // instead of M/IT.
                Assert.Equal("PRG OK PAR M/BT AF NYC M/BT /- BOS OK PRG M/BT", Ui.Data(form).fareConstruction);

                taxes.CurrentCell = taxes["value", 2];
                Assert.Equal("CZ", taxes["code", 0].Value);
                ContextMenuStrip taxMenu = Ui.Get<ContextMenuStrip>(form, "taxCms");
                Rectangle row1 = taxes.GetRowDisplayRectangle(1, false);
                Ui.Call(form, "taxDgv_MouseClick", taxes, new MouseEventArgs(MouseButtons.Left, 1, row1.X + 5, row1.Y + 5, 0));
                Ui.Call(form, "taxCms_ItemClicked", taxMenu, new ToolStripItemClickedEventArgs(taxMenu.Items[0]));
                // The first menu item on row 1 opens an empty row there, pushing FR down to row 2.
                Assert.Equal("CZ FR", taxes["code", 0].Value + " " + taxes["code", 2].Value);
                Assert.Equal("", $"{taxes["code", 1].Value}");
                Ui.Call(form, "taxDgv_CellClick", taxes, new DataGridViewCellEventArgs(-1, 0));
                Ui.Call(form, "taxCms_ItemClicked", taxMenu, new ToolStripItemClickedEventArgs(taxMenu.Items[1]));
                taxMenu.Close();
                Assert.Equal("", $"{taxes["code", 0].Value}");
                // The second item on row 0 takes out CZ 1240, so the empty row moves up and FR 620
                // follows.
                Assert.Equal("FR 620", taxes["code", 1].Value + " " + taxes["value", 1].Value);
                // Without CZ the total drops from 3480 to 2240.
                Assert.Equal("CZK 2240", Ui.Get<Label>(form, "totalTaxesLabel").Text);

                Ui.Get<TextBox>(form, "equCurrencyBox").Text = "EUR";
                Assert.Equal("0.920012", Ui.Data(form).roe);
                // A EUR fare currency brings its own ROE, 0.920012, and two decimals.
                Assert.Equal(2, Ui.Data(form).equDecimals);
                Ui.Get<TextBox>(form, "equFareBox").Text = "600";
                Ui.Call(form, "checkFare");
                Assert.Equal("600.00", Ui.Data(form).equFare);
                // The 600 EUR fare is padded to two decimals, and the CZK fare, 14580, comes from
                // the FZS conversion named by the label.
                Assert.Equal("14580", Ui.Data(form).fare);
                Assert.Equal("FZS conversion Fare > EQU", Ui.Get<Label>(form, "conversionLabel").Text);
                Ui.Close(form);
            });
        }

        [Fact]
        public void Read1aPrintoutFillsTheFareOrRefusesAnotherItinerary()
        {
            const string printout = @"T-   FXA
01 FIALA/DAVID MSTR*P-C08
     AL FLGT  BK   DATE  TIME  FARE BASIS      NVB  NVA   BG
  1   PRG OK   760 Q 12JAN 1225  OK QLOWCZ CH     12JAN12JAN 1PC
  2 X CDG AF    22 Q 18JAN 1015  OK QLOWCZ CH     18JAN18JAN 1PC
  3 O BOS OK    51 Q 02FEB 1850  OK QLOWCZ        02FEB02FEB 2PC
      PRG
FARE  I CZK      11400
TX001 X CZK      1240.50-CZ AIRPORT
TX002 X CZK       620-FR PASSENGER
TX003 X CZK       299.50-CZ SECURITY
TOTAL    CZK     13560
PRG OK X/PAR AF NYC M/BT /- BOS OK PRG M/BT END ROE23.340062
  5.FE *M** NONREF NO CHANGES
  6.FT IT6OK2NWF
  7.FV OK
";
            Ui.Run(() =>
            {
                FB_Form form = Ui.Open();
                Task<bool> groups = select(form, "CHD");
                // Here the second segment departs BOS and the third is gone, so the printout's
                // itinerary is not the PNR's and nothing is filled.
                Clipboard.SetText(printout.Replace("  2 X CDG", "  2 O BOS").Replace("  3 O BOS", ""));
                Ui.Call(form, "getFarePrintButton_Click", null, null);
                Assert.Contains("Incorrect 1A Fare Printout", form.commsWindow.Text);
                Assert.Equal("", Ui.Data(form).equFare);

                Clipboard.SetText(printout);
                CultureInfo culture = CultureInfo.CurrentCulture;
                // Read on a system whose culture writes a decimal comma.
                CultureInfo.CurrentCulture = new CultureInfo("de-DE");
                try { Ui.Call(form, "getFarePrintButton_Click", null, null); }
                finally { CultureInfo.CurrentCulture = culture; }
                // The test waits until the fare box is enabled and the Confirm Selection flag is
                // cleared again.
                Ui.Pump(() => Ui.Get<GroupBox>(form, "fareGroupBox").Enabled && !Ui.Get<bool>(form, "confirmSelectionButtonPressed"));
                FareData data = Ui.Data(form);

                Assert.Equal("CZK", data.currencyOfPayment);
                // The two CZ taxes, 1240.50 and 299.50, are added into one CZ tax of 1540.
                Assert.Equal("CZ1540 FR620", string.Join(" ", data.taxDataList.Select(t => t.code + t.value)));
                Assert.Equal("11400", data.equFare);
                // An X or O in front of a printout segment lands on the flight before it, so the
                // first two flights take X and O and the last takes none. The CH after a fare
                // basis is joined to it.
                Assert.Equal(new[] { "QLOWCZCH X 1PC", "QLOWCZCH O 1PC", "QLOWCZ  2PC" }, data.flightDataList.Select(f => f.fareBasis + " " + f.stopover + " " + f.bag));
                Assert.Equal("18JAN", data.flightDataList[1].nva.Substring(0, 5));
                // The construction stops before END and ROE, and its M/BT gives the IT code BT.
                Assert.Equal("PRG OK X/PAR AF NYC M/BT /- BOS OK PRG M/BT", data.fareConstruction);
                Assert.Equal("BT", data.itCode);
                Assert.Equal("NONREF NO CHANGES", data.endorsementRemarks);
                // The endorsement comes from the FE line after *M**, the tour code from FT and the
                // plating carrier from FV.
                Assert.Equal("IT6OK2NWF", data.tourCode);
                Assert.Equal("OK", data.platingCarrier);
                Assert.True(Ui.Get<CheckBox>(form, "pcConfirmCheckBox").Checked);
                Ui.Close(form);
            });
        }

        [Fact]
        public void RestartFlushesTheLogAndStartsAFreshForm()
        {
            Ui.Run(() =>
            {
                FB_Form form = Ui.Open();
                select(form, "CHD");
                CloudWatchLogger.EstablishLogger();
                Status.LoggingStarted = true;

                // Restart shows the ready banner and saves the session log before clearing the
                // passengers and flights.
                Ui.Call(form, "resetButton_Click", null, null);
                Ui.Get<TextBox>(form, "platingBox").Text = "LH";

                Assert.Contains("Contoso Fare Builder Ready", form.commsWindow.Text);
                Assert.Contains("Session log saved", form.commsWindow.Text);
                Assert.False(Status.LoggingStarted);
                Assert.Equal(0, form.paxDgv.RowCount);
                Assert.Empty(Ui.Data(form).flightDataList);
                // A plating carrier typed after the Restart reaches the new FareData.
                Assert.Equal("LH", Ui.Data(form).platingCarrier);

                // The loop of the PNR before the Restart takes no Confirm Selection of the next one.
                Ui.Retrieve(form);
                Ui.ClearJournal();
                Ui.Call(form, "confirmSelectionButton_Click", null, null);
                // Events are pumped for half a second so that such a loop would have time to act.
                DateTime end = DateTime.Now.AddMilliseconds(500);
                Ui.Pump(() => DateTime.Now > end);
                Assert.DoesNotContain(Ui.Journal(), e => e.StartsWith("FQTE"));
                Ui.Close(form);
            });
        }
    }
}
