/*
 * Shows product batches in an editable grid bound to a reloadable list. A user with catalog edit
 * rights can add, edit, re-assign and delete batches, and when the form is opened modally it
 * returns the chosen batch through SelectedBatch. Every change goes straight to the database
 * through DB, then RefreshTable reloads the list through Filter and restores the current row by
 * batch ID. grid_CurrentCellChanged is the one place that turns buttons and grid editing on or
 * off; the grid raises it, and it is also called by hand after each reload. In-cell edits are
 * validated for Qty and saved as soon as a value changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Comp
{
	/// <summary>
	/// Партии изделий: список, добавление, изменение в таблице, удаление и выбор партии.
	/// </summary>
	public class FormBatches : Form
	{
		/// <summary>
		/// Shared database object taken from FormMain; every load and save in this form goes
		/// through it.
		/// </summary>
		private ClassDB DB;
		/// <summary>
		/// Passed to every BatchesLoad call; it is created empty in the constructor and is not
		/// changed anywhere in this form.
		/// </summary>
		private ClassFilterRec Filter;
		/// <summary>
		/// One list instance reused by every reload: BatchesLoad refills it and the grid is rebound
		/// to it.
		/// </summary>
		private ClassList<ClassBatch> Batches;
		/// <summary>
		/// Null until toolSelect_Click stores the current batch just before the dialog closes with
		/// OK.
		/// </summary>
		private ClassBatch _SelectedBatch;

		private IContainer components;
		private ToolStrip toolStrip1;
		private ToolStripButton toolAdd;
		private ToolStripButton toolDel;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripButton toolProduct;
		private ToolStripButton toolCustomer;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripButton toolRefresh;
		private ToolStripButton toolSelect;
		private StatusStrip statusStrip1;
		private ToolStripStatusLabel statusInfo;
		private ToolStripStatusLabel statusCount;
		private DataGridView grid;

		// Выбранная партия
		public ClassBatch SelectedBatch { get { return _SelectedBatch; } }

		/// <summary>
		/// DB, Filter and Batches are set here, before the Load event, because FormBatches_Load and
		/// RefreshTable read them.
		/// </summary>
		public FormBatches()
		{
			InitializeComponent();
			this.Text = ClassLoc.St("Партии изделий|Product Batches");
			toolAdd.Text = ClassLoc.St("Новая партия|New Batch") + "...";
			toolDel.Text = ClassLoc.Str("Delete");
			toolProduct.Text = ClassLoc.Str("Product") + "...";
			toolCustomer.Text = ClassLoc.St("Заказчик|Customer") + "...";
			toolRefresh.Text = ClassLoc.St("Обновить|Refresh");
			toolSelect.Text = ClassLoc.Str("Select");
			statusInfo.Text = ClassLoc.Str("InTotal");
			DB = FormMain.DBase;
			Filter = new ClassFilterRec();
			Batches = new ClassList<ClassBatch>();
			ClassUI.AdjustForm(this);
			ClassKeyPressed.ControlForm(FormMain.Conf, this);
		}

		private void FormBatches_Load(object sender, EventArgs e)
		{
			// Выбор доступен, только когда список открыт для выбора
			toolSelect.Visible = this.Modal;
			// Adding needs catalog edit rights; the per-row buttons are gated in
			// grid_CurrentCellChanged instead.
			toolAdd.Enabled = DB.Users.ActiveUser.GrantEditCatalogs;
			grid.AutoGenerateColumns = false;
			grid.RowHeadersVisible = false;
			// Columns are built by hand with AutoGenerateColumns off, so only these seven show;
			// each DataPropertyName must match a ClassBatch property name.
			grid.Columns.Add("SN", ClassLoc.Str("NoP"));
			grid.Columns.Add("Data", ClassLoc.St("Дата|Date"));
			grid.Columns.Add("Num", ClassLoc.St("Номер партии|Batch No"));
			grid.Columns.Add("Product", ClassLoc.Str("Product"));
			grid.Columns.Add("Qty", ClassLoc.Str("Qty"));
			grid.Columns.Add("Customer", ClassLoc.St("Заказчик|Customer"));
			grid.Columns.Add("Note", ClassLoc.St("Примечание|Note"));
			grid.Columns["SN"].Width = 40;
			grid.Columns["Data"].Width = 80;
			grid.Columns["Num"].Width = 80;
			grid.Columns["Product"].Width = 150;
			grid.Columns["Qty"].Width = 60;
			grid.Columns["Customer"].Width = 150;
			grid.Columns["Note"].Width = 150;
			grid.Columns["SN"].DataPropertyName = "SN";
			grid.Columns["Data"].DataPropertyName = "Data";
			grid.Columns["Num"].DataPropertyName = "Num";
			grid.Columns["Product"].DataPropertyName = "ProductName";
			grid.Columns["Qty"].DataPropertyName = "Qty";
			grid.Columns["Customer"].DataPropertyName = "CustomerName";
			grid.Columns["Note"].DataPropertyName = "Note";
			grid.Columns["SN"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			grid.Columns["Qty"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			grid.Columns["Data"].DefaultCellStyle.Format = "d";
			// SN, Product and Customer cannot be typed into; product and customer change only
			// through the toolbar dialogs.
			grid.Columns["SN"].ReadOnly = true;
			grid.Columns["Product"].ReadOnly = true;
			grid.Columns["Customer"].ReadOnly = true;
			// 0 asks for no particular batch, the same value BatchAdd returns on failure.
			RefreshTable(0);
		}

		// Загрузка партий; ID - партия, которую сделать текущей
		private void RefreshTable(int ID)
		{
			// The same list object is reassigned after being refilled, so DataSource is first set
			// to null to make the grid rebind and rebuild its rows.
			DB.BatchesLoad(Filter, Batches);
			grid.DataSource = null;
			grid.DataSource = Batches;
			// The row whose batch has the given ID becomes current, with focus on the Num cell; if
			// none matches, the row chosen by binding stays current.
			foreach (DataGridViewRow row in grid.Rows)
			{
				if (((ClassBatch)row.DataBoundItem).ID == ID) grid.CurrentCell = row.Cells["Num"];
			}
			statusCount.Text = Batches.Count.ToString();
			// Called directly so button states follow the new rows even if rebinding raised no
			// CurrentCellChanged.
			grid_CurrentCellChanged(null, null);
		}

		/// <summary>
		/// Batch behind the current row, or null when the grid has no current row.
		/// </summary>
		private ClassBatch Current { get { return grid.CurrentRow == null ? null : (ClassBatch)grid.CurrentRow.DataBoundItem; } }

		private void grid_CurrentCellChanged(object sender, EventArgs e)
		{
			// row is false while DataSource is null inside RefreshTable, which disables everything
			// until rebinding ends.
			bool row = grid.DataSource != null && grid.CurrentRow != null;
			bool edit = row && DB.Users.ActiveUser.GrantEditCatalogs;
			toolDel.Enabled = edit;
			toolProduct.Enabled = edit;
			toolCustomer.Enabled = edit;
			toolSelect.Enabled = row;
			// Grid-wide ReadOnly is switched on every call; when editing is allowed, the three
			// display-only columns are set read-only again so they stay uneditable.
			grid.ReadOnly = !edit;
			if (edit)
			{
				grid.Columns["SN"].ReadOnly = true;
				grid.Columns["Product"].ReadOnly = true;
				grid.Columns["Customer"].ReadOnly = true;
			}
		}

		// Новая партия выбранного изделия
		private void toolAdd_Click(object sender, EventArgs e)
		{
			FormProducts frm = new FormProducts(DB);
			if (frm.ShowDialog(this) != DialogResult.OK) return;
			ClassBatch batch = new ClassBatch();
			batch.Product = frm.SelectedProduct;
			// The default number is one past the loaded count: with 4 batches listed, the new one
			// gets 5. The count is of the list as loaded through Filter.
			batch.Num = (Batches.Count + 1).ToString();
			// BatchAdd returns the new ID, or 0 on failure; on success the new batch becomes the
			// current row.
			int ID = DB.BatchAdd(batch);
			if (ID == 0)
			{
				MessageBox.Show(ClassLoc.Str("OperationFailed"), ClassLoc.Str("Add"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			RefreshTable(ID);
		}

		private void toolDel_Click(object sender, EventArgs e)
		{
			DialogResult r = MessageBox.Show(ClassLoc.Str("DeletedPermanently") + Environment.NewLine + ClassLoc.Str("ConfirmationRequired"), ClassLoc.Str("Delete"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
			if (r != DialogResult.Yes) return;
			// The grid is reloaded whether or not the delete succeeded, so it shows what the
			// database holds.
			if (!DB.BatchDel(Current.ID))
			{
				MessageBox.Show(ClassLoc.Str("OperationFailed"), ClassLoc.Str("Delete"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			RefreshTable(0);
		}

		// Другое изделие партии
		private void toolProduct_Click(object sender, EventArgs e)
		{
			FormProducts frm = new FormProducts(DB);
			if (frm.ShowDialog(this) != DialogResult.OK) return;
			// The bound object is changed in place and then saved; Save reloads the grid either
			// way.
			ClassBatch batch = Current;
			batch.Product = frm.SelectedProduct;
			Save(batch);
		}

		// Заказчик партии
		private void toolCustomer_Click(object sender, EventArgs e)
		{
			FormProvider frm = new FormProvider(DB);
			// Also returns when the dialog gives OK with no provider chosen, leaving the batch
			// untouched.
			if (frm.ShowDialog(this) != DialogResult.OK || frm.SelectedProvider == null) return;
			ClassBatch batch = Current;
			batch.Customer = frm.SelectedProvider;
			Save(batch);
		}

		/// <summary>
		/// Shared by the product and customer buttons: saves the batch, reports a failure, and
		/// reloads with the same batch kept current.
		/// </summary>
		private void Save(ClassBatch batch)
		{
			if (!DB.BatchEdit(batch))
			{
				MessageBox.Show(ClassLoc.Str("OperationFailed"), ClassLoc.Str("Save"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			RefreshTable(batch.ID);
		}

		private void grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			// A negative row index means a header cell, which has no batch to save.
			if (e.RowIndex < 0) return;
			// Binding has already written the new value into the ClassBatch, so the whole object
			// is saved on each changed cell; the grid is not reloaded afterwards.
			if (!DB.BatchEdit((ClassBatch)grid.Rows[e.RowIndex].DataBoundItem))
			{
				MessageBox.Show(ClassLoc.Str("OperationFailed"), ClassLoc.Str("Save"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		private void grid_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
		{
			// Only Qty is checked: it must be a whole number of at least 1, so 0, -2 or 1.5 cancel
			// the edit and keep the cursor in the cell.
			if (grid.Columns[e.ColumnIndex].Name != "Qty") return;
			int val;
			if (!int.TryParse(e.FormattedValue.ToString(), out val) || val < 1) e.Cancel = true;
		}

		private void grid_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			// Raised when a typed value cannot be converted to the bound property type; Cancel
			// keeps the cell in edit mode.
			MessageBox.Show(ClassLoc.St("Недопустимые данные|The data is invalid"), ClassLoc.St("Ввод данных|Data input"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			e.Cancel = true;
		}

		private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			// Double-click selects only when the form is open for selection (toolSelect shown);
			// header clicks are ignored.
			if (e.RowIndex >= 0 && toolSelect.Visible) toolSelect.PerformClick();
		}

		private void toolRefresh_Click(object sender, EventArgs e)
		{
			// Keeps the same batch current across the reload, or asks for none when there is no
			// current row.
			RefreshTable(Current == null ? 0 : Current.ID);
		}

		private void toolSelect_Click(object sender, EventArgs e)
		{
			// SelectedBatch is stored before DialogResult so the caller can read it once
			// ShowDialog returns OK.
			_SelectedBatch = Current;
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

		/// <summary>
		/// Builds the controls and wires the grid, toolbar and Load events; the texts set here are
		/// replaced by the constructor's localized ones.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FormBatches));
			this.toolStrip1 = new ToolStrip();
			this.toolAdd = new ToolStripButton();
			this.toolDel = new ToolStripButton();
			this.toolStripSeparator1 = new ToolStripSeparator();
			this.toolProduct = new ToolStripButton();
			this.toolCustomer = new ToolStripButton();
			this.toolStripSeparator2 = new ToolStripSeparator();
			this.toolRefresh = new ToolStripButton();
			this.toolSelect = new ToolStripButton();
			this.statusStrip1 = new StatusStrip();
			this.statusInfo = new ToolStripStatusLabel();
			this.statusCount = new ToolStripStatusLabel();
			this.grid = new DataGridView();
			this.toolStrip1.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			((ISupportInitialize)(this.grid)).BeginInit();
			this.SuspendLayout();
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange(new ToolStripItem[] {
			this.toolAdd,
			this.toolDel,
			this.toolStripSeparator1,
			this.toolProduct,
			this.toolCustomer,
			this.toolStripSeparator2,
			this.toolRefresh,
			this.toolSelect});
			this.toolStrip1.Location = new Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new Size(744, 39);
			this.toolStrip1.TabIndex = 0;
			// 
			// toolAdd
			// 
			this.toolAdd.DisplayStyle = ToolStripItemDisplayStyle.Text;
			this.toolAdd.Name = "toolAdd";
			this.toolAdd.Size = new Size(36, 36);
			this.toolAdd.Text = "Новая партия...";
			this.toolAdd.Click += new EventHandler(this.toolAdd_Click);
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
			// toolProduct
			// 
			this.toolProduct.DisplayStyle = ToolStripItemDisplayStyle.Text;
			this.toolProduct.Name = "toolProduct";
			this.toolProduct.Size = new Size(60, 36);
			this.toolProduct.Text = "Изделие...";
			this.toolProduct.Click += new EventHandler(this.toolProduct_Click);
			// 
			// toolCustomer
			// 
			this.toolCustomer.DisplayStyle = ToolStripItemDisplayStyle.Text;
			this.toolCustomer.Name = "toolCustomer";
			this.toolCustomer.Size = new Size(70, 36);
			this.toolCustomer.Text = "Заказчик...";
			this.toolCustomer.Click += new EventHandler(this.toolCustomer_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new Size(6, 39);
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
			this.statusStrip1.Location = new Point(0, 339);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new Size(744, 22);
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
			// grid
			// 
			this.grid.AllowUserToAddRows = false;
			this.grid.AllowUserToDeleteRows = false;
			this.grid.AllowUserToResizeRows = false;
			this.grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.grid.Dock = DockStyle.Fill;
			this.grid.Location = new Point(0, 39);
			this.grid.MultiSelect = false;
			this.grid.Name = "grid";
			this.grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.grid.Size = new Size(744, 300);
			this.grid.TabIndex = 1;
			this.grid.CellDoubleClick += new DataGridViewCellEventHandler(this.grid_CellDoubleClick);
			this.grid.CellValidating += new DataGridViewCellValidatingEventHandler(this.grid_CellValidating);
			this.grid.CellValueChanged += new DataGridViewCellEventHandler(this.grid_CellValueChanged);
			this.grid.CurrentCellChanged += new EventHandler(this.grid_CurrentCellChanged);
			this.grid.DataError += new DataGridViewDataErrorEventHandler(this.grid_DataError);
			// 
			// FormBatches
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(744, 361);
			this.Controls.Add(this.grid);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.toolStrip1);
			this.Icon = (Icon)resources.GetObject("$this.Icon");
			this.MinimizeBox = false;
			this.Name = "FormBatches";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Партии изделий";
			this.Load += new EventHandler(this.FormBatches_Load);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			((ISupportInitialize)(this.grid)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
