/*
 * Shows supplier orders from the shared FormMain.DBase in a grid, filtered by order state,
 * supplier and search text, and lets the user add, edit and delete orders or open their items,
 * payment orders, invoices and delivery notes. The constructor localizes captions, seeds the
 * filter and subscribes to two database refresh events. Load builds the columns and the state
 * combo, and setting the combo's index raises its change event, which runs the first RefreshFilter
 * and RefreshTable. Every row action reads the ClassOrder bound to grid.CurrentRow, and
 * grid_CurrentCellChanged enables those actions only while such a row exists. The form can also
 * serve as a picker: toolSelect stores the order in SelectedOrder and closes with OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Comp
{
    public class FormOrders : System.Windows.Forms.Form
    {

        /// <summary>
        /// Criteria passed to OrdersLoad: RefreshFilter copies State from the combo index and
        /// CompName from the search box, and the supplier picker sets Provider.
        /// </summary>
        private ClassFilterRec Filter;
        /// <summary>
        /// Created once in the constructor; every OrdersLoad call receives this same list, and it
        /// is then bound as the grid's DataSource.
        /// </summary>
        private ClassList<ClassOrder> Orders;
        /// <summary>
        /// Set only by toolSelect_Click, so it stays null unless the form was closed through
        /// Select.
        /// </summary>
        private ClassOrder _SelectedOrder;
        private ClassTabMenu TabMenu;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel statusInfo;
        private System.Windows.Forms.ToolStripStatusLabel statusSumma;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.DataGridView grid;
        private System.Windows.Forms.PictureBox picInfo;
        private System.Windows.Forms.ToolStripButton toolAdd;
        private System.Windows.Forms.ToolStripButton toolDel;
        private System.Windows.Forms.ToolStripButton toolEdit;
        private AGComp.ControlRef refFilterDistrib;
        private System.Windows.Forms.Label lblDistrib;
        private System.Windows.Forms.ComboBox cbState;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.ContextMenuStrip contextMenuTable;
        private System.Windows.Forms.ToolStripMenuItem toolContextPos;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolSelect;
        private System.Windows.Forms.ToolStripButton toolPosition;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem toolContextEdit;
        private System.Windows.Forms.ToolStripButton toolCustom;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem toolContextPayOrders;
        private ToolStripButton toolFind;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripTextBox toolSearch;

        /// <summary>
        /// The caller reads this after ShowDialog returns OK; if the form was closed any other way
        /// it is null.
        /// </summary>
        public ClassOrder SelectedOrder { get { return _SelectedOrder; } }

        /// <summary>
        /// State becomes the combo index in Load, so 0 means all states, and a value outside 0 to
        /// GetStatesCount makes that assignment throw. newNumber is placed in the search box and
        /// used as the search phrase on the first load.
        /// </summary>
        public FormOrders(int State, string newNumber = "")
        {

            // Must run first, because every line below uses controls that it creates.
            InitializeComponent();

            //перевод на инглиш
            this.Text = ClassLoc.St("Заказы поставщикам|Orders to Vendors");

            toolAdd.Text = ClassLoc.St("Добавить|Add") + "...";
            toolEdit.Text = ClassLoc.St("Изменить|Edit") + "...";
            toolDel.Text = ClassLoc.St("Удалить|Delete");
            toolPosition.Text = ClassLoc.St("Позиции документа|Items") + "...";
            toolSearch.ToolTipText = ClassLoc.St("Введите выражение для поиска|Enter a search phrase");
            // Mono даёт полю в панели ширину по тексту (пустое - нулевую): ширина держится минимумом
            toolSearch.TextBox.MinimumSize = new System.Drawing.Size(110, 0);
            toolFind.Text = ClassLoc.St("Поиск|Search");
            toolCustom.Text = ClassLoc.Str("TableCustomization") + "...";
            toolSelect.Text = ClassLoc.Str("Select");

            lblStatus.Text = ClassLoc.St("Состояние|Status") + ":";
            lblDistrib.Text = ClassLoc.St("Поставщик|Distributor") + ":";

            toolContextEdit.Text = ClassLoc.St("Изменить|Edit") + "...";
            toolContextPos.Text = ClassLoc.St("Заказанные компоненты|Ordered Items") + "...";
            toolContextPayOrders.Text = ClassLoc.St("Платежные поручения|Payment Orders") + "...";

            statusInfo.Text = ClassLoc.St("Всего|Amount") + ":";

            // The filter is built here, before Load, because Load reads Filter.State to choose the
            // initial combo item.
            Filter = new ClassFilterRec();
            Filter.State = State;

            // The first RefreshFilter copies this text into Filter.CompName, so a number passed in
            // narrows the first load.
            toolSearch.Text = newNumber;

            Orders = new ClassList<ClassOrder>();

            //настойка пользовательского интерфейса

            ClassUI.AdjustForm(this);
            // Wraps the grid for the column-customization menu that toolCustom_Click shows.
            TabMenu = new ClassTabMenu(grid);
            //обработка клавиши ESC
            ClassKeyPressed.ControlForm(FormMain.Conf, this);

            // Both handlers are subscribed on a shared database object; FormOrders_FormClosed
            // unsubscribes them, so a closed form is not refreshed.
            FormMain.DBase.EventPayOrderRefresh += DBase_Refresh;
            FormMain.DBase.EventOrderPosRefresh += DBase_Refresh;
        }

        /// <summary>
        /// Reloads with the current Filter whenever either shared database event fires, for example
        /// while a dialog opened from this form is still showing.
        /// </summary>
        private void DBase_Refresh()
        {
            RefreshTable();
        }

        // Закрытое окно отписывается от событий общей базы
        private void FormOrders_FormClosed(object sender, FormClosedEventArgs e)
        {
            FormMain.DBase.EventPayOrderRefresh -= DBase_Refresh;
            FormMain.DBase.EventOrderPosRefresh -= DBase_Refresh;
        }

        /// <summary>
        /// Runs after the constructor: it sets the initial enabled state, defines the bound
        /// columns, fills the state combo and finally triggers the first data load.
        /// </summary>
        private void FormOrders_Load(object sender, System.EventArgs e)
        {

            // Row-dependent actions start disabled because no row is current yet;
            // grid_CurrentCellChanged re-enables them once one is.
            toolPosition.Enabled = false;

            // Add is the only action gated here, and nothing re-enables it, so users without
            // GrantEditCatalogs cannot add orders from this form.
            if (FormMain.DBase.Users.ActiveUser.GrantEditCatalogs == false)
            {
                toolAdd.Enabled = false;
            }

            toolEdit.Enabled = false;
            toolDel.Enabled = false;
            toolSelect.Enabled = false;

            toolContextEdit.Enabled = false;
            toolContextPos.Enabled = false;
            toolContextPayOrders.Enabled = false;

            refFilterDistrib.EmptyText = ClassLoc.St("не выбран|none");
            // The supplier's clear button stays hidden until a supplier is picked, and
            // refFilterDistrib_EventDelClick hides it again.
            refFilterDistrib.EnabledDel = false;
            //отчистка grid
            grid.AllowUserToOrderColumns = true;
            // With generation off, only the columns added below appear, each filled from the
            // ClassOrder property named in its DataPropertyName.
            grid.AutoGenerateColumns = false;
            grid.RowHeadersVisible = false;
            //настройка столбцов
            grid.Columns.Add("SN", ClassLoc.Str("NoP"));
            grid.Columns.Add("Data", ClassLoc.St("Дата заказа|Order Date"));
            grid.Columns.Add("Num", ClassLoc.St("Номер заказа|Order Number"));
            grid.Columns.Add("State", ClassLoc.St("Состояние заказа|Order State"));
            grid.Columns.Add("Distrib", ClassLoc.St("Поставщик|Distributor"));
            grid.Columns.Add("DataD", ClassLoc.St("Дата поставки|Delivery Date"));
            grid.Columns.Add("Total", ClassLoc.St("Сумма заказа|Order Amount"));
            grid.Columns.Add("AmountPay", ClassLoc.St("Сумма оплаты|Pay Amount"));
            grid.Columns.Add("ProcentPay", ClassLoc.St("% оплаты|% Payment"));
            grid.Columns.Add("PaymentState", ClassLoc.St("Статус оплаты|Payment State"));
            grid.Columns.Add("Curr", ClassLoc.St("Валюта|Currency"));
            // Link columns render their values as clickable links; grid_CellContentClick handles
            // clicks on these two.
            grid.Columns.Add(new DataGridViewLinkColumn() { Name = "Invoice", HeaderText = ClassLoc.St("Счет|Invoice") });
            grid.Columns.Add(new DataGridViewLinkColumn() { Name = "InvoicesQty", HeaderText = ClassLoc.St("Накладные|Invoices") });
            grid.Columns.Add("OrderedQty", ClassLoc.St("Кол-во заказано|Ordered Qty"));
            grid.Columns.Add("ReceivedQty", ClassLoc.St("Кол-во получено|Received Qty"));
            grid.Columns.Add("ReceiveState", ClassLoc.St("Статус получения|Receive State"));
            grid.Columns.Add("Note", ClassLoc.St("Примечание|Note"));

            grid.Columns["SN"].Width = 40;
            grid.Columns["Data"].Width = 70;
            grid.Columns["Num"].Width = 60;
            grid.Columns["State"].Width = 70;
            grid.Columns["Distrib"].Width = 150;
            grid.Columns["DataD"].Width = 70;
            grid.Columns["Total"].Width = 60;
            grid.Columns["AmountPay"].Width = 60;
            grid.Columns["ProcentPay"].Width = 50;
            grid.Columns["PaymentState"].Width = 80;
            grid.Columns["Curr"].Width = 50;
            grid.Columns["Invoice"].Width = 60;
            grid.Columns["InvoicesQty"].Width = 70;
            grid.Columns["OrderedQty"].Width = 70;
            grid.Columns["ReceivedQty"].Width = 70;
            grid.Columns["ReceiveState"].Width = 80;
            grid.Columns["Note"].Width = 80;

            // grid_Sorted overwrites the SN cells after each sort, so the number shown follows row
            // position rather than only the bound value.
            grid.Columns["SN"].DataPropertyName = "SN";
            grid.Columns["Data"].DataPropertyName = "Data";
            grid.Columns["Num"].DataPropertyName = "Num";
            grid.Columns["State"].DataPropertyName = "sState";
            grid.Columns["Distrib"].DataPropertyName = "ProviderName";
            grid.Columns["DataD"].DataPropertyName = "DataD";
            grid.Columns["Total"].DataPropertyName = "Total";
            grid.Columns["AmountPay"].DataPropertyName = "AmountPay";
            grid.Columns["ProcentPay"].DataPropertyName = "sProcentPay";
            grid.Columns["PaymentState"].DataPropertyName = "sPaymentState";
            grid.Columns["Curr"].DataPropertyName = "CurrSymbol";
            grid.Columns["Invoice"].DataPropertyName = "InvoiceNum";
            grid.Columns["InvoicesQty"].DataPropertyName = "sInvoicesQty";
            grid.Columns["OrderedQty"].DataPropertyName = "OrderedQty";
            grid.Columns["ReceivedQty"].DataPropertyName = "ReceivedQty";
            grid.Columns["ReceiveState"].DataPropertyName = "sReceiveState";
            grid.Columns["Note"].DataPropertyName = "Note";

            grid.Columns["SN"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            grid.Columns["Total"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            grid.Columns["AmountPay"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            grid.Columns["ProcentPay"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            grid.Columns["Invoice"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            grid.Columns["InvoicesQty"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            grid.Columns["OrderedQty"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            grid.Columns["ReceivedQty"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            // Two fixed decimals: an amount of 1234.5 is shown as 1234.50.
            grid.Columns["Total"].DefaultCellStyle.Format = "0.00";
            grid.Columns["AmountPay"].DefaultCellStyle.Format = "0.00";

            //создаем комбобокс с выбором состояний заказа
            cbState.Items.Add(ClassLoc.St("Все|All"));
            for (int i = 0; i < ClassOrder.GetStatesCount(); i++)
            {
                // State codes start at 1 while combo item 0 is "All", so the combo index equals
                // the state code and Filter.State can be copied straight from SelectedIndex. With
                // four states the items are All and states 1 to 4 at indexes 0 to 4.
                cbState.Items.Add(ClassOrder.GetStateName(i + 1));
            }

            //выбираем нужное состояние, по умолчанию "все"
            cbState.SelectedIndex = Filter.State;
        }

        /// <summary>
        /// Resets all row actions to disabled, then enables them only when data is bound and a row
        /// is current. Edit, delete, items, select and payment orders also require
        /// GrantEditCatalogs, while the context-menu ordered-items entry needs only a current row.
        /// </summary>
        private void grid_CurrentCellChanged(object sender, System.EventArgs e)
        {

            toolPosition.Enabled = false;

            toolEdit.Enabled = false;
            toolDel.Enabled = false;
            toolSelect.Enabled = false;

            toolContextEdit.Enabled = false;
            toolContextPos.Enabled = false;
            toolContextPayOrders.Enabled = false;

            if (grid.DataSource != null && grid.CurrentRow != null)
            {
                if (FormMain.DBase.Users.ActiveUser.GrantEditCatalogs)
                {
                    toolPosition.Enabled = true;
                    toolEdit.Enabled = true;
                    toolDel.Enabled = true;
                    toolSelect.Enabled = true;
                    toolContextEdit.Enabled = true;
                    toolContextPayOrders.Enabled = true;
                }
                toolContextPos.Enabled = true;

            }
        }

        /// <summary>
        /// FormOrder receives null here, unlike in edit. OrderAdd returning 0 is treated as
        /// failure, and the table reloads only when the add succeeds.
        /// </summary>
        private void toolAdd_Click(object sender, System.EventArgs e)
        {
            FormOrder f = new FormOrder(null);
            DialogResult r = f.ShowDialog(this);

            if (r == DialogResult.OK)
            {
                if (FormMain.DBase.OrderAdd(f.Order) == 0)
                {
                    //ошибка при добавлении
                    MessageBox.Show(ClassLoc.Str("OperationFailed"), ClassLoc.Str("Add"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    //заказ добавлен, перезагружаем запись
                    RefreshTable();
                }
            }
        }

        /// <summary>
        /// The context menu's Edit item shares this handler. CurrentRow is not null here because
        /// both items are enabled only while a row is current.
        /// </summary>
        private void toolEdit_Click(object sender, System.EventArgs e)
        {
            //выбранный заказ
            ClassOrder Order = (ClassOrder)grid.CurrentRow.DataBoundItem;

            FormOrder f = new FormOrder(Order);
            DialogResult r = f.ShowDialog(this);

            if (r == DialogResult.OK)
            {
                // OrderEdit reports success as a bool, while OrderAdd returns a number checked
                // against 0.
                if (!FormMain.DBase.OrderEdit(f.Order))
                {
                    //ошибка при изменении
                    MessageBox.Show(ClassLoc.Str("OperationFailed"), ClassLoc.Str("Add"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    //заказ изменен, перезагружаем запись
                    RefreshTable();
                }
            }
        }

        /// <summary>
        /// Button2 makes No the default, so pressing Enter in the prompt cancels.
        /// </summary>
        private void toolDel_Click(object sender, System.EventArgs e)
        {

            DialogResult r = MessageBox.Show(ClassLoc.Str("DeletedPermanently") + Environment.NewLine + ClassLoc.Str("ConfirmationRequired"), ClassLoc.Str("Delete"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

            if (r == DialogResult.No) return;

            //выбранный заказ
            ClassOrder Order = (ClassOrder)grid.CurrentRow.DataBoundItem;

            if (FormMain.DBase.OrderDel(Order.ID) == false)
            {
                MessageBox.Show(ClassLoc.Str("OperationFailed"), ClassLoc.Str("Delete"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            //перезагружаем таблицу
            RefreshTable();
        }

        private void toolCustom_Click(object sender, EventArgs e)
        {
            this.TabMenu.Show();
        }

        /// <summary>
        /// Hands the current row's order to the caller through SelectedOrder and ends the modal
        /// dialog with OK.
        /// </summary>
        private void toolSelect_Click(object sender, System.EventArgs e)
        {

            //выбранный заказ
            ClassOrder Order = (ClassOrder)grid.CurrentRow.DataBoundItem;

            _SelectedOrder = Order;

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Copies the control values into Filter. RefreshTable loads by Filter, so every reload
        /// path calls this first. A provider ID of 0 means no supplier is chosen, and the reference
        /// box then shows its empty text.
        /// </summary>
        private void RefreshFilter()
        {
            //выводим выбранного поставщика
            if (Filter.Provider.ID != 0)
            {
                refFilterDistrib.ObjText = Filter.Provider.Name;
            }
            else
            {
                refFilterDistrib.ObjText = refFilterDistrib.EmptyText;
            }

            //берем из комбобокса выбраное состояние
            Filter.State = cbState.SelectedIndex;

            //критерий поиска
            Filter.CompName = toolSearch.Text.Trim();
        }

        /// <summary>
        /// Loads orders matching Filter into Orders, rebinds the grid and shows the row count in
        /// the status bar. It is called after each filter change, search, successful add or edit,
        /// delete, and database event.
        /// </summary>
        private void RefreshTable()
        {
            //загружаем заказы в соответствии с фильтром 
            FormMain.DBase.OrdersLoad(Filter, Orders);

            //выполняем привязку
            grid.DataSource = Orders;
            grid.Refresh();

            //выводим общее количество заказов
            statusSumma.Text = Orders.Count.ToString();


        }

        //перенумерация строк списка соответственно текущей сортировке
        private void grid_Sorted(object sender, System.EventArgs e)
        {
            // Row i gets i+1, so after any column sort the top row reads 1 and numbering follows
            // the visible order.
            for (int i = 0; i < grid.RowCount; i++)
            {
                grid.Rows[i].Cells["SN"].Value = (i + 1).ToString();
            }
        }

        /// <summary>
        /// Opens the supplier picker. Only OK changes the filter, stores the chosen supplier, shows
        /// its clear button and reloads; cancel leaves everything unchanged.
        /// </summary>
        private void refFilterDistrib_EventRefClick()
        {
            FormProvider f = new FormProvider(FormMain.DBase);
            DialogResult r = f.ShowDialog(this);

            if (r == DialogResult.OK)
            {
                Filter.Provider = f.SelectedProvider;
                refFilterDistrib.EnabledDel = true;

                RefreshFilter();
                RefreshTable();
            }

        }

        /// <summary>
        /// Only the ID is zeroed, not the Provider object, because RefreshFilter and the filter
        /// treat ID 0 as no supplier.
        /// </summary>
        private void refFilterDistrib_EventDelClick()
        {
            //сбрасываем фильтр
            Filter.Provider.ID = 0;
            refFilterDistrib.EnabledDel = false;

            RefreshFilter();
            RefreshTable();

        }

        /// <summary>
        /// Runs when the user changes the state and on the first assignment in Load; both steps are
        /// needed so the new index reaches Filter before loading.
        /// </summary>
        private void cbState_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            RefreshFilter();
            RefreshTable();
        }

        /// <summary>
        /// The context menu's ordered-items entry shares this handler. The table is not reloaded
        /// here; changes made in the dialog reach the grid only through the DBase events.
        /// </summary>
        private void toolPosition_Click(object sender, System.EventArgs e)
        {
            //выбранный заказ
            ClassOrder Order = (ClassOrder)grid.CurrentRow.DataBoundItem;

            FormOrderPos f = new FormOrderPos(Order);

            f.ShowDialog(this);
        }

        /// <summary>
        /// The search phrase is applied only when this button is pressed; typing in the box alone
        /// does not reload.
        /// </summary>
        private void toolFind_Click(object sender, EventArgs e)
        {
            RefreshFilter();
            RefreshTable();
        }

        /// <summary>
        /// Opens the payment orders of the current order modally, passing the shared database and
        /// configuration.
        /// </summary>
        private void toolContextPayOrders_Click(object sender, EventArgs e)
        {
            //выбранный заказ
            ClassOrder Order = (ClassOrder)grid.CurrentRow.DataBoundItem;
            FormPayOrders f = new FormPayOrders(FormMain.DBase, FormMain.Conf, Order);
            f.ShowDialog(this);
        }

        private void grid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Row index -1 is the header row, which has no bound order.
            if (e.RowIndex < 0) return;

            //если нажали на ссылку "Счет"
            if (grid.Columns[e.ColumnIndex].Name == "Invoice")
            {
                ClassOrder Order = (ClassOrder)grid.Rows[e.RowIndex].DataBoundItem;

                string fileName = Order.InvoiceFile;

                // An empty file name gets its own message; a null name passes this check and then
                // fails File.Exists, which returns false for null, so it gets the not-found
                // message.
                if (fileName == "")
                {
                    MessageBox.Show(ClassLoc.St("Файл счета не указан|Invoice file unknown"), ClassLoc.St("Счет|Invoice"));
                    return;
                }

                if (!File.Exists(fileName))
                {
                    MessageBox.Show(ClassLoc.St("Файл счета не найден|Invoice file not found"), ClassLoc.St("Счет|Invoice"));
                    return;
                }

                try
                {
                    // The file opens with whatever program the shell links to its type; a failure
                    // to start it is shown.
                    System.Diagnostics.Process.Start(fileName);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, ClassLoc.St("Счет|Invoice"));
                }
            }

            //если нажали на ссылку "Накладные"
            if (grid.Columns[e.ColumnIndex].Name == "InvoicesQty")
            {
                // Opens the order's incoming delivery notes. Unlike the other dialogs here, it is
                // shown without this form as its owner.
                ClassOrder Order = (ClassOrder)grid.Rows[e.RowIndex].DataBoundItem;
                //есть накладные
                FormNacl f = new FormNacl(FormMain.DBase, FormMain.Conf,ClassDoc.enumKind.Input, false, Order);
                f.ShowDialog();

            }
        }




        #region Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds the context menu, which was created with this container, so
            // disposing it releases that menu along with the form.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOrders));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolAdd = new System.Windows.Forms.ToolStripButton();
            this.toolEdit = new System.Windows.Forms.ToolStripButton();
            this.toolDel = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolPosition = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolCustom = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolSelect = new System.Windows.Forms.ToolStripButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.statusInfo = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusSumma = new System.Windows.Forms.ToolStripStatusLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cbState = new System.Windows.Forms.ComboBox();
            this.lblStatus = new System.Windows.Forms.Label();
            this.refFilterDistrib = new AGComp.ControlRef();
            this.lblDistrib = new System.Windows.Forms.Label();
            this.picInfo = new System.Windows.Forms.PictureBox();
            this.grid = new System.Windows.Forms.DataGridView();
            this.contextMenuTable = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolContextEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolContextPos = new System.Windows.Forms.ToolStripMenuItem();
            this.toolContextPayOrders = new System.Windows.Forms.ToolStripMenuItem();
            this.toolFind = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolSearch = new System.Windows.Forms.ToolStripTextBox();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.contextMenuTable.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolAdd,
            this.toolEdit,
            this.toolDel,
            this.toolStripSeparator1,
            this.toolPosition,
            this.toolStripSeparator2,
            this.toolSearch,
            this.toolFind,
            this.toolStripSeparator3,
            this.toolCustom,
            this.toolStripSeparator4,
            this.toolSelect});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(764, 39);
            this.toolStrip1.TabIndex = 4;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolAdd
            // 
            this.toolAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolAdd.Image = global::Comp.Properties.Resources.Document_2_Add;
            this.toolAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolAdd.Name = "toolAdd";
            this.toolAdd.Size = new System.Drawing.Size(36, 36);
            this.toolAdd.Text = "Добавить...";
            this.toolAdd.Click += new System.EventHandler(this.toolAdd_Click);
            // 
            // toolEdit
            // 
            this.toolEdit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolEdit.Image = ((System.Drawing.Image)(resources.GetObject("toolEdit.Image")));
            this.toolEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolEdit.Name = "toolEdit";
            this.toolEdit.Size = new System.Drawing.Size(36, 36);
            this.toolEdit.Text = "Изменить...";
            this.toolEdit.Click += new System.EventHandler(this.toolEdit_Click);
            // 
            // toolDel
            // 
            this.toolDel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolDel.Image = ((System.Drawing.Image)(resources.GetObject("toolDel.Image")));
            this.toolDel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolDel.Name = "toolDel";
            this.toolDel.Size = new System.Drawing.Size(36, 36);
            this.toolDel.Text = "Удалить";
            this.toolDel.Click += new System.EventHandler(this.toolDel_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 39);
            // 
            // toolPosition
            // 
            this.toolPosition.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolPosition.Image = global::Comp.Properties.Resources.Document_Table;
            this.toolPosition.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolPosition.Name = "toolPosition";
            this.toolPosition.Size = new System.Drawing.Size(36, 36);
            this.toolPosition.Text = "Позиции документа...";
            this.toolPosition.Click += new System.EventHandler(this.toolPosition_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 39);
            // 
            // toolCustom
            // 
            this.toolCustom.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolCustom.Image = ((System.Drawing.Image)(resources.GetObject("toolCustom.Image")));
            this.toolCustom.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolCustom.Name = "toolCustom";
            this.toolCustom.Size = new System.Drawing.Size(36, 36);
            this.toolCustom.Text = "Настройка таблицы...";
            this.toolCustom.Click += new System.EventHandler(this.toolCustom_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 39);
            // 
            // toolSelect
            // 
            this.toolSelect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolSelect.Image = global::Comp.Properties.Resources.Document_2_Check;
            this.toolSelect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolSelect.Name = "toolSelect";
            this.toolSelect.Size = new System.Drawing.Size(36, 36);
            this.toolSelect.Text = "Выбрать поставщика";
            this.toolSelect.Click += new System.EventHandler(this.toolSelect_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusInfo,
            this.statusSumma});
            this.statusStrip1.Location = new System.Drawing.Point(0, 342);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(764, 22);
            this.statusStrip1.TabIndex = 10;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // statusInfo
            // 
            this.statusInfo.Name = "statusInfo";
            this.statusInfo.Size = new System.Drawing.Size(41, 17);
            this.statusInfo.Text = "Всего:";
            // 
            // statusSumma
            // 
            this.statusSumma.Name = "statusSumma";
            this.statusSumma.Size = new System.Drawing.Size(13, 17);
            this.statusSumma.Text = "0";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.cbState);
            this.panel1.Controls.Add(this.lblStatus);
            this.panel1.Controls.Add(this.refFilterDistrib);
            this.panel1.Controls.Add(this.lblDistrib);
            this.panel1.Controls.Add(this.picInfo);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.panel1.Location = new System.Drawing.Point(0, 39);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(764, 54);
            this.panel1.TabIndex = 12;
            // 
            // cbState
            // 
            this.cbState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbState.FormattingEnabled = true;
            this.cbState.Location = new System.Drawing.Point(110, 27);
            this.cbState.Name = "cbState";
            this.cbState.Size = new System.Drawing.Size(109, 21);
            this.cbState.TabIndex = 42;
            this.cbState.SelectedIndexChanged += new System.EventHandler(this.cbState_SelectedIndexChanged);
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(28, 30);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(64, 13);
            this.lblStatus.TabIndex = 41;
            this.lblStatus.Text = "Состояние:";
            // 
            // refFilterDistrib
            // 
            this.refFilterDistrib.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.refFilterDistrib.EmptyText = "...";
            this.refFilterDistrib.ForeColor = System.Drawing.SystemColors.ControlText;
            this.refFilterDistrib.Location = new System.Drawing.Point(110, 3);
            this.refFilterDistrib.MaximumSize = new System.Drawing.Size(330, 22);
            this.refFilterDistrib.MinimumSize = new System.Drawing.Size(100, 22);
            this.refFilterDistrib.Name = "refFilterDistrib";
            this.refFilterDistrib.Obj = null;
            this.refFilterDistrib.ObjText = "...";
            this.refFilterDistrib.Size = new System.Drawing.Size(330, 22);
            this.refFilterDistrib.TabIndex = 40;
            this.refFilterDistrib.EventRefClick += new AGComp.ControlRef.DelegateRefClick(this.refFilterDistrib_EventRefClick);
            this.refFilterDistrib.EventDelClick += new AGComp.ControlRef.DelegateDelClick(this.refFilterDistrib_EventDelClick);
            // 
            // lblDistrib
            // 
            this.lblDistrib.AutoSize = true;
            this.lblDistrib.Location = new System.Drawing.Point(27, 7);
            this.lblDistrib.Name = "lblDistrib";
            this.lblDistrib.Size = new System.Drawing.Size(68, 13);
            this.lblDistrib.TabIndex = 39;
            this.lblDistrib.Text = "Поставщик:";
            // 
            // picInfo
            // 
            this.picInfo.Image = ((System.Drawing.Image)(resources.GetObject("picInfo.Image")));
            this.picInfo.Location = new System.Drawing.Point(5, 5);
            this.picInfo.Name = "picInfo";
            this.picInfo.Size = new System.Drawing.Size(16, 16);
            this.picInfo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picInfo.TabIndex = 37;
            this.picInfo.TabStop = false;
            // 
            // grid
            // 
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            this.grid.AllowUserToResizeRows = false;
            this.grid.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grid.ContextMenuStrip = this.contextMenuTable;
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.Location = new System.Drawing.Point(0, 93);
            this.grid.MultiSelect = false;
            this.grid.Name = "grid";
            this.grid.ReadOnly = true;
            this.grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grid.Size = new System.Drawing.Size(764, 249);
            this.grid.TabIndex = 13;
            this.grid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grid_CellContentClick);
            this.grid.CurrentCellChanged += new System.EventHandler(this.grid_CurrentCellChanged);
            this.grid.Sorted += new System.EventHandler(this.grid_Sorted);
            // 
            // contextMenuTable
            // 
            this.contextMenuTable.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolContextEdit,
            this.toolContextPos,
            this.toolContextPayOrders});
            this.contextMenuTable.Name = "contextMenuTable";
            this.contextMenuTable.ShowImageMargin = false;
            this.contextMenuTable.Size = new System.Drawing.Size(186, 92);
            // 
            // toolContextEdit
            // 
            this.toolContextEdit.Name = "toolContextEdit";
            this.toolContextEdit.Size = new System.Drawing.Size(185, 22);
            this.toolContextEdit.Text = "Изменить...";
            this.toolContextEdit.Click += new System.EventHandler(this.toolEdit_Click);
            // 
            // toolContextPos
            // 
            this.toolContextPos.Name = "toolContextPos";
            this.toolContextPos.Size = new System.Drawing.Size(185, 22);
            this.toolContextPos.Text = "Позиции заказа...";
            this.toolContextPos.Click += new System.EventHandler(this.toolPosition_Click);
            // 
            // toolContextPayOrders
            // 
            this.toolContextPayOrders.Name = "toolContextPayOrders";
            this.toolContextPayOrders.Size = new System.Drawing.Size(185, 22);
            this.toolContextPayOrders.Text = "Платежные поручения...";
            this.toolContextPayOrders.Click += new System.EventHandler(this.toolContextPayOrders_Click);
            // 
            // toolFind
            // 
            this.toolFind.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolFind.Image = ((System.Drawing.Image)(resources.GetObject("toolFind.Image")));
            this.toolFind.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolFind.Name = "toolFind";
            this.toolFind.Size = new System.Drawing.Size(36, 36);
            this.toolFind.Text = "Поиск";
            this.toolFind.Click += new System.EventHandler(this.toolFind_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 39);
            // 
            // toolSearch
            // 
            this.toolSearch.AutoSize = false;
            this.toolSearch.Name = "toolSearch";
            this.toolSearch.Size = new System.Drawing.Size(110, 23);
            this.toolSearch.ToolTipText = "Введите выражение для поиска";
            // 
            // FormOrders
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(764, 364);
            this.Controls.Add(this.grid);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormOrders";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Заказы поставщикам";
            this.Load += new System.EventHandler(this.FormOrders_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormOrders_FormClosed);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.contextMenuTable.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
