/*
 * Edits the program settings held in the ClassConfig passed in, spread over general, pricing,
 * table and database tabs. The constructor localizes the captions. Load copies each setting into
 * its control, falling back to the first item for combo indices out of range. Save copies
 * everything back with the needed numeric conversions, replaces the stored password only when the
 * field was edited, and calls Config.Save. Config is untouched until Save; closing the form any
 * other way changes nothing.
 */
using System;
using System.Windows.Forms;

namespace Comp
{
	/// <summary>
	/// Параметры программы (ClassConfig): общие, ценовая политика, таблицы и отчеты, база данных.
	/// Значения пишутся в настройки и сохраняются только по "Сохранить".
	/// </summary>
	public class FormParam : Form
	{
		/// <summary>
		/// The caller's own instance; Save changes it in place before persisting it.
		/// </summary>
		private ClassConfig Config;

		private TabControl tabs;
		private TabPage tabGeneral;
		private TabPage tabPrice;
		private TabPage tabTables;
		private TabPage tabDB;
		private Label lblStartup;
		private ComboBox cbStartup;
		private GroupBox gbDocs;
		private Label lblAutoNo;
		private CheckBox cbAutoNo;
		private Label lblReservePeriod;
		private NumericUpDown numReservePeriod;
		private Label lblVAT;
		private NumericUpDown numVAT;
		private CheckBox chkNegative;
		private CheckBox chkCompIDAuto;
		private CheckBox chkLog;
		private CheckBox chkDateMonthDigit;
		private CheckBox chkOnlyOne;
		private CheckBox chkAutoUpdate;
		private Label lblPriceMethod;
		private ComboBox cbPriceMethod;
		private Label lblPriceProcent;
		private NumericUpDown numPriceProcent;
		private Label lblPricePlate;
		private NumericUpDown numPricePlate;
		private Label lblPriceDIP;
		private NumericUpDown numPriceDIP;
		private Label lblPriceSMD;
		private NumericUpDown numPriceSMD;
		private Label lblSymbolCSV;
		private TextBox txtSymbolCSV;
		private CheckBox chkExportColNames;
		private CheckBox chkGOST;
		private CheckBox chkBOMBody;
		private Label lblRowH;
		private NumericUpDown numRowH;
		private Label lblRowW;
		private NumericUpDown numRowW;
		private Label lblPathDB;
		private TextBox txtPathDB;
		private Button btnPathDB;
		private Label lblPassDB;
		private TextBox txtPassDB;
		/// <summary>
		/// Also the form's AcceptButton, so Enter in any field saves.
		/// </summary>
		internal Button btnOK;

		public FormParam(ClassConfig objConfig)
		{
			InitializeComponent();
			Config = objConfig;
			Text = ClassLoc.Str("Settings");
			tabGeneral.Text = ClassLoc.Str("General");
			tabPrice.Text = ClassLoc.Str("PricingPolicy");
			tabTables.Text = ClassLoc.St("Таблицы и отчеты|Tables and Reports");
			tabDB.Text = ClassLoc.Str("Database");
			lblStartup.Text = ClassLoc.Str("FormParam_LabelStartup");
			gbDocs.Text = ClassLoc.Str("FormParam_gbDocs");
			lblAutoNo.Text = ClassLoc.St("Автонумерация|Auto numbering") + ":";
			cbAutoNo.Text = ClassLoc.Str("FormParam_cbAutoNo");
			lblReservePeriod.Text = ClassLoc.St("Срок резерва, дней|Reserve period, days") + ":";
			lblVAT.Text = ClassLoc.St("НДС, %|VAT, %") + ":";
			chkNegative.Text = ClassLoc.St("Разрешить отрицательные остатки|Allow negative stocks");
			chkCompIDAuto.Text = ClassLoc.St("Идент. номер компонента автоматически|Component ID number automatically");
			chkLog.Text = ClassLoc.Str("EventLog");
			chkDateMonthDigit.Text = ClassLoc.St("Месяц в датах цифрами|Month in dates as digits");
			chkOnlyOne.Text = ClassLoc.St("Разрешить только одну копию программы|Allow only one copy of the program");
			chkAutoUpdate.Text = ClassLoc.St("Проверять обновления при запуске|Check for updates at start");
			lblPriceMethod.Text = ClassLoc.St("Цена по умолчанию|Default price") + ":";
			lblPriceProcent.Text = ClassLoc.Str("StandardMarkupPercentage") + ", %:";
			lblPricePlate.Text = ClassLoc.Str("PCBCost") + ":";
			lblPriceDIP.Text = ClassLoc.Str("PriceSolderingDIP") + ":";
			lblPriceSMD.Text = ClassLoc.Str("PriceSolderingSMD") + ":";
			lblSymbolCSV.Text = ClassLoc.Str("SeparatorCharacter") + " CSV:";
			chkExportColNames.Text = ClassLoc.St("Выгружать названия столбцов|Export column names");
			chkGOST.Text = ClassLoc.St("Перечень элементов по ГОСТ|BOM in GOST form");
			chkBOMBody.Text = ClassLoc.St("Корпус в имени позиции перечня|Package in BOM item names");
			lblRowH.Text = ClassLoc.St("Высота строки таблиц|Table row height") + ":";
			lblRowW.Text = ClassLoc.St("Ширина столбца фото|Photo column width") + ":";
			lblPathDB.Text = ClassLoc.Str("PathDatabaseFile");
			lblPassDB.Text = ClassLoc.Str("Password");
			btnOK.Text = ClassLoc.Str("Save");
			ClassUI.AdjustForm(this);
			ClassKeyPressed.ControlForm(Config, this);
		}

