using System;
using System.Collections.Generic;
using System.Diagnostics;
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
	public class ComponentCatalogTests
	{
		const string Seed =
			"INSERT INTO Groups (ID, Parent, Name, Description) VALUES (1, 0, 'Resistors', '');" +
			"INSERT INTO Component (ID, \"Group\", Code, Name, Body, Manufact, PartNumber, Description, PriceMethod, PriceValue, MinQty, Multiple) " +
			"VALUES (1, 1, '7', 'R 10k', 0, 0, '', '', 0, 0, 0, 1), (2, 1, '8', 'R 22k', 0, 0, '', '', 0, 0, 0, 1);" +
			"INSERT INTO Product (ID, Parent, Name, Description) VALUES (1, 0, 'Board', '');" +
			"INSERT INTO Complect (Product, Component, \"Position\", Num) VALUES (1, 1, 'R1, R2', 2);";

		private ClassDB DB;

		public ComponentCatalogTests()
		{
			string dir = AppDomain.CurrentDomain.BaseDirectory;
			string file = Path.GetTempFileName();
			File.Delete(file);
			ProcessStartInfo psi = new ProcessStartInfo("sqlite3", file) { RedirectStandardInput = true, UseShellExecute = false };
			using (Process p = Process.Start(psi))
			{
				p.StandardInput.Write(File.ReadAllText(Path.Combine(dir, "Comp.sql")) + Seed);
				p.StandardInput.Close();
				p.WaitForExit();
			}
			FormMain.Conf = new ClassConfig();
			DB = new ClassDB();
			Assert.True(DB.Open(file, ""), DB.LastError);
			DB.LoadData();
			DB.Users.SetDefault();
			FormMain.DBase = DB;
		}

		private static T Field<T>(object obj, string name)
		{
			return (T)obj.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(obj);
		}

		// Действия, начатые в цикле сообщений и ещё не завершённые
		private static int Pending;

		// Выполнить позже, в цикле сообщений: действие может открыть модальное окно
		private static void Later(Control control, Action action)
		{
			Pending++;
			control.BeginInvoke((Action)(() => { try { action(); } finally { Pending--; } }));
		}

		private static void Click(Form form, string name)
		{
			object item = Field<object>(form, name);
			Later(form, () => { if (item is ToolStripItem) ((ToolStripItem)item).PerformClick(); else ((Button)item).PerformClick(); });
		}

		private static T Open<T>() where T : Form
		{
			return Application.OpenForms.OfType<T>().LastOrDefault(f => f.Visible);
		}

		// Ответить окну сообщения
		private static bool Answer(DialogResult result)
		{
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
			int i = 0;
			Exception error = null;
			DateTime end = DateTime.Now.AddSeconds(30);
			Timer timer = new Timer { Interval = 100 };
			timer.Tick += (s, e) =>
			{
				try { if (i < steps.Length && error == null && DateTime.Now < end && steps[i]()) i++; }
				catch (Exception ex) { error = ex; }
				if (i < steps.Length && error == null && DateTime.Now < end) return;
				// Конец, когда отложенные нажатия завершились (без сценария - модальные окна закрываются)
				if (i < steps.Length)
					foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) f.DialogResult = DialogResult.Cancel;
				if (Pending > 0) return;
				timer.Stop();
				foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Close();
				Application.ExitThread();
			};
			timer.Start();
			Application.Run();
			timer.Dispose();
			if (error != null) throw error;
			Assert.True(i == steps.Length, "step " + i + " of " + steps.Length + " did not finish");
		}

		[Fact]
		public void CategoryIsAddedAndOneWithComponentsIsNotDeleted()
		{
			FormComponents f = new FormComponents(DB, FormMain.Conf);
			TreeView tree = Field<TreeView>(f, "tree");
			Script(
				() => { f.Show(); Click(f, "toolGroupAdd"); return true; },
				() =>
				{
					FormPropertyEdit p = Open<FormPropertyEdit>();
					if (p == null) return false;
					((ClassGroup)Field<PropertyGrid>(p, "propertyGrid").SelectedObject).Name = "Capacitors";
					Field<Button>(p, "btnSave").PerformClick();
					return true;
				},
				() => tree.SelectedNode != null && tree.SelectedNode.Text == "Capacitors",
				() => { tree.SelectedNode = tree.Nodes[0].Nodes.Find("z1", false)[0]; Click(f, "toolGroupDel"); return true; },
				() => Answer(DialogResult.OK));

			ClassGroup added = new ClassGroup();
			added.Name = "Capacitors";
			Assert.True(DB.GroupFindByName(added));
			Assert.Equal(0, added.Parent);
			// "Resistors" holds two components: it stays
			Assert.Equal(2, DB.Groups.GetList().Count);
		}

		[Fact]
		public void ComponentIsAddedWithAutoCodeAndOrderCodeAndDeleted()
		{
			FormMain.Conf.CompIDAuto = true;
			FormComponents f = new FormComponents(DB, FormMain.Conf);
			ClassList<ClassComponent> comps = Field<ClassList<ClassComponent>>(f, "Comps");
			Script(
				() => { f.Show(); Field<TreeView>(f, "tree").SelectedNode = Field<TreeView>(f, "tree").Nodes[0].Nodes[0]; Click(f, "toolAdd"); return true; },
				() =>
				{
					FormComponent c = Open<FormComponent>();
					if (c == null) return false;
					ClassComponent comp = Field<ClassComponent>(c, "Comp");
					Assert.Equal("9", comp.Code);
					comp.Name = "R 47k";
					comp.ManufactName = "Yageo";
					Field<DataGridView>(c, "gridCodes").Rows.Add("RC0603-47K", 0, "0.5", null, "");
					Field<Button>(c, "btnSave").PerformClick();
					return true;
				},
				() => comps.Count == 3);

			ClassComponent saved = comps.First(x => x.Name == "R 47k");
			Assert.Equal("9", saved.Code);
			Assert.Equal("Yageo", saved.ManufactName);
			Assert.Equal("RC0603-47K", saved.sOrderCodes);
			Assert.Equal(DB.BaseCurrency.ID, DB.Links.GetOrderCodes(saved.ID)[0].Curr.ID);

			f = new FormComponents(DB, FormMain.Conf);
			comps = Field<ClassList<ClassComponent>>(f, "Comps");
			DataGridView grid = Field<DataGridView>(f, "grid");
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
			Assert.Empty(DB.Links.GetOrderCodes(saved.ID));
		}

		[Fact]
		public void PickerGivesTheChosenComponent()
		{
			FormComponents f = new FormComponents(DB, FormMain.Conf);
			Script(
				() => { f.Show(); return true; },
				() =>
				{
					DataGridView grid = Field<DataGridView>(f, "grid");
					if (grid.Rows.Count < 2) return false;
					grid.CurrentCell = grid.Rows[1].Cells[1];
					Field<ToolStripButton>(f, "toolSelect").PerformClick();
					return true;
				});
			Assert.Equal(DialogResult.OK, f.DialogResult);
			Assert.Equal("R 22k", f.SelectedComponent.Name);
		}

		// Окно просмотра отчёта: сколько страниц в нём нарисовано; окно закрывается
		private static bool Preview(ref int pages)
		{
			PrintPreviewDialog dlg = Open<PrintPreviewDialog>();
			if (dlg == null) return false;
			PreviewPrintController pc = new PreviewPrintController();
			dlg.Document.PrintController = pc;
			dlg.Document.Print();
			pages = pc.GetPreviewPageInfo().Length;
			dlg.DialogResult = DialogResult.Cancel;
			return true;
		}

		[Fact]
		public void CatalogueAndWhereUsedArePreviewed()
		{
			int catalogue = 0, used = 0;
			string reports = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Reports");
			FormMain.Conf.ReportComponentsCatalog = Path.Combine(reports, "ReportComponentsCatalog.xml");
			FormMain.Conf.ReportApplicabilityComponent = Path.Combine(reports, "ReportApplicabilityComponent.xml");
			FormComponents f = new FormComponents(DB, FormMain.Conf);
			DataGridView grid = Field<DataGridView>(f, "grid");
			Script(
				() => { f.Show(); Click(f, "toolView"); return true; },
				() => Preview(ref catalogue),
				() =>
				{
					grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().First(r => ((ClassComponent)r.DataBoundItem).ID == 1).Cells[1];
					Click(f, "toolUsed");
					return true;
				},
				() => Preview(ref used),
				() => Open<PrintPreviewDialog>() == null);
			Assert.Equal(1, catalogue);
			Assert.Equal(1, used);
		}

		[Fact]
		public void AlternativeIsPickedSavedAndDeleted()
		{
			ClassComponent baseComp = new ClassComponent();
			baseComp.ID = 1;
			baseComp.Name = "R 10k";
			FormAlts f = new FormAlts(DB, baseComp);
			ClassList<ClassAlt> alts = Field<ClassList<ClassAlt>>(f, "Alts");
			Script(
				() => { f.Show(); Click(f, "toolAdd"); return true; },
				() =>
				{
					FormAltAdd a = Open<FormAltAdd>();
					if (a == null) return false;
					Button pick = (Button)Field<Control>(a, "objRefAltComp").Controls["btnRef"];
					Later(a, pick.PerformClick);
					return true;
				},
				() =>
				{
					FormComponents c = Open<FormComponents>();
					if (c == null || Field<ClassList<ClassComponent>>(c, "Comps").Count < 2) return false;
					DataGridView grid = Field<DataGridView>(c, "grid");
					grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().First(r => ((ClassComponent)r.DataBoundItem).ID == 2).Cells[1];
					Field<ToolStripButton>(c, "toolSelect").PerformClick();
					return true;
				},
				() =>
				{
					FormAltAdd a = Open<FormAltAdd>();
					if (a == null || !Field<Button>(a, "btnSave").Enabled) return false;
					Field<Button>(a, "btnSave").PerformClick();
					return true;
				},
				() => alts.Count == 1);
			Assert.Equal("R 22k", alts[0].AltCompName);

			f = new FormAlts(DB, baseComp);
			alts = Field<ClassList<ClassAlt>>(f, "Alts");
			Script(
				() => { f.Show(); Field<DataGridView>(f, "grid").CurrentCell = Field<DataGridView>(f, "grid").Rows[0].Cells[0]; Click(f, "toolDel"); return true; },
				() => Answer(DialogResult.Yes),
				() => alts.Count == 0);
			ClassList<ClassAlt> left = new ClassList<ClassAlt>();
			DB.AltCompsLoad(1, 0, 0, left);
			Assert.Empty(left);
		}

		[Fact]
		public void ProviderIsAddedFilteredByTypePickedAndDeleted()
		{
			FormProvider f = new FormProvider(DB);
			Script(
				() => { f.Show(); Click(f, "toolAdd"); return true; },
				() =>
				{
					FormPropertyEdit p = Open<FormPropertyEdit>();
					if (p == null) return false;
					ClassProvider prov = (ClassProvider)Field<PropertyGrid>(p, "propertyGrid").SelectedObject;
					prov.Name = "Buyer";
					prov.iType = 2;
					Field<Button>(p, "btnSave").PerformClick();
					return true;
				},
				() => DB.Providers.Count == 1,
				() =>
				{
					// Отбор по типу: поставщиков (1) нет, заказчик (2) один
					ToolStripComboBox type = Field<ToolStripComboBox>(f, "cbType");
					type.SelectedIndex = 1;
					Assert.Empty(DB.Providers);
					type.SelectedIndex = 2;
					Assert.Single(DB.Providers);
					DataGridView grid = Field<DataGridView>(f, "grid");
					grid.CurrentCell = grid.Rows[0].Cells[0];
					Field<ToolStripButton>(f, "toolSelect").PerformClick();
					return true;
				});
			Assert.Equal(DialogResult.OK, f.DialogResult);
			Assert.Equal("Buyer", f.SelectedProvider.Name);

			f = new FormProvider(DB);
			Script(
				() => { f.Show(); Field<DataGridView>(f, "grid").CurrentCell = Field<DataGridView>(f, "grid").Rows[0].Cells[0]; Click(f, "toolDel"); return true; },
				() => Answer(DialogResult.Yes),
				() => DB.Providers.Count == 0);
			Assert.Equal(0, DB.ProviderFindIDByName("Buyer"));
		}

		[Fact]
		public void NumberedSectionsAreAddedAndOneWithSectionsIsNotDeleted()
		{
			FormStore f = new FormStore(DB);
			TreeView tree = Field<TreeView>(f, "tree");
			Script(
				() => { f.Show(); Click(f, "toolAdd"); return true; },
				() =>
				{
					FormPropertyEdit p = Open<FormPropertyEdit>();
					if (p == null) return false;
					((ClassStore)Field<PropertyGrid>(p, "propertyGrid").SelectedObject).Name = "Rack";
					Field<Button>(p, "btnSave").PerformClick();
					return true;
				},
				() => tree.SelectedNode != null && tree.SelectedNode.Text == "Rack" && Click2(f, "toolAddGroup"),
				() =>
				{
					FormStoreAdd a = Open<FormStoreAdd>();
					if (a == null) return false;
					Field<TextBox>(a, "txtPrefix").Text = "Box-";
					Field<NumericUpDown>(a, "numFirst").Value = 9;
					Field<NumericUpDown>(a, "numCount").Value = 3;
					Field<Button>(a, "btnSave").PerformClick();
					return true;
				},
				() => tree.SelectedNode != null && tree.SelectedNode.Nodes.Count == 3 && Click2(f, "toolDel"),
				() => Answer(DialogResult.OK),
				() =>
				{
					tree.SelectedNode = tree.SelectedNode.Nodes[0];
					Field<ToolStripButton>(f, "toolSelect").PerformClick();
					return true;
				});

			Assert.Equal(new[] { "Box-09", "Box-10", "Box-11" }, DB.Stores.Node.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());
			Assert.Equal("Rack", DB.Stores.Node.Nodes[0].Text);
			Assert.Equal("Box-09", f.SelectedStore.Name);
		}

		private static bool Click2(Form form, string name)
		{
			Click(form, name);
			return true;
		}

		[Fact]
		public void UserIsAddedWithGrantsLoginModeIsSetAndUserDeleted()
		{
			FormUsers f = new FormUsers(DB);
			Script(
				() => { f.Show(); Click(f, "toolAdd"); return true; },
				() =>
				{
					FormUser u = Open<FormUser>();
					if (u == null) return false;
					Field<TextBox>(u, "txtName").Text = "Storekeeper";
					Field<TextBox>(u, "txtPassword").Text = "pw";
					Field<TextBox>(u, "txtConfirm").Text = "pw";
					Field<CheckBox>(u, "cbAdd").Checked = true;
					Field<CheckBox>(u, "cbCatalogs").Checked = true;
					Field<Button>(u, "btnSave").PerformClick();
					return true;
				},
				() => DB.Users.Count == 2,
				() => { Later(f, () => Field<CheckBox>(f, "cbLogin").Checked = true); return true; },
				() => Answer(DialogResult.Yes),
				() => Answer(DialogResult.OK));

			ClassUser user = DB.Users.Items.First(x => x.Name == "Storekeeper");
			Assert.Equal(0x21, user.Grants);
			Assert.Equal("pw", user.Password);
			Assert.True(DB.InfoLoad());
			Assert.True(DB.Info.Login);

			f = new FormUsers(DB);
			DataGridView grid = Field<DataGridView>(f, "grid");
			Script(
				() =>
				{
					f.Show();
					grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().First(r => r.DataBoundItem == user).Cells[0];
					Click(f, "toolDel");
					return true;
				},
				() => Answer(DialogResult.Yes),
				() => DB.Users.Count == 1);
			DB.UsersLoad();
			Assert.Equal(1, DB.Users.Count);
		}

		[Fact]
		public void ComponentsAreImportedFromCsv()
		{
			string csv = Path.GetTempFileName();
			File.WriteAllLines(csv, new[] { "Name;GroupName;ManufactName;MinQty", "C 100n;Capacitors;Murata;10", "C 1u;Capacitors;Murata;5", "R 10k;Resistors;;0" });
			FormImport f = new FormImport(DB, FormMain.Conf);
			Script(
				() =>
				{
					f.Show();
					f.SetFile(csv);
					ComboBox entity = Field<ComboBox>(f, "cbEntity");
					entity.SelectedIndex = new ClassImport().GetEntityIndexByName("Components");
					Assert.True(Field<Button>(f, "btnImport").Enabled);
					Click(f, "btnImport");
					return true;
				},
				() => Answer(DialogResult.OK));
			File.Delete(csv);

			ClassList<ClassComponent> comps = new ClassList<ClassComponent>();
			DB.ComponentsLoad(new ClassFilter(), comps);
			Assert.Equal(new[] { "C 100n", "C 1u", "R 10k", "R 22k" }, comps.Select(c => c.Name).ToArray());
			Assert.Equal("Capacitors", comps[0].GroupName);
			Assert.Equal("Murata", comps[0].ManufactName);
			Assert.Equal(10, comps[0].MinQty);
		}
	}
}
