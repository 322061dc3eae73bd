/*
 * Shows the product catalog as a tree, with the selected product's properties and photo above and
 * its bill of materials in an editable grid below. Each tree selection runs tree_AfterSelect,
 * which sets the buttons from the user's edit grant, binds the product to the property grid and
 * refills the shared BOM list through RefreshBOM. Each committed grid cell goes straight to the
 * database through ComplectEdit. Adding, deleting, refreshing and importing reload from the
 * database and then reselect a product by ID through RefreshTree or RefreshBOM. Printing and
 * costing read the current product and the BOM list already loaded, and in modal use Select stores
 * the current product in SelectedProduct and closes with OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Comp
{
	/// <summary>
	/// Изделия: дерево изделий, свойства и фото изделия, его перечень элементов (добавление,
	/// изменение в таблице, удаление, импорт из CSV), печать перечня и калькуляции, выбор изделия.
	/// </summary>
	public class FormProducts : Form
	{
		/// <summary>
		/// Database access passed in by the caller; every load and save on this form goes through
		/// it.
		/// </summary>
		private ClassDB DB;
		/// <summary>
		/// Taken from FormMain.Conf: supplies the CSV separator, the report template names and the
		/// GOST switch used when printing.
		/// </summary>
		private ClassConfig Config;
		/// <summary>
		/// Set only by toolSelect_Click, so it stays null if the form is closed any other way.
		/// </summary>
		private ClassProduct _SelectedProduct;
		/// <summary>
		/// One list object for the form's whole life: RefreshBOM refills it for the current product
		/// and rebinds it, and the print methods read it as it was last loaded.
		/// </summary>
		private ClassList<ClassBOM> BOM;

		private IContainer components;
		private ToolStrip toolStrip1;
		private ToolStripButton toolAdd;
		private ToolStripButton toolDel;
		private ToolStripButton toolPhoto;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripButton toolBOMAdd;
		private ToolStripButton toolBOMDel;
		private ToolStripButton toolImport;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripButton toolView;
		private ToolStripButton toolPrint;
		private ToolStripButton toolCost;
		private ToolStripButton toolCostPrint;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStripButton toolRefresh;
		private ToolStripButton toolSelect;
		private StatusStrip statusStrip1;
		private ToolStripStatusLabel statusInfo;
		private ToolStripStatusLabel statusCount;
		private SplitContainer splitContainerV;
		private SplitContainer splitContainerH;
		private TreeView tree;
		private PropertyGrid propertyGrid;
		private PictureBox picPhoto;
		private DataGridView grid;

		// Выбранное изделие
		public ClassProduct SelectedProduct { get { return _SelectedProduct; } }

		/// <summary>
		/// The localized captions set here replace the designer texts, so InitializeComponent must
		/// run first.
		/// </summary>
		public FormProducts(ClassDB objDB)
		{
			InitializeComponent();
			this.Text = ClassLoc.Str("Products");
			toolAdd.Text = ClassLoc.Str("AddNewProduct") + "...";
			toolDel.Text = ClassLoc.St("Удалить изделие|Delete Product");
			toolPhoto.Text = ClassLoc.St("Фото изделия|Product Photo") + "...";
			toolBOMAdd.Text = ClassLoc.Str("AddComponent") + "...";
			toolBOMDel.Text = ClassLoc.St("Удалить компонент|Delete Component");
			toolImport.Text = ClassLoc.St("Импорт перечня из CSV|Import BOM from CSV") + "...";
			toolView.Text = ClassLoc.St("Просмотр перечня|Preview BOM");
			toolPrint.Text = ClassLoc.St("Печать перечня|Print BOM");
			toolCost.Text = ClassLoc.St("Просмотр калькуляции|Preview Costing");
			toolCostPrint.Text = ClassLoc.St("Печать калькуляции|Print Costing");
			toolRefresh.Text = ClassLoc.St("Обновить|Refresh");
			toolSelect.Text = ClassLoc.Str("Select");
			statusInfo.Text = ClassLoc.Str("InTotal");
			DB = objDB;
			Config = FormMain.Conf;
			BOM = new ClassList<ClassBOM>();
			ClassUI.AdjustForm(this);
			ClassKeyPressed.ControlForm(Config, this);
		}

		private void FormProducts_Load(object sender, EventArgs e)
		{
			// Выбор доступен, только когда список открыт для выбора
			toolSelect.Visible = this.Modal;
			// Only adding needs setting here; the other buttons get their state on each selection
			// in tree_AfterSelect.
			toolAdd.Enabled = DB.Users.ActiveUser.GrantEditCatalogs;
			// With AutoGenerateColumns off, each column shows only the ClassBOM property named in
			// its DataPropertyName, e.g. the Name column shows PartName and Unit shows sUnit.
			grid.AutoGenerateColumns = false;
			grid.RowHeadersVisible = false;
			grid.Columns.Add("SN", ClassLoc.Str("NoP"));
			grid.Columns.Add("Position", ClassLoc.St("Позиция|RefDes"));
			grid.Columns.Add("Name", ClassLoc.Str("ComponentName"));
			grid.Columns.Add("Num", ClassLoc.Str("Qty"));
			grid.Columns.Add("Unit", ClassLoc.St("Ед.|Unit"));
			grid.Columns.Add("Note", ClassLoc.St("Примечание|Note"));
			grid.Columns.Add(new DataGridViewCheckBoxColumn() { Name = "Blocked", HeaderText = ClassLoc.St("Не ставить|Blocked") });
			grid.Columns["SN"].Width = 40;
			grid.Columns["Position"].Width = 120;
			grid.Columns["Name"].Width = 180;
			grid.Columns["Num"].Width = 50;
			grid.Columns["Unit"].Width = 40;
			grid.Columns["Note"].Width = 100;
			grid.Columns["Blocked"].Width = 70;
			grid.Columns["SN"].DataPropertyName = "SN";
			grid.Columns["Position"].DataPropertyName = "Position";
			grid.Columns["Name"].DataPropertyName = "PartName";
			grid.Columns["Num"].DataPropertyName = "Num";
			grid.Columns["Unit"].DataPropertyName = "sUnit";
			grid.Columns["Note"].DataPropertyName = "Note";
			grid.Columns["Blocked"].DataPropertyName = "Blocked";
			grid.Columns["SN"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			grid.Columns["Num"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			// grid_CurrentCellChanged sets these same three columns read-only again after changing
			// grid.ReadOnly, so both places must list the same columns.
			grid.Columns["SN"].ReadOnly = true;
			grid.Columns["Name"].ReadOnly = true;
			grid.Columns["Unit"].ReadOnly = true;
			// Loads the tree with the root selected, which also fills the BOM grid through
			// tree_AfterSelect.
			RefreshTree(0);
		}

		// Загрузка дерева изделий; ID - изделие, которое сделать текущим
		private void RefreshTree(int ID)
		{
			// Rereads DB.Products from the database first, then copies its node hierarchy into the
			// view.
			DB.ProductsLoad();
			// BeginUpdate and EndUpdate stop redrawing while the nodes are rebuilt.
			tree.BeginUpdate();
			tree.Nodes.Clear();
			ClassTree.CopyNode(DB.Products.Node, tree.Nodes);
			// Uses tree.Nodes[0] without a check, so the copied hierarchy must have at least one
			// root node.
			tree.Nodes[0].Expand();
			tree.EndUpdate();
			// Node keys are "z" followed by the product ID, so ID 15 finds key "z15" anywhere
			// below the root; if no node has the key, e.g. after a delete passes 0, the root is
			// selected instead.
			TreeNode[] found = tree.Nodes[0].Nodes.Find("z" + ID.ToString(), true);
			tree.SelectedNode = found.Length > 0 ? found[0] : tree.Nodes[0];
			statusCount.Text = DB.Products.Count.ToString();
			// Called directly so that the buttons, property grid, photo and BOM are refreshed even
			// if no AfterSelect event fired for the new selection.
			tree_AfterSelect(null, null);
		}

		/// <summary>
		/// Null when nothing is selected or when the selected node's Tag holds no ClassProduct.
		/// </summary>
		private ClassProduct Current { get { return tree.SelectedNode == null ? null : tree.SelectedNode.Tag as ClassProduct; } }

		/// <summary>
		/// Also called directly with null arguments, so it must not use sender or e.
		/// </summary>
		private void tree_AfterSelect(object sender, TreeViewEventArgs e)
		{
			ClassProduct product = Current;
			bool row = product != null;
			// Editing needs both a product and the edit grant; viewing, printing and selecting
			// need only a product.
			bool edit = row && DB.Users.ActiveUser.GrantEditCatalogs;
			toolDel.Enabled = edit;
			toolPhoto.Enabled = edit;
			toolBOMAdd.Enabled = edit;
			toolImport.Enabled = edit;
			toolView.Enabled = row;
			toolPrint.Enabled = row;
			toolCost.Enabled = row;
			toolCostPrint.Enabled = row;
			toolSelect.Enabled = row;
			propertyGrid.SelectedObject = product;
			propertyGrid.Enabled = edit;
			picPhoto.Image = row ? product.Img.Photo : null;
			// The BOM is reloaded on every selection change, so the grid always shows the current
			// product's components.
			RefreshBOM();
		}

		// Перечень элементов текущего изделия
		private void RefreshBOM()
		{
			// Refills the same BOM list in place for the product's ID; with no current product the
			// list is emptied and the grid shows no rows.
			if (Current != null) DB.ComplectLoadByProduct(Current.ID, false, true, false, BOM);
			else BOM.Clear();
			// Nulling the source first makes the grid rebind, since the list assigned next is the
			// same object it already holds.
			grid.DataSource = null;
			grid.DataSource = BOM;
			// Recomputes the delete button and read-only state for whichever row the rebind left
			// current.
			grid_CurrentCellChanged(null, null);
		}

		private void grid_CurrentCellChanged(object sender, EventArgs e)
		{
			// Without a current row or without the edit grant the whole grid turns read-only and
			// BOM delete is disabled.
			bool edit = grid.CurrentRow != null && DB.Users.ActiveUser.GrantEditCatalogs;
			toolBOMDel.Enabled = edit;
			grid.ReadOnly = !edit;
			if (edit)
			{
				grid.Columns["SN"].ReadOnly = true;
				grid.Columns["Name"].ReadOnly = true;
				grid.Columns["Unit"].ReadOnly = true;
			}
		}

		private void toolAdd_Click(object sender, EventArgs e)
		{
			ClassProduct product = new ClassProduct();
			product.Name = ClassLoc.St("Новое изделие|New Product");
			// ProductAdd returns the new ID and 0 on failure; the tree is refreshed either way,
			// and with 0 the root ends up selected.
			int ID = DB.ProductAdd(product);
			if (ID == 0)
			{
				MessageBox.Show(ClassLoc.Str("OperationFailed"), ClassLoc.Str("Add"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			RefreshTree(ID);
			// Focus moves to the property grid so the new product's default name can be changed at
			// once.
			propertyGrid.Focus();
		}

		private void toolDel_Click(object sender, EventArgs e)
		{
			// Button2 makes No the default answer.
			DialogResult r = MessageBox.Show(ClassLoc.Str("DeletedPermanently") + Environment.NewLine + ClassLoc.Str("ConfirmationRequired"), ClassLoc.Str("Delete"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
			if (r != DialogResult.Yes) return;
			// Current is used without a null check; toolDel is enabled only while a product is
			// selected.
			if (!DB.ProductDel(Current.ID))
			{
				MessageBox.Show(ClassLoc.Str("OperationFailed"), ClassLoc.Str("Delete"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			// After a delete the selection returns to the root.
			RefreshTree(0);
		}

		// Изменены свойства изделия
		private void propertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
		{
			// The property grid has already written the new value into Current; the whole product
			// is saved, and the tree node is renamed afterwards even if saving failed.
			if (!DB.ProductEdit(Current))
			{
				MessageBox.Show(ClassLoc.Str("OperationFailed"), ClassLoc.Str("Save"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			tree.SelectedNode.Text = Current.Name;
		}

		private void toolPhoto_Click(object sender, EventArgs e)
		{
			OpenFileDialog dlg = new OpenFileDialog();
			// The same pattern stands on both sides of the bar, so the dialog lists only these
			// image extensions.
			dlg.Filter = "*.jpg;*.jpeg;*.png;*.bmp;*.gif|*.jpg;*.jpeg;*.png;*.bmp;*.gif";
			if (dlg.ShowDialog(this) != DialogResult.OK) return;
			// The whole file is read into memory and put into the product object before saving, so
			// the preview shows the new photo even when the database save fails.
			byte[] img = File.ReadAllBytes(dlg.FileName);
			Current.Img.olePhoto = img;
			if (!DB.ProductPhotoSave(Current.ID, img))
			{
				MessageBox.Show(ClassLoc.Str("OperationFailed"), ClassLoc.Str("Save"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			picPhoto.Image = Current.Img.Photo;
			// Repaints the property grid after the product's image data changed.
			propertyGrid.Refresh();
		}

		// Компонент в перечень элементов
		private void toolBOMAdd_Click(object sender, EventArgs e)
		{
			// Component picker; only an OK result adds a line.
			FormComponents frm = new FormComponents(DB, Config);
			if (frm.ShowDialog(this) != DialogResult.OK) return;
			ClassBOM item = new ClassBOM();
			item.Product = Current.ID;
			item.Comp = frm.SelectedComponent;
			// Each new line starts at quantity 1; grid_CellValidating keeps later edits at 1 or
			// more.
			item.Num = 1;
			if (!DB.ComplectAdd(item))
			{
				MessageBox.Show(ClassLoc.Str("OperationFailed"), ClassLoc.Str("Add"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			RefreshBOM();
		}

		private void toolBOMDel_Click(object sender, EventArgs e)
		{
			DialogResult r = MessageBox.Show(ClassLoc.Str("DeletedPermanently") + Environment.NewLine + ClassLoc.Str("ConfirmationRequired"), ClassLoc.Str("Delete"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
			if (r != DialogResult.Yes) return;
			// The record ID comes from the row's bound ClassBOM; toolBOMDel is enabled only while
			// there is a current row.
			if (!DB.ComplectDel(((ClassBOM)grid.CurrentRow.DataBoundItem).ID))
			{
				MessageBox.Show(ClassLoc.Str("OperationFailed"), ClassLoc.Str("Delete"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			RefreshBOM();
		}

		// Импорт перечня элементов из CSV
		private void toolImport_Click(object sender, EventArgs e)
		{
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Filter = ClassLoc.Str("AllFilesCsv");
			if (dlg.ShowDialog(this) != DialogResult.OK) return;
			ClassImport import = new ClassImport();
			// The import template is looked up by the entity name "BOM"; CheckFile tests the file
			// with the configured separator and CheckReady the template, and if either fails
			// nothing is written.
			int index = import.GetEntityIndexByName("BOM");
			if (!import.CheckFile(dlg.FileName, Config.SymbolCSV) || !import.CheckReady(index))
			{
				MessageBox.Show(ClassLoc.Str("OperationImpossible"), ClassLoc.St("Импорт данных|Import"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			// Lines are imported into the current product; on failure no message is shown here,
			// and the BOM is reloaded in both cases.
			if (import.ImportBOM(dlg.FileName, Config.SymbolCSV, DB, Current))
			{
				MessageBox.Show(ClassLoc.Str("OperationComplete") + Environment.NewLine + ClassLoc.St("Записей сохранено|Records saved") + ": " + import.RecSaved.ToString(), ClassLoc.St("Импорт данных|Import"), MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			RefreshBOM();
		}

		private void grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			// Header cells report row index -1 and are ignored.
			if (e.RowIndex < 0) return;
			// Each committed cell edit saves its whole ClassBOM line at once; there is no separate
			// save step.
			if (!DB.ComplectEdit((ClassBOM)grid.Rows[e.RowIndex].DataBoundItem))
			{
				MessageBox.Show(ClassLoc.Str("OperationFailed"), ClassLoc.Str("Save"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		// Флажок сохраняется сразу, не дожидаясь ухода из ячейки
		private void grid_CurrentCellDirtyStateChanged(object sender, EventArgs e)
		{
			// Committing raises CellValueChanged, which then saves the line.
			if (grid.CurrentCell is DataGridViewCheckBoxCell) grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
		}

		private void grid_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
		{
			// Only the quantity column is checked: "3" passes, while "0", "-2" or "abc" cancel and
			// keep the user in the cell.
			if (grid.Columns[e.ColumnIndex].Name != "Num") return;
			int val;
			if (!int.TryParse(e.FormattedValue.ToString(), out val) || val < 1) e.Cancel = true;
		}

		private void grid_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			// Raised when the grid cannot convert or store a value; Cancel keeps the edit open.
			MessageBox.Show(ClassLoc.St("Недопустимые данные|The data is invalid"), ClassLoc.St("Ввод данных|Data input"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			e.Cancel = true;
		}

		private void toolView_Click(object sender, EventArgs e)
		{
			PrintBOM(true);
		}

		private void toolPrint_Click(object sender, EventArgs e)
		{
			PrintBOM(false);
		}

		private void toolCost_Click(object sender, EventArgs e)
		{
			PrintCost(true);
		}

		private void toolCostPrint_Click(object sender, EventArgs e)
		{
			PrintCost(false);
		}

		// Перечень элементов текущего изделия: по ГОСТ (рамка) или по шаблону ReportBOM
		private void PrintBOM(bool OnlyPreview)
		{
			bool res;
			// With Config.GOST set the framed layout class prints directly; otherwise the
			// ReportBOM template is loaded, and a template that fails to load counts as failure.
			if (Config.GOST)
			{
				ClassPrintElG printElG = new ClassPrintElG(Config);
				// ToList hands the printer a copy of the lines as loaded at the last refresh.
				res = OnlyPreview ? printElG.Preview(Current, BOM.ToList()) : printElG.Print(Current, BOM.ToList());
			}
			else
			{
				Lorsarix.Report report = ClassPrint.LoadReport(Config.ReportBOM);
				res = report != null && new ClassPrintEl(Config).Print(OnlyPreview, report, Current, BOM.ToList());
			}
			// Every failure, including a missing template, gets the same printer message, titled
			// Preview or Print.
			if (!res)
			{
				MessageBox.Show(ClassLoc.Str("PrinterNotAvailable"), ClassLoc.Str(OnlyPreview ? "Preview" : "Print"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		// Калькуляция текущего изделия по шаблону ReportProductCosting
		private void PrintCost(bool OnlyPreview)
		{
			Lorsarix.Report report = ClassPrint.LoadReport(Config.ReportProductCosting);
			// Cost is recalculated on the product before the report is built, even when the
			// template failed to load.
			Current.CalcCost();
			if (report == null || !new ClassPrintCa(Config).Print(OnlyPreview, report, Current))
			{
				MessageBox.Show(ClassLoc.Str("PrinterNotAvailable"), ClassLoc.Str(OnlyPreview ? "Preview" : "Print"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		private void tree_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			// Double-click selects only under the same conditions as the Select button: modal mode
			// and a product selected.
			if (toolSelect.Visible && toolSelect.Enabled) toolSelect.PerformClick();
		}

		private void toolRefresh_Click(object sender, EventArgs e)
		{
			// Keeps the current product selected after the reload if its node still exists.
			RefreshTree(Current == null ? 0 : Current.ID);
		}

		private void toolSelect_Click(object sender, EventArgs e)
		{
			// The caller reads SelectedProduct after ShowDialog returns OK.
			_SelectedProduct = Current;
			this.DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Frees the designer components; child controls are disposed by the base Form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Layout: toolbar on top, status bar at the bottom, and a vertical splitter with the tree
		/// on the left and a horizontal splitter on the right holding the property grid and photo
		/// above the BOM grid; the texts set here are replaced by localized ones in the
		/// constructor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FormProducts));
			this.toolStrip1 = new ToolStrip();
			this.toolAdd = new ToolStripButton();
			this.toolDel = new ToolStripButton();
			this.toolPhoto = new ToolStripButton();
			this.toolStripSeparator1 = new ToolStripSeparator();
			this.toolBOMAdd = new ToolStripButton();
			this.toolBOMDel = new ToolStripButton();
			this.toolImport = new ToolStripButton();
			this.toolStripSeparator2 = new ToolStripSeparator();
			this.toolView = new ToolStripButton();
			this.toolPrint = new ToolStripButton();
			this.toolCost = new ToolStripButton();
			this.toolCostPrint = new ToolStripButton();
			this.toolStripSeparator3 = new ToolStripSeparator();
			this.toolRefresh = new ToolStripButton();
			this.toolSelect = new ToolStripButton();
			this.statusStrip1 = new StatusStrip();
			this.statusInfo = new ToolStripStatusLabel();
			this.statusCount = new ToolStripStatusLabel();
			this.splitContainerV = new SplitContainer();
			this.splitContainerH = new SplitContainer();
			this.tree = new TreeView();
			this.propertyGrid = new PropertyGrid();
			this.picPhoto = new PictureBox();
			this.grid = new DataGridView();
			this.toolStrip1.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			((ISupportInitialize)(this.splitContainerV)).BeginInit();
			this.splitContainerV.Panel1.SuspendLayout();
			this.splitContainerV.Panel2.SuspendLayout();
			this.splitContainerV.SuspendLayout();
			((ISupportInitialize)(this.splitContainerH)).BeginInit();
			this.splitContainerH.Panel1.SuspendLayout();
			this.splitContainerH.Panel2.SuspendLayout();
			this.splitContainerH.SuspendLayout();
			((ISupportInitialize)(this.picPhoto)).BeginInit();
			((ISupportInitialize)(this.grid)).BeginInit();
			this.SuspendLayout();
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange(new ToolStripItem[] {
			this.toolAdd,
			this.toolDel,
			this.toolPhoto,
			this.toolStripSeparator1,
			this.toolBOMAdd,
			this.toolBOMDel,
			this.toolImport,
			this.toolStripSeparator2,
			this.toolView,
			this.toolPrint,
			this.toolCost,
			this.toolCostPrint,
			this.toolStripSeparator3,
			this.toolRefresh,
			this.toolSelect});
			this.toolStrip1.Location = new Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new Size(1064, 39);
			this.toolStrip1.TabIndex = 0;
			// 
			// toolAdd
			// 
			this.toolAdd.DisplayStyle = ToolStripItemDisplayStyle.Text;
			this.toolAdd.Name = "toolAdd";
			this.toolAdd.Size = new Size(36, 36);
			this.toolAdd.Text = "Добавить изделие...";
			this.toolAdd.Click += new EventHandler(this.toolAdd_Click);
			// 
			// toolDel
			// 
			this.toolDel.DisplayStyle = ToolStripItemDisplayStyle.Text;
			this.toolDel.Name = "toolDel";
			this.toolDel.Size = new Size(36, 36);
			this.toolDel.Text = "Удалить изделие";
			this.toolDel.Click += new EventHandler(this.toolDel_Click);
			// 
			// toolPhoto
			// 
			this.toolPhoto.DisplayStyle = ToolStripItemDisplayStyle.Text;
			this.toolPhoto.Name = "toolPhoto";
			this.toolPhoto.Size = new Size(36, 36);
			this.toolPhoto.Text = "Фото изделия...";
			this.toolPhoto.Click += new EventHandler(this.toolPhoto_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new Size(6, 39);
			// 
			// toolBOMAdd
			// 
			this.toolBOMAdd.DisplayStyle = ToolStripItemDisplayStyle.Text;
			this.toolBOMAdd.Name = "toolBOMAdd";
			this.toolBOMAdd.Size = new Size(36, 36);
			this.toolBOMAdd.Text = "Добавить компонент...";
			this.toolBOMAdd.Click += new EventHandler(this.toolBOMAdd_Click);
			// 
			// toolBOMDel
			// 
			this.toolBOMDel.DisplayStyle = ToolStripItemDisplayStyle.Text;
			this.toolBOMDel.Name = "toolBOMDel";
			this.toolBOMDel.Size = new Size(36, 36);
			this.toolBOMDel.Text = "Удалить компонент";
			this.toolBOMDel.Click += new EventHandler(this.toolBOMDel_Click);
			// 
			// toolImport
			// 
			this.toolImport.DisplayStyle = ToolStripItemDisplayStyle.Text;
			this.toolImport.Name = "toolImport";
			this.toolImport.Size = new Size(36, 36);
			this.toolImport.Text = "Импорт перечня из CSV...";
			this.toolImport.Click += new EventHandler(this.toolImport_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new Size(6, 39);
			// 
			// toolView
			// 
			this.toolView.DisplayStyle = ToolStripItemDisplayStyle.Text;
			this.toolView.Name = "toolView";
			this.toolView.Size = new Size(36, 36);
			this.toolView.Text = "Просмотр перечня";
			this.toolView.Click += new EventHandler(this.toolView_Click);
			// 
			// toolPrint
			// 
			this.toolPrint.DisplayStyle = ToolStripItemDisplayStyle.Text;
			this.toolPrint.Name = "toolPrint";
			this.toolPrint.Size = new Size(36, 36);
			this.toolPrint.Text = "Печать перечня";
			this.toolPrint.Click += new EventHandler(this.toolPrint_Click);
			// 
			// toolCost
			// 
			this.toolCost.DisplayStyle = ToolStripItemDisplayStyle.Text;
			this.toolCost.Name = "toolCost";
			this.toolCost.Size = new Size(36, 36);
			this.toolCost.Text = "Просмотр калькуляции";
			this.toolCost.Click += new EventHandler(this.toolCost_Click);
			// 
			// toolCostPrint
			// 
			this.toolCostPrint.DisplayStyle = ToolStripItemDisplayStyle.Text;
			this.toolCostPrint.Name = "toolCostPrint";
			this.toolCostPrint.Size = new Size(36, 36);
			this.toolCostPrint.Text = "Печать калькуляции";
			this.toolCostPrint.Click += new EventHandler(this.toolCostPrint_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new Size(6, 39);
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
			this.statusStrip1.Location = new Point(0, 479);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new Size(1064, 22);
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
			// splitContainerV
			// 
			this.splitContainerV.Dock = DockStyle.Fill;
			this.splitContainerV.Location = new Point(0, 39);
			this.splitContainerV.Name = "splitContainerV";
			this.splitContainerV.Panel1.Controls.Add(this.tree);
			this.splitContainerV.Panel2.Controls.Add(this.splitContainerH);
			this.splitContainerV.Size = new Size(1064, 440);
			this.splitContainerV.SplitterDistance = 220;
			this.splitContainerV.SplitterWidth = 2;
			this.splitContainerV.TabIndex = 1;
			// 
			// splitContainerH
			// 
			this.splitContainerH.Dock = DockStyle.Fill;
			this.splitContainerH.Location = new Point(0, 0);
			this.splitContainerH.Name = "splitContainerH";
			this.splitContainerH.Orientation = Orientation.Horizontal;
			this.splitContainerH.Panel1.Controls.Add(this.propertyGrid);
			this.splitContainerH.Panel1.Controls.Add(this.picPhoto);
			this.splitContainerH.Panel2.Controls.Add(this.grid);
			this.splitContainerH.Size = new Size(842, 440);
			this.splitContainerH.SplitterDistance = 180;
			this.splitContainerH.SplitterWidth = 2;
			this.splitContainerH.TabIndex = 0;
			// 
			// tree
			// 
			this.tree.Dock = DockStyle.Fill;
			this.tree.HideSelection = false;
			this.tree.Location = new Point(0, 0);
			this.tree.Name = "tree";
			this.tree.Size = new Size(220, 440);
			this.tree.TabIndex = 0;
			this.tree.AfterSelect += new TreeViewEventHandler(this.tree_AfterSelect);
			this.tree.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(this.tree_NodeMouseDoubleClick);
			// 
			// propertyGrid
			// 
			this.propertyGrid.Dock = DockStyle.Fill;
			this.propertyGrid.HelpVisible = false;
			this.propertyGrid.Location = new Point(0, 0);
			this.propertyGrid.Name = "propertyGrid";
			this.propertyGrid.PropertySort = PropertySort.NoSort;
			this.propertyGrid.Size = new Size(682, 180);
			this.propertyGrid.TabIndex = 0;
			this.propertyGrid.ToolbarVisible = false;
			this.propertyGrid.PropertyValueChanged += new PropertyValueChangedEventHandler(this.propertyGrid_PropertyValueChanged);
			// 
			// picPhoto
			// 
			this.picPhoto.BorderStyle = BorderStyle.Fixed3D;
			this.picPhoto.Dock = DockStyle.Right;
			this.picPhoto.Location = new Point(682, 0);
			this.picPhoto.Name = "picPhoto";
			this.picPhoto.Size = new Size(160, 180);
			this.picPhoto.SizeMode = PictureBoxSizeMode.Zoom;
			this.picPhoto.TabIndex = 1;
			this.picPhoto.TabStop = false;
			// 
			// grid
			// 
			this.grid.AllowUserToAddRows = false;
			this.grid.AllowUserToDeleteRows = false;
			this.grid.AllowUserToResizeRows = false;
			this.grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.grid.Dock = DockStyle.Fill;
			this.grid.Location = new Point(0, 0);
			this.grid.MultiSelect = false;
			this.grid.Name = "grid";
			this.grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.grid.Size = new Size(842, 258);
			this.grid.TabIndex = 0;
			this.grid.CellValidating += new DataGridViewCellValidatingEventHandler(this.grid_CellValidating);
			this.grid.CellValueChanged += new DataGridViewCellEventHandler(this.grid_CellValueChanged);
			this.grid.CurrentCellChanged += new EventHandler(this.grid_CurrentCellChanged);
			this.grid.CurrentCellDirtyStateChanged += new EventHandler(this.grid_CurrentCellDirtyStateChanged);
			this.grid.DataError += new DataGridViewDataErrorEventHandler(this.grid_DataError);
			// 
			// FormProducts
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(1064, 501);
			this.Controls.Add(this.splitContainerV);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.toolStrip1);
			this.Icon = (Icon)resources.GetObject("$this.Icon");
			this.MinimizeBox = false;
			this.Name = "FormProducts";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Изделия";
			this.Load += new EventHandler(this.FormProducts_Load);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.splitContainerV.Panel1.ResumeLayout(false);
			this.splitContainerV.Panel2.ResumeLayout(false);
			((ISupportInitialize)(this.splitContainerV)).EndInit();
			this.splitContainerV.ResumeLayout(false);
			this.splitContainerH.Panel1.ResumeLayout(false);
			this.splitContainerH.Panel2.ResumeLayout(false);
			((ISupportInitialize)(this.splitContainerH)).EndInit();
			this.splitContainerH.ResumeLayout(false);
			((ISupportInitialize)(this.picPhoto)).EndInit();
			((ISupportInitialize)(this.grid)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
