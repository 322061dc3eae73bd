/*
 * Edits the tree of store sections and can return one chosen section. Every change goes through
 * FormPropertyEdit or FormStoreAdd and is written with a DB.Store* call. DB.StoresLoad and
 * RefreshTree then follow, so the tree is always rebuilt from reloaded data rather than patched.
 * RefreshTree reselects a given section by ID, which fires tree_AfterSelect and sets which toolbar
 * buttons are enabled. Selection mode exists only when the form is not an MDI child: toolSelect
 * then stores Current in SelectedStore and closes with OK.
 */
using System;
using System.Windows.Forms;

namespace Comp
{
	/// <summary>
	/// Секции склада: дерево DB.Stores, добавление секции или пронумерованной группы секций,
	/// изменение и удаление. Для выбора: после OK выбранная секция в SelectedStore.
	/// </summary>
	public class FormStore : Form
	{
		private ClassDB DB;
		private ClassStore _SelectedStore;
		public ClassStore SelectedStore { get { return _SelectedStore; } }

		private ToolStrip toolStrip1;
		private ToolStripButton toolAdd;
		private ToolStripButton toolAddGroup;
		private ToolStripButton toolEdit;
		private ToolStripButton toolDel;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripButton toolSelect;
		private TreeView tree;

		public FormStore(ClassDB objDB)
		{
			InitializeComponent();
			DB = objDB;
			Text = ClassLoc.Str("StoreSections");
			toolAdd.Text = ClassLoc.St("Добавить|Add") + "...";
			toolAddGroup.Text = ClassLoc.St("Добавить группу|Add Group") + "...";
			toolEdit.Text = ClassLoc.St("Изменить|Edit") + "...";
			toolDel.Text = ClassLoc.Str("Delete");
			toolSelect.Text = ClassLoc.Str("Select");
			ClassUI.AdjustForm(this);
			ClassKeyPressed.ControlForm(FormMain.Conf, this);
		}

		private void FormStore_Load(object sender, EventArgs e)
		{
			// Selecting makes sense only when the form is opened as a dialog, not as an MDI child,
			// so the Select button and double-click selection are hidden there.
			toolSelect.Visible = MdiParent == null;
			RefreshTree(0);
		}

		// Дерево секций (копия узлов с общими объектами); выделяется секция storeID
		private void RefreshTree(int storeID)
		{
			tree.Nodes.Clear();
			tree.Nodes.Add(new ClassStores(DB.Stores).Node);
			tree.ExpandAll();
			// Section nodes are keyed "s" plus the ID and searched through all levels. An ID with
			// no node, such as 0 after a failed add, falls back to the first top-level node.
			TreeNode[] found = tree.Nodes.Find("s" + storeID, true);
			tree.SelectedNode = found.Length > 0 ? found[0] : tree.Nodes[0];
		}

		// Выбранная секция; у корня ID = 0
		private ClassStore Current
		{
			get { return tree.SelectedNode == null ? null : (ClassStore)tree.SelectedNode.Tag; }
		}

		private void tree_AfterSelect(object sender, TreeViewEventArgs e)
		{
			// Adding is allowed even on the root, where the new Parent becomes 0. Editing,
			// deleting and selecting need a real section with a nonzero ID.
			bool edit = DB.Users.ActiveUser.GrantEditCatalogs;
			bool node = Current != null && Current.ID != 0;
			toolAdd.Enabled = edit;
			toolAddGroup.Enabled = edit;
			toolEdit.Enabled = edit && node;
			toolDel.Enabled = edit && node;
			toolSelect.Enabled = node;
		}

		private void tree_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			if (toolSelect.Visible && toolSelect.Enabled) toolSelect.PerformClick();
		}

		private void toolSelect_Click(object sender, EventArgs e)
		{
			if (Current == null || Current.ID == 0) return;
			_SelectedStore = Current;
			DialogResult = DialogResult.OK;
			Close();
		}

