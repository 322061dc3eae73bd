/*
 * Lets the user view and edit which products, and how many of each, belong to each production
 * order kit. The left list holds each kit from DB.Kits, and choosing one loads that kit's items
 * from the database into the shared Complex list, which the grid shows. Adds, deletes and quantity
 * edits are written straight to the database, and the list is then reloaded from it. The grid's
 * context menu opens the BOM dialog or previews the bill of materials for the selected row's
 * product. Editing is enabled only for users with GrantEditCatalogs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using Lorsarix;

namespace Comp
{
	public class FormKS : Form
	{
		/// <summary>
		/// Shared data access. Its Kits collection feeds the list box, and its Complex* methods
		/// read and write the kit items.
		/// </summary>
		private ClassDB DB;
		private ClassConfig Config;
		/// <summary>
		/// Kit whose items are shown. The constructor can set it to preselect a kit by name, and
		/// every list selection replaces it.
		/// </summary>
		private ClassKit Kit;
		/// <summary>
		/// Items of the current kit. This one instance is the grid's data source and is passed to
		/// DB.ComplexLoad on each reload.
		/// </summary>
		private ClassList<ClassComplex> Complex;

		private IContainer components;
		private ToolStrip toolStrip1;
		private ToolStripButton toolAdd;
		private ToolStripButton toolDel;
		private StatusStrip statusStrip1;
		private ToolStripStatusLabel statusInfo;
		private ToolStripStatusLabel statusCount;
		private ContextMenuStrip contextMenuTable;
		private ToolStripMenuItem toolContextBOMDialog;
		private ToolStripMenuItem toolContextBOMView;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripButton toolRefresh;
		private SplitContainer splitContainerV;
		private ListBox list;
		private DataGridView grid;

		/// <summary>
		/// objKit may be null. When it is given, RefreshList tries to select the list entry with
		/// its name on load. The localized texts overwrite the defaults set by InitializeComponent,
		/// so that call must come first.
		/// </summary>
		public FormKS(ClassDB objDB, ClassConfig objConfig, ClassKit objKit = null)
		{
			this.InitializeComponent();
			this.Text = ClassLoc.St("Состав производственных заказов|Production Order Items");
			this.toolAdd.Text = ClassLoc.Str("AddNewProduct") + "...";
			this.toolDel.Text = ClassLoc.Str("Delete");
			this.toolRefresh.Text = ClassLoc.St("Обновить|Refresh");
			this.toolContextBOMDialog.Text = ClassLoc.St("Перечни элементов|All BOMs") + "...";
			this.toolContextBOMView.Text = ClassLoc.St("Просмотр перечня|Preview BOM") + "...";
			this.statusInfo.Text = ClassLoc.Str("InTotal") + ":";
			this.DB = objDB;
			this.Config = objConfig;
			this.Kit = objKit;
			this.Complex = new ClassList<ClassComplex>();
			ClassUI.AdjustForm(this);
			ClassKeyPressed.ControlForm(this.Config, this);
		}

		/// <summary>
		/// Builds the four bound columns by hand, since AutoGenerateColumns is off, and maps each
		/// to a ClassComplex property through DataPropertyName. It then fills the kit list. Add and
		/// Delete start disabled; RefreshList and the cell-change handler enable them. Num is the
		/// only column not marked read-only.
		/// </summary>
		private void FormKS_Load(object sender, EventArgs e)
		{
			Application.DoEvents();
			this.toolAdd.Enabled = false;
			this.toolDel.Enabled = false;
			this.grid.AllowUserToOrderColumns = true;
			this.grid.AutoGenerateColumns = false;
			this.grid.ReadOnly = true;
			this.grid.RowHeadersVisible = false;
			this.grid.Columns.Clear();
			this.grid.Columns.Add("SN", ClassLoc.Str("NoP"));
			this.grid.Columns.Add("Name", ClassLoc.St("Обозначение изделия|Product Name"));
			this.grid.Columns.Add("Description", ClassLoc.St("Наименование изделия|Product Description"));
			this.grid.Columns.Add("Num", ClassLoc.Str("Qty"));
			this.grid.Columns["SN"].Width = 40;
			this.grid.Columns["Name"].Width = 140;
			this.grid.Columns["Description"].Width = 180;
			this.grid.Columns["Num"].Width = 50;
			this.grid.Columns["SN"].DataPropertyName = "SN";
			this.grid.Columns["Name"].DataPropertyName = "ProductName";
			this.grid.Columns["Description"].DataPropertyName = "ProductDescription";
			this.grid.Columns["Num"].DataPropertyName = "Num";
			this.grid.Columns["SN"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			this.grid.Columns["Num"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			this.grid.Columns["SN"].ReadOnly = true;
			this.grid.Columns["Name"].ReadOnly = true;
			this.grid.Columns["Description"].ReadOnly = true;
			this.grid.DataSource = this.Complex;
			// Selecting a kit here raises SelectedIndexChanged, which loads that kit's items.
			RefreshList();
		}

		/// <summary>
		/// The kit lookup uses the list index, which matches DB.Kits because RefreshList adds names
		/// in the same order. A deselection (index -1) leaves the grid as it was.
		/// </summary>
		private void list_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.toolDel.Enabled = false;
			if (this.list.SelectedIndex < 0)
			{
				return;
			}
			this.Kit = this.DB.Kits[this.list.SelectedIndex];
			this.DB.ComplexLoad(this.Kit.ID, this.Complex);
			this.grid.DataSource = this.Complex;
			this.grid.Refresh();
			this.statusCount.Text = this.Complex.Count.ToString();
		}

		/// <summary>
		/// Recomputes command state on each current-cell change. With no current row, everything is
		/// disabled and the grid is read-only. With a row, the BOM commands are enabled, and Delete
		/// and editing are enabled only when the active user may edit catalogs.
		/// </summary>
		private void grid_CurrentCellChanged(object sender, EventArgs e)
		{
			this.toolDel.Enabled = false;
			this.toolContextBOMDialog.Enabled = false;
			this.toolContextBOMView.Enabled = false;
			this.grid.ReadOnly = true;
			if (this.grid.DataSource != null && this.grid.CurrentRow != null)
			{
				if (this.DB.Users.ActiveUser.GrantEditCatalogs)
				{
					this.toolDel.Enabled = true;
					// After grid.ReadOnly is cleared, the three display columns are locked again,
					// so only Num can be edited.
					this.grid.ReadOnly = false;
					this.grid.Columns["SN"].ReadOnly = true;
					this.grid.Columns["Name"].ReadOnly = true;
					this.grid.Columns["Description"].ReadOnly = true;
				}
				this.toolContextBOMDialog.Enabled = true;
				this.toolContextBOMView.Enabled = true;
			}
		}

		/// <summary>
		/// Lets the user pick a product in a modal dialog and adds it to the current kit with
		/// quantity 1. The item list is reloaded and the count updated only when the insert
		/// succeeds.
		/// </summary>
		private void toolAdd_Click(object sender, EventArgs e)
		{
			using (FormProducts productsList = new FormProducts(this.DB))
			{
				productsList.ShowDialog(this);
				if (productsList.DialogResult == DialogResult.OK)
				{
					ClassComplex item = new ClassComplex();
					item.KitID = this.Kit.ID;
					item.Product.ID = productsList.SelectedProduct.ID;
					item.Num = 1;
					if (!this.DB.ComplexAdd(item))
					{
						MessageBox.Show(ClassLoc.Str("OperationFailed"), ClassLoc.Str("Add"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					}
					else
					{
						this.DB.ComplexLoad(this.Kit.ID, this.Complex);
						this.grid.DataSource = this.Complex;
						this.grid.Refresh();
						this.statusCount.Text = this.Complex.Count.ToString();
					}
				}
			}
		}

		/// <summary>
		/// Deletes the current row's item after confirmation, with No as the default button. The
		/// list is reloaded whether or not the delete succeeded, so the grid follows the database
		/// either way.
		/// </summary>
		private void toolDel_Click(object sender, EventArgs e)
		{
			DialogResult r = MessageBox.Show(ClassLoc.Str("DeletedPermanently") + Environment.NewLine + ClassLoc.Str("ConfirmationRequired"), ClassLoc.Str("Delete"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
			if (r != DialogResult.No)
			{
				ClassComplex data = (ClassComplex)this.grid.CurrentRow.DataBoundItem;
				if (!this.DB.ComplexDel(data.ID))
				{
					MessageBox.Show(ClassLoc.Str("OperationFailed"), ClassLoc.Str("Delete"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
				this.DB.ComplexLoad(this.Kit.ID, this.Complex);
				this.grid.DataSource = this.Complex;
				this.grid.Refresh();
				this.statusCount.Text = this.Complex.Count.ToString();
			}
		}

		private void toolContextBOMDialog_Click(object sender, EventArgs e)
		{
			using (FormBOM frm = new FormBOM(this.DB, this.Config))
			{
				frm.ShowDialog(this);
			}
		}

		/// <summary>
		/// Loads the BOM for the current row's product, then previews it in the GOST layout or
		/// through the report in Config.ReportBOM. A false result shows the printer-not-available
		/// message; Print also returns false when the report does not load.
		/// </summary>
		private void toolContextBOMView_Click(object sender, EventArgs e)
		{
			ClassComplex data = (ClassComplex)this.grid.CurrentRow.DataBoundItem;
			ClassProduct prd = new ClassProduct();
			prd.ID = data.Product.ID;
			prd.Name = data.Product.Name;
			BindingList<ClassBOM> bom = new BindingList<ClassBOM>();
			this.DB.ComplectLoadByProduct(prd.ID, false, true, false, bom);
			bool res;
			if (this.Config.GOST)
			{
				ClassPrintElG printEl = new ClassPrintElG(this.Config);
				res = printEl.Preview(prd, bom.ToList());
			}
			else
			{
				res = this.Print(true);
			}
			if (!res)
			{
				MessageBox.Show(ClassLoc.Str("PrinterNotAvailable"), ClassLoc.Str("Preview"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		/// <summary>
		/// Returns false without printing when Config.ReportBOM does not load. Otherwise it loads
		/// the current row's BOM and passes it, with the report, to ClassPrintEl. OnlyPreview is
		/// passed through unchanged.
		/// </summary>
		private bool Print(bool OnlyPreview)
		{
			Report report = ClassPrint.LoadReport(this.Config.ReportBOM);
			if (report == null)
			{
				return false;
			}
			ClassComplex data = (ClassComplex)this.grid.CurrentRow.DataBoundItem;
			ClassProduct prd = new ClassProduct();
			prd.ID = data.Product.ID;
			prd.Name = data.Product.Name;
			BindingList<ClassBOM> bom = new BindingList<ClassBOM>();
			this.DB.ComplectLoadByProduct(prd.ID, false, true, false, bom);
			ClassPrintEl printEl = new ClassPrintEl(this.Config);
			return printEl.Print(OnlyPreview, report, prd, bom.ToList());
		}

		/// <summary>
		/// Rebuilds the kit list from DB.Kits in order. It then selects the kit held in Kit by
		/// name, or the first entry when Kit is null or has no match. Add is enabled only when at
		/// least one kit exists and the user may edit catalogs, and it is never disabled here.
		/// </summary>
		private void RefreshList()
		{
			this.list.Items.Clear();
			foreach (ClassKit item in this.DB.Kits)
			{
				this.list.Items.Add(item.Name);
			}
			if (this.list.Items.Count > 0)
			{
				if (this.Kit != null)
				{
					this.list.SelectedItem = this.Kit.Name;
				}
				if (this.list.SelectedIndex < 0)
				{
					this.list.SelectedIndex = 0;
				}
				if (this.DB.Users.ActiveUser.GrantEditCatalogs)
				{
					this.toolAdd.Enabled = true;
				}
			}
		}

		private void toolRefresh_Click(object sender, EventArgs e)
		{
			RefreshList();
		}

		/// <summary>
		/// Saves the whole bound item after each committed edit. Since only Num is editable, this
		/// persists quantity changes. It uses the current row rather than e.RowIndex.
		/// </summary>
		private void grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			ClassComplex data = (ClassComplex)this.grid.CurrentRow.DataBoundItem;
			if (!this.DB.ComplexEdit(data))
			{
				MessageBox.Show(ClassLoc.Str("OperationFailed"), ClassLoc.Str("Save"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		/// <summary>
		/// Replaces the grid's default error dialog with a localized message when a cell value
		/// cannot be converted or committed, and cancels the event.
		/// </summary>
		private void grid_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			MessageBox.Show(ClassLoc.St("Недопустимые данные|The data is invalid"), ClassLoc.St("Ввод данных|Data input"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			e.Cancel = true;
		}

		/// <summary>
		/// Checks only the Num column. Text that is not an integer, or is below 1, cancels
		/// validation so the cell keeps focus. For example, "0" or "2.5" is rejected and "3" is
		/// accepted.
		/// </summary>
		private void grid_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
		{
			if (this.grid.Columns[e.ColumnIndex].Name != "Num")
			{
				return;
			}
			int val;
			if (!int.TryParse(e.FormattedValue.ToString(), out val) || val < 1)
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Disposes the components container, which owns the context menu, before the base form
		/// cleanup.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates the toolbar, a split panel with the kit list on the left and the grid on the
		/// right, and the status bar. It wires every event handler above and attaches the context
		/// menu to the grid. Its Russian texts are overwritten by the constructor with localized
		/// strings.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FormKS));
			this.contextMenuTable = new ContextMenuStrip(this.components);
			this.toolContextBOMDialog = new ToolStripMenuItem();
			this.toolContextBOMView = new ToolStripMenuItem();
			this.toolStrip1 = new ToolStrip();
			this.toolAdd = new ToolStripButton();
			this.toolDel = new ToolStripButton();
			this.toolStripSeparator1 = new ToolStripSeparator();
			this.toolRefresh = new ToolStripButton();
			this.statusStrip1 = new StatusStrip();
			this.statusInfo = new ToolStripStatusLabel();
			this.statusCount = new ToolStripStatusLabel();
			this.splitContainerV = new SplitContainer();
			this.list = new ListBox();
			this.grid = new DataGridView();
			this.contextMenuTable.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			((ISupportInitialize)this.splitContainerV).BeginInit();
			this.splitContainerV.Panel1.SuspendLayout();
			this.splitContainerV.Panel2.SuspendLayout();
			this.splitContainerV.SuspendLayout();
			((ISupportInitialize)this.grid).BeginInit();
			this.SuspendLayout();
			this.contextMenuTable.Items.AddRange(new ToolStripItem[]
				{
					this.toolContextBOMDialog,
					this.toolContextBOMView
				});
			this.contextMenuTable.Name = "contextMenuTable";
			this.contextMenuTable.ShowImageMargin = false;
			this.contextMenuTable.Size = new System.Drawing.Size(170, 70);
			this.toolContextBOMDialog.Name = "toolContextBOMDialog";
			this.toolContextBOMDialog.Size = new System.Drawing.Size(169, 22);
			this.toolContextBOMDialog.Text = "Перечни элементов...";
			this.toolContextBOMDialog.Click += this.toolContextBOMDialog_Click;
			this.toolContextBOMView.Name = "toolContextBOMView";
			this.toolContextBOMView.Size = new System.Drawing.Size(169, 22);
			this.toolContextBOMView.Text = "Просмотр перечня...";
			this.toolContextBOMView.Click += this.toolContextBOMView_Click;
			this.toolStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
			this.toolStrip1.Items.AddRange(new ToolStripItem[]
				{
					this.toolAdd,
					this.toolDel,
					this.toolStripSeparator1,
					this.toolRefresh
				});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(604, 39);
			this.toolStrip1.TabIndex = 5;
			this.toolStrip1.Text = "toolStrip1";
			this.toolAdd.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.toolAdd.Image = Properties.Resources.Document_2_Add;
			this.toolAdd.ImageTransparentColor = Color.Magenta;
			this.toolAdd.Name = "toolAdd";
			this.toolAdd.Size = new System.Drawing.Size(36, 36);
			this.toolAdd.Text = "Добавить изделие...";
			this.toolAdd.Click += this.toolAdd_Click;
			this.toolDel.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.toolDel.Image = (Image)resources.GetObject("toolDel.Image");
			this.toolDel.ImageTransparentColor = Color.Magenta;
			this.toolDel.Name = "toolDel";
			this.toolDel.Size = new System.Drawing.Size(36, 36);
			this.toolDel.Text = "Удалить изделие";
			this.toolDel.Click += this.toolDel_Click;
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 39);
			this.toolRefresh.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.toolRefresh.Image = (Image)resources.GetObject("toolRefresh.Image");
			this.toolRefresh.ImageTransparentColor = Color.Magenta;
			this.toolRefresh.Name = "toolRefresh";
			this.toolRefresh.Size = new System.Drawing.Size(36, 36);
			this.toolRefresh.Text = "Обновить";
			this.toolRefresh.Click += this.toolRefresh_Click;
			this.statusStrip1.Items.AddRange(new ToolStripItem[]
				{
					this.statusInfo,
					this.statusCount
				});
			this.statusStrip1.Location = new System.Drawing.Point(0, 242);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(604, 22);
			this.statusStrip1.TabIndex = 11;
			this.statusStrip1.Text = "statusStrip1";
			this.statusInfo.Name = "statusInfo";
			this.statusInfo.Size = new System.Drawing.Size(41, 17);
			this.statusInfo.Text = "Всего:";
			this.statusCount.Name = "statusCount";
			this.statusCount.Size = new System.Drawing.Size(13, 17);
			this.statusCount.Text = "0";
			this.splitContainerV.BorderStyle = BorderStyle.Fixed3D;
			this.splitContainerV.Dock = DockStyle.Fill;
			this.splitContainerV.Location = new System.Drawing.Point(0, 39);
			this.splitContainerV.Name = "splitContainerV";
			this.splitContainerV.Panel1.Controls.Add(this.list);
			this.splitContainerV.Panel2.Controls.Add(this.grid);
			this.splitContainerV.Size = new System.Drawing.Size(604, 203);
			this.splitContainerV.SplitterDistance = 180;
			this.splitContainerV.SplitterWidth = 2;
			this.splitContainerV.TabIndex = 12;
			this.list.Dock = DockStyle.Fill;
			this.list.FormattingEnabled = true;
			this.list.Location = new System.Drawing.Point(0, 0);
			this.list.Name = "list";
			this.list.Size = new System.Drawing.Size(176, 199);
			this.list.TabIndex = 0;
			this.list.SelectedIndexChanged += this.list_SelectedIndexChanged;
			this.grid.AllowUserToAddRows = false;
			this.grid.AllowUserToDeleteRows = false;
			this.grid.AllowUserToResizeRows = false;
			this.grid.BorderStyle = BorderStyle.Fixed3D;
			this.grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.grid.ContextMenuStrip = this.contextMenuTable;
			this.grid.Dock = DockStyle.Fill;
			this.grid.Location = new System.Drawing.Point(0, 0);
			this.grid.MultiSelect = false;
			this.grid.Name = "grid";
			this.grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.grid.Size = new System.Drawing.Size(418, 199);
			this.grid.TabIndex = 1;
			this.grid.CellValidating += this.grid_CellValidating;
			this.grid.CellValueChanged += this.grid_CellValueChanged;
			this.grid.CurrentCellChanged += this.grid_CurrentCellChanged;
			this.grid.DataError += this.grid_DataError;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(604, 264);
			this.Controls.Add(this.splitContainerV);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.toolStrip1);
			this.Icon = (Icon)resources.GetObject("$this.Icon");
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormKS";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Состав производственных заказов";
			this.Load += this.FormKS_Load;
			this.contextMenuTable.ResumeLayout(false);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.splitContainerV.Panel1.ResumeLayout(false);
			this.splitContainerV.Panel2.ResumeLayout(false);
			((ISupportInitialize)this.splitContainerV).EndInit();
			this.splitContainerV.ResumeLayout(false);
			((ISupportInitialize)this.grid).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

	}
}
