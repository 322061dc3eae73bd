/*
 * A window that lists alternative components, either for every base component or for one given
 * base component, in a read-only grid bound to a sortable list. Each change goes to ClassDB, and
 * then RefreshTable reloads the whole list from the database, so the grid always shows stored
 * data. The Edit and Delete buttons depend on both the selected row and the active user's
 * GrantEditCatalogs right, and they are rechecked after every reload.
 */
using System;
using System.Windows.Forms;

namespace Comp
{
	/// <summary>
	/// Аналоги компонентов (AltComps): все или одного базового компонента; добавление и изменение
	/// через FormAltAdd, удаление.
	/// </summary>
	public class FormAlts : Form
	{
		private ClassDB DB;
		// Базовый компонент; null - аналоги всех компонентов
		private ClassComponent BaseComp;
		/// <summary>
		/// This is a ClassList, so clicking a column header sorts the rows through ApplySortCore.
		/// </summary>
		private ClassList<ClassAlt> Alts;

		private ToolStrip toolStrip1;
		private ToolStripButton toolAdd;
		private ToolStripButton toolEdit;
		private ToolStripButton toolDel;
		private DataGridView grid;

		public FormAlts(ClassDB objDB, ClassComponent objBaseComp)
		{
			InitializeComponent();
			DB = objDB;
			BaseComp = objBaseComp;
			Alts = new ClassList<ClassAlt>();
			Text = ClassLoc.St("Аналоги компонентов|Alternative Items") + (BaseComp == null ? "" : ": " + BaseComp.Name);
			toolAdd.Text = ClassLoc.St("Добавить|Add") + "...";
			toolEdit.Text = ClassLoc.St("Изменить|Edit") + "...";
			toolDel.Text = ClassLoc.Str("Delete");
			ClassUI.AdjustForm(this);
			ClassKeyPressed.ControlForm(FormMain.Conf, this);
		}

		private void FormAlts_Load(object sender, EventArgs e)
		{
			// Adding depends only on the edit right, since no row needs to be selected.
			toolAdd.Enabled = DB.Users.ActiveUser.GrantEditCatalogs;
			grid.AutoGenerateColumns = false;
			grid.RowHeadersVisible = false;
			AddColumn("SN", ClassLoc.Str("NoP"), "SN", 40);
			AddColumn("BaseComp", ClassLoc.St("Компонент|Base Component"), "BaseCompName", 160);
			AddColumn("AltComp", ClassLoc.St("Аналог|Alternative"), "AltCompName", 160);
			AddColumn("Product", ClassLoc.Str("Product"), "ProductName", 120);
			AddColumn("Position", ClassLoc.St("Позиция|RefDes"), "PosName", 70);
			AddColumn("AllQty", ClassLoc.St("Все кол-во|All Qty"), "sAllQty", 70);
			AddColumn("Priority", ClassLoc.St("Приоритет|Priority"), "Priority", 70);
			grid.DataSource = Alts;
			RefreshTable();
		}

		private void AddColumn(string name, string text, string property, int width)
		{
			grid.Columns.Add(name, text);
			grid.Columns[name].DataPropertyName = property;
			grid.Columns[name].Width = width;
		}

		private void RefreshTable()
		{
			// A null base component is passed as ID 0; the other two arguments stay 0 here.
			DB.AltCompsLoad(BaseComp == null ? 0 : BaseComp.ID, 0, 0, Alts);
			// This handler is called directly because a reload can leave a different row current,
			// or none at all, and the Edit and Delete buttons must be reset to match.
			grid_CurrentCellChanged(null, null);
		}

		private ClassAlt Current
		{
			// The value is null when no row is current, for example after an empty list loads.
			get { return grid.CurrentRow == null ? null : grid.CurrentRow.DataBoundItem as ClassAlt; }
		}

		private void grid_CurrentCellChanged(object sender, EventArgs e)
		{
			bool edit = DB.Users.ActiveUser.GrantEditCatalogs;
			toolEdit.Enabled = edit && Current != null;
			toolDel.Enabled = edit && Current != null;
		}

		private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			// RowIndex -1 is the header row, so a double-click on the header never opens the
			// editor; editing also requires the Edit button to be enabled.
			if (e.RowIndex >= 0 && toolEdit.Enabled) toolEdit.PerformClick();
		}

		private void toolAdd_Click(object sender, EventArgs e)
		{
			ClassAlt alt = new ClassAlt();
			// When a base component is fixed, the new alternative starts linked to it.
			if (BaseComp != null) alt.BaseComp = BaseComp;
			// A cancelled dialog returns without touching the database or reloading the list.
			if (new FormAltAdd(alt).ShowDialog(this) != DialogResult.OK) return;
			if (!DB.AltCompAdd(alt))
				MessageBox.Show(ClassLoc.Str("OperationFailed"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			// The list reloads whether or not the add succeeded.
			RefreshTable();
		}

		private void toolEdit_Click(object sender, EventArgs e)
		{
			ClassAlt alt = Current;
			if (alt == null) return;
			// FormAltAdd меняет аналог на месте; без сохранения список перечитывается из БД
			if (new FormAltAdd(alt).ShowDialog(this) == DialogResult.OK && !DB.AltCompEdit(alt))
				MessageBox.Show(ClassLoc.Str("OperationFailed"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			RefreshTable();
		}

		private void toolDel_Click(object sender, EventArgs e)
		{
			ClassAlt alt = Current;
			if (alt == null) return;
			if (MessageBox.Show(ClassLoc.St("Удалить аналог|Delete alternative") + " '" + alt.AltCompName + "'?", ClassLoc.Str("ConfirmationRequired"),
				MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes) return;
			if (!DB.AltCompDel(alt.ID))
				MessageBox.Show(ClassLoc.Str("OperationFailed"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			RefreshTable();
		}

		private void InitializeComponent()
		{
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolAdd = new System.Windows.Forms.ToolStripButton();
			this.toolEdit = new System.Windows.Forms.ToolStripButton();
			this.toolDel = new System.Windows.Forms.ToolStripButton();
			this.grid = new System.Windows.Forms.DataGridView();
			this.toolStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			this.SuspendLayout();
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolAdd,
			this.toolEdit,
			this.toolDel});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(704, 25);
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
			// FormAlts
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(704, 361);
			this.Controls.Add(this.grid);
			this.Controls.Add(this.toolStrip1);
			this.Name = "FormAlts";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Аналоги компонентов";
			this.Load += new System.EventHandler(this.FormAlts_Load);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
