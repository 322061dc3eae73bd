/*
 * A window that browses the component catalog: a category tree on the left and, on the right, a
 * grid bound to the shared Comps list. Selecting a tree node reloads Comps through RefreshTable,
 * which also re-enables the buttons for the new current row; the search box reloads Comps by name
 * instead. Every change to a category or component goes through DB and is followed by reloading
 * groups and rebuilding the tree or table, so the view is re-read rather than patched. Edit rights
 * come from the active user's GrantEditCatalogs and are checked again on each selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Comp
{
	/// <summary>
	/// Справочник компонентов: дерево категорий (DB.Groups) и компоненты выбранной категории.
	/// Другие формы открывают его для выбора: после OK выбранный компонент в SelectedComponent.
	/// </summary>
	public class FormComponents : Form
	{
		/// <summary>
		/// Data access for groups, components, stock and reports, supplied by the caller and used
		/// for every load and change.
		/// </summary>
		private ClassDB DB;
		/// <summary>
		/// Settings read here for automatic codes and report file names.
		/// </summary>
		private ClassConfig Config;
		// Компоненты выбранной категории или найденные по имени
		private ClassList<ClassComponent> Comps;
		/// <summary>
		/// Set only by toolSelect_Click, just before the form closes with OK; it stays null
		/// otherwise.
		/// </summary>
		private ClassComponent _SelectedComponent;
		public ClassComponent SelectedComponent { get { return _SelectedComponent; } }

		/// <summary>
		/// Stays null unless something is added to it; Dispose checks for that.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private ToolStrip toolStrip1;
		private ToolStripButton toolAdd;
		private ToolStripButton toolEdit;
		private ToolStripButton toolDel;
		private ToolStripSeparator toolStripSeparator1;
		private ContextMenuStrip contextTree;
		private ToolStripMenuItem toolGroupAdd;
		private ToolStripMenuItem toolGroupEdit;
		private ToolStripMenuItem toolGroupDel;
		private ToolStripTextBox toolSearch;
		private ToolStripButton toolFind;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStripButton toolAlt;
		private ToolStripDropDownButton toolUsed;
		private ToolStripSeparator toolStripSeparator5;
		private ToolStripButton toolView;
		private ToolStripButton toolPrint;
		private ToolStripSeparator toolStripSeparator4;
		private ToolStripButton toolSelect;
		private SplitContainer splitContainer1;
		private TreeView tree;
		private DataGridView grid;
		private StatusStrip statusStrip1;
		private ToolStripStatusLabel statusInfo;
		private ToolStripStatusLabel statusCount;

		public FormComponents(ClassDB objDB, ClassConfig objConfig)
		{
			// Controls must exist before their texts are replaced below; the designer's Russian
			// texts are only defaults.
			InitializeComponent();
			DB = objDB;
			Config = objConfig;
			Comps = new ClassList<ClassComponent>();

			Text = ClassLoc.Str("ComponentsCatalog");
			toolAdd.Text = ClassLoc.St("Добавить|Add") + "...";
			toolEdit.Text = ClassLoc.St("Изменить|Edit") + "...";
			toolDel.Text = ClassLoc.Str("Delete");
			toolGroupAdd.Text = ClassLoc.Str("AddNewCategory") + "...";
			toolGroupEdit.Text = ClassLoc.St("Изменить категорию|Edit Category") + "...";
			toolGroupDel.Text = ClassLoc.St("Удалить категорию|Delete Category");
			toolSearch.ToolTipText = ClassLoc.Str("EnterNameComponentSearch");
			// Mono даёт полю в панели ширину по тексту (пустое - нулевую): ширина держится минимумом
			toolSearch.TextBox.MinimumSize = new System.Drawing.Size(120, 0);
			toolFind.Text = ClassLoc.Str("Find");
			toolAlt.Text = ClassLoc.St("Аналоги|Alternatives") + "...";
			toolUsed.Text = ClassLoc.St("Применяемость|Where Used");
			// Both drop-down items share PrintUsed and differ only in preview versus printing.
			toolUsed.DropDownItems.Add(ClassLoc.Str("Preview") + "...", null, (s, e) => PrintUsed(true));
			toolUsed.DropDownItems.Add(ClassLoc.Str("Print") + "...", null, (s, e) => PrintUsed(false));
			toolView.Text = ClassLoc.Str("Preview") + "...";
			toolPrint.Text = ClassLoc.Str("Print") + "...";
			toolSelect.Text = ClassLoc.Str("Select");
			statusInfo.Text = ClassLoc.Str("TotalComponents");

			ClassUI.AdjustForm(this);
			ClassKeyPressed.ControlForm(Config, this);
		}

		private void FormComponents_Load(object sender, EventArgs e)
		{
			// Category add, edit and delete live in the tree's context menu; edit and delete are
			// narrowed again in tree_AfterSelect to non-root nodes.
			bool edit = DB.Users.ActiveUser.GrantEditCatalogs;
			toolAdd.Enabled = edit;
			toolGroupAdd.Enabled = edit;
			toolGroupEdit.Enabled = edit;
			toolGroupDel.Enabled = edit;
			// Выбор нужен, только когда справочник открыт другой формой
			toolSelect.Visible = MdiParent == null;

			// Columns are defined by hand and automatic generation is off, so binding Comps adds
			// no extra columns; this must happen before DataSource is set.
			grid.AutoGenerateColumns = false;
			grid.RowHeadersVisible = false;
			// The last argument of each call names the ClassComponent property the column shows,
			// for example Name for CompName.
			AddColumn("Code", ClassLoc.St("Код|ID"), "Code", 60);
			AddColumn("CompName", ClassLoc.Str("ComponentName"), "Name", 180);
			AddColumn("Group", ClassLoc.Str("Category"), "GroupName", 100);
			AddColumn("Body", ClassLoc.Str("Package"), "BodyName", 70);
			AddColumn("Manufact", ClassLoc.Str("Manufacturer"), "ManufactName", 100);
			AddColumn("PartNumber", ClassLoc.Str("PartNumber"), "PartNumber", 100);
			AddColumn("OrderCode", ClassLoc.Str("OrderCode"), "sOrderCodes", 100);
			AddColumn("Unit", ClassLoc.St("Ед.|Unit"), "sUnit", 40);
			AddColumn("Store", ClassLoc.Str("Storage"), "StoreName", 80);
			AddColumn("Description", ClassLoc.Str("Description"), "Description", 200);
			grid.DataSource = Comps;

			// Selecting the root here fires tree_AfterSelect, which fills the grid for the first
			// time.
			RefreshTree(0);
		}

		private void AddColumn(string name, string text, string property, int width)
		{
			// The column is added and then looked up again by its name, so names must be unique.
			grid.Columns.Add(name, text);
			grid.Columns[name].DataPropertyName = property;
			grid.Columns[name].Width = width;
		}

		// Дерево категорий; выделяется категория groupID (0 - корень)
		private void RefreshTree(int groupID)
		{
			tree.Nodes.Clear();
			// The tree is rebuilt from DB.Groups, so callers reload the groups first whenever
			// categories have changed.
			ClassTree.CopyNode(DB.Groups.Node, tree.Nodes);
			// The code assumes the copied tree always has a root node at index 0.
			tree.Nodes[0].Expand();
			// Nodes are found by a key made of "z" and the category ID, searching the whole depth;
			// with no match, for example after a failed add that returns ID 0, the root is
			// selected.
			TreeNode[] found = tree.Nodes.Find("z" + groupID, true);
			tree.SelectedNode = found.Length > 0 ? found[0] : tree.Nodes[0];
		}

		// Выбранная категория или null для корня
		private ClassGroup SelectedGroup
		{
			// The root node's Tag is not a ClassGroup, so the as cast yields null for it.
			get { return tree.SelectedNode == null ? null : tree.SelectedNode.Tag as ClassGroup; }
		}

		// Компоненты выбранной категории и её подкатегорий; при поиске - по части имени
		private void RefreshTable(bool search)
		{
			// Change notifications are held off while the list is refilled, and ResetBindings then
			// redraws the grid once.
			Comps.RaiseListChangedEvents = false;
			Comps.Clear();
			ClassFilter filter = new ClassFilter();
			if (search)
			{
				filter.IsName = true;
				// A search ignores the selected category and matches on the trimmed text.
				filter.CompName = toolSearch.Text.Trim();
				DB.ComponentsLoad(filter, Comps);
			}
			else if (SelectedGroup == null)
			{
				// An empty filter loads every component when the root is selected.
				DB.ComponentsLoad(filter, Comps);
			}
			else
			{
				filter.IsGroup = true;
				filter.GroupID = SelectedGroup.ID;
				DB.ComponentsLoad(filter, Comps);
				// Both loads add to the same list: first the category's own components, then those
				// found by parent ID.
				DB.ComponentsLoadByParent(SelectedGroup.ID, Comps);
			}
			Comps.RaiseListChangedEvents = true;
			Comps.ResetBindings();
			statusCount.Text = Comps.Count.ToString();
			// Called directly so the button states match the reloaded list and its current row.
			grid_CurrentCellChanged(null, null);
		}

		// Выбранный компонент таблицы
		private ClassComponent Current
		{
			// Null when the grid is empty or has no current row.
			get { return grid.CurrentRow == null ? null : grid.CurrentRow.DataBoundItem as ClassComponent; }
		}

		private void tree_AfterSelect(object sender, TreeViewEventArgs e)
		{
			bool edit = DB.Users.ActiveUser.GrantEditCatalogs;
			// Editing or deleting is refused for the root, even for users with edit rights.
			toolGroupEdit.Enabled = edit && SelectedGroup != null;
			toolGroupDel.Enabled = edit && SelectedGroup != null;
			RefreshTable(false);
		}

		private void grid_CurrentCellChanged(object sender, EventArgs e)
		{
			bool edit = DB.Users.ActiveUser.GrantEditCatalogs;
			toolEdit.Enabled = edit && Current != null;
			toolDel.Enabled = edit && Current != null;
			toolAlt.Enabled = Current != null;
			toolUsed.Enabled = Current != null;
			toolSelect.Enabled = Current != null;
		}

		private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			// A negative index means the header was double-clicked.
			if (e.RowIndex < 0) return;
			// When the form was opened for picking, a double-click selects and closes; otherwise
			// it opens the editor if the user may edit.
			if (toolSelect.Visible) toolSelect.PerformClick();
			else if (toolEdit.Enabled) toolEdit.PerformClick();
		}

		private void toolFind_Click(object sender, EventArgs e)
		{
			// An empty box reloads the selected category instead of searching for every name.
			RefreshTable(toolSearch.Text.Trim() != "");
		}

		private void toolSearch_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter) toolFind.PerformClick();
		}

		private void toolSelect_Click(object sender, EventArgs e)
		{
			if (Current == null) return;
			// The caller reads the choice through SelectedComponent after ShowDialog returns OK.
			_SelectedComponent = Current;
			DialogResult = DialogResult.OK;
			Close();
		}

		private void toolGroupAdd_Click(object sender, EventArgs e)
		{
			ClassGroup group = new ClassGroup();
			// The new category goes under the selected one, or stays top-level when the root is
			// selected.
			if (SelectedGroup != null) group.Parent = SelectedGroup.ID;
			if (new FormPropertyEdit(group, ClassLoc.Str("AddNewCategory")).ShowDialog(this) != DialogResult.OK) return;
			// An ID of 0 marks failure; the tree is still reloaded and RefreshTree(0) then selects
			// the root.
			int id = DB.GroupAdd(group);
			if (id == 0) MessageBox.Show(ClassLoc.Str("OperationFailed"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			DB.GroupsLoad();
			RefreshTree(id);
		}

		private void toolGroupEdit_Click(object sender, EventArgs e)
		{
			ClassGroup group = SelectedGroup;
			if (group == null) return;
			// Категория правится на месте; без сохранения дерево перечитывается из БД
			if (new FormPropertyEdit(group, ClassLoc.Str("Category")).ShowDialog(this) == DialogResult.OK && !DB.GroupEdit(group))
				MessageBox.Show(ClassLoc.Str("OperationFailed"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			DB.GroupsLoad();
			// The ID is kept from the edited object so the same node is selected again after the
			// rebuild.
			RefreshTree(group.ID);
		}

		private void toolGroupDel_Click(object sender, EventArgs e)
		{
			ClassGroup group = SelectedGroup;
			if (group == null) return;
			// Подкатегории и компоненты ссылаются на категорию: такую не удалить
			RefreshTable(false);
			if (tree.SelectedNode.Nodes.Count > 0 || Comps.Count > 0)
			{
				MessageBox.Show(ClassLoc.Str("ImpossibleRemoveWith"), ClassLoc.Str("OperationImpossible"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			if (MessageBox.Show(ClassLoc.St("Удалить категорию|Delete category") + " '" + group.Name + "'?", ClassLoc.Str("ConfirmationRequired"),
				MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes) return;
			if (!DB.GroupDel(group.ID))
				MessageBox.Show(ClassLoc.Str("OperationFailed"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			DB.GroupsLoad();
			// The parent is selected after deletion; a top-level category's parent leads back to
			// the root through RefreshTree's fallback.
			RefreshTree(group.Parent);
		}

		private void toolAdd_Click(object sender, EventArgs e)
		{
			ClassComponent comp = new ClassComponent();
			if (SelectedGroup != null) comp.Group = SelectedGroup;
			// With automatic codes the next free code is put in before the editor opens, and the
			// user can still see it.
			if (Config.CompIDAuto) comp.Code = DB.ComponentsGetAutoCompID().ToString();
			if (new FormComponent(DB, comp).ShowDialog(this) != DialogResult.OK) return;
			// Rebuilding the tree on the component's category reloads the grid, so the new row
			// exists before SelectRow looks for it.
			RefreshTree(comp.Group.ID);
			SelectRow(comp.ID);
		}

		private void toolEdit_Click(object sender, EventArgs e)
		{
			ClassComponent comp = Current;
			if (comp == null) return;
			// The table is reloaded whatever the editor returns, since the component may have been
			// saved or changed in place.
			new FormComponent(DB, comp).ShowDialog(this);
			RefreshTable(false);
			SelectRow(comp.ID);
		}

		private void toolDel_Click(object sender, EventArgs e)
		{
			ClassComponent comp = Current;
			if (comp == null) return;
			// Компонент, лежащий на складе, удалить нельзя
			if (DB.StockCompCount(comp.ID) > 0)
			{
				MessageBox.Show(string.Format(ClassLoc.Str("ImpossibleWithComponents"), ClassLoc.Str("Delete")), ClassLoc.Str("OperationImpossible"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			if (MessageBox.Show(ClassLoc.St("Удалить компонент|Delete component") + " '" + comp.Name + "'?", ClassLoc.Str("ConfirmationRequired"),
				MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes) return;
			// The component's supplier links are removed only after the component itself was
			// deleted.
			if (DB.ComponentDel(comp.ID)) DB.ComSupDelByComp(comp.ID);
			else MessageBox.Show(ClassLoc.Str("OperationFailed"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			RefreshTable(false);
		}

		// Аналоги выбранного компонента
		private void toolAlt_Click(object sender, EventArgs e)
		{
			if (Current != null) new FormAlts(DB, Current).ShowDialog(this);
		}

		// Применяемость компонента в перечнях элементов изделий: просмотр или печать
		private void PrintUsed(bool preview)
		{
			if (Current == null) return;
			List<ClassRecPrim> recs = new List<ClassRecPrim>();
			// Records using the current component are collected first and handed to the report
			// with the component's name.
			DB.ComplectLoadByComponent(Current.ID, recs);
			Lorsarix.Report rep = ClassPrint.LoadReport(Config.ReportApplicabilityComponent);
			// A missing report file and a failed print both end in the same printer message.
			if (rep == null || !new ClassPrintPr(Config).Print(preview, rep, Current.Name, recs))
				MessageBox.Show(ClassLoc.Str("PrinterNotAvailable"), ClassLoc.Str(preview ? "Preview" : "Print"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}

		private void toolView_Click(object sender, EventArgs e)
		{
			PrintCatalog(true);
		}

		private void toolPrint_Click(object sender, EventArgs e)
		{
			PrintCatalog(false);
		}

		// Каталог компонентов таблицы, по категориям
		private void PrintCatalog(bool preview)
		{
			string caption = ClassLoc.Str(preview ? "Preview" : "Print");
			// With nothing in the grid no report is loaded at all.
			if (Comps.Count == 0)
			{
				MessageBox.Show(ClassLoc.Str(preview ? "NoDataForPreview" : "NoDataForPrint"), caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			ClassList<ClassComponent> list = new ClassList<ClassComponent>();
			// A sorted copy is printed, so the grid keeps its own order; for example components in
			// categories B and A print A first, then by name within each.
			foreach (ClassComponent comp in Comps.OrderBy(c => c.GroupName).ThenBy(c => c.Name)) list.Add(comp);
			Lorsarix.Report rep = ClassPrint.LoadReport(Config.ReportComponentsCatalog);
			if (rep == null || !new ClassPrintCo(Config).Print(preview, rep, list))
				MessageBox.Show(ClassLoc.Str("PrinterNotAvailable"), caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}

		// Сделать текущей строку компонента
		private void SelectRow(int id)
		{
			// A linear scan over the grid rows; with no match the current row stays as it was.
			foreach (DataGridViewRow row in grid.Rows)
				if (((ClassComponent)row.DataBoundItem).ID == id) { grid.CurrentCell = row.Cells[1]; break; }
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the controls and wires their events; the texts set here are replaced in the
		/// constructor.
		/// </summary>
		private void InitializeComponent()
		{
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolAdd = new System.Windows.Forms.ToolStripButton();
			this.toolEdit = new System.Windows.Forms.ToolStripButton();
			this.toolDel = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.contextTree = new System.Windows.Forms.ContextMenuStrip();
			this.toolGroupAdd = new System.Windows.Forms.ToolStripMenuItem();
			this.toolGroupEdit = new System.Windows.Forms.ToolStripMenuItem();
			this.toolGroupDel = new System.Windows.Forms.ToolStripMenuItem();
			this.toolSearch = new System.Windows.Forms.ToolStripTextBox();
			this.toolFind = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.toolAlt = new System.Windows.Forms.ToolStripButton();
			this.toolUsed = new System.Windows.Forms.ToolStripDropDownButton();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.toolView = new System.Windows.Forms.ToolStripButton();
			this.toolPrint = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.toolSelect = new System.Windows.Forms.ToolStripButton();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.tree = new System.Windows.Forms.TreeView();
			this.grid = new System.Windows.Forms.DataGridView();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.statusInfo = new System.Windows.Forms.ToolStripStatusLabel();
			this.statusCount = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStrip1.SuspendLayout();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			this.statusStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolAdd,
			this.toolEdit,
			this.toolDel,
			this.toolStripSeparator1,
			this.toolSearch,
			this.toolFind,
			this.toolStripSeparator3,
			this.toolAlt,
			this.toolUsed,
			this.toolStripSeparator5,
			this.toolView,
			this.toolPrint,
			this.toolStripSeparator4,
			this.toolSelect});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(884, 25);
			this.toolStrip1.TabIndex = 0;
			// 
			// toolAdd
			// 
			this.toolAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolAdd.Name = "toolAdd";
			this.toolAdd.Text = "Добавить...";
			this.toolAdd.Click += new System.EventHandler(this.toolAdd_Click);
			// 
			// toolEdit
			// 
			this.toolEdit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolEdit.Name = "toolEdit";
			this.toolEdit.Text = "Изменить...";
			this.toolEdit.Click += new System.EventHandler(this.toolEdit_Click);
			// 
			// toolDel
			// 
			this.toolDel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolDel.Name = "toolDel";
			this.toolDel.Text = "Удалить";
			this.toolDel.Click += new System.EventHandler(this.toolDel_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			// 
			// contextTree
			// 
			this.contextTree.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolGroupAdd,
			this.toolGroupEdit,
			this.toolGroupDel});
			this.contextTree.Name = "contextTree";
			// 
			// toolGroupAdd
			// 
			this.toolGroupAdd.Name = "toolGroupAdd";
			this.toolGroupAdd.Text = "Добавить категорию...";
			this.toolGroupAdd.Click += new System.EventHandler(this.toolGroupAdd_Click);
			// 
			// toolGroupEdit
			// 
			this.toolGroupEdit.Name = "toolGroupEdit";
			this.toolGroupEdit.Text = "Изменить категорию...";
			this.toolGroupEdit.Click += new System.EventHandler(this.toolGroupEdit_Click);
			// 
			// toolGroupDel
			// 
			this.toolGroupDel.Name = "toolGroupDel";
			this.toolGroupDel.Text = "Удалить категорию";
			this.toolGroupDel.Click += new System.EventHandler(this.toolGroupDel_Click);
			// 
			// toolSearch
			// 
			this.toolSearch.Name = "toolSearch";
			this.toolSearch.Size = new System.Drawing.Size(120, 25);
			this.toolSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.toolSearch_KeyDown);
			// 
			// toolFind
			// 
			this.toolFind.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolFind.Name = "toolFind";
			this.toolFind.Text = "Поиск";
			this.toolFind.Click += new System.EventHandler(this.toolFind_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			// 
			// toolAlt
			// 
			this.toolAlt.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolAlt.Name = "toolAlt";
			this.toolAlt.Text = "Аналоги...";
			this.toolAlt.Click += new System.EventHandler(this.toolAlt_Click);
			// 
			// toolUsed
			// 
			this.toolUsed.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolUsed.Name = "toolUsed";
			this.toolUsed.Text = "Применяемость";
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			// 
			// toolView
			// 
			this.toolView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolView.Name = "toolView";
			this.toolView.Text = "Просмотр...";
			this.toolView.Click += new System.EventHandler(this.toolView_Click);
			// 
			// toolPrint
			// 
			this.toolPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolPrint.Name = "toolPrint";
			this.toolPrint.Text = "Печать...";
			this.toolPrint.Click += new System.EventHandler(this.toolPrint_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			// 
			// toolSelect
			// 
			this.toolSelect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolSelect.Name = "toolSelect";
			this.toolSelect.Text = "Выбрать";
			this.toolSelect.Click += new System.EventHandler(this.toolSelect_Click);
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Location = new System.Drawing.Point(0, 25);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Panel1.Controls.Add(this.tree);
			this.splitContainer1.Panel2.Controls.Add(this.grid);
			this.splitContainer1.Size = new System.Drawing.Size(884, 414);
			this.splitContainer1.SplitterDistance = 220;
			this.splitContainer1.TabIndex = 1;
			// 
			// tree
			// 
			this.tree.ContextMenuStrip = this.contextTree;
			this.tree.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tree.HideSelection = false;
			this.tree.Name = "tree";
			this.tree.ShowNodeToolTips = true;
			this.tree.TabIndex = 0;
			this.tree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tree_AfterSelect);
			// 
			// grid
			// 
			this.grid.AllowUserToAddRows = false;
			this.grid.AllowUserToDeleteRows = false;
			this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grid.MultiSelect = false;
			this.grid.Name = "grid";
			this.grid.ReadOnly = true;
			this.grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.grid.TabIndex = 1;
			this.grid.CurrentCellChanged += new System.EventHandler(this.grid_CurrentCellChanged);
			this.grid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grid_CellDoubleClick);
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.statusInfo,
			this.statusCount});
			this.statusStrip1.Location = new System.Drawing.Point(0, 439);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(884, 22);
			this.statusStrip1.TabIndex = 2;
			// 
			// statusInfo
			// 
			this.statusInfo.Name = "statusInfo";
			this.statusInfo.Text = "Всего компонентов:";
			// 
			// statusCount
			// 
			this.statusCount.Name = "statusCount";
			this.statusCount.Text = "0";
			// 
			// FormComponents
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(884, 461);
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.toolStrip1);
			this.Name = "FormComponents";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Справочник компонентов";
			this.Load += new System.EventHandler(this.FormComponents_Load);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
