/*
 * Shows the positions of one order in a grid bound to Positions and writes every change to the
 * database at once. Adding from the catalog or from the purchase list, deleting, and editing
 * quantity or price each call the matching DBase.OrderPos method. The first three then reload the
 * list through RefreshTable; a successful cell edit only refreshes that row and the total. The
 * Edit flag, read once from the active user's grant, decides which buttons and columns are usable.
 * RefreshSumma recomputes the status-bar total after every change.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace Comp
{
	/// <summary>
	/// Позиции заказа поставщику: компоненты из справочника или из ведомости покупных (FormVedPok,
	/// количество к покупке и последняя цена); количество и цена правятся в таблице.
	/// Без права правки справочников - только просмотр. Получено - по приходным накладным заказа.
	/// </summary>
	public class FormOrderPos : Form
	{
		/// <summary>
		/// Positions are loaded and added by Order.ID, so the order must already have an ID.
		/// </summary>
		private ClassOrder Order;
		/// <summary>
		/// This one instance stays bound as the grid's DataSource; RefreshTable refills it through
		/// OrderPosLoad and never rebinds.
		/// </summary>
		private ClassList<ClassOrderPos> Positions = new ClassList<ClassOrderPos>();
		/// <summary>
		/// Read once in the constructor; a change to the user's rights while the form is open is
		/// not picked up.
		/// </summary>
		private bool Edit;

		private ToolStrip toolStrip1;
		private ToolStripButton toolAdd;
		private ToolStripButton toolDel;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripButton toolVedPok;
		private DataGridView grid;
		private StatusStrip statusStrip1;
		private ToolStripStatusLabel statusInfo;
		private ToolStripStatusLabel statusSumma;

		public FormOrderPos(ClassOrder objOrder)
		{
			InitializeComponent();
			Order = objOrder;
			Text = ClassLoc.St("Заказанные компоненты|Ordered Items") + ": " + Order.Num + " (" + Order.ProviderName + ")";
			toolAdd.Text = ClassLoc.St("Добавить|Add") + "...";
			toolDel.Text = ClassLoc.Str("Delete");
			toolVedPok.Text = ClassLoc.St("Из ведомости покупных|From Purchase List") + "...";
			statusInfo.Text = ClassLoc.St("Сумма заказа|Order Amount") + ":";
			Edit = FormMain.DBase.Users.ActiveUser.GrantEditCatalogs;
			ClassUI.AdjustForm(this);
			ClassKeyPressed.ControlForm(FormMain.Conf, this);
		}

		private void FormOrderPos_Load(object sender, EventArgs e)
		{
			toolAdd.Enabled = Edit;
			toolVedPok.Enabled = Edit;
			grid.AutoGenerateColumns = false;
			grid.RowHeadersVisible = false;
			// AddColumn makes every column read-only; only quantity and price are reopened below.
			AddColumn("SN", ClassLoc.Str("NoP"), "SN", 40);
			AddColumn("Comp", ClassLoc.Str("Component"), "CompName", 200);
			AddColumn("Manufact", ClassLoc.Str("Manufacturer"), "ManufactName", 100);
			AddColumn("Unit", ClassLoc.St("Ед.|Unit"), "UnitSymbol", 40);
			AddColumn("QtyOrdered", ClassLoc.St("Кол-во заказано|Ordered Qty"), "QtyOrdered", 70);
			AddColumn("Price", ClassLoc.Str("Price"), "Price", 70);
			AddColumn("Summa", ClassLoc.St("Сумма|Amount"), "Summa", 80);
			AddColumn("QtyReceived", ClassLoc.St("Кол-во получено|Received Qty"), "QtyReceived", 70);
			// Правятся только количество и цена
			grid.Columns["QtyOrdered"].ReadOnly = !Edit;
			grid.Columns["Price"].ReadOnly = !Edit;
			// Shows two to four decimals, e.g. 1.5 as "1.50" and 0.125 as "0.125"; Summa always
			// shows two.
			grid.Columns["Price"].DefaultCellStyle.Format = "0.00##";
			grid.Columns["Summa"].DefaultCellStyle.Format = "0.00";
			grid.DataSource = Positions;
			RefreshTable();
		}

		/// <summary>
		/// The name is also the key used for later lookups such as grid.Columns["Price"].
		/// </summary>
		private void AddColumn(string name, string text, string property, int width)
		{
			grid.Columns.Add(name, text);
			grid.Columns[name].DataPropertyName = property;
			grid.Columns[name].Width = width;
			grid.Columns[name].ReadOnly = true;
		}

		private void RefreshTable()
		{
			ClassFilterRec filter = new ClassFilterRec();
			filter.Order = Order.ID;
			// Позиции заказа в любом его состоянии (фильтр по умолчанию берет только новые)
			filter.State = 0;
			FormMain.DBase.OrderPosLoad(filter, Positions);
			RefreshSumma();
		}

		private void RefreshSumma()
		{
			// Sums Summa over all loaded positions, e.g. 10.5 and 4.25 give "14.75 " plus the
			// order's currency symbol; an empty list gives "0.00".
			statusSumma.Text = Positions.Sum(x => x.Summa).ToString("0.00") + " " + Order.CurrSymbol;
			toolDel.Enabled = Edit && grid.CurrentRow != null;
		}

		private void grid_CurrentCellChanged(object sender, EventArgs e)
		{
			toolDel.Enabled = Edit && grid.CurrentRow != null;
		}

		private void toolAdd_Click(object sender, EventArgs e)
		{
			FormComponents f = new FormComponents(FormMain.DBase, FormMain.Conf);
			if (f.ShowDialog(this) != DialogResult.OK || f.SelectedComponent == null) return;
			ClassOrderPos pos = new ClassOrderPos();
			pos.Order.ID = Order.ID;
			pos.Comp.ID = f.SelectedComponent.ID;
			// New positions start at quantity 1, and the grid is then put into edit on that cell.
			pos.QtyOrdered = 1;
			// A returned ID of 0 means the insert failed.
			int ID = FormMain.DBase.OrderPosAdd(pos);
			if (ID == 0)
			{
				MessageBox.Show(ClassLoc.Str("OperationFailed"), ClassLoc.Str("Add"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			RefreshTable();
			// Новая позиция: сразу ввод количества
			for (int i = 0; i < grid.RowCount; i++)
			{
				if (Positions[i].ID != ID) continue;
				grid.CurrentCell = grid.Rows[i].Cells["QtyOrdered"];
				grid.BeginEdit(true);
			}
		}

		private void toolVedPok_Click(object sender, EventArgs e)
		{
			FormVedPok f = new FormVedPok(FormMain.DBase, FormMain.Conf);
			if (f.ShowDialog(this) != DialogResult.OK || f.SelectedComps == null) return;
			foreach (ClassComponentEx comp in f.SelectedComps)
			{
				ClassOrderPos pos = new ClassOrderPos();
				pos.Order.ID = Order.ID;
				pos.Comp.ID = comp.ID;
				// Quantity to buy and price come from the component returned by the purchase-list
				// dialog.
				pos.QtyOrdered = comp.PurchaseNum;
				pos.Price = comp.Price;
				// Stops at the first failed insert. Positions already added stay, and the table is
				// reloaded either way.
				if (FormMain.DBase.OrderPosAdd(pos) == 0)
				{
					MessageBox.Show(ClassLoc.Str("OperationFailed"), ClassLoc.Str("Add"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
					break;
				}
			}
			RefreshTable();
		}

		private void toolDel_Click(object sender, EventArgs e)
		{
			if (grid.CurrentRow == null) return;
			ClassOrderPos pos = (ClassOrderPos)grid.CurrentRow.DataBoundItem;
			// The default button is No, so pressing Enter does not delete.
			if (MessageBox.Show(ClassLoc.St("Удалить|Delete") + " '" + pos.CompName + "'?", ClassLoc.Str("ConfirmationRequired"),
				MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes) return;
			if (!FormMain.DBase.OrderPosDel(pos.ID))
				MessageBox.Show(ClassLoc.Str("OperationFailed"), ClassLoc.Str("Delete"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
			// Reloads even after a failed delete so the grid matches the database.
			RefreshTable();
		}

		// Количество или цена изменены в таблице: запись в БД (список заказов обновится по событию)
		private void grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			// Index -1 is the column header row.
			if (e.RowIndex < 0) return;
			if (!FormMain.DBase.OrderPosEdit((ClassOrderPos)grid.Rows[e.RowIndex].DataBoundItem))
			{
				MessageBox.Show(ClassLoc.Str("OperationFailed"), ClassLoc.Str("Edit"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				// A failed write reloads from the database, so the value typed into the grid is
				// discarded.
				RefreshTable();
				return;
			}
			// Repaints the row so its other cells, such as Summa, are read again from the bound
			// object.
			grid.InvalidateRow(e.RowIndex);
			RefreshSumma();
		}

		/// <summary>
		/// Raised when typed text cannot be converted to the column's type, e.g. letters in a
		/// quantity; Cancel keeps the cell in edit.
		/// </summary>
		private void grid_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			MessageBox.Show(ClassLoc.St("Неверное значение|Invalid value"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			e.Cancel = true;
		}

		/// <summary>
		/// Designer layout. AllowUserToAddRows is false, so no extra new-row line breaks the
		/// row-to-list mapping, and editing starts on a keystroke or F2.
		/// </summary>
		private void InitializeComponent()
		{
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolAdd = new System.Windows.Forms.ToolStripButton();
			this.toolDel = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolVedPok = new System.Windows.Forms.ToolStripButton();
			this.grid = new System.Windows.Forms.DataGridView();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.statusInfo = new System.Windows.Forms.ToolStripStatusLabel();
			this.statusSumma = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			this.statusStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolAdd,
			this.toolDel,
			this.toolStripSeparator1,
			this.toolVedPok});
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.TabIndex = 0;
			// 
			// toolAdd
			// 
			this.toolAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolAdd.Name = "toolAdd";
			this.toolAdd.Text = "Добавить...";
			this.toolAdd.Click += new System.EventHandler(this.toolAdd_Click);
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
			// toolVedPok
			// 
			this.toolVedPok.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolVedPok.Name = "toolVedPok";
			this.toolVedPok.Text = "Из ведомости покупных...";
			this.toolVedPok.Click += new System.EventHandler(this.toolVedPok_Click);
			// 
			// grid
			// 
			this.grid.AllowUserToAddRows = false;
			this.grid.AllowUserToDeleteRows = false;
			this.grid.AllowUserToResizeRows = false;
			this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnKeystrokeOrF2;
			this.grid.MultiSelect = false;
			this.grid.Name = "grid";
			this.grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
			this.grid.TabIndex = 1;
			this.grid.CurrentCellChanged += new System.EventHandler(this.grid_CurrentCellChanged);
			this.grid.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.grid_CellValueChanged);
			this.grid.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.grid_DataError);
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.statusInfo,
			this.statusSumma});
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.TabIndex = 2;
			// 
			// statusInfo
			// 
			this.statusInfo.Name = "statusInfo";
			this.statusInfo.Text = "Сумма заказа:";
			// 
			// statusSumma
			// 
			this.statusSumma.Name = "statusSumma";
			this.statusSumma.Text = "0";
			// 
			// FormOrderPos
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(704, 361);
			this.Controls.Add(this.grid);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.toolStrip1);
			this.MinimizeBox = false;
			this.Name = "FormOrderPos";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Заказанные компоненты";
			this.Load += new System.EventHandler(this.FormOrderPos_Load);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
