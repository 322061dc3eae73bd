/*
 * Lists planned payments in a read-only grid bound to a ClassList that RefreshTable reloads from
 * the database after every change. Add and Edit open FormPayment on a ClassPayment and then write
 * it with DB.PaymentAdd or DB.PaymentEdit. Delete asks for confirmation and calls DB.PaymentDel.
 * Changes are allowed only when the active user may edit catalogs. Preview and print load a fresh
 * copy of the payments sorted by cost item and pass it to ClassPrintPay.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Comp
{
	/// <summary>
	/// Плановые платежи по статьям расходов: добавление, изменение, удаление; просмотр и печать
	/// графика платежей (ClassPrintPay).
	/// </summary>
	public class FormPayments : Form
	{
		private ClassDB DB;
		private ClassConfig Config;
		private ClassList<ClassPayment> Payments = new ClassList<ClassPayment>();
		/// <summary>
		/// Whether the active user may edit catalogs. It is read once in the constructor and
		/// combined with the current row to enable the buttons.
		/// </summary>
		private bool Edit;

		private ToolStrip toolStrip1;
		private ToolStripButton toolAdd;
		private ToolStripButton toolEdit;
		private ToolStripButton toolDel;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripButton toolView;
		private ToolStripButton toolPrint;
		private DataGridView grid;
		private StatusStrip statusStrip1;
		private ToolStripStatusLabel statusInfo;
		private ToolStripStatusLabel statusCount;

		public FormPayments(ClassDB objDB, ClassConfig objConfig)
		{
			InitializeComponent();
			DB = objDB;
			Config = objConfig;
			Text = ClassLoc.St("График платежей|Payment Schedule");
			toolAdd.Text = ClassLoc.St("Добавить|Add") + "...";
			toolEdit.Text = ClassLoc.St("Изменить|Edit") + "...";
			toolDel.Text = ClassLoc.Str("Delete");
			toolView.Text = ClassLoc.Str("Preview");
			toolPrint.Text = ClassLoc.Str("Print") + "...";
			statusInfo.Text = ClassLoc.St("Всего платежей|Payments") + ":";
			Edit = DB.Users.ActiveUser.GrantEditCatalogs;
			ClassUI.AdjustForm(this);
			ClassKeyPressed.ControlForm(Config, this);
		}

		private void FormPayments_Load(object sender, EventArgs e)
		{
			toolAdd.Enabled = Edit;
			// Columns are added by hand and bound through DataPropertyName, so each property name
			// must match a ClassPayment property for its cells to fill.
			grid.AutoGenerateColumns = false;
			grid.RowHeadersVisible = false;
			AddColumn("SN", ClassLoc.Str("NoP"), "SN", 40);
			AddColumn("CostItem", ClassLoc.St("Статья расходов|Cost Item"), "CostItem", 150);
			AddColumn("PayName", ClassLoc.St("Наименование платежа|Payment"), "Name", 200);
			AddColumn("Period", ClassLoc.St("Периодичность|Period"), "PeriodName", 100);
			AddColumn("Data", ClassLoc.Str("Date"), "sData", 80);
			AddColumn("Summa", ClassLoc.St("Сумма|Amount"), "sSumma", 80);
			AddColumn("Curr", ClassLoc.St("Валюта|Currency"), "CurrSymbol", 60);
			grid.Columns["Summa"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			grid.DataSource = Payments;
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
			// Loads into the same list that is bound to the grid, so the grid follows without
			// rebinding. The handler is then called directly because it ignores its arguments and
			// the current row may have changed.
			DB.PaymentsLoad(new ClassFilter(), Payments);
			statusCount.Text = Payments.Count.ToString();
			grid_CurrentCellChanged(null, null);
		}

		private ClassPayment Current
		{
			get { return grid.CurrentRow == null ? null : grid.CurrentRow.DataBoundItem as ClassPayment; }
		}

		private void grid_CurrentCellChanged(object sender, EventArgs e)
		{
			toolEdit.Enabled = Edit && Current != null;
			toolDel.Enabled = Edit && Current != null;
		}

		private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			// Editing by double-click happens only when the edit button is enabled. Header clicks
			// give a RowIndex of -1 and are ignored.
			if (e.RowIndex >= 0 && toolEdit.Enabled) toolEdit.PerformClick();
		}

		// Статьи расходов, уже заведенные, - для выбора
		private string[] CostItems()
		{
			// Distinct nonempty cost items from the loaded list, offered in the dialog's
			// drop-down. The combo still accepts typed text, so a new cost item can be entered.
			return Payments.Select(x => x.CostItem).Where(x => x != "").Distinct().ToArray();
		}

		private void toolAdd_Click(object sender, EventArgs e)
		{
			// Новый платеж - в статье расходов текущей строки, в основной валюте
			ClassPayment pay = new ClassPayment();
			if (Current != null) pay.CostItem = Current.CostItem;
			pay.Curr.ID = DB.BaseCurrency.ID;
			if (new FormPayment(pay, CostItems()).ShowDialog(this) != DialogResult.OK) return;
			// A returned value of 0 is treated as failure. The table is reloaded either way.
			if (DB.PaymentAdd(pay) == 0)
				MessageBox.Show(ClassLoc.Str("OperationFailed"), ClassLoc.Str("Add"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
			RefreshTable();
		}

		private void toolEdit_Click(object sender, EventArgs e)
		{
			ClassPayment pay = Current;
			if (pay == null) return;
			// The dialog writes straight into the row object bound to the grid. If the save fails,
			// the reload below replaces that object with the stored values.
			if (new FormPayment(pay, CostItems()).ShowDialog(this) != DialogResult.OK) return;
			if (!DB.PaymentEdit(pay))
				MessageBox.Show(ClassLoc.Str("OperationFailed"), ClassLoc.Str("Edit"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
			RefreshTable();
		}

		private void toolDel_Click(object sender, EventArgs e)
		{
			ClassPayment pay = Current;
			if (pay == null) return;
			// Button2 makes No the default answer, so pressing Enter does not delete.
			if (MessageBox.Show(ClassLoc.St("Удалить|Delete") + " '" + pay.Name + "'?", ClassLoc.Str("ConfirmationRequired"),
				MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes) return;
			if (!DB.PaymentDel(pay))
				MessageBox.Show(ClassLoc.Str("OperationFailed"), ClassLoc.Str("Delete"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
			RefreshTable();
		}

		private void toolView_Click(object sender, EventArgs e)
		{
			if (!new ClassPrintPay(Config).Preview(LoadSchedule()))
				MessageBox.Show(ClassLoc.Str("PrinterNotAvailable"), ClassLoc.Str("Preview"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		private void toolPrint_Click(object sender, EventArgs e)
		{
			if (!new ClassPrintPay(Config).Print(LoadSchedule()))
				MessageBox.Show(ClassLoc.Str("PrinterNotAvailable"), ClassLoc.Str("Print"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		// Платежи из БД по статьям расходов: печать выводит заголовок статьи при ее смене
		public BindingList<ClassPayment> LoadSchedule()
		{
			ClassList<ClassPayment> list = new ClassList<ClassPayment>();
			DB.PaymentsLoad(new ClassFilter(), list);
			// OrderBy is stable, so payments keep their loaded order within each cost item. This
			// list is separate from the grid's, so sorting it leaves the grid unchanged.
			return new BindingList<ClassPayment>(list.OrderBy(x => x.CostItem).ToList());
		}

		private void InitializeComponent()
		{
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolAdd = new System.Windows.Forms.ToolStripButton();
			this.toolEdit = new System.Windows.Forms.ToolStripButton();
			this.toolDel = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolView = new System.Windows.Forms.ToolStripButton();
			this.toolPrint = new System.Windows.Forms.ToolStripButton();
			this.grid = new System.Windows.Forms.DataGridView();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.statusInfo = new System.Windows.Forms.ToolStripStatusLabel();
			this.statusCount = new System.Windows.Forms.ToolStripStatusLabel();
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
			this.toolDel,
			this.toolStripSeparator1,
			this.toolView,
			this.toolPrint});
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
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			// 
			// toolView
			// 
			this.toolView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolView.Name = "toolView";
			this.toolView.Text = "Просмотр";
			this.toolView.Click += new System.EventHandler(this.toolView_Click);
			// 
			// toolPrint
			// 
			this.toolPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolPrint.Name = "toolPrint";
			this.toolPrint.Text = "Печать...";
			this.toolPrint.Click += new System.EventHandler(this.toolPrint_Click);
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
			this.statusCount});
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.TabIndex = 2;
			// 
			// statusInfo
			// 
			this.statusInfo.Name = "statusInfo";
			this.statusInfo.Text = "Всего платежей:";
			// 
			// statusCount
			// 
			this.statusCount.Name = "statusCount";
			this.statusCount.Text = "0";
			// 
			// FormPayments
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(744, 401);
			this.Controls.Add(this.grid);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.toolStrip1);
			this.Name = "FormPayments";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "График платежей";
			this.Load += new System.EventHandler(this.FormPayments_Load);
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
