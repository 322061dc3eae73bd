namespace Comp
{
	partial class FormStocks
	{
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.TabControl tabSel;
		private System.Windows.Forms.TabPage tabStock;
		private System.Windows.Forms.TabPage tabIn;
		private System.Windows.Forms.TabPage tabOut;
		// Наличие
		private System.Windows.Forms.ToolStrip toolStock;
		private System.Windows.Forms.ToolStripButton toolSelect;
		private System.Windows.Forms.Label lblFName;
		private System.Windows.Forms.TextBox txtFind;
		private System.Windows.Forms.ToolStripButton toolFind;
		private System.Windows.Forms.ToolStripButton toolFilter;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton toolMove;
		private System.Windows.Forms.ToolStripButton toolEdit;
		private System.Windows.Forms.ToolStripButton toolDel;
		private System.Windows.Forms.ToolStripButton toolInventory;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripButton toolView;
		private System.Windows.Forms.ToolStripButton toolPrint;
		private System.Windows.Forms.ToolStripButton toolExport;
		private System.Windows.Forms.ToolStripButton toolRefresh;
		private System.Windows.Forms.Panel panelFilter;
		private System.Windows.Forms.Label lblFComp;
		private AGComp.ControlRef refFComp;
		private System.Windows.Forms.Label lblFGroup;
		private System.Windows.Forms.ComboBox cbFGroup;
		private System.Windows.Forms.CheckBox chkFGroupSub;
		private System.Windows.Forms.Label lblFStore;
		private AGComp.ControlRef refFStore;
		private System.Windows.Forms.CheckBox chkFStoreSub;
		private System.Windows.Forms.Label lblFSort;
		private System.Windows.Forms.ComboBox cbFSort;
		private System.Windows.Forms.DataGridView grid;
		private System.Windows.Forms.StatusStrip statusStock;
		private System.Windows.Forms.ToolStripStatusLabel statusInfo;
		// Поступление
		private System.Windows.Forms.ToolStrip toolIn;
		private System.Windows.Forms.ToolStripButton toolNew;
		private System.Windows.Forms.ToolStripButton toolSave;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripButton toolAdd;
		private System.Windows.Forms.ToolStripButton toolRecDel;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripButton toolInPrint;
		private System.Windows.Forms.ToolStripButton toolInExport;
		private System.Windows.Forms.Panel panelDoc;
		private System.Windows.Forms.Label lblKind;
		private System.Windows.Forms.ComboBox cbKind;
		private System.Windows.Forms.Label lblDocN;
		private System.Windows.Forms.TextBox txtDocN;
		private System.Windows.Forms.Label lblData;
		private System.Windows.Forms.DateTimePicker dtData;
		private System.Windows.Forms.Label lblProvider;
		private AGComp.ControlRef refProvider;
		private System.Windows.Forms.Label lblOrder;
		private AGComp.ControlRef refOrder;
		private System.Windows.Forms.Label lblStore;
		private AGComp.ControlRef refStore;
		private System.Windows.Forms.Label lblNote;
		private System.Windows.Forms.TextBox txtNote;
		private System.Windows.Forms.GroupBox gbRec;
		private System.Windows.Forms.Label lblComp;
		private AGComp.ControlRef refComp;
		private System.Windows.Forms.Label lblNum;
		private System.Windows.Forms.NumericUpDown numNum;
		private System.Windows.Forms.Label lblPrice;
		private System.Windows.Forms.NumericUpDown numPrice;
		private System.Windows.Forms.Label lblUnit;
		private System.Windows.Forms.ComboBox cbUnit;
		private System.Windows.Forms.DataGridView gridIn;
		private System.Windows.Forms.StatusStrip statusIn;
		private System.Windows.Forms.ToolStripStatusLabel statusInSumma;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.tabSel = new System.Windows.Forms.TabControl();
			this.tabStock = new System.Windows.Forms.TabPage();
			this.tabIn = new System.Windows.Forms.TabPage();
			this.tabOut = new System.Windows.Forms.TabPage();
			this.toolStock = new System.Windows.Forms.ToolStrip();
			this.toolSelect = new System.Windows.Forms.ToolStripButton();
						this.toolFind = new System.Windows.Forms.ToolStripButton();
			this.toolFilter = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolMove = new System.Windows.Forms.ToolStripButton();
			this.toolEdit = new System.Windows.Forms.ToolStripButton();
			this.toolDel = new System.Windows.Forms.ToolStripButton();
			this.toolInventory = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolView = new System.Windows.Forms.ToolStripButton();
			this.toolPrint = new System.Windows.Forms.ToolStripButton();
			this.toolExport = new System.Windows.Forms.ToolStripButton();
			this.toolRefresh = new System.Windows.Forms.ToolStripButton();
			this.panelFilter = new System.Windows.Forms.Panel();
			this.lblFName = new System.Windows.Forms.Label();
			this.txtFind = new System.Windows.Forms.TextBox();
			this.lblFComp = new System.Windows.Forms.Label();
			this.refFComp = new AGComp.ControlRef();
			this.lblFGroup = new System.Windows.Forms.Label();
			this.cbFGroup = new System.Windows.Forms.ComboBox();
			this.chkFGroupSub = new System.Windows.Forms.CheckBox();
			this.lblFStore = new System.Windows.Forms.Label();
			this.refFStore = new AGComp.ControlRef();
			this.chkFStoreSub = new System.Windows.Forms.CheckBox();
			this.lblFSort = new System.Windows.Forms.Label();
			this.cbFSort = new System.Windows.Forms.ComboBox();
			this.grid = new System.Windows.Forms.DataGridView();
			this.statusStock = new System.Windows.Forms.StatusStrip();
			this.statusInfo = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolIn = new System.Windows.Forms.ToolStrip();
			this.toolNew = new System.Windows.Forms.ToolStripButton();
			this.toolSave = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.toolAdd = new System.Windows.Forms.ToolStripButton();
			this.toolRecDel = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.toolInPrint = new System.Windows.Forms.ToolStripButton();
			this.toolInExport = new System.Windows.Forms.ToolStripButton();
			this.panelDoc = new System.Windows.Forms.Panel();
			this.lblKind = new System.Windows.Forms.Label();
			this.cbKind = new System.Windows.Forms.ComboBox();
			this.lblDocN = new System.Windows.Forms.Label();
			this.txtDocN = new System.Windows.Forms.TextBox();
			this.lblData = new System.Windows.Forms.Label();
			this.dtData = new System.Windows.Forms.DateTimePicker();
			this.lblProvider = new System.Windows.Forms.Label();
			this.refProvider = new AGComp.ControlRef();
			this.lblOrder = new System.Windows.Forms.Label();
			this.refOrder = new AGComp.ControlRef();
			this.lblStore = new System.Windows.Forms.Label();
			this.refStore = new AGComp.ControlRef();
			this.lblNote = new System.Windows.Forms.Label();
			this.txtNote = new System.Windows.Forms.TextBox();
			this.gbRec = new System.Windows.Forms.GroupBox();
			this.lblComp = new System.Windows.Forms.Label();
			this.refComp = new AGComp.ControlRef();
			this.lblNum = new System.Windows.Forms.Label();
			this.numNum = new System.Windows.Forms.NumericUpDown();
			this.lblPrice = new System.Windows.Forms.Label();
			this.numPrice = new System.Windows.Forms.NumericUpDown();
			this.lblUnit = new System.Windows.Forms.Label();
			this.cbUnit = new System.Windows.Forms.ComboBox();
			this.gridIn = new System.Windows.Forms.DataGridView();
			this.statusIn = new System.Windows.Forms.StatusStrip();
			this.statusInSumma = new System.Windows.Forms.ToolStripStatusLabel();
			this.tabSel.SuspendLayout();
			this.tabStock.SuspendLayout();
			this.tabIn.SuspendLayout();
			this.toolStock.SuspendLayout();
			this.panelFilter.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			this.statusStock.SuspendLayout();
			this.toolIn.SuspendLayout();
			this.panelDoc.SuspendLayout();
			this.gbRec.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numNum)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numPrice)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridIn)).BeginInit();
			this.statusIn.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabSel
			// 
			this.tabSel.Controls.Add(this.tabStock);
			this.tabSel.Controls.Add(this.tabIn);
			this.tabSel.Controls.Add(this.tabOut);
			this.tabSel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabSel.Name = "tabSel";
			this.tabSel.TabIndex = 0;
			this.tabSel.SelectedIndexChanged += new System.EventHandler(this.tabSel_SelectedIndexChanged);
			this.tabStock.Controls.Add(this.grid);
			this.tabStock.Controls.Add(this.panelFilter);
			this.tabStock.Controls.Add(this.toolStock);
			this.tabStock.Controls.Add(this.statusStock);
			this.tabStock.Name = "tabStock";
			this.tabStock.Text = "Наличие";
			this.tabIn.Controls.Add(this.gridIn);
			this.tabIn.Controls.Add(this.gbRec);
			this.tabIn.Controls.Add(this.panelDoc);
			this.tabIn.Controls.Add(this.toolIn);
			this.tabIn.Controls.Add(this.statusIn);
			this.tabIn.Name = "tabIn";
			this.tabIn.Text = "Поступление";
			this.tabOut.Name = "tabOut";
			this.tabOut.Text = "Отгрузка";
			// 
			// toolStock
			// 
			this.toolStock.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolSelect,
			this.toolFind,
			this.toolFilter,
			this.toolStripSeparator1,
			this.toolMove,
			this.toolEdit,
			this.toolDel,
			this.toolInventory,
			this.toolStripSeparator2,
			this.toolView,
			this.toolPrint,
			this.toolExport,
			this.toolRefresh});
			this.toolStock.Name = "toolStock";
			this.toolSelect.Name = "toolSelect";
			this.toolSelect.Text = "Выбрать";
			this.toolSelect.Click += new System.EventHandler(this.toolSelect_Click);
			this.toolFind.Name = "toolFind";
			this.toolFind.Text = "Поиск";
			this.toolFind.Click += new System.EventHandler(this.toolFind_Click);
			this.toolFilter.CheckOnClick = true;
			this.toolFilter.Name = "toolFilter";
			this.toolFilter.Text = "Фильтр";
			this.toolFilter.CheckedChanged += new System.EventHandler(this.toolFilter_CheckedChanged);
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolMove.Name = "toolMove";
			this.toolMove.Text = "Перемещение";
			this.toolMove.Click += new System.EventHandler(this.toolMove_Click);
			this.toolEdit.Name = "toolEdit";
			this.toolEdit.Text = "Изменить";
			this.toolEdit.Click += new System.EventHandler(this.toolEdit_Click);
			this.toolDel.Name = "toolDel";
			this.toolDel.Text = "Удалить";
			this.toolDel.Click += new System.EventHandler(this.toolDel_Click);
			this.toolInventory.Name = "toolInventory";
			this.toolInventory.Text = "Инвентаризация";
			this.toolInventory.Click += new System.EventHandler(this.toolInventory_Click);
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolView.Name = "toolView";
			this.toolView.Text = "Просмотр";
			this.toolView.Click += new System.EventHandler(this.toolView_Click);
			this.toolPrint.Name = "toolPrint";
			this.toolPrint.Text = "Печать";
			this.toolPrint.Click += new System.EventHandler(this.toolPrint_Click);
			this.toolExport.Name = "toolExport";
			this.toolExport.Text = "Экспортировать";
			this.toolExport.Click += new System.EventHandler(this.toolExport_Click);
			this.toolRefresh.Name = "toolRefresh";
			this.toolRefresh.Text = "Обновить";
			this.toolRefresh.Click += new System.EventHandler(this.toolRefresh_Click);
			// 
			// panelFilter
			// 
			this.panelFilter.Controls.Add(this.lblFName);
			this.panelFilter.Controls.Add(this.txtFind);
			this.panelFilter.Controls.Add(this.lblFComp);
			this.panelFilter.Controls.Add(this.refFComp);
			this.panelFilter.Controls.Add(this.lblFGroup);
			this.panelFilter.Controls.Add(this.cbFGroup);
			this.panelFilter.Controls.Add(this.chkFGroupSub);
			this.panelFilter.Controls.Add(this.lblFStore);
			this.panelFilter.Controls.Add(this.refFStore);
			this.panelFilter.Controls.Add(this.chkFStoreSub);
			this.panelFilter.Controls.Add(this.lblFSort);
			this.panelFilter.Controls.Add(this.cbFSort);
			this.panelFilter.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelFilter.Name = "panelFilter";
			this.panelFilter.Size = new System.Drawing.Size(900, 88);
			this.panelFilter.Visible = false;
			this.lblFName.AutoSize = true;
			this.lblFName.Location = new System.Drawing.Point(8, 10);
			this.lblFName.Name = "lblFName";
			this.lblFName.Text = "Наименование:";
			this.txtFind.Location = new System.Drawing.Point(95, 6);
			this.txtFind.Name = "txtFind";
			this.txtFind.Size = new System.Drawing.Size(250, 20);
			this.txtFind.TabIndex = 0;
			this.txtFind.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFind_KeyDown);
			this.lblFComp.AutoSize = true;
			this.lblFComp.Location = new System.Drawing.Point(8, 37);
			this.lblFComp.Name = "lblFComp";
			this.lblFComp.Text = "Компонент:";
			this.refFComp.Location = new System.Drawing.Point(95, 33);
			this.refFComp.Name = "refFComp";
			this.refFComp.Size = new System.Drawing.Size(250, 22);
			this.refFComp.TabIndex = 1;
			this.refFComp.EventRefClick += new AGComp.ControlRef.DelegateRefClick(this.refFComp_EventRefClick);
			this.refFComp.EventDelClick += new AGComp.ControlRef.DelegateDelClick(this.refFComp_EventDelClick);
			this.lblFGroup.AutoSize = true;
			this.lblFGroup.Location = new System.Drawing.Point(360, 37);
			this.lblFGroup.Name = "lblFGroup";
			this.lblFGroup.Text = "Категория:";
			this.cbFGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbFGroup.Location = new System.Drawing.Point(450, 33);
			this.cbFGroup.Name = "cbFGroup";
			this.cbFGroup.Size = new System.Drawing.Size(200, 21);
			this.cbFGroup.TabIndex = 2;
			this.cbFGroup.SelectedIndexChanged += new System.EventHandler(this.FilterChanged);
			this.chkFGroupSub.AutoSize = true;
			this.chkFGroupSub.Checked = true;
			this.chkFGroupSub.Location = new System.Drawing.Point(665, 35);
			this.chkFGroupSub.Name = "chkFGroupSub";
			this.chkFGroupSub.TabIndex = 3;
			this.chkFGroupSub.Text = "С подкатегориями";
			this.chkFGroupSub.CheckedChanged += new System.EventHandler(this.FilterChanged);
			this.lblFStore.AutoSize = true;
			this.lblFStore.Location = new System.Drawing.Point(8, 64);
			this.lblFStore.Name = "lblFStore";
			this.lblFStore.Text = "Склад:";
			this.refFStore.Location = new System.Drawing.Point(95, 60);
			this.refFStore.Name = "refFStore";
			this.refFStore.Size = new System.Drawing.Size(250, 22);
			this.refFStore.TabIndex = 4;
			this.refFStore.EventRefClick += new AGComp.ControlRef.DelegateRefClick(this.refFStore_EventRefClick);
			this.refFStore.EventDelClick += new AGComp.ControlRef.DelegateDelClick(this.refFStore_EventDelClick);
			this.lblFSort.AutoSize = true;
			this.lblFSort.Location = new System.Drawing.Point(360, 10);
			this.lblFSort.Name = "lblFSort";
			this.lblFSort.Text = "Сортировка:";
			this.cbFSort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbFSort.Location = new System.Drawing.Point(450, 6);
			this.cbFSort.Name = "cbFSort";
			this.cbFSort.Size = new System.Drawing.Size(200, 21);
			this.cbFSort.TabIndex = 5;
			this.cbFSort.SelectedIndexChanged += new System.EventHandler(this.FilterChanged);
			this.chkFStoreSub.AutoSize = true;
			this.chkFStoreSub.Checked = true;
			this.chkFStoreSub.Location = new System.Drawing.Point(360, 62);
			this.chkFStoreSub.Name = "chkFStoreSub";
			this.chkFStoreSub.TabIndex = 6;
			this.chkFStoreSub.Text = "С подсекциями";
			this.chkFStoreSub.CheckedChanged += new System.EventHandler(this.FilterChanged);
			// 
			// grid
			// 
			this.grid.AllowUserToAddRows = false;
			this.grid.AllowUserToDeleteRows = false;
			this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grid.MultiSelect = false;
			this.grid.Name = "grid";
			this.grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.grid.TabIndex = 1;
			this.grid.CurrentCellChanged += new System.EventHandler(this.grid_CurrentCellChanged);
			this.grid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grid_CellDoubleClick);
			this.grid.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.grid_CellValueChanged);
			this.grid.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.grid_DataError);
			this.statusStock.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.statusInfo});
			this.statusStock.Name = "statusStock";
			this.statusInfo.Name = "statusInfo";
			// 
			// toolIn
			// 
			this.toolIn.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolNew,
			this.toolSave,
			this.toolStripSeparator3,
			this.toolAdd,
			this.toolRecDel,
			this.toolStripSeparator4,
			this.toolInPrint,
			this.toolInExport});
			this.toolIn.Name = "toolIn";
			this.toolNew.Name = "toolNew";
			this.toolNew.Text = "Новый документ";
			this.toolNew.Click += new System.EventHandler(this.toolNew_Click);
			this.toolSave.Name = "toolSave";
			this.toolSave.Text = "Сохранить";
			this.toolSave.Click += new System.EventHandler(this.toolSave_Click);
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolAdd.Name = "toolAdd";
			this.toolAdd.Text = "Добавить";
			this.toolAdd.Click += new System.EventHandler(this.toolAdd_Click);
			this.toolRecDel.Name = "toolRecDel";
			this.toolRecDel.Text = "Удалить";
			this.toolRecDel.Click += new System.EventHandler(this.toolRecDel_Click);
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolInPrint.Name = "toolInPrint";
			this.toolInPrint.Text = "Печать";
			this.toolInPrint.Click += new System.EventHandler(this.toolInPrint_Click);
			this.toolInExport.Name = "toolInExport";
			this.toolInExport.Text = "Экспортировать";
			this.toolInExport.Click += new System.EventHandler(this.toolInExport_Click);
			// 
			// panelDoc
			// 
			this.panelDoc.Controls.Add(this.lblKind);
			this.panelDoc.Controls.Add(this.cbKind);
			this.panelDoc.Controls.Add(this.lblDocN);
			this.panelDoc.Controls.Add(this.txtDocN);
			this.panelDoc.Controls.Add(this.lblData);
			this.panelDoc.Controls.Add(this.dtData);
			this.panelDoc.Controls.Add(this.lblProvider);
			this.panelDoc.Controls.Add(this.refProvider);
			this.panelDoc.Controls.Add(this.lblOrder);
			this.panelDoc.Controls.Add(this.refOrder);
			this.panelDoc.Controls.Add(this.lblStore);
			this.panelDoc.Controls.Add(this.refStore);
			this.panelDoc.Controls.Add(this.lblNote);
			this.panelDoc.Controls.Add(this.txtNote);
			this.panelDoc.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelDoc.Name = "panelDoc";
			this.panelDoc.Size = new System.Drawing.Size(900, 90);
			this.lblKind.AutoSize = true;
			this.lblKind.Location = new System.Drawing.Point(8, 10);
			this.lblKind.Name = "lblKind";
			this.lblKind.Text = "Документ:";
			this.cbKind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbKind.Location = new System.Drawing.Point(95, 6);
			this.cbKind.Name = "cbKind";
			this.cbKind.Size = new System.Drawing.Size(250, 21);
			this.cbKind.TabIndex = 1;
			this.cbKind.SelectedIndexChanged += new System.EventHandler(this.cbKind_SelectedIndexChanged);
			this.lblDocN.AutoSize = true;
			this.lblDocN.Location = new System.Drawing.Point(360, 10);
			this.lblDocN.Name = "lblDocN";
			this.lblDocN.Text = "Номер:";
			this.txtDocN.Location = new System.Drawing.Point(450, 6);
			this.txtDocN.MaxLength = 20;
			this.txtDocN.Name = "txtDocN";
			this.txtDocN.Size = new System.Drawing.Size(100, 20);
			this.txtDocN.TabIndex = 2;
			this.lblData.AutoSize = true;
			this.lblData.Location = new System.Drawing.Point(565, 10);
			this.lblData.Name = "lblData";
			this.lblData.Text = "Дата:";
			this.dtData.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtData.Location = new System.Drawing.Point(625, 6);
			this.dtData.Name = "dtData";
			this.dtData.Size = new System.Drawing.Size(110, 20);
			this.dtData.TabIndex = 3;
			this.lblProvider.AutoSize = true;
			this.lblProvider.Location = new System.Drawing.Point(8, 37);
			this.lblProvider.Name = "lblProvider";
			this.lblProvider.Text = "Поставщик:";
			this.refProvider.Location = new System.Drawing.Point(95, 33);
			this.refProvider.Name = "refProvider";
			this.refProvider.Size = new System.Drawing.Size(250, 22);
			this.refProvider.TabIndex = 4;
			this.refProvider.EventRefClick += new AGComp.ControlRef.DelegateRefClick(this.refProvider_EventRefClick);
			this.refProvider.EventDelClick += new AGComp.ControlRef.DelegateDelClick(this.refProvider_EventDelClick);
			this.lblOrder.AutoSize = true;
			this.lblOrder.Location = new System.Drawing.Point(360, 37);
			this.lblOrder.Name = "lblOrder";
			this.lblOrder.Text = "Заказ:";
			this.refOrder.Location = new System.Drawing.Point(450, 33);
			this.refOrder.Name = "refOrder";
			this.refOrder.Size = new System.Drawing.Size(285, 22);
			this.refOrder.TabIndex = 5;
			this.refOrder.EventRefClick += new AGComp.ControlRef.DelegateRefClick(this.refOrder_EventRefClick);
			this.refOrder.EventDelClick += new AGComp.ControlRef.DelegateDelClick(this.refOrder_EventDelClick);
			this.lblStore.AutoSize = true;
			this.lblStore.Location = new System.Drawing.Point(8, 64);
			this.lblStore.Name = "lblStore";
			this.lblStore.Text = "Секция:";
			this.refStore.Location = new System.Drawing.Point(95, 60);
			this.refStore.Name = "refStore";
			this.refStore.Size = new System.Drawing.Size(250, 22);
			this.refStore.TabIndex = 6;
			this.refStore.EventRefClick += new AGComp.ControlRef.DelegateRefClick(this.refStore_EventRefClick);
			this.refStore.EventDelClick += new AGComp.ControlRef.DelegateDelClick(this.refStore_EventDelClick);
			this.lblNote.AutoSize = true;
			this.lblNote.Location = new System.Drawing.Point(360, 64);
			this.lblNote.Name = "lblNote";
			this.lblNote.Text = "Примечание:";
			this.txtNote.Location = new System.Drawing.Point(450, 60);
			this.txtNote.Name = "txtNote";
			this.txtNote.Size = new System.Drawing.Size(285, 20);
			this.txtNote.TabIndex = 7;
			// 
			// gbRec
			// 
			this.gbRec.Controls.Add(this.lblComp);
			this.gbRec.Controls.Add(this.refComp);
			this.gbRec.Controls.Add(this.lblNum);
			this.gbRec.Controls.Add(this.numNum);
			this.gbRec.Controls.Add(this.lblPrice);
			this.gbRec.Controls.Add(this.numPrice);
			this.gbRec.Controls.Add(this.lblUnit);
			this.gbRec.Controls.Add(this.cbUnit);
			this.gbRec.Dock = System.Windows.Forms.DockStyle.Top;
			this.gbRec.Name = "gbRec";
			this.gbRec.Size = new System.Drawing.Size(900, 50);
			this.gbRec.TabStop = false;
			this.gbRec.Text = "Строка документа";
			this.lblComp.AutoSize = true;
			this.lblComp.Location = new System.Drawing.Point(8, 22);
			this.lblComp.Name = "lblComp";
			this.lblComp.Text = "Компонент:";
			this.refComp.Location = new System.Drawing.Point(95, 18);
			this.refComp.Name = "refComp";
			this.refComp.Size = new System.Drawing.Size(250, 22);
			this.refComp.TabIndex = 8;
			this.refComp.EventRefClick += new AGComp.ControlRef.DelegateRefClick(this.refComp_EventRefClick);
			this.refComp.EventDelClick += new AGComp.ControlRef.DelegateDelClick(this.refComp_EventDelClick);
			this.lblNum.AutoSize = true;
			this.lblNum.Location = new System.Drawing.Point(360, 22);
			this.lblNum.Name = "lblNum";
			this.lblNum.Text = "Кол-во";
			this.numNum.Location = new System.Drawing.Point(450, 18);
			this.numNum.Maximum = new decimal(2000000);
			this.numNum.Minimum = new decimal(1);
			this.numNum.Name = "numNum";
			this.numNum.Size = new System.Drawing.Size(80, 20);
			this.numNum.TabIndex = 9;
			this.numNum.Value = new decimal(1);
			this.lblPrice.AutoSize = true;
			this.lblPrice.Location = new System.Drawing.Point(545, 22);
			this.lblPrice.Name = "lblPrice";
			this.lblPrice.Text = "Цена";
			this.numPrice.DecimalPlaces = 2;
			this.numPrice.Location = new System.Drawing.Point(590, 18);
			this.numPrice.Maximum = new decimal(100000000);
			this.numPrice.Name = "numPrice";
			this.numPrice.Size = new System.Drawing.Size(90, 20);
			this.numPrice.TabIndex = 10;
			this.lblUnit.AutoSize = true;
			this.lblUnit.Location = new System.Drawing.Point(690, 22);
			this.lblUnit.Name = "lblUnit";
			this.lblUnit.Text = "Ед. изм.";
			this.cbUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbUnit.Location = new System.Drawing.Point(750, 18);
			this.cbUnit.Name = "cbUnit";
			this.cbUnit.Size = new System.Drawing.Size(70, 21);
			this.cbUnit.TabIndex = 11;
			// 
			// gridIn
			// 
			this.gridIn.AllowUserToAddRows = false;
			this.gridIn.AllowUserToDeleteRows = false;
			this.gridIn.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridIn.MultiSelect = false;
			this.gridIn.Name = "gridIn";
			this.gridIn.ReadOnly = true;
			this.gridIn.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.gridIn.TabIndex = 12;
			this.statusIn.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.statusInSumma});
			this.statusIn.Name = "statusIn";
			this.statusInSumma.Name = "statusInSumma";
			// 
			// FormStocks
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(900, 500);
			this.Controls.Add(this.tabSel);
			this.Name = "FormStocks";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Остатки компонентов";
			this.Load += new System.EventHandler(this.FormStocks_Load);
			this.tabSel.ResumeLayout(false);
			this.tabStock.ResumeLayout(false);
			this.tabStock.PerformLayout();
			this.tabIn.ResumeLayout(false);
			this.tabIn.PerformLayout();
			this.toolStock.ResumeLayout(false);
			this.toolStock.PerformLayout();
			this.panelFilter.ResumeLayout(false);
			this.panelFilter.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			this.statusStock.ResumeLayout(false);
			this.statusStock.PerformLayout();
			this.toolIn.ResumeLayout(false);
			this.toolIn.PerformLayout();
			this.panelDoc.ResumeLayout(false);
			this.panelDoc.PerformLayout();
			this.gbRec.ResumeLayout(false);
			this.gbRec.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numNum)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numPrice)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridIn)).EndInit();
			this.statusIn.ResumeLayout(false);
			this.statusIn.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
