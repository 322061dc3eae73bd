using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Comp;
using Lorsarix;
using Xunit;

namespace Comp.Tests
{
	// Needs the default printer (stubs/printer.sh): previews are drawn for it.
	public class ReportTests
	{
		static string Template(string name)
		{
			return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Reports", name);
		}

		// Draws the document again without a dialog; returns the number of pages.
		internal static int Render(ClassDocument doc)
		{
			PreviewPrintController pc = new PreviewPrintController();
			doc.Document.PrintController = pc;
			doc.Document.Print();
			return pc.GetPreviewPageInfo().Length;
		}

		// Records the values the document prints: handlers added last see the final Value.
		internal static Dictionary<string, string> Record(ClassDocument doc)
		{
			Dictionary<string, string> printed = new Dictionary<string, string>();
			doc.EventFieldReport += (string field, ref string value) => printed[field] = value;
			doc.EventFieldTable += (string field, int row, ref string value) => printed[field + row] = value;
			return printed;
		}

		[Fact]
		public void InvoicePreviewAsksForEveryRowAndPrintsItsValues()
		{
			ClassPrintNa print = new ClassPrintNa(new ClassConfig());
			ClassDocument doc = Ui.Get<ClassDocument>(print, "_Doc");
			Dictionary<string, string> printed = Record(doc);
			ClassDoc nacl = new ClassDoc();
			nacl.DocN = "PN-7";
			List<ClassRec> recs = new List<ClassRec>();
			for (int i = 0; i < 3; i++)
			{
				ClassRec rec = new ClassRec();
				rec.SN = i + 1;
				rec.Num = i + 2;
				rec.Price = 1.5f;
				rec.Comp.Name = "Part" + i;
				recs.Add(rec);
			}

			// The preview opens under Mono too, whose preview window has no ToolStrip.
			Ui.Answer(DialogResult.Cancel);
			Assert.True(print.Print(ClassPrint.LoadReport(Template("ReportIncomingInvoice.xml")), nacl, recs));
			printed.Clear();
			Assert.Equal(1, Render(doc));

			for (int i = 0; i < 3; i++)
			{
				Assert.Equal("Part" + i, printed["Name" + i]);
				Assert.Equal(((i + 2) * 1.5f).ToString("0.00"), printed["Amount" + i]);
			}
			Assert.False(printed.ContainsKey("Name3"));
			Assert.Equal("PN-7", printed["Num"]);
			Assert.Equal(13.5f.ToString("0.00"), printed["Total"]);
		}

		[Fact]
		public void StockSheetBreaksPagesAndHeadsEachGroup()
		{
			ClassPrintSt print = new ClassPrintSt(new ClassConfig());
			ClassDocument doc = Ui.Get<ClassDocument>(print, "_Doc");
			Dictionary<string, string> printed = Record(doc);
			BindingList<ClassComponentEx> comps = new BindingList<ClassComponentEx>();
			for (int i = 0; i < 80; i++)
			{
				ClassComponentEx comp = new ClassComponentEx();
				comp.Name = "C" + i;
				comp.Num = 1;
				// The last row returns to the first row's group
				comp.Group.ID = i < 40 || i == 79 ? 1 : 2;
				comp.Group.Name = "Group" + comp.Group.ID;
				if (i == 0) comp.MinQty = 5;
				comps.Add(comp);
			}

			Ui.Answer(DialogResult.Cancel);
			Assert.True(print.Print(true, ClassPrint.LoadReport(Template("ReportStockSheet.xml")), "All", true, comps));
			printed.Clear();
			Assert.True(Render(doc) > 1);

			for (int i = 0; i < 80; i++) Assert.Equal("C" + i, printed["CompName" + i]);
			// A group header is drawn only for the first row of each group, in this pass too.
			Assert.Equal("Group1", printed["GroupName0"]);
			Assert.Equal("Group2", printed["GroupName40"]);
			Assert.Equal("Group1", printed["GroupName79"]);
			Assert.False(printed.ContainsKey("GroupName1"));
			// A minimum of 0 leaves the template's empty cell rather than "0".
			Assert.Equal("5", printed["MinQty0"]);
			Assert.Equal("", printed["MinQty1"]);
			Assert.Equal("80", printed["TotalQty"]);
		}

		// A report drawn in millimetres shows its text, not only its lines (Mono drew the text off its cells)
		[Fact]
		public void PaymentScheduleDrawsTheTextInItsCells()
		{
			ClassPrintPay print = new ClassPrintPay(new ClassConfig());
			BindingList<ClassPayment> pays = new BindingList<ClassPayment>();
			ClassPayment pay = new ClassPayment();
			pay.CostItem = "Rent";
			pay.Name = "Office rent";
			pays.Add(pay);
			Ui.Answer(DialogResult.Cancel);
			Assert.True(print.Preview(pays));

			PrintDocument doc = Ui.Get<PrintDocument>(print, "doc");
			PreviewPrintController pc = new PreviewPrintController();
			doc.PrintController = pc;
			doc.Print();
			PreviewPageInfo info = pc.GetPreviewPageInfo()[0];
			using (Bitmap page = new Bitmap(info.Image))
			{
				// The first payment's name cell, 40..85 mm across and 65..70 mm down, has lines of
				// dark pixels as high as letters, not only a rule
				float k = page.Width / (info.PhysicalSize.Width * 25.4f / 100f);
				int rows = 0;
				for (int y = (int)(65 * k); y < 70 * k; y++)
				{
					for (int x = (int)(40 * k); x < 85 * k; x++)
					{
						if (page.GetPixel(x, y).GetBrightness() < 0.5f)
						{
							rows++;
							break;
						}
					}
				}
				Assert.True(rows >= 5, "rows with ink: " + rows);
			}
		}

		[Fact]
		public void EveryConfiguredTemplateLoadsAndABadOneGivesNull()
		{
			ClassConfig conf = new ClassConfig();
			int count = 0;
			foreach (PropertyInfo p in typeof(ClassConfig).GetProperties())
			{
				if (!p.Name.StartsWith("Report") || p.PropertyType != typeof(string)) continue;
				string file = ((string)p.GetValue(conf)).Replace('\\', '/');
				Assert.NotNull(ClassPrint.LoadReport(Template(Path.GetFileName(file))));
				count++;
			}
			Assert.Equal(18, count);
			Assert.Equal(ClassPage.ePage.Landscape, ClassPrint.LoadReport(Template("ReportEventLog.xml")).Page.Orientation);

			string bad = Path.GetTempFileName();
			File.WriteAllText(bad, "<Report><Table>");
			Assert.Null(ClassPrint.LoadReport(bad));
			Assert.Null(ClassPrint.LoadReport(bad + ".missing"));
			File.Delete(bad);
		}
	}
}
