/*
 * Runs stock scenarios through FormStocks on a small seeded database. The data has two sections, a
 * component counted in pieces with a pack of 10 pieces, one provider and one supplier order. Seed
 * writes this by SQL, with optional extra stock rows, before Open. The helpers drive the form's
 * pick buttons, each modal pick step set up before the click that opens its window. Receive fills
 * the receipt tab for a given kind, and the tests check the rows the form lists and the documents
 * and records stored in _DB.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Comp;
using Xunit;

namespace Comp.Tests
{
	// Склад через FormStocks: поступление, возврат, перемещение, корректировка, удаление,
	// инвентаризация, ведомость наличия и выбор строки наличия
	public class StockTests : TestDatabase
	{
		// Секции A1 (1) и A2 (2); компонент в штуках, упаковка = 10 штук; поставщик
		private void Seed(string Stock = "")
		{
			// Fixed IDs tie the rows together: group 1, units 1 and 2 with a factor of 10 between
			// them, sections 1 and 2, component 1 counted in unit 1, and order 1 from provider 1.
			// The Stock text is appended to the same batch, so any extra stock rows exist before
			// Open.
			Sql("INSERT INTO Groups (ID, Parent, Name, Description) VALUES (1, 0, 'Резисторы', '');" +
				"INSERT INTO Unit (ID, Name, Symbol) VALUES (1, 'штука', 'шт'), (2, 'упаковка', 'уп');" +
				"INSERT INTO UnitKoef (BaseUnitID, Koef, AltUnitID) VALUES (1, 10, 2);" +
				"INSERT INTO Store (ID, Parent, Name, Description, Volume) VALUES (1, 0, 'A1', '', 0), (2, 0, 'A2', '', 0);" +
				"INSERT INTO Component (ID, [Group], Code, Name, Body, Manufact, PartNumber, Store, Description, PriceMethod, PriceValue, MinQty, Multiple, UnitID) " +
				"VALUES (1, 1, '', 'R 10k', 0, 0, '', 0, '', 0, 0, 0, 1, 1);" +
				"INSERT INTO Providers (ID, Name, FullName, City, Address, Site, Summa, VAT, [Type]) VALUES (1, 'Элекомп', '', '', '', '', 0, 0, 1);" +
				"INSERT INTO Orders (ID, Data, Num, Provider, State, [Note], DataD, InvoiceNum, InvoicePath, CurrID) VALUES (1, '2026-12-01 00:00:00', 'З-1', 1, 1, '', '2026-12-10 00:00:00', '', '', 1);" + Stock);
			Open();
		}

		// Шаги модальных окон: секция в FormStore, первая строка списка (поставщики, компоненты)
		private static Action<Form> PickStore(int ID)
		{
			return f =>
			{
				TreeView tree = Ui.Get<TreeView>(f, "tree");
				// Sections are tree nodes keyed "s" plus the ID, and [0] throws if the section is
				// missing.
				tree.SelectedNode = tree.Nodes.Find("s" + ID, true)[0];
				Ui.Get<ToolStripButton>(f, "toolSelect").PerformClick();
			};
		}

		private static void PickFirst(Form f)
		{
			DataGridView grid = Ui.Get<DataGridView>(f, "grid");
			// Picks the first row, which in the seeded data is the only provider, order or
			// component.
			grid.CurrentCell = grid.Rows[0].Cells[0];
			Ui.Get<ToolStripButton>(f, "toolSelect").PerformClick();
		}

		// Кнопка "..." поля выбора
		private static void Ref(Form form, string name)
		{
			// Each ControlRef holds its own button named btnRef, which is clicked to open its pick
			// window.
			Ui.Get<Button>(Ui.Get<AGComp.ControlRef>(form, name), "btnRef").PerformClick();
		}

		private static void Click(Form form, string name)
		{
			Ui.Get<ToolStripButton>(form, name).PerformClick();
		}

		private static BindingList<ClassComponentEx> Stocks(FormStocks form)
		{
			return Ui.Get<BindingList<ClassComponentEx>>(form, "Stocks");
		}

		// Документ на вкладке поступления (приход: поставщик, заказ): секция A1, строка "3 упаковки по 12.50", сохранение
		private static void Receive(FormStocks form, int Kind)
		{
			// Tab 1 is the receipt tab. As the tests use them, kind 0 is a receipt on an incoming
			// invoice, 1 a return to the section and 2 a receipt with no document. Only kind 0
			// needs the provider and order picks.
			Ui.Get<TabControl>(form, "tabSel").SelectedIndex = 1;
			Ui.Get<ComboBox>(form, "cbKind").SelectedIndex = Kind;
			if (Kind == 0)
			{
				Ui.Modal(PickFirst);
				Ref(form, "refProvider");
				Ui.Modal(PickFirst);
				Ref(form, "refOrder");
			}
			Ui.Modal(PickStore(1));
			Ref(form, "refStore");
			Ui.Modal(PickFirst);
			Ref(form, "refComp");
			// Unit index 1 is the pack, so 3 packs become 3 × 10 = 30 pieces in stock.
			Ui.Get<ComboBox>(form, "cbUnit").SelectedIndex = 1;
			Ui.Get<NumericUpDown>(form, "numNum").Value = 3;
			Ui.Get<NumericUpDown>(form, "numPrice").Value = 12.5m;
			// toolAdd puts the line into the document and toolSave stores it. After saving, the
			// save button is turned off.
			Click(form, "toolAdd");
			Click(form, "toolSave");
		}

		[Fact]
		public void ReceiptOnIncomingInvoiceGrowsStockAndIsRecorded()
		{
			Seed();
			using (FormStocks form = new FormStocks(_DB, FormMain.Conf))
			{
				form.Show();
				Receive(form, 0);

				// 3 упаковки по 10 штук в A1
				ClassComponentEx row = Assert.Single(Stocks(form));
				Assert.Equal(30, row.Num);
				Assert.Equal("A1", row.StoreName);
				Assert.False(Ui.Get<ToolStripButton>(form, "toolSave").Enabled);
			}
			// Накладная 1 от поставщика, в журнале приход 3 упаковок по ней
			BindingList<ClassDoc> docs = new BindingList<ClassDoc>();
			_DB.DocsLoad(new ClassFilterRec { Event = (int)ClassDoc.enumKind.Input }, docs);
			// The first invoice gets number "1" and keeps the provider and order that were picked.
			Assert.Equal("1", Assert.Single(docs).DocN);
			Assert.Equal("Элекомп", docs[0].Provider.Name);
			Assert.Equal("З-1", docs[0].Order.Num);
			BindingList<ClassRec> recs = new BindingList<ClassRec>();
			_DB.RecsLoad(new ClassFilterRec { Event = (int)ClassRec.enumEvent.Receipt }, recs);
			// The receipt record holds 3, the amount in packs as entered, together with the
			// invoice number.
			Assert.Equal(3, Assert.Single(recs).Num);
			Assert.Equal("1", recs[0].DocNumber);
		}

		[Fact]
		public void RestockReturnsComponentsToTheSection()
		{
			Seed("INSERT INTO Stock (Store, Comp, Num, Price) VALUES (1, 1, 5, 12.5);");
			using (FormStocks form = new FormStocks(_DB, FormMain.Conf))
			{
				form.Show();
				Receive(form, 1);
				// The 5 pieces already in A1 plus the 30 received give one row of 35.
				Assert.Equal(35, Assert.Single(Stocks(form)).Num);
			}
			BindingList<ClassRec> recs = new BindingList<ClassRec>();
			_DB.RecsLoad(new ClassFilterRec { Event = (int)ClassRec.enumEvent.Restock }, recs);
			Assert.Single(recs);
		}

		[Fact]
		public void ReceiptWithoutDocumentIsRecordedAlone()
		{
			Seed();
			using (FormStocks form = new FormStocks(_DB, FormMain.Conf))
			{
				form.Show();
				Receive(form, 2);
				Assert.Equal(30, Assert.Single(Stocks(form)).Num);
			}
			BindingList<ClassDoc> docs = new BindingList<ClassDoc>();
			_DB.DocsLoad(new ClassFilterRec { Event = (int)ClassDoc.enumKind.Input }, docs);
			Assert.Empty(docs);
			BindingList<ClassRec> recs = new BindingList<ClassRec>();
			_DB.RecsLoad(new ClassFilterRec { Event = (int)ClassRec.enumEvent.Receipt }, recs);
			// With no document, the record holds 30, the amount in pieces.
			Assert.Equal(30, Assert.Single(recs).Num);
		}

		[Fact]
		public void StockIsMovedAdjustedAndDeleted()
		{
			Seed("INSERT INTO Stock (Store, Comp, Num, Price) VALUES (1, 1, 10, 2);");
			using (FormStocks form = new FormStocks(_DB, FormMain.Conf))
			{
				form.Show();
				DataGridView grid = Ui.Get<DataGridView>(form, "grid");

				// В ту же секцию нельзя: сообщение, наличие прежнее
				Ui.Modal(PickStore(1), f => f.DialogResult = DialogResult.OK);
				Click(form, "toolMove");
				Assert.Equal(10, Assert.Single(Stocks(form)).Num);

				// 4 из 10 в A2
				Ui.Modal(PickStore(2), f =>
				{
					Ui.Get<NumericUpDown>(f, "numNum").Value = 4;
					Ui.Get<Button>(f, "btnOK").PerformClick();
				});
				Click(form, "toolMove");
				Assert.Equal(new[] { 6, 4 }, new[] { Stocks(form)[0].Num, Stocks(form)[1].Num });
				Assert.Equal("A2", Stocks(form)[1].StoreName);

				// Корректировка количества в таблице пишется в базу
				grid.CurrentCell = grid.Rows[1].Cells["Num"];
				// Row 1 is made current before the edit, and refreshing afterwards shows 7 only if
				// the edit was stored.
				grid.Rows[1].Cells["Num"].Value = 7;
				Click(form, "toolRefresh");
				Assert.Equal(7, Stocks(form)[1].Num);

				// Yes is set up for the delete question. The current row is the A2 one, so only A1
				// remains.
				Ui.Answer(DialogResult.Yes);
				Click(form, "toolDel");
				Assert.Equal("A1", Assert.Single(Stocks(form)).StoreName);
			}
		}

		[Fact]
		public void InventoryOfTheFilteredSectionIsShown()
		{
			Seed("INSERT INTO Stock (Store, Comp, Num, Price) VALUES (1, 1, 10, 2), (2, 1, 3, 2);");
			using (FormStocks form = new FormStocks(_DB, FormMain.Conf))
			{
				form.Show();
				Click(form, "toolFilter");
				// Filtering to A1 hides the A2 row with its 3 pieces.
				Ui.Modal(PickStore(1));
				Ref(form, "refFStore");
				Assert.Single(Stocks(form));

				// Инвентаризация открывается с секцией фильтра; подтверждение - следующим шагом
				Ui.Modal(f =>
				{
					Ui.Get<DateTimePicker>(f, "dtData").Value = new DateTime(2024, 5, 6);
					// BeginInvoke queues the save click to run after this step returns, once the
					// window's message loop is running.
					f.BeginInvoke((Action)(() => Ui.Get<Button>(f, "btnSave").PerformClick()));
				}, f => f.DialogResult = DialogResult.Yes);
				Click(form, "toolInventory");
				Assert.Equal(new DateTime(2024, 5, 6), Stocks(form)[0].InventoryDate);

				Ui.Get<Button>(Ui.Get<AGComp.ControlRef>(form, "refFStore"), "btnDel").PerformClick();
				// Clearing the filter brings back A2, whose inventory date stays empty because
				// only the filtered section was counted.
				Assert.Equal("", Assert.Single(Stocks(form), s => s.StoreName == "A2").sInventoryDate);
			}
		}

		// Компонент без описания в базе (NULL) есть в наличии
		[Fact]
		public void ComponentWithoutDescriptionIsListed()
		{
			// Every component gets a NULL description before Open, and the stock row must still be
			// listed.
			Seed("INSERT INTO Stock (Store, Comp, Num, Price) VALUES (1, 1, 10, 2); UPDATE Component SET Description = NULL;");
			using (FormStocks form = new FormStocks(_DB, FormMain.Conf))
			{
				form.Show();
				Assert.Equal(10, Assert.Single(Stocks(form)).Num);
			}
		}

		[Fact]
		public void StockSheetIsPreviewed()
		{
			Seed("INSERT INTO Stock (Store, Comp, Num, Price) VALUES (1, 1, 10, 2);");
			FormMain.Conf.ReportStockSheet = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Reports", "ReportStockSheet.xml");
			using (FormStocks form = new FormStocks(_DB, FormMain.Conf))
			{
				form.Show();
				Type shown = null;
				// The step records the window type and closes it so that the preview returns.
				Ui.Modal(f => { shown = f.GetType(); f.Close(); });
				Click(form, "toolView");
				Assert.Equal(typeof(PrintPreviewDialog), shown);
			}
		}

		[Fact]
		public void PickerGivesTheRowOnSelectAndNullOtherwise()
		{
			Seed("INSERT INTO Stock (Store, Comp, Num, Price) VALUES (1, 1, 10, 2);");
			using (FormStocks form = new FormStocks(_DB, FormMain.Conf))
			{
				int tabs = 0;
				Ui.Modal(f =>
				{
					// Opened with ShowDialog, the form acts as a picker. The tab count is read
					// before select closes it.
					tabs = Ui.Get<TabControl>(f, "tabSel").TabCount;
					Click(f, "toolSelect");
				});
				form.ShowDialog();
				// Select hands back the listed row itself, with its 10 pieces.
				Assert.Equal(10, Assert.IsType<ClassComponentEx>(form.SelectedObj).Num);
				// В окне выбора нет вкладки поступления
				Assert.Equal(1, tabs);
			}
			using (FormStocks form = new FormStocks(_DB, FormMain.Conf))
			{
				// Closing without select leaves SelectedObj null.
				Ui.Modal(f => f.Close());
				form.ShowDialog();
				Assert.Null(form.SelectedObj);
			}
		}
	}
}
