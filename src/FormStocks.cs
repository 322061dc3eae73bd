/*
 * Manages component stock in one window: a filtered, editable stock list, an incoming-document
 * editor, and a shipment tab that only opens another form. The stock side builds a ClassFilter
 * from the filter panel and search box, and RefreshTable reloads the Stocks list bound to grid
 * through DB.StocksLoadByFilter. Quantity and price edits, moves, deletes and inventory all write
 * through DB and then call RefreshTable. The incoming side keeps a ClassDoc header and a Recs list
 * bound to gridIn; rows are added from the line group box, and Save writes either one document
 * with all rows or, in no-document mode, one EventAdd per row. The Saved flag locks the document
 * until NewDoc starts a fresh one.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Comp
{
	/// <summary>
	/// Наличие компонентов на складе, поступление (приходная накладная или возврат) и отгрузка.
	/// Opened with ShowDialog it is a picker: Select sets SelectedObj (a ClassComponentEx stock
	/// row), which stays null when the window is closed any other way.
	/// </summary>
	public partial class FormStocks : Form
	{
		/// <summary>
		/// DB and Config are handed in by the caller and passed on to every child form and report
		/// this window opens.
		/// </summary>
		private ClassDB DB;
		private ClassConfig Config;
		/// <summary>
		/// Bound to grid as its DataSource, so clearing and refilling it redraws the table without
		/// rebinding.
		/// </summary>
		private BindingList<ClassComponentEx> Stocks;
		/// <summary>
		/// Filled piece by piece from the filter panel, the search box and the component and
		/// section pickers, and read on every RefreshTable, by Criteria and by the inventory
		/// command.
		/// </summary>
		private ClassFilter Filter;
		private object _SelectedObj = null;

		// Документ поступления
		private ClassDoc Doc;
		/// <summary>
		/// Lines of the incoming document, bound to gridIn; SN is kept equal to position + 1.
		/// </summary>
		private BindingList<ClassRec> Recs;
		/// <summary>
		/// Component picked for the next document line; null means Add refuses to create a row.
		/// </summary>
		private ClassComponentEx RecComp = null;
		/// <summary>
		/// Set only after a successful save; while true, the header and line editors are disabled
		/// until NewDoc clears it.
		/// </summary>
		private bool Saved = false;

		/// <summary>
		/// Выбранная строка наличия (ClassComponentEx) или null
		/// </summary>
		public object SelectedObj { get { return _SelectedObj; } }

		public FormStocks(ClassDB objDB, ClassConfig objConfig)
		{
			// Must run first: every control localized below is created here.
			InitializeComponent();

			Text = ClassLoc.Str("StocksOfComponents");
			tabStock.Text = ClassLoc.Str("StocksOfComponents");
			tabIn.Text = ClassLoc.Str("FormStocks_tabSel_1");
			tabOut.Text = ClassLoc.Str("FormStocks_tabSel_2");
			toolSelect.Text = ClassLoc.Str("Select");
			toolFind.Text = ClassLoc.Str("FormStocks_toolFind");
			toolFilter.Text = ClassLoc.Str("FormStocks_toolFilter");
			toolMove.Text = ClassLoc.Str("Move") + "...";
			toolEdit.Text = ClassLoc.Str("FormStocks_toolEdit");
			toolDel.Text = ClassLoc.Str("Delete");
			toolInventory.Text = ClassLoc.St("Инвентаризация|Inventory") + "...";
			toolView.Text = ClassLoc.Str("Preview");
			toolPrint.Text = ClassLoc.Str("Print");
			toolExport.Text = ClassLoc.Str("Export");
			toolRefresh.Text = ClassLoc.Str("Refresh");
			lblFName.Text = ClassLoc.Str("Name") + ":";
			lblFComp.Text = ClassLoc.Str("Component") + ":";
			lblFGroup.Text = ClassLoc.Str("Category") + ":";
			chkFGroupSub.Text = ClassLoc.St("С подкатегориями|With subcategories");
			lblFStore.Text = ClassLoc.Str("Storage") + ":";
			chkFStoreSub.Text = ClassLoc.St("С подсекциями|With subsections");
			lblFSort.Text = ClassLoc.St("Сортировка|Sort") + ":";
			toolNew.Text = ClassLoc.St("Новый документ|New Document");
			toolSave.Text = ClassLoc.Str("Save");
			toolAdd.Text = ClassLoc.Str("Add");
			toolRecDel.Text = ClassLoc.Str("Delete");
			toolInPrint.Text = ClassLoc.Str("Print");
			toolInExport.Text = ClassLoc.Str("Export");
			lblKind.Text = ClassLoc.St("Документ|Document") + ":";
			lblDocN.Text = ClassLoc.Str("Number");
			lblData.Text = ClassLoc.Str("Date") + ":";
			lblProvider.Text = ClassLoc.Str("Vendor") + ":";
			lblOrder.Text = ClassLoc.St("Заказ|Order") + ":";
			lblStore.Text = ClassLoc.Str("DefaultStoreSection");
			lblNote.Text = ClassLoc.Str("Note") + ":";
			gbRec.Text = ClassLoc.St("Строка документа|Document Line");
			lblComp.Text = ClassLoc.Str("Component") + ":";
			lblNum.Text = ClassLoc.Str("Qty");
			lblPrice.Text = ClassLoc.Str("Price");
			lblUnit.Text = ClassLoc.St("Ед. изм.|UOM");

			// Assigned after the text setup but before Load, which relies on DB for columns,
			// groups and rights.
			DB = objDB;
			Config = objConfig;
			Stocks = new BindingList<ClassComponentEx>();
			Filter = new ClassFilter();
			Recs = new BindingList<ClassRec>();

			ClassUI.AdjustForm(this);
			ClassKeyPressed.ControlForm(Config, this);
		}

		/// <summary>
		/// Order matters here: grids are configured before the combo boxes get their first
		/// selection, because those selections fire the handlers that create the document and load
		/// the stock.
		/// </summary>
		private void FormStocks_Load(object sender, EventArgs e)
		{
			// Opened as a dialog, the form only picks a stock row.
			toolSelect.Visible = Modal;
			// In dialog mode the incoming and shipment tabs are removed, so only the stock list
			// can be used for picking.
			if (Modal)
			{
				tabSel.TabPages.Remove(tabIn);
				tabSel.TabPages.Remove(tabOut);
			}

			SetColumns(grid, new string[,] {
				{ "SN", ClassLoc.Str("NoP"), "SN", "40" },
				{ "Name", ClassLoc.Str("ComponentName"), "Name", "200" },
				{ "Body", ClassLoc.Str("Package"), "BodyName", "80" },
				{ "Manufact", ClassLoc.Str("Manufacturer"), "ManufactName", "100" },
				{ "Group", ClassLoc.Str("Category"), "GroupName", "100" },
				{ "Store", ClassLoc.Str("Storage"), "StoreName", "100" },
				{ "Unit", ClassLoc.St("Ед. изм.|UOM"), "sUnit", "40" },
				{ "Num", ClassLoc.Str("Qty"), "Num", "60" },
				{ "Reserved", ClassLoc.St("Резерв|Reserved"), "ReservedQty", "60" },
				{ "Price", ClassLoc.Str("Price"), "Price", "70" },
				{ "Summa", ClassLoc.St("Сумма|Amount"), "sSumma", "80" },
				{ "DateInv", ClassLoc.St("Инвентаризация|Inventory"), "sInventoryDate", "80" } });
			// Shows price with two decimals, for example 12.5 as 12.50.
			grid.Columns["Price"].DefaultCellStyle.Format = "0.00";
			// Only quantity and price can be changed, and only with the right to edit.
			grid.ReadOnly = !DB.Users.ActiveUser.GrantEdit;
			// Leaves only Num and Price editable when the grid itself is not read-only.
			foreach (DataGridViewColumn col in grid.Columns)
				if (col.Name != "Num" && col.Name != "Price") col.ReadOnly = true;
			grid.DataSource = Stocks;

			SetColumns(gridIn, new string[,] {
				{ "SN", ClassLoc.Str("NoP"), "SN", "40" },
				{ "Name", ClassLoc.Str("ComponentName"), "CompName", "220" },
				{ "Manufact", ClassLoc.Str("Manufacturer"), "Manufact", "110" },
				{ "Store", ClassLoc.Str("Storage"), "StoreName", "110" },
				{ "Num", ClassLoc.Str("Qty"), "Num", "60" },
				{ "Unit", ClassLoc.St("Ед. изм.|UOM"), "UnitSymbol", "50" },
				{ "Price", ClassLoc.Str("Price"), "sPrice", "70" },
				{ "Summa", ClassLoc.St("Сумма|Amount"), "sSumma", "80" } });
			gridIn.DataSource = Recs;

			cbKind.Items.Add(ClassLoc.Str("IncomingInvoice"));
			cbKind.Items.Add(ClassLoc.St("Накладная на возврат|Restocking Invoice"));
			cbKind.Items.Add(ClassLoc.Str("NoDocument"));
			// Setting the index fires cbKind_SelectedIndexChanged, so NewDoc creates Doc here;
			// until then Doc is null and the document handlers would fail.
			cbKind.SelectedIndex = 0;	// новый документ

			refFComp.EmptyText = ClassLoc.Str("AllComponents");
			refFComp.ObjText = "";
			refFStore.EmptyText = ClassLoc.Str("AllStocks");
			refFStore.ObjText = "";
			cbFGroup.Items.Add(ClassLoc.Str("All"));
			foreach (ClassGroup g in DB.Groups.GetList()) cbFGroup.Items.Add(g);
			cbFGroup.DisplayMember = "Name";
			// This fires FilterChanged, but it returns early because cbFSort has no selection yet,
			// so the stock is not loaded twice.
			cbFGroup.SelectedIndex = 0;
			cbFSort.Items.Add(ClassLoc.St("По наименованию|By Name"));
			cbFSort.Items.Add(ClassLoc.Str("GroupByCategory"));
			// Fires FilterChanged with both combos filled, which builds the filter and performs
			// the first RefreshTable.
			cbFSort.SelectedIndex = 0;	// загрузка наличия
		}

		// Колонки таблицы; порядок их меняется мышью, числа - вправо
		private static void SetColumns(DataGridView g, string[,] cols)
		{
			ClassUI.SetColumns(g, cols);
			g.AllowUserToOrderColumns = true;
			// Only columns the grid has are aligned, so gridIn, which lacks Reserved, is skipped
			// for it.
			foreach (string name in new string[] { "Num", "Reserved", "Price", "Summa" })
				if (g.Columns.Contains(name)) g.Columns[name].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
		}

		#region --- Наличие

		// Отгрузка: выбытие со склада по расходной накладной (FormOutputs), затем наличие перечитывается
		private void tabSel_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The shipment tab has no content: choosing it switches back to the stock tab at once
			// and opens FormOutputs modally. The switch fires this handler again, but it returns
			// at this line.
			if (tabSel.SelectedTab != tabOut) return;
			tabSel.SelectedTab = tabStock;
			new FormOutputs(DB, Config).ShowDialog(this);
			RefreshTable();
		}

		private void RefreshTable()
		{
			// The current row index is kept so that the cursor lands near the same place after
			// reloading.
			int pos = grid.CurrentRow != null ? grid.CurrentRow.Index : 0;
			Stocks.Clear();	// StocksLoadByFilter only adds
			DB.StocksLoadByFilter(Filter, Stocks);
			// The old index is clamped to the new length: if row 7 was current and only 5 rows
			// come back, row 4 becomes current. With no rows, no cell is set.
			if (Stocks.Count > 0) grid.CurrentCell = grid.Rows[Math.Min(pos, Stocks.Count - 1)].Cells[0];
			ShowTotals();
			// Called directly with null arguments so the button states follow the reloaded rows,
			// even when no current cell change occurs.
			grid_CurrentCellChanged(null, null);
		}

		private void ShowTotals()
		{
			// Totals cover every loaded row, not only visible ones; quantities are summed as
			// stored, regardless of unit.
			statusInfo.Text = ClassLoc.Str("Total") + " " + Stocks.Sum(s => s.Num).ToString() + "   "
				+ ClassLoc.St("Сумма|Amount") + ": " + Stocks.Sum(s => s.Summa).ToString("0.00");
		}

		private ClassComponentEx Current
		{
			// Null when the grid is empty, which every command checks before acting.
			get { return grid.CurrentRow == null ? null : (ClassComponentEx)grid.CurrentRow.DataBoundItem; }
		}

		private void grid_CurrentCellChanged(object sender, EventArgs e)
		{
			bool row = Current != null;
			toolSelect.Enabled = row;
			// Move and Edit need the edit right, Delete the delete right; Inventory does not need
			// a current row.
			toolMove.Enabled = row && DB.Users.ActiveUser.GrantEdit;
			toolEdit.Enabled = row && DB.Users.ActiveUser.GrantEdit;
			toolDel.Enabled = row && DB.Users.ActiveUser.GrantDel;
			toolInventory.Enabled = DB.Users.ActiveUser.GrantEdit;
		}

		private void toolSelect_Click(object sender, EventArgs e)
		{
			if (Current == null) return;
			// SelectedObj stays null unless this path runs, so callers must check DialogResult or
			// null.
			_SelectedObj = Current;
			DialogResult = DialogResult.OK;
			Close();
		}

		private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			// Double-click selects only in dialog mode; RowIndex -1 is the header row and is
			// ignored.
			if (Modal && e.RowIndex >= 0) toolSelect_Click(sender, e);
		}

		// Поиск по наименованию (поле на панели фильтра); пустая строка снимает условие
		private void toolFind_Click(object sender, EventArgs e)
		{
			// Checking the button fires toolFilter_CheckedChanged, which makes the filter panel,
			// and with it txtFind, visible.
			toolFilter.Checked = true;
			txtFind.Focus();
			Filter.CompName = txtFind.Text.Trim();
			// A blank search, after trimming, turns the name condition off rather than searching
			// for an empty name.
			Filter.IsName = Filter.CompName != "";
			RefreshTable();
		}

		private void txtFind_KeyDown(object sender, KeyEventArgs e)
		{
			// Enter runs the search, and suppressing the key stops it from being handled further
			// by the text box or form.
			if (e.KeyCode == Keys.Enter) { toolFind_Click(sender, e); e.SuppressKeyPress = true; }
		}

		private void toolFilter_CheckedChanged(object sender, EventArgs e)
		{
			panelFilter.Visible = toolFilter.Checked;
		}

		private void FilterChanged(object sender, EventArgs e)
		{
			// Guards the calls fired while the combo boxes are still being filled in Load.
			if (cbFSort.SelectedIndex < 0) return;	// ещё не заполнено
			ClassGroup g = cbFGroup.SelectedItem as ClassGroup;
			// The first item, All, is a plain string, so the cast yields null and the category
			// condition is switched off.
			Filter.IsGroup = g != null;
			Filter.GroupID = g != null ? g.ID : 0;
			Filter.GroupName = g != null ? g.Name : "";
			Filter.GroupSubset = chkFGroupSub.Checked;
			Filter.StoreSubset = chkFStoreSub.Checked;
			// The combo index is cast straight to the enum, so the item order in Load must match
			// ClassFilter.Sort: index 1 is compared with Sort.ByGroup when printing.
			Filter.SortOrder = (ClassFilter.Sort)cbFSort.SelectedIndex;
			RefreshTable();
		}

		private void refFComp_EventRefClick()
		{
			FormComponents frm = new FormComponents(DB, Config);
			if (frm.ShowDialog(this) != DialogResult.OK || frm.SelectedComponent == null) return;
			// Cancelling the picker keeps the previous component condition unchanged.
			Filter.IsComp = true;
			Filter.CompID = frm.SelectedComponent.ID;
			refFComp.ObjText = frm.SelectedComponent.Name;
			RefreshTable();
		}

		private void refFComp_EventDelClick()
		{
			// Only the flag is cleared; CompID stays but is ignored while IsComp is false.
			Filter.IsComp = false;
			RefreshTable();
		}

		private void refFStore_EventRefClick()
		{
			FormStore frm = new FormStore(DB);
			if (frm.ShowDialog(this) != DialogResult.OK || frm.SelectedStore == null) return;
			Filter.IsStore = true;
			Filter.StoreID = frm.SelectedStore.ID;
			Filter.StoreName = frm.SelectedStore.Name;
			refFStore.ObjText = Filter.StoreName;
			RefreshTable();
		}

		private void refFStore_EventDelClick()
		{
			Filter.IsStore = false;
			RefreshTable();
		}

		// Критерии отбора для ведомости
		private string Criteria()
		{
			string s = "";
			if (Filter.IsName) s += ClassLoc.Str("Name") + ": " + Filter.CompName + "; ";
			// The component name comes from the picker's text, because the filter stores only its
			// ID.
			if (Filter.IsComp) s += ClassLoc.Str("Component") + ": " + refFComp.ObjText + "; ";
			if (Filter.IsGroup) s += ClassLoc.Str("Category") + ": " + Filter.GroupName + "; ";
			if (Filter.IsStore) s += ClassLoc.Str("Storage") + ": " + Filter.StoreName + "; ";
			// With no conditions the whole-stock caption is used; otherwise the trailing separator
			// is cut, for example "Name: abc; Storage: A1".
			return s == "" ? ClassLoc.Str("AllStocks") : s.TrimEnd(' ', ';');
		}

		/// <summary>
		/// Moves part of the current row to another section: the section first, then the
		/// quantity (at most the available one), then StockMove.
		/// </summary>
		private void toolMove_Click(object sender, EventArgs e)
		{
			ClassComponentEx obj = Current;
			if (obj == null) return;
			FormStore frmStore = new FormStore(DB);
			if (frmStore.ShowDialog(this) != DialogResult.OK || frmStore.SelectedStore == null) return;
			// Moving to the row's own section is refused before the quantity is asked.
			if (frmStore.SelectedStore.ID == obj.Store.ID)
			{
				MessageBox.Show(ClassLoc.Str("SameStorageSelected"), ClassLoc.Str("MoveComponents"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			DialogMove frm = new DialogMove(obj);
			if (frm.ShowDialog(this) != DialogResult.OK) return;
			// A failed move is reported, and the table is reloaded either way so it shows what the
			// database holds.
			if (!DB.StockMove(frmStore.SelectedStore.ID, obj, frm.Num))
				MessageBox.Show(ClassLoc.Str("OperationFailed"), ClassLoc.Str("MoveComponents"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			RefreshTable();
		}

		// Корректировка: количество и цена правятся в таблице
		private void toolEdit_Click(object sender, EventArgs e)
		{
			if (Current == null) return;
			// Editing always starts on the quantity cell; BeginEdit(true) selects its whole
			// content for typing over.
			grid.CurrentCell = grid.CurrentRow.Cells["Num"];
			grid.BeginEdit(true);
		}

		private void grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			// Any change in the current row saves the whole row with StockUpdate; on failure the
			// edited value stays in the grid until the next refresh.
			if (e.RowIndex < 0 || Current == null) return;
			if (!DB.StockUpdate(Current))
				MessageBox.Show(ClassLoc.Str("OperationFailed"), ClassLoc.Str("StockAdjustment"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			// Totals are recomputed since quantity or price may have changed.
			ShowTotals();
		}

		private void grid_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			// Не число: значение в ячейке не меняется
			e.Cancel = true;
		}

		private void toolDel_Click(object sender, EventArgs e)
		{
			ClassComponentEx obj = Current;
			if (obj == null) return;
			// No is the default button. After confirmation, reservations are removed first, and
			// because of the short-circuit StockDelete runs only if that succeeds.
			if (MessageBox.Show(ClassLoc.Str("DeleteRecord") + " '" + obj.Name + "'?", ClassLoc.Str("ConfirmationRequired"),
				MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes) return;
			// Резервы на эту строку наличия удаляются вместе с ней
			if (!DB.ResPosDelByStock(obj.StockID) || !DB.StockDelete(obj.StockID))
				MessageBox.Show(ClassLoc.Str("OperationFailed"), ClassLoc.Str("Delete"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			// The reload runs even after a failure, so a partial delete shows up at once.
			RefreshTable();
		}

		// Инвентаризация того, что отобрано фильтром (склад, компонент)
		private void toolInventory_Click(object sender, EventArgs e)
		{
			ClassStore store = null;
			// Stub objects carry only ID and name from the filter; null means no restriction to
			// FormInventory.
			if (Filter.IsStore) { store = new ClassStore(); store.ID = Filter.StoreID; store.Name = Filter.StoreName; }
			ClassComponent comp = null;
			if (Filter.IsComp) { comp = new ClassComponent(); comp.ID = Filter.CompID; comp.Name = refFComp.ObjText; }
			// The stock is reloaded after the inventory dialog closes, since it may have changed
			// quantities.
			new FormInventory(store, comp).ShowDialog(this);
			RefreshTable();
		}

		private void toolView_Click(object sender, EventArgs e)
		{
			PrintStock(true);
		}

		private void toolPrint_Click(object sender, EventArgs e)
		{
			PrintStock(false);
		}

		// Ведомость наличия
		private void PrintStock(bool preview)
		{
			// Nothing to print is reported with a message matching preview or print.
			if (Stocks.Count == 0)
			{
				MessageBox.Show(ClassLoc.Str(preview ? "NoDataForPreview" : "NoDataForPrint"), ClassLoc.Str("StockSheet"), MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			Lorsarix.Report rep = ClassPrint.LoadReport(Config.ReportStockSheet);
			if (rep == null)
			{
				MessageBox.Show(ClassLoc.Str("FailedLoad") + Environment.NewLine + Config.ReportStockSheet, ClassLoc.Str("StockSheet"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			// Rows are passed in their loaded order; the last argument asks for category grouping
			// when that sort is active.
			if (!new ClassPrintSt(Config).Print(preview, rep, Criteria(), Filter.SortOrder == ClassFilter.Sort.ByGroup, Stocks))
				MessageBox.Show(ClassLoc.Str("PrinterNotAvailable"), ClassLoc.Str("StockSheet"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}

		private void toolExport_Click(object sender, EventArgs e)
		{
			// Exports the loaded rows with the filter caption as the header text.
			if (!ClassCSV.ExportVeN(Config.SymbolCSV, Criteria(), Stocks))
				MessageBox.Show(ClassLoc.Str("FailedSave"), ClassLoc.Str("Export"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}

		private void toolRefresh_Click(object sender, EventArgs e)
		{
			RefreshTable();
		}

		#endregion

		#region --- Поступление

		private ClassDoc.enumKind Kind
		{
			// Only index 1 maps to Restock; both index 0 and index 2, the no-document entry, map
			// to Input, so callers test NoDoc separately.
			get { return cbKind.SelectedIndex == 1 ? ClassDoc.enumKind.Restock : ClassDoc.enumKind.Input; }
		}

		// Приход без документа (EventAdd)
		private bool NoDoc { get { return cbKind.SelectedIndex == 2; } }

		// Новый документ выбранного вида; секция и поставщик остаются от прежнего
		private void NewDoc()
		{
			ClassDoc old = Doc;
			Doc = new ClassDoc();
			Doc.Kind = Kind;
			if (old != null) { Doc.Store = old.Store; Doc.Provider = old.Provider; }
			// A vendor applies only to an input invoice with a document; otherwise a blank
			// provider replaces the one carried over.
			if (Kind != ClassDoc.enumKind.Input || NoDoc) Doc.Provider = new ClassProvider();
			// A number is fetched only when auto-numbering is on and there is a document;
			// otherwise the field is cleared for manual entry.
			txtDocN.Text = Config.AutoNo && !NoDoc ? DB.DocsGetAutoNo(Kind).ToString() : "";
			dtData.Value = DateTime.Now;
			txtNote.Text = "";
			refProvider.ObjText = Doc.Provider.ID != 0 ? Doc.Provider.Name : "";
			refOrder.ObjText = "";
			refStore.ObjText = Doc.Store.ID != 0 ? Doc.Store.Name : "";
			// Clearing the lines and resetting Saved unlocks the editors again through RefreshDoc.
			Recs.Clear();
			Saved = false;
			RefreshDoc();
		}

		private void RefreshDoc()
		{
			// Vendor and order apply only to an input invoice with a document, and only before
			// saving.
			bool input = Kind == ClassDoc.enumKind.Input && !NoDoc;
			refProvider.Enabled = input && !Saved;
			refOrder.Enabled = input && !Saved;
			txtDocN.Enabled = !NoDoc;
			// After saving, the header and line editor are locked, while print and export stay
			// available.
			panelDoc.Enabled = !Saved;
			gbRec.Enabled = !Saved;
			toolAdd.Enabled = !Saved && DB.Users.ActiveUser.GrantAdd;
			toolRecDel.Enabled = !Saved && Recs.Count > 0;
			toolSave.Enabled = !Saved && Recs.Count > 0 && DB.Users.ActiveUser.GrantAdd;
			// Printing and export need lines and a real document; no-document receipts have no
			// printed form.
			toolInPrint.Enabled = Recs.Count > 0 && !NoDoc;
			toolInExport.Enabled = Recs.Count > 0 && !NoDoc;
			// The total is the sum of line amounts, for example 2 lines of 150.00 and 49.50 give
			// 199.50.
			statusInSumma.Text = ClassLoc.Str("TotalAmount") + ": " + Recs.Sum(r => r.Summa).ToString("0.00");
		}

		private void cbKind_SelectedIndexChanged(object sender, EventArgs e)
		{
			NewDoc();
		}

		private void toolNew_Click(object sender, EventArgs e)
		{
			NewDoc();
		}

		private void refProvider_EventRefClick()
		{
			FormProvider frm = new FormProvider(DB);
			if (frm.ShowDialog(this) != DialogResult.OK || frm.SelectedProvider == null) return;
			// Lines already added keep the tax rate from the vendor chosen when they were added.
			Doc.Provider = frm.SelectedProvider;
			refProvider.ObjText = Doc.Provider.Name;
		}

		private void refProvider_EventDelClick()
		{
			// The picker text is not changed here; Save checks the provider ID against zero.
			Doc.Provider = new ClassProvider();
		}

		// Заказ поставщику: список заказов как окно выбора
		private void refOrder_EventRefClick()
		{
			FormOrders frm = new FormOrders(0);
			if (frm.ShowDialog(this) != DialogResult.OK || frm.SelectedOrder == null) return;
			Doc.Order = frm.SelectedOrder;
			refOrder.ObjText = Doc.Order.Num;
		}

		private void refOrder_EventDelClick()
		{
			Doc.Order = new ClassOrder();
		}

		private void refStore_EventRefClick()
		{
			FormStore frm = new FormStore(DB);
			if (frm.ShowDialog(this) != DialogResult.OK || frm.SelectedStore == null) return;
			// Later lines take the new section; earlier lines keep the section they were added
			// with.
			Doc.Store = frm.SelectedStore;
			refStore.ObjText = Doc.Store.Name;
		}

		private void refStore_EventDelClick()
		{
			Doc.Store = new ClassStore();
		}

		// Компонент строки и его единицы измерения (своя и пересчётные)
		private void refComp_EventRefClick()
		{
			FormComponents frm = new FormComponents(DB, Config);
			if (frm.ShowDialog(this) != DialogResult.OK || frm.SelectedComponent == null) return;
			RecComp = new ClassComponentEx();
			RecComp.ID = frm.SelectedComponent.ID;
			// If loading fails, no component is kept and the unit list is left as it was.
			if (!DB.ComponentLoad(RecComp)) { RecComp = null; return; }
			refComp.ObjText = RecComp.Name;
			cbUnit.Items.Clear();
			cbUnit.DisplayMember = "Symbol";
			// The component's own unit is always first and is preselected; alternative units from
			// UnitKoefFind follow.
			cbUnit.Items.Add(RecComp.Unit);
			ClassList<ClassUnitK> koefs = new ClassList<ClassUnitK>();
			DB.UnitKoefFind(RecComp.Unit, koefs);
			foreach (ClassUnitK k in koefs) cbUnit.Items.Add(k.AltUnit);
			cbUnit.SelectedIndex = 0;
		}

		private void refComp_EventDelClick()
		{
			RecComp = null;
			cbUnit.Items.Clear();
		}

		private void toolAdd_Click(object sender, EventArgs e)
		{
			if (RecComp == null)
			{
				MessageBox.Show(ClassLoc.Str("SelectComponent"), ClassLoc.Str("Add"), MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			if (Doc.Store.ID == 0)
			{
				MessageBox.Show(ClassLoc.St("Выберите секцию склада|Select a storage section"), ClassLoc.Str("Add"), MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			ClassRec rec = new ClassRec();
			// The event code follows the kind at the moment of adding, so rows of a no-document
			// entry get Receipt.
			rec.EventCode = Kind == ClassDoc.enumKind.Input ? ClassRec.enumEvent.Receipt : ClassRec.enumEvent.Restock;
			// Numbering starts at 1 and follows list order.
			rec.SN = Recs.Count + 1;
			rec.Doc = Doc;
			// Each line gets its own ClassComponentEx built from RecComp, with the section of the
			// document set on it.
			rec.Comp = new ClassComponentEx(RecComp);
			rec.Comp.Store = Doc.Store;
			// The quantity spinner's minimum is 1, so a line never has zero quantity.
			rec.Num = (int)numNum.Value;
			rec.Price = (float)numPrice.Value;
			rec.Unit = (ClassUnit)cbUnit.SelectedItem;
			// The configured VAT applies only when the chosen vendor is marked as VAT payer;
			// otherwise the rate is 0.
			rec.TaxRate = Doc.Provider.VAT ? Config.VAT : 0;
			Recs.Add(rec);
			RefreshDoc();
		}

		private void toolRecDel_Click(object sender, EventArgs e)
		{
			if (gridIn.CurrentRow == null) return;
			Recs.RemoveAt(gridIn.CurrentRow.Index);
			// After a removal the remaining lines are renumbered: deleting the second of four
			// leaves SN 1, 2, 3.
			for (int i = 0; i < Recs.Count; i++) Recs[i].SN = i + 1;
			// Repaints the grid so the new numbers are shown.
			gridIn.Refresh();
			RefreshDoc();
		}

		// Шапка документа из полей формы
		private void ReadDoc()
		{
			// Called before saving, printing and export so the header values typed in the form
			// reach Doc.
			Doc.DocN = txtDocN.Text.Trim();
			Doc.Data = dtData.Value;
			Doc.Note = txtNote.Text;
		}

		private void toolSave_Click(object sender, EventArgs e)
		{
			ReadDoc();
			// A vendor is required only for an input invoice with a document.
			if (Kind == ClassDoc.enumKind.Input && !NoDoc && Doc.Provider.ID == 0)
			{
				MessageBox.Show(ClassLoc.St("Выберите поставщика|Select a vendor"), ClassLoc.Str("Save"), MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			// Без документа каждая строка - свой приход в единицах компонента; сохранённые строки
			// уходят из списка, чтобы не сохранить их снова
			while (NoDoc && Recs.Count > 0)
			{
				ClassComponentEx comp = Recs[0].Comp;
				// A line in an alternative unit is converted to the component's unit: 3 of a unit
				// with Koef 10 gives 30.
				comp.Num = Recs[0].Unit.ID != comp.Unit.ID ? Recs[0].Num * Recs[0].Unit.Koef : Recs[0].Num;
				comp.Price = Recs[0].Price;
				if (!DB.EventAdd(comp)) break;
				Recs.RemoveAt(0);
			}
			// In no-document mode failure means rows are left after the loop stopped: of 5 rows
			// with the third failing, 2 are saved and removed and 3 remain, so a repeated Save
			// retries just those.
			if (NoDoc ? Recs.Count > 0 : !DB.DocAddFull(Doc, Recs))
				MessageBox.Show(ClassLoc.Str("FailedSaveData"), ClassLoc.Str("Save"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			else
				Saved = true;
			// The document editor and the stock list are both refreshed, since saved receipts
			// change stock.
			RefreshDoc();
			RefreshTable();
		}

		private void toolInPrint_Click(object sender, EventArgs e)
		{
			ReadDoc();
			// The report and printer class are chosen by kind: input invoice or restocking
			// invoice.
			bool input = Kind == ClassDoc.enumKind.Input;
			string path = input ? Config.ReportInvIn : Config.ReportInvRestocking;
			Lorsarix.Report rep = ClassPrint.LoadReport(path);
			if (rep == null)
			{
				MessageBox.Show(ClassLoc.Str("FailedLoad") + Environment.NewLine + path, ClassLoc.Str("Print"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			// A copy of the lines is passed as a List.
			bool res = input ? new ClassPrintNa(Config).Print(rep, Doc, Recs.ToList()) : new ClassPrintNaR(Config).Print(rep, Doc, Recs.ToList());
			if (!res)
				MessageBox.Show(ClassLoc.Str("PrinterNotAvailable"), ClassLoc.Str("Print"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}

		private void toolInExport_Click(object sender, EventArgs e)
		{
			ReadDoc();
			// Same choice as printing: input or restocking export, with the header read just
			// before.
			bool res = Kind == ClassDoc.enumKind.Input ? ClassCSV.ExportNaP(Config.SymbolCSV, Doc, Recs.ToList())
				: ClassCSV.ExportNaRS(Config.SymbolCSV, Doc, Recs.ToList());
			if (!res)
				MessageBox.Show(ClassLoc.Str("FailedSave"), ClassLoc.Str("Export"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}

		#endregion
	}
}
