/*
 * Shows the product structure as a tree that RefreshTree rebuilds from the database. The selected
 * ClassStructure row appears in a property grid, where its quantity can be changed and is saved at
 * once. Rows are added by picking a product in FormProducts, either at the top level or under the
 * current product, and a check stops a product from being included in itself. When the form is
 * opened modally, a Select button returns the chosen product through SelectedProduct.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Comp
{
	/// <summary>
	/// Структура изделий: дерево изделий и входящих в них изделий с количеством, выбор изделия.
	/// </summary>
	public class FormProductStruct : Form
	{
		private ClassDB DB;
		private ClassConfig Config;
		/// <summary>
		/// Set only by toolSelect_Click, so it stays null when the form is closed any other way.
		/// </summary>
		private ClassProduct _SelectedProduct;

		private IContainer components;
		private ToolStrip toolStrip1;
		private ToolStripButton toolAdd;
		private ToolStripButton toolAddSub;
		private ToolStripButton toolDel;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripButton toolRefresh;
		private ToolStripButton toolSelect;
		private SplitContainer splitContainerV;
		private TreeView tree;
		private PropertyGrid propertyGrid;

		// Выбранное изделие
		public ClassProduct SelectedProduct { get { return _SelectedProduct; } }

		public FormProductStruct(ClassDB objDB, ClassConfig objConfig)
		{
			InitializeComponent();
			this.Text = ClassLoc.St("Структура изделий|Product Structure");
			toolAdd.Text = ClassLoc.St("Добавить изделие|Add Product") + "...";
			toolAddSub.Text = ClassLoc.St("Добавить входящее изделие|Add Subassembly") + "...";
			toolDel.Text = ClassLoc.Str("Delete");
			toolRefresh.Text = ClassLoc.St("Обновить|Refresh");
			toolSelect.Text = ClassLoc.Str("Select");
			DB = objDB;
			Config = objConfig;
			ClassUI.AdjustForm(this);
			ClassKeyPressed.ControlForm(Config, this);
		}

		private void FormProductStruct_Load(object sender, EventArgs e)
		{
			// Выбор доступен, только когда список открыт для выбора
			toolSelect.Visible = this.Modal;
			toolAdd.Enabled = DB.Users.ActiveUser.GrantEditCatalogs;
			RefreshTree(0);
		}

		// Загрузка дерева; ID - строка структуры, которую сделать текущей
		private void RefreshTree(int ID)
		{
			tree.BeginUpdate();
			tree.Nodes.Clear();
			// The database call fills the new root's subtree. Updates are suspended so the tree is
			// redrawn once.
			TreeNode root = new ClassStructures().Node;
			DB.ProductStructLoad(root, 0, true);
			tree.Nodes.Add(root);
			root.Expand();
			tree.EndUpdate();
			// Nodes are named "z" plus the structure row ID, so ID 15 is found as "z15". If no
			// node matches, the root is selected.
			TreeNode[] found = root.Nodes.Find("z" + ID.ToString(), true);
			tree.SelectedNode = found.Length > 0 ? found[0] : root;
			// Called directly so the buttons and property grid follow the new selection.
			tree_AfterSelect(null, null);
		}

		private ClassStructure Current { get { return tree.SelectedNode == null ? null : tree.SelectedNode.Tag as ClassStructure; } }

		private void tree_AfterSelect(object sender, TreeViewEventArgs e)
		{
			bool row = Current != null;
			// Adding sub-rows and deleting need both a structure row and edit rights, while
			// selecting needs only a row.
			bool edit = row && DB.Users.ActiveUser.GrantEditCatalogs;
			toolAddSub.Enabled = edit;
			toolDel.Enabled = edit;
			toolSelect.Enabled = row;
			propertyGrid.SelectedObject = Current;
			// Количество задается только у входящих изделий
			propertyGrid.Enabled = edit && Current.ParentID != 0;
		}

		// Изделие верхнего уровня
		private void toolAdd_Click(object sender, EventArgs e)
		{
			Add(0);
		}

		// Изделие, входящее в текущее
		private void toolAddSub_Click(object sender, EventArgs e)
		{
			Add(Current.Product.ID);
		}

		private void Add(int ParentID)
		{
			FormProducts frm = new FormProducts(DB);
			if (frm.ShowDialog(this) != DialogResult.OK) return;
			ClassStructure item = new ClassStructure();
			item.ParentID = ParentID;
			item.Product = frm.SelectedProduct;
			item.Qty = 1;
			// Изделие не может входить в само себя ни на каком уровне
			if (ParentID != 0 && (item.Product.ID == ParentID || DB.ProductStructFind(ParentID, item.Product.ID)))
			{
				MessageBox.Show(ClassLoc.Str("OperationImpossible"), ClassLoc.Str("Add"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			// A returned ID of 0 is treated as failure. The tree is reloaded either way and
			// selects the new row when one was added.
			int ID = DB.ProductStructAdd(item);
			if (ID == 0)
			{
				MessageBox.Show(ClassLoc.Str("OperationFailed"), ClassLoc.Str("Add"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			RefreshTree(ID);
		}

		private void toolDel_Click(object sender, EventArgs e)
		{
			DialogResult r = MessageBox.Show(ClassLoc.Str("DeletedPermanently") + Environment.NewLine + ClassLoc.Str("ConfirmationRequired"), ClassLoc.Str("Delete"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
			if (r != DialogResult.Yes) return;
			ClassStructure item = Current;
			// Верхний уровень удаляется вместе со своей структурой
			bool res = item.ParentID != 0 || DB.ProductStructDelByParent(item.Product.ID);
			if (!res || !DB.ProductStructDelByID(item.ID))
			{
				MessageBox.Show(ClassLoc.Str("OperationFailed"), ClassLoc.Str("Delete"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			// Reselects the parent by stripping the "z" from its node name, so "z15" gives 15. The
			// argument is read before RefreshTree clears the tree.
			RefreshTree(item.ParentID == 0 ? 0 : int.Parse(tree.SelectedNode.Parent.Name.Substring(1)));
		}

		// Изменено количество входящего изделия
		private void propertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
		{
			ClassStructure item = Current;
			// Each change is saved immediately. The node text is then rebuilt from FullName so the
			// tree shows the changed values.
			if (!DB.ProductStructEdit(item))
			{
				MessageBox.Show(ClassLoc.Str("OperationFailed"), ClassLoc.Str("Save"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			tree.SelectedNode.Text = item.FullName;
		}

		private void tree_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			if (toolSelect.Visible && toolSelect.Enabled) toolSelect.PerformClick();
		}

		private void toolRefresh_Click(object sender, EventArgs e)
		{
			// Keeps the current row selected after reloading, or the root if no row is current.
			RefreshTree(Current == null ? 0 : Current.ID);
		}

		private void toolSelect_Click(object sender, EventArgs e)
		{
			_SelectedProduct = Current.Product;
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
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FormProductStruct));
			this.toolStrip1 = new ToolStrip();
			this.toolAdd = new ToolStripButton();
			this.toolAddSub = new ToolStripButton();
			this.toolDel = new ToolStripButton();
			this.toolStripSeparator1 = new ToolStripSeparator();
			this.toolRefresh = new ToolStripButton();
			this.toolSelect = new ToolStripButton();
			this.splitContainerV = new SplitContainer();
			this.tree = new TreeView();
			this.propertyGrid = new PropertyGrid();
			this.toolStrip1.SuspendLayout();
			((ISupportInitialize)(this.splitContainerV)).BeginInit();
			this.splitContainerV.Panel1.SuspendLayout();
			this.splitContainerV.Panel2.SuspendLayout();
			this.splitContainerV.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange(new ToolStripItem[] {
			this.toolAdd,
			this.toolAddSub,
			this.toolDel,
			this.toolStripSeparator1,
			this.toolRefresh,
			this.toolSelect});
			this.toolStrip1.Location = new Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new Size(604, 39);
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
			// toolAddSub
			// 
			this.toolAddSub.DisplayStyle = ToolStripItemDisplayStyle.Text;
			this.toolAddSub.Name = "toolAddSub";
			this.toolAddSub.Size = new Size(36, 36);
			this.toolAddSub.Text = "Добавить входящее изделие...";
			this.toolAddSub.Click += new EventHandler(this.toolAddSub_Click);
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
			// splitContainerV
			// 
			this.splitContainerV.Dock = DockStyle.Fill;
			this.splitContainerV.Location = new Point(0, 39);
			this.splitContainerV.Name = "splitContainerV";
			this.splitContainerV.Panel1.Controls.Add(this.tree);
			this.splitContainerV.Panel2.Controls.Add(this.propertyGrid);
			this.splitContainerV.Size = new Size(604, 322);
			this.splitContainerV.SplitterDistance = 360;
			this.splitContainerV.SplitterWidth = 2;
			this.splitContainerV.TabIndex = 1;
			// 
			// tree
			// 
			this.tree.Dock = DockStyle.Fill;
			this.tree.HideSelection = false;
			this.tree.Location = new Point(0, 0);
			this.tree.Name = "tree";
			this.tree.Size = new Size(360, 322);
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
			this.propertyGrid.Size = new Size(242, 322);
			this.propertyGrid.TabIndex = 1;
			this.propertyGrid.ToolbarVisible = false;
			this.propertyGrid.PropertyValueChanged += new PropertyValueChangedEventHandler(this.propertyGrid_PropertyValueChanged);
			// 
			// FormProductStruct
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(604, 361);
			this.Controls.Add(this.splitContainerV);
			this.Controls.Add(this.toolStrip1);
			this.Icon = (Icon)resources.GetObject("$this.Icon");
			this.MinimizeBox = false;
			this.Name = "FormProductStruct";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Структура изделий";
			this.Load += new EventHandler(this.FormProductStruct_Load);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.splitContainerV.Panel1.ResumeLayout(false);
			this.splitContainerV.Panel2.ResumeLayout(false);
			((ISupportInitialize)(this.splitContainerV)).EndInit();
			this.splitContainerV.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
