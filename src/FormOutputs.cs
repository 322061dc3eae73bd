/*
 * Builds an outgoing stock document. The user must first create or open a document, which turns on
 * the Add menu. Rows then go into the shared Recs list from one of four sources: a single stock
 * item, a product's BOM times a lot size, a production order's merged BOMs, or a batch's requested
 * quantities. Recs is bound to the grid, and each completed add or delete updates the status-bar
 * total. Saving writes Doc and Recs together, then clears the list and turns Add off again.
 * Closing with unsaved rows asks for confirmation.
 */
using AGComp;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Comp
{
	/// <summary>
	/// Выбытие со склада
	/// </summary>
	public partial class FormOutputs : Form
	{
		/// <summary>
		/// Database access used by the pickers, for automatic numbering and for saving.
		/// </summary>
		private ClassDB DB;
		private ClassConfig Config;
		/// <summary>
		/// Rows of the document being built and the grid's data source. SN holds each row's 1-based
		/// position.
		/// </summary>
		private BindingList<ClassRec> Recs;
		/// <summary>
		/// Replaced by the batch command and attached to any document created afterwards by
		/// toolNew_Click.
		/// </summary>
		private ClassBatch Batch;
		/// <summary>
		/// Replaced by the New and Open commands, then written out by toolSave_Click together with
		/// Recs.
		/// </summary>
		private ClassDoc Doc;

		public FormOutputs(ClassDB objDB, ClassConfig objConfig)
		{
			InitializeComponent();

			// Captions set in the designer are overwritten here with ClassLoc lookups.
			Text = ClassLoc.St("Выбытие со склада|Items Issue");
			toolNew.Text = ClassLoc.St("Новая накладная|New Invoice") + "...";
			toolOpen.Text = ClassLoc.St("Дополнить существующую накладную|Add to an existing invoice") + "...";
			toolSave.Text = ClassLoc.St("Сохранить накладную|Save Invoice");
			toolAdd.Text = ClassLoc.Str("Add");
			toolAddComp.Text = ClassLoc.Str("AddComponent") + "...";
			toolAddProduct.Text = ClassLoc.St("Добавить на изделие|Add BOM") + "...";
			toolAddBatch.Text = ClassLoc.St("Добавить на партию|Add Batch") + "...";
			toolAddKit.Text = ClassLoc.St("Добавить производственный заказ|Add Production Order") + "...";
			toolDel.Text = ClassLoc.Str("Delete");
			lblDoc.Text = ClassLoc.St("Накладная|Invoice") + ":";
			toolContextDel.Text = ClassLoc.Str("Delete");
			statusInfo.Text = ClassLoc.Str("TotalAmount") + ":";

			DB = objDB;
			Config = objConfig;
			Recs = new BindingList<ClassRec>();
			Doc = new ClassDoc();
			Batch = new ClassBatch();

			ClassUI.AdjustForm(this);
			ClassKeyPressed.ControlForm(Config, this);
		}

		#region --- Настройки таблицы

		private void FormOutputs_Load(object sender, EventArgs e)
		{
			// при пустой записи
			toolSave.Enabled = false;
			toolAdd.Enabled = false;
			toolDel.Enabled = false;
			toolContextDel.Enabled = false;
			refDoc.EnabledBtn = false;

			grid.AllowUserToOrderColumns = true;
			// With auto-generation off, only the ten columns added below appear. Each one reads
			// the ClassRec property named in its DataPropertyName.
			grid.AutoGenerateColumns = false;
			grid.ColumnHeadersHeight = 38;
			grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			grid.RowHeadersVisible = false;
			//headers
			grid.Columns.Add("SN", ClassLoc.Str("NoP"));
			grid.Columns.Add("Name", ClassLoc.Str("ComponentName"));
			grid.Columns.Add("Body", ClassLoc.Str("Package"));
			grid.Columns.Add("Manufact", ClassLoc.Str("Manufacturer"));
			grid.Columns.Add("Store", ClassLoc.Str("Storage"));
			grid.Columns.Add("Unit", ClassLoc.St("Ед. изм.|UOM"));
			grid.Columns.Add("QtyStock", ClassLoc.St("Кол-во в наличии|Stock Qty"));
			grid.Columns.Add("Num", ClassLoc.St("Кол-во к списанию|Issue Qty"));
			grid.Columns.Add("Price", ClassLoc.Str("Price"));
			grid.Columns.Add("Summa", ClassLoc.Str("Total"));
			grid.Columns["SN"].Width = 40;
			grid.Columns["Name"].Width = 200;
			grid.Columns["Body"].Width = 80;
			grid.Columns["Manufact"].Width = 100;
			grid.Columns["Store"].Width = 90;
			grid.Columns["Unit"].Width = 40;
			grid.Columns["QtyStock"].Width = 60;
			grid.Columns["Num"].Width = 60;
			grid.Columns["Price"].Width = 70;
			grid.Columns["Summa"].Width = 70;
			//cells
			grid.Columns["SN"].DataPropertyName = "SN";
			grid.Columns["Name"].DataPropertyName = "CompName";
			grid.Columns["Body"].DataPropertyName = "BodyName";
			grid.Columns["Manufact"].DataPropertyName = "Manufact";
			grid.Columns["Store"].DataPropertyName = "StoreName";
			grid.Columns["Unit"].DataPropertyName = "sUnit";
			// The "stock" column shows rec.Qty, the quantity on hand. The issue quantity is
			// rec.Num in the next column.
			grid.Columns["QtyStock"].DataPropertyName = "Qty";
			grid.Columns["Num"].DataPropertyName = "Num";
			grid.Columns["Price"].DataPropertyName = "sPrice";
			grid.Columns["Summa"].DataPropertyName = "sSumma";
			//alignment
			grid.Columns["SN"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			grid.Columns["Unit"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			grid.Columns["QtyStock"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			grid.Columns["Num"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			grid.Columns["Price"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			grid.Columns["Summa"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			
			// Binding is done after the columns exist, so the rows fill the mapped columns.
			grid.DataSource = Recs;
			grid.Refresh();
		}

		private void FormOutputs_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Only prompts when rows are unsaved. No is the default button, so pressing Enter
			// keeps the form open.
			if (Recs.Count != 0)
			{
				DialogResult mbr;
				mbr = MessageBox.Show(ClassLoc.Str("DataNotKept") + Environment.NewLine + ClassLoc.Str("CloseDialog"), ClassLoc.Str("Close"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
				if (mbr == DialogResult.No)
				{
					e.Cancel = true;
				}
			}
		}


		/// <summary>
		/// Delete and Save follow whether the grid has a current row. An empty list therefore
		/// leaves both disabled.
		/// </summary>
		private void grid_CurrentCellChanged(object sender, EventArgs e)
		{
			toolDel.Enabled = false;
			toolSave.Enabled = false;
			toolContextDel.Enabled = false;
			if ((grid.DataSource != null) && (grid.CurrentRow != null))
			{
				toolDel.Enabled = true;
				toolSave.Enabled = true;
				toolContextDel.Enabled = true;
			}
		}

		/// <summary>
		/// Runs for every formatted cell and paints the whole row light green, whatever its
		/// contents.
		/// </summary>
		private void grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			DataGridViewRow row = grid.Rows[e.RowIndex];
			row.DefaultCellStyle.BackColor = Color.LightGreen;
		}
		
		/// <summary>
		/// Rebinds the same list, repaints, and recomputes the total. All add commands finish here.
		/// </summary>
		private void RefreshTable()
		{
			grid.DataSource = Recs;
			grid.Refresh();
			ShowStatistic();
		}

		#endregion

		#region --- Добавление новой позиции

		/// <summary>
		/// Numbering continues from the current count. With 3 rows present, two new rows get SN 4
		/// and 5.
		/// </summary>
		private void AddRecs(BindingList<ClassRec> newRecs)
		{
			for (int i = 0; i < newRecs.Count; i++)
			{
				newRecs[i].SN = Recs.Count + 1;
				Recs.Add(newRecs[i]);
			}
		}

		/// <summary>
		/// Adds one stock item. The user picks it from the stock list, then enters the quantity;
		/// cancelling either dialog adds nothing.
		/// </summary>
		private void toolAddComp_Click(object sender, EventArgs e)
		{
			FormStocks frm = new FormStocks(DB, Config);
			frm.ShowDialog(this);
			if (frm.SelectedObj == null)
			{
				return;
			}
			ClassComponentEx obj = (ClassComponentEx)frm.SelectedObj;

            FormOutput frm1 = new FormOutput(obj);
            DialogResult dr = frm1.ShowDialog(this);
            if (dr != DialogResult.OK)
            {
                return;
            }
            int num = frm1.Num;

			// When negative stock is not allowed, quantities already queued for the same StockID
			// count against stock. Example: stock 10 with 6 queued rejects a request for 5,
			// because 11 > 10.
			if (FormMain.Conf.AllowNegativeStocks == false)
			{
				// запрещен уход в минус
                int existingNum = 0;
                for (int i = 0; i < Recs.Count; i++)
                {
                    if (Recs[i].Comp.StockID == obj.StockID)
                    {
                        existingNum += Recs[i].Num;
                    }
                }
                if (existingNum + num > obj.Num)
                {
					MessageBox.Show(
						ClassLoc.Str("TotalQuantityExceed") + Environment.NewLine + ClassLoc.Str("OperationImpossible"), ClassLoc.Str("Add"),
						MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}
			}
			// можно
			ClassRec rec = new ClassRec();
			rec.EventCode = ClassRec.enumEvent.Issue;
			// Grid rows match Recs one to one here, since users cannot add rows in the grid.
			rec.SN = grid.Rows.Count + 1;
			rec.Qty = obj.Num;
			rec.Num = num;
			rec.Comp = obj;
			// The row is priced at the item's sale price, and the total uses this value.
			rec.Price = obj.SalePrice;
			Recs.Add(rec);
			RefreshTable();
		}

		/// <summary>
		/// Adds a product's BOM for a lot. Each BOM line's quantity is multiplied by the lot size
		/// and passed to ClassAuto.Find. For example, 2 per product × 50 gives 100. Whatever rows
		/// Find returns are appended.
		/// </summary>
		private void toolAddProduct_Click(object sender, EventArgs e)
		{
			FormProducts frm = new FormProducts(DB);
			DialogResult dr;
			dr = frm.ShowDialog(this);
			if (dr != DialogResult.OK)
			{
				return;
			}
			ClassProduct product = frm.SelectedProduct;
			FormQuantity frm1 = new FormQuantity(ClassLoc.St("Размер партии изделий|Lot Size") + " '" + product.Name + "'", 0);
			dr = frm1.ShowDialog(this);
			if (dr != DialogResult.OK)
			{
				return;
			}
			int num = frm1.Num;
			List<ClassBOM> list = product.GetESI_BOM();
			bool flagAbsent = false;	// признак не найденных компонентов
			bool flagAlt = false;		// признак найденных электроаналогов
			for (int i = 0; i < list.Count; i++)
			{
				ClassAuto auto = new ClassAuto();
				auto.Find(list[i].Comp.ID, product.ID, list[i].ID, list[i].Num * num);
				AddRecs(auto.Recs);
				if (auto.Result == ClassAuto.enumResult.Absent)
				{
					flagAbsent = true;
				}
				if (auto.FlagAlt)
				{
					flagAlt = true;
				}
			}
			// Raised if any line came back Absent. Answering No clears the whole list, including
			// rows that were there before this command.
			if (flagAbsent)
			{
				DialogResult mbres;
				mbres = MessageBox.Show(ClassLoc.Str("NotEnoughComponents") + Environment.NewLine + ClassLoc.Str("ContinueAnyway"),
					ClassLoc.Str("SearchBOM"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
				if (mbres == DialogResult.No)
				{
					Recs.Clear();
				}
			}
			// Informs the user once if any line was filled with an alternative component.
			if (flagAlt)
			{
				MessageBox.Show(
					ClassLoc.St("Некоторые компоненты заменены аналогами|Some components are replaced by alternative ones"), ClassLoc.Str("SearchBOM"),
					MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			RefreshTable();
		}

		/// <summary>
		/// Adds a production order. It loads the order's products with their quantities and merges
		/// all their BOM lines by component ID. Each component is then requested once.
		/// </summary>
		private void toolAddKit_Click(object sender, EventArgs e)
		{
			FormKits frm = new FormKits(DB, Config);
			DialogResult dr;
			dr = frm.ShowDialog(this);
			if (dr != DialogResult.OK)
			{
				return;
			}
			ClassKit kit = frm.SelectedKit;
			BindingList<ClassBOM> bomList = new BindingList<ClassBOM>();
			BindingList<ClassComplex> complex = new BindingList<ClassComplex>();
			DB.ComplexLoad(kit.ID, complex);
			for (int i = 0; i < complex.Count; i++)
			{
				List<ClassBOM> list = complex[i].Product.GetESI_BOM();
				for (int j = 0; j < list.Count; j++)
				{
					ClassBOM bom = list[j];
					// Example: product A ×3 uses 2 of a part, giving 6. Product B ×1 uses 4 of it,
					// giving 4. The merged line becomes 10.
					int num = bom.Num * complex[i].Num;
					bool found = false;
					foreach (ClassBOM b in bomList)
					{
						if (bom.Comp.ID == b.Comp.ID)
						{
							b.Num += num;
							found = true;
							break;
						}
					}
					if (!found)
					{
						// The first occurrence of a component stores its scaled count in bom.Num
						// and serves as the accumulator for later matches.
						bom.Num = num;
						bomList.Add(bom);
					}
				}
			}
			// Requests are made in component-name order, so rows are appended alphabetically.
			List<ClassBOM> srt = bomList.OrderBy(x => x.Comp.Name).ToList();
			bomList = new BindingList<ClassBOM>(srt);
			bool flagAbsent = false;	// признак не найденных компонентов
			bool flagAlt = false;		// признак найденных электроаналогов
			for (int i = 0; i < bomList.Count; i++)
			{
				ClassAuto auto = new ClassAuto();
				// Product and BOM IDs are passed as 0 because a merged line is not tied to one
				// product.
				auto.Find(bomList[i].Comp.ID, 0, 0, bomList[i].Num);
				AddRecs(auto.Recs);
				if (auto.Result == ClassAuto.enumResult.Absent)
				{
					flagAbsent = true;
				}
				if (auto.FlagAlt)
				{
					flagAlt = true;
				}
			}
			if (flagAbsent == true)
			{
				DialogResult mbres;
				mbres = MessageBox.Show(ClassLoc.Str("NotEnoughComponents") + Environment.NewLine + ClassLoc.Str("ContinueAnyway"),
					ClassLoc.Str("SearchBOM"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
				if (mbres == DialogResult.No)
				{
					Recs.Clear();
				}
			}
			if (flagAlt == true)
			{
				MessageBox.Show(
					ClassLoc.St("Некоторые компоненты заменены аналогами|Some components are replaced by alternative ones"), ClassLoc.Str("SearchBOM"),
					MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			RefreshTable();
		}

		/// <summary>
		/// Adds the requested quantities of a chosen batch. The batch is stored in the Batch field.
		/// </summary>
		private void toolAddBatch_Click(object sender, EventArgs e)
		{
			FormBatches frm = new FormBatches();
			DialogResult dr;
			dr = frm.ShowDialog(this);
			if (dr != DialogResult.OK)
			{
				return;
			}
			Batch = frm.SelectedBatch;
			// Calc runs before RequestQty is read. Positions with a zero request are skipped
			// below.
			Batch.Calc();
			bool flagAbsent = false;
			bool flagAlt = false;
			for (int i = 0; i < Batch.BatchPos.Count; i++)
			{
				int num = Batch.BatchPos[i].RequestQty;
				if (num != 0)
				{
					int id = Batch.BatchPos[i].Comp.ID;
					ClassAuto auto = new ClassAuto();
					auto.Find(id, 0, 0, num);
					AddRecs(auto.Recs);
					if (auto.Result == ClassAuto.enumResult.Absent)
					{
						flagAbsent = true;
					}
					if (auto.FlagAlt)
					{
						flagAlt = true;
					}
				}
			}
			if (flagAbsent == true)
			{
				DialogResult mbres;
				mbres = MessageBox.Show(ClassLoc.Str("NotEnoughComponents") + Environment.NewLine + ClassLoc.Str("ContinueAnyway"),
					ClassLoc.Str("SearchBOM"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
				if (mbres == DialogResult.No)
				{
					Recs.Clear();
				}
			}
			if (flagAlt == true)
			{
				MessageBox.Show(
					ClassLoc.St("Некоторые компоненты заменены аналогами|Some components are replaced by alternative ones"), ClassLoc.Str("SearchBOM"),
					MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			RefreshTable();
		}

		/// <summary>
		/// Shared by the toolbar button and the context menu. It removes the current row after
		/// confirmation, with No as the default.
		/// </summary>
		private void toolDel_Click(object sender, EventArgs e)
		{
			DialogResult dr;
			dr = MessageBox.Show(ClassLoc.Str("DeleteRecord"), ClassLoc.Str("Delete"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
			if (dr == DialogResult.No)
			{
				return;
			}
			ClassRec rec = (ClassRec)grid.CurrentRow.DataBoundItem;
			Recs.Remove(rec);	// запись удаляется
			// Renumbering keeps SN contiguous. Deleting row 2 of 4 leaves 1, 2, 3.
			for (int i = 0; i < Recs.Count; i++)
			{
				Recs[i].SN = i + 1;
			}
			// Repaints so the renumbered SN values show.
			grid.Invalidate();
			ShowStatistic();
		}

		/// <summary>
		/// Вывести суммарную статистику в строку состояния
		/// </summary>
		private void ShowStatistic()
		{
			// Sums Num × Price as a float and formats it to two decimals. For example, 3 × 1.5 + 2
			// × 0.25 shows 5.00.
			float r = 0F;
			for (int i = 0; i < Recs.Count; i++)
			{
				r += Recs[i].Num * Recs[i].Price;
			}
			statusSumma.Text = r.ToString("0.00");
		}

		#endregion

		#region --- Документ

		/// <summary>
		/// Creates an output-kind document carrying the current Batch. It is pre-numbered from the
		/// database when Config.AutoNo is set.
		/// </summary>
		private void toolNew_Click(object sender, EventArgs e)
		{
			Doc = new ClassDoc();
			Doc.Kind = ClassDoc.enumKind.Output;
			Doc.Batch = Batch;
			if (Config.AutoNo)
			{
				Doc.DocN = DB.DocsGetAutoNo(Doc.Kind).ToString();
			}
			FormDocOut frm = new FormDocOut(DB, Config, Doc);
			frm.ShowDialog(this);
			if (frm.DialogResult == DialogResult.OK)
			{
				// The dialog's document replaces Doc. Only an OK result enables adding rows.
				Doc = frm.SelectedDoc;
				// The reference field shows the short date followed by the document number.
				refDoc.ObjText = Doc.Data.ToShortDateString() + " " + ClassLoc.St("№|No") + " " + Doc.DocN;
				toolAdd.Enabled = true;
			}
		}

		private void toolOpen_Click(object sender, EventArgs e)
		{
			// Lets the user pick an existing output document, so the rows are added to it.
			FormNacl frm = new FormNacl(DB, Config, ClassDoc.enumKind.Output, true, null);
			frm.ShowDialog(this);
			if (frm.DialogResult == DialogResult.OK)
			{
				Doc = frm.SelectedDoc;
				refDoc.ObjText = Doc.Data.ToShortDateString() + " " + ClassLoc.St("№|No") + " " + Doc.DocN;
				toolAdd.Enabled = true;
			}
		}

		private void toolSave_Click(object sender, EventArgs e)
		{
			// Writes the document and all rows in one call. On failure nothing is cleared, so the
			// user can retry.
			if (DB.DocAddFull(Doc, Recs) == false)
			{
				MessageBox.Show(ClassLoc.Str("FailedSave"), ClassLoc.Str("Save"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			// удачно
			Recs.Clear();
			grid.Invalidate();
			ShowStatistic();
			MessageBox.Show(ClassLoc.Str("OperationComplete"), ClassLoc.Str("Save"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			toolAdd.Enabled = false;
			refDoc.ObjText = refDoc.EmptyText;
		}

		#endregion

	}
}
