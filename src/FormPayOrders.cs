/*
 * Shows the payment orders of one ClassOrder in a read-only grid bound to a BindingList, with add,
 * edit and delete buttons. RefreshTable reloads that list from ClassDB by the order's ID, updates
 * the paid/total text and sets the button states. Every action calls it afterwards, even when the
 * database call failed. Add and Edit both hand a ClassPayOrder to FormPayOrder, which changes it
 * only on Save, and then write it through DB.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Comp
{
	/// <summary>
	/// Платежные поручения по заказу поставщику. Новое - на неоплаченный остаток заказа
	/// (после добавления список заказов обновляется по событию БД).
	/// </summary>
	public class FormPayOrders : Form
	{
		private ClassDB DB;
		private ClassConfig Config;
		private ClassOrder Order;
		/// <summary>
		/// This list is the grid's DataSource and is passed to DB.PayOrdersLoad on every refresh,
		/// so the grid shows whatever that call leaves in it.
		/// </summary>
		private BindingList<ClassPayOrder> PayOrders = new BindingList<ClassPayOrder>();

		private ToolStrip toolStrip1;
		private ToolStripButton toolAdd;
		private ToolStripButton toolEdit;
		private ToolStripButton toolDel;
		private DataGridView grid;
		private StatusStrip statusStrip1;
		private ToolStripStatusLabel statusInfo;
		private ToolStripStatusLabel statusSumma;

		public FormPayOrders(ClassDB objDB, ClassConfig objConfig, ClassOrder objOrder)
		{
			InitializeComponent();
			DB = objDB;
			Config = objConfig;
			Order = objOrder;
			Text = ClassLoc.St("Платежные поручения|Payment Orders") + ": " + Order.Num + " (" + Order.ProviderName + ")";
			toolAdd.Text = ClassLoc.St("Добавить|Add") + "...";
			toolEdit.Text = ClassLoc.St("Изменить|Edit") + "...";
			toolDel.Text = ClassLoc.Str("Delete");
			statusInfo.Text = ClassLoc.St("Оплачено|Paid") + ":";
			ClassUI.AdjustForm(this);
			ClassKeyPressed.ControlForm(Config, this);
		}

		private void FormPayOrders_Load(object sender, EventArgs e)
		{
			// Columns are added by hand and bound to ClassPayOrder properties by DataPropertyName,
			// so automatic column generation is turned off.
			grid.AutoGenerateColumns = false;
			grid.RowHeadersVisible = false;
			AddColumn("Data", ClassLoc.Str("Date"), "Data", 80);
			AddColumn("Number", ClassLoc.St("Номер|Number"), "Number", 100);
			AddColumn("Amount", ClassLoc.St("Сумма|Amount"), "Amount", 90);
			AddColumn("Note", ClassLoc.Str("Note"), "Note", 250);
			grid.Columns["Data"].DefaultCellStyle.Format = "d";
			grid.Columns["Amount"].DefaultCellStyle.Format = "0.00";
			grid.Columns["Amount"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			grid.DataSource = PayOrders;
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
			ClassFilterRec filter = new ClassFilterRec();
			filter.OrderID = Order.ID;
			DB.PayOrdersLoad(filter, PayOrders);
			// Shows paid against the order total. For example, payments of 300 and 200 on a total
			// of 1000 give "500.00 / 1000.00" followed by the currency symbol.
			statusSumma.Text = PayOrders.Sum(x => x.Amount).ToString("0.00") + " / " + Order.Total.ToString("0.00") + " " + Order.CurrSymbol;
			// This is called directly because a reload need not raise CurrentCellChanged, and
			// Edit/Delete must only be enabled while a row is current.
			grid_CurrentCellChanged(null, null);
		}

		private void grid_CurrentCellChanged(object sender, EventArgs e)
		{
			toolEdit.Enabled = grid.CurrentRow != null;
			toolDel.Enabled = grid.CurrentRow != null;
		}

		private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex >= 0) toolEdit.PerformClick();
		}

		private void toolAdd_Click(object sender, EventArgs e)
		{
			ClassPayOrder pay = new ClassPayOrder();
			pay.Order.ID = Order.ID;
			// Proposes the unpaid remainder: a total of 1000 with 700 paid gives 300. If the
			// payments already exceed the total, Max clamps the amount to 0.
			pay.Amount = Math.Max(0, Order.Total - PayOrders.Sum(x => x.Amount));
			if (new FormPayOrder(pay).ShowDialog(this) != DialogResult.OK) return;
			// A return value of 0 from PayOrderAdd is treated as failure, and the table is
			// reloaded either way.
			if (DB.PayOrderAdd(pay) == 0)
				MessageBox.Show(ClassLoc.Str("OperationFailed"), ClassLoc.Str("Add"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
			RefreshTable();
		}

		private void toolEdit_Click(object sender, EventArgs e)
		{
			if (grid.CurrentRow == null) return;
			// The bound item itself is passed to the dialog, so a cancel leaves it untouched, and
			// RefreshTable then reloads the list from the database even if PayOrderEdit failed.
			ClassPayOrder pay = (ClassPayOrder)grid.CurrentRow.DataBoundItem;
			if (new FormPayOrder(pay).ShowDialog(this) != DialogResult.OK) return;
			if (!DB.PayOrderEdit(pay))
				MessageBox.Show(ClassLoc.Str("OperationFailed"), ClassLoc.Str("Edit"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
			RefreshTable();
		}

		private void toolDel_Click(object sender, EventArgs e)
		{
			if (grid.CurrentRow == null) return;
			ClassPayOrder pay = (ClassPayOrder)grid.CurrentRow.DataBoundItem;
			// The default button is No, so pressing Enter does not delete.
			if (MessageBox.Show(ClassLoc.St("Удалить|Delete") + " '" + pay.Number + "'?", ClassLoc.Str("ConfirmationRequired"),
				MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes) return;
			if (!DB.PayOrderDel(pay.ID))
				MessageBox.Show(ClassLoc.Str("OperationFailed"), ClassLoc.Str("Delete"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
			RefreshTable();
		}

		private void InitializeComponent()
		{
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolAdd = new System.Windows.Forms.ToolStripButton();
			this.toolEdit = new System.Windows.Forms.ToolStripButton();
			this.toolDel = new System.Windows.Forms.ToolStripButton();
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
			this.toolEdit,
			this.toolDel});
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
			this.grid.AllowUserToResizeRows = false;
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
			this.statusSumma});
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.TabIndex = 2;
			// 
			// statusInfo
			// 
			this.statusInfo.Name = "statusInfo";
			this.statusInfo.Text = "Оплачено:";
			// 
			// statusSumma
			// 
			this.statusSumma.Name = "statusSumma";
			this.statusSumma.Text = "0";
			// 
			// FormPayOrders
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(544, 301);
			this.Controls.Add(this.grid);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.toolStrip1);
			this.MinimizeBox = false;
			this.Name = "FormPayOrders";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Платежные поручения";
			this.Load += new System.EventHandler(this.FormPayOrders_Load);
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
