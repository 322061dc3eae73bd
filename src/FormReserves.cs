/*
 * Shows reserves in the upper grid and the positions of the current reserve in the lower grid.
 * RefreshTable reloads the reserves and chooses the current row. It then calls
 * grid_CurrentCellChanged, which reloads the positions and sets the toolbar buttons from the
 * active user's grants. That handler in turn calls gridPos_CurrentCellChanged. Every add, edit or
 * delete first writes through DB and then runs one of these reloads, so the grids always show what
 * was just read back. Reserve headers are edited in FormReserve, new positions are picked in
 * FormStocks and FormOutput, and quantity changes go through FormQuantity.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Comp
{
	/// <summary>
	/// Резервы компонентов: список резервов (заголовок в FormReserve) и позиции текущего резерва -
	/// строки наличия (FormStocks) с количеством. Позиции уменьшают доступное количество на складе.
	/// </summary>
	public class FormReserves : Form
	{
		private ClassDB DB;
		private ClassConfig Config;
		/// <summary>
		/// Bound to grid as its DataSource and refilled in place by DB.ReservesLoad, so the binding
		/// survives each reload.
		/// </summary>
		private ClassList<ClassReserve> Reserves = new ClassList<ClassReserve>();
		/// <summary>
		/// Bound to gridPos and refilled in place for the current reserve. toolDel_Click relies on
		/// it holding exactly that reserve's positions.
		/// </summary>
		private ClassList<ClassResItem> Items = new ClassList<ClassResItem>();

		private ToolStrip toolStrip1;
		private ToolStripButton toolAdd;
		private ToolStripButton toolEdit;
		private ToolStripButton toolDel;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripButton toolAll;
		private SplitContainer split;
		private DataGridView grid;
		private ToolStrip toolStrip2;
		private ToolStripButton toolPosAdd;
		private ToolStripButton toolPosEdit;
		private ToolStripButton toolPosDel;
		private DataGridView gridPos;

		public FormReserves(ClassDB objDB, ClassConfig objConfig)
		{
			InitializeComponent();
			DB = objDB;
			Config = objConfig;
			Text = ClassLoc.St("Резервы компонентов|Component Reserves");
			toolAdd.Text = ClassLoc.St("Новый резерв|New Reserve") + "...";
			toolEdit.Text = ClassLoc.St("Изменить|Edit") + "...";
			toolDel.Text = ClassLoc.Str("Delete");
			toolAll.Text = ClassLoc.St("Все, включая отмененные|All, cancelled too");
			toolPosAdd.Text = ClassLoc.Str("AddComponent") + "...";
			toolPosEdit.Text = ClassLoc.St("Количество|Quantity") + "...";
			toolPosDel.Text = ClassLoc.Str("Delete");
			ClassUI.AdjustForm(this);
			ClassKeyPressed.ControlForm(Config, this);
		}

		private void FormReserves_Load(object sender, EventArgs e)
		{
			// Only the add button depends on a grant alone. The edit and delete buttons also need
			// a current row, so they are set in grid_CurrentCellChanged.
			toolAdd.Enabled = DB.Users.ActiveUser.GrantAdd;
			ClassUI.SetColumns(grid, new string[,] {
				{ "SN", ClassLoc.Str("NoP"), "SN", "40" },
				{ "Num", ClassLoc.Str("DocNumber"), "Num", "70" },
				{ "Data", ClassLoc.Str("Date"), "Data", "80" },
				{ "DataEnd", ClassLoc.St("Срок|Until"), "DataEnd", "80" },
				{ "Order", ClassLoc.St("Производственный заказ|Production Order"), "OrderName", "160" },
				{ "State", ClassLoc.St("Состояние|State"), "sState", "80" },
				{ "PosQty", ClassLoc.St("Позиций|Items"), "PosQty", "60" },
				{ "Note", ClassLoc.Str("Note"), "Note", "180" } });
			grid.Columns["Data"].DefaultCellStyle.Format = "d";
			grid.Columns["DataEnd"].DefaultCellStyle.Format = "d";
			grid.DataSource = Reserves;
			ClassUI.SetColumns(gridPos, new string[,] {
				{ "SN", ClassLoc.Str("NoP"), "SN", "40" },
				{ "Name", ClassLoc.Str("ComponentName"), "CompName", "250" },
				{ "Store", ClassLoc.Str("Storage"), "StoreName", "120" },
				{ "Qty", ClassLoc.Str("Qty"), "Qty", "70" },
				{ "Unit", ClassLoc.St("Ед. изм.|UOM"), "sUnit", "50" } });
			gridPos.DataSource = Items;
			RefreshTable(0);
		}

		// Загрузка резервов (без флажка "Все" - только действующие); ID - резерв, который сделать текущим (иначе первый)
		private void RefreshTable(int ID)
		{
			ClassFilterRec filter = new ClassFilterRec();
			// When the toggle is off, the filter keeps whatever State the new ClassFilterRec
			// holds. Setting it to 0 here is the only change the toggle makes.
			if (toolAll.Checked) filter.State = 0;
			DB.ReservesLoad(filter, Reserves);
			foreach (DataGridViewRow row in grid.Rows)
			{
				// A row whose ID matches becomes current. A row also becomes current when no row
				// is current yet, which means the first row. An ID of 0 or an ID that is not found
				// leaves the selection that survived the reload.
				if (((ClassReserve)row.DataBoundItem).ID == ID || grid.CurrentRow == null) grid.CurrentCell = row.Cells["Num"];
			}
			// This is called directly because assigning the same current cell raises no event, and
			// the position list must still be reloaded after every refresh.
			grid_CurrentCellChanged(null, null);
		}

		/// <summary>
		/// Returns null when the grid has no rows, and every handler checks for that before using
		/// it.
		/// </summary>
		private ClassReserve Current { get { return grid.CurrentRow == null ? null : (ClassReserve)grid.CurrentRow.DataBoundItem; } }

		private ClassResItem CurrentPos { get { return gridPos.CurrentRow == null ? null : (ClassResItem)gridPos.CurrentRow.DataBoundItem; } }

		// Позиции текущего резерва, любого состояния
		private void grid_CurrentCellChanged(object sender, EventArgs e)
		{
			ClassFilterRec filter = new ClassFilterRec();
			filter.State = 0;
			// With no current reserve, the positions grid is emptied instead of loaded, so stale
			// positions never remain on screen.
			if (Current == null) Items.Clear();
			else { filter.ReserveID = Current.ID; DB.ResPosLoad(filter, Items); }
			// Moves the lower grid's selection to the first position so that CurrentPos and the
			// position buttons refer to a real row.
			if (Items.Count > 0) gridPos.CurrentCell = gridPos.Rows[0].Cells["Name"];
			toolEdit.Enabled = Current != null && DB.Users.ActiveUser.GrantEdit;
			toolDel.Enabled = Current != null && DB.Users.ActiveUser.GrantDel;
			// Adding a position uses the same rule as editing the reserve: there must be a current
			// reserve and the user must hold GrantEdit.
			toolPosAdd.Enabled = toolEdit.Enabled;
			gridPos_CurrentCellChanged(null, null);
		}

		private void gridPos_CurrentCellChanged(object sender, EventArgs e)
		{
			toolPosEdit.Enabled = CurrentPos != null && DB.Users.ActiveUser.GrantEdit;
			toolPosDel.Enabled = CurrentPos != null && DB.Users.ActiveUser.GrantEdit;
		}

		private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			// A double click on a header row (RowIndex -1) or without permission does nothing.
			if (e.RowIndex >= 0 && toolEdit.Enabled) toolEdit.PerformClick();
		}

		private void toolAll_Click(object sender, EventArgs e)
		{
			// Reloads with the new toggle state and tries to keep the same reserve current. If the
			// reserve is filtered out, the selection that survived the reload stays.
			RefreshTable(Current == null ? 0 : Current.ID);
		}

		// Новый резерв: номер по порядку (при автонумерации), срок - период резервирования из настроек
		private void toolAdd_Click(object sender, EventArgs e)
		{
			ClassReserve res = new ClassReserve();
			// With automatic numbering off, Num stays as the new object holds it, and the user
			// types it in FormReserve.
			if (Config.AutoNo) res.Num = DB.ReservesGetAutoNo().ToString();
			// The end date is ReservePeriod days after the reserve's own Data. For example, a
			// period of 10 makes the end date ten days after Data.
			res.DataEnd = res.Data.AddDays(Config.ReservePeriod);
			if (new FormReserve(res).ShowDialog(this) != DialogResult.OK) return;
			int ID = DB.ReserveAdd(res);
			// ReserveAdd returns 0 on failure. RefreshTable(0) then keeps the current selection
			// rather than jumping to a new row.
			if (ID == 0)
				MessageBox.Show(ClassLoc.Str("OperationFailed"), ClassLoc.Str("Add"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
			RefreshTable(ID);
		}

		private void toolEdit_Click(object sender, EventArgs e)
		{
			ClassReserve res = Current;
			// FormReserve writes straight into the bound object. After a failed save, RefreshTable
			// reloads from DB, which replaces the edited values shown in the grid.
			if (res == null || new FormReserve(res).ShowDialog(this) != DialogResult.OK) return;
			if (!DB.ReserveEdit(res))
				MessageBox.Show(ClassLoc.Str("OperationFailed"), ClassLoc.Str("Edit"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
			RefreshTable(res.ID);
		}

		// Резерв удаляется вместе с позициями (ReserveDel их не трогает)
		private void toolDel_Click(object sender, EventArgs e)
		{
			ClassReserve res = Current;
			if (res == null || MessageBox.Show(ClassLoc.St("Удалить резерв|Delete reserve") + " '" + res.Num + "'?", ClassLoc.Str("ConfirmationRequired"),
				MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes) return;
			bool ok = true;
			// The positions in Items are deleted first, one by one. Using &= keeps deleting the
			// rest even after one failure. If any failed, the short-circuit in the next line skips
			// ReserveDel, so the reserve header stays.
			foreach (ClassResItem item in Items) ok &= DB.ResPosDel(item.ID);
			if (!ok || !DB.ReserveDel(res.ID))
				MessageBox.Show(ClassLoc.Str("OperationFailed"), ClassLoc.Str("Delete"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
			// The deleted reserve no longer exists, so RefreshTable is passed 0 and keeps whatever
			// selection remains.
			RefreshTable(0);
		}

		// Позиция: строка наличия и количество из доступного
		private void toolPosAdd_Click(object sender, EventArgs e)
		{
			if (Current == null) return;
			FormStocks frm = new FormStocks(DB, Config);
			// The dialog's result is not checked. What ends the add is a SelectedObj that is null
			// or not a ClassComponentEx.
			frm.ShowDialog(this);
			ClassComponentEx stock = frm.SelectedObj as ClassComponentEx;
			if (stock == null) return;
			// A stock row with less than one unit available is refused before any quantity is
			// asked for.
			if (stock.AvailableQty < 1)
			{
				MessageBox.Show(ClassLoc.Str("StorageNotEnough"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			FormOutput dlg = new FormOutput(stock);
			dlg.Text = ClassLoc.St("Резерв компонента|Component Reserve");
			if (dlg.ShowDialog(this) != DialogResult.OK) return;
			ClassResItem item = new ClassResItem();
			item.Reserve = Current;
			item.Stock = stock;
			// The quantity comes from FormOutput, which was built from this stock row, and the
			// item links to both the current reserve and that row.
			item.Qty = dlg.Num;
			if (DB.ResPosAdd(item) == 0)
				MessageBox.Show(ClassLoc.Str("OperationFailed"), ClassLoc.Str("Add"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
			RefreshTable(Current.ID);
		}

		private void toolPosEdit_Click(object sender, EventArgs e)
		{
			ClassResItem item = CurrentPos;
			if (item == null) return;
			FormQuantity frm = new FormQuantity(item.CompName, item.Qty);
			if (frm.ShowDialog(this) != DialogResult.OK) return;
			// Не больше, чем при добавлении: доступное в строке склада и то, что уже в этой позиции
			ClassFilter filter = new ClassFilter();
			filter.IsComp = true;
			filter.CompID = item.Stock.ID;
			BindingList<ClassComponentEx> stocks = new BindingList<ClassComponentEx>();
			DB.StocksLoadByFilter(filter, stocks);
			// The limit is the position's current Qty plus the AvailableQty of the loaded rows
			// with the same StockID. For example, with Qty 5 and 3 available, 8 is accepted and 9
			// is refused. If no row matches, the sum is 0 and only values up to the current Qty
			// pass.
			if (frm.Num > item.Qty + stocks.Where(s => s.StockID == item.Stock.StockID).Sum(s => s.AvailableQty))
			{
				MessageBox.Show(ClassLoc.Str("StorageNotEnough"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			// The bound item is changed before the save. If the save fails, the following reload
			// restores the value stored in DB.
			item.Qty = frm.Num;
			if (!DB.ResPosEdit(item))
				MessageBox.Show(ClassLoc.Str("OperationFailed"), ClassLoc.Str("Edit"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
			// Only the positions are reloaded here. The reserve grid and its selection stay as
			// they are.
			grid_CurrentCellChanged(null, null);
		}

		private void toolPosDel_Click(object sender, EventArgs e)
		{
			ClassResItem item = CurrentPos;
			if (item == null || MessageBox.Show(ClassLoc.Str("Delete") + " '" + item.CompName + "'?", ClassLoc.Str("ConfirmationRequired"),
				MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes) return;
			if (!DB.ResPosDel(item.ID))
				MessageBox.Show(ClassLoc.Str("OperationFailed"), ClassLoc.Str("Delete"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
			// The current reserve is kept so that its remaining positions are shown again.
			RefreshTable(Current.ID);
		}

		private void InitializeComponent()
		{
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolAdd = new System.Windows.Forms.ToolStripButton();
			this.toolEdit = new System.Windows.Forms.ToolStripButton();
			this.toolDel = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolAll = new System.Windows.Forms.ToolStripButton();
			this.split = new System.Windows.Forms.SplitContainer();
			this.grid = new System.Windows.Forms.DataGridView();
			this.toolStrip2 = new System.Windows.Forms.ToolStrip();
			this.toolPosAdd = new System.Windows.Forms.ToolStripButton();
			this.toolPosEdit = new System.Windows.Forms.ToolStripButton();
			this.toolPosDel = new System.Windows.Forms.ToolStripButton();
			this.gridPos = new System.Windows.Forms.DataGridView();
			this.toolStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.split)).BeginInit();
			this.split.Panel1.SuspendLayout();
			this.split.Panel2.SuspendLayout();
			this.split.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			this.toolStrip2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridPos)).BeginInit();
			this.SuspendLayout();
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolAdd,
			this.toolEdit,
			this.toolDel,
			this.toolStripSeparator1,
			this.toolAll});
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.TabIndex = 0;
			// 
			// toolAdd
			// 
			this.toolAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolAdd.Name = "toolAdd";
			this.toolAdd.Text = "Новый резерв...";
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
			// toolAll
			// 
			this.toolAll.CheckOnClick = true;
			this.toolAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolAll.Name = "toolAll";
			this.toolAll.Text = "Все, включая отмененные";
			this.toolAll.Click += new System.EventHandler(this.toolAll_Click);
			// 
			// split
			// 
			this.split.Dock = System.Windows.Forms.DockStyle.Fill;
			this.split.Name = "split";
			this.split.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.split.Panel1.Controls.Add(this.grid);
			this.split.Panel2.Controls.Add(this.gridPos);
			this.split.Panel2.Controls.Add(this.toolStrip2);
			this.split.SplitterDistance = 220;
			this.split.TabIndex = 1;
			// 
			// grid
			// 
			this.grid.AllowUserToAddRows = false;
			this.grid.AllowUserToDeleteRows = false;
			this.grid.AllowUserToResizeRows = false;
			this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grid.MultiSelect = false;
			this.grid.Name = "grid";
			this.grid.ReadOnly = true;
			this.grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.grid.TabIndex = 0;
			this.grid.CurrentCellChanged += new System.EventHandler(this.grid_CurrentCellChanged);
			this.grid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grid_CellDoubleClick);
			// 
			// toolStrip2
			// 
			this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolPosAdd,
			this.toolPosEdit,
			this.toolPosDel});
			this.toolStrip2.Name = "toolStrip2";
			this.toolStrip2.TabIndex = 0;
			// 
			// toolPosAdd
			// 
			this.toolPosAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolPosAdd.Name = "toolPosAdd";
			this.toolPosAdd.Text = "Добавить компонент...";
			this.toolPosAdd.Click += new System.EventHandler(this.toolPosAdd_Click);
			// 
			// toolPosEdit
			// 
			this.toolPosEdit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolPosEdit.Name = "toolPosEdit";
			this.toolPosEdit.Text = "Количество...";
			this.toolPosEdit.Click += new System.EventHandler(this.toolPosEdit_Click);
			// 
			// toolPosDel
			// 
			this.toolPosDel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolPosDel.Name = "toolPosDel";
			this.toolPosDel.Text = "Удалить";
			this.toolPosDel.Click += new System.EventHandler(this.toolPosDel_Click);
			// 
			// gridPos
			// 
			this.gridPos.AllowUserToAddRows = false;
			this.gridPos.AllowUserToDeleteRows = false;
			this.gridPos.AllowUserToResizeRows = false;
			this.gridPos.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridPos.MultiSelect = false;
			this.gridPos.Name = "gridPos";
			this.gridPos.ReadOnly = true;
			this.gridPos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.gridPos.TabIndex = 1;
			this.gridPos.CurrentCellChanged += new System.EventHandler(this.gridPos_CurrentCellChanged);
			// 
			// FormReserves
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(760, 480);
			this.Controls.Add(this.split);
			this.Controls.Add(this.toolStrip1);
			this.Name = "FormReserves";
			this.ShowIcon = false;
			this.Text = "Резервы компонентов";
			this.Load += new System.EventHandler(this.FormReserves_Load);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.split.Panel1.ResumeLayout(false);
			this.split.Panel2.ResumeLayout(false);
			this.split.Panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.split)).EndInit();
			this.split.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			this.toolStrip2.ResumeLayout(false);
			this.toolStrip2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridPos)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
