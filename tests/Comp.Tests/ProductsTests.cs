/*
 * Drives the product windows as a user would, then checks what reached the database or the printed
 * report. Small helpers add products and bill-of-materials lines straight through _DB, read a
 * product's lines back, and build the step that picks a product in a product list window. Each
 * test calls Open first and builds its data. It then shows or opens a form, sets up the steps for
 * any modal windows before the click that opens them, and asserts on _DB or on the form's result.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Comp;
using Xunit;

namespace Comp.Tests
{
	// Изделия, перечни элементов, структура, производственные заказы и партии через формы программы
	public class ProductsTests : TestDatabase
	{
		/// <summary>
		/// Adds a product by name only and keeps the ID returned by ProductAdd on the object, so
		/// later lookups and tree node keys can use it.
		/// </summary>
		private ClassProduct AddProduct(string Name)
		{
			ClassProduct product = new ClassProduct();
			product.Name = Name;
			product.ID = _DB.ProductAdd(product);
			return product;
		}

		/// <summary>
		/// Each call makes a new component named CompName, so two lines never share a component.
		/// The new component ID goes only onto the line, not back onto comp. ComplectAdd must
		/// return true or the test fails here.
		/// </summary>
		private ClassBOM AddLine(ClassProduct Product, string CompName, int Num)
		{
			ClassComponentEx comp = new ClassComponentEx();
			comp.Name = CompName;
			ClassBOM line = new ClassBOM();
			line.Product = Product.ID;
			line.Comp.ID = _DB.ComponentAdd(comp);
			line.Num = Num;
			Assert.True(_DB.ComplectAdd(line));
			return line;
		}

		/// <summary>
		/// Reads the product's lines into a fresh list on every call, so asserts see what the
		/// database holds rather than what a form keeps in memory.
		/// </summary>
		private BindingList<ClassBOM> LoadBOM(ClassProduct Product)
		{
			BindingList<ClassBOM> bom = new BindingList<ClassBOM>();
			_DB.ComplectLoadByProduct(Product.ID, false, true, false, bom);
			return bom;
		}

		// Шаблон отчета из папки Reports рядом с тестами
		private static string Template(string Name)
		{
			return System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Reports", Name);
		}

		// Шаг модального окна: в открытом списке изделий выбрать изделие
		private static Action<Form> PickProduct(int ID)
		{
			return f =>
			{
				TreeView tree = Ui.Get<TreeView>(f, "tree");
				// Product nodes are keyed "z" plus the product ID. Find searches all levels, and
				// [0] throws if the product is not in the tree.
				tree.SelectedNode = tree.Nodes.Find("z" + ID, true)[0];
				Ui.Get<ToolStripButton>(f, "toolSelect").PerformClick();
			};
		}

		// Изделие заводится, получает имя и перечень элементов из справочника компонентов
		[Fact]
		public void ProductIsMadeWithItsBOM()
		{
			Open();
			ClassGroup group = new ClassGroup();
			group.Name = "Резисторы";
			ClassComponentEx comp = new ClassComponentEx();
			comp.Name = "R1 10k";
			comp.Group.ID = _DB.GroupAdd(group);
			comp.ID = _DB.ComponentAdd(comp);
			using (FormProducts form = new FormProducts(_DB))
			{
				form.Show();
				Ui.Get<ToolStripButton>(form, "toolAdd").PerformClick();
				// toolAdd leaves the new product selected, and the Tag of that node is the object
				// renamed here.
				ClassProduct product = Ui.Get<TreeView>(form, "tree").SelectedNode.Tag as ClassProduct;
				product.Name = "Плата";
				// The rename is made on the object, so the property grid's change handler is
				// called by hand, with empty event arguments, to store it.
				Ui.Call(form, "propertyGrid_PropertyValueChanged", new PropertyValueChangedEventArgs(null, null));

				// The component-picking step is set up before toolBOMAdd opens the picker. It
				// selects the first row, which holds the only component added.
				Ui.Modal(f =>
				{
					DataGridView comps = Ui.Get<DataGridView>(f, "grid");
					comps.CurrentCell = comps.Rows[0].Cells["CompName"];
					Ui.Get<ToolStripButton>(f, "toolSelect").PerformClick();
				});
				Ui.Get<ToolStripButton>(form, "toolBOMAdd").PerformClick();
				// The quantity is typed into the grid cell and then checked straight in the
				// database, so the cell edit must be written through with no separate save.
				Ui.Get<DataGridView>(form, "grid").Rows[0].Cells["Num"].Value = 4;

				ClassProduct saved = new ClassProduct();
				Assert.True(_DB.ProductLoadByID(product.ID, saved));
				Assert.Equal("Плата", saved.Name);
				BindingList<ClassBOM> bom = LoadBOM(product);
				Assert.Single(bom);
				Assert.Equal(comp.ID, bom[0].Comp.ID);
				Assert.Equal(4, bom[0].Num);
			}
		}

		// Перечни элементов выдают выбранную строку перечня
		[Fact]
		public void BOMLineIsPicked()
		{
			Open();
			ClassProduct product = AddProduct("Плата");
			AddLine(product, "C1", 1);
			AddLine(product, "R1", 2);
			using (FormBOM form = new FormBOM(_DB, FormMain.Conf))
			{
				Ui.Modal(f =>
				{
					DataGridView grid = Ui.Get<DataGridView>(f, "grid");
					// Row 1 is R1 because the lines come back in the order they were added, C1
					// then R1; the comparison with LoadBOM(product)[1] relies on the same order.
					grid.CurrentCell = grid.Rows[1].Cells["Name"];
					Ui.Get<ToolStripButton>(f, "toolSelect").PerformClick();
				});
				Assert.Equal(DialogResult.OK, form.ShowDialog());
				Assert.Equal(LoadBOM(product)[1].ID, form.SelectedComplect.ID);
				Assert.Equal("R1", form.SelectedComplect.Comp.Name);
			}
		}

		// Структура собирается из изделий и не допускает вхождения изделия в само себя
		[Fact]
		public void StructureIsBuiltWithoutLoops()
		{
			Open();
			ClassProduct unit = AddProduct("Блок");
			ClassProduct board = AddProduct("Плата");
			using (FormProductStruct form = new FormProductStruct(_DB, FormMain.Conf))
			{
				form.Show();
				// unit is picked for toolAdd and becomes a top node, which stays selected.
				Ui.Modal(PickProduct(unit.ID));
				Ui.Get<ToolStripButton>(form, "toolAdd").PerformClick();
				Ui.Modal(PickProduct(board.ID));
				// With unit selected, toolAddSub puts board under it and selects the new item,
				// whose Tag is then given a quantity of 3.
				Ui.Get<ToolStripButton>(form, "toolAddSub").PerformClick();
				ClassStructure item = (ClassStructure)Ui.Get<TreeView>(form, "tree").SelectedNode.Tag;
				item.Qty = 3;
				Ui.Call(form, "propertyGrid_PropertyValueChanged", new PropertyValueChangedEventArgs(null, null));
				// Блок в свою плату не входит: отказ
				Ui.Modal(PickProduct(unit.ID), f => f.DialogResult = DialogResult.OK);
				Ui.Get<ToolStripButton>(form, "toolAddSub").PerformClick();
			}
			// unit's list holds unit itself and board, so it has 2 items with board at index 1,
			// and FullQty gives 3 for board. board's own list has only itself, so the refused add
			// left no trace.
			System.Collections.Generic.List<ClassStructure> esi = unit.GetESI();
			Assert.Equal(2, esi.Count);
			Assert.Equal(board.ID, esi[1].Product.ID);
			Assert.Equal(3, ClassStructures.FullQty(esi, esi[1]));
			Assert.Single(board.GetESI());
		}

		// Производственный заказ заводится в FormKit, меняется и удаляется
		[Fact]
		public void ProductionOrderIsMadeEditedAndDeleted()
		{
			Open();
			using (FormKits form = new FormKits(_DB, FormMain.Conf))
			{
				form.Show();
				Ui.Modal(f =>
				{
					Ui.Get<TextBox>(f, "txtName").Text = "Заказ 1";
					Ui.Get<Button>(f, "btnSave").PerformClick();
				});
				Ui.Get<ToolStripButton>(form, "toolAdd").PerformClick();
				// Kits is checked right after the click, so a save in the modal window must reach
				// _DB.Kits at once.
				Assert.Single(_DB.Kits);
				// The edit step changes only the note, and the name from the first window must
				// survive the edit.
				Ui.Modal(f =>
				{
					Ui.Get<TextBox>(f, "txtNote").Text = "срочно";
					Ui.Get<Button>(f, "btnSave").PerformClick();
				});
				Ui.Get<ToolStripButton>(form, "toolEdit").PerformClick();
				Assert.Equal("Заказ 1", _DB.Kits[0].Name);
				Assert.Equal("срочно", _DB.Kits[0].Description);
				// Deleting asks for confirmation, so a Yes answer is set up before toolDel.
				Ui.Answer(DialogResult.Yes);
				Ui.Get<ToolStripButton>(form, "toolDel").PerformClick();
				Assert.Empty(_DB.Kits);
			}
		}

		// Перечень элементов и калькуляция изделия открываются в просмотре печати
		[Fact]
		public void ProductBOMAndCostingArePreviewed()
		{
			Open();
			// The templates come from the Reports folder next to the tests and go into the shared
			// FormMain.Conf that the forms read.
			FormMain.Conf.ReportBOM = Template("ReportBOM.xml");
			FormMain.Conf.ReportProductCosting = Template("ReportProductCosting.xml");
			ClassProduct product = AddProduct("Плата");
			AddLine(product, "C1", 2);
			AddLine(product, "R1", 5);
			System.Collections.Generic.List<Form> shown = new System.Collections.Generic.List<Form>();
			using (FormProducts form = new FormProducts(_DB))
			{
				form.Show();
				TreeView tree = Ui.Get<TreeView>(form, "tree");
				tree.SelectedNode = tree.Nodes.Find("z" + product.ID, true)[0];
				// There is one step for each preview window that the two clicks open. Each step
				// records the window and cancels it, and the final type check needs both windows
				// to be print previews.
				Ui.Modal(f => { shown.Add(f); f.DialogResult = DialogResult.Cancel; }, f => { shown.Add(f); f.DialogResult = DialogResult.Cancel; });
				Ui.Get<ToolStripButton>(form, "toolView").PerformClick();
				Ui.Get<ToolStripButton>(form, "toolCost").PerformClick();
				// Costing updates the selected product object itself: 2 lines give 2 element types
				// and 2 + 5 = 7 elements.
				ClassProduct costed = (ClassProduct)tree.SelectedNode.Tag;
				Assert.Equal(2, costed.ElementsTypes);
				Assert.Equal(7, costed.ElementsQuantity);
			}
			Assert.Equal(2, shown.Count);
			Assert.All(shown, f => Assert.IsType<PrintPreviewDialog>(f));
		}

		// Калькуляция заказа считает каждое изделие заказа с его количеством
		[Fact]
		public void ProductionOrderIsCostedByItsProducts()
		{
			Open();
			FormMain.Conf.ReportKitCosting = Template("ReportKitCosting.xml");
			ClassProduct product = new ClassProduct();
			product.Name = "Плата";
			product.PlateX = 100;
			product.PlateY = 50;
			// This is a 100 by 50 board, and the party check below expects PlateSize 0.5 from
			// these sizes.
			product.ID = _DB.ProductAdd(product);
			AddLine(product, "R1", 4);
			ClassKit kit = new ClassKit();
			_DB.KitAdd(kit);
			ClassComplex item = new ClassComplex();
			item.KitID = kit.ID;
			item.Product.ID = product.ID;
			item.Num = 3;
			// The order holds 3 of the product, so costing must give a single party of size 3.
			Assert.True(_DB.ComplexAdd(item));
			using (FormKits form = new FormKits(_DB, FormMain.Conf))
			{
				form.Show();
				Ui.Modal(f => { Assert.IsType<PrintPreviewDialog>(f); f.DialogResult = DialogResult.Cancel; });
				Ui.Get<ToolStripButton>(form, "toolView").PerformClick();
				// Costing fills Parties on the kit in _DB.Kits, and the party's product carries
				// the 4 elements of its only line.
				ClassParty party = Assert.Single(_DB.Kits[0].Parties);
				Assert.Equal(3, party.Size);
				Assert.Equal(0.5f, party.Product.PlateSize);
				Assert.Equal(4, party.Product.ElementsQuantity);
			}
		}

		// Итог калькуляции изделия и заказа считает ту же площадь плат (с входящими изделиями),
		// что и напечатанная стоимость плат
		[Fact]
		public void CostingTotalsUseThePrintedBoardArea()
		{
			// Worked numbers: unit at 100 by 50 gives a plate size of 0.5, and board at 20 by 50
			// gives 0.1 taken 3 times, which is 0.3. That makes 0.8 in all, and at PricePlate 10
			// the board cost is 8.00. A party of 2 units then costs 16.00.
			Open();
			ClassConfig conf = new ClassConfig();
			conf.PricePlate = 10;
			ClassProduct unit = new ClassProduct();
			unit.Name = "Блок";
			unit.PlateX = 100;
			unit.PlateY = 50;
			unit.ID = _DB.ProductAdd(unit);
			ClassProduct board = new ClassProduct();
			board.Name = "Плата";
			board.PlateX = 20;
			board.PlateY = 50;
			board.ID = _DB.ProductAdd(board);
			ClassStructure item = new ClassStructure();
			item.ParentID = unit.ID;
			item.Product.ID = board.ID;
			item.Qty = 3;
			Assert.NotEqual(0, _DB.ProductStructAdd(item));
			// Costing is computed on unit, with board under it, before unit is printed.
			unit.CalcCost();

			ClassPrintCa print = new ClassPrintCa(conf);
			// The report document is taken from the printer's private _Doc field so that its field
			// values can be recorded while it renders.
			Lorsarix.ClassDocument doc = Ui.Get<Lorsarix.ClassDocument>(print, "_Doc");
			System.Collections.Generic.Dictionary<string, string> printed = ReportTests.Record(doc);
			Ui.Answer(DialogResult.Cancel);
			Assert.True(print.Print(true, ClassPrint.LoadReport(Template("ReportProductCosting.xml")), unit));
			ReportTests.Render(doc);
			// The expected text uses the "0.00" format in the current culture, so its decimal
			// separator matches the recorded field.
			Assert.Equal(8f.ToString("0.00"), printed["BoardCost"]);
			// PricePlate is the only price set in conf, so the total equals the board cost.
			Assert.Equal(printed["BoardCost"], printed["TotalCost"]);

			ClassKit kit = new ClassKit();
			// This is a party of 2 units, so 2 × 8.00 = 16.00 for party 0 and for the total.
			kit.Parties.Add(new ClassParty(unit, 2));
			ClassPrintCaK printK = new ClassPrintCaK(conf);
			doc = Ui.Get<Lorsarix.ClassDocument>(printK, "_Doc");
			printed = ReportTests.Record(doc);
			Ui.Answer(DialogResult.Cancel);
			Assert.True(printK.Print(true, ClassPrint.LoadReport(Template("ReportKitCosting.xml")), kit));
			ReportTests.Render(doc);
			Assert.Equal(16f.ToString("0.00"), printed["PartyCost0"]);
			Assert.Equal(printed["PartyCost0"], printed["TotalCost"]);
		}

		// Партия изделия заводится, меняется в таблице и выбирается
		[Fact]
		public void BatchIsMadeAndPicked()
		{
			Open();
			ClassProduct product = AddProduct("Плата");
			using (FormBatches form = new FormBatches())
			{
				form.Show();
				Ui.Modal(PickProduct(product.ID));
				Ui.Get<ToolStripButton>(form, "toolAdd").PerformClick();
				// Qty is set in the first form's grid and checked through a second form, so the
				// cell edit must be stored before the first form is disposed.
				Ui.Get<DataGridView>(form, "grid").Rows[0].Cells["Qty"].Value = 20;
			}
			using (FormBatches form = new FormBatches())
			{
				// The second form is opened as a dialog and no row is chosen by hand, so select
				// returns the current row, which is the only batch.
				Ui.Modal(f => Ui.Get<ToolStripButton>(f, "toolSelect").PerformClick());
				Assert.Equal(DialogResult.OK, form.ShowDialog());
				Assert.Equal(product.ID, form.SelectedBatch.Product.ID);
				Assert.Equal(20, form.SelectedBatch.Qty);
			}
		}
	}
}