		private void FormParam_Load(object sender, EventArgs e)
		{
			cbStartup.Items.AddRange(new object[] { ClassLoc.Str("FormParam_cbStartup_1"), ClassLoc.Str("FormParam_cbStartup_2") });
			// A stored index outside the two items, e.g. 5, falls back to 0.
			cbStartup.SelectedIndex = Config.StartupForm >= 0 && Config.StartupForm < cbStartup.Items.Count ? Config.StartupForm : 0;
			cbAutoNo.Checked = Config.AutoNo;
			// Setting Value outside the control's range throws, so stored values must fit the
			// limits set in InitializeComponent: 0 to 3650 here, and 0 to 100 for VAT by default.
			numReservePeriod.Value = Config.ReservePeriod;
			numVAT.Value = Config.VAT;
			chkNegative.Checked = Config.AllowNegativeStocks;
			chkCompIDAuto.Checked = Config.CompIDAuto;
			chkLog.Checked = Config.Log;
			chkDateMonthDigit.Checked = Config.DateMonthDigit;
			chkOnlyOne.Checked = Config.OnlyOneInstance;
			chkAutoUpdate.Checked = Config.AutoCheckUpdate;
			// Способы цены по порядку ClassComponent.ePriceMethod
			cbPriceMethod.Items.AddRange(new object[] { ClassLoc.Str("StandardMarkupPercentage"), ClassLoc.Str("SpecialMarkupPercentage"), ClassLoc.Str("FixedPrice") });
			// The index is stored as an int and matches the item order, so inserting an item would
			// shift every saved value.
			cbPriceMethod.SelectedIndex = Config.PriceMethod >= 0 && Config.PriceMethod < cbPriceMethod.Items.Count ? Config.PriceMethod : 0;
			numPriceProcent.Value = Config.PriceProcent;
			// Float is widened to decimal; values above the 1,000,000 maximum make the assignment
			// throw.
			numPricePlate.Value = (decimal)Config.PricePlate;
			numPriceDIP.Value = (decimal)Config.PriceDIP;
			numPriceSMD.Value = (decimal)Config.PriceSMD;
			txtSymbolCSV.Text = Config.SymbolCSV;
			chkExportColNames.Checked = Config.ExportColNames;
			chkGOST.Checked = Config.GOST;
			chkBOMBody.Checked = Config.BOMBody;
			// RowH must lie between 3 and 500, and RowW between 0 and 1000.
			numRowH.Value = Config.RowH;
			numRowW.Value = Config.RowW;
			txtPathDB.Text = Config.PathDB;
		}

