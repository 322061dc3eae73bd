/*
 * Checks outgoing invoices through the program forms, on a database filled from Seed and, where
 * needed, SeedBOM. The tests cover building a new invoice from stock, a product lot and a
 * production order, and making up a shortage with an alternative component. They also cover
 * editing and deleting invoices in the list and exporting them to CSV and XML. Steps for each
 * modal window are registered with Ui.Modal or Ui.Answer before pressing the button that opens it,
 * and stock, documents and records are then read back through _DB.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Comp;
using Xunit;

namespace Comp.Tests
{
	// Расходные накладные и списки накладных через формы программы
	public class OutputTests : TestDatabase
	{
		// Секции A1, A2; компоненты R 10k и R 1k на складе; изделие «Плата»;
		// расходная накладная 5 на «Плату» с двумя строками
		const string Seed =
			"INSERT INTO Manufact (ID, Name, FullName, Site, [Note]) VALUES (1, 'Yageo', '', '', '');" +
			"INSERT INTO Store (ID, Parent, Name, Description, Volume) VALUES (1, 0, 'A1', '', 0), (2, 0, 'A2', '', 0);" +
			"INSERT INTO Component (ID, [Group], Code, Name, Body, Manufact, PartNumber, Store, Description, PriceMethod, PriceValue, MinQty, Multiple, UnitID) " +
			"VALUES (1, 0, '', 'R 10k', 0, 1, 'RC-10K', 1, '', 0, 0, 0, 1, 0), (2, 0, '', 'R 1k', 0, 1, 'RC-1K', 2, '', 0, 0, 0, 1, 0);" +
			"INSERT INTO Stock (ID, Store, Comp, Num, Price) VALUES (1, 1, 1, 100, 0.5), (2, 2, 2, 50, 0.4);" +
			"INSERT INTO Product (ID, Parent, Name, Description, [Plan], PlateX, PlateY, Project, Height, Qty, Annex) VALUES (1, 0, 'Плата', '', 0, 0, 0, '', 0, 0, '');" +
			"INSERT INTO Doc (ID, Kind, Data, DocN, Product, [Note]) VALUES (1, 2, '2026-12-01 10:00:00', '5', 1, '');" +
			"INSERT INTO Rec (Doc, Comp, Num, Price, Store, Event, UserID, TaxRate) VALUES (1, 1, 4, 0.5, 1, 2, 1, 0), (1, 2, 3, 0.4, 2, 2, 1, 0);";

		// Плата: 2 × R 10k и 1 × R 1k; производственный заказ: 3 платы
		const string SeedBOM =
			"INSERT INTO Complect (Product, Component, [Position], PositionEx, Num, [Note], Block) VALUES (1, 1, 'R1,R2', '', 2, '', 0), (1, 2, 'R3', '', 1, '', 0);" +
			"INSERT INTO Kit (ID, Name, Data, ClientID, Description) VALUES (1, 'ПЗ-1', '2026-12-01 00:00:00', 0, '');" +
			"INSERT INTO Kits (Kit, Product, Num) VALUES (1, 1, 3);";

		/// <summary>
		/// Loads every document of the Output kind; the tests look invoices up here by number after
		/// saving or deleting.
		/// </summary>
		private BindingList<ClassDoc> Docs()
		{
			BindingList<ClassDoc> docs = new BindingList<ClassDoc>();
			_DB.DocsLoad(new ClassFilterRec { Event = (int)ClassDoc.enumKind.Output }, docs);
			return docs;
		}

		/// <summary>
		/// Quantity of one stock line by its Stock ID, from the full unfiltered stock list; First
		/// throws if the line no longer exists.
		/// </summary>
		private int StockNum(int ID)
		{
			BindingList<ClassComponentEx> stock = new BindingList<ClassComponentEx>();
			_DB.StocksLoadByFilter(new ClassFilter(), stock);
			return stock.First(x => x.StockID == ID).Num;
		}

		// Шаг модального окна: выбрать строку таблицы grid (по колонке Name) и нажать «Выбрать»
		private static Action<Form> PickRow(int Row)
		{
			// The row is chosen by index in the Name column before toolSelect, so the order of the
			// window's grid decides which item is taken.
			return f =>
			{
				DataGridView grid = Ui.Get<DataGridView>(f, "grid");
				grid.CurrentCell = grid.Rows[Row].Cells["Name"];
				Ui.Get<ToolStripButton>(f, "toolSelect").PerformClick();
			};
		}

		// Шаг модального окна: ввести число в поле numNum и нажать OK
		private static Action<Form> Number(int Num)
		{
			// Controls are searched recursively by name, and the first match is used.
			return f => { ((NumericUpDown)f.Controls.Find("numNum", true)[0]).Value = Num; ((Button)f.Controls.Find("btnOK", true)[0]).PerformClick(); };
		}

		// Выбытие по новой накладной: компонент со склада, партия изделий и производственный заказ
		[Fact]
		public void OutgoingInvoiceIssuesStockForComponentLotAndOrder()
		{
			Sql(Seed + SeedBOM);
			Open();
			using (FormOutputs form = new FormOutputs(_DB, FormMain.Conf))
			{
				form.Show();
				// FormDocOut, opened by toolNew, receives invoice number 7 and saves the header.
				Ui.Modal(f => { Ui.Get<TextBox>(f, "txtDocN").Text = "7"; Ui.Get<Button>(f, "btnSave").PerformClick(); });
				Ui.Get<ToolStripButton>(form, "toolNew").PerformClick();
				// R 1k со склада: 5
				Ui.Modal(PickRow(1), Number(5));
				Ui.Get<ToolStripMenuItem>(form, "toolAddComp").PerformClick();
				// Партия из 10 плат: 20 × R 10k, 10 × R 1k
				Ui.Modal(f =>
				{
					TreeView tree = Ui.Get<TreeView>(f, "tree");
					tree.SelectedNode = tree.Nodes.Find("z1", true)[0];
					Ui.Get<ToolStripButton>(f, "toolSelect").PerformClick();
				}, Number(10));
				Ui.Get<ToolStripMenuItem>(form, "toolAddProduct").PerformClick();
				// Заказ на 3 платы: 6 × R 10k, 3 × R 1k
				Ui.Modal(PickRow(0));
				Ui.Get<ToolStripMenuItem>(form, "toolAddKit").PerformClick();
				// One line for the single component, plus two each for the lot and the order: one
				// per BOM component.
				Assert.Equal(5, Ui.Get<BindingList<ClassRec>>(form, "Recs").Count);

				// Answers the message shown on saving; afterwards the form's line list is empty.
				Ui.Answer(DialogResult.OK);
				Ui.Get<ToolStripButton>(form, "toolSave").PerformClick();
				Assert.Empty(Ui.Get<BindingList<ClassRec>>(form, "Recs"));
			}
			// R 10k loses 20 for the lot + 6 for the order = 26; R 1k loses 5 + 10 + 3 = 18.
			Assert.Equal(100 - 26, StockNum(1));
			Assert.Equal(50 - 18, StockNum(2));
			ClassDoc doc = Docs().Single(d => d.DocN == "7");
			BindingList<ClassRec> recs = new BindingList<ClassRec>();
			_DB.RecsLoad(doc.ID, recs);
			// Lines come back in the order they were added.
			Assert.Equal(new[] { 5, 20, 10, 6, 3 }, recs.Select(r => r.Num));
		}

		// Партия плат: R 10k на складе мало (100 из 120), аналог R 10k* (без «весь объём») добирает
		// остальное; выдаётся сначала свой запас, потом аналог
		[Fact]
		public void LotTakesOwnStockFirstAndTheAlternativeForTheRest()
		{
			// R 10k* is an alternative to R 10k with AllQty 0 and 30 in stock, enough for the 20
			// that are missing.
			Sql(Seed + SeedBOM +
				"INSERT INTO Component (ID, [Group], Code, Name, Body, Manufact, PartNumber, Store, Description, PriceMethod, PriceValue, MinQty, Multiple, UnitID) " +
				"VALUES (3, 0, '', 'R 10k*', 0, 1, 'RC-10K*', 1, '', 0, 0, 0, 1, 0);" +
				"INSERT INTO Stock (ID, Store, Comp, Num, Price) VALUES (3, 1, 3, 30, 0.6);" +
				"INSERT INTO AltComps (BaseComp, AltComp, AllQty, Priority) VALUES (1, 3, 0, 1);");
			Open();
			using (FormOutputs form = new FormOutputs(_DB, FormMain.Conf))
			{
				form.Show();
				Ui.Modal(f => { Ui.Get<TextBox>(f, "txtDocN").Text = "8"; Ui.Get<Button>(f, "btnSave").PerformClick(); });
				Ui.Get<ToolStripButton>(form, "toolNew").PerformClick();
				// Партия из 60 плат: 120 × R 10k; сообщение о замене аналогом
				Ui.Modal(f =>
				{
					TreeView tree = Ui.Get<TreeView>(f, "tree");
					tree.SelectedNode = tree.Nodes.Find("z1", true)[0];
					Ui.Get<ToolStripButton>(f, "toolSelect").PerformClick();
				}, Number(60), f => f.DialogResult = DialogResult.OK);
				Ui.Get<ToolStripMenuItem>(form, "toolAddProduct").PerformClick();
				BindingList<ClassRec> recs = Ui.Get<BindingList<ClassRec>>(form, "Recs");
				// The name prefix matches both R 10k and R 10k*; ToArray copies the lines before
				// the list is cleared.
				ClassRec[] r10k = recs.Where(r => r.Comp.Name.StartsWith("R 10k")).ToArray();
				// This test saves nothing; the unsaved lines are dropped from the form's list.
				recs.Clear();
				// Own stock gives 100 first, and the alternative gives the rest: 120 - 100 = 20.
				Assert.Equal(new[] { 100, 20 }, r10k.Select(r => r.Num));
				Assert.Equal(new[] { 1, 3 }, r10k.Select(r => r.Comp.ID));
			}
		}

		// Список показывает накладную и её строки; шапка правится через FormDocOut, накладная удаляется
		[Fact]
		public void InvoiceListShowsEditsAndDeletesInvoices()
		{
			Sql(Seed);
			Open();
			using (FormNacl form = new FormNacl(_DB, FormMain.Conf, ClassDoc.enumKind.Output, false, null))
			{
				form.Show();
				DataGridView grid = Ui.Get<DataGridView>(form, "grid");
				// The seeded invoice 5 and its two lines.
				Assert.Equal(1, grid.Rows.Count);
				Assert.Equal(2, Ui.Get<DataGridView>(form, "gridRecs").Rows.Count);

				Ui.Modal(f => { Ui.Get<TextBox>(f, "txtDocN").Text = "OUT-7"; Ui.Get<Button>(f, "btnSave").PerformClick(); });
				// toolEdit opens FormDocOut for the selected invoice.
				Ui.Get<ToolStripButton>(form, "toolEdit").PerformClick();
				Assert.Equal("OUT-7", Docs()[0].DocN);
				// Changing the number leaves the invoice's product as it was.
				Assert.Equal("Плата", Docs()[0].ProductName);

				// Confirms deletion; the invoice, its grid row and its records under document 1
				// all disappear.
				Ui.Answer(DialogResult.Yes);
				Ui.Get<ToolStripButton>(form, "toolDel").PerformClick();
				Assert.Empty(Docs());
				Assert.Equal(0, grid.Rows.Count);
				BindingList<ClassRec> recs = new BindingList<ClassRec>();
				_DB.RecsLoad(1, recs);
				Assert.Empty(recs);
			}
		}

		// Накладная выгружается в CSV (с названием изделия) и в XML для учётной программы
		[Fact]
		public void InvoiceIsExportedToCsvAndXml()
		{
			Sql(Seed);
			// название с разделителем CSV остаётся одним полем строки
			string z = FormMain.Conf.SymbolCSV;
			// Component 1's name gets the CSV separator inside it.
			Sql("UPDATE Component SET Name = 'R 10k" + z + " 1%' WHERE ID = 1");
			Open();
			string csv = Path.Combine(_Dir, "out.csv");
			string xml = Path.Combine(_Dir, "out.xml");
			using (FormNacl form = new FormNacl(_DB, FormMain.Conf, ClassDoc.enumKind.Output, false, null))
			{
				form.Show();
				// The CSV export shows only the save dialog; the XML export also shows a window,
				// which is answered OK.
				Ui.Modal(Ui.SaveAs(csv));
				Ui.Get<ToolStripButton>(form, "toolExport").PerformClick();
				Ui.Modal(Ui.SaveAs(xml), f => f.DialogResult = DialogResult.OK);
				Ui.Get<ToolStripButton>(form, "toolXML").PerformClick();
			}
			string[] lines = File.ReadAllLines(csv, Encoding.Default);
			Assert.Contains(lines, l => l.Contains("Плата"));
			// The R 1k line begins with its number 2, name, manufacturer and section A2.
			Assert.Contains(lines, l => l.StartsWith("2" + FormMain.Conf.SymbolCSV + "R 1k" + FormMain.Conf.SymbolCSV + "Yageo" + FormMain.Conf.SymbolCSV + "A2"));
			// Splitting with ClassCSV keeps the name containing the separator as one field, giving
			// seven fields; the sum is 4 × 0.5 = 2.
			Assert.Contains(lines, l => ClassCSV.GetFieldValues(l, z).SequenceEqual(new[] { "1", "R 10k" + z + " 1%", "Yageo", "A1", "4", 0.5f.ToString("0.00"), 2f.ToString("0.00") }));
			string text = File.ReadAllText(xml);
			Assert.Contains("<Number>5</Number>", text);
			Assert.Contains("<PartNumber>RC-1K</PartNumber>", text);
			// Splitting on <Row> gives one more part than there are rows, so 2 means one row per
			// invoice line.
			Assert.Equal(2, text.Split(new[] { "<Row>" }, StringSplitOptions.None).Length - 1);
		}

		// В окне просмотра накладной (Mono) есть кнопка печати, открывающая выбор принтера
		[Fact]
		public void InvoicePreviewShowsItsPrintButton()
		{
			int width = 0;
			// The step reads the width of the first button on the preview's first ToolBar and then
			// cancels the window.
			Ui.Modal(f => { width = f.Controls.OfType<ToolBar>().First().Buttons[0].Rectangle.Width; f.DialogResult = DialogResult.Cancel; });
			Lorsarix.Report rep = ClassPrint.LoadReport(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Reports", "ReportOutgoingInvoice.xml"));
			// An empty invoice with no lines is enough to open the preview.
			Assert.True(new ClassPrintNaR(FormMain.Conf).Print(rep, new ClassDoc(), new List<ClassRec>()));
			// A positive width means the print button has been laid out.
			Assert.True(width > 0);
		}
	}
}