		private void toolAdd_Click(object sender, EventArgs e)
		{
			ClassStore store = new ClassStore();
			store.Parent = Current == null ? 0 : Current.ID;
			if (new FormPropertyEdit(store, ClassLoc.Str("AddNewSection")).ShowDialog(this) != DialogResult.OK) return;
			int id = DB.StoreAdd(store);
			// A failed add still reloads, and RefreshTree(0) then selects the first top-level
			// node.
			if (id == 0) MessageBox.Show(ClassLoc.Str("OperationFailed"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			DB.StoresLoad();
			RefreshTree(id);
		}

		// Группа секций: префикс и номера из FormStoreAdd
		private void toolAddGroup_Click(object sender, EventArgs e)
		{
			FormStoreAdd frm = new FormStoreAdd();
			if (frm.ShowDialog(this) != DialogResult.OK) return;
			int parent = Current == null ? 0 : Current.ID;
			bool ok = true;
			// Numbers run from SectionFirst for SectionCount items: first 5, count 3, prefix "A"
			// and format "00" give A05, A06 and A07. A count of 0 adds nothing, and one failure
			// does not stop the later adds.
			for (int n = frm.SectionFirst; n < frm.SectionFirst + frm.SectionCount; n++)
			{
				ClassStore store = new ClassStore();
				store.Parent = parent;
				store.Name = frm.SectionPrefix + n.ToString(frm.Format);
				ok &= DB.StoreAdd(store) != 0;
			}
			if (!ok) MessageBox.Show(ClassLoc.Str("OperationFailed"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			DB.StoresLoad();
			RefreshTree(parent);
		}

		private void toolEdit_Click(object sender, EventArgs e)
		{
			ClassStore store = Current;
			if (store == null || store.ID == 0) return;
			// Секция правится на месте; без сохранения дерево перечитывается из БД
			if (new FormPropertyEdit(store, ClassLoc.Str("Section")).ShowDialog(this) == DialogResult.OK && !DB.StoreEdit(store))
				MessageBox.Show(ClassLoc.Str("OperationFailed"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			DB.StoresLoad();
			RefreshTree(store.ID);
		}

		private void toolDel_Click(object sender, EventArgs e)
		{
			ClassStore store = Current;
			if (store == null || store.ID == 0) return;
			// Вложенные секции и компоненты на складе ссылаются на секцию: такую не удалить
			if (tree.SelectedNode.Nodes.Count > 0)
			{
				MessageBox.Show(ClassLoc.Str("ImpossibleRemoveWith"), ClassLoc.Str("OperationImpossible"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			if (DB.StockCount(store.ID) > 0)
			{
				MessageBox.Show(string.Format(ClassLoc.Str("ImpossibleWithComponents"), ClassLoc.Str("Delete")), ClassLoc.Str("OperationImpossible"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			// The second button, No, is the default, so pressing Enter does not delete.
			if (MessageBox.Show(ClassLoc.St("Удалить секцию|Delete section") + " '" + store.Name + "'?", ClassLoc.Str("ConfirmationRequired"),
				MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes) return;
			if (!DB.StoreDel(store.ID))
				MessageBox.Show(ClassLoc.Str("OperationFailed"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			DB.StoresLoad();
			// The deleted node no longer exists, so its parent is selected instead.
			RefreshTree(store.Parent);
		}

		private void InitializeComponent()
		{
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolAdd = new System.Windows.Forms.ToolStripButton();
			this.toolAddGroup = new System.Windows.Forms.ToolStripButton();
			this.toolEdit = new System.Windows.Forms.ToolStripButton();
			this.toolDel = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolSelect = new System.Windows.Forms.ToolStripButton();
			this.tree = new System.Windows.Forms.TreeView();
			this.toolStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolAdd,
			this.toolAddGroup,
			this.toolEdit,
			this.toolDel,
			this.toolStripSeparator1,
			this.toolSelect});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(484, 25);
			this.toolStrip1.TabIndex = 0;
			// 
			// toolAdd
			// 
			this.toolAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolAdd.Name = "toolAdd";
			this.toolAdd.Text = "Добавить секцию...";
			this.toolAdd.Click += new System.EventHandler(this.toolAdd_Click);
			// 
			// toolAddGroup
			// 
			this.toolAddGroup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolAddGroup.Name = "toolAddGroup";
			this.toolAddGroup.Text = "Добавить секции...";
			this.toolAddGroup.Click += new System.EventHandler(this.toolAddGroup_Click);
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
			// toolSelect
			// 
			this.toolSelect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolSelect.Name = "toolSelect";
			this.toolSelect.Text = "Выбрать";
			this.toolSelect.Click += new System.EventHandler(this.toolSelect_Click);
			// 
			// tree
			// 
			this.tree.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tree.HideSelection = false;
			this.tree.Location = new System.Drawing.Point(0, 25);
			this.tree.Name = "tree";
			this.tree.Size = new System.Drawing.Size(484, 436);
			this.tree.TabIndex = 1;
			this.tree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tree_AfterSelect);
			this.tree.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tree_NodeMouseDoubleClick);
			// 
			// FormStore
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(584, 461);
			this.Controls.Add(this.tree);
			this.Controls.Add(this.toolStrip1);
			this.Name = "FormStore";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Секции склада";
			this.Load += new System.EventHandler(this.FormStore_Load);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