		private void btnPathDB_Click(object sender, EventArgs e)
		{
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Title = ClassLoc.Str("PathDatabaseFile");
			// Only .mdb files are listed.
			dlg.Filter = "*.mdb|*.mdb";
			if (dlg.ShowDialog(this) == DialogResult.OK) txtPathDB.Text = dlg.FileName;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// Always a valid index, because Load has selected one.
			Config.StartupForm = cbStartup.SelectedIndex;
			Config.AutoNo = cbAutoNo.Checked;
			// These controls have no decimal places, so the cast to int loses nothing.
			Config.ReservePeriod = (int)numReservePeriod.Value;
			Config.VAT = (int)numVAT.Value;
			Config.AllowNegativeStocks = chkNegative.Checked;
			Config.CompIDAuto = chkCompIDAuto.Checked;
			Config.Log = chkLog.Checked;
			Config.DateMonthDigit = chkDateMonthDigit.Checked;
			Config.OnlyOneInstance = chkOnlyOne.Checked;
			Config.AutoCheckUpdate = chkAutoUpdate.Checked;
			Config.PriceMethod = cbPriceMethod.SelectedIndex;
			Config.PriceProcent = (int)numPriceProcent.Value;
			// Two-decimal values become the nearest float, so 12.35 may read back slightly
			// different.
			Config.PricePlate = (float)numPricePlate.Value;
			Config.PriceDIP = (float)numPriceDIP.Value;
			Config.PriceSMD = (float)numPriceSMD.Value;
			// An emptied separator field keeps the previous separator; MaxLength 1 limits it to
			// one character.
			if (txtSymbolCSV.Text != "") Config.SymbolCSV = txtSymbolCSV.Text;
			Config.ExportColNames = chkExportColNames.Checked;
			Config.GOST = chkGOST.Checked;
			Config.BOMBody = chkBOMBody.Checked;
			Config.RowH = (int)numRowH.Value;
			Config.RowW = (int)numRowW.Value;
			Config.PathDB = txtPathDB.Text.Trim();
			// Пароль хранится только зашифрованным; поле пустое и меняет пароль, только если его правили
			if (txtPassDB.Modified) Config.PassDB = ClassCrypt.EncryptString(txtPassDB.Text);
			// All fields are set in memory first, then Save persists them together before the
			// dialog closes with OK.
			Config.Save();
			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Designer layout. BeginInit and EndInit wrap each NumericUpDown so its Minimum, Maximum
		/// and Value are applied together; the design-time RowH value of 22 is overwritten in Load.
		/// </summary>
		private void InitializeComponent()
		{
			this.tabs = new System.Windows.Forms.TabControl();
			this.tabGeneral = new System.Windows.Forms.TabPage();
			this.tabPrice = new System.Windows.Forms.TabPage();
			this.tabTables = new System.Windows.Forms.TabPage();
			this.tabDB = new System.Windows.Forms.TabPage();
			this.lblStartup = new System.Windows.Forms.Label();
			this.cbStartup = new System.Windows.Forms.ComboBox();
			this.gbDocs = new System.Windows.Forms.GroupBox();
			this.lblAutoNo = new System.Windows.Forms.Label();
			this.cbAutoNo = new System.Windows.Forms.CheckBox();
			this.lblReservePeriod = new System.Windows.Forms.Label();
			this.numReservePeriod = new System.Windows.Forms.NumericUpDown();
			this.lblVAT = new System.Windows.Forms.Label();
			this.numVAT = new System.Windows.Forms.NumericUpDown();
			this.chkNegative = new System.Windows.Forms.CheckBox();
			this.chkCompIDAuto = new System.Windows.Forms.CheckBox();
			this.chkLog = new System.Windows.Forms.CheckBox();
			this.chkDateMonthDigit = new System.Windows.Forms.CheckBox();
			this.chkOnlyOne = new System.Windows.Forms.CheckBox();
			this.chkAutoUpdate = new System.Windows.Forms.CheckBox();
			this.lblPriceMethod = new System.Windows.Forms.Label();
			this.cbPriceMethod = new System.Windows.Forms.ComboBox();
			this.lblPriceProcent = new System.Windows.Forms.Label();
			this.numPriceProcent = new System.Windows.Forms.NumericUpDown();
			this.lblPricePlate = new System.Windows.Forms.Label();
			this.numPricePlate = new System.Windows.Forms.NumericUpDown();
			this.lblPriceDIP = new System.Windows.Forms.Label();
			this.numPriceDIP = new System.Windows.Forms.NumericUpDown();
			this.lblPriceSMD = new System.Windows.Forms.Label();
			this.numPriceSMD = new System.Windows.Forms.NumericUpDown();
			this.lblSymbolCSV = new System.Windows.Forms.Label();
			this.txtSymbolCSV = new System.Windows.Forms.TextBox();
			this.chkExportColNames = new System.Windows.Forms.CheckBox();
			this.chkGOST = new System.Windows.Forms.CheckBox();
			this.chkBOMBody = new System.Windows.Forms.CheckBox();
			this.lblRowH = new System.Windows.Forms.Label();
			this.numRowH = new System.Windows.Forms.NumericUpDown();
			this.lblRowW = new System.Windows.Forms.Label();
			this.numRowW = new System.Windows.Forms.NumericUpDown();
			this.lblPathDB = new System.Windows.Forms.Label();
			this.txtPathDB = new System.Windows.Forms.TextBox();
			this.btnPathDB = new System.Windows.Forms.Button();
			this.lblPassDB = new System.Windows.Forms.Label();
			this.txtPassDB = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.tabs.SuspendLayout();
			this.tabGeneral.SuspendLayout();
			this.tabPrice.SuspendLayout();
			this.tabTables.SuspendLayout();
			this.tabDB.SuspendLayout();
			this.gbDocs.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numReservePeriod)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numVAT)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numPriceProcent)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numPricePlate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numPriceDIP)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numPriceSMD)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numRowH)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numRowW)).BeginInit();
			this.SuspendLayout();
			// 
			// tabs
			// 
			this.tabs.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.tabGeneral, this.tabPrice, this.tabTables, this.tabDB});
			this.tabs.Location = new System.Drawing.Point(8, 8);
			this.tabs.Name = "tabs";
			this.tabs.SelectedIndex = 0;
			this.tabs.Size = new System.Drawing.Size(428, 330);
			this.tabs.TabIndex = 0;
			// 
			// tabGeneral
			// 
			this.tabGeneral.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.lblStartup, this.cbStartup, this.gbDocs, this.chkNegative, this.chkCompIDAuto,
			this.chkLog, this.chkDateMonthDigit, this.chkOnlyOne, this.chkAutoUpdate});
			this.tabGeneral.Name = "tabGeneral";
			this.tabGeneral.Padding = new System.Windows.Forms.Padding(3);
			this.tabGeneral.Text = "Общие";
			// 
			// lblStartup
			// 
			this.lblStartup.AutoSize = true;
			this.lblStartup.Location = new System.Drawing.Point(10, 12);
			this.lblStartup.Name = "lblStartup";
			this.lblStartup.Text = "При запуске программы:";
			// 
			// cbStartup
			// 
			this.cbStartup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbStartup.Location = new System.Drawing.Point(10, 30);
			this.cbStartup.Name = "cbStartup";
			this.cbStartup.Size = new System.Drawing.Size(396, 21);
			this.cbStartup.TabIndex = 0;
			// 
			// gbDocs
			// 
			this.gbDocs.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.lblAutoNo, this.cbAutoNo, this.lblReservePeriod, this.numReservePeriod, this.lblVAT, this.numVAT});
			this.gbDocs.Location = new System.Drawing.Point(10, 60);
			this.gbDocs.Name = "gbDocs";
			this.gbDocs.Size = new System.Drawing.Size(396, 100);
			this.gbDocs.TabIndex = 1;
			this.gbDocs.TabStop = false;
			this.gbDocs.Text = "Документы";
			// 
			// lblAutoNo
			// 
			this.lblAutoNo.AutoSize = true;
			this.lblAutoNo.Location = new System.Drawing.Point(10, 22);
			this.lblAutoNo.Name = "lblAutoNo";
			this.lblAutoNo.Text = "Автонумерация:";
			// 
			// cbAutoNo
			// 
			this.cbAutoNo.AutoSize = true;
			this.cbAutoNo.Location = new System.Drawing.Point(200, 21);
			this.cbAutoNo.Name = "cbAutoNo";
			this.cbAutoNo.TabIndex = 0;
			this.cbAutoNo.Text = "Включить";
			// 
			// lblReservePeriod
			// 
			this.lblReservePeriod.AutoSize = true;
			this.lblReservePeriod.Location = new System.Drawing.Point(10, 48);
			this.lblReservePeriod.Name = "lblReservePeriod";
			this.lblReservePeriod.Text = "Срок резерва, дней:";
			// 
			// numReservePeriod
			// 
			this.numReservePeriod.Location = new System.Drawing.Point(200, 46);
			this.numReservePeriod.Maximum = new decimal(new int[] { 3650, 0, 0, 0 });
			this.numReservePeriod.Name = "numReservePeriod";
			this.numReservePeriod.Size = new System.Drawing.Size(70, 20);
			this.numReservePeriod.TabIndex = 1;
			// 
			// lblVAT
			// 
			this.lblVAT.AutoSize = true;
			this.lblVAT.Location = new System.Drawing.Point(10, 74);
			this.lblVAT.Name = "lblVAT";
			this.lblVAT.Text = "НДС, %:";
			// 
			// numVAT
			// 
			this.numVAT.Location = new System.Drawing.Point(200, 72);
			this.numVAT.Name = "numVAT";
			this.numVAT.Size = new System.Drawing.Size(70, 20);
			this.numVAT.TabIndex = 2;
			// 
			// chkNegative
			// 
			this.chkNegative.AutoSize = true;
			this.chkNegative.Location = new System.Drawing.Point(12, 170);
			this.chkNegative.Name = "chkNegative";
			this.chkNegative.TabIndex = 2;
			this.chkNegative.Text = "Разрешить отрицательные остатки";
			// 
			// chkCompIDAuto
			// 
			this.chkCompIDAuto.AutoSize = true;
			this.chkCompIDAuto.Location = new System.Drawing.Point(12, 193);
			this.chkCompIDAuto.Name = "chkCompIDAuto";
			this.chkCompIDAuto.TabIndex = 3;
			this.chkCompIDAuto.Text = "Идент. номер компонента автоматически";
			// 
			// chkLog
			// 
			this.chkLog.AutoSize = true;
			this.chkLog.Location = new System.Drawing.Point(12, 216);
			this.chkLog.Name = "chkLog";
			this.chkLog.TabIndex = 4;
			this.chkLog.Text = "Журнал событий";
			// 
			// chkDateMonthDigit
			// 
			this.chkDateMonthDigit.AutoSize = true;
			this.chkDateMonthDigit.Location = new System.Drawing.Point(12, 239);
			this.chkDateMonthDigit.Name = "chkDateMonthDigit";
			this.chkDateMonthDigit.TabIndex = 5;
			this.chkDateMonthDigit.Text = "Месяц в датах цифрами";
			// 
			// chkOnlyOne
			// 
			this.chkOnlyOne.AutoSize = true;
			this.chkOnlyOne.Location = new System.Drawing.Point(12, 262);
			this.chkOnlyOne.Name = "chkOnlyOne";
			this.chkOnlyOne.TabIndex = 6;
			this.chkOnlyOne.Text = "Разрешить только одну копию программы";
			// 
			// chkAutoUpdate
			// 
			this.chkAutoUpdate.AutoSize = true;
			this.chkAutoUpdate.Location = new System.Drawing.Point(12, 285);
			this.chkAutoUpdate.Name = "chkAutoUpdate";
			this.chkAutoUpdate.TabIndex = 7;
			this.chkAutoUpdate.Text = "Проверять обновления при запуске";
			// 
			// tabPrice
			// 
			this.tabPrice.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.lblPriceMethod, this.cbPriceMethod, this.lblPriceProcent, this.numPriceProcent, this.lblPricePlate,
			this.numPricePlate, this.lblPriceDIP, this.numPriceDIP, this.lblPriceSMD, this.numPriceSMD});
			this.tabPrice.Name = "tabPrice";
			this.tabPrice.Padding = new System.Windows.Forms.Padding(3);
			this.tabPrice.Text = "Ценовая политика";
			// 
			// lblPriceMethod
			// 
			this.lblPriceMethod.AutoSize = true;
			this.lblPriceMethod.Location = new System.Drawing.Point(10, 15);
			this.lblPriceMethod.Name = "lblPriceMethod";
			this.lblPriceMethod.Text = "Цена по умолчанию:";
			// 
			// cbPriceMethod
			// 
			this.cbPriceMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbPriceMethod.Location = new System.Drawing.Point(200, 12);
			this.cbPriceMethod.Name = "cbPriceMethod";
			this.cbPriceMethod.Size = new System.Drawing.Size(200, 21);
			this.cbPriceMethod.TabIndex = 0;
			// 
			// lblPriceProcent
			// 
			this.lblPriceProcent.AutoSize = true;
			this.lblPriceProcent.Location = new System.Drawing.Point(10, 42);
			this.lblPriceProcent.Name = "lblPriceProcent";
			this.lblPriceProcent.Text = "Наценка станд. цены, %:";
			// 
			// numPriceProcent
			// 
			this.numPriceProcent.Location = new System.Drawing.Point(200, 40);
			this.numPriceProcent.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
			this.numPriceProcent.Name = "numPriceProcent";
			this.numPriceProcent.Size = new System.Drawing.Size(90, 20);
			this.numPriceProcent.TabIndex = 1;
			// 
			// lblPricePlate
			// 
			this.lblPricePlate.AutoSize = true;
			this.lblPricePlate.Location = new System.Drawing.Point(10, 68);
			this.lblPricePlate.Name = "lblPricePlate";
			this.lblPricePlate.Text = "Себест. PCB:";
			// 
			// numPricePlate
			// 
			this.numPricePlate.DecimalPlaces = 2;
			this.numPricePlate.Location = new System.Drawing.Point(200, 66);
			this.numPricePlate.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
			this.numPricePlate.Name = "numPricePlate";
			this.numPricePlate.Size = new System.Drawing.Size(90, 20);
			this.numPricePlate.TabIndex = 2;
			// 
			// lblPriceDIP
			// 
			this.lblPriceDIP.AutoSize = true;
			this.lblPriceDIP.Location = new System.Drawing.Point(10, 94);
			this.lblPriceDIP.Name = "lblPriceDIP";
			this.lblPriceDIP.Text = "Пайка DIP:";
			// 
			// numPriceDIP
			// 
			this.numPriceDIP.DecimalPlaces = 2;
			this.numPriceDIP.Location = new System.Drawing.Point(200, 92);
			this.numPriceDIP.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
			this.numPriceDIP.Name = "numPriceDIP";
			this.numPriceDIP.Size = new System.Drawing.Size(90, 20);
			this.numPriceDIP.TabIndex = 3;
			// 
			// lblPriceSMD
			// 
			this.lblPriceSMD.AutoSize = true;
			this.lblPriceSMD.Location = new System.Drawing.Point(10, 120);
			this.lblPriceSMD.Name = "lblPriceSMD";
			this.lblPriceSMD.Text = "Пайка SMD:";
			// 
			// numPriceSMD
			// 
			this.numPriceSMD.DecimalPlaces = 2;
			this.numPriceSMD.Location = new System.Drawing.Point(200, 118);
			this.numPriceSMD.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
			this.numPriceSMD.Name = "numPriceSMD";
			this.numPriceSMD.Size = new System.Drawing.Size(90, 20);
			this.numPriceSMD.TabIndex = 4;
			// 
			// tabTables
			// 
			this.tabTables.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.lblSymbolCSV, this.txtSymbolCSV, this.chkExportColNames, this.chkGOST, this.chkBOMBody,
			this.lblRowH, this.numRowH, this.lblRowW, this.numRowW});
			this.tabTables.Name = "tabTables";
			this.tabTables.Padding = new System.Windows.Forms.Padding(3);
			this.tabTables.Text = "Таблицы и отчеты";
			// 
			// lblSymbolCSV
			// 
			this.lblSymbolCSV.AutoSize = true;
			this.lblSymbolCSV.Location = new System.Drawing.Point(10, 15);
			this.lblSymbolCSV.Name = "lblSymbolCSV";
			this.lblSymbolCSV.Text = "Символ-разделитель CSV:";
			// 
			// txtSymbolCSV
			// 
			this.txtSymbolCSV.Location = new System.Drawing.Point(200, 12);
			this.txtSymbolCSV.MaxLength = 1;
			this.txtSymbolCSV.Name = "txtSymbolCSV";
			this.txtSymbolCSV.Size = new System.Drawing.Size(30, 20);
			this.txtSymbolCSV.TabIndex = 0;
			// 
			// chkExportColNames
			// 
			this.chkExportColNames.AutoSize = true;
			this.chkExportColNames.Location = new System.Drawing.Point(12, 40);
			this.chkExportColNames.Name = "chkExportColNames";
			this.chkExportColNames.TabIndex = 1;
			this.chkExportColNames.Text = "Выгружать названия столбцов";
			// 
			// chkGOST
			// 
			this.chkGOST.AutoSize = true;
			this.chkGOST.Location = new System.Drawing.Point(12, 63);
			this.chkGOST.Name = "chkGOST";
			this.chkGOST.TabIndex = 2;
			this.chkGOST.Text = "Перечень элементов по ГОСТ";
			// 
			// chkBOMBody
			// 
			this.chkBOMBody.AutoSize = true;
			this.chkBOMBody.Location = new System.Drawing.Point(12, 86);
			this.chkBOMBody.Name = "chkBOMBody";
			this.chkBOMBody.TabIndex = 3;
			this.chkBOMBody.Text = "Корпус в имени позиции перечня";
			// 
			// lblRowH
			// 
			this.lblRowH.AutoSize = true;
			this.lblRowH.Location = new System.Drawing.Point(10, 116);
			this.lblRowH.Name = "lblRowH";
			this.lblRowH.Text = "Высота строки таблиц:";
			// 
			// numRowH
			// 
			this.numRowH.Location = new System.Drawing.Point(200, 114);
			this.numRowH.Maximum = new decimal(new int[] { 500, 0, 0, 0 });
			this.numRowH.Minimum = new decimal(new int[] { 3, 0, 0, 0 });
			this.numRowH.Name = "numRowH";
			this.numRowH.Size = new System.Drawing.Size(70, 20);
			this.numRowH.TabIndex = 4;
			this.numRowH.Value = new decimal(new int[] { 22, 0, 0, 0 });
			// 
			// lblRowW
			// 
			this.lblRowW.AutoSize = true;
			this.lblRowW.Location = new System.Drawing.Point(10, 142);
			this.lblRowW.Name = "lblRowW";
			this.lblRowW.Text = "Ширина столбца фото:";
			// 
			// numRowW
			// 
			this.numRowW.Location = new System.Drawing.Point(200, 140);
			this.numRowW.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
			this.numRowW.Name = "numRowW";
			this.numRowW.Size = new System.Drawing.Size(70, 20);
			this.numRowW.TabIndex = 5;
			// 
			// tabDB
			// 
			this.tabDB.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.lblPathDB, this.txtPathDB, this.btnPathDB, this.lblPassDB, this.txtPassDB});
			this.tabDB.Name = "tabDB";
			this.tabDB.Padding = new System.Windows.Forms.Padding(3);
			this.tabDB.Text = "База данных";
			// 
			// lblPathDB
			// 
			this.lblPathDB.AutoSize = true;
			this.lblPathDB.Location = new System.Drawing.Point(10, 12);
			this.lblPathDB.Name = "lblPathDB";
			this.lblPathDB.Text = "Путь к файлу базы данных:";
			// 
			// txtPathDB
			// 
			this.txtPathDB.Location = new System.Drawing.Point(10, 30);
			this.txtPathDB.Name = "txtPathDB";
			this.txtPathDB.Size = new System.Drawing.Size(366, 20);
			this.txtPathDB.TabIndex = 0;
			// 
			// btnPathDB
			// 
			this.btnPathDB.Location = new System.Drawing.Point(380, 29);
			this.btnPathDB.Name = "btnPathDB";
			this.btnPathDB.Size = new System.Drawing.Size(26, 22);
			this.btnPathDB.TabIndex = 1;
			this.btnPathDB.Text = "...";
			this.btnPathDB.UseVisualStyleBackColor = true;
			this.btnPathDB.Click += new System.EventHandler(this.btnPathDB_Click);
			// 
			// lblPassDB
			// 
			this.lblPassDB.AutoSize = true;
			this.lblPassDB.Location = new System.Drawing.Point(10, 62);
			this.lblPassDB.Name = "lblPassDB";
			this.lblPassDB.Text = "Пароль:";
			// 
			// txtPassDB
			// 
			this.txtPassDB.Location = new System.Drawing.Point(10, 80);
			this.txtPassDB.Name = "txtPassDB";
			this.txtPassDB.PasswordChar = '*';
			this.txtPassDB.Size = new System.Drawing.Size(200, 20);
			this.txtPassDB.TabIndex = 2;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(338, 346);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(98, 30);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "Сохранить";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// FormParam
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(444, 386);
			this.Controls.Add(this.tabs);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormParam";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Параметры";
			this.Load += new System.EventHandler(this.FormParam_Load);
			this.tabs.ResumeLayout(false);
			this.tabGeneral.ResumeLayout(false);
			this.tabGeneral.PerformLayout();
			this.tabPrice.ResumeLayout(false);
			this.tabPrice.PerformLayout();
			this.tabTables.ResumeLayout(false);
			this.tabTables.PerformLayout();
			this.tabDB.ResumeLayout(false);
			this.tabDB.PerformLayout();
			this.gbDocs.ResumeLayout(false);
			this.gbDocs.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numReservePeriod)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numVAT)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numPriceProcent)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numPricePlate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numPriceDIP)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numPriceSMD)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numRowH)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numRowW)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
