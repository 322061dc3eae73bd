/*
 * Drives FormCatalog for packages, manufacturers, units and currencies against the test database,
 * opened by Open() at the start of each test. Each dialog step is built first and handed to
 * Ui.Modal, and then the toolbar button that opens the dialog is clicked. Results are checked by
 * reloading lists from _DB rather than by trusting the grid. Set, Click and Pick are the shared
 * steps: fill and save a property dialog, press a toolbar button by name, and move the grid's
 * current row.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Comp;
using Xunit;

namespace Comp.Tests
{
	// Справочники корпусов, производителей, единиц измерения и валют через FormCatalog
	public class CatalogTests : TestDatabase
	{
		// Шаг модального окна: поправить запись в окне свойств и сохранить
		private static Action<Form> Set<T>(Action<T> change)
		{
			// The returned step casts the PropertyGrid's SelectedObject to T, so the dialog must
			// be editing a T or the cast throws. btnSave is pressed only after change has run.
			return f =>
			{
				change((T)Ui.Get<PropertyGrid>(f, "propertyGrid").SelectedObject);
				Ui.Get<Button>(f, "btnSave").PerformClick();
			};
		}

		private static void Click(Form form, string button)
		{
			Ui.Get<ToolStripButton>(form, button).PerformClick();
		}

		// Сделать текущей строку таблицы с записью, для которой test верно
		private static void Pick<T>(Form form, string grid, Func<T, bool> test)
		{
			DataGridView g = Ui.Get<DataGridView>(form, grid);
			// First throws when no bound row passes test, so a missing record fails the test here.
			// The matching row's first cell becomes current, so later toolbar actions act on that
			// record.
			g.CurrentCell = g.Rows.Cast<DataGridViewRow>().First(r => test((T)r.DataBoundItem)).Cells[0];
		}

		// Корпус заводится, правится и удаляется
		[Fact]
		public void PackageIsAddedEditedAndDeleted()
		{
			Open();
			using (FormCatalog form = new FormCatalog(_DB, FormCatalog.enumCatalog.Bodies))
			{
				form.Show();
				// Registered before toolAdd is clicked, since that click opens the dialog. SMD is
				// set to true here and is read back below as SMT equal to 1.
				Ui.Modal(Set<ClassBody>(b => { b.Name = "SOT-23"; b.Pins = 3; b.SMD = true; }));
				Click(form, "toolAdd");
				Ui.Modal(Set<ClassBody>(b => b.Description = "Малый транзисторный"));
				// toolEdit acts on the row left current after the add. Single below proves the
				// edit changed that package instead of adding a second one.
				Click(form, "toolEdit");
				_DB.BodiesLoad();
				ClassBody body = _DB.Bodies.Single();
				Assert.Equal(new object[] { "SOT-23", 3, 1, "Малый транзисторный" }, new object[] { body.Name, body.Pins, body.SMT, body.Description });

				Pick<ClassBody>(form, "grid", b => b.ID == body.ID);
				// The Yes answer is queued before the delete click that asks for it.
				Ui.Answer(DialogResult.Yes);
				Click(form, "toolDel");
				_DB.BodiesLoad();
				Assert.Empty(_DB.Bodies);
			}
		}

		// Производителю добавляется поставщик из списка поставщиков; связь уходит с производителем
		[Fact]
		public void ManufacturerGetsSupplierLink()
		{
			Open();
			ClassProvider prov = new ClassProvider();
			prov.Name = "Элитан";
			prov.iType = 1;
			// The ID returned by ProviderAdd is kept because the link assertions compare against
			// it.
			prov.ID = _DB.ProviderAdd(prov);
			using (FormCatalog form = new FormCatalog(_DB, FormCatalog.enumCatalog.Manufacturers))
			{
				form.Show();
				Ui.Modal(Set<ClassManufacturer>(m => m.Name = "TI"));
				Click(form, "toolAdd");
				ClassManufacturer man = _DB.Manufacturers.Single();
				// The window opened by toolLinkAdd is a provider list: this step makes the new
				// provider current and confirms it with toolSelect.
				Ui.Modal(f => { Pick<ClassProvider>(f, "grid", p => p.ID == prov.ID); Click(f, "toolSelect"); });
				Click(form, "toolLinkAdd");
				Assert.Equal("Элитан", ((ClassProvider)Ui.Get<DataGridView>(form, "gridLinks").Rows[0].DataBoundItem).Name);
				_DB.ManProsLoad();
				Assert.Contains(_DB.Links.ManPros, l => l.ManID == man.ID && l.ProID == prov.ID);

				Ui.Answer(DialogResult.Yes);
				// The current manufacturer is deleted, and reloading ManPros afterwards shows that
				// its link went with it.
				Click(form, "toolDel");
				_DB.ManProsLoad();
				Assert.Empty(_DB.Links.ManPros);
			}
		}

		// Единица пересчитывается в другую; пересчёт удаляется вместе с единицей
		[Fact]
		public void UnitGetsConversion()
		{
			Open();
			using (FormCatalog form = new FormCatalog(_DB, FormCatalog.enumCatalog.Units))
			{
				form.Show();
				Ui.Modal(Set<ClassUnit>(u => { u.Name = "Штука"; u.Symbol = "шт"; }));
				Click(form, "toolAdd");
				Ui.Modal(Set<ClassUnit>(u => { u.Name = "Упаковка"; u.Symbol = "уп"; }));
				Click(form, "toolAdd");
				Pick<ClassUnit>(form, "grid", u => u.Name == "Штука");
				// With Штука current, the first entry of cbAltUnit is taken as the other unit, and
				// the factor 100 is entered in the dialog that toolLinkAdd opens.
				Ui.Get<ToolStripComboBox>(form, "cbAltUnit").SelectedIndex = 0;
				Ui.Modal(f => { Ui.Get<NumericUpDown>(f, "numNum").Value = 100; Ui.Get<Button>(f, "btnOK").PerformClick(); });
				Click(form, "toolLinkAdd");

				// Так пересчёт читает журнал: 1 упаковка = 100 штук
				ClassUnitK koef = new ClassUnitK();
				// The lookup pairs Units[0] as base with Units[1] as alternate and expects the
				// factor 100 back.
				koef.BaseUnit.ID = _DB.Units[0].ID;
				koef.AltUnit.ID = _DB.Units[1].ID;
				Assert.True(_DB.UnitKoefLoad(koef));
				Assert.Equal(100, koef.Koef);

				Pick<ClassUnit>(form, "grid", u => u.Name == "Упаковка");
				Ui.Answer(DialogResult.Yes);
				Click(form, "toolDel");
				ClassList<ClassUnitK> koefs = new ClassList<ClassUnitK>();
				// Once Упаковка is deleted, loading every conversion gives an empty list, so the
				// conversion was removed together with the unit.
				Assert.True(_DB.UnitKoefLoad(koefs));
				Assert.Empty(koefs);
			}
		}

		// Новая валюта становится основной; основную валюту удалить нельзя
		[Fact]
		public void CurrencyIsMadeBase()
		{
			Open();
			using (FormCatalog form = new FormCatalog(_DB, FormCatalog.enumCatalog.Currencies))
			{
				form.Show();
				Ui.Modal(Set<ClassCurrency>(c => { c.Name = "Евро"; c.Symbol = "EUR"; c.Code = "978"; }));
				Click(form, "toolAdd");
				Click(form, "toolBase");
				Assert.Equal("Евро", _DB.BaseCurrency.Name);
				// A second ClassDB opened on the same Comp.mdb file sees Евро as base only if the
				// change reached the file, not just _DB.
				ClassDB db = new ClassDB();
				Assert.True(db.Open(_Dir + @"\Comp.mdb", ""));
				db.LoadData();
				Assert.Equal("Евро", db.BaseCurrency.Name);
				db.Close();

				// The delete of the base currency is answered with OK rather than Yes, and the
				// currency count is expected to stay at two afterwards.
				Ui.Answer(DialogResult.OK);
				Click(form, "toolDel");
				Assert.Equal(2, _DB.Currencies.Count);
			}
		}
	}
}
