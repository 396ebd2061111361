namespace FareBuilder
{
    partial class FB_Form
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FB_Form));
            this.flightDgv = new System.Windows.Forms.DataGridView();
            this.flightNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.departure = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.depCity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.arrival = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.arrCity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.rbd = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fareBasis = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nvb = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nva = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.stopover = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.depCountry = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.taxDgv = new System.Windows.Forms.DataGridView();
            this.code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.itCheckBox = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.platingBox = new System.Windows.Forms.TextBox();
            this.fareBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.createButton = new System.Windows.Forms.Button();
            this.fcBox = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.ebBox = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.pfcBox = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.tb1Box = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.fareGroupBox = new System.Windows.Forms.GroupBox();
            this.commissionType = new System.Windows.Forms.ComboBox();
            this.clearFcButton = new System.Windows.Forms.Button();
            this.roeCheckBox = new System.Windows.Forms.CheckBox();
            this.label16 = new System.Windows.Forms.Label();
            this.commissionBox = new System.Windows.Forms.TextBox();
            this.totalFareLabel = new System.Windows.Forms.Label();
            this.farePanel = new System.Windows.Forms.Panel();
            this.equCurrencyLabel = new System.Windows.Forms.Label();
            this.taxCurrencyLabel = new System.Windows.Forms.Label();
            this.currencyLabel = new System.Windows.Forms.Label();
            this.conversionLabel = new System.Windows.Forms.Label();
            this.conversionDatePicker = new System.Windows.Forms.DateTimePicker();
            this.fareCurrencyLabel = new System.Windows.Forms.Label();
            this.equFareBox = new System.Windows.Forms.TextBox();
            this.taxCurrencyBox = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.equCurrencyBox = new System.Windows.Forms.TextBox();
            this.equLabel = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.roeLabel = new System.Windows.Forms.Label();
            this.btRadioButton = new System.Windows.Forms.RadioButton();
            this.itRadioButton = new System.Windows.Forms.RadioButton();
            this.label11 = new System.Windows.Forms.Label();
            this.ticketDesignatorBox = new System.Windows.Forms.TextBox();
            this.tourCodeBox = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.pnrLabel = new System.Windows.Forms.Label();
            this.pcConfirmCheckBox = new System.Windows.Forms.CheckBox();
            this.totalTaxesLabel = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.fcConfirmCheckbox = new System.Windows.Forms.CheckBox();
            this.itineraryWarningLabel = new System.Windows.Forms.Label();
            this.demoLabel = new System.Windows.Forms.Label();
            this.exitButton = new System.Windows.Forms.Button();
            this.resetButton = new System.Windows.Forms.Button();
            this.getPnrButton = new System.Windows.Forms.Button();
            this.getFarePrintButton = new System.Windows.Forms.Button();
            this.paxDgv = new System.Windows.Forms.DataGridView();
            this.paxSelect = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.paxIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.paxType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.paxName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.paxSelectionGroupBox = new System.Windows.Forms.GroupBox();
            this.selectedLabel = new System.Windows.Forms.Label();
            this.confirmSelectionButton = new System.Windows.Forms.Button();
            this.deselectAllButton = new System.Windows.Forms.Button();
            this.countChdLabel = new System.Windows.Forms.Label();
            this.countAdtLabel = new System.Windows.Forms.Label();
            this.countInfLabel = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.selectAdtButton = new System.Windows.Forms.Button();
            this.selectInfButton = new System.Windows.Forms.Button();
            this.selectChdButton = new System.Windows.Forms.Button();
            this.commsWindow = new System.Windows.Forms.RichTextBox();
            this.commsGroupBox = new System.Windows.Forms.GroupBox();
            this.banner = new BannerControl();
            this.GuideIcon = new System.Windows.Forms.PictureBox();
            this.testButton = new System.Windows.Forms.Button();
            this.commandGroupBox = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.flightDgv)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.taxDgv)).BeginInit();
            this.fareGroupBox.SuspendLayout();
            this.farePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.paxDgv)).BeginInit();
            this.paxSelectionGroupBox.SuspendLayout();
            this.commsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GuideIcon)).BeginInit();
            this.commandGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // flightDgv
            // 
            this.flightDgv.AllowUserToAddRows = false;
            this.flightDgv.AllowUserToDeleteRows = false;
            this.flightDgv.AllowUserToResizeColumns = false;
            this.flightDgv.AllowUserToResizeRows = false;
            this.flightDgv.BackgroundColor = System.Drawing.SystemColors.Control;
            this.flightDgv.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.flightDgv.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
            this.flightDgv.ColumnHeadersHeight = 42;
            this.flightDgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.flightDgv.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.flightNumber,
            this.date,
            this.departure,
            this.depCity,
            this.arrival,
            this.arrCity,
            this.rbd,
            this.fareBasis,
            this.nvb,
            this.nva,
            this.bag,
            this.stopover,
            this.depCountry});
            this.flightDgv.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.flightDgv.Location = new System.Drawing.Point(11, 52);
            this.flightDgv.Name = "flightDgv";
            this.flightDgv.RowHeadersWidth = 50;
            this.flightDgv.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.flightDgv.RowTemplate.Height = 24;
            this.flightDgv.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.flightDgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.flightDgv.ShowEditingIcon = false;
            this.flightDgv.Size = new System.Drawing.Size(776, 157);
            this.flightDgv.TabIndex = 0;
            this.flightDgv.TabStop = false;
            this.flightDgv.MouseClick += new System.Windows.Forms.MouseEventHandler(this.flightDgv_MouseClick);
            this.flightDgv.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.flightDgv_CellEnter);
            this.flightDgv.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.flightDgv_CellValueChanged);
            this.flightDgv.CurrentCellDirtyStateChanged += new System.EventHandler(this.flightDgv_CurrentCellDirtyStateChanged);
            this.flightDgv.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.flightDgv_EditingControlShowing);
            this.flightDgv.Leave += new System.EventHandler(this.flightDgv_Leave);
            // 
            // flightNumber
            // 
            this.flightNumber.DataPropertyName = "flightNumber";
            dataGridViewCellStyle1.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.flightNumber.DefaultCellStyle = dataGridViewCellStyle1;
            this.flightNumber.HeaderText = "Flight";
            this.flightNumber.MaxInputLength = 30;
            this.flightNumber.Name = "flightNumber";
            this.flightNumber.ReadOnly = true;
            this.flightNumber.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.flightNumber.ToolTipText = "Flight Number";
            this.flightNumber.Width = 50;
            // 
            // date
            // 
            this.date.DataPropertyName = "date";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.date.DefaultCellStyle = dataGridViewCellStyle2;
            this.date.HeaderText = "Date";
            this.date.MaxInputLength = 5;
            this.date.Name = "date";
            this.date.ReadOnly = true;
            this.date.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.date.ToolTipText = "Departure Date";
            this.date.Width = 50;
            // 
            // departure
            // 
            this.departure.DataPropertyName = "departure";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.departure.DefaultCellStyle = dataGridViewCellStyle3;
            this.departure.HeaderText = "DEP";
            this.departure.MaxInputLength = 3;
            this.departure.Name = "departure";
            this.departure.ReadOnly = true;
            this.departure.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.departure.ToolTipText = "Departure Airport";
            this.departure.Width = 50;
            // 
            // depCity
            // 
            this.depCity.DataPropertyName = "depCity";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.depCity.DefaultCellStyle = dataGridViewCellStyle4;
            this.depCity.HeaderText = "City";
            this.depCity.MaxInputLength = 3;
            this.depCity.Name = "depCity";
            this.depCity.ReadOnly = true;
            this.depCity.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.depCity.ToolTipText = "Departure City";
            this.depCity.Width = 50;
            // 
            // arrival
            // 
            this.arrival.DataPropertyName = "arrival";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.arrival.DefaultCellStyle = dataGridViewCellStyle5;
            this.arrival.HeaderText = "ARR";
            this.arrival.MaxInputLength = 3;
            this.arrival.Name = "arrival";
            this.arrival.ReadOnly = true;
            this.arrival.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.arrival.ToolTipText = "Arrival Airport";
            this.arrival.Width = 50;
            // 
            // arrCity
            // 
            this.arrCity.DataPropertyName = "arrCity";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.arrCity.DefaultCellStyle = dataGridViewCellStyle6;
            this.arrCity.HeaderText = "City";
            this.arrCity.MaxInputLength = 3;
            this.arrCity.Name = "arrCity";
            this.arrCity.ReadOnly = true;
            this.arrCity.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.arrCity.ToolTipText = "Arrival City";
            this.arrCity.Width = 50;
            // 
            // rbd
            // 
            this.rbd.DataPropertyName = "rbd";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.rbd.DefaultCellStyle = dataGridViewCellStyle7;
            this.rbd.HeaderText = "RBD";
            this.rbd.MaxInputLength = 3;
            this.rbd.Name = "rbd";
            this.rbd.ReadOnly = true;
            this.rbd.ToolTipText = "Booking Class";
            this.rbd.Width = 50;
            // 
            // fareBasis
            // 
            this.fareBasis.DataPropertyName = "fareBasis";
            dataGridViewCellStyle8.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.fareBasis.DefaultCellStyle = dataGridViewCellStyle8;
            this.fareBasis.HeaderText = "Fare Basis";
            this.fareBasis.Name = "fareBasis";
            this.fareBasis.ToolTipText = "Fare Basis\nClick here to copy or delete Fare Basis Data";
            this.fareBasis.Width = 50;
            // 
            // nvb
            // 
            this.nvb.DataPropertyName = "nvb";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.nvb.DefaultCellStyle = dataGridViewCellStyle9;
            this.nvb.HeaderText = "NVB";
            this.nvb.MaxInputLength = 7;
            this.nvb.Name = "nvb";
            this.nvb.ToolTipText = "Not Valid Before\nClick here to copy or delete NVB Data";
            this.nvb.Width = 50;
            // 
            // nva
            // 
            this.nva.DataPropertyName = "nva";
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.nva.DefaultCellStyle = dataGridViewCellStyle10;
            this.nva.HeaderText = "NVA";
            this.nva.MaxInputLength = 7;
            this.nva.Name = "nva";
            this.nva.ToolTipText = "Not Valid After\nClick here to copy or delete NVA Data";
            this.nva.Width = 50;
            // 
            // bag
            // 
            this.bag.DataPropertyName = "bag";
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.bag.DefaultCellStyle = dataGridViewCellStyle11;
            this.bag.HeaderText = "BAG";
            this.bag.MaxInputLength = 3;
            this.bag.Name = "bag";
            this.bag.ToolTipText = "Free Baggage Allowance\nClick here to copy or delete BAG Data";
            this.bag.Width = 50;
            // 
            // stopover
            // 
            this.stopover.DataPropertyName = "stopover";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.stopover.DefaultCellStyle = dataGridViewCellStyle12;
            this.stopover.HeaderText = "Stopover";
            this.stopover.MaxInputLength = 1;
            this.stopover.Name = "stopover";
            this.stopover.ToolTipText = "Stopover (O/X)\nClick here to copy or delete Stopover Data";
            this.stopover.Width = 50;
            // 
            // depCountry
            // 
            this.depCountry.DataPropertyName = "depCountry";
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.depCountry.DefaultCellStyle = dataGridViewCellStyle13;
            this.depCountry.HeaderText = "Country";
            this.depCountry.MaxInputLength = 2;
            this.depCountry.Name = "depCountry";
            this.depCountry.ReadOnly = true;
            this.depCountry.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.depCountry.ToolTipText = "Departure Country";
            this.depCountry.Visible = false;
            this.depCountry.Width = 5;
            // 
            // taxDgv
            // 
            this.taxDgv.AllowUserToAddRows = false;
            this.taxDgv.AllowUserToDeleteRows = false;
            this.taxDgv.AllowUserToResizeColumns = false;
            this.taxDgv.AllowUserToResizeRows = false;
            this.taxDgv.BackgroundColor = System.Drawing.SystemColors.Control;
            this.taxDgv.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.taxDgv.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
            this.taxDgv.ColumnHeadersHeight = 42;
            this.taxDgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.taxDgv.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.code,
            this.value});
            this.taxDgv.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.taxDgv.Location = new System.Drawing.Point(11, 223);
            this.taxDgv.Name = "taxDgv";
            this.taxDgv.RowHeadersWidth = 50;
            this.taxDgv.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.taxDgv.RowTemplate.Height = 24;
            this.taxDgv.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.taxDgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.taxDgv.ShowEditingIcon = false;
            this.taxDgv.Size = new System.Drawing.Size(165, 275);
            this.taxDgv.TabIndex = 0;
            this.taxDgv.TabStop = false;
            this.taxDgv.MouseClick += new System.Windows.Forms.MouseEventHandler(this.taxDgv_MouseClick);
            this.taxDgv.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.taxDgv_CellEndEdit);
            this.taxDgv.CurrentCellDirtyStateChanged += new System.EventHandler(this.taxDgv_CurrentCellDirtyStateChanged);
            this.taxDgv.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.taxDgv_EditingControlShowing);
            this.taxDgv.Leave += new System.EventHandler(this.taxDgv_Leave);
            // 
            // code
            // 
            this.code.DataPropertyName = "code";
            this.code.HeaderText = "Code";
            this.code.MaxInputLength = 2;
            this.code.Name = "code";
            this.code.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.code.ToolTipText = "Two Characters TAX Code";
            this.code.Width = 50;
            // 
            // value
            // 
            this.value.DataPropertyName = "value";
            dataGridViewCellStyle14.Padding = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.value.DefaultCellStyle = dataGridViewCellStyle14;
            this.value.HeaderText = "Value";
            this.value.Name = "value";
            this.value.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.value.ToolTipText = "TAX Value";
            this.value.Width = 50;
            // 
            // itCheckBox
            // 
            this.itCheckBox.AutoSize = true;
            this.itCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.itCheckBox.Checked = true;
            this.itCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.itCheckBox.Location = new System.Drawing.Point(689, 277);
            this.itCheckBox.Name = "itCheckBox";
            this.itCheckBox.Size = new System.Drawing.Size(120, 17);
            this.itCheckBox.TabIndex = 30;
            this.itCheckBox.Text = "Supress Fare IT/BT";
            this.itCheckBox.UseVisualStyleBackColor = true;
            this.itCheckBox.CheckedChanged += new System.EventHandler(this.itCheckBox_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Plating Carrier";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // platingBox
            // 
            this.platingBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.platingBox.Location = new System.Drawing.Point(88, 22);
            this.platingBox.MaxLength = 2;
            this.platingBox.Name = "platingBox";
            this.platingBox.Size = new System.Drawing.Size(22, 20);
            this.platingBox.TabIndex = 1;
            this.platingBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.platingBox.TextChanged += new System.EventHandler(this.platingBox_TextChanged);
            // 
            // fareBox
            // 
            this.fareBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.fareBox.Location = new System.Drawing.Point(244, 50);
            this.fareBox.Name = "fareBox";
            this.fareBox.Size = new System.Drawing.Size(60, 20);
            this.fareBox.TabIndex = 4;
            this.fareBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.fareBox.TextChanged += new System.EventHandler(this.fareBox_TextChanged);
            this.fareBox.Leave += new System.EventHandler(this.fareBox_Leave);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(34, 53);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(28, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Fare";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // createButton
            // 
            this.createButton.Enabled = false;
            this.createButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.createButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.createButton.Location = new System.Drawing.Point(9, 99);
            this.createButton.Name = "createButton";
            this.createButton.Size = new System.Drawing.Size(309, 32);
            this.createButton.TabIndex = 12;
            this.createButton.Text = "Create Filed Fare Mask";
            this.createButton.UseVisualStyleBackColor = true;
            this.createButton.Click += new System.EventHandler(this.createButton_Click);
            // 
            // fcBox
            // 
            this.fcBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.fcBox.Location = new System.Drawing.Point(187, 333);
            this.fcBox.Multiline = true;
            this.fcBox.Name = "fcBox";
            this.fcBox.Size = new System.Drawing.Size(573, 20);
            this.fcBox.TabIndex = 5;
            this.fcBox.TextChanged += new System.EventHandler(this.fcBox_TextChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(184, 314);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(112, 13);
            this.label5.TabIndex = 40;
            this.label5.Text = "Fare Construction (FC)";
            // 
            // ebBox
            // 
            this.ebBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ebBox.Location = new System.Drawing.Point(333, 363);
            this.ebBox.Name = "ebBox";
            this.ebBox.Size = new System.Drawing.Size(482, 20);
            this.ebBox.TabIndex = 7;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(184, 366);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(137, 13);
            this.label6.TabIndex = 42;
            this.label6.Text = "Endorsement Remarks (EB)";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pfcBox
            // 
            this.pfcBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.pfcBox.Location = new System.Drawing.Point(333, 453);
            this.pfcBox.Name = "pfcBox";
            this.pfcBox.Size = new System.Drawing.Size(212, 20);
            this.pfcBox.TabIndex = 10;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(194, 457);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(127, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "PFC Tax Breakdown (XF)";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tb1Box
            // 
            this.tb1Box.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tb1Box.Location = new System.Drawing.Point(333, 483);
            this.tb1Box.Name = "tb1Box";
            this.tb1Box.Size = new System.Drawing.Size(212, 20);
            this.tb1Box.TabIndex = 11;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(193, 486);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(128, 13);
            this.label10.TabIndex = 0;
            this.label10.Text = "TB1 Tax Breakdown (ZP)";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // fareGroupBox
            // 
            this.fareGroupBox.BackColor = System.Drawing.SystemColors.Control;
            this.fareGroupBox.Controls.Add(this.commissionType);
            this.fareGroupBox.Controls.Add(this.clearFcButton);
            this.fareGroupBox.Controls.Add(this.roeCheckBox);
            this.fareGroupBox.Controls.Add(this.label16);
            this.fareGroupBox.Controls.Add(this.commissionBox);
            this.fareGroupBox.Controls.Add(this.totalFareLabel);
            this.fareGroupBox.Controls.Add(this.farePanel);
            this.fareGroupBox.Controls.Add(this.label12);
            this.fareGroupBox.Controls.Add(this.label4);
            this.fareGroupBox.Controls.Add(this.roeLabel);
            this.fareGroupBox.Controls.Add(this.btRadioButton);
            this.fareGroupBox.Controls.Add(this.itRadioButton);
            this.fareGroupBox.Controls.Add(this.label11);
            this.fareGroupBox.Controls.Add(this.ticketDesignatorBox);
            this.fareGroupBox.Controls.Add(this.tourCodeBox);
            this.fareGroupBox.Controls.Add(this.label9);
            this.fareGroupBox.Controls.Add(this.pnrLabel);
            this.fareGroupBox.Controls.Add(this.pcConfirmCheckBox);
            this.fareGroupBox.Controls.Add(this.totalTaxesLabel);
            this.fareGroupBox.Controls.Add(this.label2);
            this.fareGroupBox.Controls.Add(this.fcConfirmCheckbox);
            this.fareGroupBox.Controls.Add(this.itineraryWarningLabel);
            this.fareGroupBox.Controls.Add(this.flightDgv);
            this.fareGroupBox.Controls.Add(this.tb1Box);
            this.fareGroupBox.Controls.Add(this.taxDgv);
            this.fareGroupBox.Controls.Add(this.label10);
            this.fareGroupBox.Controls.Add(this.itCheckBox);
            this.fareGroupBox.Controls.Add(this.label1);
            this.fareGroupBox.Controls.Add(this.platingBox);
            this.fareGroupBox.Controls.Add(this.pfcBox);
            this.fareGroupBox.Controls.Add(this.label7);
            this.fareGroupBox.Controls.Add(this.ebBox);
            this.fareGroupBox.Controls.Add(this.label6);
            this.fareGroupBox.Controls.Add(this.fcBox);
            this.fareGroupBox.Controls.Add(this.label5);
            this.fareGroupBox.Location = new System.Drawing.Point(342, 9);
            this.fareGroupBox.Name = "fareGroupBox";
            this.fareGroupBox.Size = new System.Drawing.Size(829, 513);
            this.fareGroupBox.TabIndex = 0;
            this.fareGroupBox.TabStop = false;
            this.fareGroupBox.Text = "Fare Build Data";
            // 
            // commissionType
            // 
            this.commissionType.Items.AddRange(new object[] {
            "Z",
            "ZA"});
            this.commissionType.Location = new System.Drawing.Point(665, 393);
            this.commissionType.MaxDropDownItems = 2;
            this.commissionType.Name = "commissionType";
            this.commissionType.Size = new System.Drawing.Size(40, 21);
            this.commissionType.TabIndex = 88;
            this.commissionType.TabStop = false;
            this.commissionType.SelectedIndexChanged += new System.EventHandler(this.commissionType_SelectedIndexChanged);
            // 
            // clearFcButton
            // 
            this.clearFcButton.Location = new System.Drawing.Point(767, 332);
            this.clearFcButton.Name = "clearFcButton";
            this.clearFcButton.Size = new System.Drawing.Size(48, 21);
            this.clearFcButton.TabIndex = 87;
            this.clearFcButton.TabStop = false;
            this.clearFcButton.Text = "Clear";
            this.clearFcButton.UseVisualStyleBackColor = true;
            this.clearFcButton.Click += new System.EventHandler(this.clearFcButton_Click);
            // 
            // roeCheckBox
            // 
            this.roeCheckBox.AutoSize = true;
            this.roeCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.roeCheckBox.Location = new System.Drawing.Point(735, 426);
            this.roeCheckBox.Name = "roeCheckBox";
            this.roeCheckBox.Size = new System.Drawing.Size(74, 17);
            this.roeCheckBox.TabIndex = 86;
            this.roeCheckBox.Text = "Hide ROE";
            this.roeCheckBox.UseVisualStyleBackColor = true;
            this.roeCheckBox.CheckedChanged += new System.EventHandler(this.roeCheckBox_CheckedChanged);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label16.Location = new System.Drawing.Point(560, 397);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(100, 13);
            this.label16.TabIndex = 85;
            this.label16.Text = "Commission (Z/ZA):";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // commissionBox
            // 
            this.commissionBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.commissionBox.Location = new System.Drawing.Point(711, 393);
            this.commissionBox.MaxLength = 14;
            this.commissionBox.Multiline = true;
            this.commissionBox.Name = "commissionBox";
            this.commissionBox.Size = new System.Drawing.Size(104, 21);
            this.commissionBox.TabIndex = 84;
            this.commissionBox.TextChanged += new System.EventHandler(this.commissionBox_TextChanged);
            this.commissionBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.commissionBox_KeyPress);
            // 
            // totalFareLabel
            // 
            this.totalFareLabel.AutoSize = true;
            this.totalFareLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.totalFareLabel.Location = new System.Drawing.Point(662, 486);
            this.totalFareLabel.Name = "totalFareLabel";
            this.totalFareLabel.Size = new System.Drawing.Size(25, 13);
            this.totalFareLabel.TabIndex = 0;
            this.totalFareLabel.Text = "   ---";
            this.totalFareLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // farePanel
            // 
            this.farePanel.BackColor = System.Drawing.SystemColors.Control;
            this.farePanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.farePanel.Controls.Add(this.equCurrencyLabel);
            this.farePanel.Controls.Add(this.taxCurrencyLabel);
            this.farePanel.Controls.Add(this.currencyLabel);
            this.farePanel.Controls.Add(this.conversionLabel);
            this.farePanel.Controls.Add(this.conversionDatePicker);
            this.farePanel.Controls.Add(this.label3);
            this.farePanel.Controls.Add(this.fareCurrencyLabel);
            this.farePanel.Controls.Add(this.equFareBox);
            this.farePanel.Controls.Add(this.fareBox);
            this.farePanel.Controls.Add(this.taxCurrencyBox);
            this.farePanel.Controls.Add(this.label8);
            this.farePanel.Controls.Add(this.equCurrencyBox);
            this.farePanel.Controls.Add(this.equLabel);
            this.farePanel.Location = new System.Drawing.Point(187, 224);
            this.farePanel.Name = "farePanel";
            this.farePanel.Size = new System.Drawing.Size(477, 84);
            this.farePanel.TabIndex = 0;
            // 
            // equCurrencyLabel
            // 
            this.equCurrencyLabel.AutoSize = true;
            this.equCurrencyLabel.Location = new System.Drawing.Point(68, 53);
            this.equCurrencyLabel.Name = "equCurrencyLabel";
            this.equCurrencyLabel.Size = new System.Drawing.Size(28, 13);
            this.equCurrencyLabel.TabIndex = 87;
            this.equCurrencyLabel.Text = "XXX";
            // 
            // taxCurrencyLabel
            // 
            this.taxCurrencyLabel.AutoSize = true;
            this.taxCurrencyLabel.Location = new System.Drawing.Point(136, 17);
            this.taxCurrencyLabel.Name = "taxCurrencyLabel";
            this.taxCurrencyLabel.Size = new System.Drawing.Size(28, 13);
            this.taxCurrencyLabel.TabIndex = 86;
            this.taxCurrencyLabel.Text = "XXX";
            this.taxCurrencyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // currencyLabel
            // 
            this.currencyLabel.AutoSize = true;
            this.currencyLabel.Location = new System.Drawing.Point(25, 17);
            this.currencyLabel.Name = "currencyLabel";
            this.currencyLabel.Size = new System.Drawing.Size(105, 13);
            this.currencyLabel.TabIndex = 63;
            this.currencyLabel.Text = "Currency of Payment";
            this.currencyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // conversionLabel
            // 
            this.conversionLabel.AutoSize = true;
            this.conversionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.conversionLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.conversionLabel.Location = new System.Drawing.Point(310, 53);
            this.conversionLabel.Name = "conversionLabel";
            this.conversionLabel.Size = new System.Drawing.Size(141, 13);
            this.conversionLabel.TabIndex = 77;
            this.conversionLabel.Text = "FZS conversion Fare > EQU";
            // 
            // conversionDatePicker
            // 
            this.conversionDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.conversionDatePicker.Location = new System.Drawing.Point(353, 11);
            this.conversionDatePicker.Name = "conversionDatePicker";
            this.conversionDatePicker.Size = new System.Drawing.Size(98, 20);
            this.conversionDatePicker.TabIndex = 84;
            this.conversionDatePicker.CloseUp += new System.EventHandler(this.conversionDatePicker_CloseUp);
            // 
            // fareCurrencyLabel
            // 
            this.fareCurrencyLabel.AutoSize = true;
            this.fareCurrencyLabel.Location = new System.Drawing.Point(210, 53);
            this.fareCurrencyLabel.Name = "fareCurrencyLabel";
            this.fareCurrencyLabel.Size = new System.Drawing.Size(28, 13);
            this.fareCurrencyLabel.TabIndex = 74;
            this.fareCurrencyLabel.Text = "XXX";
            // 
            // equFareBox
            // 
            this.equFareBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.equFareBox.Location = new System.Drawing.Point(108, 50);
            this.equFareBox.Name = "equFareBox";
            this.equFareBox.Size = new System.Drawing.Size(60, 20);
            this.equFareBox.TabIndex = 3;
            this.equFareBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.equFareBox.TextChanged += new System.EventHandler(this.equFareBox_TextChanged);
            this.equFareBox.Leave += new System.EventHandler(this.equFareBox_Leave);
            // 
            // taxCurrencyBox
            // 
            this.taxCurrencyBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.taxCurrencyBox.Location = new System.Drawing.Point(130, 13);
            this.taxCurrencyBox.MaxLength = 3;
            this.taxCurrencyBox.Name = "taxCurrencyBox";
            this.taxCurrencyBox.Size = new System.Drawing.Size(38, 20);
            this.taxCurrencyBox.TabIndex = 64;
            this.taxCurrencyBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.taxCurrencyBox.TextChanged += new System.EventHandler(this.taxCurrencyBox_TextChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(238, 16);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(109, 13);
            this.label8.TabIndex = 85;
            this.label8.Text = "Fare Calculation Date";
            // 
            // equCurrencyBox
            // 
            this.equCurrencyBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.equCurrencyBox.Location = new System.Drawing.Point(64, 50);
            this.equCurrencyBox.MaximumSize = new System.Drawing.Size(38, 20);
            this.equCurrencyBox.Name = "equCurrencyBox";
            this.equCurrencyBox.Size = new System.Drawing.Size(38, 20);
            this.equCurrencyBox.TabIndex = 73;
            this.equCurrencyBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.equCurrencyBox.TextChanged += new System.EventHandler(this.equCurrencyBox_TextChanged);
            // 
            // equLabel
            // 
            this.equLabel.AutoSize = true;
            this.equLabel.Location = new System.Drawing.Point(183, 53);
            this.equLabel.Name = "equLabel";
            this.equLabel.Size = new System.Drawing.Size(30, 13);
            this.equLabel.TabIndex = 0;
            this.equLabel.Text = "EQU";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label12.Location = new System.Drawing.Point(206, 428);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(115, 13);
            this.label12.TabIndex = 83;
            this.label12.Text = "Ticket Designator (TD)";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(560, 428);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(33, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "ROE:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // roeLabel
            // 
            this.roeLabel.AutoSize = true;
            this.roeLabel.BackColor = System.Drawing.SystemColors.Control;
            this.roeLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.roeLabel.Location = new System.Drawing.Point(599, 428);
            this.roeLabel.Name = "roeLabel";
            this.roeLabel.Size = new System.Drawing.Size(116, 13);
            this.roeLabel.TabIndex = 0;
            this.roeLabel.Text = "1.23456789 XXX/NUC";
            this.roeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btRadioButton
            // 
            this.btRadioButton.AutoSize = true;
            this.btRadioButton.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btRadioButton.Location = new System.Drawing.Point(770, 251);
            this.btRadioButton.Name = "btRadioButton";
            this.btRadioButton.Size = new System.Drawing.Size(39, 17);
            this.btRadioButton.TabIndex = 79;
            this.btRadioButton.Text = "BT";
            this.btRadioButton.UseVisualStyleBackColor = true;
            // 
            // itRadioButton
            // 
            this.itRadioButton.AutoSize = true;
            this.itRadioButton.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.itRadioButton.Checked = true;
            this.itRadioButton.Location = new System.Drawing.Point(774, 230);
            this.itRadioButton.Name = "itRadioButton";
            this.itRadioButton.Size = new System.Drawing.Size(35, 17);
            this.itRadioButton.TabIndex = 78;
            this.itRadioButton.TabStop = true;
            this.itRadioButton.Text = "IT";
            this.itRadioButton.UseVisualStyleBackColor = true;
            this.itRadioButton.CheckedChanged += new System.EventHandler(this.itRadioButton_CheckedChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label11.Location = new System.Drawing.Point(560, 485);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(96, 13);
            this.label11.TabIndex = 0;
            this.label11.Text = "Ticket Total (TTL):";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ticketDesignatorBox
            // 
            this.ticketDesignatorBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ticketDesignatorBox.Location = new System.Drawing.Point(333, 423);
            this.ticketDesignatorBox.MaxLength = 13;
            this.ticketDesignatorBox.Name = "ticketDesignatorBox";
            this.ticketDesignatorBox.Size = new System.Drawing.Size(212, 20);
            this.ticketDesignatorBox.TabIndex = 9;
            // 
            // tourCodeBox
            // 
            this.tourCodeBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tourCodeBox.Location = new System.Drawing.Point(333, 393);
            this.tourCodeBox.MaxLength = 14;
            this.tourCodeBox.Name = "tourCodeBox";
            this.tourCodeBox.Size = new System.Drawing.Size(212, 20);
            this.tourCodeBox.TabIndex = 8;
            this.tourCodeBox.TextChanged += new System.EventHandler(this.tourCodeBox_TextChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label9.Location = new System.Drawing.Point(560, 457);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(66, 13);
            this.label9.TabIndex = 0;
            this.label9.Text = "Total Taxes:";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pnrLabel
            // 
            this.pnrLabel.AutoSize = true;
            this.pnrLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.pnrLabel.Location = new System.Drawing.Point(617, 24);
            this.pnrLabel.Name = "pnrLabel";
            this.pnrLabel.Size = new System.Drawing.Size(197, 13);
            this.pnrLabel.TabIndex = 0;
            this.pnrLabel.Text = "Record Locator ABCDEF, 99 PAX";
            this.pnrLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pcConfirmCheckBox
            // 
            this.pcConfirmCheckBox.AutoSize = true;
            this.pcConfirmCheckBox.Location = new System.Drawing.Point(115, 24);
            this.pcConfirmCheckBox.Name = "pcConfirmCheckBox";
            this.pcConfirmCheckBox.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.pcConfirmCheckBox.Size = new System.Drawing.Size(61, 17);
            this.pcConfirmCheckBox.TabIndex = 2;
            this.pcConfirmCheckBox.Text = "Confirm";
            this.pcConfirmCheckBox.UseVisualStyleBackColor = true;
            this.pcConfirmCheckBox.CheckedChanged += new System.EventHandler(this.pcConfirmCheckBox_CheckedChanged);
            // 
            // totalTaxesLabel
            // 
            this.totalTaxesLabel.AutoSize = true;
            this.totalTaxesLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.totalTaxesLabel.Location = new System.Drawing.Point(662, 457);
            this.totalTaxesLabel.Name = "totalTaxesLabel";
            this.totalTaxesLabel.Size = new System.Drawing.Size(25, 13);
            this.totalTaxesLabel.TabIndex = 0;
            this.totalTaxesLabel.Text = "   ---";
            this.totalTaxesLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(241, 397);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 13);
            this.label2.TabIndex = 81;
            this.label2.Text = "Tour Code (TC)";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // fcConfirmCheckbox
            // 
            this.fcConfirmCheckbox.AutoSize = true;
            this.fcConfirmCheckbox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.fcConfirmCheckbox.Location = new System.Drawing.Point(677, 310);
            this.fcConfirmCheckbox.Name = "fcConfirmCheckbox";
            this.fcConfirmCheckbox.Size = new System.Drawing.Size(132, 17);
            this.fcConfirmCheckbox.TabIndex = 6;
            this.fcConfirmCheckbox.Text = "Check and Confirm FC";
            this.fcConfirmCheckbox.UseVisualStyleBackColor = true;
            this.fcConfirmCheckbox.CheckedChanged += new System.EventHandler(this.fcConfirmCheckbox_CheckedChanged);
            // 
            // itineraryWarningLabel
            // 
            this.itineraryWarningLabel.AutoSize = true;
            this.itineraryWarningLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.itineraryWarningLabel.ForeColor = System.Drawing.Color.Red;
            this.itineraryWarningLabel.Location = new System.Drawing.Point(285, 137);
            this.itineraryWarningLabel.Name = "itineraryWarningLabel";
            this.itineraryWarningLabel.Size = new System.Drawing.Size(234, 33);
            this.itineraryWarningLabel.TabIndex = 56;
            this.itineraryWarningLabel.Text = "NO ITINERARY";
            this.itineraryWarningLabel.Visible = false;
            // 
            // demoLabel
            // 
            this.demoLabel.AutoSize = true;
            this.demoLabel.Font = new System.Drawing.Font("Arial", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.demoLabel.ForeColor = System.Drawing.Color.Red;
            this.demoLabel.Location = new System.Drawing.Point(53, 97);
            this.demoLabel.Name = "demoLabel";
            this.demoLabel.Size = new System.Drawing.Size(216, 37);
            this.demoLabel.TabIndex = 78;
            this.demoLabel.Text = "DEMO MODE";
            this.demoLabel.Visible = false;
            // 
            // exitButton
            // 
            this.exitButton.Location = new System.Drawing.Point(172, 59);
            this.exitButton.Name = "exitButton";
            this.exitButton.Size = new System.Drawing.Size(146, 32);
            this.exitButton.TabIndex = 0;
            this.exitButton.TabStop = false;
            this.exitButton.Text = "Exit";
            this.exitButton.UseVisualStyleBackColor = true;
            this.exitButton.Click += new System.EventHandler(this.exitButton_Click);
            // 
            // resetButton
            // 
            this.resetButton.Location = new System.Drawing.Point(9, 57);
            this.resetButton.Name = "resetButton";
            this.resetButton.Size = new System.Drawing.Size(146, 32);
            this.resetButton.TabIndex = 0;
            this.resetButton.TabStop = false;
            this.resetButton.Text = "Restart Fare Builder";
            this.resetButton.UseVisualStyleBackColor = true;
            this.resetButton.Click += new System.EventHandler(this.resetButton_Click);
            // 
            // getPnrButton
            // 
            this.getPnrButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.getPnrButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.getPnrButton.Location = new System.Drawing.Point(9, 19);
            this.getPnrButton.Name = "getPnrButton";
            this.getPnrButton.Size = new System.Drawing.Size(146, 32);
            this.getPnrButton.TabIndex = 54;
            this.getPnrButton.Text = "Retrieve PNR";
            this.getPnrButton.UseVisualStyleBackColor = true;
            this.getPnrButton.Click += new System.EventHandler(this.getPnrButton_Click);
            // 
            // getFarePrintButton
            // 
            this.getFarePrintButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.getFarePrintButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.getFarePrintButton.Location = new System.Drawing.Point(172, 19);
            this.getFarePrintButton.Name = "getFarePrintButton";
            this.getFarePrintButton.Size = new System.Drawing.Size(146, 32);
            this.getFarePrintButton.TabIndex = 59;
            this.getFarePrintButton.Text = "Read 1A Printout";
            this.getFarePrintButton.UseVisualStyleBackColor = true;
            this.getFarePrintButton.Click += new System.EventHandler(this.getFarePrintButton_Click);
            // 
            // paxDgv
            // 
            this.paxDgv.AllowUserToAddRows = false;
            this.paxDgv.AllowUserToDeleteRows = false;
            this.paxDgv.AllowUserToResizeColumns = false;
            this.paxDgv.AllowUserToResizeRows = false;
            this.paxDgv.BackgroundColor = System.Drawing.SystemColors.Control;
            this.paxDgv.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.paxDgv.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
            this.paxDgv.ColumnHeadersHeight = 30;
            this.paxDgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.paxDgv.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.paxSelect,
            this.paxIndex,
            this.paxType,
            this.paxName});
            this.paxDgv.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.paxDgv.Location = new System.Drawing.Point(6, 136);
            this.paxDgv.Name = "paxDgv";
            this.paxDgv.RowHeadersVisible = false;
            this.paxDgv.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.paxDgv.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.paxDgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.paxDgv.ShowEditingIcon = false;
            this.paxDgv.Size = new System.Drawing.Size(312, 535);
            this.paxDgv.TabIndex = 0;
            this.paxDgv.TabStop = false;
            this.paxDgv.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.paxDgv_CurrentCellDirtyStateChanged);
            this.paxDgv.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.paxDgv_CellValueChanged);
            this.paxDgv.CurrentCellDirtyStateChanged += new System.EventHandler(this.paxDgv_CurrentCellDirtyStateChanged);
            this.paxDgv.SelectionChanged += new System.EventHandler(this.paxDgv_SelectionChanged);
            // 
            // paxSelect
            // 
            this.paxSelect.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.paxSelect.Frozen = true;
            this.paxSelect.HeaderText = "Sel.";
            this.paxSelect.MinimumWidth = 25;
            this.paxSelect.Name = "paxSelect";
            this.paxSelect.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.paxSelect.Width = 25;
            // 
            // paxIndex
            // 
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.paxIndex.DefaultCellStyle = dataGridViewCellStyle15;
            this.paxIndex.Frozen = true;
            this.paxIndex.HeaderText = "Index";
            this.paxIndex.MaxInputLength = 2;
            this.paxIndex.MinimumWidth = 35;
            this.paxIndex.Name = "paxIndex";
            this.paxIndex.ReadOnly = true;
            this.paxIndex.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.paxIndex.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.paxIndex.Width = 35;
            // 
            // paxType
            // 
            this.paxType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.paxType.DefaultCellStyle = dataGridViewCellStyle16;
            this.paxType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.paxType.Frozen = true;
            this.paxType.HeaderText = "Type";
            this.paxType.Items.AddRange(new object[] {
            "ADT",
            "CHD",
            "INF"});
            this.paxType.MinimumWidth = 50;
            this.paxType.Name = "paxType";
            this.paxType.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.paxType.Width = 50;
            // 
            // paxName
            // 
            this.paxName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.paxName.HeaderText = "Name";
            this.paxName.Name = "paxName";
            this.paxName.ReadOnly = true;
            this.paxName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // paxSelectionGroupBox
            // 
            this.paxSelectionGroupBox.BackColor = System.Drawing.SystemColors.Control;
            this.paxSelectionGroupBox.Controls.Add(this.selectedLabel);
            this.paxSelectionGroupBox.Controls.Add(this.confirmSelectionButton);
            this.paxSelectionGroupBox.Controls.Add(this.deselectAllButton);
            this.paxSelectionGroupBox.Controls.Add(this.countChdLabel);
            this.paxSelectionGroupBox.Controls.Add(this.countAdtLabel);
            this.paxSelectionGroupBox.Controls.Add(this.countInfLabel);
            this.paxSelectionGroupBox.Controls.Add(this.label15);
            this.paxSelectionGroupBox.Controls.Add(this.label14);
            this.paxSelectionGroupBox.Controls.Add(this.label13);
            this.paxSelectionGroupBox.Controls.Add(this.selectAdtButton);
            this.paxSelectionGroupBox.Controls.Add(this.selectInfButton);
            this.paxSelectionGroupBox.Controls.Add(this.selectChdButton);
            this.paxSelectionGroupBox.Controls.Add(this.paxDgv);
            this.paxSelectionGroupBox.Location = new System.Drawing.Point(7, 155);
            this.paxSelectionGroupBox.Name = "paxSelectionGroupBox";
            this.paxSelectionGroupBox.Size = new System.Drawing.Size(328, 678);
            this.paxSelectionGroupBox.TabIndex = 81;
            this.paxSelectionGroupBox.TabStop = false;
            this.paxSelectionGroupBox.Text = "Passengers Selection";
            // 
            // selectedLabel
            // 
            this.selectedLabel.AutoSize = true;
            this.selectedLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.selectedLabel.Location = new System.Drawing.Point(113, 18);
            this.selectedLabel.Name = "selectedLabel";
            this.selectedLabel.Size = new System.Drawing.Size(67, 15);
            this.selectedLabel.TabIndex = 93;
            this.selectedLabel.Text = "Selected:";
            this.selectedLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // confirmSelectionButton
            // 
            this.confirmSelectionButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.confirmSelectionButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.confirmSelectionButton.Location = new System.Drawing.Point(217, 44);
            this.confirmSelectionButton.Name = "confirmSelectionButton";
            this.confirmSelectionButton.Size = new System.Drawing.Size(100, 55);
            this.confirmSelectionButton.TabIndex = 92;
            this.confirmSelectionButton.Text = "Confirm Selection";
            this.confirmSelectionButton.UseVisualStyleBackColor = true;
            this.confirmSelectionButton.Click += new System.EventHandler(this.confirmSelectionButton_Click);
            // 
            // deselectAllButton
            // 
            this.deselectAllButton.Location = new System.Drawing.Point(217, 105);
            this.deselectAllButton.Name = "deselectAllButton";
            this.deselectAllButton.Size = new System.Drawing.Size(101, 24);
            this.deselectAllButton.TabIndex = 91;
            this.deselectAllButton.Text = "Deselect All";
            this.deselectAllButton.UseVisualStyleBackColor = true;
            this.deselectAllButton.Click += new System.EventHandler(this.deselectAllButton_Click);
            // 
            // countChdLabel
            // 
            this.countChdLabel.AutoSize = true;
            this.countChdLabel.Location = new System.Drawing.Point(79, 81);
            this.countChdLabel.Name = "countChdLabel";
            this.countChdLabel.Size = new System.Drawing.Size(13, 13);
            this.countChdLabel.TabIndex = 90;
            this.countChdLabel.Text = "0";
            this.countChdLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // countAdtLabel
            // 
            this.countAdtLabel.AutoSize = true;
            this.countAdtLabel.Location = new System.Drawing.Point(79, 111);
            this.countAdtLabel.Name = "countAdtLabel";
            this.countAdtLabel.Size = new System.Drawing.Size(13, 13);
            this.countAdtLabel.TabIndex = 89;
            this.countAdtLabel.Text = "0";
            this.countAdtLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // countInfLabel
            // 
            this.countInfLabel.AutoSize = true;
            this.countInfLabel.Location = new System.Drawing.Point(79, 50);
            this.countInfLabel.Name = "countInfLabel";
            this.countInfLabel.Size = new System.Drawing.Size(13, 13);
            this.countInfLabel.TabIndex = 88;
            this.countInfLabel.Text = "0";
            this.countInfLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(13, 81);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(61, 13);
            this.label15.TabIndex = 87;
            this.label15.Text = "CHD Count";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(11, 111);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(60, 13);
            this.label14.TabIndex = 86;
            this.label14.Text = "ADT Count";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(13, 50);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(55, 13);
            this.label13.TabIndex = 85;
            this.label13.Text = "INF Count";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // selectAdtButton
            // 
            this.selectAdtButton.Location = new System.Drawing.Point(113, 105);
            this.selectAdtButton.Name = "selectAdtButton";
            this.selectAdtButton.Size = new System.Drawing.Size(82, 24);
            this.selectAdtButton.TabIndex = 84;
            this.selectAdtButton.Text = "Select ADT";
            this.selectAdtButton.UseVisualStyleBackColor = true;
            this.selectAdtButton.Click += new System.EventHandler(this.selectAdtButton_Click);
            // 
            // selectInfButton
            // 
            this.selectInfButton.Location = new System.Drawing.Point(113, 44);
            this.selectInfButton.Name = "selectInfButton";
            this.selectInfButton.Size = new System.Drawing.Size(82, 24);
            this.selectInfButton.TabIndex = 83;
            this.selectInfButton.Text = "Select INF";
            this.selectInfButton.UseVisualStyleBackColor = true;
            this.selectInfButton.Click += new System.EventHandler(this.selectInfButton_Click);
            // 
            // selectChdButton
            // 
            this.selectChdButton.Location = new System.Drawing.Point(113, 75);
            this.selectChdButton.Name = "selectChdButton";
            this.selectChdButton.Size = new System.Drawing.Size(82, 24);
            this.selectChdButton.TabIndex = 82;
            this.selectChdButton.Text = "Select CHD";
            this.selectChdButton.UseVisualStyleBackColor = true;
            this.selectChdButton.Click += new System.EventHandler(this.selectChdButton_Click);
            // 
            // commsWindow
            // 
            this.commsWindow.BackColor = System.Drawing.Color.Black;
            this.commsWindow.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.commsWindow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.commsWindow.Location = new System.Drawing.Point(11, 13);
            this.commsWindow.Name = "commsWindow";
            this.commsWindow.ReadOnly = true;
            this.commsWindow.Size = new System.Drawing.Size(805, 284);
            this.commsWindow.TabIndex = 82;
            this.commsWindow.Text = "";
            // 
            // commsGroupBox
            // 
            this.commsGroupBox.BackColor = System.Drawing.SystemColors.Control;
            this.commsGroupBox.Controls.Add(this.banner);
            this.commsGroupBox.Controls.Add(this.GuideIcon);
            this.commsGroupBox.Controls.Add(this.commsWindow);
            this.commsGroupBox.Location = new System.Drawing.Point(342, 531);
            this.commsGroupBox.Name = "commsGroupBox";
            this.commsGroupBox.Size = new System.Drawing.Size(829, 306);
            this.commsGroupBox.TabIndex = 0;
            this.commsGroupBox.TabStop = false;
            this.commsGroupBox.Text = "Communication Window";
            // 
            // banner
            // 
            this.banner.BackColor = System.Drawing.Color.Transparent;
            this.banner.Location = new System.Drawing.Point(13, 54);
            this.banner.Name = "banner";
            this.banner.Size = new System.Drawing.Size(800, 240);
            this.banner.TabIndex = 95;
            // 
            // GuideIcon
            // 
            this.GuideIcon.BackColor = System.Drawing.Color.Black;
            this.GuideIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.GuideIcon.Image = global::FareBuilder.Properties.Resources.guide;
            this.GuideIcon.Location = new System.Drawing.Point(739, 221);
            this.GuideIcon.Name = "GuideIcon";
            this.GuideIcon.Size = new System.Drawing.Size(56, 56);
            this.GuideIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.GuideIcon.TabIndex = 84;
            this.GuideIcon.TabStop = false;
            this.GuideIcon.Click += new System.EventHandler(this.GuideIcon_Click);
            // 
            // testButton
            // 
            this.testButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.testButton.FlatAppearance.BorderColor = System.Drawing.Color.Red;
            this.testButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.testButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.testButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.testButton.Location = new System.Drawing.Point(238, 99);
            this.testButton.Name = "testButton";
            this.testButton.Size = new System.Drawing.Size(79, 32);
            this.testButton.TabIndex = 94;
            this.testButton.TabStop = false;
            this.testButton.Text = "TEST";
            this.testButton.UseVisualStyleBackColor = true;
            this.testButton.Click += new System.EventHandler(this.testButton_Click);
            // 
            // commandGroupBox
            // 
            this.commandGroupBox.BackColor = System.Drawing.SystemColors.Control;
            this.commandGroupBox.Controls.Add(this.exitButton);
            this.commandGroupBox.Controls.Add(this.testButton);
            this.commandGroupBox.Controls.Add(this.demoLabel);
            this.commandGroupBox.Controls.Add(this.getFarePrintButton);
            this.commandGroupBox.Controls.Add(this.createButton);
            this.commandGroupBox.Controls.Add(this.getPnrButton);
            this.commandGroupBox.Controls.Add(this.resetButton);
            this.commandGroupBox.Location = new System.Drawing.Point(7, 9);
            this.commandGroupBox.Name = "commandGroupBox";
            this.commandGroupBox.Size = new System.Drawing.Size(328, 138);
            this.commandGroupBox.TabIndex = 0;
            this.commandGroupBox.TabStop = false;
            this.commandGroupBox.Text = "Commands";
            // 
            // FB_Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(1177, 844);
            this.Controls.Add(this.commandGroupBox);
            this.Controls.Add(this.paxSelectionGroupBox);
            this.Controls.Add(this.fareGroupBox);
            this.Controls.Add(this.commsGroupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FB_Form";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Contoso Fare Builder";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FB_Form_FormClosing);
            this.Load += new System.EventHandler(this.FB_Form_Load);
            this.Shown += new System.EventHandler(this.FB_Form_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.flightDgv)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.taxDgv)).EndInit();
            this.fareGroupBox.ResumeLayout(false);
            this.fareGroupBox.PerformLayout();
            this.farePanel.ResumeLayout(false);
            this.farePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.paxDgv)).EndInit();
            this.paxSelectionGroupBox.ResumeLayout(false);
            this.paxSelectionGroupBox.PerformLayout();
            this.commsGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GuideIcon)).EndInit();
            this.commandGroupBox.ResumeLayout(false);
            this.commandGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.DataGridView flightDgv;
        private System.Windows.Forms.DataGridView taxDgv;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox platingBox;
        private System.Windows.Forms.TextBox fareBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button createButton;
        private System.Windows.Forms.TextBox fcBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox ebBox;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox pfcBox;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox tb1Box;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.GroupBox fareGroupBox;
        private System.Windows.Forms.Button getPnrButton;
        private System.Windows.Forms.Label pnrLabel;
        private System.Windows.Forms.Label itineraryWarningLabel;
        private System.Windows.Forms.Button getFarePrintButton;
        private System.Windows.Forms.Button resetButton;
        private System.Windows.Forms.DataGridViewTextBoxColumn code;
        private System.Windows.Forms.DataGridViewTextBoxColumn value;
        private System.Windows.Forms.TextBox taxCurrencyBox;
        private System.Windows.Forms.Label currencyLabel;
        private System.Windows.Forms.Button exitButton;
        private System.Windows.Forms.TextBox equFareBox;
        private System.Windows.Forms.CheckBox itCheckBox;
        private System.Windows.Forms.CheckBox fcConfirmCheckbox;
        private System.Windows.Forms.TextBox equCurrencyBox;
        private System.Windows.Forms.Label fareCurrencyLabel;
        private System.Windows.Forms.Label conversionLabel;
        private System.Windows.Forms.CheckBox pcConfirmCheckBox;
        private System.Windows.Forms.Label equLabel;
        private System.Windows.Forms.Label demoLabel;
        private System.Windows.Forms.RadioButton btRadioButton;
        private System.Windows.Forms.RadioButton itRadioButton;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tourCodeBox;
        public System.Windows.Forms.DataGridView paxDgv;
        private System.Windows.Forms.GroupBox paxSelectionGroupBox;
        private System.Windows.Forms.Button selectChdButton;
        private System.Windows.Forms.TextBox ticketDesignatorBox;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button selectAdtButton;
        private System.Windows.Forms.Button selectInfButton;
        public System.Windows.Forms.Label countChdLabel;
        public System.Windows.Forms.Label countAdtLabel;
        public System.Windows.Forms.Label countInfLabel;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Button deselectAllButton;
        public System.Windows.Forms.RichTextBox commsWindow;
        private System.Windows.Forms.GroupBox commsGroupBox;
        private System.Windows.Forms.GroupBox commandGroupBox;
        private System.Windows.Forms.Button confirmSelectionButton;
        private System.Windows.Forms.DataGridViewCheckBoxColumn paxSelect;
        private System.Windows.Forms.DataGridViewTextBoxColumn paxIndex;
        private System.Windows.Forms.DataGridViewComboBoxColumn paxType;
        private System.Windows.Forms.DataGridViewTextBoxColumn paxName;
        private System.Windows.Forms.Label selectedLabel;
        private System.Windows.Forms.DataGridViewTextBoxColumn flightNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn date;
        private System.Windows.Forms.DataGridViewTextBoxColumn departure;
        private System.Windows.Forms.DataGridViewTextBoxColumn depCity;
        private System.Windows.Forms.DataGridViewTextBoxColumn arrival;
        private System.Windows.Forms.DataGridViewTextBoxColumn arrCity;
        private System.Windows.Forms.DataGridViewTextBoxColumn rbd;
        private System.Windows.Forms.DataGridViewTextBoxColumn fareBasis;
        private System.Windows.Forms.DataGridViewTextBoxColumn nvb;
        private System.Windows.Forms.DataGridViewTextBoxColumn nva;
        private System.Windows.Forms.DataGridViewTextBoxColumn bag;
        private System.Windows.Forms.DataGridViewTextBoxColumn stopover;
        private System.Windows.Forms.DataGridViewTextBoxColumn depCountry;
        private System.Windows.Forms.Button testButton;
        private System.Windows.Forms.DateTimePicker conversionDatePicker;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label taxCurrencyLabel;
        private System.Windows.Forms.Label totalFareLabel;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label roeLabel;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label totalTaxesLabel;
        private System.Windows.Forms.Panel farePanel;
        private System.Windows.Forms.Label equCurrencyLabel;
        private System.Windows.Forms.PictureBox GuideIcon;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox commissionBox;
        private System.Windows.Forms.CheckBox roeCheckBox;
        private System.Windows.Forms.Button clearFcButton;
        private System.Windows.Forms.ComboBox commissionType;
    }
}
