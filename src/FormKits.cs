/*
 * Shows the production orders in DB.Kits in a bound grid, and the toolbar drives all work on them.
 * FormKit adds and edits the header, FormKS edits the items, and other buttons delete an order or
 * preview and print a costing. Every change ends in RefreshTable, which reloads the list from the
 * database, rebinds the grid and restores the current row by ID. Button availability follows the
 * current row and the active user's GrantEditCatalogs right. When shown modally, the form also
 * acts as a picker and returns the chosen order through SelectedKit with DialogResult OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Comp
{
	/// <summary>
	/// Производственные заказы: список, заголовок заказа (FormKit), состав (FormKS),
	/// калькуляция и выбор заказа.
	/// </summary>
	public class FormKits : Form
	{
		private ClassDB DB;
		private ClassConfig Config;
		private ClassKit _SelectedKit;

		private IContainer components;
		private ToolStrip toolStrip1;
		private ToolStripButton toolAdd;
		private ToolStripButton toolEdit;
		private ToolStripButton toolDel;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripButton toolComposition;
		private ToolStripButton toolView;
		private ToolStripButton toolPrint;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripButton toolRefresh;
		private ToolStripButton toolSelect;
		private StatusStrip statusStrip1;
		private ToolStripStatusLabel statusInfo;
		private ToolStripStatusLabel statusCount;
		private DataGridView grid;

		// Выбранный заказ (null, если не выбран)
		public ClassKit SelectedKit { get { return _SelectedKit; } }

		public FormKits(ClassDB objDB, ClassConfig objConfig)
		{
			InitializeComponent();
			this.Text = ClassLoc.St("Производственные заказы|Production Orders");
			toolAdd.Text = ClassLoc.St("Новый заказ|New Order") + "...";
			toolEdit.Text = ClassLoc.St("Изменить|Edit") + "...";
			toolDel.Text = ClassLoc.Str("Delete");
			toolComposition.Text = ClassLoc.St("Состав заказа|Order Items") + "...";
			toolView.Text = ClassLoc.St("Просмотр калькуляции|Preview Costing");
			toolPrint.Text = ClassLoc.St("Печать калькуляции|Print Costing");
			toolRefresh.Text = ClassLoc.St("Обновить|Refresh");
			toolSelect.Text = ClassLoc.Str("Select");
			statusInfo.Text = ClassLoc.Str("InTotal");
			DB = objDB;
			Config = objConfig;
			ClassUI.AdjustForm(this);
			ClassKeyPressed.ControlForm(Config, this);
		}

		private void FormKits_Load(object sender, EventArgs e)
		{
			// Выбор доступен, только когда список открыт для выбора
			toolSelect.Visible = this.Modal;
			// Adding depends only on the user's right; edit and delete also need a current row and
			// are set in grid_CurrentCellChanged.
			toolAdd.Enabled = DB.Users.ActiveUser.GrantEditCatalogs;
			grid.AutoGenerateColumns = false;
			grid.ReadOnly = true;
			grid.RowHeadersVisible = false;
			grid.Columns.Add("SN", ClassLoc.Str("NoP"));
			grid.Columns.Add("Name", ClassLoc.St("Обозначение|Order Name"));
			grid.Columns.Add("Data", ClassLoc.St("Дата|Date"));
			grid.Columns.Add("Customer", ClassLoc.St("Заказчик|Customer"));
			grid.Columns.Add("Description", ClassLoc.St("Примечание|Note"));
			grid.Columns["SN"].Width = 40;
			grid.Columns["Name"].Width = 160;
			grid.Columns["Data"].Width = 80;
			grid.Columns["Customer"].Width = 160;
			grid.Columns["Description"].Width = 200;
			// Each column binds to a ClassKit property. The Customer column shows CustomerName,
			// and Data gets the short date format "d" below.
			grid.Columns["SN"].DataPropertyName = "SN";
			grid.Columns["Name"].DataPropertyName = "Name";
			grid.Columns["Data"].DataPropertyName = "Data";
			grid.Columns["Customer"].DataPropertyName = "CustomerName";
			grid.Columns["Description"].DataPropertyName = "Description";
			grid.Columns["SN"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			grid.Columns["Data"].DefaultCellStyle.Format = "d";
			RefreshTable(0);
		}

		// Загрузка заказов; ID - заказ, который сделать текущим
		private void RefreshTable(int ID)
		{
			DB.KitsLoad();
			grid.DataSource = null;
			grid.DataSource = DB.Kits;
			// The row whose order has this ID becomes current. Callers pass 0 when no particular
			// order is wanted, and if no row matches, the grid keeps the current row that
			// rebinding gave it.
			foreach (DataGridViewRow row in grid.Rows)
			{
				if (((ClassKit)row.DataBoundItem).ID == ID) grid.CurrentCell = row.Cells["Name"];
			}
			statusCount.Text = DB.Kits.Count.ToString();
			// Called directly so the toolbar matches the reloaded list even if rebinding raises no
			// CurrentCellChanged.
			grid_CurrentCellChanged(null, null);
		}

		/// <summary>
		/// Null when the grid has no current row; the row-dependent buttons are disabled then, so
		/// their handlers read Current without a check.
		/// </summary>
		private ClassKit Current { get { return grid.CurrentRow == null ? null : (ClassKit)grid.CurrentRow.DataBoundItem; } }

		private void grid_CurrentCellChanged(object sender, EventArgs e)
		{
			bool row = grid.DataSource != null && grid.CurrentRow != null;
			bool edit = row && DB.Users.ActiveUser.GrantEditCatalogs;
			toolEdit.Enabled = edit;
			toolDel.Enabled = edit;
			toolComposition.Enabled = row;
			toolView.Enabled = row;
			toolPrint.Enabled = row;
			toolSelect.Enabled = row;
		}

		private void toolAdd_Click(object sender, EventArgs e)
		{
			FormKit frm = new FormKit(null);
			if (frm.ShowDialog(this) != DialogResult.OK) return;
			// KitAdd returns the new order's ID, or 0 on failure. Either way the list is reloaded,
			// and on success the new order becomes current.
			int ID = DB.KitAdd(frm.Kit);
			if (ID == 0)
			{
				MessageBox.Show(ClassLoc.Str("OperationFailed"), ClassLoc.Str("Add"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			RefreshTable(ID);
		}

		private void toolEdit_Click(object sender, EventArgs e)
		{
			ClassKit kit = Current;
			// FormKit меняет заказ сразу, поэтому после отмены список перечитывается
			if (new FormKit(kit).ShowDialog(this) == DialogResult.OK && !DB.KitEdit(kit))
			{
				MessageBox.Show(ClassLoc.Str("OperationFailed"), ClassLoc.Str("Save"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			RefreshTable(kit.ID);
		}

		private void toolDel_Click(object sender, EventArgs e)
		{
			DialogResult r = MessageBox.Show(ClassLoc.Str("DeletedPermanently") + Environment.NewLine + ClassLoc.Str("ConfirmationRequired"), ClassLoc.Str("Delete"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
			if (r != DialogResult.Yes) return;
			if (!DB.KitDel(Current))
			{
				MessageBox.Show(ClassLoc.Str("OperationFailed"), ClassLoc.Str("Delete"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			// No order is made current afterwards, because the deleted ID is gone.
			RefreshTable(0);
		}

		// Изделия заказа
		private void toolComposition_Click(object sender, EventArgs e)
		{
			ClassKit kit = Current;
			new FormKS(DB, Config, kit).ShowDialog(this);
			RefreshTable(kit.ID);
		}

		private void toolView_Click(object sender, EventArgs e)
		{
			PrintCost(true);
		}

		private void toolPrint_Click(object sender, EventArgs e)
		{
			PrintCost(false);
		}

		// Калькуляция заказа по шаблону ReportKitCosting: партии заказа - его изделия с количеством
		private void PrintCost(bool OnlyPreview)
		{
			ClassKit kit = Current;
			BindingList<ClassComplex> complex = new BindingList<ClassComplex>();
			DB.ComplexLoad(kit.ID, complex);
			// Parties is rebuilt on every costing. For each item the product is reloaded by ID,
			// its cost is computed with CalcCost, and it is paired with the item quantity, so
			// items A×5 and B×2 give parties (A, 5) and (B, 2).
			kit.Parties.Clear();
			foreach (ClassComplex item in complex)
			{
				ClassProduct product = new ClassProduct();
				DB.ProductLoadByID(item.Product.ID, product);
				product.CalcCost();
				kit.Parties.Add(new ClassParty(product, item.Num));
			}
			Lorsarix.Report report = ClassPrint.LoadReport(Config.ReportKitCosting);
			// The same message covers both a template that fails to load and a print that fails.
			if (report == null || !new ClassPrintCaK(Config).Print(OnlyPreview, report, kit))
			{
				MessageBox.Show(ClassLoc.Str("PrinterNotAvailable"), ClassLoc.Str(OnlyPreview ? "Preview" : "Print"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			// Double-clicks on the header row (index -1) are ignored. Otherwise a double-click
			// selects in picker mode or opens the editor when editing is allowed.
			if (e.RowIndex < 0) return;
			if (toolSelect.Visible) toolSelect.PerformClick();
			else if (toolEdit.Enabled) toolEdit.PerformClick();
		}

		private void toolRefresh_Click(object sender, EventArgs e)
		{
			RefreshTable(Current == null ? 0 : Current.ID);
		}

		private void toolSelect_Click(object sender, EventArgs e)
		{
			_SelectedKit = Current;
			this.DialogResult = DialogResult.OK;
			Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FormKits));
			this.toolStrip1 = new ToolStrip();
			this.toolAdd = new ToolStripButton();
			this.toolEdit = new ToolStripButton();
			this.toolDel = new ToolStripButton();
			this.toolStripSeparator1 = new ToolStripSeparator();
			this.toolComposition = new ToolStripButton();
			this.toolView = new ToolStripButton();
			this.toolPrint = new ToolStripButton();
			this.toolStripSeparator2 = new ToolStripSeparator();
			this.toolRefresh = new ToolStripButton();
			this.toolSelect = new ToolStripButton();
			this.statusStrip1 = new StatusStrip();
			this.statusInfo = new ToolStripStatusLabel();
			this.statusCount = new ToolStripStatusLabel();
			this.grid = new DataGridView();
			this.toolStrip1.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			((ISupportInitialize)(this.grid)).BeginInit();
			this.SuspendLayout();
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange(new ToolStripItem[] {
			this.toolAdd,
			this.toolEdit,
			this.toolDel,
			this.toolStripSeparator1,
			this.toolComposition,
			this.toolView,
			this.toolPrint,
			this.toolStripSeparator2,
			this.toolRefresh,
			this.toolSelect});
			this.toolStrip1.Location = new Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new Size(684, 39);
			this.toolStrip1.TabIndex = 0;
			// 
			// toolAdd
			// 
			this.toolAdd.DisplayStyle = ToolStripItemDisplayStyle.Text;
			this.toolAdd.Name = "toolAdd";
			this.toolAdd.Size = new Size(36, 36);
			this.toolAdd.Text = "Новый заказ...";
			this.toolAdd.Click += new EventHandler(this.toolAdd_Click);
			// 
			// toolEdit
			// 
			this.toolEdit.DisplayStyle = ToolStripItemDisplayStyle.Text;
			this.toolEdit.Name = "toolEdit";
			this.toolEdit.Size = new Size(36, 36);
			this.toolEdit.Text = "Изменить...";
			this.toolEdit.Click += new EventHandler(this.toolEdit_Click);
			// 
			// toolDel
			// 
			this.toolDel.DisplayStyle = ToolStripItemDisplayStyle.Text;
			this.toolDel.Name = "toolDel";
			this.toolDel.Size = new Size(36, 36);
			this.toolDel.Text = "Удалить";
			this.toolDel.Click += new EventHandler(this.toolDel_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new Size(6, 39);
			// 
			// toolComposition
			// 
			this.toolComposition.DisplayStyle = ToolStripItemDisplayStyle.Text;
			this.toolComposition.Name = "toolComposition";
			this.toolComposition.Size = new Size(36, 36);
			this.toolComposition.Text = "Состав заказа...";
			this.toolComposition.Click += new EventHandler(this.toolComposition_Click);
			// 
			// toolView
			// 
			this.toolView.DisplayStyle = ToolStripItemDisplayStyle.Text;
			this.toolView.Name = "toolView";
			this.toolView.Size = new Size(36, 36);
			this.toolView.Text = "Просмотр калькуляции";
			this.toolView.Click += new EventHandler(this.toolView_Click);
			// 
			// toolPrint
			// 
			this.toolPrint.DisplayStyle = ToolStripItemDisplayStyle.Text;
			this.toolPrint.Name = "toolPrint";
			this.toolPrint.Size = new Size(36, 36);
			this.toolPrint.Text = "Печать калькуляции";
			this.toolPrint.Click += new EventHandler(this.toolPrint_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new Size(6, 39);
			// 
			// toolRefresh
			// 
			this.toolRefresh.DisplayStyle = ToolStripItemDisplayStyle.Text;
			this.toolRefresh.Name = "toolRefresh";
			this.toolRefresh.Size = new Size(36, 36);
			this.toolRefresh.Text = "Обновить";
			this.toolRefresh.Click += new EventHandler(this.toolRefresh_Click);
			// 
			// toolSelect
			// 
			this.toolSelect.Alignment = ToolStripItemAlignment.Right;
			this.toolSelect.DisplayStyle = ToolStripItemDisplayStyle.Text;
			this.toolSelect.Overflow = ToolStripItemOverflow.Never;
			this.toolSelect.Name = "toolSelect";
			this.toolSelect.Size = new Size(90, 36);
			this.toolSelect.Text = "Выбрать";
			this.toolSelect.Click += new EventHandler(this.toolSelect_Click);
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new ToolStripItem[] {
			this.statusInfo,
			this.statusCount});
			this.statusStrip1.Location = new Point(0, 339);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new Size(684, 22);
			this.statusStrip1.TabIndex = 2;
			// 
			// statusInfo
			// 
			this.statusInfo.Name = "statusInfo";
			this.statusInfo.Size = new Size(41, 17);
			this.statusInfo.Text = "Всего:";
			// 
			// statusCount
			// 
			this.statusCount.Name = "statusCount";
			this.statusCount.Size = new Size(13, 17);
			this.statusCount.Text = "0";
			// 
			// grid
			// 
			this.grid.AllowUserToAddRows = false;
			this.grid.AllowUserToDeleteRows = false;
			this.grid.AllowUserToResizeRows = false;
			this.grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.grid.Dock = DockStyle.Fill;
			this.grid.Location = new Point(0, 39);
			this.grid.MultiSelect = false;
			this.grid.Name = "grid";
			this.grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.grid.Size = new Size(684, 300);
			this.grid.TabIndex = 1;
			this.grid.CellDoubleClick += new DataGridViewCellEventHandler(this.grid_CellDoubleClick);
			this.grid.CurrentCellChanged += new EventHandler(this.grid_CurrentCellChanged);
			// 
			// FormKits
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(684, 361);
			this.Controls.Add(this.grid);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.toolStrip1);
			this.Icon = (Icon)resources.GetObject("$this.Icon");
			this.MinimizeBox = false;
			this.Name = "FormKits";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Производственные заказы";
			this.Load += new EventHandler(this.FormKits_Load);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			((ISupportInitialize)(this.grid)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
