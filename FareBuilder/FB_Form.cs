/*
 * Drives the fare-building window: it reads a booking, its flights, passengers and taxes from the
 * host session held by the galileo field, lets the agent complete the fare data, and hands each
 * finished passenger group to PnrUpdate.writeFare. Retrieve PNR runs retrieveGalileoData, which
 * checks the session, keyboard separator and agency authorization, then fills the flight and
 * passenger grids and enters processPassengerGroups. That loop waits for Confirm Selection, lets
 * processSelected prepare currency, taxes, ROE and fare construction, then waits for Create and
 * writes the fare, repeating until every passenger is processed or the agent stops. The fareData
 * record is shared by all steps and bound to the text boxes, and the errorBack background colour
 * itself marks missing or invalid input; checkBackground enables Create only when no such colour
 * is left. Button clicks only set flags that polling loops read, and Restart swaps in a new record
 * so loops begun for the old booking stall.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Drawing.Text;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Diagnostics;
using FareBuilder.Properties;

namespace FareBuilder
{
    public partial class FB_Form : Form
    {
        /// <summary>
        /// Banner control placed by InitializeComponent in the communication area;
        /// getPnrButton_Click hides it so the transcript underneath becomes visible.
        /// </summary>
        private BannerControl banner;

        /// <summary>
        /// Copied into Status.LoggingEnabled by formInit; together with Status.LoggingStarted it
        /// decides whether the session transcript is handed to CloudWatchLogger on retrieval,
        /// restart and exit.
        /// </summary>
        public readonly bool loggingEnabled = true;
        /// <summary>
        /// Opened through the shell by GuideIcon_Click; a failure to start it ends in a message
        /// box, not an exception.
        /// </summary>
        private readonly string userGuideUrl = "https://fbguide.teltarel.com/fare-builder-user-manual/user-guide";
        /// <summary>
        /// Relative path, so it is looked up in the process working directory; retrieveGalileoData
        /// reads it only if the file exists.
        /// </summary>
        private readonly string cityExceptionsFile = @".\city_exceptions.txt";
        /// <summary>
        /// Whole text of the exceptions file; getAirportDetails tests it with a plain substring
        /// search, so an airport code found anywhere in the text cancels that airport's city link.
        /// </summary>
        private string cityExceptions = "";

        private readonly bool testButtonEnabled;

        /// <summary>
        /// The one record all steps share: bindTextBoxes ties several text boxes to its properties,
        /// the grids read and write it, and PnrUpdate.writeFare consumes it. resetForm replaces it,
        /// which is also the signal endIfRestarted uses to stall older wait loops.
        /// </summary>
        private FareData fareData = new FareData();
        /// <summary>
        /// Cache of airport lookups keyed by airport code, filled by getAirportDetails so each code
        /// costs one host request per booking; resetForm clears it.
        /// </summary>
        private Dictionary<string, AirportDetails> airportList = new Dictionary<string, AirportDetails>();
        /// <summary>
        /// Context menu shown from a tax row header; taxCms_ItemClicked tells its two items apart
        /// by the words "ins" and "del" in their text.
        /// </summary>
        private ContextMenuStrip taxCms = new ContextMenuStrip();
        /// <summary>
        /// Context menu shown from a flight column header; flightCms_ItemClicked tells its items
        /// apart by "copy" and "clear" in their text.
        /// </summary>
        private ContextMenuStrip flightCms = new ContextMenuStrip();
        /// <summary>
        /// When set, formInit calls enableEverything and shows all controls at once with
        /// placeholder texts.
        /// </summary>
        private readonly bool showCompleteForm;
        /// <summary>
        /// Set at the end of process1aFarePrintout so the next processSelected skips the automatic
        /// currency, tax and fare construction fill that would overwrite the printout data;
        /// processSelected clears it again after the write.
        /// </summary>
        private bool processingPrintout;
        /// <summary>
        /// True for the first passenger group of a booking; only then processSelected picks the
        /// fare currency from the first departure country and leaves the currency boxes editable.
        /// </summary>
        private bool firstGroup;
        /// <summary>
        /// Set by the Confirm Selection click and polled every 100 ms by
        /// waitConfirmSelectionButtonPressed; processPassengerGroups clears it after the wait ends.
        /// </summary>
        private bool confirmSelectionButtonPressed;
        /// <summary>
        /// Set by the Create click and polled by waitCreateButtonPressed; processSelected clears it
        /// after the wait.
        /// </summary>
        private bool createButtonPressed;
        /// <summary>
        /// Cleared around code that writes taxCurrencyBox, so taxCurrencyBox_TextChanged only
        /// re-totals the taxes instead of fetching them again and moving focus.
        /// </summary>
        private bool manualTaxCurrencyBoxUpdate = true;
        /// <summary>
        /// Set by conversionDatePicker_CloseUp after it rewrites a fare; the next fareBox_Leave
        /// sees it, clears it and skips its own conversion once.
        /// </summary>
        private bool dateUpdate;
        private bool autoStart;
        /// <summary>
        /// True while the fare construction is typed by the agent (clearFcButton in "Auto" state);
        /// then buildFc output is not protected by the confirm check box and fcBox turns valid
        /// simply by being non-empty.
        /// </summary>
        private bool manualFc;
        /// <summary>
        /// Re-entry guard for checkFare: while it rewrites equFareBox and fareBox, an
        /// equFareBox_Leave raised meanwhile does not start a second check.
        /// </summary>
        private bool alreadyChecking;
        private bool paxselected;
        /// <summary>
        /// Host session link; get returns the reply to one entry and getAll is used where the whole
        /// reply is needed.
        /// </summary>
        private Galileo galileo = new Galileo();

        private static readonly Color dgvBackColor = Color.White;
        private static readonly Color dgvSelectionColor = Color.White;
        private static readonly Color dgvHeaderColor = Color.LightSteelBlue;
        private static readonly Color dgvReadOnly = Color.LightGray;
        private static readonly Color dgvShadow = Color.Gray;
        /// <summary>
        /// Foreground colour set by checkSurface on the arrival and next departure city cells of a
        /// surface gap; buildFc reads this colour back to decide where to write the surface marker.
        /// </summary>
        private static readonly Color dgvMark = Color.Red;
        /// <summary>
        /// Background that marks a missing or invalid input. It is state, not decoration:
        /// checkBackground and checkDgvBackground test for exactly this colour, so a field counts
        /// as complete only once its handler has replaced it.
        /// </summary>
        private static readonly Color errorBack = Color.FromArgb(255, 200, 149);
        private static readonly Color enabledColor = Color.Black;
        private static readonly Color selectedColor = Color.Black;
        private static readonly Color infColor = Color.PaleGreen;
        private static readonly Color chdColor = Color.LightYellow;
        private static readonly Color adtColor = Color.LightCyan;
        private static readonly Color formBackground = dgvHeaderColor;
        private static readonly Color buttonActive = Color.FromArgb(56, 89, 135);
        private static readonly Color buttonHover = Color.FromArgb(92, 133, 188);
        /// <summary>
        /// Fixed number of rows in the tax grid; taxDgvInit creates this many rows, and getTaxes,
        /// insertTax and deleteTax work within them.
        /// </summary>
        private static readonly int maxTaxes = 20;

        public FB_Form()
        {
            // The zoom factor is reset before the controls are built; FitToCurrentScreenIfNeeded
            // lowers it again once the form is shown on a smaller screen.
            Display.ZoomFactor = 1f;
            InitializeComponent();
            initGraphic();
            // formInit runs after initGraphic because it binds text boxes and sets button states
            // on controls that must already exist; resetForm calls it again on rebuilt controls.
            formInit();
        }

        /// <summary>
        /// async void, so the version check runs while the form keeps loading; its completion is
        /// not awaited by anything else.
        /// </summary>
        private async void FB_Form_Load(object sender, EventArgs e)
        {
            // Check for updates
            await VersionChecker.CheckForUpdateAsync(this);
        }

        private void FB_Form_Shown(object sender, EventArgs e)
        {
            // Runs from base.OnShown inside OnShown, so the form is already scaled when
            // startWaiting writes the first messages.
            FitToCurrentScreenIfNeeded();
        }

        /// <summary>
        /// Shrinks the whole form when it is taller than the working area of its screen. Example: a
        /// form 900 pixels high on a working area 800 high gives 800 / 900 = 0.889, times 0.99 =
        /// 0.88, so every control scales to 88 %; the same factor is stored in Display.ZoomFactor.
        /// </summary>
        private void FitToCurrentScreenIfNeeded()
        {
            Rectangle screen = Screen.FromControl(this).WorkingArea;

            int formHeight = this.Height;

            if (formHeight > screen.Height)
            {
                float scaleFactor = (float)screen.Height / formHeight;
                // The extra 1 % keeps the scaled form a little shorter than the working area
                // instead of touching its edge.
                scaleFactor *= 0.99f;
                this.Scale(new SizeF(scaleFactor, scaleFactor));
                Display.ZoomFactor = scaleFactor;
            }
        }

        /// <summary>
        /// Turns Return into Tab for the whole form, so Enter moves to the next field instead of
        /// pressing a default button or ending a grid edit in place.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Return)
            {
                SendKeys.Send("{TAB}");
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }
        /// <summary>
        /// Builds the two context menus and the hover colours of the four main buttons, and limits
        /// the fare calculation date to the past year up to today; getTaxes, getCurrencyDetails and
        /// getFzs all send this date to the host.
        /// </summary>
        private void initGraphic()
        {
            taxCms.Items.Add("Insert new tax", Resources.Add);
            taxCms.Items.Add("Delete tax", Resources.Delete);
            taxCms.ItemClicked += taxCms_ItemClicked;

            flightCms.Items.Add("Copy downwards", Resources.Down);
            flightCms.Items.Add("Clear column", Resources.Delete);
            flightCms.ItemClicked += flightCms_ItemClicked;

            // The buttons start in System style; activateButton switches a button to Standard
            // style with the active colour, and the hover handlers only act on buttons in that
            // state.
            confirmSelectionButton.FlatStyle = FlatStyle.System;
            getFarePrintButton.FlatStyle = FlatStyle.System;
            getPnrButton.FlatStyle = FlatStyle.System;
            createButton.FlatStyle = FlatStyle.System;

            confirmSelectionButton.MouseHover += new EventHandler(button_MouseHover);
            confirmSelectionButton.MouseLeave += new EventHandler(button_MouseLeave);
            getFarePrintButton.MouseHover += new EventHandler(button_MouseHover);
            getFarePrintButton.MouseLeave += new EventHandler(button_MouseLeave);
            getPnrButton.MouseHover += new EventHandler(button_MouseHover);
            getPnrButton.MouseLeave += new EventHandler(button_MouseLeave);
            createButton.MouseHover += new EventHandler(button_MouseHover);
            createButton.MouseLeave += new EventHandler(button_MouseLeave);

            conversionDatePicker.Format = DateTimePickerFormat.Short;
            conversionDatePicker.Value = DateTime.Today;
            conversionDatePicker.MaxDate = DateTime.Today;
            conversionDatePicker.MinDate = DateTime.Today.AddYears(-1);
        }

        /// <summary>
        /// Only a button showing the active colour changes on hover, so disabled or system-styled
        /// buttons keep their look.
        /// </summary>
        private void button_MouseHover(object sender, EventArgs e)
        {
            Button button = (Button)sender;
            if (button.BackColor == buttonActive) { button.BackColor = buttonHover; }
        }

        /// <summary>
        /// Restores the active colour on leave for buttons that activateButton made active
        /// (Standard style); other buttons are left alone.
        /// </summary>
        private void button_MouseLeave(object sender, EventArgs e)
        {
            Button button = (Button)sender;
            if (button.FlatStyle == FlatStyle.Standard) { button.BackColor = buttonActive; }
        }

        /// <summary>
        /// Switches a button between the highlighted, enabled state and the plain, disabled state;
        /// focus here means highlight, not keyboard focus. Callers disable a button by passing
        /// false.
        /// </summary>
        private void activateButton(Button button, bool focus)
        {
            if (focus)
            {
                button.FlatStyle = FlatStyle.Standard;
                button.BackColor = buttonActive;
                button.ForeColor = System.Drawing.Color.White;
                button.Enabled = true;
            }
            else
            {
                button.FlatStyle = FlatStyle.System;
                button.BackColor = System.Drawing.SystemColors.Control;
                button.ForeColor = System.Drawing.SystemColors.ControlText;
                button.Enabled = false;
            }
        }

        /// <summary>
        /// Brings every control to its starting state: texts cleared, required inputs painted
        /// errorBack, grids prepared, boxes bound to the current fareData, and both main group
        /// boxes disabled until a booking is read. It runs from the constructor and again from
        /// resetForm after the controls are rebuilt.
        /// </summary>
        private void formInit()
        {
            // Test button
            testButton.Visible = false;

            if (testButtonEnabled)
            {
                testButton.Visible = true;
                createButton.Width = 210;
            }

            // Logging
            Status.LoggingEnabled = loggingEnabled;
            // Set version
            string version = System.Reflection.Assembly.GetEntryAssembly().GetName().Version.ToString();
            // The version comes from the entry assembly, so the title shows the version of the
            // program that was started.
            this.Text = "Contoso Fare Builder v. " + version;
            activateButton(getFarePrintButton, false);
            pnrLabel.Text = "";
            totalTaxesLabel.Text = "";
            totalFareLabel.Text = "";
            platingBox.Text = "";
            fareBox.Text = "";
            roeLabel.Text = "";
            fcBox.Text = "";
            ebBox.Text = "";
            pfcBox.Text = "";
            tb1Box.Text = "";
            fareCurrencyLabel.Text = "";
            taxCurrencyBox.Text = "";
            taxCurrencyLabel.Text = "";
            equCurrencyBox.Text = "";
            equCurrencyLabel.Text = "";
            // Grid setup comes before bindTextBoxes; the grids need their rows and sizes before
            // any data arrives.
            flightsDgvInit();
            taxDgvInit();
            paxDgvInit();
            toolTipsInit();
            // Binding uses OnPropertyChanged, so each keystroke in a bound box is written into
            // fareData at once.
            bindTextBoxes();
            conversionLabel.Text = "";
            demoLabel.Visible = false;
            // These inputs start as missing; the TextChanged handlers replace the colour once a
            // valid value is entered.
            platingBox.BackColor = errorBack;
            fareBox.BackColor = errorBack;
            equFareBox.BackColor = errorBack;
            equCurrencyBox.BackColor = errorBack;
            fcBox.BackColor = errorBack;
            taxCurrencyBox.BackColor = errorBack;
            confirmSelectionButton.Enabled = false;
            itineraryWarningLabel.BackColor = flightDgv.BackgroundColor;
            itineraryWarningLabel.Visible = false;
            getPnrButton.Enabled = true;
            taxCurrencyBox.Enabled = true;
            currencyLabel.Enabled = true;
            fcConfirmCheckbox.Enabled = false;
            pcConfirmCheckBox.Enabled = false;
            roeCheckBox.Checked = false;
            fareData.hideRoe = false;
            selectAdtButton.Visible = false;
            selectChdButton.Visible = false;
            selectInfButton.Visible = false;
            deselectAllButton.Enabled = false;
            getFarePrintButton.Enabled = false;
            itRadioButton.Checked = true;
            fareData.final = false;
            Status.Authorized = false;
            processingPrintout = false;
            fareGroupBox.Enabled = false;
            paxSelectionGroupBox.Enabled = false;
            this.BackColor = formBackground;
            manualFc = false;
            roeLabel.ForeColor = SystemColors.ControlText;
            commissionType.Text = "Z";
            // Registers this form as the program's window so code outside it can reach its public
            // members.
            Program.GUI = this;

            // Mono's DateTimePicker never raises CloseUp; a date picked from its calendar comes as
            // ValueChanged only.
            if (Type.GetType("Mono.Runtime") != null)
            {
                conversionDatePicker.ValueChanged += conversionDatePicker_CloseUp;
            }
            // Shows the editable currency boxes and hides their label copies; processSelected
            // later locks them for every group after the first.
            enableFareEditing(true);
            
            if (showCompleteForm)
            {
                enableEverything();
            }
        }

        /// <summary>
        /// base.OnShown raises the Shown event first, so FB_Form_Shown has scaled the form before
        /// startWaiting runs.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            startWaiting();         
        }

        /// <summary>
        /// Highlights Retrieve PNR and either waits for the agent or, when the program was started
        /// for automatic retrieval, clicks the button itself.
        /// </summary>
        private void startWaiting()
        {
            activateButton(getPnrButton, true);

            Display.Advisory("Contoso Fare Builder Ready\n");

            if (Program.AutoStart)
            {
                Display.Comment("Automatic PNR retrieval performed.\n");
                getPnrButton.PerformClick();
                // The flag is cleared after the first automatic click, so a later Restart waits
                // for the agent instead of retrieving again.
                Program.AutoStart = false;

            }
            else
            {
                Display.Advisory("Hit button <Retrieve PNR> to get PNR data from Galileo\n");
            }
        }

        /// <summary>
        /// Enables all groups and buttons at once and fills placeholder texts; it skips the
        /// retrieval steps that normally unlock them one by one.
        /// </summary>
        private void enableEverything()
        {
            fareGroupBox.Enabled = true;
            paxSelectionGroupBox.Enabled = true;
            activateButton(getFarePrintButton, true);
            activateButton(createButton, true);
            activateButton(confirmSelectionButton, true);
            selectAdtButton.Visible = true;
            selectChdButton.Visible = true;
            selectInfButton.Visible = true;
            deselectAllButton.Enabled = true;
            pnrLabel.Visible = true;
            pnrLabel.Text = "Record Locator ABCDEF, 99 PAX";
            conversionLabel.Visible = true;
            pcConfirmCheckBox.Enabled = true;
            fcConfirmCheckbox.Enabled = true;
            roeCheckBox.Enabled = true;
            conversionLabel.Text = "FZS Conversion Fare > EQU";
        }

        private void toolTipsInit()
        {
            ToolTip toolTip = new ToolTip();

            toolTip.SetToolTip(getPnrButton, "Retrieve PNR data from Galileo");
            toolTip.SetToolTip(getFarePrintButton, "Get 1A Fare Printout from the Clipboard");
            toolTip.SetToolTip(createButton, "Fill Manual Fare Build Mask for selected Passengers");
            toolTip.SetToolTip(resetButton, "Clear all Data from the Form and restart Fare Builder");
            toolTip.SetToolTip(exitButton, "Exit Fare Builder");
            toolTip.SetToolTip(equCurrencyBox, "Enter EQU Currency Code, if different from Fare Calculation Currency");
            toolTip.SetToolTip(pfcBox, "You can add more PFC taxes in format \"JFK4.50ATL4.50ORD4.50\"");
            toolTip.SetToolTip(fcBox, "Must be confirmed and locked by FC Checkbox");
            toolTip.SetToolTip(confirmSelectionButton, "Confirm Passenger selection");
            toolTip.SetToolTip(selectAdtButton, "Select only Adult Passengers");
            toolTip.SetToolTip(selectChdButton, "Select only Children");
            toolTip.SetToolTip(selectInfButton, "Select only Infants");
            toolTip.SetToolTip(deselectAllButton, "Clear Passenger selection");
            toolTip.SetToolTip(GuideIcon, "Opens Fare Builder User Guide in your internet browser");
            toolTip.SetToolTip(clearFcButton, "Switch between Automatic and Manual Fare Construction");
            toolTip.SetToolTip(commissionBox, "Optional Commission Value");
            toolTip.SetToolTip(commissionType, "Select Z for Percentage\nor ZA for Currency Value");
            toolTip.SetToolTip(roeCheckBox, "Supress FBUROE in Fare Build");
        }

        /// <summary>
        /// Sizes the flight grid for five visible rows and sets column widths as percentages of the
        /// grid width. Example: height 157 with 30-pixel headers gives (157 - 30 + 2) / 5 = 25
        /// pixels per row.
        /// </summary>
        private void flightsDgvInit()
        {
            int numberOfRows = 5;

            flightDgv.ColumnHeadersHeight = 30;
            flightDgv.RowTemplate.Height = (flightDgv.Height - flightDgv.ColumnHeadersHeight + 2) / numberOfRows;
            flightDgv.ScrollBars = ScrollBars.Vertical;
            flightDgv.EnableHeadersVisualStyles = false;
            flightDgv.RowHeadersDefaultCellStyle.BackColor = dgvHeaderColor;
            flightDgv.RowHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            flightDgv.ColumnHeadersDefaultCellStyle.BackColor = dgvHeaderColor;
            flightDgv.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            flightDgv.BackgroundColor = dgvBackColor;
            flightDgv.ForeColor = enabledColor;
            flightDgv.DefaultCellStyle.ForeColor = enabledColor;
            flightDgv.DefaultCellStyle.SelectionBackColor = dgvSelectionColor;
            flightDgv.DefaultCellStyle.SelectionForeColor = selectedColor;
        flightDgv.RowHeadersWidth = 50;

        foreach (DataGridViewColumn column in flightDgv.Columns)
            {
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
                column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }

            flightDgv.TopLeftHeaderCell.Value = "Seg.";
            // Width / 100 is an integer division, so a 776-pixel grid gives 7 and an 8 % column
            // becomes 56 pixels.
            float colSize = flightDgv.Width / 100;
            flightDgv.Columns["flightNumber"].Width = Convert.ToInt32(8f * colSize);
            flightDgv.Columns["date"].Width = Convert.ToInt32(8f * colSize);
            flightDgv.Columns["departure"].Width = Convert.ToInt32(Math.Round(8f * colSize));
            flightDgv.Columns["depCity"].Width = Convert.ToInt32(Math.Round(8f * colSize));
            flightDgv.Columns["arrival"].Width = Convert.ToInt32(Math.Round(8f * colSize));
            flightDgv.Columns["arrCity"].Width = Convert.ToInt32(Math.Round(8f * colSize));
            flightDgv.Columns["rbd"].Width = Convert.ToInt32(Math.Round(5f * colSize));
            flightDgv.Columns["fareBasis"].Width = Convert.ToInt32(Math.Round(12f * colSize));
            flightDgv.Columns["nvb"].Width = Convert.ToInt32(Math.Round(10f * colSize));
            flightDgv.Columns["nva"].Width = Convert.ToInt32(Math.Round(10f * colSize));
            flightDgv.Columns["bag"].Width = Convert.ToInt32(Math.Round(6f * colSize));
            // Stopover takes whatever width is left after the fixed columns.
            flightDgv.Columns["stopover"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            int x = 0;

            // 13 is the number of columns declared for this grid, including the hidden depCountry
            // column.
            for (int i = 0; i < 13; i++)
            {
                x = x + flightDgv.Columns[i].Width;
            }

            x = x + flightDgv.RowHeadersWidth;
            x = x + SystemInformation.VerticalScrollBarWidth + 2;
            // The grid is resized to the sum of its columns, row header and scroll bar plus two
            // pixels, so no horizontal scrolling is needed.
            flightDgv.Width = x;
        }

        /// <summary>
        /// Rebuilds the tax grid with maxTaxes empty rows of a fixed height, showing ten at a time.
        /// Example: height 275 with 30-pixel headers gives (275 - 30 + 2) / 10 = 24 pixels per row.
        /// </summary>
        private void taxDgvInit()
        {
            int number_of_rows = 10;
            taxDgv.ColumnHeadersHeight = 30;
            int rowHeight = (taxDgv.Height - taxDgv.ColumnHeadersHeight + 2) / number_of_rows;
            taxDgv.EnableHeadersVisualStyles = false;
            taxDgv.RowHeadersDefaultCellStyle.BackColor = dgvHeaderColor;
            taxDgv.RowHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            taxDgv.ColumnHeadersDefaultCellStyle.BackColor = dgvHeaderColor;
            taxDgv.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            taxDgv.BackgroundColor = dgvBackColor;
            taxDgv.ForeColor = enabledColor;
            taxDgv.DefaultCellStyle.ForeColor = enabledColor;
            taxDgv.DefaultCellStyle.SelectionForeColor = selectedColor;
            taxDgv.DefaultCellStyle.SelectionBackColor = dgvSelectionColor;
        taxDgv.RowHeadersWidth = 50;
        // Clearing first lets processSelected call this again for each group and still get exactly
        // maxTaxes empty rows.
        taxDgv.Rows.Clear();
            taxDgv.TopLeftHeaderCell.Value = "TAX";

            // The space left by the row headers and scroll bar is halved, then 10 pixels move from
            // the code column to the value column; with width 165, headers 50 and a 17-pixel
            // scroll bar, the columns are 39 and 59 pixels.
            int w = (taxDgv.Width - taxDgv.RowHeadersWidth - SystemInformation.VerticalScrollBarWidth) / 2;
            taxDgv.Columns[0].Width = w - 10;
            taxDgv.Columns[1].Width = w + 10;

            for (int i = 0; i < maxTaxes; i++)
            {
                taxDgv.Rows.Add();
                taxDgv.Rows[i].Height = rowHeight;
                taxDgv.Rows[i].HeaderCell.Value = (i + 1).ToString();
                taxDgv.Rows[i].Cells[0].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                taxDgv.Rows[i].Cells[1].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                taxDgv.Rows[i].HeaderCell.ToolTipText = "Click on Row Header to delete or insert TAX";
            }
        }


        /// <summary>
        /// Sizes the passenger grid for twenty visible rows: (535 - 30 + 2) / 20 = 25 pixels each.
        /// </summary>
        private void paxDgvInit()
        {
            int numberOfRows = 20;

            paxDgv.ColumnHeadersHeight = 30;
            paxDgv.RowTemplate.Height = (paxDgv.Height - paxDgv.ColumnHeadersHeight + 2) / numberOfRows;
            paxDgv.EnableHeadersVisualStyles = false;
            paxDgv.RowHeadersDefaultCellStyle.BackColor = dgvHeaderColor;
            paxDgv.RowHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            paxDgv.ColumnHeadersDefaultCellStyle.BackColor = dgvHeaderColor;
            paxDgv.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            paxDgv.BackgroundColor = dgvBackColor;
            paxDgv.ForeColor = enabledColor;
            paxDgv.DefaultCellStyle.ForeColor = enabledColor;
            paxDgv.DefaultCellStyle.SelectionForeColor = selectedColor;
            paxDgv.DefaultCellStyle.SelectionBackColor = dgvSelectionColor;

            // The width is divided as integers before the conversion to double, so 312 gives 3 and
            // the columns become 30, 36 and 66 pixels; the name column fills the rest.
            double w = paxDgv.Width / 100;
            paxDgv.Columns[0].Width = Convert.ToInt32(Math.Round(w * 10));
            paxDgv.Columns[1].Width = Convert.ToInt32(Math.Round(w * 12));
            paxDgv.Columns[2].Width = Convert.ToInt32(Math.Round(w * 22));
            selectInfButton.BackColor = infColor;
            selectChdButton.BackColor = chdColor;
            selectAdtButton.BackColor = adtColor;
        }

        /// <summary>
        /// Binds the flight grid to fareData.flightDataList and colours it: read-only host data
        /// grey, agent inputs errorBack until filled. It needs at least one flight, since it
        /// indexes the last row; retrieveGalileoData calls it only after checking the list is not
        /// empty.
        /// </summary>
        private void bindFlightsDgv()
        {
            flightDgv.DataSource = fareData.flightDataList;

            foreach (DataGridViewRow row in flightDgv.Rows)
            {
                row.Cells["flightNumber"].Style.BackColor = dgvReadOnly;
                row.Cells["date"].Style.BackColor = dgvReadOnly;
                DataGridViewCell dep = row.Cells["departure"];
                dep.Style.BackColor = dgvReadOnly;
                // The tooltip of each airport cell triggers a getAirportDetails lookup, served
                // from airportList when already cached.
                dep.ToolTipText = getAptInfo(dep.Value.ToString());
                row.Cells["depCity"].Style.BackColor = dgvReadOnly;
                row.Cells["depCity"].Style.ForeColor = dgvShadow;
                row.Cells["depCountry"].Style.BackColor = dgvReadOnly;
                row.Cells["depCountry"].Style.ForeColor = dgvShadow;
                DataGridViewCell arr = row.Cells["arrival"];
                arr.Style.BackColor = dgvReadOnly;
                arr.ToolTipText = getAptInfo(arr.Value.ToString());
                row.Cells["arrCity"].Style.BackColor = dgvReadOnly;
                row.Cells["arrCity"].Style.ForeColor = dgvShadow;
                row.Cells["rbd"].Style.BackColor = dgvReadOnly;
                row.HeaderCell.Value = (row.Index + 1).ToString();
                row.Cells["fareBasis"].Style.BackColor = errorBack;

                // A baggage allowance already read from the booking counts as filled; only an
                // empty one is marked.
                if (string.IsNullOrEmpty(row.Cells["bag"].Value.ToString()))
                {
                    row.Cells["bag"].Style.BackColor = errorBack;
                }

                row.Cells["stopover"].Style.BackColor = errorBack;
            }

            // The last segment has no following point to stop at, so its stopover cell is locked
            // and excluded from the missing-input check.
            DataGridViewCell lastSegment = flightDgv.Rows[(fareData.flightDataList.Count - 1)].Cells["stopover"];
            lastSegment.Style.BackColor = dgvBackColor;
            lastSegment.ReadOnly = true;
            lastSegment.ToolTipText = "Update forbidden";
            // Leaving no current cell avoids the grid opening an editor on the first cell right
            // after binding.
            flightDgv.CurrentCell = null;
        }

        private string getAptInfo(string airport)
        {
            AirportDetails aptInfo = getAirportDetails(airport);
            return "Airport: " + aptInfo.name + "\nCity: " + aptInfo.city + "\nCountry: " + aptInfo.country;
        }

        /// <summary>
        /// Two-way bindings of the text boxes to fareData; each write into a box updates the
        /// record, and getTaxes, processSelected and the printout reader rely on this when they set
        /// box texts from code.
        /// </summary>
        private void bindTextBoxes()
        {
            platingBox.DataBindings.Add("Text", fareData, "platingCarrier", false, DataSourceUpdateMode.OnPropertyChanged);
            fareBox.DataBindings.Add("Text", fareData, "fare", false, DataSourceUpdateMode.OnPropertyChanged);
            equFareBox.DataBindings.Add("Text", fareData, "equFare", false, DataSourceUpdateMode.OnPropertyChanged);
            fcBox.DataBindings.Add("Text", fareData, "fareConstruction", false, DataSourceUpdateMode.OnPropertyChanged);
            ebBox.DataBindings.Add("Text", fareData, "endorsementRemarks", false, DataSourceUpdateMode.OnPropertyChanged);
            pfcBox.DataBindings.Add("Text", fareData, "pfcTax", false, DataSourceUpdateMode.OnPropertyChanged);
            tb1Box.DataBindings.Add("Text", fareData, "tb1Tax", false, DataSourceUpdateMode.OnPropertyChanged);
            taxCurrencyBox.DataBindings.Add("Text", fareData, "currencyOfPayment", false, DataSourceUpdateMode.OnPropertyChanged);
            ticketDesignatorBox.DataBindings.Add("Text", fareData, "ticketDesignator", false, DataSourceUpdateMode.OnPropertyChanged);
        }

        private void resetForm()
        {
            // The transcript of the session that ends here, taken before the window is rebuilt.
            string sessionText = commsWindow.Text;

            // Clear alone would keep the old controls and their window handles alive.
            foreach (Control control in this.Controls.Cast<Control>().ToArray())
            {
                control.Dispose();
            }

            this.Controls.Clear();
            // InitializeComponent hooks the form's closing handler again; once is enough.
            this.FormClosing -= FB_Form_FormClosing;
            InitializeComponent();
            // A new record before formInit, so that the rebuilt boxes are bound to it.
            fareData = new FareData();
            formInit();
            FitToCurrentScreenIfNeeded();
            commsWindow.Clear();
            paxDgv.DataSource = null;
            airportList.Clear();
            startWaiting();
            
            if (Status.LoggingEnabled && Status.LoggingStarted)
            {
                string message = CloudWatchLogger.FlushLog(sessionText);
                
                if (message.Contains("failed"))
                {
                    Display.Alert(message);
                }
                else
                {
                    Display.Comment(message);
                    Status.LoggingStarted = false;
                }
            }
        }

        /// <summary>
        /// Full retrieval sequence started by Retrieve PNR. Each check returns early with an
        /// advisory on failure, so the agent can press the button again. On success it fills the
        /// grids, pre-selects infants or else children, and then stays in processPassengerGroups
        /// until the booking is finished or stopped; the end is confirmed with the agent before
        /// sendEr runs.
        /// </summary>
        private async void retrieveGalileoData()
        {
            // Get current Galileo session data
            itineraryWarningLabel.Visible = false;

            if (!openSession())
            {
                return;
            }

            // The separator must be known before any fare is written, because PnrUpdate reads it
            // from fareData.
            if (!checkSeparator())
            {
                return;
            }

            // Start CloudWatch logger
            if (Status.LoggingEnabled && !Status.LoggingStarted)
            {
                string message = CloudWatchLogger.EstablishLogger();

                if (message.Contains("failed"))
                {
                    Display.Alert(message);
                }
                else
                {
                    Display.Comment(message);
                    Status.LoggingStarted = true;
                }
            }

            // Check PCC authorization
            checkAuthorization();

            // Log PCC rights check
            CloudWatchLogger.RightsCheck(fareData.pcc, fareData.pccCountry, Status.Authorized);

            // Get PNR
            Display.Comment("\nRetrieving PNR Data from Galileo");
            string recloc = getPnr();

            if (string.IsNullOrEmpty(recloc))
            {
                Display.Advisory("\nOpen PNR and hit button <Retrieve PNR> again\n");
                return;
            }

            // Get city exceptions list
            if (File.Exists(cityExceptionsFile))
            {
                using (StreamReader stream = new StreamReader(cityExceptionsFile))
                {
                    cityExceptions = stream.ReadToEnd();
                }
            }

            // Get itinerary data
            Display.Comment("\nRetrieving Itinerary Data");
            // getFlights also fills the plating carrier box from the most frequent carrier.
            getFlights();

            if (fareData.flightDataList.Count == 0)
            {
                Display.Alert("\nNo Itinerary, select another PNR");
                itineraryWarningLabel.Visible = true;
                return;
            }
            
            bindFlightsDgv();
            // Must follow bindFlightsDgv, because it marks the bound grid cells that buildFc later
            // reads.
            checkSurface();
            Display.Comment("\nRetrieving Passenger Names");
            List<PaxData> paxList = getPaxData();
            
            if (paxList.Count == 0)
            {
                Display.Alert("\nMissing Passenger list, cannot continue");
                return;
            }
            
            // Count passengers to be fare built 
            int paxCount = 0;
            
            foreach (PaxData paxData in paxList)
            {
                // Each name is counted by the first digit found in its first two characters; a
                // name with no digit there adds 0.
                Int32.TryParse(Regex.Match((paxData.Name).Left(2), @"\d").Value, out int namePaxCount);
                paxCount = paxCount + namePaxCount;
            }

            pnrLabel.Text = "Record Locator " + recloc + ", " + paxCount.ToString() + " PAX";
            activateButton(getPnrButton, false);
            paxDgvLoad(paxList);
            // Passengers already holding a filed fare are greyed out before the completeness
            // check, so a fully filed booking ends here.
            disableFiled();
       
            if(checkIfCompleted())
            {
                activateButton(getFarePrintButton, false);
                activateButton(resetButton, true);
                activateButton(exitButton, true);
                Display.Alert("\n\nAll Passengers in this PNR were already processed");
                Display.Advisory("\nGo back to Smartpoint and select another PNR");
                return;
            }

            deselectAllButton.Enabled = true;
            activateButton(getFarePrintButton, false);

            // Infants are pre-selected first, then children; with neither, all passengers keep the
            // selection they were loaded with.
            if (countInfLabel.Text != "0")
            {
                setSelection("INF");
            }
            else if (countChdLabel.Text != "0")
            {
                setSelection("CHD");
            }

            getFarePrintButton.Enabled = true;
            activateButton(getFarePrintButton, true);
            checkIndexes();
            firstGroup = true;
            // Returns true only when the agent chose to stop after a group; in that case the
            // closing confirmation below is skipped and the changes are ended at once.
            bool errorsCancel = await processPassengerGroups();
            Display.Comment("\nFare Build Successfull");
            string finalMessage = "\n*** FINISHED ***";
            bool approve = true;

            if (!errorsCancel)
            {
                approve = MessageBox.Show("Please Confirm Fare Build", "Fare Build Successfull", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes;
            }

            if (approve)
            {
                finalMessage = sendEr(finalMessage);
            }
            else
            {
                // A declined fare build sends IR instead of going through sendEr.
                galileo.get("IR");
                finalMessage = finalMessage.Replace("FINISHED", "IGNORED and FINISHED");
            }

            if (finalMessage.Contains("IGNORED"))
            {
                Display.Alert(finalMessage);
            }
            else
            {
                Display.Comment(finalMessage);
            }
            
            activateButton(getFarePrintButton, false);
            activateButton(createButton, false);
            activateButton(resetButton, true);
            activateButton(exitButton, true);
            Display.Advisory("\nYou can continue with PNR updates in Smartpoint");
        }

        /// <summary>
        /// Ends the booking changes with ER after the R.FAREBUILDER entry and reads the reply for
        /// known refusals. Duplicate fares or simultaneous changes send IR and mark the final
        /// message as ignored; rule or continuity warnings get one more ER, unless the reply says
        /// MANDATORY, in which case the agent must finish in the terminal.
        /// </summary>
        private string sendEr(string finalMessage)
        {
            Display.Comment("\nConfirming PNR modifications");
            galileo.get("R.FAREBUILDER");
            string source = galileo.get("ER");

            if (source.Contains("DUPLICATE FILED FARES"))
            {
                source = galileo.get("IR");
                Display.Alert("\nDuplicated Filed Fares, fare build ignored");
                finalMessage = finalMessage.Replace("FINISHED", "IGNORED and FINISHED");
            }

            if (source.Contains("SIMULTANEOUS CHANGES"))
            {
                galileo.get("IR");
                Display.Alert("\nSimultaneous changes to the PNR, fare build ignored");
                MessageBox.Show("Simultaneous changes to the PNR detected\n\nPlease wait and repeat fare build", "   *** ERROR ***", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                finalMessage = finalMessage.Replace("FINISHED", "IGNORED and FINISHED");
            }

            if (source.Contains("ITIN CHANGE") || source.Contains("CHECK CONTINUITY") || source.Contains("RULE NOT ATTACHED") || source.Contains("RULA NOT ATTACHED"))
            {
                if (source.Contains("MANDATORY"))
                {
                    MessageBox.Show("Mandatory RULE detected\n\nPlease confirm the Fare Build and close the PNR in Smartpoint", "   Manual confirmation required", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    finalMessage = finalMessage.Replace("FINISHED", "Finalize the Fare Build in Smartpoint!");
                }
                else
                {
                    // Sent a second time for non-mandatory warnings; the reply of this second
                    // attempt is not examined.
                    source = galileo.get("ER");
                }
            }

            return finalMessage;
        }

        /// <summary>
        /// Greys out and locks every passenger that already has a filed fare, returning how many
        /// fare references were found. The regex takes the one- or two-digit number after " P" in
        /// the *FF reply; each is stored as " n, " so the test for " 3," does not also hit
        /// passenger 13.
        /// </summary>
        private int disableFiled()
        {
            MatchCollection matches = Regex.Matches(galileo.getAll("*FF"), @"(?<=\sP)\d{1,2}(?=\s)");

            if (matches.Count == 0)
            {
                return 0;
            }

            string list = " ";

            foreach (Match match in matches)
            {
                list = list + match.ToString() + ", ";
            }

            foreach (DataGridViewRow row in paxDgv.Rows)
            {
                string index = " " + row.Cells["paxIndex"].Value?.ToString() + ",";

                if (list.Contains(index))
                {
                    DataGridViewTextBoxCell cell = new DataGridViewTextBoxCell();
                    cell.Value = string.Empty;
                    // The check box cell is swapped for an empty text cell; checkIfCompleted then
                    // sees a string value and counts the row as done.
                    replaceCell(row, "paxSelect", cell);
                    row.DefaultCellStyle.ForeColor = System.Drawing.Color.DimGray;
                    row.ReadOnly = true;
                }
            }

            return matches.Count;
        }

        /// <summary>
        /// Returns false with a message when the IR reply is empty (host not ready) or asks for
        /// sign-in; the caller stops the retrieval in both cases.
        /// </summary>
        private bool openSession()
        {
            string source = galileo.get("IR");

            if (string.IsNullOrEmpty(source))
            {
                Display.Advisory("Wait and hit button <Retrieve PNR> again\n");
                return false;
            }
            else if (source.Contains("SIGN IN") || source.Contains("NOT AUTHORISED"))
            {
                Display.Alert("Galileo Session not active");

                MessageBox.Show("Sign into Galileo, please!", "Cannot proceed", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                return false;
            }

            return true;
        }

        /// <summary>
        /// Finds out which character the desktop keyboard sends as the separator: the test entry
        /// with '+' is tried first, and '|' is kept only if the '+' reply lacks "Q00" and the '|'
        /// reply has it. If neither reply has it, '+' stays. An empty reply aborts with false.
        /// </summary>
        private bool checkSeparator()
        {
            Display.Comment("Testing Desktop Keyboard\n");
            fareData.separator = '+';

            string message = galileo.get("QCB/0+0");

            if (string.IsNullOrEmpty(message))
            {
                Display.Advisory("Wait and hit button <Retrieve PNR> again\n");
                return false;
            }

            if (!message.Contains("Q00"))
            {
                message = galileo.get("QCB/0|0");

                if (string.IsNullOrEmpty(message))
                {
                    Display.Advisory("Wait and hit button <Retrieve PNR> again\n");
                    return false;
                }


                if (message.Contains("Q00"))
                {
                    fareData.separator = '|';
                }
            }

            Display.Comment("\nConfirmed separator = " + fareData.separator);
            return true;
        }

        /// <summary>
        /// Group loop. Each pass waits for Confirm Selection (unless correcting a failed write),
        /// derives the passenger type and ticket designator from the selection, then runs
        /// processSelected. A failed write sets errorCorrection so the next pass skips selection
        /// and lets the agent fix the same group. Returns true only when the agent stops after a
        /// group; it returns false when the loop ends because every passenger is processed.
        /// </summary>
        private async Task<bool> processPassengerGroups()
        {
            bool errorCorrection = false;

            while (!fareData.final)
            {
                fareGroupBox.Enabled = false;

                if (!errorCorrection)
                {
                    Display.Advisory("\n1. Select Passengers to process ");

                    if (countInfLabel.Text != "0")
                    {
                        Display.Advisory("(Infants should be processed first!)\n");
                    }

                    Display.Advisory("\n\n2. Hit button <Confirm Selection>");
                    Display.Advisory("\n     or\n   Continue with <Read 1A Printout> (if a printout is available)");
                    paxSelectionGroupBox.Enabled = true;
                    paxButtonsEnabled(true);
                    activateButton(confirmSelectionButton, true);
                    confirmSelectionButton.Focus();


                    // Wait fow Confirm Selection
                    await waitConfirmSelectionButtonPressed();

                    confirmSelectionButtonPressed = false;
                    activateButton(confirmSelectionButton, false);
                    paxButtonsEnabled(false);
                    confirmSelectionButton.BackColor = System.Drawing.SystemColors.Control;
                    paxSelectionGroupBox.Enabled = false;
                    // The type of the first selected editable row decides the designator: IN for
                    // infants, CH for children, empty otherwise.
                    fareData.paxType = checkCurrentType();
                    ticketDesignatorBox.Text = "";
                    
                    if (fareData.paxType == "INF")
                    {
                        ticketDesignatorBox.Text = "IN";
                    }
                    else if (fareData.paxType == "CHD")
                    {
                        ticketDesignatorBox.Text = "CH";
                    }

                    fareData.ticketDesignator = ticketDesignatorBox.Text;

                    // After the first confirmed group the type column is turned into plain text
                    // cells, so types cannot change once fares start being written.
                    if (!paxDgv.Columns["paxType"].ReadOnly)
                    {
                        disablePaxTypeEditing();
                        Display.Comment("\nPassenger Type editing disabled");
                    }

                    checkIndexes();
                }

                // fbcList is empty when no passenger was selected; the loop then asks again
                // instead of processing.
                if (!string.IsNullOrEmpty(fareData.fbcList))
                {
                    activateButton(confirmSelectionButton, false);
                    activateButton(getFarePrintButton, false);
                    bool ok = await processSelected(errorCorrection);
                    errorCorrection = false;
                    activateButton(createButton, false);

                    if (!ok)
                    {
                        errorCorrection = true;
                    }

                    if (ok)
                    {
                        checkIfCompleted();
                        
                        if (!fareData.final)
                        {
                            string yes = Buttons.Yes;
                            string no = Buttons.No;

                            // Button captions come from Buttons, which may be localized;
                            // non-English captions are quoted so the prompt names the buttons as
                            // shown.
                            if (yes != "Yes") { yes = "\"" + yes + "\""; }

                            if (no != "No") { no = "\"" + no + "\""; }
                            
                            if (MessageBox.Show("Please select how to continue:\n\n" + yes + " - continue with next fare mask\n" + no + " - stop here, file finished mask and exit Fare Builder", "Fare Build Successful for Passengers " + fareData.fbcList, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                            {
                                fareData.final = true;
                                return true;
                            }
                        }

                        activateButton(confirmSelectionButton, true);
                        confirmSelectionButton.BackColor = System.Drawing.SystemColors.Control;
                        activateButton(getFarePrintButton, true);
                    }
                }
                else
                {
                    Display.Alert("\n\nIncorrect selection");
                    Display.Alert("Please select at least one Passenger to process.");
                }

                // Reset each pass; checkIndexes fills it again when the next selection is
                // confirmed.
                selectedLabel.Text = "Selected: ";
            }

            return false;
        }

        private void paxButtonsEnabled(bool enabled)
        {
            confirmSelectionButton.Enabled = enabled;
            selectInfButton.Enabled = enabled;
            selectChdButton.Enabled = enabled;
            selectAdtButton.Enabled = enabled;
            deselectAllButton.Enabled = enabled;
        }

        /// <summary>
        /// Prepares and writes one group. Unless the data came from a printout or a failed write is
        /// being corrected, it clears fare, taxes and per-segment inputs, fetches taxes for the
        /// first selected passenger, sets currency, ROE and fare construction, and then waits for
        /// Create. It returns false when PnrUpdate.writeFare reports failure, leaving the group
        /// selected for correction.
        /// </summary>
        private async Task<bool> processSelected(bool errorCorrection)
        {
            if (!processingPrintout && !errorCorrection)
            {
                if (firstGroup)
                {
                    // The fare currency is that of the country of the first departure, as looked
                    // up by getCurrencyDetails.
                    string equCurrency = getCurrencyDetails(fareData.flightDataList[0].depCountry).currency;
                    equCurrencyBox.Text = equCurrency;
                    equCurrencyLabel.Text = equCurrency;
                    fareData.equCurrency = equCurrency;
                    Display.Comment("\nSelected " + equCurrency + " Currency for Fare Input");
                }

                // Only the first group may edit the currencies; later groups reuse them.
                enableFareEditing(firstGroup);
                fareBox.Text = "";
                equFareBox.Text = "";
                totalFareLabel.Text = "";
                fareData.taxDataList.Clear();
                fcConfirmCheckbox.Checked = false;

                foreach (FlightData flight in fareData.flightDataList)
                {
                    flight.fareBasis = "";
                    flight.bag = "";
                }

                checkFlightDgv();
                taxDgvInit();
                // The first number in the selection range text is taken, so a selection 3-4.6
                // fetches taxes for passenger 3.
                string taxPaxIndex = new Regex(@"\d+").Match(fareData.fbcList).Value;
                fareData.taxPaxIndex = taxPaxIndex;
                Display.Comment("\nRetrieving Taxes List for PAX " + taxPaxIndex);

                string currency = getTaxes(taxPaxIndex, fareData.currencyOfPayment, true);
                readTaxesDgv();

                if (string.IsNullOrEmpty(taxCurrencyBox.Text))
                {
                    // If no taxes for selected pax retrieved, try to get taxes details from the first available pax
                    if (string.IsNullOrEmpty(currency))
                    {
                        // Other passengers are tried from 1 upward; the search stops at the first
                        // reply with a currency or after the first attempt past index 3, and the
                        // last passenger tried is kept as the tax source even if it gave nothing.
                        for (int i = 1; i <= paxDgv.RowCount; i++)
                        {
                            string paxIndex = i.ToString();

                            if (paxIndex != taxPaxIndex)
                            {
                                currency = getTaxes(paxIndex, "", false);

                                if (!string.IsNullOrEmpty(currency) || i > 3)
                                {
                                    fareData.taxPaxIndex = paxIndex;
                                    break;
                                }
                            }
                        }
                    }

                    if (!string.IsNullOrEmpty(currency))
                    {
                        // Code writes the box with the update flag down, so
                        // taxCurrencyBox_TextChanged only re-totals taxes instead of fetching them
                        // again.
                        manualTaxCurrencyBoxUpdate = false;
                        taxCurrencyBox.Text = currency;
                        taxCurrencyLabel.Text = currency;
                        manualTaxCurrencyBoxUpdate = true;
                        fareData.currencyOfPayment = currency;
                        // The number of decimals is the first digit in the currency table reply; a
                        // reply without a digit throws here.
                        fareData.decimals = int.Parse(new Regex(@"\d").Match(galileo.get("FBT*" + fareData.currencyOfPayment)).Value);

                        // Fare and payment currency are the same, so the separate fare box is
                        // hidden.
                        if (fareData.currencyOfPayment == fareData.equCurrency)
                        {
                            equCurrencyBox.Text = fareData.currencyOfPayment;
                            equCurrencyLabel.Text = equCurrencyBox.Text;
                            showEqu(false);
                        }
                    }
                }

                roeUpdate();
                fareGroupBox.Enabled = true;

                if (string.IsNullOrEmpty(fareData.currencyOfPayment))
                {
                    Display.Alert("\nFQTE-00 failed, enter Taxes manually\nor read 1A Fare printout if available");
                }

                buildFc();
                Display.Advisory("\nComplete all remaining data in the colored boxes\n");
            }

            if (errorCorrection)
            {
                fareGroupBox.Enabled = true;
                fcConfirmCheckbox.Checked = false;
            }

            activateButton(getFarePrintButton, false);
            await waitCreateButtonPressed();
            activateButton(createButton, false);
            createButtonPressed = false;

            // PnrUpdate.writeFare receives the whole record; the grids and boxes have already
            // written into it through bindings and handlers.
            PnrUpdate pnrUpdate = new PnrUpdate();
            bool errors = !pnrUpdate.writeFare(fareData);

            if (!errors)
            {
                disablePax();
                // The completed state is taken again after the written passengers are greyed out,
                // so the loop ends when none are left.
                fareData.final = checkIfCompleted();
                firstGroup = false;
            }

            processingPrintout = false;
            return !errors;

        }

        /// <summary>
        /// ROE of the fare currency at the date chosen in the date picker; an empty lookup leaves
        /// the label showing just the currency pair.
        /// </summary>
        private void roeUpdate()
        {
            fareData.roe = getCurrencyDetails(fareData.equCurrency).roe;
            roeLabel.Text = fareData.roe + " " + fareData.equCurrency + "/NUC";
            Display.Comment("\nROE updated");
        }

        /// <summary>
        /// Rebuilds fareData.fbcList from the ticked rows. Each row covers as many passenger
        /// numbers as the first one- or two-digit number in its name, from its own index up.
        /// Example: ticked row 3 with a count of 2 and row 6 with a count of 1 give 3, 4, 6,
        /// written as 3-4.6.
        /// </summary>
        private void checkIndexes()
        {
            List<int> list = new List<int>();

            foreach (DataGridViewRow row in paxDgv.Rows)
            {
                bool isChecked = false;
                object checkboxValue = row.Cells["paxSelect"].Value;

                // The check box value can come back as a bool or as a CheckState, so both forms
                // are read.
                if (checkboxValue is bool)
                {
                    // Try cast to bool
                    isChecked = (bool)checkboxValue;
                }
                else if (checkboxValue is CheckState)
                {
                    // Try cast to CheckBox.CheckState enum
                    CheckState checkState = (CheckState)checkboxValue;
                    isChecked = (checkState == CheckState.Checked);
                }

                if (isChecked)
                {
                    int paxIndex = int.Parse(row.Cells["paxIndex"].Value.ToString());
                    int namePaxCount = int.Parse(Regex.Match(row.Cells["paxName"].Value.ToString(), @"\d{1,2}").Value);
                    int maxPaxIndex = paxIndex + namePaxCount;

                    for (int i = paxIndex; i < maxPaxIndex; i++)
                    {
                        list.Add(i);
                    }
                }
            }

            int[] indexArray = list.ToArray();
            fareData.fbcList = convertToRanges(indexArray);
            selectedLabel.Text = "Selected: " + fareData.fbcList;
        }

        /// <summary>
        /// Locks the rows just written and re-enables each type selector only while an unwritten
        /// passenger of that type remains; the DimGray foreground marks written rows.
        /// </summary>
        private void disablePax()
        {
            selectAdtButton.Enabled = false;
            selectChdButton.Enabled = false;
            selectInfButton.Enabled = false;

            foreach (DataGridViewRow row in paxDgv.Rows)
            {
                bool isChecked = false;
                object checkboxValue = row.Cells["paxSelect"].Value;
                string paxType = row.Cells["paxType"].Value.ToString();

                if (checkboxValue is bool)
                {
                    // Try cast to bool
                    isChecked = (bool)checkboxValue;
                }
                else if (checkboxValue is CheckState)
                {
                    // Try cast to CheckBox.CheckState enum
                    CheckState checkState = (CheckState)checkboxValue;
                    isChecked = (checkState == CheckState.Checked);
                }

                if (isChecked)
                {
                    DataGridViewTextBoxCell cell = new DataGridViewTextBoxCell();
                    cell.Value = string.Empty;
                    replaceCell(row, "paxSelect", cell);
                    row.DefaultCellStyle.ForeColor = System.Drawing.Color.DimGray;
                    row.ReadOnly = true;
                }

                if (paxType == "ADT" && row.DefaultCellStyle.ForeColor != System.Drawing.Color.DimGray)
                {
                    selectAdtButton.Enabled = true;
                }

                if (paxType == "CHD" && row.DefaultCellStyle.ForeColor != System.Drawing.Color.DimGray)
                {
                    selectChdButton.Enabled = true;
                }

                if (paxType == "INF" && row.DefaultCellStyle.ForeColor != System.Drawing.Color.DimGray)
                {
                    selectInfButton.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Puts cell in place of the row's cell in the named column. Mono's cell collection inserts
        /// on assignment instead of replacing, so the displaced cell is then removed.
        /// </summary>
        private static void replaceCell(DataGridViewRow row, string column, DataGridViewCell cell)
        {
            int index = row.DataGridView.Columns[column].Index;
            row.Cells[index] = cell;

            if (row.Cells.Count > row.DataGridView.ColumnCount)
            {
                row.Cells.RemoveAt(index + 1);
            }
        }

        /// <summary>
        /// Replaces each type combo box cell with a text cell holding the same value, then locks
        /// the column; processPassengerGroups checks the column's ReadOnly flag to do this only
        /// once.
        /// </summary>
        private void disablePaxTypeEditing()
        {
            foreach (DataGridViewRow row in paxDgv.Rows)
            {
                DataGridViewTextBoxCell cell = new DataGridViewTextBoxCell();
                cell.Value = row.Cells["paxType"].Value;
                replaceCell(row, "paxType", cell);
            }

            paxDgv.Columns["paxType"].ReadOnly = true;
        }

        /// <summary>
        /// True when no row still has a check box cell: unprocessed rows hold a bool or CheckState,
        /// while written rows hold the empty text cell set by disablePax or disableFiled. An empty
        /// grid also counts as complete.
        /// </summary>
        private bool checkIfCompleted()
        {
            foreach (DataGridViewRow row in paxDgv.Rows)
            {
                object checkboxValue = row.Cells["paxSelect"].Value;

                if (checkboxValue is bool)
                {
                    return false;
                }
                else if (checkboxValue is CheckState)
                {
                    // Try cast to CheckBox.CheckState enum
                    CheckState checkState = (CheckState)checkboxValue;
                    
                    if (checkState != CheckState.Indeterminate)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Ticks the editable rows of the given type and unticks the others, then rebuilds the
        /// selection list. An unknown type such as DESELECT matches no row, so it clears the whole
        /// selection.
        /// </summary>
        private void setSelection(string type)
        {
            // The open check box edit is dropped first; Mono keeps its old state and commits it at
            // the next click in the grid.
            paxDgv.CancelEdit();

            foreach (DataGridViewRow row in paxDgv.Rows)
            {
                if (!row.ReadOnly)
                {
                    bool isChecked = ((string)row.Cells["paxType"].Value == type.ToUpper());
                    row.Cells["paxSelect"].Value = isChecked;
                }
            }

            checkIndexes();
        }

        /// <summary>
        /// Type of the first ticked editable row in grid order; empty text when nothing is ticked.
        /// </summary>
        private string checkCurrentType()
        {
            foreach (DataGridViewRow row in paxDgv.Rows)
            {
                if (!row.ReadOnly)
                {
                    bool isChecked = false;
                    object checkboxValue = row.Cells["paxSelect"].Value;

                    if (checkboxValue is bool)
                    {
                        // Try cast to bool
                        isChecked = (bool)checkboxValue;
                    }
                    else if (checkboxValue is CheckState)
                    {
                        // Try cast to CheckBox.CheckState enum
                        CheckState checkState = (CheckState)checkboxValue;
                        isChecked = (checkState == CheckState.Checked);
                    }

                    if (isChecked)
                    {
                        return row.Cells["paxType"].Value.ToString();
                    }
                }
            }

            return "";
        }

        /// <summary>
        /// Reads the active agency code from the OP/W* reply, looks up its country, and asks
        /// Aws.CheckPcc whether it may file fares. Any failure or refusal goes through
        /// authorizationWarnings, which hides Create.
        /// </summary>
        private void checkAuthorization()
        {
            // Check if PCC is active in Worldspan and get PCC details
            Display.Comment("\nSearching for Active PCC");
            string pcc = "";
            string pccType = "";
            string[] worldSpanResponse = galileo.get("OP/W*").Split('\n');

            foreach (string line in worldSpanResponse)
            {
                if (line.Contains(" ACTIVE "))
                {
                    // Takes the code after the two-character prefix and slash; it is either a
                    // space and three characters or four characters, followed by whitespace. A
                    // second, looser pattern is tried when that fails.
                    pcc = new Regex(@"(?<=\s\w{2}/)( \w{3}|\w{4})(?=\s)").Match(line).Value.Trim();

                    if (string.IsNullOrEmpty(pcc))
                    {
                        pcc = new Regex(@"(?<=\w+/)( \w{3}|\w{4})(?=\s)").Match(line).Value.Trim();
                    }

                    pccType = new Regex(@"\w{3}").Match(line).Value;
                    break;
                }
            }

            if (string.IsNullOrEmpty(pcc))
            {
                Display.Alert("No PCC detected");
                authorizationWarnings(true);
                return;
            }

            Display.Comment("\nPCC " + pcc + " detected");
            fareData.pcc = pcc;

            // Get PCC country
            string[] provider = galileo.get(".CD" + pccType).Split('\n');
            // The country sits at a fixed position in the second reply line; padding with 58
            // spaces keeps Substring(32, 26) from throwing on short lines, and Trim leaves an
            // empty country in that case.
            fareData.pccCountry = (provider[1] + new string(' ', 58)).Substring(32, 26).Trim();
                        // Check PCC authorization
            Display.Comment("\nPlease wait, retrieving PCC " + fareData.pcc + " rights from AWS database");

            try
            {
                // Result blocks the window until the check ends; errors from the task arrive as
                // AggregateException and are handled below.
                bool authorization = Aws.CheckPcc(fareData.pcc).Result;

                if (Aws.message == "FAILED")
                {
                    authorizationWarnings(true);
                    return;

                }

                Status.Authorized = false;

                if (authorization)
                {
                    Display.Comment("\nPCC " + fareData.pcc + " authorization approved");
                    Status.Authorized = true;
                    demoLabel.Visible = false;
                    createButton.Visible = true;
                }
                else
                {
                    authorizationWarnings(false);
                }
            }
            catch (AggregateException ae)
            {
                Display.Alert("Authorizatione error:\n" + ae.Message);
                authorizationWarnings(true);
            }
        }

        /// <summary>
        /// Switches to demo mode: Create is hidden, the title is marked and Status.Authorized is
        /// cleared. failure chooses between the message for a failed check and the one for a
        /// refused agency.
        /// </summary>
        private void authorizationWarnings(bool failure)
        {
            demoLabel.Visible = true;
            createButton.Visible = false;
            this.Text = this.Text + " * DEMO MODE";
            Status.Authorized = false;

            if (failure)
            {
                Display.Alert("\nAthorization failed, Fare Builder continues in DEMO mode");
                MessageBox.Show("PCC " + fareData.pcc + " authorization procedure failed\n\nPlease try again and contact us at support@teltarel.com if problems persist", "AUTHORIZATION FAILURE", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                Display.Alert("\nPCC " + fareData.pcc + " not authorized, Fare Builder continues in DEMO mode");
                MessageBox.Show("PCC " + fareData.pcc + " not authorized to continue with fare build\n\nPlease contact us at sales@teltarel.com if you wish to subscribe or have any questions", "DEMO MODE", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Shows or hides the payment-currency fare box beside the fare-currency box. The boxes are
        /// painted valid first and marked errorBack again only where empty, so their colour
        /// reflects their content after a currency change.
        /// </summary>
        private void showEqu(bool show)
        {
            equLabel.Visible = show;
            fareCurrencyLabel.Visible = show;
            fareBox.Visible = show;
            fareBox.BackColor = dgvBackColor;

            if (show)
            {
                equFareBox.BackColor = dgvBackColor;



                if (string.IsNullOrEmpty(equFareBox.Text))
                {
                    equFareBox.BackColor = errorBack;
                }

                if (string.IsNullOrEmpty(fareBox.Text))
                {
                    fareBox.BackColor = errorBack;
                }
            }
            else
            {
                if (string.IsNullOrEmpty(fareBox.Text))
                {
                    fareBox.BackColor = errorBack;
                }

                conversionLabel.Text = "";
            }
        }

        /// <summary>
        /// While editable, the currency boxes are shown; otherwise their label copies are shown in
        /// their place and the conversion date is locked.
        /// </summary>
        private void enableFareEditing(bool enable)
        {
            taxCurrencyBox.Visible = enable;
            taxCurrencyLabel.Visible = !enable;
            equCurrencyBox.Visible = enable;
            equCurrencyLabel.Visible = !enable;
            conversionDatePicker.Enabled = enable;
        }

        /// <summary>
        /// Returns the record locator of the open booking, or empty text with a message when the
        /// host asks for sign-in or no booking is open.
        /// </summary>
        public string getPnr()
        {
            string source = galileo.get("IR");

            if (source.Contains("SIGN IN"))
            {
                Display.Alert("Galileo Session not active");
                MessageBox.Show("Sign into Galileo, please!", "Cannot proceed", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return "";
            }

            string recloc = getRecloc(source);

            if (string.IsNullOrEmpty(recloc))
            {
                Display.Alert("\nNo PNR to process");
                MessageBox.Show("Open PNR in Galileo, please!", "Cannot proceed", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return "";
            }

            return recloc;
        }

        /// <summary>
        /// Six word characters at the start of a line followed by a slash; the added line break
        /// lets the first line of the reply match too.
        /// </summary>
        public string getRecloc(string pnr)
        {
            Regex reg = new Regex(@"(?<=\n)\w{6}(?=/)");
            return reg.Match("\n" + pnr).Value;
        }
        
        /// <summary>
        /// Parses the name list into passengers, all ticked and typed ADT by default. A name counts
        /// as a child when it has *P-C, /CHD or " CHD", and as an infant when it starts with I; the
        /// infant test runs last and wins. The regex accepts only names that begin with a digit, a
        /// plus sign or I.
        /// </summary>
        public List<PaxData> getPaxData()
        {
            List<PaxData> paxList = new List<PaxData>();
            string source = galileo.getAll("*N");

            if (source.Contains("UNABLE TO RETRIEVE"))
            {
                return paxList;
            }

            MatchCollection matches = Regex.Matches(source, @"(?<Index>\d{1,2})\.(?<Name>[\d+I][A-Z/ \*\-\d]+)(?=\s)");

            foreach (Match match in matches)
            {
                int index = int.Parse(match.Groups["Index"].Value);
                string name = match.Groups["Name"].Value;
                PaxData pd = new PaxData { Index = index, Name = name, Type = "ADT" };

                if (pd.Name.Contains("*P-C") || pd.Name.Contains("/CHD") || pd.Name.Contains(" CHD"))
                {
                    pd.Type = "CHD";
                }

                if ((pd.Name).Left(1) == "I") { pd.Type = "INF"; }

                pd.Selected = true;
                pd.Processed = false;
                paxList.Add(pd);
            }

            return paxList;
        }

        /// <summary>
        /// Turns passenger numbers into the dotted range text used for the selection. Sort and
        /// Distinct remove order and duplicates first, then each run of consecutive numbers is
        /// joined by a dash. Example: 5, 1, 2, 3, 3 becomes 1, 2, 3, 5 and then 1-3.5. Empty or
        /// null input gives empty text.
        /// </summary>
        private static string convertToRanges(int[] numbers)
        {
            if (numbers == null || numbers.Length == 0)
                return string.Empty;

            Array.Sort(numbers);
            numbers = numbers.Distinct().ToArray();
            List<string> ranges = new List<string>();

            for (int i = 0; i < numbers.Length; i++)
            {
                int rangeStart = numbers[i];

                while (i < numbers.Length - 1 && numbers[i] + 1 == numbers[i + 1])
                {
                    i++;
                }

                int rangeEnd = numbers[i];

                if (rangeStart == rangeEnd)
                    ranges.Add(rangeStart.ToString());
                else
                    ranges.Add(string.Format("{0}-{1}", rangeStart, rangeEnd));
            }

            return string.Join(".", ranges);
        }

        /// <summary>
        /// Loads the passenger list into the grid, then updates the type counters and row colours.
        /// </summary>
        private void paxDgvLoad(List<PaxData> paxList)
        {
            foreach (PaxData pax in paxList)
            {
                // The cells are filled before the row is added, so that CellValueChanged never
                // sees a half-filled row (Mono's Rows.Add(values) adds the row first).
                DataGridViewRow row = (DataGridViewRow)paxDgv.RowTemplate.Clone();
                row.CreateCells(paxDgv, pax.Selected, pax.Index.ToString(), pax.Type, pax.Name);
                paxDgv.Rows.Add(row);
            }

            // Counting and colouring run once after all rows exist, rather than per row.
            checkPaxCounts();
            paxDgvRepaint();
        }

        /// <summary>
        /// Sums passengers per type from the number in each name and shows the counts and the
        /// matching select buttons. Read 1A Printout is only highlighted when there are no children
        /// or infants; every row's foreground is reset to black, which also clears the written-row
        /// mark.
        /// </summary>
        private void checkPaxCounts()
        {
            int adt = 0;
            int chd = 0;
            int inf = 0;

            foreach (DataGridViewRow row in paxDgv.Rows)
            {
                string paxType = (string)row.Cells["paxType"].Value;
                string name = (string)row.Cells["paxName"].Value;

                if (paxType == "ADT")
                {
                    adt = adt + getCount(name);
                }
                else if (paxType == "INF")
                {
                    inf = inf + getCount(name);
                }
                else if (paxType == "CHD")
                {
                    chd = chd + getCount(name);
                }

                row.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
            }

            countAdtLabel.Text = adt.ToString();
            countChdLabel.Text = chd.ToString();
            countInfLabel.Text = inf.ToString();
            selectAdtButton.Visible = adt > 0;
            selectChdButton.Visible = chd > 0;
            selectInfButton.Visible = inf > 0;
            // activateButton disables the button when it passes false.
            activateButton(getFarePrintButton, (chd + inf) == 0);
        }

        private void paxDgvIndexUpdate()
        {
            checkIndexes();
        }

        private void paxDgvRepaint()
        {
            foreach (DataGridViewRow row in paxDgv.Rows)
            {
                string paxType = (string)row.Cells["paxType"].Value;

                if (paxType == "ADT")
                {
                    row.DefaultCellStyle.BackColor = adtColor;
                }
                else if (paxType == "INF")
                {
                    row.DefaultCellStyle.BackColor = infColor;
                }
                else if (paxType == "CHD")
                {
                    row.DefaultCellStyle.BackColor = chdColor;
                }
            }
        }

        /// <summary>
        /// First one- or two-digit number in the name; a name without one makes int.Parse throw, so
        /// the count is 0.
        /// </summary>
        private int getCount(string name)
        {
            try
            {
                Match match = Regex.Match(name, @"\d{1,2}");
                return int.Parse(match.Value);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Reads the segments from the FBC reply, starting at the third line, and adds one flight
        /// per matching line. The arrival airport is taken from the line after the segment line.
        /// NVB and NVA both start at the flight date with a year added, and the plating carrier is
        /// guessed at the end.
        /// </summary>
        private void getFlights()
        {
            string source = galileo.getAll("FBC");

            if (source.Contains("NO AIR SEGMENTS"))
            {
                return;
            }

            galileo.get("FBI");
            string[] fbc = source.Split('\n');

            for (int i = 2; i < fbc.Length; i++)
            {
                // The groups take stopover flag, departure, carrier and number, booking class,
                // date, time and a three-character baggage field from fixed-order columns; lines
                // that do not fit, such as arrival lines, are skipped.
                Match segmentMatch = Regex.Match(fbc[i], @"(?<stopover>[ .OX])\s+(?<departure>[A-Z]{3})\s+(?<flight>\w{2}\s*\d+)\s+(?<rbd>[A-Z])\s+(?<date>\d{2}[A-Z]{3})\s+(?<time>\d{4})\s+[A-Z]{2}\s+[\s\@.]*\s(?<bag>[\w.]{3})\s+(?<index>\d+)");

                if (segmentMatch.Success)
                {
                    FlightData flightData = new FlightData();
                    flightData.stopover = "";
                    flightData.departure = segmentMatch.Groups["departure"].Value;
                    flightData.flightNumber = segmentMatch.Groups["flight"].Value;
                    flightData.rbd = segmentMatch.Groups["rbd"].Value;
                    flightData.date = segmentMatch.Groups["date"].Value.Trim();
                    flightData.nvb = flightData.date.addYear();
                    flightData.nva = flightData.nvb;
                    Match arrivalMatch = Regex.Match(fbc[i + 1], @"[ .OX]\s+(?<airport>[A-Z]{3})");
                    
                    if (arrivalMatch.Success)
                    {
                        flightData.arrival = arrivalMatch.Groups["airport"].Value;
                        flightData.arrCity = getAirportDetails(flightData.arrival).city;
                    }
                    
                    AirportDetails depApt = getAirportDetails(flightData.departure);
                    flightData.depCountry = depApt.country;
                    flightData.depCity = depApt.city;
                    flightData.arrCity = getAirportDetails(flightData.arrival).city;
                    fareData.flightDataList.Add(flightData);
                }
            }

            platingBox.Text = getPlating();
        }

        /// <summary>
        /// Most frequent carrier code among the flights. The first carrier wins a tie only if it is
        /// among the leaders; otherwise a tie gives empty text. Example: XX, YY, YY gives YY; XX,
        /// YY, YY, ZZ, ZZ gives empty text; XX, YY, YY, XX gives XX. An empty flight list makes
        /// First throw and returns empty text.
        /// </summary>
        private string getPlating()
        {
            Dictionary<string, int> carriers;

            try
            {
                carriers = new Dictionary<string, int>();

                foreach (FlightData flight in fareData.flightDataList)
                {
                    string key = (flight.flightNumber).Left(2);

                    if (carriers.ContainsKey(key))
                    {
                        carriers[key]++;
                    }
                    else
                    {
                        carriers.Add(key, 1);
                    }
                }

                string maxKey = carriers.First().Key;
                var maxCarrier = carriers.OrderByDescending(x => x.Value).First();
                bool duplicateMax = carriers.Values.Count(v => v == maxCarrier.Value) > 1;

                if (maxKey != maxCarrier.Key)
                {
                    if (!duplicateMax)
                    {
                        maxKey = maxCarrier.Key;
                    }
                    else
                    {
                        maxKey = "";
                    }
                }

                return maxKey;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Sends the tax quote entry for one passenger, adding the payment currency and the fare
        /// calculation date when a currency is known. Without a currency it reads one from the
        /// reply. With updateTaxes false it stops after the currency; otherwise it fills the grid
        /// in reply order, empties the rest and recalculates totals.
        /// </summary>
        private string getTaxes(string paxIndex, string currency, bool updateTaxes)
        {
            // The date is formatted as two-digit day, upper-case English month abbreviation and
            // two-digit year, independent of the machine culture.
            string dateStr = conversionDatePicker.Value.ToString("ddMMMyy", CultureInfo.InvariantCulture).ToUpper();
            string request = "FQTE-00/P" + paxIndex;

            if (!string.IsNullOrEmpty(currency))
            {
                request = request + ":" + currency + ".T" + dateStr;
            }

            string source = galileo.getAll(request);

            if (string.IsNullOrEmpty(currency))
            {
                // The currency is the first three capitals directly followed by digits in the
                // reply.
                currency = Regex.Match(source, @"[A-Z]{3}(?=\d+)").Value;
            }

            if (!updateTaxes) { return currency; }
            // Each tax is an amount directly followed by a two-character code that starts with a
            // capital letter, so 12.50XF gives code XF and value 12.50.
            MatchCollection matches = Regex.Matches(source, @"\b([\d.,]+)([A-Z]{1}\w{1})\b");
            int i = 0;

            foreach (Match match in matches)
            {
                taxDgv["code", i].Value = match.Groups[2].Value;
                taxDgv["value", i].Value = match.Groups[1].Value;
                i++;
            }

            // Rows left from a longer earlier reply are emptied.
            for (; i < maxTaxes; i++)
            {
                taxDgv["code", i].Value = "";
                taxDgv["value", i].Value = "";
            }

            if (!string.IsNullOrEmpty(currency))
            {
                taxDgv.Columns["value"].HeaderText = currency;
            }

            readTaxesDgv();
            Display.Comment("\nTaxes updated");
            sumTaxValues();
            calculateTotalFare();
            return currency;
        }

        /// <summary>
        /// Copies the grid into fareData.taxDataList, keeping only rows with both code and value,
        /// and totals the values after turning commas into dots. A value that fails to parse is
        /// still kept in the list but left out of the total. XF and ZP rows then refill the PFC and
        /// TB1 boxes, which are emptied first.
        /// </summary>
        private void readTaxesDgv()
        {
            // An open editor drops its old text, which Mono's would write back over the values
            // filled in from code when the agent moves on. Mono's RefreshEdit would focus the
            // editor instead, and the focus change of the next comment would run this method
            // again (taxDgv_Leave) inside the loop below.
            taxDgv.CancelEdit();
            fareData.taxDataList.Clear();
            decimal totalTax = 0;

            foreach (DataGridViewRow row in taxDgv.Rows)
            {
                if (!string.IsNullOrEmpty(row.Cells["value"].Value?.ToString()) && !string.IsNullOrEmpty(row.Cells["code"].Value?.ToString()))
                {
                    TaxData tax = new TaxData();

                    try
                    {
                        tax.value = row.Cells["value"].Value.ToString();
                        tax.code = row.Cells["code"].Value.ToString();
                        fareData.taxDataList.Add(tax);
                        totalTax = totalTax + decimal.Parse(tax.value.Replace(',', '.'), CultureInfo.InvariantCulture);
                    }
                    catch
                    {
                        continue;
                    }
                }
            }

            fareData.totalTax = totalTax;
            totalTaxesLabel.Text = fareData.currencyOfPayment + " " + fareData.totalTax;
            pfcBox.Text = "";
            tb1Box.Text = "";

            foreach (TaxData tax in fareData.taxDataList)
            {
                if (tax.code == "XF")
                {
                    processPfcTax(tax.value);
                }

                if (tax.code == "ZP")
                {
                    processTb1Tax(tax.value);
                }
            }
        }

        /// <summary>
        /// Totals the value column, ignoring empty cells and cells marked errorBack; codes are not
        /// required here. The total is shown with the currency's number of decimals.
        /// </summary>
        private void sumTaxValues()
        {
            decimal totalTax = 0;

            foreach (DataGridViewRow row in taxDgv.Rows)
            {
                if (!string.IsNullOrEmpty(row.Cells["value"].Value?.ToString()) && row.Cells["value"].Style.BackColor != errorBack)
                {
                    totalTax = totalTax + decimal.Parse(row.Cells["value"].Value.ToString().Replace(',', '.'), CultureInfo.InvariantCulture);
                }
            }

            fareData.totalTax = totalTax;
            totalTaxesLabel.Text = fareData.currencyOfPayment + " " + fareData.totalTax.ToString("F" + fareData.decimals, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Accepts empty text or a date in day, English month abbreviation and two-digit year that
        /// is today or later. A failed parse leaves the minimum date, which is in the past, so it
        /// is rejected too.
        /// </summary>
        private bool checkDateValidity(string dateString)
        {
            if (string.IsNullOrEmpty(dateString))
                return true;

            string inputFormat = "ddMMMyy";

            bool isValid = DateTime.TryParseExact(
                dateString,
                inputFormat,
                CultureInfo.InvariantCulture,
                DateTimeStyles.None,
                out DateTime parsedDate);

            if (parsedDate.Date < DateTime.Now.Date)
            {
                isValid = false;
            }

            return isValid;
        }

        /// <summary>
        /// Returns name, city and country for an airport, asking the host once per code and caching
        /// the answer. Fields are cut from fixed columns of the reply's first line. When the city
        /// column is missing or blank, or the code appears in the exceptions text, the airport code
        /// itself stands as the city. If the reply cannot be cut, the partly filled result is
        /// returned and not cached.
        /// </summary>
        private AirportDetails getAirportDetails(string airport)
        {
            AirportDetails aptDetails = new AirportDetails();

            if (airportList.Keys.Contains(airport))
            {
                aptDetails.name = airportList[airport].name;
                aptDetails.city = airportList[airport].city;
                aptDetails.country = airportList[airport].country;
                return aptDetails;
            }

            Display.Comment("\nGetting Name, Country and City for Airport " + airport);

            string source = galileo.get(".CR" + airport);

            try
            {
                using (StringReader reader = new StringReader(source))
                {
                    string line = reader.ReadLine();
                    aptDetails.name = line.Substring(7, 25).Trim();
                    aptDetails.country = line.Substring(33, 2);
                    aptDetails.city = airport;

                    try
                    {
                        aptDetails.city = line.Substring(43, 3);
                    }
                    catch
                    { }

                    if (aptDetails.city == "   ") { aptDetails.city = airport; }

                    if (cityExceptions.Contains(airport))
                    {
                        Display.Comment("\n" + airport + " association with " + aptDetails.city + " cancelled by IATA!");
                        aptDetails.city = airport;
                    }

                    airportList.Add(airport, aptDetails);
                }
            }
            catch
            { }

            return aptDetails;
        }

        private RoeCurrencyData getCurrencyDetails(string code)
        {
            string dateStr = conversionDatePicker.Value.ToString("ddMMMyy", CultureInfo.InvariantCulture).ToUpper();

            if (code.Length < 3)
            {
                Display.Comment("\nGetting Currency and ROE for country " + code);
            }
            else
            {
                Display.Comment("\nGetting ROE for currency " + code + " and date " + dateStr);
            }

            RoeCurrencyData roeCurrency = new RoeCurrencyData();
            // The request takes a two-letter country code or a three-letter currency code, plus
            // the fare calculation date.
            List<string> records = new List<string>((galileo.get("FZI" + code + "." + dateStr).Split('\n')));
            // Lines are scanned from the bottom, so the last WORLDWIDE or DOMESTIC line in the
            // reply that fits the pattern supplies currency and ROE.
            records.Reverse();

            foreach (string line in records)
            {
                if (line.Contains("WORLDWIDE") || line.Contains("DOMESTIC"))
                {
                    Match match = Regex.Match(line, @"\b(?<currency>[A-Z]{3})\s+[A-Z]{2}\s+\S{2}\s+\w{2}\s+[\d.]+\s+(?<roe>[\d.]+)");

                    if (match.Success)
                    {
                        roeCurrency.currency = match.Groups["currency"].Value;
                        roeCurrency.roe = match.Groups["roe"].Value;
                        break;
                    }
                }
            }

            return roeCurrency;
        }

        /// <summary>
        /// Fills the PFC box with the last US departure airport of the itinerary followed by its
        /// PFC amount from the FTAX reply; no US departure leaves only the amount.
        /// </summary>
        private void processPfcTax(string taxValue)
        {
            List<FlightData> flights = new List<FlightData>((fareData.flightDataList));
            flights.Reverse();
            string usAirport = "";

            foreach (FlightData flight in flights)
            {
                if (flight.depCountry == "US")
                {
                    usAirport = flight.departure;
                    break;
                }
            }

            Display.Comment("\nCheckíng PFC tax for " + usAirport);
            string source = galileo.get("FTAX*PFC-" + usAirport);
            Regex reg = new Regex(@"(?<=AMOUNT:\s+[A-Z]{3}\s+)[\d.]+");
            string pfcValue = reg.Match(source).Value;
            pfcBox.Text = usAirport + pfcValue;
        }

        /// <summary>
        /// Fills the TB1 box with the first US departure airport and the ZP amount divided by the
        /// ROE, rounded to one decimal and shown with two. Example: 25.00 with ROE 2 gives 12.5,
        /// shown as 12.50.
        /// </summary>
        private void processTb1Tax(string taxValue)
        {
            string usAirport = "";

            foreach (FlightData flight in fareData.flightDataList)
            {
                if (flight.depCountry == "US")
                {
                    usAirport = flight.departure;
                    break;
                }
            }

            decimal tb1 = decimal.Parse(taxValue.Replace(',', '.'), CultureInfo.InvariantCulture);
            tb1 /= decimal.Parse(fareData.roe, CultureInfo.InvariantCulture);
            tb1 = Math.Round(tb1, 1);
            tb1Box.Text = usAirport + tb1.ToString("0.00", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Builds the fare construction text from the flight grid: departure city, any stopover or
        /// IT/BT marker, carrier, surface markers, and the final arrival. Example with IT checked
        /// and code IT: AAA to BBB (stopover O) then BBB to CCC gives "AAA XX BBB M/IT XX CCC
        /// M/IT". An X stopover adds "X/" before the next city instead.
        /// </summary>
        private void buildFc()
        {
            string fareConstruction = "";

            for (int i = 0; i < flightDgv.RowCount; i++)
            {
                bool surfaced = false;
                bool sideTrip = false;
                DataGridViewRow row = flightDgv.Rows[i];
                string departure = row.Cells["depCity"].Value?.ToString();
                string arrival = row.Cells["arrCity"].Value?.ToString();
                string carrier = row.Cells["flightNumber"].Value?.ToString().Left(2);

                // The red foreground set by checkSurface is read back here as the surface-gap
                // flag.
                if (row.Cells["arrCity"].Style.ForeColor == dgvMark)
                {
                    surfaced = true;
                }

                if (row.Cells["depCity"].Style.ForeColor == dgvMark)
                {
                    sideTrip = true;
                }

                string stopover = "";

                if (i > 0)
                {
                    // A stopover flag belongs to the segment before the point, so each city reads
                    // the flag of the previous row.
                    stopover = flightDgv.Rows[(i - 1)].Cells["stopover"].Value?.ToString();
                }

                string currentStopover = row.Cells["stopover"].Value?.ToString();

                if (stopover == "X") { fareConstruction += "X/"; }

                fareConstruction = fareConstruction + departure + " ";

                if (stopover == "O" && itCheckBox.Checked && !sideTrip)
                {
                    fareConstruction = fareConstruction + "M/" + fareData.itCode + " ";
                }

                fareConstruction = fareConstruction + carrier + " ";

                if (surfaced)
                {
                    fareConstruction = fareConstruction + arrival + " ";

                    if (currentStopover == "O" && itCheckBox.Checked)
                    {
                        fareConstruction = fareConstruction + "M/" + fareData.itCode + " ";
                    }

                    fareConstruction = fareConstruction + "/- ";
                }

                if (i == (flightDgv.RowCount - 1))
                {
                    fareConstruction = fareConstruction + arrival + " ";
                }
            }

            if (itCheckBox.Checked) { fareConstruction = fareConstruction + "M/" + fareData.itCode; }

            fcBox.Text = fareConstruction;
        }

        /// <summary>
        /// Marks each pair of consecutive segments whose arrival city differs from the next
        /// departure city, colouring both cells with dgvMark; buildFc writes the surface segment
        /// from these marks.
        /// </summary>
        private void checkSurface()
        {
            for (int i = 0; i < (flightDgv.RowCount - 1); i++)
            {
                string arrivalCity = flightDgv.Rows[i].Cells["arrCity"].Value.ToString();
                string departure = flightDgv.Rows[i + 1].Cells["depCity"].Value.ToString();

                if (arrivalCity != departure)
                {
                    flightDgv.Rows[i].Cells["arrCity"].Style.ForeColor = dgvMark;
                    flightDgv.Rows[i + 1].Cells["depCity"].Style.ForeColor = dgvMark;
                }
            }
        }

        /// <summary>
        /// Single gate for Create: both grids and every required box must be free of errorBack, the
        /// agency must be authorized, and the booking must not be finished. Any missing item
        /// disables Create again, with an advisory only when it was enabled.
        /// </summary>
        private void checkBackground()
        {
            // Check flights datagridview
            bool flightDgvOk = checkDgvBackground(flightDgv);

            // Check tax datagridview
            bool taxDgvOk = checkDgvBackground(taxDgv);

            // Check manual boxes
            if (flightDgvOk && taxDgvOk && platingBox.BackColor != errorBack && fareBox.BackColor != errorBack && equFareBox.BackColor != errorBack && equCurrencyBox.BackColor != errorBack && taxCurrencyBox.BackColor != errorBack && fcBox.BackColor != errorBack)
            {
                if (Status.Authorized)
                {
                    if (!fareData.final)
                    {
                        createButton.Enabled = true;
                        activateButton(createButton, true);
                        {
                            if (!manualFc)
                            {
                                Display.Comment("\nAll Mandatory Form Data checked and approved");
                                Display.Advisory("\nHit <Create Filed Fare Mask> Button to continue with Fare Filing\n");
                            }
                        }
                    }
                }
                else
                {
                    Display.Alert("\n\nDEMO MODE\nPCC " + fareData.pcc + " is not authorized to continue with Fare Filing\n");
                }
            }
            else
            {
                if (createButton.Enabled)
                {
                    activateButton(createButton, false);
                    Display.Advisory("\nComplete all data in the colored boxes!\n");
                }
            }
        }

        /// <summary>
        /// True when no cell in the grid has the errorBack background; the colour, not the value,
        /// decides.
        /// </summary>
        private bool checkDgvBackground(DataGridView dgv)
        {
            foreach (DataGridViewRow row in dgv.Rows)
            {
                foreach (DataGridViewCell cell in row.Cells)
                {
                    if (cell.Style.BackColor == errorBack)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Re-colours the agent input cells of every flight row from their values: fare basis must
        /// be present, baggage must pass checkBag, NVB and NVA must be empty or not in the past,
        /// and every segment but the last needs a stopover of O or X. A digit zero typed as
        /// stopover is turned into the letter O first.
        /// </summary>
        private void checkFlightDgv()
        {
            foreach (DataGridViewRow row in flightDgv.Rows)
            {
                DataGridViewCell cell = flightDgv["fareBasis", row.Index];

                if (string.IsNullOrEmpty(cell.Value?.ToString()))
                {
                    cell.Style.BackColor = errorBack;
                }
                else
                {
                    cell.Style.BackColor = dgvBackColor;
                }

                DataGridViewCell cellBag = flightDgv["bag", row.Index];

                if (!checkBag(cellBag.Value?.ToString()))
                {
                    cellBag.Style.BackColor = errorBack;
                }
                else
                {
                    cellBag.Style.BackColor = dgvBackColor;
                }

                DataGridViewCell cellNvb = flightDgv["nvb", row.Index];

                if (!checkDateValidity(cellNvb.Value?.ToString()))
                {
                    cellNvb.Style.BackColor = errorBack;
                }
                else
                {
                    cellNvb.Style.BackColor = dgvBackColor;
                }

                DataGridViewCell cellNva = flightDgv["nva", row.Index];

                if (!checkDateValidity(cellNva.Value?.ToString()))
                {
                    cellNva.Style.BackColor = errorBack;
                }
                else
                {
                    cellNva.Style.BackColor = dgvBackColor;
                }

                if (row.Index < (flightDgv.Rows.Count - 1))
                {
                    DataGridViewCell cellStopover = flightDgv["stopover", row.Index];

                    if (cellStopover.Value?.ToString() == "0")
                    {
                        cellStopover.Value = "O";
                    }

                    if (cellStopover.Value?.ToString() == "O" || cellStopover.Value?.ToString() == "X")
                    {
                        cellStopover.Style.BackColor = dgvBackColor;
                    }
                    else
                    {
                        cellStopover.Style.BackColor = errorBack;
                    }
                }
                else
                {
                    flightDgv["stopover", row.Index].Style.BackColor = dgvBackColor;
                }
            }
        }

        /// <summary>
        /// Accepts a baggage allowance such as 1K, 01K, 20K, 2L, 2PC, NIL or CHK; 0K and
        /// three-digit weights fail.
        /// </summary>
        private bool checkBag(string bag)
        {
            if (string.IsNullOrEmpty(bag))
            {
                return false;
            }

            return Regex.Match(bag, @"^(?:0*1K|[1-9][0-9]?[KL]|\dPC|NIL|CHK)$").Success;
        }

        /// <summary>
        /// Shows fare plus total tax rounded to the payment currency's decimals. Example: fare
        /// 100.00, taxes 23.45 and two decimals give 123.45. It returns early without checking the
        /// form while the fare is invalid or no currency is set; otherwise it calls checkBackground
        /// even when parsing fails.
        /// </summary>
        private void calculateTotalFare()
        {
            if (fareBox.BackColor == errorBack || string.IsNullOrEmpty(fareData.currencyOfPayment))
            {
                return;
            }

            try
            {
                decimal totalFare = decimal.Parse(fareBox.Text, CultureInfo.InvariantCulture) + fareData.totalTax;
                totalFareLabel.Text = fareData.currencyOfPayment + " " + Math.Round(totalFare, fareData.decimals).ToString("F" + fareData.decimals, CultureInfo.InvariantCulture);
            }
            catch
            { }

            checkBackground();
        }

        /// <summary>
        /// Records in conversionLabel which box was converted from which;
        /// conversionDatePicker_CloseUp reads this text to redo the same conversion at a new date.
        /// Both parts empty mean manual entry.
        /// </summary>
        private void conversionMessage(string from, string to)
        {
            if (string.IsNullOrEmpty(from + to))
            {
                conversionLabel.Text = "Manual conversion";
            }
            else
            {
                conversionLabel.Text = "FZS conversion " + from + " > " + to;
            }
        }

        /// <summary>
        /// Number of decimals of a currency from the first digit in the currency table reply; -1
        /// when the currency is unknown or the reply has no digit.
        /// </summary>
        private int getDecimals(string currency)
        {
            int decimals = -1;

            try
            {
                Display.Comment("\nChecking decimal points for currency " + currency);
                string message = galileo.get("FBT*" + currency);

                if (message.Contains("NO MATCHING"))
                {
                    return -1;
                }

                decimals = int.Parse(new Regex(@"\d").Match(message).Value);
            }
            catch
            { }

            return decimals;
        }

        /// <summary>
        /// Fills each empty cell of the column with the last non-empty value above it; cells above
        /// the first value stay empty. Example: A, empty, B, empty becomes A, A, B, B. EndEdit
        /// first commits any open editor so its text counts.
        /// </summary>
        private void copyDownwards(int column)
        {
            flightDgv.EndEdit();
            string currentValue = null;

            foreach (DataGridViewRow row in flightDgv.Rows)
            {
                // The stopover column is not filled on the last row.
                if (column != flightDgv.Columns["stopover"].Index || row.Index != (flightDgv.Rows.Count - 1))
                {
                    string cellValue = Convert.ToString(row.Cells[column].Value);

                    if (!string.IsNullOrEmpty(cellValue))
                    {
                        currentValue = cellValue;
                    }
                    else
                    {
                        row.Cells[column].Value = currentValue;
                    }
                }
            }
        }

        /// <summary>
        /// Empties the whole column, then commits and sends Enter so the grid raises its change
        /// events and re-marks the cells.
        /// </summary>
        private void clearColumn(int column)
        {
            foreach (DataGridViewRow row in flightDgv.Rows)
            {
                row.Cells[column].Value = null;
            }

            flightDgv.EndEdit();
            SendKeys.Send("{ENTER}");
        }

        /// <summary>
        /// Converts an amount between currencies with an FZS entry at the fare calculation date and
        /// returns the number after "EQU" and the currency code; no match gives empty text.
        /// </summary>
        private string getFzs(string howMuch, string from, string to)
        {
            string dateStr = conversionDatePicker.Value.ToString("ddMMMyy", CultureInfo.InvariantCulture).ToUpper();
            string source = galileo.get("FZS" + from + howMuch + to + "." + dateStr);
            Regex reg = new Regex(@"(?<=EQU [A-Z]{3})[\d.]+");
            return reg.Match(source).Value;
        }

        /// <summary>
        /// Moves the rows from the given one downward by one, dropping the last row's content, and
        /// empties the given row. Selecting the value cell and then the code cell moves the editor
        /// onto the new row.
        /// </summary>
        private void insertTax(int row)
        {
            for (int i = (maxTaxes - 1); i > row; i--)
            {
                taxDgv.Rows[i].Cells[0].Value = taxDgv.Rows[i - 1].Cells[0].Value;
                taxDgv.Rows[i].Cells[1].Value = taxDgv.Rows[i - 1].Cells[1].Value;
            }

            taxDgv.Rows[row].Cells[0].Value = null;
            taxDgv.Rows[row].Cells[1].Value = null;
            taxDgv.CurrentCell = taxDgv.Rows[row].Cells[1];
            taxDgv.CurrentCell = taxDgv.Rows[row].Cells[0];
        }

        /// <summary>
        /// Moves every row below the given one up by one, overwriting the given row.
        /// </summary>
        private void deleteTax(int row)
        {
            for (int i = row; i < (maxTaxes - 1); i++)
            {
                taxDgv.Rows[i].Cells[0].Value = taxDgv.Rows[i + 1].Cells[0].Value;
                taxDgv.Rows[i].Cells[1].Value = taxDgv.Rows[i + 1].Cells[1].Value;
            }

            taxDgv.CurrentCell = taxDgv.Rows[row].Cells[1];
            taxDgv.CurrentCell = taxDgv.Rows[row].Cells[0];
        }

        /// <summary>
        /// Polls the flag every 100 ms instead of awaiting the click itself, so the group loop
        /// continues inside retrieveGalileoData's async chain.
        /// </summary>
        private async Task waitConfirmSelectionButtonPressed()
        {
            FareData session = fareData;

            while (!confirmSelectionButtonPressed)
            {
                await Task.Delay(100);
                await endIfRestarted(session);
            }
        }

        private async Task waitCreateButtonPressed()
        {
            FareData session = fareData;

            while (!createButtonPressed)
            {
                await Task.Delay(100);
                await endIfRestarted(session);
            }
        }

        /// <summary>
        /// A Restart gives the form a new record. A wait begun for the old one then never ends, so
        /// its group loop stops polling and takes no click meant for the new PNR.
        /// </summary>
        private Task endIfRestarted(FareData session)
        {
            // A task that never completes leaves the old loop suspended for good instead of ending
            // it with an exception.
            return session == fareData ? Task.CompletedTask : new TaskCompletionSource<bool>().Task;
        }

        /// <summary>
        /// Fills the form from a fare printout copied to the clipboard: flights, taxes, fare, fare
        /// construction, endorsement, tour code and plating carrier, each cut out by its own regex.
        /// It stops when the printout's segment count differs from the booking's. At the end it
        /// sets processingPrintout and clicks Confirm Selection itself, so the waiting group loop
        /// continues with this data.
        /// </summary>
        private async Task process1aFarePrintout(string source)
        {
            try
            {
                // Keeps only the text after the first "T-" and FXA marker; without the marker the
                // whole text is used.
                source = Regex.Split(source, @"T-\s+FXA")[1];
            }
            catch
            { }

            Display.White(source);
            Display.Comment("1A Fare Printout accepted,\nprocessing follows...\n");
            conversionDatePicker.Enabled = false;

            string flightNumbers = new Regex(@"(\s*\d+\s[XO ]\s[A-Z]{3}\s[\w ]+\s)+").Match(source).Value.Trim();
            string taxBlock = new Regex(@"(\s*TX\d{3}\s[\w \-.]+\s*)+").Match(source).Value.Trim();
            string fareLine = new Regex(@"(?<=FARE\s+\w\s+)\w{3}\s+[\d.]+").Match(source).Value;
            string[] flightlines = flightNumbers.Split('\n');
            string carrier = new Regex(@"(?<=\s+)[A-Z]{3}(?=\s)").Match(flightlines[0]).Value;
            // The fare construction starts on a line beginning with the three letters found on the
            // first flight line and ends before " END ".
            string fcBlock = new Regex(@"(?<=\n)" + carrier + @"[\w\s/-]+(?=\sEND\s)").Match(source).Value;
            string ebBlock = new Regex(@"(?<=\d.FE \*M\*\* )[\w \-\*]+(?=\s)").Match(source).Value.Trim().TrimEnd('*');

            string equCurrency = new Regex(@"[A-Z]{3}").Match(fareLine).Value;
            string equFare = new Regex(@"[\d.]+").Match(fareLine).Value;
            string tourCode = new Regex(@"(?<=\d.FT )\w+(?=\s)").Match(source).Value;
            string platingCarrier = new Regex(@"(?<=\d.FV )\w{2}(?=\s)").Match(source).Value;
            List<FlightData> flightPrintDetails = new List<FlightData>();

            foreach (string flightLine in flightlines)
            {
                Match match = Regex.Match(flightLine.Trim(), @"(?<Stopover>[ OX])\s[A-Z]{3}\s\w{2}\s+\d+\s[A-Z]\s\d{2}[A-Z]{3}\s\d{4}\s+\w+\s+(?<FareBasis>[\w ]+)\s+(?<NVB>\d{2}[A-Z]{3})(?<NVA>\d{2}[A-Z]{3})\s+(?<Bag>\w{3})");

                if (match.Success)
                {
                    flightPrintDetails.Add(new FlightData()
                    {
                        stopover = match.Groups["Stopover"].Value,
                        fareBasis = match.Groups["FareBasis"].Value.Replace(" ", ""),
                        nvb = match.Groups["NVB"].Value.addYear(),
                        nva = match.Groups["NVA"].Value.addYear(),
                        bag = match.Groups["Bag"].Value
                    });
                }
            }

            // Update stopovers
            for (int i = 0; i < (flightPrintDetails.Count - 1); i++)
            {
                flightPrintDetails[i].stopover = flightPrintDetails[i + 1].stopover;
            }

            if (flightPrintDetails.Count > 0)
            {
                flightPrintDetails[flightPrintDetails.Count - 1].stopover = "";
            }

            if (flightPrintDetails.Count > 0)
            {
                Display.Comment("\n1A Flight list processing completed");
            }
            else
            {
                Display.Alert("\n1A Flight list processig failed");
            }

            // Check itinerary consistency
            if (flightPrintDetails.Count != fareData.flightDataList.Count)
            {
                Display.Alert("\nIncorrect 1A Fare Printout detected");
                Display.Advisory("\n\nFind the right Fare Printout or continue manually\n");
                return;
            }

            // Process taxes
            string taxCurrency = new Regex(@"(?<=TX001 \w )[A-Z]{3}").Match(taxBlock).Value;
            // The tax block is split at each tax line header; each piece starts with
            // "amount-code", and codes that occur more than once are summed. Example: two XF
            // pieces of 4.50 give XF 9.00.
            string[] taxes = Regex.Split(taxBlock, @"TX\d{3} \w " + taxCurrency + @"\ +");
            Dictionary<string, decimal> taxList = new Dictionary<string, decimal>();

            foreach (string tax in taxes)
            {
                if (!string.IsNullOrEmpty(tax))
                {
                    string[] val = tax.Split('-');
                    string code = val[1].Left(2);
                    decimal value = Convert.ToDecimal(val[0], CultureInfo.InvariantCulture);

                    if (taxList.Keys.Contains(code))
                    {
                        taxList[code] = taxList[code] + value;
                    }
                    else
                    {
                        taxList.Add(code, value);
                    }
                }
            }

            if (taxList.Count > 0)
            {
                Display.Comment("\n1A Taxes processing completed");
            }
            else
            {
                Display.Alert("\nTaxes processig failed");
            }

            // Written with the update flag down so the currency change does not fetch taxes from
            // the host over the printout's taxes.
            manualTaxCurrencyBoxUpdate = false;
            taxCurrencyBox.Text = taxCurrency;
            taxCurrencyLabel.Text = taxCurrency;
            manualTaxCurrencyBoxUpdate = true;

            // Clear tax grid
            for (int i = 0; i < fareData.taxDataList.Count; i++)
            {
                taxDgv.Rows[i].Cells["code"].Value = "";
                taxDgv.Rows[i].Cells["value"].Value = "";
            }

            // Update tax grid
            for (int i = 0; i < taxList.Count; i++)
            {
                taxDgv.Rows[i].Cells["code"].Value = taxList.ElementAt(i).Key;
                taxDgv.Rows[i].Cells["value"].Value = taxList.ElementAt(i).Value.ToString("F" + fareData.decimals, CultureInfo.InvariantCulture);
            }

            readTaxesDgv();
            equCurrencyBox.Text = equCurrency;
            equFareBox.Text = equFare;
            // checkFare rounds the fare in the fare currency and, when the currencies differ,
            // converts it into the payment currency.
            checkFare();

            // Pupulate flight grid
            for (int i = 0; i < flightPrintDetails.Count; i++)
            {
                flightDgv.Rows[i].Cells["fareBasis"].Value = flightPrintDetails[i].fareBasis;
                flightDgv.Rows[i].Cells["nvb"].Value = flightPrintDetails[i].nvb;
                flightDgv.Rows[i].Cells["nva"].Value = flightPrintDetails[i].nva;
                flightDgv.Rows[i].Cells["bag"].Value = flightPrintDetails[i].bag;
                flightDgv.Rows[i].Cells["stopover"].Value = flightPrintDetails[i].stopover;
            }

            // The fare construction decides between IT and BT; the IT radio button stays as it was
            // otherwise.
            if (fcBlock.Contains("M/BT"))
            {
                btRadioButton.Checked = true;
            }

            fcBox.Text = fcBlock;
            ebBox.Text = ebBlock;
            Display.Comment("\n1A Fare Printout processing completed.\n\n");
            fareGroupBox.Enabled = true;

            if (!string.IsNullOrEmpty(platingCarrier))
            {
                platingBox.Text = platingCarrier;
                pcConfirmCheckBox.Checked = true;
            }
            else
            {
                pcConfirmCheckBox.Focus();
                Display.Advisory("Confirm Plating Carrier\n");
            }

            tourCodeBox.Text = tourCode;
            fcConfirmCheckbox.Checked = true;
            processingPrintout = true;
            confirmSelectionButton.PerformClick();
        }

        /// <summary>
        /// A printout is accepted when it contains at least one tax line of the expected shape;
        /// nothing else is checked before processing.
        /// </summary>
        private bool validateFarePrint(string source)
        {
            return Regex.IsMatch(source, @"(\s*TX\d{3}\s[\w \-.]+\s*)+");
        }

        /// <summary>
        /// Grid edits are upper-cased as typed, matching the upper-case text boxes.
        /// </summary>
        private void flightDgv_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            TextBox editingBox = e.Control as TextBox;

            if (editingBox != null)
            {
                editingBox.CharacterCasing = CharacterCasing.Upper;
            }
        }

        /// <summary>
        /// Enter is sent first to commit the open edit; the column is taken from the current cell,
        /// which flightDgv_CellClick set to the clicked header's column.
        /// </summary>
        private void flightCms_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            SendKeys.Send("{enter}");
            int column = flightDgv.CurrentCell.ColumnIndex;

            if (e.ClickedItem.ToString().ToLower().Contains("copy"))
            {
                copyDownwards(column);
            }
            else if (e.ClickedItem.ToString().ToLower().Contains("clear"))
            {
                clearColumn(column);
            }
        }

        /// <summary>
        /// Read-only cells pass focus on with Tab, so keyboard movement lands only on cells the
        /// agent fills.
        /// </summary>
        private void flightDgv_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (flightDgv.CurrentRow.Cells[e.ColumnIndex].ReadOnly)
            {
                SendKeys.Send("{tab}");
            }
        }

        private void flightDgv_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (flightDgv.RowCount == 0)
            {
                return;
            }

            // Row -1 is the header; columns after index 6 are the agent-filled columns from fare
            // basis on, the only ones the copy and clear menu applies to.
            if (e.RowIndex == -1 && e.ColumnIndex > 6)
            {
                Point position = Cursor.Position;
                position.X = position.X + 20;
                flightCms.Show(position);
                // Selecting the column's first cell tells flightCms_ItemClicked which column to
                // act on.
                flightDgv.CurrentCell = flightDgv.Rows[0].Cells[e.ColumnIndex];
            }
        }

        private void flightDgv_MouseClick(object sender, MouseEventArgs e)
        {
            flightDgv_CellClick(sender, hitCell(sender, e));
        }

        /// <summary>
        /// Header clicks reach the grids' CellClick handlers through MouseClick, because Mono's
        /// grid raises no cell event for a header.
        /// </summary>
        private static DataGridViewCellEventArgs hitCell(object sender, MouseEventArgs e)
        {
            DataGridView.HitTestInfo hit = ((DataGridView)sender).HitTest(e.X, e.Y);
            return new DataGridViewCellEventArgs(hit.ColumnIndex, hit.RowIndex);
        }

        /// <summary>
        /// Any change to an agent column re-checks the grid, rebuilds the fare construction and
        /// re-evaluates Create. A stopover still missing locks the FC confirmation and marks the
        /// construction missing.
        /// </summary>
        private void flightDgv_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1) { return; }      // Header

            if (e.ColumnIndex < 6) { return; }     // Read-only columns

            checkFlightDgv();
            fcConfirmCheckbox.Enabled = true;

            foreach (DataGridViewRow row in flightDgv.Rows)
            {
                if (row.Cells["stopover"].Style.BackColor == errorBack)
                {
                    fcConfirmCheckbox.Checked = false;
                    fcConfirmCheckbox.Enabled = false;
                    fcBox.BackColor = errorBack;
                    break;
                }
            }

            buildFc();
            checkBackground();
        }

        /// <summary>
        /// Commits each keystroke so CellValueChanged fires while typing, not only when the cell is
        /// left.
        /// </summary>
        private void flightDgv_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            flightDgv.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        private void flightDgv_Leave(object sender, EventArgs e)
        {
        }

        private void taxDgv_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            TextBox editingBox = e.Control as TextBox;

            if (editingBox != null)
            {
                editingBox.CharacterCasing = CharacterCasing.Upper;
            }
        }

        /// <summary>
        /// Marks a code without value, a value without code, a one-character code, or a value that
        /// is not a number. Only an edit of the value column rounds it to the payment currency's
        /// decimals, for example 7.5 becomes 7.50 with two decimals, and updates the totals.
        /// </summary>
        private void taxDgv_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;
            DataGridViewCell codeCell = dgv[0, e.RowIndex];
            DataGridViewCell valueCell = dgv[1, e.RowIndex];
            string codeValue = codeCell.Value?.ToString();
            string taxValue = valueCell.Value?.ToString();
            codeCell.Style.BackColor = dgvBackColor;
            valueCell.Style.BackColor = dgvBackColor;

            if (!string.IsNullOrEmpty(codeValue) && string.IsNullOrEmpty(taxValue))
            {
                valueCell.Style.BackColor = errorBack;
            }

            if (string.IsNullOrEmpty(codeValue) && !string.IsNullOrEmpty(taxValue))
            {
                codeCell.Style.BackColor = errorBack;
            }

            if (!string.IsNullOrEmpty(codeValue))
            {
                if (codeValue.Length == 1)
                { codeCell.Style.BackColor = errorBack; }
            }

            if (string.IsNullOrEmpty(taxValue))
            {
                return;
            }

            if (!decimal.TryParse(taxValue, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal value))
            {
                valueCell.Style.BackColor = errorBack;
                return;
            }

            if (e.ColumnIndex == 1)   // Update format of tax value changed
            {
                taxValue = taxValue.Replace(',', '.');
                decimal taxValueDecimal = decimal.Parse(taxValue, CultureInfo.InvariantCulture);
                valueCell.Value = Math.Round(taxValueDecimal, fareData.decimals).ToString("F" + fareData.decimals, CultureInfo.InvariantCulture);
                sumTaxValues();
                calculateTotalFare();
            }
        }

        /// <summary>
        /// Validate commits pending edits before the grid is copied into fareData and the total
        /// fare is recalculated.
        /// </summary>
        private void taxDgv_Leave(object sender, EventArgs e)
        {
            this.Validate();
            readTaxesDgv();
            calculateTotalFare();
        }

        private void taxDgv_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            taxDgv.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        /// <summary>
        /// A click on a row header (column -1, row not -1) selects that row's code cell and opens
        /// the insert and delete menu beside the cursor.
        /// </summary>
        private void taxDgv_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == -1 && e.RowIndex != -1)
            {
                taxDgv.CurrentCell = taxDgv.Rows[e.RowIndex].Cells[0];
                Point position = Cursor.Position;
                position.X = position.X + 70;
                taxCms.Show(position);
            }
        }

        private void taxDgv_MouseClick(object sender, MouseEventArgs e)
        {
            taxDgv_CellClick(sender, hitCell(sender, e));
        }

        private void taxCms_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The row comes from the selected cell, which taxDgv_CellClick set to the clicked row.
            int row = taxDgv.SelectedCells[0].OwningRow.Index;
            // The open editor is closed first, so that its text is not written back over the
            // shifted rows.
            taxDgv.EndEdit();

            if (e.ClickedItem.ToString().ToLower().Contains("ins"))
            {
                insertTax(row);
            }
            else if (e.ClickedItem.ToString().ToLower().Contains("del"))
            {
                deleteTax(row);
            }

            sumTaxValues();
            calculateTotalFare();
        }

        /// <summary>
        /// Also joined to CellContentClick: Mono's check box cell toggles there without raising
        /// CurrentCellDirtyStateChanged, and would commit the tick only at the next click.
        /// </summary>
        private void paxDgv_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            paxDgv.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        /// <summary>
        /// A tick change rebuilds the selection list, a type change recounts the passengers, and
        /// every change repaints the row colours by type.
        /// </summary>
        private void paxDgv_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == paxSelect.Index)  // Check state change
            {
                paxDgvIndexUpdate();
            }
            else if (e.ColumnIndex == paxType.Index)    // Pax type char change
            {
                checkPaxCounts();
            }

            paxDgvRepaint();
        }

        private void paxDgv_SelectionChanged(object sender, EventArgs e)
        {
            if (paxDgv.CurrentCell.ReadOnly)
            {
                // Read-only cells stay unselected
                paxDgv.ClearSelection();
            }
        }

        /// <summary>
        /// A new calculation date refreshes the ROE and the taxes, then redoes the last FZS
        /// conversion in its recorded direction: "Fare &gt;" means the payment-currency fare was
        /// derived from the fare-currency amount. dateUpdate keeps the next fareBox_Leave from
        /// converting again.
        /// </summary>
        private void conversionDatePicker_CloseUp(object sender, EventArgs e)
        {
            roeUpdate();
            getTaxes(fareData.taxPaxIndex, taxCurrencyBox.Text, true);

            if (string.IsNullOrEmpty(conversionLabel.Text)) { return; }

            if (conversionLabel.Text.Contains("Manual"))
            {
                Display.Comment("\nManual conversion, fares not updated");
                return;
            }

            dateUpdate = true;

            if (conversionLabel.Text.Contains("Fare >"))
            {
                fareBox.Text = getFzs(equFareBox.Text, fareData.equCurrency, fareData.currencyOfPayment);
                Display.Comment("\nEQU Fare updated");
            }
            else
            {
                equFareBox.Text = getFzs(fareBox.Text, fareData.currencyOfPayment, fareData.equCurrency);
                Display.Comment("\nFare updated");
            }

            calculateTotalFare();
        }

        /// <summary>
        /// The IT/BT marker in the fare construction depends on this box, so the construction is
        /// rebuilt at once.
        /// </summary>
        private void itCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            fareData.itChecked = itCheckBox.Checked;
            buildFc();
        }

        /// <summary>
        /// Accepts the payment currency once three letters form a currency with a known number of
        /// decimals; until then the box stays marked. A valid currency clears the fare, decides
        /// whether the separate fare box is needed, and, when typed by the agent, fetches the taxes
        /// again in that currency and moves focus on.
        /// </summary>
        private void taxCurrencyBox_TextChanged(object sender, EventArgs e)
        {
            taxCurrencyBox.BackColor = errorBack;

            if (taxCurrencyBox.Text.Length < 3) { return; }

            // Check decimals
            int decimals = getDecimals(taxCurrencyBox.Text);

            if (decimals == -1)
            {
                return;
            }

            taxCurrencyLabel.Text = taxCurrencyBox.Text;
            taxCurrencyBox.BackColor = dgvBackColor;
            fareData.currencyOfPayment = taxCurrencyBox.Text;
            fareData.decimals = decimals;
            taxDgv.Columns["value"].HeaderText = fareData.currencyOfPayment;
            fareCurrencyLabel.Text = fareData.currencyOfPayment;
            fareBox.Text = "";

            if (!string.IsNullOrEmpty(fareData.equCurrency))
            {
                showEqu(fareData.currencyOfPayment != fareData.equCurrency);
            }

            // Filled from code, the taxes are already in the grid and only their total takes the
            // currency; the agent's entry fetches them again and moves on.
            if (!manualTaxCurrencyBoxUpdate) { sumTaxValues(); return; }

            getTaxes(fareData.taxPaxIndex, taxCurrencyBox.Text, true);
            checkFare();
            SendKeys.Send("{TAB}");
        }

        /// <summary>
        /// Like the payment currency, the fare currency counts only when it has known decimals. A
        /// valid one clears both fares, the conversion note and the total, and fetches the ROE for
        /// the new currency.
        /// </summary>
        private void equCurrencyBox_TextChanged(object sender, EventArgs e)
        {
            if (equCurrencyBox.Text.Length < 3) { return; }

            equCurrencyBox.BackColor = errorBack;

            if (equCurrencyBox.Text.Length < 3) { return; }

            // Check decimals
            int decimals = getDecimals(equCurrencyBox.Text);

            if (decimals == -1)
            {
                return;
            }

            equCurrencyLabel.Text = equCurrencyBox.Text;
            equCurrencyBox.BackColor = dgvBackColor;
            Display.Comment("\nFare currency changed");
            fareData.equDecimals = decimals;
            fareData.equCurrency = equCurrencyBox.Text;
            fareBox.Text = "";
            equFareBox.Text = "";
            conversionLabel.Text = "";
            roeUpdate();
            showEqu(fareData.currencyOfPayment != fareData.equCurrency);
            totalFareLabel.Text = "";
            calculateTotalFare();
            SendKeys.Send("{TAB}");
        }

        /// <summary>
        /// Marks the fare as missing when it is empty or not a number; a comma counts as the
        /// decimal point.
        /// </summary>
        private void fareBox_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(fareBox.Text) || !decimal.TryParse(fareBox.Text.Replace(',', '.'), NumberStyles.Number, CultureInfo.InvariantCulture, out decimal value))
            {
                fareBox.BackColor = errorBack;
                return;
            }

            fareBox.BackColor = dgvBackColor;
        }

        /// <summary>
        /// A plating carrier needs two characters before it can be confirmed; a shorter one also
        /// clears and locks the confirmation.
        /// </summary>
        private void platingBox_TextChanged(object sender, EventArgs e)
        {
            if (platingBox.Text.Length < 2)
            {
                platingBox.BackColor = errorBack;
                pcConfirmCheckBox.Checked = false;
                pcConfirmCheckBox.Enabled = false;
                return;
            }

            pcConfirmCheckBox.Enabled = true;
        }

        /// <summary>
        /// On leaving the fare box the amount is rounded to the payment currency's decimals. If the
        /// fare-currency box already holds a valid amount, both count as entered by hand; otherwise
        /// that amount is converted from this one with FZS.
        /// </summary>
        private void fareBox_Leave(object sender, EventArgs e)
        {
            if (dateUpdate)
            {
                dateUpdate = false;
                return;
            }

            conversionLabel.Text = "";

            if (fareBox.BackColor == errorBack) { return; }

            fareBox.Text = fareBox.Text.Replace(',', '.');
            decimal value = decimal.Parse(fareBox.Text, CultureInfo.InvariantCulture);
            fareBox.Text = Math.Round(value, fareData.decimals).ToString("F" + fareData.decimals, CultureInfo.InvariantCulture);

            if (equFareBox.BackColor != errorBack)
            {
                conversionMessage("", "");
                calculateTotalFare();
                return;
            }

            Display.Comment("\nGetting Fare for " + fareData.currencyOfPayment + " " + fareBox.Text);
            equFareBox.Text = getFzs(fareBox.Text, fareData.currencyOfPayment, fareData.equCurrency);
            fareData.equFare = equFareBox.Text;
            calculateTotalFare();
            conversionMessage("EQU", "Fare");
        }

        private void equFareBox_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(equFareBox.Text) || !decimal.TryParse(equFareBox.Text.Replace(',', '.'), NumberStyles.Number, CultureInfo.InvariantCulture, out decimal value))
            {
                equFareBox.BackColor = errorBack;
                return;
            }

            equFareBox.BackColor = dgvBackColor;
        }

        /// <summary>
        /// Skipped while checkFare is running, so its own text changes do not start another check.
        /// </summary>
        private void equFareBox_Leave(object sender, EventArgs e)
        {
            if (!alreadyChecking) { checkFare(); }
        }

        /// <summary>
        /// Rounds the fare-currency amount to its decimals. With equal currencies it copies it to
        /// the payment fare. With a valid payment fare or no payment currency, both count as
        /// entered by hand. Otherwise the payment fare is converted from it with FZS.
        /// </summary>
        private void checkFare()
        {
            if (equFareBox.BackColor == errorBack) { return; }

            try
            {
                alreadyChecking = true;
                equFareBox.Text = equFareBox.Text.Replace(",", ".");
                decimal fbcFare = decimal.Parse(equFareBox.Text, CultureInfo.InvariantCulture);
                equFareBox.Text = Math.Round(fbcFare, fareData.equDecimals).ToString("F" + fareData.equDecimals, CultureInfo.InvariantCulture);

                if (fareData.currencyOfPayment == fareData.equCurrency)
                {
                    fareBox.Text = equFareBox.Text;
                    fareData.fare = fareBox.Text;
                    calculateTotalFare();
                    return;
                }

                if (fareBox.BackColor != errorBack || string.IsNullOrEmpty(fareData.currencyOfPayment))
                {
                    calculateTotalFare();
                    conversionMessage("", "");
                    return;
                }

                Display.Comment("\nGetting EQU Fare for " + fareData.equCurrency + " " + equFareBox.Text);
                fareBox.Text = getFzs(equFareBox.Text, fareData.equCurrency, fareData.currencyOfPayment);
                fareData.fare = fareBox.Text;
                calculateTotalFare();
                conversionMessage("Fare", "EQU");
            }
            finally
            {
                alreadyChecking = false;
            }
        }

        /// <summary>
        /// In manual mode the construction is valid whenever it is not empty; in automatic mode
        /// only the confirm check box changes its colour.
        /// </summary>
        private void fcBox_TextChanged(object sender, EventArgs e)
        {
            if (manualFc)
            {
                if (string.IsNullOrEmpty(fcBox.Text))
                {
                    fcBox.BackColor = errorBack;
                }
                else
                {
                    fcBox.BackColor = dgvBackColor;
                }
            }

            checkBackground();
        }

        private void getPnrButton_Click(object sender, EventArgs e)
        {
            banner.Visible = false;
            retrieveGalileoData();
        }

        /// <summary>
        /// Only sets the flag; processSelected is polling for it and does the writing.
        /// </summary>
        private void createButton_Click(object sender, EventArgs e)
        {
            createButtonPressed = true;
        }

        /// <summary>
        /// Reads the clipboard text and processes it as a fare printout, provided it has tax lines
        /// and passengers are selected. Errors while processing end as a message instead of an
        /// exception.
        /// </summary>
        private async void getFarePrintButton_Click(object sender, EventArgs e)
        {            
            this.Visible = true;
            string source = Clipboard.GetText(TextDataFormat.Text);

            if (!validateFarePrint(source))
            {
                Display.Alert("\n\n1A Fare Printout not available");
                Display.Advisory("\nPlease copy 1A Fare Printout text to the Clipboard\nand hit button <Read 1A Printout> again,\nor continue with <Confirm Selection>.\n");
                return;
            }

            if (string.IsNullOrEmpty(fareData.fbcList))
            {
                Display.Alert("\n\nIncorrect selection");
                Display.Alert("Please select at least one Passenger to process.");
                return;
            }

            
            try
            {
                await process1aFarePrintout(source);
            }
            catch (Exception ex)
            {
                Display.Alert("\n1A Fare Printout processing failed:\n" + ex.Message);
                Display.Advisory("\n\nFind the right Fare Printout or continue manually\n");
            }
        }

        private void resetButton_Click(object sender, EventArgs e)
        {
            resetForm();
        }

        /// <summary>
        /// The transcript is handed to the logger before exiting when a log session was started.
        /// </summary>
        private void exitButton_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Are You Sure You Want to Exit?", "Please Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                if (Status.LoggingEnabled && Status.LoggingStarted)
                {
                    string message = CloudWatchLogger.FlushLog(commsWindow.Text);

                    if (message.Contains("failed"))
                    {
                        Display.Alert(message);
                    }
                    else
                    {
                        Display.Comment(message);
                        Status.LoggingStarted = false;
                    }
                }

                Application.Exit();
            }
        }

        /// <summary>
        /// A user close is cancelled and sent through the exit button's confirmation;
        /// Application.Exit closes with another reason, so the confirmed exit is not cancelled
        /// again.
        /// </summary>
        private void FB_Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                exitButton.PerformClick();
            }
        }

        /// <summary>
        /// In automatic mode the construction counts as confirmed only by this box, and only once
        /// every stopover is filled; a missing stopover unticks and locks the box.
        /// </summary>
        private void fcConfirmCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            fcConfirmCheckbox.Enabled = true;
            if (manualFc) {  return;  }

            foreach (DataGridViewRow row in flightDgv.Rows)
            {
                if (row.Cells["stopover"].Style.BackColor == errorBack)
                {
                    fcConfirmCheckbox.Checked = false;
                    fcConfirmCheckbox.Enabled = false;
                    return;
                }
            }

            if (fcConfirmCheckbox.Checked)
            {
                fcBox.BackColor = dgvBackColor;
            }
            else
            {
                fcBox.BackColor = errorBack;
            }

            checkBackground();
        }

        /// <summary>
        /// The plating carrier counts as valid only with two characters and the box ticked; a
        /// shorter code unticks it again.
        /// </summary>
        private void pcConfirmCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            platingBox.BackColor = errorBack;

            if (platingBox.Text.Length == 2)
            {
                if (pcConfirmCheckBox.Checked)
                {
                    platingBox.BackColor = dgvBackColor;
                }

                checkBackground();
            }
            else
            {
                pcConfirmCheckBox.Checked = false;
            }
        }

        /// <summary>
        /// Chooses the IT or BT code used in the fare construction markers, then rebuilds the
        /// construction.
        /// </summary>
        private void itRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (itRadioButton.Checked)
            {
                fareData.itCode = "IT";
            }
            else
            {
                fareData.itCode = "BT";
            }

            buildFc();
        }

        private void tourCodeBox_TextChanged(object sender, EventArgs e)
        {
            fareData.tourCode = tourCodeBox.Text;
        }

        private void confirmSelectionButton_Click(object sender, EventArgs e)
        {
            confirmSelectionButtonPressed = true;
        }

        private void selectInfButton_Click(object sender, EventArgs e)
        {
            setSelection("INF");
        }

        private void selectChdButton_Click(object sender, EventArgs e)
        {
            setSelection("CHD");
        }

        private void selectAdtButton_Click(object sender, EventArgs e)
        {
            setSelection("ADT");
        }

        /// <summary>
        /// DESELECT matches no passenger type, so setSelection unticks every editable row.
        /// </summary>
        private void deselectAllButton_Click(object sender, EventArgs e)
        {
            setSelection("DESELECT");
        }

        private void testButton_Click(object sender, EventArgs e)
        {
            Test.run(fareData);
        }

        private void GuideIcon_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start(new ProcessStartInfo
                {
                    FileName = userGuideUrl,
                    UseShellExecute = true
                });
            }
            catch
            {
                MessageBox.Show("User Guide is not available\n\nEnsure that you have installed the latest version of Fare Builder", "Sorry", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Toggles between typing the construction by hand (box emptied and marked missing) and
        /// rebuilding it from the grid; the button caption holds the current mode.
        /// </summary>
        private void clearFcButton_Click(object sender, EventArgs e)
        {
            if (clearFcButton.Text == "Clear")
            {
                manualFc = true;
                clearFcButton.Text = "Auto";
                fcBox.Text = "";
                fcBox.BackColor = errorBack;
                fcConfirmCheckbox.Checked = true;
            }
            else
            {
                manualFc = false;
                clearFcButton.Text = "Clear";
                fcConfirmCheckbox.Checked = false;
                buildFc();
            }
        }

        /// <summary>
        /// Hiding paints the ROE text in its background colour, so the label keeps its place.
        /// </summary>
        private void roeCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (roeCheckBox.Checked)
            {
                fareData.hideRoe = true;
                roeLabel.ForeColor = roeLabel.BackColor;
            }
            else
            {
                fareData.hideRoe = false;
                roeLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            }
        }

        private void commissionBox_TextChanged(object sender, EventArgs e)
        {
            fareData.commission = commissionBox.Text;
        }

        /// <summary>
        /// Lets through control keys, digits and one dot. A comma is swallowed and typed again as a
        /// dot while no dot is present, so 12,5 comes out as 12.5; any other character is dropped.
        /// </summary>
        private void commissionBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (char.IsControl(e.KeyChar) || char.IsDigit(e.KeyChar)) { return; }

            if (e.KeyChar == '.' && !commissionBox.Text.Contains(".")) { return; }     // Dot allowed (once)

            if (e.KeyChar == ',' && !commissionBox.Text.Contains("."))
            {
                e.Handled = true;
                SendKeys.Send(".");
                return;
            }

            e.Handled = true;      // Other chars masked
        }

        private void commissionType_SelectedIndexChanged(object sender, EventArgs e)
        {
            fareData.commissionType = commissionType.Text;
        }
    }
}
