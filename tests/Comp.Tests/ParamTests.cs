/*
 * Drives the main window's settings dialog and the reserve window as a user would. Dialog actions
 * are queued with Ui.Modal, and private click handlers are called by name with Ui.Call. The
 * settings test writes Comp.xml next to the program and replaces the static FormMain.Conf, so it
 * restores both in finally. The reserve tests seed a stock row of 100 R 10k and use
 * StocksLoadByFilter and ResPosLoad to check how reserving, editing and deleting change what is
 * available.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.IO;
using System.Windows.Forms;
using Comp;
using Xunit;

namespace Comp.Tests
{
	// Параметры программы (J24) и резервирование (J17) через окна программы
	public class ParamTests : TestDatabase
	{
		// Параметры из меню главного окна: измененные значения сохраняются в Comp.xml, пароль базы - зашифрованным
		[Fact]
		public void SettingsAreChangedAndSaved()
		{
			Open();
			// A fresh static config keeps values left by other tests out of the dialog and out of
			// the saved file.
			FormMain.Conf = new ClassConfig();
			try
			{
				using (FormMain main = new FormMain())
				{
					main.Show();
					Ui.Modal(f =>
					{
						Ui.Get<NumericUpDown>(f, "numVAT").Value = 20;
						Ui.Get<CheckBox>(f, "cbAutoNo").Checked = false;
						Ui.Get<ComboBox>(f, "cbPriceMethod").SelectedIndex = 2;
						TextBox pass = Ui.Get<TextBox>(f, "txtPassDB");
						pass.Text = "secret";
						// Setting Text in code does not count as a user edit, so Modified is set
						// by hand to have the dialog treat the password as entered.
						pass.Modified = true;
						Ui.Call(f, "btnOK_Click");
					});
					Ui.Get<ToolStripMenuItem>(main, "menuSettings").DropDownItems[0].PerformClick();
				}
				ClassConfig saved = new ClassConfig();
				// A new ClassConfig reads the file, so only what reached the disk is checked.
				Assert.True(saved.Load(Application.StartupPath + @"\Comp.xml"));
				Assert.Equal(20, saved.VAT);
				Assert.False(saved.AutoNo);
				Assert.Equal(2, saved.PriceMethod);
				// The password is stored encrypted and must decrypt back to what was entered.
				Assert.Equal("secret", ClassCrypt.DecryptString(saved.PassDB));
			}
			finally
			{
				File.Delete(Application.StartupPath + @"\Comp.xml");
				FormMain.Conf = new ClassConfig();
			}
		}

		// Новый резерв по производственному заказу с позицией со склада: доступное количество строки наличия уменьшается
		[Fact]
		public void AReservationWithAPositionLowersTheAvailableQuantity()
		{
			Sql("INSERT INTO Store (ID, Parent, Name, Description, Volume) VALUES (1, 0, 'A1', '', 0);" +
				"INSERT INTO Component (ID, [Group], Code, Name, Body, Manufact, PartNumber, Store, Description, PriceMethod, PriceValue, MinQty, Multiple, UnitID) " +
				"VALUES (1, 0, '', 'R 10k', 0, 0, '', 1, '', 0, 0, 0, 1, 0);" +
				"INSERT INTO Stock (ID, Store, Comp, Num, Price) VALUES (1, 1, 1, 100, 0.5);" +
				"INSERT INTO Kit (ID, Name, Data, ClientID, Description) VALUES (1, 'Заказ 7', '2026-01-10 00:00:00', 0, '');");
			Open();
			ClassConfig conf = new ClassConfig();
			// The reserve's end date is expected 5 days after its start.
			conf.ReservePeriod = 5;
			BindingList<ClassComponentEx> stock = new BindingList<ClassComponentEx>();
			using (FormReserves form = new FormReserves(_DB, conf))
			{
				form.Show();
				// Выбор заказа - модальное окно из модального: после шага таймера
				Ui.Modal(f => f.BeginInvoke((MethodInvoker)(() =>
				{
					// This private handler opens the order picker, which the second queued action
					// answers with toolSelect_Click; btnOK_Click then closes the reserve dialog.
					f.GetType().GetMethod("refOrder_EventRefClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, null);
					Ui.Call(f, "btnOK_Click");
				})), f => Ui.Call(f, "toolSelect_Click"));
				Ui.Call(form, "toolAdd_Click");
				DataGridView grid = Ui.Get<DataGridView>(form, "grid");
				ClassReserve res = (ClassReserve)Assert.Single(grid.Rows.Cast<DataGridViewRow>()).DataBoundItem;
				Assert.Equal("1", res.Num);
				Assert.Equal("Заказ 7", res.OrderName);
				Assert.Equal(res.Data.AddDays(5), res.DataEnd);

				// Adding a position opens two dialogs in turn: a stock picker, then a quantity box
				// set to 30.
				Ui.Modal(f => Ui.Call(f, "toolSelect_Click"), f =>
				{
					((NumericUpDown)f.Controls.Find("numNum", true)[0]).Value = 30;
					((Button)f.Controls.Find("btnOK", true)[0]).PerformClick();
				});
				Ui.Call(form, "toolPosAdd_Click");
				ClassResItem item = (ClassResItem)Assert.Single(Ui.Get<DataGridView>(form, "gridPos").Rows.Cast<DataGridViewRow>()).DataBoundItem;
				Assert.Equal("R 10k", item.CompName);
				Assert.Equal(30, item.Qty);
				Assert.True(_DB.StocksLoadByFilter(new ClassFilter(), stock));
				// Reserving 30 of the 100 leaves 70 available on the stock row.
				Assert.Equal(70, stock[0].AvailableQty);

				// Удаленный резерв уносит свои позиции
				Ui.Answer(DialogResult.Yes);
				Ui.Call(form, "toolDel_Click");
				Assert.Empty(grid.Rows);
			}
			stock.Clear();
			Assert.True(_DB.StocksLoadByFilter(new ClassFilter(), stock));
			// After the form is disposed, all 100 are available again, so no position of the
			// deleted reserve remains.
			Assert.Equal(100, stock[0].AvailableQty);
		}

		// Количество позиции резерва правится не выше, чем позволяет добавление: доступное в строке
		// склада (100, из них 50 в другом резерве) и то, что уже в этой позиции (30)
		[Fact]
		public void AReservePositionIsEditedUpToTheAvailableQuantity()
		{
			// Reserve 1 holds 30 and reserve 2 holds 50 of the same 100. Reserve 1's position can
			// therefore rise to 50: the 20 still free plus its own 30.
			Sql("INSERT INTO Store (ID, Parent, Name, Description, Volume) VALUES (1, 0, 'A1', '', 0);" +
				"INSERT INTO Component (ID, [Group], Code, Name, Body, Manufact, PartNumber, Store, Description, PriceMethod, PriceValue, MinQty, Multiple, UnitID) " +
				"VALUES (1, 0, '', 'R 10k', 0, 0, '', 1, '', 0, 0, 0, 1, 0);" +
				"INSERT INTO Stock (ID, Store, Comp, Num, Price) VALUES (1, 1, 1, 100, 0.5);" +
				"INSERT INTO Reserve (ID, Data, Num, DataEnd, State, [Note], OrderID) VALUES " +
				"(1, '2026-12-01 00:00:00', '1', '2026-12-31 00:00:00', 1, '', 0), (2, '2026-12-01 00:00:00', '2', '2026-12-31 00:00:00', 1, '', 0);" +
				"INSERT INTO ResPos (ResID, StockID, Qty) VALUES (1, 1, 30), (2, 1, 50);");
			Open();
			using (FormReserves form = new FormReserves(_DB, new ClassConfig()))
			{
				form.Show();
				// количество в окне ввода; отказ - сообщение, оно закрывается
				Func<int, bool, int> edit = (qty, refused) =>
				{
					Action<Form> enter = f =>
					{
						((NumericUpDown)f.Controls.Find("numNum", true)[0]).Value = qty;
						((Button)f.Controls.Find("btnOK", true)[0]).PerformClick();
					};
					// A refused quantity brings up a message box after the input dialog, and the
					// second action closes it.
					Ui.Modal(refused ? new[] { enter, f => f.DialogResult = DialogResult.OK } : new[] { enter });
					Ui.Call(form, "toolPosEdit_Click");
					ClassList<ClassResItem> items = new ClassList<ClassResItem>();
					ClassFilterRec filter = new ClassFilterRec();
					filter.ReserveID = 1;
					_DB.ResPosLoad(filter, items);
					return Assert.Single(items).Qty;
				};
				// 51 is one over the limit and leaves the stored 30; exactly 50 is accepted.
				Assert.Equal(30, edit(51, true));
				Assert.Equal(50, edit(50, false));
			}
		}
	}
}
