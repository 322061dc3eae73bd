/*
 * Drives the program's log, analytics, report and task forms against a database filled from Seed.
 * The tests check stock, grid rows, exported CSV and which windows open, in order. Each test seeds
 * with Sql, calls Open and shows a form. It then registers the steps for that form's modal windows
 * through Ui.Modal or Ui.Answer, before the click or call that opens them. The constructor swaps
 * FormMain.Conf for a fresh ClassConfig whose report templates point into the Reports folder
 * beside the test binary, and Dispose puts the saved configuration back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Comp;
using Xunit;

namespace Comp.Tests
{
	// Журнал операций, аналитика, отчёты без своего окна и задачи через формы программы.
	// Превью нужен принтер по умолчанию (stubs/printer.sh).
	public class LogTests : TestDatabase
	{
		// Секция A1; компоненты C1 и R1; поставщики Chip и Dip; изделие «Плата» с C1 x2 и R1 x3;
		// приходные накладные 2.06.2025 от Chip (C1 10 по 0.5, C1 5 по 0.5, C1 4 по 0.75) и от Dip
		// (R1 8 по 0.25), расходная на «Плату» (C1 6 по 0.5); сегодня приход без накладной
		// (C1 20 по 0.5) и расход (C1 4 по 0.5); на складе C1 100 по 0.5
		const string Seed =
			"INSERT INTO Groups (ID, Parent, Name, Description) VALUES (1, 0, 'Parts', '');" +
			"INSERT INTO Store (ID, Parent, Name, Description, Volume) VALUES (1, 0, 'A1', '', 0);" +
			"INSERT INTO Component (ID, [Group], Code, Name, Body, Manufact, PartNumber, Store, Description, PriceMethod, PriceValue, MinQty, Multiple, UnitID) " +
			"VALUES (1, 1, '', 'C1', 0, 0, '', 1, '', 0, 0, 0, 1, 0), (2, 1, '', 'R1', 0, 0, '', 1, '', 0, 0, 0, 1, 0);" +
			"INSERT INTO Providers (ID, Name, FullName, City, Address, Site, Summa) VALUES (1, 'Chip', '', '', '', '', 0), (2, 'Dip', '', '', '', '', 0);" +
			"INSERT INTO Product (ID, Parent, Name, Description, [Plan], PlateX, PlateY, Project, Height, Qty, Annex) VALUES (1, 0, 'Плата', '', 0, 0, 0, '', 0, 0, '');" +
			"INSERT INTO Complect (Product, Component, Position, PositionEx, Num, [Note]) VALUES (1, 1, 'C1,C2', '', 2, ''), (1, 2, 'R1-R3', '', 3, '');" +
			"INSERT INTO Doc (ID, Kind, Data, DocN, Provider, Product, [Note]) VALUES (1, 1, '2025-06-02 10:00:00', '1', 1, 0, ''), (2, 1, '2025-06-02 10:00:00', '2', 2, 0, ''), (3, 2, '2025-06-02 10:00:00', '3', 0, 1, '');" +
			"INSERT INTO Rec (Doc, Comp, Num, Price, Store, DT, Event, UserID, TaxRate) VALUES " +
			"(1, 1, 10, 0.5, 1, '2025-06-02 10:00:00', 1, 1, 0), (1, 1, 5, 0.5, 1, '2025-06-02 10:00:00', 1, 1, 0), (1, 1, 4, 0.75, 1, '2025-06-02 10:00:00', 1, 1, 0), " +
			"(2, 2, 8, 0.25, 1, '2025-06-02 10:00:00', 1, 1, 0), (3, 1, 6, 0.5, 1, '2025-06-02 10:00:00', 2, 1, 0), " +
			"(NULL, 1, 20, 0.5, 1, datetime('now', 'localtime'), 1, 1, 0), (NULL, 1, 4, 0.5, 1, datetime('now', 'localtime'), 2, 1, 0);" +
			"INSERT INTO Stock (Store, Comp, Num, Price) VALUES (1, 1, 100, 0.5);";

		/// <summary>
		/// Date of every seeded invoice record; the two records without an invoice are dated today,
		/// so a period from Day to today covers all seven records.
		/// </summary>
		static readonly DateTime Day = new DateTime(2025, 6, 2);

		/// <summary>
		/// Field initializers run before the constructor body, so this captures the configuration
		/// in force before the test replaces it; Dispose restores it.
		/// </summary>
		private ClassConfig _Conf = FormMain.Conf;

		// Свои настройки: шаблоны отчётов из папки Reports рядом с тестами
		public LogTests()
		{
			// Every public string property whose name starts with Report keeps only the file name
			// of its default value, joined to Reports under the base directory. Backslashes become
			// slashes first, so Path.GetFileName also splits Windows-style paths: a value a\b.xml
			// becomes <base>/Reports/b.xml.
			FormMain.Conf = new ClassConfig();
			foreach (PropertyInfo p in typeof(ClassConfig).GetProperties().Where(p => p.Name.StartsWith("Report") && p.PropertyType == typeof(string)))
				p.SetValue(FormMain.Conf, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Reports", Path.GetFileName(((string)p.GetValue(FormMain.Conf)).Replace('\\', '/'))));
		}

		public override void Dispose()
		{
			// Restores the configuration captured in _Conf, or a fresh one when none was captured,
			// before the base disposal runs.
			FormMain.Conf = _Conf ?? new ClassConfig();
			base.Dispose();
		}

		// Окно с формой открыто: формы программы берут базу из FormMain.DBase
		private T Show<T>(T form) where T : Form
		{
			// Shows the form without blocking and hands back the same object, so a test can
			// construct, show and dispose it in one using statement.
			form.Show();
			return form;
		}

		private static void Click(Form form, string button)
		{
			// Presses a toolbar button by its control name; in every test, the steps for any
			// window this opens are registered before the call.
			Ui.Get<ToolStripButton>(form, button).PerformClick();
		}

		private static void SetPeriod(Form form, DateTime begin, DateTime end)
		{
			// Sets both period pickers of an analytics form; the tests pass the same day for both
			// and still get that day's 10:00 records.
			Ui.Get<DateTimePicker>(form, "dtBegin").Value = begin;
			Ui.Get<DateTimePicker>(form, "dtEnd").Value = end;
		}

		// Шаг модального окна: открылся просмотр отчёта; закрыть его
		private static Action<Form> Preview(List<string> seen)
		{
			// Records the window's type name and cancels it, so a test can assert the exact
			// sequence of windows that appeared.
			return f => { seen.Add(f.GetType().Name); f.DialogResult = DialogResult.Cancel; };
		}

		private string Export(Form form, params Action<Form>[] before)
		{
			// The file goes to the test directory with column names off, so it holds only data
			// rows and can be compared whole. The caller's steps come first, then the save dialog
			// gets the path and the next window is answered OK. The cast gives the lambda a type
			// for the array, and the text is trimmed of its final line break.
			string file = Path.Combine(_Dir, "export.csv");
			FormMain.Conf.ExportColNames = false;
			Ui.Modal(before.Concat(new[] { Ui.SaveAs(file), (Action<Form>)(f => f.DialogResult = DialogResult.OK) }).ToArray());
			Click(form, "toolSave");
			return File.ReadAllText(file).Trim();
		}

		// J22: отмена расхода возвращает компоненты на склад, отмена прихода снимает их со склада
		[Fact]
		public void CancellingOperationsInTheLogBringsTheStockBack()
		{
			Sql(Seed);
			Open();
			using (FormLog form = Show(new FormLog(_DB, FormMain.Conf)))
			{
				DataGridView grid = Ui.Get<DataGridView>(form, "grid");
				// By default only today's two records without an invoice are listed: row 0 is the
				// receipt of 20 C1, row 1 the issue of 4.
				Assert.Equal(2, grid.Rows.Count);
				grid.CurrentCell = grid.Rows[1].Cells[0];
				// Answers Yes to the confirmation that toolDel asks for.
				Ui.Answer(DialogResult.Yes);
				Click(form, "toolDel");
				// Cancelling the issue puts its 4 back: 100 + 4 = 104.
				Assert.Equal(104, _DB.StockCompCount(1));
				grid.CurrentCell = grid.Rows[0].Cells[0];
				Ui.Answer(DialogResult.Yes);
				Click(form, "toolDel");
				// Cancelling the receipt takes its 20 off: 104 - 20 = 84, and the grid is left
				// empty.
				Assert.Equal(84, _DB.StockCompCount(1));
				Assert.Equal(0, grid.Rows.Count);
			}
		}

		// J22: фильтр журнала (FormLogFind: период, операция) и выгрузка в CSV
		[Fact]
		public void LogFiltersByPeriodAndEventAndExports()
		{
			Sql(Seed);
			Open();
			using (FormLog form = Show(new FormLog(_DB, FormMain.Conf)))
			{
				// Step for FormLogFind, opened by toolFilter: index 1 of comboEvent leaves one of
				// today's two records, and the later count of 5 shows this is the receipt event.
				Ui.Modal(f =>
				{
					Ui.Get<ComboBox>(f, "comboEvent").SelectedIndex = 1;
					Ui.Get<Button>(f, "btnSave").PerformClick();
				});
				Click(form, "toolFilter");
				Assert.Equal(1, Ui.Get<DataGridView>(form, "grid").Rows.Count);

				// The form's own filter object is changed directly and reloaded by toolRefresh.
				// The event filter stays, so from 2.06 the rows are the four invoice receipts (10,
				// 5, 4 and 8) plus today's 20: five rows.
				ClassFilterRec filter = Ui.Get<ClassFilterRec>(form, "Filter");
				filter.DTBegin = Day;
				Click(form, "toolRefresh");
				Assert.Equal(5, Ui.Get<DataGridView>(form, "grid").Rows.Count);
				// R1 occurs only in the Dip invoice, so finding it shows that the dated records
				// are exported.
				Assert.Contains("R1", Export(form));
				List<string> seen = new List<string>();
				Ui.Modal(Preview(seen));
				Click(form, "toolView");
				Assert.Equal(new[] { "PrintPreviewDialog" }, seen);

				// Время дня в датах периода (как из DateTimePicker) не сдвигает границы: первый день
				// берётся целиком, день после последнего - нет
				filter.DTBegin = Day.AddHours(12);
				Click(form, "toolRefresh");
				Assert.Equal(5, Ui.Get<DataGridView>(form, "grid").Rows.Count);
				// A period of 1.06 only, ending at noon, does not reach the 2.06 10:00 records.
				filter.DTBegin = Day.AddDays(-1);
				filter.DTEnd = Day.AddDays(-1).AddHours(12);
				Click(form, "toolRefresh");
				Assert.Equal(0, Ui.Get<DataGridView>(form, "grid").Rows.Count);
			}
		}

		// Отчёт журнала печатает секцию каждой записи
		[Fact]
		public void LogReportPrintsTheSectionOfEachRecord()
		{
			Sql(Seed);
			Open();
			ClassFilterRec filter = new ClassFilterRec();
			ClassList<ClassRec> recs = new ClassList<ClassRec>();
			// Records are loaded straight from the database with a default filter, without opening
			// a form.
			_DB.RecsLoad(filter, recs);
			ClassPrintLo print = new ClassPrintLo(FormMain.Conf);
			// The printer's private _Doc is taken so that a handler can watch each table field as
			// it is filled.
			Lorsarix.ClassDocument doc = Ui.Get<Lorsarix.ClassDocument>(print, "_Doc");
			List<string> storage = new List<string>();
			doc.EventFieldTable += (string field, int row, ref string value) => { if (field == "Storage") storage.Add(value); };
			// Closes the preview that Print opens.
			Ui.Answer(DialogResult.Cancel);
			Assert.True(print.Print(true, ClassPrint.LoadReport(FormMain.Conf.ReportEventLog), filter, recs.ToList()));
			// Only the last recs.Count values are compared, so values from earlier drawing passes
			// are ignored; every seeded record lies in section A1.
			Assert.Equal(Enumerable.Repeat("A1", recs.Count), storage.Skip(storage.Count - recs.Count));
		}

		// Корпус компонента виден в записях журнала и в строках наличия; у компонента без корпуса - пусто
		[Fact]
		public void PackageShowsInTheLogAndInTheStock()
		{
			// C1 gets body 0805; R1 keeps body 0, whose name must come out empty.
			Sql(Seed + "INSERT INTO Body (ID, Name, Pins, SMT, Description) VALUES (1, '0805', 2, 1, ''); UPDATE Component SET Body = 1 WHERE ID = 1;");
			Open();
			ClassList<ClassRec> recs = new ClassList<ClassRec>();
			_DB.RecsLoad(new ClassFilterRec(), recs);
			// Makes sure a record without a body is present, so the next assertion also checks the
			// empty case.
			Assert.Contains(recs, r => r.Comp.ID == 2);
			Assert.All(recs, r => Assert.Equal(r.Comp.ID == 1 ? "0805" : "", r.BodyName));
			System.ComponentModel.BindingList<ClassComponentEx> stocks = new System.ComponentModel.BindingList<ClassComponentEx>();
			_DB.StocksLoadByFilter(new ClassFilter(), stocks);
			// Stock holds only the C1 row, hence a single line.
			Assert.Equal("0805", Assert.Single(stocks).BodyName);
			// строки выбытия на партию изделий (Items Issue) берут корпус из строк наличия
			ClassAuto auto = new ClassAuto();
			auto.Find(1, 1, 0, 5);
			Assert.Equal("0805", Assert.Single(auto.Recs).BodyName);
		}

		// Заголовок отчёта журнала по фильтру: компонент фильтра печатается, очищенный в FormLogFind - нет
		[Fact]
		public void ClearedComponentIsNotPrintedInTheLogHeader()
		{
			Sql(Seed);
			Open();
			using (FormLog form = Show(new FormLog(_DB, FormMain.Conf)))
			{
				// The form's filter is set directly. FormLogFind later edits this same object,
				// which is why the second header is built from it.
				ClassFilterRec filter = Ui.Get<ClassFilterRec>(form, "Filter");
				filter.CompID = 1;
				filter.CompName = "C1";
				ClassList<ClassRec> recs = Ui.Get<ClassList<ClassRec>>(form, "Recs");
				Assert.Contains("C1", Header(filter, recs));
				Ui.Modal(f =>
				{
					// In FormLogFind the clear button of the component reference removes the
					// component, then Save applies the filter.
					Ui.Get<Button>(Ui.Get<AGComp.ControlRef>(f, "objRefComp"), "btnDel").PerformClick();
					Ui.Get<Button>(f, "btnSave").PerformClick();
				});
				Click(form, "toolFilter");
				Assert.DoesNotContain("C1", Header(filter, recs));
			}
		}

		// Поля заголовка отчёта журнала (просмотр закрывается)
		private static string Header(ClassFilterRec filter, ClassList<ClassRec> recs)
		{
			// Prints the event log report and appends each report-level field value followed by
			// ';'. The first Print opens a preview, which the queued Cancel closes. The document
			// is then drawn once more through a PreviewPrintController without a window, and the
			// handler stays attached for both passes.
			ClassPrintLo print = new ClassPrintLo(FormMain.Conf);
			Lorsarix.ClassDocument doc = Ui.Get<Lorsarix.ClassDocument>(print, "_Doc");
			string header = "";
			doc.EventFieldReport += (string field, ref string value) => header += value + ";";
			Ui.Answer(DialogResult.Cancel);
			Assert.True(print.Print(true, ClassPrint.LoadReport(FormMain.Conf.ReportEventLog), filter, recs.ToList()));
			doc.Document.PrintController = new System.Drawing.Printing.PreviewPrintController();
			doc.Document.Print();
			return header;
		}

		// J27: расход на изделия за период
		[Fact]
		public void ConsumptionPerProductIsPreviewedAndExported()
		{
			Sql(Seed);
			Open();
			using (FormAnProd form = Show(new FormAnProd(_DB, FormMain.Conf)))
			{
				SetPeriod(form, Day, Day);
				// Only the 2.06 invoice issue is in the period: 6 C1 at 0.5 cost 3 for product 1
				// «Плата». Today's issue has no product and lies outside the period.
				Assert.Equal(string.Join(FormMain.Conf.SymbolCSV, "1", "Плата", "6", 3f.ToString()), Export(form));
				List<string> seen = new List<string>();
				Ui.Modal(Preview(seen));
				Click(form, "toolView");
				Assert.Equal(new[] { "PrintPreviewDialog" }, seen);
			}
		}

		// J28: поступления по поставщикам и диаграмма по суммам, больший первым
		[Fact]
		public void ReceiptsPerSupplierAreChartedLargestFirst()
		{
			Sql(Seed);
			Open();
			using (FormAnProv form = Show(new FormAnProv(_DB, FormMain.Conf)))
			{
				SetPeriod(form, Day, Day);
				List<FormDiagram.ClassDiagramData> data = null;
				// The chart window exposes its data list; the step copies it out and closes the
				// window.
				Ui.Modal(f => { data = Ui.Get<List<FormDiagram.ClassDiagramData>>(f, "DiagramData"); f.Close(); });
				Click(form, "toolChart");
				// Chip's receipts come to 10×0.5 + 5×0.5 + 4×0.75 = 10.5, larger than Dip's 8×0.25
				// = 2, so Chip comes first.
				Assert.Equal(new[] { "Chip", "Dip" }, data.Select(d => d.Name));
				Assert.Equal(10.5f, data[0].Summa);
				// Dip's row ends with its quantity 8 and sum 2.
				Assert.Contains(string.Join(FormMain.Conf.SymbolCSV, "2", "Dip", "1", "8", "2"), Export(form));
			}
		}

		// J29: поставки одного поставщика (выбран в FormProvider), одинаковые строки сложены
		[Fact]
		public void RangeOfSuppliesMergesRowsOfOnePrice()
		{
			Sql(Seed);
			Open();
			using (FormAnalitic form = Show(new FormAnalitic(_DB, FormMain.Conf)))
			{
				SetPeriod(form, Day, Day);
				// Step for FormProvider, opened by the button of objRef: the first row is
				// selected, and the export shows this is Chip.
				Ui.Modal(f => { DataGridView g = Ui.Get<DataGridView>(f, "grid"); g.CurrentCell = g.Rows[0].Cells[0]; Click(f, "toolSelect"); });
				Ui.Get<Button>(Ui.Get<AGComp.ControlRef>(form, "objRef"), "btnRef").PerformClick();
				string sep = FormMain.Conf.SymbolCSV;
				// Chip's two lines at 0.5 (10 and 5) merge into 15 × 0.5 = 7.5; the line at 0.75
				// stays apart, with 4 × 0.75 = 3. Carriage returns are removed so that line breaks
				// compare as a bare newline.
				Assert.Equal(string.Join(sep, "1", "C1", "15", 0.5f.ToString("0.00"), 7.5f.ToString("0.00")) + "\n" +
				             string.Join(sep, "2", "C1", "4", 0.75f.ToString("0.00"), 3f.ToString("0.00")), Export(form).Replace("\r", ""));
			}
		}

		// J30: динамика цен: компонент и период в FormFilters (ответ Yes), затем просмотр
		[Fact]
		public void PriceDynamicsStartsFromTheFilter()
		{
			Sql(Seed);
			Open();
			List<string> seen = new List<string>();
			// Two steps in order: FormFilters gets component C1 in its private _Filter and is
			// confirmed, then the preview is closed.
			Ui.Modal(f =>
			{
				seen.Add(f.GetType().Name);
				ClassFilterRec filter = Ui.Get<ClassFilterRec>(f, "_Filter");
				filter.CompID = 1;
				filter.CompName = "C1";
				Ui.Get<Button>(f, "btnOK").PerformClick();
			}, Preview(seen));
			ClassReports.PriceDynamics(null, _DB, FormMain.Conf, true);
			Assert.Equal(new[] { "FormFilters", "PrintPreviewDialog" }, seen);
		}

		// J31: оборот: период в DialogPeriod, итоги по компонентам
		[Fact]
		public void TurnoverSumsEachComponentsReceiptsAndIssues()
		{
			Sql(Seed);
			Open();
			List<ClassRec> recs = new List<ClassRec>();
			_DB.RecsLoadByComponents(Day, DateTime.Today, recs);
			List<ClassRecPrim> sums = ClassReports.TurnoverSums(recs);
			Assert.Equal(new[] { "C1", "R1" }, sums.Select(s => s.CompName));
			// C1 receives 10 + 5 + 4 + 20 = 39 and issues 6 + 4 = 10, with a receipt sum of 5 +
			// 2.5 + 3 + 10 = 20.5; R1 receives 8.
			Assert.Equal(new[] { 39, 10 }, new[] { sums[0].CountIn, sums[0].CountOut });
			Assert.Equal(20.5f, sums[0].SummaIn);
			Assert.Equal(8, sums[1].CountIn);

			List<string> seen = new List<string>();
			// DialogPeriod is confirmed with its default period, then the preview closes.
			Ui.Modal(f => { seen.Add(f.GetType().Name); Ui.Get<Button>(f, "btnOK").PerformClick(); }, Preview(seen));
			ClassReports.Turnover(null, _DB, FormMain.Conf, true);
			Assert.Equal(new[] { "DialogPeriod", "PrintPreviewDialog" }, seen);
		}

		// J32: применяемые компоненты
		[Fact]
		public void UsedComponentsArePreviewed()
		{
			Sql(Seed);
			Open();
			List<string> seen = new List<string>();
			Ui.Modal(Preview(seen));
			// Unlike price dynamics and turnover, no dialog comes before the preview here.
			ClassReports.UsedComponents(_DB, FormMain.Conf, true);
			Assert.Equal(new[] { "PrintPreviewDialog" }, seen);
		}

		// J21: задача добавляется и изменяется через FormTask и сохраняется, список печатается
		[Fact]
		public void TaskIsAddedEditedAndPrintedInTheList()
		{
			// No seed here: the task list starts empty, so the new task becomes row 0.
			Open();
			using (FormTasks form = Show(new FormTasks(_DB, FormMain.Conf)))
			{
				// FormTask, opened by toolAdd, gets only a name.
				Ui.Modal(f => { Ui.Get<TextBox>(f, "txtName").Text = "Заказать резисторы"; Ui.Get<Button>(f, "btnOK").PerformClick(); });
				Click(form, "toolAdd");
				DataGridView grid = Ui.Get<DataGridView>(form, "grid");
				grid.CurrentCell = grid.Rows[0].Cells[0];
				// FormTask, opened by toolEdit on the selected row, gets a topic.
				Ui.Modal(f => { Ui.Get<TextBox>(f, "txtTopic").Text = "Закупка"; Ui.Get<Button>(f, "btnOK").PerformClick(); });
				Click(form, "toolEdit");
				ClassList<ClassTask> tasks = new ClassList<ClassTask>();
				// The search text «закуп» occurs only in the topic «Закупка», and with a different
				// letter case. Finding the task by it shows that the edit was saved and that the
				// match ignores case.
				_DB.TasksLoad(tasks, "", "закуп");
				Assert.Equal("Заказать резисторы", tasks.Single().Name);
				// Editing kept one row rather than adding another.
				Assert.Equal(1, grid.Rows.Count);

				List<string> seen = new List<string>();
				Ui.Modal(Preview(seen));
				Click(form, "toolView");
				Assert.Equal(new[] { "PrintPreviewDialog" }, seen);
			}
		}
	}
}
