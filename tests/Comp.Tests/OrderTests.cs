/*
 * Drives the program's order, purchase list and payment windows against a seeded database, the way
 * a user would. Forms are shown, and the answers to each modal dialog are queued with Ui.Modal
 * before the click or handler that opens it, because the dialog blocks that call until it closes.
 * Results are read back from bound grid rows, exported files or the database. The numbers in the
 * assertions follow from Seed: 100 R 10k ordered at 0.5, 40 received, 70 in stock, and 10 R 10k
 * and 4 R 1k per board.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Comp;
using Xunit;

namespace Comp.Tests
{
	// Заказы поставщикам, ведомость покупных, график платежей (J18-J20) через формы программы
	public class OrderTests : TestDatabase
	{
		// Поставщик «Элитан»; компоненты R 10k, R 1k; изделие «Плата» (10 и 4 шт на плату); на складе 70 R 10k.
		// Заказ З-1 на 100 R 10k по 0,5; по нему получено 40 (приходная накладная 7)
		const string Seed =
			"INSERT INTO Providers (ID, Name, FullName, City, Address, Site, Login, [Password], Summa, INN, Bank, Account, KPP, [Type], Email, Phone, [Note]) " +
			"VALUES (1, 'Элитан', '', '', '', '', '', '', 0, '', '', '', '', 1, '', '', '');" +
			"INSERT INTO Manufact (ID, Name, FullName, Site, [Note]) VALUES (1, 'Yageo', '', '', '');" +
			"INSERT INTO Store (ID, Parent, Name, Description, Volume) VALUES (1, 0, 'A1', '', 0);" +
			"INSERT INTO [Groups] (ID, Parent, Name, Description) VALUES (1, 0, 'Резисторы', '');" +
			"INSERT INTO Component (ID, [Group], Code, Name, Body, Manufact, PartNumber, Store, Description, PriceMethod, PriceValue, MinQty, Multiple, UnitID, DataSheet) " +
			"VALUES (1, 1, '', 'R 10k', 0, 1, 'RC-10K', 1, '', 0, 0, 0, 1, 0, ''), (2, 1, '', 'R 1k', 0, 1, 'RC-1K', 1, '', 0, 0, 0, 1, 0, '');" +
			"INSERT INTO Product (ID, Parent, Name, Description, [Plan], PlateX, PlateY, Project, Height, Qty, Annex) VALUES (1, 0, 'Плата', '', 0, 0, 0, '', 0, 0, '');" +
			"INSERT INTO Complect (Product, Component, Position, PositionEx, Num, [Note], Block) VALUES (1, 1, 'R1-R10', '', 10, '', 0), (1, 2, 'R11-R14', '', 4, '', 0);" +
			"INSERT INTO Stock (ID, Store, Comp, Num, Price) VALUES (1, 1, 1, 70, 0.5);" +
			"INSERT INTO Orders (ID, Data, Num, Provider, State, [Note], DataD, InvoiceNum, InvoicePath, CurrID) VALUES (1, '2026-12-01 00:00:00', 'З-1', 1, 1, '', '2026-12-10 00:00:00', '', '', 1);" +
			"INSERT INTO OrderPos (OrderID, CompID, Qty, Price) VALUES (1, 1, 100, 0.5);" +
			"INSERT INTO Doc (ID, Kind, Data, DocN, Provider, [Note], OrderID) VALUES (1, 1, '2026-12-05 10:00:00', '7', 1, '', 1);" +
			"INSERT INTO Rec (Doc, Comp, Num, Price, Store, Event, UserID, TaxRate) VALUES (1, 1, 40, 0.5, 1, 1, 1, 0);";

		// Заказ правится через FormOrder; платежное поручение на остаток из FormPayOrders обновляет список
		// заказов по событию БД: оплачен, накладная одна, получено 40 из 100
		[Fact]
		public void OrderIsEditedPaidAndShowsItsReceipts()
		{
			Sql(Seed);
			Open();
			using (FormOrders form = new FormOrders(0))
			{
				form.Show();
				DataGridView grid = Ui.Get<DataGridView>(form, "grid");
				grid.CurrentCell = grid.Rows[0].Cells["Num"];
				// The edit dialog's actions change the number and confirm; they are queued before
				// toolEdit opens the dialog.
				Ui.Modal(f => { Ui.Get<TextBox>(f, "txtNum").Text = "З-2"; Ui.Get<Button>(f, "btnOK").PerformClick(); });
				Ui.Get<ToolStripButton>(form, "toolEdit").PerformClick();
				// The bound item is read again after the edit instead of being kept from before.
				ClassOrder order = (ClassOrder)grid.Rows[0].DataBoundItem;
				Assert.Equal("З-2", order.Num);
				Assert.Equal("Элитан", order.ProviderName);
				Assert.Equal(ClassOrder.GetStateName(1), order.sState);

				using (FormPayOrders pays = new FormPayOrders(_DB, FormMain.Conf, order))
				{
					pays.Show();
					Ui.Modal(f => Ui.Get<Button>(f, "btnOK").PerformClick());
					Ui.Get<ToolStripButton>(pays, "toolAdd").PerformClick();
					// Nothing has been paid yet, so the proposed amount is the whole order: 100 ×
					// 0.5 = 50.
					Assert.Equal(50f, ((ClassPayOrder)Ui.Get<DataGridView>(pays, "grid").Rows[0].DataBoundItem).Amount);
				}
				order = (ClassOrder)grid.Rows[0].DataBoundItem;
				Assert.Equal("100%", order.sProcentPay);
				// The one invoice is receipt document 7, which is tied to the order through
				// OrderID.
				Assert.Equal("1", order.sInvoicesQty);
				Assert.Equal(100, order.OrderedQty);
				Assert.Equal(40, order.ReceivedQty);
				form.Close();
				// закрытый список от событий БД отписан: новое поручение его не перечитывает
				ClassList<ClassOrder> orders = Ui.Get<ClassList<ClassOrder>>(form, "Orders");
				// The list is cleared by hand so that any reload after closing would show up as
				// rows again.
				orders.Clear();
				ClassPayOrder pay = new ClassPayOrder();
				pay.Order.ID = 1;
				// A non-zero ID shows the payment was stored, so an empty list means there was no
				// reload and not a failed add.
				Assert.NotEqual(0, _DB.PayOrderAdd(pay));
				Assert.Empty(orders);
			}
		}

		// Позиции заказа и его сумма видны в каждом состоянии заказа, не только в новом
		[Fact]
		public void OrderPositionsShowInEveryState()
		{
			Sql(Seed);
			Open();
			ClassOrder order = new ClassOrder();
			order.ID = 1;
			// Each pass sets a new state in the database and opens a new form, so the positions
			// are loaded again for that state.
			for (int state = 1; state <= 4; state++)
			{
				Sql("UPDATE Orders SET State = " + state + ";");
				using (FormOrderPos form = new FormOrderPos(order))
				{
					form.Show();
					Assert.Equal(100, Assert.Single(Ui.Get<ClassList<ClassOrderPos>>(form, "Positions")).QtyOrdered);
					// The expected sum is formatted with the current culture, so the check does
					// not depend on the decimal separator.
					Assert.StartsWith(50f.ToString("0.00"), Ui.Get<ToolStripStatusLabel>(form, "statusSumma").Text);
				}
			}
		}

		// Ведомость покупных на партию из 10 плат, только недостающее: 30 R 10k (70 на складе) и 40 R 1k;
		// выгрузка в CSV и выбор в позиции заказа
		[Fact]
		public void PurchaseListForAProductLotGoesToCsvAndToTheOrder()
		{
			Sql(Seed);
			Open();
			string file = Path.Combine(_Dir, "ved.csv");
			using (FormVedPok form = new FormVedPok(_DB, FormMain.Conf))
			{
				form.Show();
				// The product picker is queued before the private objRef_EventRefClick is invoked
				// through reflection, which opens it; the picker selects node z1 and confirms.
				Ui.Modal(f =>
				{
					TreeView tree = Ui.Get<TreeView>(f, "tree");
					tree.SelectedNode = tree.Nodes.Find("z1", true)[0];
					Ui.Get<ToolStripButton>(f, "toolSelect").PerformClick();
				});
				form.GetType().GetMethod("objRef_EventRefClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null);
				// 10 boards need 100 R 10k and 40 R 1k. With 70 R 10k in stock, 30 and 40 are
				// missing; the 60 still due on order З-1 is not counted.
				Ui.Get<NumericUpDown>(form, "numCount").Value = 10;
				Ui.Get<RadioButton>(form, "rbOnly").Checked = true;

				// The save dialog that the export opens is answered first with the target path.
				Ui.Modal(Ui.SaveAs(file));
				Ui.Get<ToolStripButton>(form, "toolExport").PerformClick();
				string[] lines = File.ReadAllLines(file);
				// Each line starts with the ID and the name, separated by semicolons; the missing
				// quantity is matched further along the line.
				Assert.Contains(lines, l => l.StartsWith("1;R 10k;") && l.Contains(";30;"));
				Assert.Contains(lines, l => l.StartsWith("2;R 1k;") && l.Contains(";40;"));

				// toolSelect passes the same missing quantities to the caller through
				// SelectedComps.
				Ui.Get<ToolStripButton>(form, "toolSelect").PerformClick();
				Assert.Equal(new[] { 30, 40 }, form.SelectedComps.Select(x => x.PurchaseNum).ToArray());
			}
		}

		// Ведомость до минимального запаса: 30 R 10k (минимум 100, на складе 70) с корпусом 0805 в CSV
		[Fact]
		public void PurchaseListToMinimumStockShowsThePackage()
		{
			Sql(Seed + "INSERT INTO Body (ID, Name, Pins, SMT, Description) VALUES (1, '0805', 2, 1, '');" +
				"UPDATE Component SET Body = 1, MinQty = 100 WHERE ID = 1;");
			Open();
			string file = Path.Combine(_Dir, "min.csv");
			using (FormVedPok form = new FormVedPok(_DB, FormMain.Conf))
			{
				form.Show();
				// No product is picked here. The minimum-stock mode alone fills the list: a
				// minimum of 100 less 70 in stock gives 30.
				Ui.Get<RadioButton>(form, "rbMinQty").Checked = true;
				Ui.Modal(Ui.SaveAs(file));
				Ui.Get<ToolStripButton>(form, "toolExport").PerformClick();
				// The package name is in the third column, after the ID and the name.
				Assert.Contains(File.ReadAllLines(file), l => l.StartsWith("1;R 10k;0805;") && l.Contains(";30;"));
			}
		}

		// Платежи заводятся через FormPayment; график для печати идет по статьям расходов
		[Fact]
		public void PaymentsAreAddedAndScheduledByCostItem()
		{
			Open();
			using (FormPayments form = new FormPayments(_DB, FormMain.Conf))
			{
				form.Show();
				foreach (string[] p in new[] { new[] { "Связь", "Интернет", "1200" }, new[] { "Аренда", "Склад", "20000" }, new[] { "Связь", "Телефон", "800" } })
				{
					// Each pass queues one filled dialog before toolAdd opens it.
					Ui.Modal(f =>
					{
						Ui.Get<ComboBox>(f, "cbCostItem").Text = p[0];
						Ui.Get<TextBox>(f, "txtName").Text = p[1];
						// Index 1 in the period box is expected to appear as period 2 in the
						// schedule.
						Ui.Get<ComboBox>(f, "cbPeriod").SelectedIndex = 1;
						Ui.Get<NumericUpDown>(f, "numSumma").Value = decimal.Parse(p[2]);
						Ui.Get<Button>(f, "btnOK").PerformClick();
					});
					Ui.Get<ToolStripButton>(form, "toolAdd").PerformClick();
				}
				Assert.Equal(3, Ui.Get<DataGridView>(form, "grid").Rows.Count);
				BindingList<ClassPayment> schedule = form.LoadSchedule();
				// The schedule is ordered by cost item, so Аренда comes before both Связь entries,
				// whatever order they were added in.
				Assert.Equal(new[] { "Аренда", "Связь", "Связь" }, schedule.Select(x => x.CostItem).ToArray());
				Assert.Equal(ClassPaymentPeriod.GetName(2), schedule[0].PeriodName);
				Assert.Equal("руб", schedule[0].CurrSymbol);
				// 1200 + 20000 + 800 = 22000.
				Assert.Equal(22000f, schedule.Sum(x => x.Summa));
			}
		}
	}
}
