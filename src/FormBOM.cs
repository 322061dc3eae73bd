/*
 * A window with the product tree on the left and the selected product's bill of materials on the
 * right. RefreshTree reloads products from ClassDB, copies them into the tree and selects a start
 * node, and tree_AfterSelect then loads that product's list into the bound grid. When the window
 * is opened with ShowDialog, the Select button appears, and choosing a row stores it in
 * SelectedComplect and closes the window with DialogResult.OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Comp
{
	/// <summary>
	/// Перечни элементов изделий: дерево изделий и перечень текущего, выбор строки перечня.
	/// </summary>
	public class FormBOM : Form
	{
		private ClassDB DB;
		private ClassConfig Config;
		private ClassBOM _SelectedComplect;
		/// <summary>
		/// This is a ClassList, so rows can be sorted by clicking a column header.
		/// </summary>
		private ClassList<ClassBOM> BOM;

		private IContainer components;
		private ToolStrip toolStrip1;
		private ToolStripButton toolRefresh;
		private ToolStripButton toolSelect;
		private StatusStrip statusStrip1;
		private ToolStripStatusLabel statusInfo;
		private ToolStripStatusLabel statusCount;
		private SplitContainer splitContainerV;
		private TreeView tree;
		private DataGridView grid;

		// Выбранная строка перечня элементов
		public ClassBOM SelectedComplect { get { return _SelectedComplect; } }

		public FormBOM(ClassDB objDB, ClassConfig objConfig)
		{
			InitializeComponent();
			this.Text = ClassLoc.St("Перечни элементов|All BOMs");
			toolRefresh.Text = ClassLoc.St("Обновить|Refresh");
			toolSelect.Text = ClassLoc.Str("Select");
			statusInfo.Text = ClassLoc.Str("InTotal");
			DB = objDB;
			Config = objConfig;
			BOM = new ClassList<ClassBOM>();
			ClassUI.AdjustForm(this);
			ClassKeyPressed.ControlForm(Config, this);
		}

		private void FormBOM_Load(object sender, EventArgs e)
		{
			// Выбор доступен, только когда список открыт для выбора
			toolSelect.Visible = this.Modal;
			grid.AutoGenerateColumns = false;
			grid.ReadOnly = true;
			grid.RowHeadersVisible = false;
			grid.Columns.Add("SN", ClassLoc.Str("NoP"));
			grid.Columns.Add("Position", ClassLoc.St("Позиция|RefDes"));
			grid.Columns.Add("Name", ClassLoc.Str("ComponentName"));
			grid.Columns.Add("Num", ClassLoc.Str("Qty"));
			grid.Columns.Add("Note", ClassLoc.St("Примечание|Note"));
			grid.Columns["SN"].Width = 40;
			grid.Columns["Position"].Width = 120;
			grid.Columns["Name"].Width = 180;
			grid.Columns["Num"].Width = 50;
			grid.Columns["Note"].Width = 100;
			grid.Columns["SN"].DataPropertyName = "SN";
			grid.Columns["Position"].DataPropertyName = "Position";
			grid.Columns["Name"].DataPropertyName = "PartName";
			grid.Columns["Num"].DataPropertyName = "Num";
			grid.Columns["Note"].DataPropertyName = "Note";
			grid.Columns["SN"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			grid.Columns["Num"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			RefreshTree();
		}

		private void RefreshTree()
		{
			DB.ProductsLoad();
			tree.BeginUpdate();
			tree.Nodes.Clear();
			ClassTree.CopyNode(DB.Products.Node, tree.Nodes);
			// Nodes[0] assumes CopyNode added a root node; the root is expanded so its children
			// are visible.
			tree.Nodes[0].Expand();
			tree.EndUpdate();
			// The start node is the root's first child when there is one, otherwise the root
			// itself.
			tree.SelectedNode = tree.Nodes[0].Nodes.Count > 0 ? tree.Nodes[0].Nodes[0] : tree.Nodes[0];
			// This handler is called directly so the grid and the count are refreshed even if
			// setting SelectedNode raised no event.
			tree_AfterSelect(null, null);
		}

		// Перечень элементов выбранного изделия
		private void tree_AfterSelect(object sender, TreeViewEventArgs e)
		{
			// A node whose Tag is not a ClassProduct, or having no selection at all, gives an
			// empty list.
			ClassProduct product = tree.SelectedNode == null ? null : tree.SelectedNode.Tag as ClassProduct;
			if (product != null) DB.ComplectLoadByProduct(product.ID, false, true, false, BOM);
			else BOM.Clear();
			// Setting DataSource to null first forces the grid to rebind to the reloaded list.
			grid.DataSource = null;
			grid.DataSource = BOM;
			statusCount.Text = BOM.Count.ToString();
			grid_CurrentCellChanged(null, null);
		}

		private void grid_CurrentCellChanged(object sender, EventArgs e)
		{
			// Select needs a current row, and toolSelect_Click relies on this when it reads
			// CurrentRow.
			toolSelect.Enabled = grid.CurrentRow != null;
		}

		private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			// RowIndex -1 is the header row, and a double-click chooses a row only when the window
			// is modal.
			if (e.RowIndex >= 0 && toolSelect.Visible) toolSelect.PerformClick();
		}

		private void toolRefresh_Click(object sender, EventArgs e)
		{
			RefreshTree();
		}

		private void toolSelect_Click(object sender, EventArgs e)
		{
			// The bound object is a ClassBOM from the BOM list, and callers read it through
			// SelectedComplect after DialogResult.OK.
			_SelectedComplect = (ClassBOM)grid.CurrentRow.DataBoundItem;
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
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FormBOM));
			this.toolStrip1 = new ToolStrip();
			this.toolRefresh = new ToolStripButton();
			this.toolSelect = new ToolStripButton();
			this.statusStrip1 = new StatusStrip();
			this.statusInfo = new ToolStripStatusLabel();
			this.statusCount = new ToolStripStatusLabel();
			this.splitContainerV = new SplitContainer();
			this.tree = new TreeView();
			this.grid = new DataGridView();
			this.toolStrip1.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			((ISupportInitialize)(this.splitContainerV)).BeginInit();
			this.splitContainerV.Panel1.SuspendLayout();
			this.splitContainerV.Panel2.SuspendLayout();
			this.splitContainerV.SuspendLayout();
			((ISupportInitialize)(this.grid)).BeginInit();
			this.SuspendLayout();
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange(new ToolStripItem[] {
			this.toolRefresh,
			this.toolSelect});
			this.toolStrip1.Location = new Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new Size(704, 39);
			this.toolStrip1.TabIndex = 0;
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
			this.statusStrip1.Location = new Point(0, 389);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new Size(704, 22);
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
			this.splitContainerV.Panel2.Controls.Add(this.grid);
			this.splitContainerV.Size = new Size(704, 350);
			this.splitContainerV.SplitterDistance = 200;
			this.splitContainerV.SplitterWidth = 2;
			this.splitContainerV.TabIndex = 1;
			// 
			// tree
			// 
			this.tree.Dock = DockStyle.Fill;
			this.tree.HideSelection = false;
			this.tree.Location = new Point(0, 0);
			this.tree.Name = "tree";
			this.tree.Size = new Size(200, 350);
			this.tree.TabIndex = 0;
			this.tree.AfterSelect += new TreeViewEventHandler(this.tree_AfterSelect);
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
			this.grid.Size = new Size(502, 350);
			this.grid.TabIndex = 1;
			this.grid.CellDoubleClick += new DataGridViewCellEventHandler(this.grid_CellDoubleClick);
			this.grid.CurrentCellChanged += new EventHandler(this.grid_CurrentCellChanged);
			// 
			// FormBOM
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(704, 411);
			this.Controls.Add(this.splitContainerV);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.toolStrip1);
			this.Icon = (Icon)resources.GetObject("$this.Icon");
			this.MinimizeBox = false;
			this.Name = "FormBOM";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Перечни элементов";
			this.Load += new EventHandler(this.FormBOM_Load);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.splitContainerV.Panel1.ResumeLayout(false);
			this.splitContainerV.Panel2.ResumeLayout(false);
			((ISupportInitialize)(this.splitContainerV)).EndInit();
			this.splitContainerV.ResumeLayout(false);
			((ISupportInitialize)(this.grid)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
