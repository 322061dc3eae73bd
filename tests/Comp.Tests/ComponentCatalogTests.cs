/*
 * Plays scenarios against catalogue windows inside a real message loop. Script runs
 * Application.Run and feeds steps from a WinForms timer, so steps also run while a modal dialog's
 * own loop is active. A step that returns false is retried on the next tick, which lets it wait
 * for a window to open or a list to fill. Clicks that may open a modal window go through Later,
 * which posts them with BeginInvoke and counts them in Pending; Script finishes only when Pending
 * is zero, and it rethrows any exception kept in Fault. Each test starts from the Seed rows, a
 * fresh ClassConfig and an opened database.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Drawing.Printing;
using System.Windows.Forms;
using Comp;
using Xunit;

namespace Comp.Tests
{
	// Справочники: компоненты и категории, аналоги, поставщики, секции склада, пользователи, импорт CSV.
	// Формы открываются как в программе, кнопки нажимаются, диалоги заполняются по ходу сценария.
	[Collection("Forms")]
	public class ComponentCatalogTests : TestDatabase
	{
		/// <summary>
		/// One group, Resistors (ID 1), with component 1 (code 7, R 10k) and component 2 (code 8, R
		/// 22k). Also product 1, Board, whose bill of materials holds two of component 1. The tests
		/// below rely on these IDs, codes and names.
		/// </summary>
		const string Seed =
			"INSERT INTO Groups (ID, Parent, Name, Description) VALUES (1, 0, 'Resistors', '');" +
			"INSERT INTO Component (ID, [Group], Code, Name, Body, Manufact, PartNumber, Description, PriceMethod, PriceValue, MinQty, Multiple) " +
			"VALUES (1, 1, '7', 'R 10k', 0, 0, '', '', 0, 0, 0, 1), (2, 1, '8', 'R 22k', 0, 0, '', '', 0, 0, 0, 1);" +
			"INSERT INTO Product (ID, Parent, Name, Description) VALUES (1, 0, 'Board', '');" +
			"INSERT INTO Complect (Product, Component, [Position], Num) VALUES (1, 1, 'R1, R2', 2);";

		public ComponentCatalogTests()
		{
			// xUnit builds a new instance for every test, so the seeding, the fresh config and
			// Open() run before each one. Conf is static on FormMain and is replaced here so that
			// settings changed by one test do not carry into the next.
			Sql(Seed);
			FormMain.Conf = new ClassConfig();
			Open();
		}

		// Действия, начатые в цикле сообщений и ещё не завершённые
		private static int Pending;

		// Исключение отложенного действия (программу оно завершает): сценарий не прошёл
		private static Exception Fault;

		// Выполнить позже, в цикле сообщений: действие может открыть модальное окно
		private static void Later(Control control, Action action)
		{
			// Pending rises before posting and falls in finally, so it covers the whole action,
			// including any modal window the action keeps open. Only the first exception is kept
			// in Fault.
			Pending++;
			control.BeginInvoke((Action)(() => { try { action(); } catch (Exception ex) { Fault = Fault ?? ex; } finally { Pending--; } }));
		}

		private static void Click(Form form, string name)
		{
			// The control is looked up now but clicked later. It must be a ToolStripItem or a
			// Button; any other type fails inside the posted action and ends up in Fault.
			object item = Ui.Get<object>(form, name);
			Later(form, () => { if (item is ToolStripItem) ((ToolStripItem)item).PerformClick(); else ((Button)item).PerformClick(); });
		}

		private static T Open<T>() where T : Form
		{
			// Takes the last visible form of that type, so a picker opened from inside another
			// window is the one found. Returns null while the form is not shown yet, which makes
			// the calling step return false and retry.
			return Application.OpenForms.OfType<T>().LastOrDefault(f => f.Visible);
		}

		// Ответить окну сообщения
		private static bool Answer(DialogResult result)
		{
			// Message boxes are found as open forms whose type is nested in MessageBox. Returns
			// false when none is open, so a step using it waits for the box; setting DialogResult
			// closes it.
			Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().DeclaringType == typeof(MessageBox));
			if (box == null) return false;
			box.DialogResult = result;
			return true;
		}

		/// <summary>
		/// Шаги сценария по таймеру в цикле сообщений (и внутри модальных окон): шаг повторяется,
		/// пока не вернёт true. Не дошёл до конца за 30 секунд - тест не прошёл.
		/// </summary>
		private static void Script(params Func<bool>[] steps)
		{
			// i is the step in progress, and end is the 30-second deadline.
			int i = 0;
			Exception error = null;
			DateTime end = DateTime.Now.AddSeconds(30);
			Timer timer = new Timer { Interval = 100 };
			// Fault is cleared so that an exception from an earlier Script call in the same test
			// is not rethrown here.
			Fault = null;
			timer.Tick += (s, e) =>
			{
				// One attempt per tick: the current step runs only while nothing has failed and
				// time is left, and i advances only when the step returns true. An exception stops
				// the scenario.
				try { if (i < steps.Length && error == null && DateTime.Now < end && steps[i]()) i++; }
				catch (Exception ex) { error = ex; }
				// Still in progress, so wait for the next tick.
				if (i < steps.Length && error == null && DateTime.Now < end) return;
				// Конец, когда отложенные нажатия завершились (без сценария - модальные окна закрываются)
				if (i < steps.Length)
					foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) f.DialogResult = DialogResult.Cancel;
				// When the scenario stopped early, the open modal windows were cancelled just
				// above so that posted clicks waiting on them can return. Until they do, Pending
				// stays above zero and ticks keep coming.
				if (Pending > 0) return;
				timer.Stop();
				// All forms are closed, and ExitThread ends the Application.Run below so that
				// Script can return.
				foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Close();
				Application.ExitThread();
			};
			timer.Start();
			Application.Run();
			timer.Dispose();
			// An error from a step takes precedence over one from a posted action. Otherwise a
			// timeout is reported by the step reached, for example "step 2 of 5 did not finish".
			if ((error = error ?? Fault) != null) throw error;
			Assert.True(i == steps.Length, "step " + i + " of " + steps.Length + " did not finish");
		}

		[Fact]
		public void CategoryIsAddedAndOneWithComponentsIsNotDeleted()
		{
			// Adds a top-level category through the property dialog, then tries to delete the
			// group keyed z1, which holds the two seeded components, and answers the resulting box
			// with OK.
			FormComponents f = new FormComponents(_DB, FormMain.Conf);
			TreeView tree = Ui.Get<TreeView>(f, "tree");
			Script(
				() => { f.Show(); Click(f, "toolGroupAdd"); return true; },
				() =>
				{
					FormPropertyEdit p = Open<FormPropertyEdit>();
					if (p == null) return false;
					((ClassGroup)Ui.Get<PropertyGrid>(p, "propertyGrid").SelectedObject).Name = "Capacitors";
					Ui.Get<Button>(p, "btnSave").PerformClick();
					return true;
				},
				() => tree.SelectedNode != null && tree.SelectedNode.Text == "Capacitors",
				() => { tree.SelectedNode = tree.Nodes[0].Nodes.Find("z1", false)[0]; Click(f, "toolGroupDel"); return true; },
				() => Answer(DialogResult.OK));

			ClassGroup added = new ClassGroup();
			added.Name = "Capacitors";
			// The new category is expected to have Parent 0, like the seeded Resistors.
			Assert.True(_DB.GroupFindByName(added));
			Assert.Equal(0, added.Parent);
			// "Resistors" holds two components: it stays
			Assert.Equal(2, _DB.Groups.GetList().Count);
		}

		[Fact]
		public void ComponentIsAddedWithAutoCodeAndOrderCodeAndDeleted()
		{
			// With automatic codes on, the new component's code is expected to be 9, while the
			// seeded codes are 7 and 8.
			FormMain.Conf.CompIDAuto = true;
			FormComponents f = new FormComponents(_DB, FormMain.Conf);
			ClassList<ClassComponent> comps = Ui.Get<ClassList<ClassComponent>>(f, "Comps");
			Script(
				() => { f.Show(); Ui.Get<TreeView>(f, "tree").SelectedNode = Ui.Get<TreeView>(f, "tree").Nodes[0].Nodes[0]; Click(f, "toolAdd"); return true; },
				() =>
				{
					FormComponent c = Open<FormComponent>();
					if (c == null) return false;
					ClassComponent comp = Ui.Get<ClassComponent>(c, "Comp");
					Assert.Equal("9", comp.Code);
					comp.Name = "R 47k";
					comp.ManufactName = "Yageo";
					// This order code is typed straight into the grid without using the lists; the
					// check below expects it to be saved with the base currency.
					Ui.Get<DataGridView>(c, "gridCodes").Rows.Add("RC0603-47K", 0, "0.5", null, "");
					Ui.Get<Button>(c, "btnSave").PerformClick();
					return true;
				},
				() => comps.Count == 3);

			// The scenario waited for three components, the two seeded plus the new one, before
			// these checks.
			ClassComponent saved = comps.First(x => x.Name == "R 47k");
			Assert.Equal("9", saved.Code);
			Assert.Equal("Yageo", saved.ManufactName);
			Assert.Equal("RC0603-47K", saved.sOrderCodes);
			Assert.Equal(_DB.BaseCurrency.ID, _DB.Links.GetOrderCodes(saved.ID)[0].Curr.ID);

			// A second FormComponents is used for the delete, since Script closed every form when
			// the first scenario ended.
			f = new FormComponents(_DB, FormMain.Conf);
			comps = Ui.Get<ClassList<ClassComponent>>(f, "Comps");
			DataGridView grid = Ui.Get<DataGridView>(f, "grid");
			Script(
				() =>
				{
					f.Show();
					grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().First(r => ((ClassComponent)r.DataBoundItem).Name == "R 47k").Cells[1];
					Click(f, "toolDel");
					return true;
				},
				() => Answer(DialogResult.Yes),
				() => comps.Count == 2);
			// Deleting the component removed its order codes as well.
			Assert.Empty(_DB.Links.GetOrderCodes(saved.ID));
		}

		// Код заказа с выбранными в списках поставщиком и валютой сохраняется с их ID, даже когда имена
		// совпадают; список сохранённого кода открывается на его поставщике и валюте; правка цены,
		// переименование поставщика и валюты их не меняют, выбранные другие сохраняются
		[Fact]
		public void OrderCodeKeepsThePickedVendorAndCurrency()
		{
			// Two providers share one name and two currencies share the symbol $, so only their
			// IDs tell them apart. The second of each is picked first, so a lookup that returned
			// the first match by name would fail.
			ClassProvider[] farnell = { new ClassProvider(), new ClassProvider() };
			ClassCurrency[] dollar = { new ClassCurrency(), new ClassCurrency() };
			for (int i = 0; i < 2; i++)
			{
				farnell[i].Name = "Farnell";
				_DB.ProviderAdd(farnell[i]);
				dollar[i].Name = i == 0 ? "Australian dollar" : "Canadian dollar";
				dollar[i].Symbol = "$";
				_DB.CurrencyAdd(dollar[i]);
			}
			ClassList<ClassComponent> comps = new ClassList<ClassComponent>();
			_DB.ComponentsLoad(new ClassFilter(), comps);
			ClassComponent comp = comps.First(c => c.ID == 1);
			// This test runs without Script: the card is shown and edited directly, and the
			// closures below share card and codes with open.
			DataGridView codes = null;
			FormComponent card = null;
			Action open = () =>
			{
				card = new FormComponent(_DB, comp);
				card.Show();
				codes = Ui.Get<DataGridView>(card, "gridCodes");
			};
			// выбрать в списке ячейки элемент; список открывается на коде ячейки
			Action<string, object, object> pick = (column, saved, item) =>
			{
				// Opening the cell's editor brings up its ComboBox. When saved is given, the list
				// must open on that very object.
				codes.CurrentCell = codes.Rows[0].Cells[column];
				codes.BeginEdit(false);
				ComboBox list = (ComboBox)codes.EditingControl;
				if (saved != null) Assert.Same(saved, list.SelectedItem);
				list.SelectedIndex = list.Items.IndexOf(item);
				// Moving to the Note cell ends the edit, which commits the chosen entry to the
				// cell.
				codes.CurrentCell = codes.Rows[0].Cells["Note"];
				Assert.False(codes.IsCurrentCellInEditMode);
			};
			Action<int, int> save = (prov, curr) =>
			{
				Ui.Get<Button>(card, "btnSave").PerformClick();
				// Assert.Single requires exactly one order code for component 1 after every save,
				// so a save must replace the row, not add another.
				ClassOrderCode code = Assert.Single(_DB.Links.GetOrderCodes(1));
				Assert.Equal(prov, code.Provider.ID);
				Assert.Equal(curr, code.Curr.ID);
			};

			open();
			codes.Rows.Add("RC-10K", null, "0.5", null, "");
			// First save: the new code with the second provider and the second currency.
			pick("Provider", null, farnell[1]);
			pick("Curr", null, dollar[1]);
			save(farnell[1].ID, dollar[1].ID);

			open();
			// When reopened, the cells show the provider's name and the currency's symbol, and
			// changing only the price keeps both IDs.
			Assert.Equal("Farnell", codes.Rows[0].Cells["Provider"].FormattedValue);
			Assert.Equal("$", codes.Rows[0].Cells["Curr"].FormattedValue);
			pick("Provider", farnell[1], farnell[1]);
			pick("Curr", dollar[1], dollar[1]);
			codes.Rows[0].Cells["Price"].Value = "0.7";
			save(farnell[1].ID, dollar[1].ID);
			Assert.Equal(0.7f, _DB.Links.GetOrderCodes(1).Single().Price);

			// After both are renamed in the database, the card shows the new provider name, and
			// saving without touching the lists keeps the same IDs.
			farnell[1].Name = "Farnell CZ";
			_DB.ProviderEdit(farnell[1]);
			dollar[1].Symbol = "C$";
			_DB.CurrencyEdit(dollar[1]);
			open();
			Assert.Equal("Farnell CZ", codes.Rows[0].Cells["Provider"].FormattedValue);
			save(farnell[1].ID, dollar[1].ID);

			open();
			// Finally other entries are picked, the first provider and the base currency, and
			// their IDs are saved.
			pick("Provider", farnell[1], farnell[0]);
			pick("Curr", dollar[1], _DB.Currencies.First(c => c.ID == _DB.BaseCurrency.ID));
			save(farnell[0].ID, _DB.BaseCurrency.ID);
		}

		// Кнопки вкладки фото - под снимком, в пределах вкладки
		[Fact]
		public void PhotoButtonsAreOnThePhotoTab()
		{
			using (FormComponent card = new FormComponent(_DB, new ClassComponent()))
			{
				card.Show();
				TabPage tab = Ui.Get<TabPage>(card, "tabPhoto");
				Ui.Get<TabControl>(card, "tabControl1").SelectedTab = tab;
				// DoEvents lets the newly selected tab lay out its controls before their positions
				// are read.
				Application.DoEvents();
				Button load = Ui.Get<Button>(card, "btnPhotoLoad");
				Assert.True(load.Top >= Ui.Get<PictureBox>(card, "picPhoto").Bottom);
				Assert.True(load.Bottom <= tab.ClientSize.Height, load.Bottom + " > " + tab.ClientSize.Height);
			}
		}

		// Очистка фото на карточке и сохранение убирают фото компонента из БД
		[Fact]
		public void ClearedPhotoIsRemovedOnSave()
		{
			ClassImage img = new ClassImage();
			img.Photo = new System.Drawing.Bitmap(4, 2);
			// A 4x2 bitmap is stored as component 1's photo through olePhoto, so the card opens
			// with an image.
			Assert.True(_DB.ComponentPhotoSave(1, img.olePhoto));
			ClassList<ClassComponent> comps = new ClassList<ClassComponent>();
			_DB.ComponentsLoad(new ClassFilter(), comps);
			FormComponent card = new FormComponent(_DB, comps.First(c => c.ID == 1));
			Script(() =>
			{
				card.Show();
				Ui.Get<TabControl>(card, "tabControl1").SelectedTab = Ui.Get<TabPage>(card, "tabPhoto");
				Assert.NotNull(Ui.Get<PictureBox>(card, "picPhoto").Image);
				Ui.Get<Button>(card, "btnPhotoClear").PerformClick();
				// Save is posted through Later, so Script waits for it to finish before ending.
				Click(card, "btnSave");
				return true;
			});
			// saved starts as an empty, non-null array, so the null check below shows that
			// ComponentPhotoLoad overwrote it because no photo is left.
			byte[] saved = new byte[0];
			Assert.True(_DB.ComponentPhotoLoad(1, ref saved));
			Assert.Null(saved);
		}

		[Fact]
		public void PickerGivesTheChosenComponent()
		{
			FormComponents f = new FormComponents(_DB, FormMain.Conf);
			Script(
				() => { f.Show(); return true; },
				() =>
				{
					DataGridView grid = Ui.Get<DataGridView>(f, "grid");
					// The grid may still be empty right after Show, so the step waits for both
					// seeded rows. Row 1 is R 22k in the grid's order.
					if (grid.Rows.Count < 2) return false;
					grid.CurrentCell = grid.Rows[1].Cells[1];
					// Pressed directly rather than posted; the test then expects DialogResult OK
					// and R 22k as the selected component.
					Ui.Get<ToolStripButton>(f, "toolSelect").PerformClick();
					return true;
				});
			Assert.Equal(DialogResult.OK, f.DialogResult);
			Assert.Equal("R 22k", f.SelectedComponent.Name);
		}

		// Окно просмотра отчёта: сколько страниц в нём нарисовано; окно закрывается
		private static bool Preview(ref int pages)
		{
			// Counts pages by printing the dialog's document again into a fresh
			// PreviewPrintController, whose GetPreviewPageInfo has one entry per page, then closes
			// the dialog. Returns false until the dialog is shown.
			PrintPreviewDialog dlg = Open<PrintPreviewDialog>();
			if (dlg == null) return false;
			PreviewPrintController pc = new PreviewPrintController();
			dlg.Document.PrintController = pc;
			dlg.Document.Print();
			pages = pc.GetPreviewPageInfo().Length;
			dlg.DialogResult = DialogResult.Cancel;
			return true;
		}

		// Применяемость - просмотр и печать (окно выбора принтера)
		[Fact]
		public void CatalogueAndWhereUsedArePreviewedAndWhereUsedPrinted()
		{
			int catalogue = 0, used = 0;
			string print = null;
			// The report templates come from the Reports folder next to the test binaries.
			string reports = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Reports");
			FormMain.Conf.ReportComponentsCatalog = Path.Combine(reports, "ReportComponentsCatalog.xml");
			FormMain.Conf.ReportApplicabilityComponent = Path.Combine(reports, "ReportApplicabilityComponent.xml");
			FormComponents f = new FormComponents(_DB, FormMain.Conf);
			DataGridView grid = Ui.Get<DataGridView>(f, "grid");
			Script(
				() => { f.Show(); Click(f, "toolView"); return true; },
				() => Preview(ref catalogue),
				() =>
				{
					grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().First(r => ((ClassComponent)r.DataBoundItem).ID == 1).Cells[1];
					ToolStripItem item = Ui.Get<ToolStripDropDownButton>(f, "toolUsed").DropDownItems[0];
					// Menu items that open a preview or print dialog are posted with Later so the
					// step can return while the dialog runs.
					Later(f, item.PerformClick);
					return true;
				},
				() => Preview(ref used),
				() =>
				{
					ToolStripItem item = Ui.Get<ToolStripDropDownButton>(f, "toolUsed").DropDownItems[1];
					Later(f, item.PerformClick);
					return true;
				},
				() =>
				{
					// The second menu item opens a modal dialog. Its title is kept (Print is
					// expected) and the dialog is cancelled.
					Form dlg = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Modal && x.Visible);
					if (dlg == null) return false;
					print = dlg.Text;
					dlg.DialogResult = DialogResult.Cancel;
					return true;
				},
				() => Open<PrintPreviewDialog>() == null);
			// The last step waited until no preview dialog was left open. Each preview is expected
			// to hold one page of the seeded data.
			Assert.Equal("Print", print);
			Assert.Equal(1, catalogue);
			Assert.Equal(1, used);
		}

		[Fact]
		public void AlternativeIsPickedSavedAndDeleted()
		{
			ClassComponent baseComp = new ClassComponent();
			baseComp.ID = 1;
			baseComp.Name = "R 10k";
			// The alternative for component 1 is chosen through a nested picker: FormAltAdd's
			// reference button opens FormComponents, where component 2 is selected.
			FormAlts f = new FormAlts(_DB, baseComp);
			ClassList<ClassAlt> alts = Ui.Get<ClassList<ClassAlt>>(f, "Alts");
			Script(
				() => { f.Show(); Click(f, "toolAdd"); return true; },
				() =>
				{
					FormAltAdd a = Open<FormAltAdd>();
					if (a == null) return false;
					// btnRef is a child of objRefAltComp. Its click is posted because it opens the
					// picker modally.
					Button pick = (Button)Ui.Get<Control>(a, "objRefAltComp").Controls["btnRef"];
					Later(a, pick.PerformClick);
					return true;
				},
				() =>
				{
					FormComponents c = Open<FormComponents>();
					if (c == null || Ui.Get<ClassList<ClassComponent>>(c, "Comps").Count < 2) return false;
					DataGridView grid = Ui.Get<DataGridView>(c, "grid");
					grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().First(r => ((ClassComponent)r.DataBoundItem).ID == 2).Cells[1];
					Ui.Get<ToolStripButton>(c, "toolSelect").PerformClick();
					return true;
				},
				() =>
				{
					FormAltAdd a = Open<FormAltAdd>();
					// The step waits until btnSave is enabled after the pick before saving.
					if (a == null || !Ui.Get<Button>(a, "btnSave").Enabled) return false;
					Ui.Get<Button>(a, "btnSave").PerformClick();
					return true;
				},
				() => alts.Count == 1);
			Assert.Equal("R 22k", alts[0].AltCompName);

			f = new FormAlts(_DB, baseComp);
			alts = Ui.Get<ClassList<ClassAlt>>(f, "Alts");
			Script(
				() => { f.Show(); Ui.Get<DataGridView>(f, "grid").CurrentCell = Ui.Get<DataGridView>(f, "grid").Rows[0].Cells[0]; Click(f, "toolDel"); return true; },
				() => Answer(DialogResult.Yes),
				() => alts.Count == 0);
			ClassList<ClassAlt> left = new ClassList<ClassAlt>();
			// Reloading the alternatives of component 1 confirms the delete reached the database.
			_DB.AltCompsLoad(1, 0, 0, left);
			Assert.Empty(left);
		}

		[Fact]
		public void ProviderIsAddedFilteredByTypePickedAndDeleted()
		{
			FormProvider f = new FormProvider(_DB);
			Script(
				() => { f.Show(); Click(f, "toolAdd"); return true; },
				() =>
				{
					FormPropertyEdit p = Open<FormPropertyEdit>();
					if (p == null) return false;
					ClassProvider prov = (ClassProvider)Ui.Get<PropertyGrid>(p, "propertyGrid").SelectedObject;
					prov.Name = "Buyer";
					prov.iType = 2;
					Ui.Get<Button>(p, "btnSave").PerformClick();
					return true;
				},
				() => _DB.Providers.Count == 1,
				() =>
				{
					// Отбор по типу: поставщиков (1) нет, заказчик (2) один
					ToolStripComboBox type = Ui.Get<ToolStripComboBox>(f, "cbType");
					type.SelectedIndex = 1;
					Assert.Empty(_DB.Providers);
					type.SelectedIndex = 2;
					Assert.Single(_DB.Providers);
					DataGridView grid = Ui.Get<DataGridView>(f, "grid");
					grid.CurrentCell = grid.Rows[0].Cells[0];
					// Selecting is expected to set DialogResult to OK, which is checked after the
					// loop ends.
					Ui.Get<ToolStripButton>(f, "toolSelect").PerformClick();
					return true;
				});
			Assert.Equal(DialogResult.OK, f.DialogResult);
			Assert.Equal("Buyer", f.SelectedProvider.Name);

			f = new FormProvider(_DB);
			Script(
				() => { f.Show(); Ui.Get<DataGridView>(f, "grid").CurrentCell = Ui.Get<DataGridView>(f, "grid").Rows[0].Cells[0]; Click(f, "toolDel"); return true; },
				() => Answer(DialogResult.Yes),
				() => _DB.Providers.Count == 0);
			// The expected 0 shows that no provider named Buyer is found anymore.
			Assert.Equal(0, _DB.ProviderFindIDByName("Buyer"));
		}

		[Fact]
		public void NumberedSectionsAreAddedAndOneWithSectionsIsNotDeleted()
		{
			FormStore f = new FormStore(_DB);
			TreeView tree = Ui.Get<TreeView>(f, "tree");
			Script(
				() => { f.Show(); Click(f, "toolAdd"); return true; },
				() =>
				{
					FormPropertyEdit p = Open<FormPropertyEdit>();
					if (p == null) return false;
					((ClassStore)Ui.Get<PropertyGrid>(p, "propertyGrid").SelectedObject).Name = "Rack";
					Ui.Get<Button>(p, "btnSave").PerformClick();
					return true;
				},
				() => tree.SelectedNode != null && tree.SelectedNode.Text == "Rack" && Click2(f, "toolAddGroup"),
				() =>
				{
					FormStoreAdd a = Open<FormStoreAdd>();
					if (a == null) return false;
					Ui.Get<TextBox>(a, "txtPrefix").Text = "Box-";
					// With prefix Box-, first number 9 and count 3, the sections are expected as
					// Box-09, Box-10 and Box-11.
					Ui.Get<NumericUpDown>(a, "numFirst").Value = 9;
					Ui.Get<NumericUpDown>(a, "numCount").Value = 3;
					Ui.Get<Button>(a, "btnSave").PerformClick();
					return true;
				},
				() => tree.SelectedNode != null && tree.SelectedNode.Nodes.Count == 3 && Click2(f, "toolDel"),
				() => Answer(DialogResult.OK),
				() =>
				{
					// Rack holds sections, so its delete was answered with OK and Rack stays. Its
					// first section is then chosen.
					tree.SelectedNode = tree.SelectedNode.Nodes[0];
					Ui.Get<ToolStripButton>(f, "toolSelect").PerformClick();
					return true;
				});

			// The stored tree has Rack first under its root, with the three numbered sections
			// beneath it.
			Assert.Equal(new[] { "Box-09", "Box-10", "Box-11" }, _DB.Stores.Node.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());
			Assert.Equal("Rack", _DB.Stores.Node.Nodes[0].Text);
			Assert.Equal("Box-09", f.SelectedStore.Name);
		}

		/// <summary>
		/// Clicks and returns true, so a click can end a step's &amp;&amp; chain. It happens only
		/// after the conditions before it hold, and only once, because the step then advances.
		/// </summary>
		private static bool Click2(Form form, string name)
		{
			Click(form, name);
			return true;
		}

		[Fact]
		public void UserIsAddedWithGrantsLoginModeIsSetAndUserDeleted()
		{
			FormUsers f = new FormUsers(_DB);
			Script(
				() => { f.Show(); Click(f, "toolAdd"); return true; },
				() =>
				{
					FormUser u = Open<FormUser>();
					if (u == null) return false;
					Ui.Get<TextBox>(u, "txtName").Text = "Кладовщик";
					Ui.Get<TextBox>(u, "txtPassword").Text = "pw";
					Ui.Get<TextBox>(u, "txtConfirm").Text = "pw";
					Ui.Get<CheckBox>(u, "cbAdd").Checked = true;
					Ui.Get<CheckBox>(u, "cbCatalogs").Checked = true;
					Ui.Get<Button>(u, "btnSave").PerformClick();
					return true;
				},
				() => _DB.Users.Count == 2,
				() => { Later(f, () => Ui.Get<CheckBox>(f, "cbLogin").Checked = true); return true; },
				() => Answer(DialogResult.Yes),
				() => Answer(DialogResult.OK));

			// Ticking cbLogin was posted because it asks a question, answered Yes, and then shows
			// a message, answered OK.
			ClassUser user = _DB.Users.Items.First(x => x.Name == "Кладовщик");
			// The grants value expected from the two boxes ticked above; the password is stored as
			// typed.
			Assert.Equal(0x21, user.Grants);
			Assert.Equal("pw", user.Password);
			Assert.True(_DB.InfoLoad());
			Assert.True(_DB.Info.Login);

			f = new FormUsers(_DB);
			DataGridView grid = Ui.Get<DataGridView>(f, "grid");
			Script(
				() =>
				{
					f.Show();
					// The row is found by reference to the same ClassUser object, because the grid
					// shows the items of _DB.Users.
					grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().First(r => r.DataBoundItem == user).Cells[0];
					Click(f, "toolDel");
					return true;
				},
				() => Answer(DialogResult.Yes),
				() => _DB.Users.Count == 1 && grid.Rows.Count == 1);
			// Reloading from the database confirms that one user is left, not only in the bound
			// list.
			_DB.UsersLoad();
			Assert.Equal(1, _DB.Users.Count);
		}

		// Неверное значение в строке: сообщение, окно импорта работает дальше
		[Fact]
		public void ImportWithABadValueIsReportedAndTheScreenGoesOn()
		{
			string bad = Path.GetTempFileName(), good = Path.GetTempFileName();
			// The bad file has a word where Pins expects a number; the good file has 3.
			File.WriteAllLines(bad, new[] { "Name;Pins;SMD;Description", "TO-92;three;False;" });
			File.WriteAllLines(good, new[] { "Name;Pins;SMD;Description", "TO-92;3;False;" });
			FormImport f = new FormImport(_DB, FormMain.Conf);
			Script(
				() =>
				{
					f.Show();
					f.SetFile(bad);
					// The entity is selected by the index that ClassImport gives for Packages.
					Ui.Get<ComboBox>(f, "cbEntity").SelectedIndex = new ClassImport().GetEntityIndexByName("Packages");
					Click(f, "btnImport");
					return true;
				},
				() => Answer(DialogResult.OK),
				() => { f.SetFile(good); Click(f, "btnImport"); return true; },
				() => Answer(DialogResult.OK));
			File.Delete(bad);
			File.Delete(good);
			// Single shows that the failed row added nothing and the second import added TO-92
			// once, with 3 pins.
			Assert.Equal(3, Assert.Single(_DB.Bodies, b => b.Name == "TO-92").Pins);
		}

		// Файл перечня, который уже не открыть, не стирает прежний перечень изделия
		[Fact]
		public void BOMStaysWhenTheImportFileCannotBeOpened()
		{
			string csv = Path.GetTempFileName();
			File.WriteAllLines(csv, new[] { "PartName;Num", "R 22k;1" });
			FormImport f = new FormImport(_DB, FormMain.Conf);
			Script(
				() =>
				{
					f.Show();
					f.SetFile(csv);
					Ui.Get<ComboBox>(f, "cbEntity").SelectedIndex = new ClassImport().GetEntityIndexByName("BOM");
					// btnProduct opens the product picker modally, so its click is posted. The
					// next step selects the node keyed z1 and confirms it.
					Click(f, "btnProduct");
					return true;
				},
				() =>
				{
					FormProducts p = Open<FormProducts>();
					if (p == null) return false;
					TreeView tree = Ui.Get<TreeView>(p, "tree");
					tree.SelectedNode = tree.Nodes.Find("z1", true)[0];
					Ui.Get<ToolStripButton>(p, "toolSelect").PerformClick();
					return true;
				},
				() => { if (!Ui.Get<Button>(f, "btnImport").Enabled) return false; File.Delete(csv); Click(f, "btnImport"); return true; },
				// сообщение о неудаче (и вопрос о замене перечня, если он задан) закрываются
				() => { Answer(DialogResult.Yes); return Pending == 0; });
			// The file is deleted only once btnImport is enabled, so the import fails when opening
			// it. The last step answers Yes to any open box until no posted click is pending, and
			// product 1's seeded bill of materials must still exist.
			Assert.True(_DB.ComplectFindByProductID(1));
		}

		[Fact]
		public void ComponentsAreImportedFromCsv()
		{
			string csv = Path.GetTempFileName();
			// R 10k is already seeded; its group and manufacturer columns differ from the two new
			// rows.
			File.WriteAllLines(csv, new[] { "Name;GroupName;ManufactName;MinQty", "C 100n;Capacitors;Murata;10", "C 1u;Capacitors;Murata;5", "R 10k;Resistors;;0" });
			FormImport f = new FormImport(_DB, FormMain.Conf);
			Script(
				() =>
				{
					f.Show();
					f.SetFile(csv);
					ComboBox entity = Ui.Get<ComboBox>(f, "cbEntity");
					entity.SelectedIndex = new ClassImport().GetEntityIndexByName("Components");
					Assert.True(Ui.Get<Button>(f, "btnImport").Enabled);
					Click(f, "btnImport");
					return true;
				},
				() => Answer(DialogResult.OK));
			File.Delete(csv);

			ClassList<ClassComponent> comps = new ClassList<ClassComponent>();
			_DB.ComponentsLoad(new ClassFilter(), comps);
			// Four names, not five: the R 10k row did not add a second R 10k. The first new row
			// carries its group, manufacturer and minimum quantity.
			Assert.Equal(new[] { "C 100n", "C 1u", "R 10k", "R 22k" }, comps.Select(c => c.Name).ToArray());
			Assert.Equal("Capacitors", comps[0].GroupName);
			Assert.Equal("Murata", comps[0].ManufactName);
			Assert.Equal(10, comps[0].MinQty);
		}
	}
}
