/*
 * Lists documents of one kind, optionally limited to a period and to one order, with a lower grid
 * showing the lines of the current document. RefreshTable copies the period controls into the
 * shared Filter, reloads Docs, rebinds the top grid and then calls grid_CurrentCellChanged. That
 * method sets the toolbar state from the user's rights and loads the current document's lines into
 * doc.Recs. Edit and delete call DB and then refresh. Print and CSV export use the lines already
 * loaded for the current row, while XML export loads lines for every listed document. In select
 * mode, a double-click or Select stores the row and closes the form with OK.
 */
namespace Comp
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Linq;
	using System.Windows.Forms;

	/// <summary>
	/// Накладные одного вида (приходные, расходные, на возврат), при заданном заказе - только его.
	/// Изменение шапки и удаление, строки накладной, печать, экспорт в CSV и в XML для учетной
	/// программы; в режиме выбора возвращает выбранную накладную (SelectedDoc).
	/// </summary>
	public class FormNacl : Form
	{
		private System.ComponentModel.IContainer components;
		private ToolStrip toolStrip1;
		private ToolStripButton toolEdit;
		private ToolStripButton toolDel;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripButton toolView;
		private ToolStripButton toolExport;
		private ToolStripButton toolXML;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripButton toolFind;
		private ToolStripButton toolSelect;
		private Panel panel1;
		private CheckBox cbPeriod;
		private DateTimePicker dtBegin;
		private Label lblTo;
		private DateTimePicker dtEnd;
		private SplitContainer splitContainer1;
		private DataGridView grid;
		private DataGridView gridRecs;
		private StatusStrip statusStrip1;
		private ToolStripStatusLabel statusInfo;
		private ToolStripStatusLabel statusCount;

		private ClassDB DB;
		private ClassConfig Config;
		private ClassDoc.enumKind Kind;
		private bool SelectMode;
		/// <summary>
		/// Built once in the constructor with the kind and the optional order. RefreshTable
		/// overwrites only the period fields, so the kind and order restrictions hold across
		/// refreshes.
		/// </summary>
		private ClassFilterRec Filter;
		/// <summary>
		/// The same list object is refilled by DB.DocsLoad on every refresh and stays bound to the
		/// top grid.
		/// </summary>
		private ClassList<ClassDoc> Docs;
		private ClassDoc _SelectedDoc;

		/// <summary>
		/// Null until toolSelect_Click runs; callers read it after ShowDialog returns OK.
		/// </summary>
		public ClassDoc SelectedDoc { get { return _SelectedDoc; } }

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Designer
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FormNacl));
			this.toolStrip1 = new ToolStrip();
			this.toolEdit = new ToolStripButton();
			this.toolDel = new ToolStripButton();
			this.toolStripSeparator1 = new ToolStripSeparator();
			this.toolView = new ToolStripButton();
			this.toolExport = new ToolStripButton();
			this.toolXML = new ToolStripButton();
			this.toolStripSeparator2 = new ToolStripSeparator();
			this.toolFind = new ToolStripButton();
			this.toolSelect = new ToolStripButton();
			this.panel1 = new Panel();
			this.cbPeriod = new CheckBox();
			this.dtBegin = new DateTimePicker();
			this.lblTo = new Label();
			this.dtEnd = new DateTimePicker();
			this.splitContainer1 = new SplitContainer();
			this.grid = new DataGridView();
			this.gridRecs = new DataGridView();
			this.statusStrip1 = new StatusStrip();
			this.statusInfo = new ToolStripStatusLabel();
			this.statusCount = new ToolStripStatusLabel();
			this.toolStrip1.SuspendLayout();
			this.panel1.SuspendLayout();
			((ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			((ISupportInitialize)(this.grid)).BeginInit();
			((ISupportInitialize)(this.gridRecs)).BeginInit();
			this.statusStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStrip1
			// 
			this.toolStrip1.ImageScalingSize = new Size(32, 32);
			this.toolStrip1.Items.AddRange(new ToolStripItem[] {
			this.toolEdit,
			this.toolDel,
			this.toolStripSeparator1,
			this.toolView,
			this.toolExport,
			this.toolXML,
			this.toolStripSeparator2,
			this.toolFind,
			this.toolSelect});
			this.toolStrip1.Location = new Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new Size(784, 39);
			this.toolStrip1.TabIndex = 0;
			this.toolEdit.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.toolEdit.Image = ((Image)(resources.GetObject("toolEdit.Image")));
			this.toolEdit.Name = "toolEdit";
			this.toolEdit.Size = new Size(36, 36);
			this.toolEdit.Click += new EventHandler(this.toolEdit_Click);
			this.toolDel.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.toolDel.Image = ((Image)(resources.GetObject("toolDel.Image")));
			this.toolDel.Name = "toolDel";
			this.toolDel.Size = new Size(36, 36);
			this.toolDel.Click += new EventHandler(this.toolDel_Click);
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new Size(6, 39);
			this.toolView.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.toolView.Image = global::Comp.Properties.Resources.Document_Print;
			this.toolView.Name = "toolView";
			this.toolView.Size = new Size(36, 36);
			this.toolView.Click += new EventHandler(this.toolView_Click);
			this.toolExport.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.toolExport.Image = global::Comp.Properties.Resources.Document_Disk;
			this.toolExport.Name = "toolExport";
			this.toolExport.Size = new Size(36, 36);
			this.toolExport.Click += new EventHandler(this.toolExport_Click);
			this.toolXML.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.toolXML.Image = ((Image)(resources.GetObject("toolXML.Image")));
			this.toolXML.Name = "toolXML";
			this.toolXML.Size = new Size(36, 36);
			this.toolXML.Click += new EventHandler(this.toolXML_Click);
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new Size(6, 39);
			this.toolFind.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.toolFind.Image = global::Comp.Properties.Resources.Document_2_Search;
			this.toolFind.Name = "toolFind";
			this.toolFind.Size = new Size(36, 36);
			this.toolFind.Click += new EventHandler(this.toolFind_Click);
			this.toolSelect.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.toolSelect.Image = ((Image)(resources.GetObject("toolSelect.Image")));
			this.toolSelect.Name = "toolSelect";
			this.toolSelect.Size = new Size(36, 36);
			this.toolSelect.Click += new EventHandler(this.toolSelect_Click);
			// 
			// panel1
			// 
			this.panel1.BorderStyle = BorderStyle.Fixed3D;
			this.panel1.Controls.Add(this.cbPeriod);
			this.panel1.Controls.Add(this.dtBegin);
			this.panel1.Controls.Add(this.lblTo);
			this.panel1.Controls.Add(this.dtEnd);
			this.panel1.Dock = DockStyle.Top;
			this.panel1.Location = new Point(0, 39);
			this.panel1.Name = "panel1";
			this.panel1.Size = new Size(784, 32);
			this.panel1.TabIndex = 1;
			this.cbPeriod.AutoSize = true;
			this.cbPeriod.Location = new Point(8, 6);
			this.cbPeriod.Name = "cbPeriod";
			this.cbPeriod.Text = "Период: c";
			this.cbPeriod.CheckedChanged += new EventHandler(this.toolFind_Click);
			this.dtBegin.Format = DateTimePickerFormat.Short;
			this.dtBegin.Location = new Point(110, 4);
			this.dtBegin.Name = "dtBegin";
			this.dtBegin.Size = new Size(100, 20);
			this.lblTo.AutoSize = true;
			this.lblTo.Location = new Point(218, 7);
			this.lblTo.Name = "lblTo";
			this.lblTo.Text = "по";
			this.dtEnd.Format = DateTimePickerFormat.Short;
			this.dtEnd.Location = new Point(246, 4);
			this.dtEnd.Name = "dtEnd";
			this.dtEnd.Size = new Size(100, 20);
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = DockStyle.Fill;
			this.splitContainer1.Location = new Point(0, 71);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Orientation = Orientation.Horizontal;
			this.splitContainer1.Panel1.Controls.Add(this.grid);
			this.splitContainer1.Panel2.Controls.Add(this.gridRecs);
			this.splitContainer1.Size = new Size(784, 368);
			this.splitContainer1.SplitterDistance = 200;
			this.splitContainer1.TabIndex = 2;
			this.grid.AllowUserToAddRows = false;
			this.grid.AllowUserToDeleteRows = false;
			this.grid.AllowUserToResizeRows = false;
			this.grid.Dock = DockStyle.Fill;
			this.grid.MultiSelect = false;
			this.grid.Name = "grid";
			this.grid.ReadOnly = true;
			this.grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.grid.TabIndex = 0;
			this.grid.CurrentCellChanged += new EventHandler(this.grid_CurrentCellChanged);
			this.grid.CellDoubleClick += new DataGridViewCellEventHandler(this.grid_CellDoubleClick);
			this.gridRecs.AllowUserToAddRows = false;
			this.gridRecs.AllowUserToDeleteRows = false;
			this.gridRecs.AllowUserToResizeRows = false;
			this.gridRecs.Dock = DockStyle.Fill;
			this.gridRecs.Name = "gridRecs";
			this.gridRecs.ReadOnly = true;
			this.gridRecs.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.gridRecs.TabIndex = 1;
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new ToolStripItem[] {
			this.statusInfo,
			this.statusCount});
			this.statusStrip1.Location = new Point(0, 439);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new Size(784, 22);
			this.statusStrip1.TabIndex = 3;
			this.statusInfo.Name = "statusInfo";
			this.statusCount.Name = "statusCount";
			this.statusCount.Text = "0";
			// 
			// FormNacl
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(784, 461);
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.toolStrip1);
			this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
			this.MinimizeBox = false;
			this.Name = "FormNacl";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Накладные";
			this.Load += new EventHandler(this.FormNacl_Load);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			((ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			((ISupportInitialize)(this.grid)).EndInit();
			((ISupportInitialize)(this.gridRecs)).EndInit();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// objOrder - заказ поставщику, чьи накладные показать (null - все накладные вида).
		/// </summary>
		public FormNacl(ClassDB objDB, ClassConfig objConfig, ClassDoc.enumKind objKind, bool select, ClassOrder objOrder)
		{
			InitializeComponent();
			DB = objDB;
			Config = objConfig;
			Kind = objKind;
			SelectMode = select;
			Filter = new ClassFilterRec();
			// Event receives the kind's integer value; OrderID is assigned only when an order is
			// passed.
			Filter.Event = (int)Kind;
			if (objOrder != null) Filter.OrderID = objOrder.ID;
			Docs = new ClassList<ClassDoc>();

			Text = Kind == ClassDoc.enumKind.Input ? ClassLoc.Str("IncomingInvoices") : Kind == ClassDoc.enumKind.Output
				? ClassLoc.Str("OutgoingInvoices") : ClassLoc.St("Накладные на возврат|Restocking Invoices");
			if (objOrder != null) Text += " - " + ClassLoc.St("Заказ|Order") + " " + objOrder.Num;
			toolEdit.Text = ClassLoc.Str("Edit") + "...";
			toolDel.Text = ClassLoc.Str("Delete");
			toolView.Text = ClassLoc.Str("Print") + "...";
			toolExport.Text = ClassLoc.Str("ExportToFile") + " (CSV)...";
			toolXML.Text = ClassLoc.St("Экспорт накладных за период в XML|Export the invoices of the period to XML") + "...";
			toolFind.Text = ClassLoc.Str("Refresh");
			toolSelect.Text = ClassLoc.Str("Select");
			cbPeriod.Text = ClassLoc.Str("PeriodFrom");
			lblTo.Text = ClassLoc.Str("PeriodTo");
			statusInfo.Text = ClassLoc.St("Накладных|Invoices") + ":";
			// dtBegin starts one month before today, and dtEnd keeps the picker's default; the
			// dates take effect only while cbPeriod is checked.
			dtBegin.Value = DateTime.Today.AddMonths(-1);

			ClassUI.AdjustForm(this);
			ClassKeyPressed.ControlForm(Config, this);
		}

		private void FormNacl_Load(object sender, EventArgs e)
		{
			toolSelect.Visible = SelectMode;
			bool input = Kind == ClassDoc.enumKind.Input;
			// Name and Ref bind to different properties by kind: incoming documents show
			// ProviderName and OrderNum, the others ProductName and BatchNumber.
			ClassUI.SetColumns(grid, new string[,] {
				{ "Data", ClassLoc.Str("Date"), "Data", "80" },
				{ "DocN", ClassLoc.Str("DocNumber"), "DocN", "70" },
				{ "Name", input ? ClassLoc.Str("Vendor") : ClassLoc.Str("Product"), input ? "ProviderName" : "ProductName", "200" },
				{ "Ref", input ? ClassLoc.St("Заказ|Order") : ClassLoc.St("Партия|Batch"), input ? "OrderNum" : "BatchNumber", "80" },
				{ "Note", ClassLoc.Str("Note"), "Note", "250" } });
			grid.Columns["Data"].DefaultCellStyle.Format = "d";
			ClassUI.SetColumns(gridRecs, new string[,] {
				{ "SN", ClassLoc.Str("NoP"), "SN", "40" },
				{ "Name", ClassLoc.Str("ComponentName"), "CompName", "200" },
				{ "Manufact", ClassLoc.Str("Manufacturer"), "Manufact", "100" },
				{ "Store", ClassLoc.Str("Storage"), "StoreName", "90" },
				{ "Unit", ClassLoc.St("Ед. изм.|UOM"), "UnitSymbol", "50" },
				{ "Num", ClassLoc.Str("Qty"), "Num", "60" },
				{ "Price", ClassLoc.Str("Price"), "sPrice", "70" },
				{ "Summa", ClassLoc.Str("Total"), "sSumma", "70" } });
			// The first load happens here, after both grids have their columns.
			RefreshTable();
		}

		private void RefreshTable()
		{
			Filter.IsPeriod = cbPeriod.Checked;
			Filter.DTBegin = dtBegin.Value;
			Filter.DTEnd = dtEnd.Value;
			DB.DocsLoad(Filter, Docs);
			// Clearing DataSource first forces a rebind, because Docs is the same object as before
			// and assigning it again would not refresh the rows.
			grid.DataSource = null;
			grid.DataSource = Docs;
			statusCount.Text = Docs.Count.ToString();
			// Called with null arguments to update the toolbar and line grid for the row that is
			// current after rebinding, including the empty-list case.
			grid_CurrentCellChanged(null, null);
		}

		private ClassDoc Current
		{
			// Null when the grid has no current row; the cast relies on grid being bound to Docs.
			get { return grid.CurrentRow == null ? null : (ClassDoc)grid.CurrentRow.DataBoundItem; }
		}

		// Строки текущей накладной
		private void grid_CurrentCellChanged(object sender, EventArgs e)
		{
			ClassDoc doc = Current;
			// Edit and Delete also need the active user's GrantEdit or GrantDel. XML export needs
			// only a non-empty list, not a current row.
			toolEdit.Enabled = doc != null && DB.Users.ActiveUser.GrantEdit;
			toolDel.Enabled = doc != null && DB.Users.ActiveUser.GrantDel;
			toolView.Enabled = toolExport.Enabled = toolSelect.Enabled = doc != null;
			toolXML.Enabled = Docs.Count > 0;
			// Lines are loaded from the database on every current-row change, so print and CSV
			// export work with the lines of the document shown.
			if (doc != null) DB.RecsLoad(doc.ID, doc.Recs);
			gridRecs.DataSource = doc == null ? null : doc.Recs;
		}

		private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			// RowIndex is -1 for a header double-click, which is ignored. Outside select mode the
			// editor opens only if toolEdit is enabled, so a user without GrantEdit gets nothing.
			if (e.RowIndex < 0) return;
			if (SelectMode) toolSelect_Click(sender, e);
			else if (toolEdit.Enabled) toolEdit_Click(sender, e);
		}

		private void toolFind_Click(object sender, EventArgs e)
		{
			RefreshTable();
		}

		private void toolEdit_Click(object sender, EventArgs e)
		{
			FormDocOut frm = new FormDocOut(DB, Config, Current);
			// A cancelled dialog returns without refreshing. After OK the list is refreshed even
			// when DocEdit fails.
			if (frm.ShowDialog(this) != DialogResult.OK) return;
			if (!DB.DocEdit(frm.SelectedDoc))
				MessageBox.Show(ClassLoc.Str("OperationFailed"), ClassLoc.Str("Edit"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
			RefreshTable();
		}

		/// <summary>
		/// Удаляет накладную вместе с её строками; остатки на складе не меняются.
		/// </summary>
		private void toolDel_Click(object sender, EventArgs e)
		{
			// Button2 makes No the default answer, so pressing Enter does not delete.
			if (MessageBox.Show(ClassLoc.Str("DocDeletePermanently") + Environment.NewLine + ClassLoc.Str("ConfirmationRequired"), ClassLoc.Str("Delete"),
				MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes) return;
			if (!DB.DocDel(Current.ID))
				MessageBox.Show(ClassLoc.Str("OperationFailed"), ClassLoc.Str("Delete"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
			RefreshTable();
		}

		private void toolView_Click(object sender, EventArgs e)
		{
			ClassDoc doc = Current;
			// Each kind has its own template path in the settings, but only incoming documents
			// print through ClassPrintNa; output and restock share ClassPrintNaR.
			string path = Kind == ClassDoc.enumKind.Input ? Config.ReportInvIn : Kind == ClassDoc.enumKind.Output ? Config.ReportInvOut : Config.ReportInvRestocking;
			Lorsarix.Report rep = ClassPrint.LoadReport(path);
			if (rep == null)
			{
				MessageBox.Show(ClassLoc.Str("FailedLoad") + Environment.NewLine + path, ClassLoc.Str("Print"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			bool res = Kind == ClassDoc.enumKind.Input ? new ClassPrintNa(Config).Print(rep, doc, doc.Recs.ToList())
				: new ClassPrintNaR(Config).Print(rep, doc, doc.Recs.ToList());
			if (!res)
				MessageBox.Show(ClassLoc.Str("PrinterNotAvailable"), ClassLoc.Str("Print"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}

		private void toolExport_Click(object sender, EventArgs e)
		{
			ClassDoc doc = Current;
			// Each kind has its own CSV writer, and all of them use the separator
			// Config.SymbolCSV.
			bool res = Kind == ClassDoc.enumKind.Input ? ClassCSV.ExportNaP(Config.SymbolCSV, doc, doc.Recs.ToList())
				: Kind == ClassDoc.enumKind.Output ? ClassCSV.ExportNaR(Config.SymbolCSV, doc, doc.Recs.ToList())
				: ClassCSV.ExportNaRS(Config.SymbolCSV, doc, doc.Recs.ToList());
			if (!res)
				MessageBox.Show(ClassLoc.Str("FailedSave"), ClassLoc.Str("Export"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}

		/// <summary>
		/// Все накладные списка (с учётом периода) со строками - в один XML файл для учетной программы.
		/// </summary>
		private void toolXML_Click(object sender, EventArgs e)
		{
			// The window caption, which includes the order number when one is given, is offered as
			// the initial file name. A false result ends without exporting.
			string file = Text;
			if (!ClassXML.SelectSaveFile(ref file)) return;
			// grid_CurrentCellChanged fills Recs only for the current row, so every other
			// document's lines are loaded here before export.
			foreach (ClassDoc doc in Docs) DB.RecsLoad(doc.ID, doc.Recs);
			bool res = Kind == ClassDoc.enumKind.Input ? ClassXMLDataIn.Export(Docs, file)
				: Kind == ClassDoc.enumKind.Output ? ClassXMLDataOut.Export(Docs, file) : ClassXMLDataRestock.Export(Docs, file);
			MessageBox.Show(res ? ClassLoc.Str("ExportIsCompleted") : ClassLoc.Str("FailedSave"), ClassLoc.Str("Export"),
				MessageBoxButtons.OK, res ? MessageBoxIcon.Asterisk : MessageBoxIcon.Exclamation);
		}

		private void toolSelect_Click(object sender, EventArgs e)
		{
			// Current is not null here, because Select is enabled only with a current row and
			// double-clicks on the header row are ignored. DialogResult is set before Close so the
			// caller of ShowDialog receives OK.
			_SelectedDoc = Current;
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
