/*
 * Draws a payment schedule straight onto the page with GDI+, without a report layout. Rows are
 * grouped under a heading whenever the cost item changes, and the last page ends with the sum of
 * all payments. The constructor builds one A4 portrait PrintDocument and one preview dialog bound
 * to it, and every call reuses both. Preview and Print store the payment list and then render.
 * Each render starts with doc_BeginPrint, which resets the paging state, then calls doc_PrintPage
 * once per page until it reports no more pages, with Page, Index and Summa carrying state between
 * pages.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

//=================================================

namespace Comp
{
    public class ClassPrintPay: ClassPrint
    {
        private System.Drawing.Printing.PrintDocument doc;
        private PrintPreviewDialog dlg;
        private ClassConfig Config;
        /// <summary>
        /// Set by Preview or Print; doc_PrintPage reads it without a null check, so it must be set
        /// before rendering.
        /// </summary>
        private BindingList<ClassPayment> Payments;
        /// <summary>
        /// Running total, added row by row across pages and printed only on the last page.
        /// </summary>
        private float Summa;

        //*********************** I N I T *******************************
        public ClassPrintPay(ClassConfig objConfig)
        {
            Config = objConfig;

            doc = new System.Drawing.Printing.PrintDocument();
            doc.BeginPrint += new System.Drawing.Printing.PrintEventHandler(doc_BeginPrint);
            doc.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(doc_PrintPage);
            // PaperSize takes hundredths of an inch, so 826 by 1169 is 8.26 by 11.69 inches, the
            // A4 sheet.
            doc.DefaultPageSettings.PaperSize = new System.Drawing.Printing.PaperSize("PaperA4", 826, 1169);
            doc.DefaultPageSettings.Landscape = false;
            doc.DocumentName = "Платежи";
            
            // Created once and kept, so each Preview call reopens the same dialog on the same
            // document.
            dlg = new PrintPreviewDialog();
            dlg.Width = 860;
            dlg.Height = 660;
            dlg.UseAntiAlias = true;
            dlg.PrintPreviewControl.Zoom = 1.0;
            dlg.Document = doc;
        }

        private void doc_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            // Without this reset, a second preview or print would start at the row and page number
            // where the previous run stopped, and would add to the old sum.
            Page = 0;
            Index = 0;
            Summa = 0;
        }

        //******************* Заполнение страницы **************************
        private void doc_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            System.Drawing.Graphics Gp = e.Graphics;
            PageMillimeter(Gp);
            Page++; 

            // Vertical positions are in millimetres, matching the 261 and 270 limits below; AbsY
            // moves down as each line is drawn.
            int AbsY = 20;
            Gp.DrawLine(p, 25, AbsY, 200, AbsY);

            int ShiftY = 5;
            // Only page one carries the title and today's date, so its first row sits at 58 mm
            // (20+9+9+6+3+5+6); later pages start with the column header and their first row sits
            // at 40 mm.
            if (Page == 1)
            {
                AbsY += 9;
                Gp.DrawString("График платежей".ToUpper(), f10b, b, 90, AbsY);
                AbsY += 9;
                Gp.DrawString(ClassLoc.Str("Date") + ":", f8b, b, 165f, AbsY);
                Gp.DrawString(System.DateTime.Now.ToShortDateString(), f8b, b, new System.Drawing.RectangleF(180f, AbsY, 30f, ShiftY), sfl);
            }

            AbsY += 6;
            Gp.DrawLine(p, 25, AbsY, 200, AbsY);
            AbsY += 3;
            Gp.DrawString(ClassLoc.Str("NoP"), f8b, b, new System.Drawing.RectangleF(25f, AbsY, 10f, ShiftY), sfc);
            Gp.DrawString("Наименование платежа", f8b, b, new System.Drawing.RectangleF(40f, AbsY, 45f, ShiftY), sfl);
            Gp.DrawString("Периодичность", f8b, b, new System.Drawing.RectangleF(90f, AbsY, 30f, ShiftY), sfl);
            Gp.DrawString("Дата", f8b, b, new System.Drawing.RectangleF(125f, AbsY, 25f, ShiftY), sfl);
            Gp.DrawString("Сумма", f8b, b, new System.Drawing.RectangleF(155f, AbsY, 20f, ShiftY), sfr);
            Gp.DrawString("Валюта", f8b, b, new System.Drawing.RectangleF(180f, AbsY, 20f, ShiftY), sfl);
            AbsY += 5;
            Gp.DrawLine(p, 25, AbsY, 200, AbsY);
            AbsY += 6;


            // This is local to each call, so the heading test starts afresh on every page, and a
            // group continuing from the previous page normally gets its heading again.
            String LastCostItem = "";
            for (int i = Index; i < Payments.Count; i++)
            {
                // Состяния платежа
                if (Payments[i].CostItem != LastCostItem)
                {
                    // Заголовок с первой строкой группы не помещается - на следующую страницу
                    if (AbsY + 7 > 261)
                    {
                        // Index is i, not i + 1, because row i has not been drawn yet; the next
                        // page starts with its heading and that row.
                        Index = i;
                        e.HasMorePages = true;
                        break;
                    }
                    LastCostItem = Payments[i].CostItem;
                    Gp.DrawString(Payments[i].CostItem, f8b, b, new System.Drawing.RectangleF(40f, AbsY, 45f, ShiftY), sfl);
                    AbsY += 7;
                }
                // Row numbers are i + 1 over the whole list, so numbering continues across pages.
                Gp.DrawString((i + 1).ToString(), f8, b, new System.Drawing.RectangleF(25f, AbsY, 10f, ShiftY), sfc);
                Gp.DrawString(Payments[i].Name, f8, b, new System.Drawing.RectangleF(40f, AbsY, 45f, ShiftY), sfl);
                Gp.DrawString(Payments[i].PeriodName, f8, b, new System.Drawing.RectangleF(90f, AbsY, 30f, ShiftY), sfl);
                Gp.DrawString(Payments[i].sData, f8, b, new System.Drawing.RectangleF(125f, AbsY, 25f, ShiftY), sfl);
                Gp.DrawString(Payments[i].sSumma, f8, b, new System.Drawing.RectangleF(155f, AbsY, 20f, ShiftY), sfr);
                Gp.DrawString(Payments[i].CurrSymbol, f8, b, new System.Drawing.RectangleF(180f, AbsY, 20f, ShiftY), sfl);
                // Summa grows only for rows actually drawn, so a row deferred to the next page is
                // counted once.
                Summa += Payments[i].Summa;
                AbsY += 7;
                // At 261 mm the page breaks, leaving room for the total line and the footer at 270
                // mm. Each row is 7 mm, plus 7 mm per heading, which goes to the next page with its
                // first row when the two do not fit.
                if (AbsY > 261) 
                {
                    // Example, ignoring headings, on page one: the 29th row leaves AbsY at 261,
                    // which is still allowed. The 30th row, drawn at 261, raises it to 268 and
                    // breaks with Index 30.
                    Index = i + 1;
                    e.HasMorePages = true;
                    break;
                }
            }

            // По окончании
            if (!e.HasMorePages)
            {
                Gp.DrawLine(p, 25, AbsY, 200, AbsY);
                AbsY += 4;
                Gp.DrawString("Итого на сумму:", f8b, b, 25f, AbsY);
                Gp.DrawString(Summa.ToString("0.00"), f8b, b, new System.Drawing.RectangleF(155f, AbsY, 20f, ShiftY), sfr);
            }

            // The footer line and page number sit at a fixed 270 mm on every page, below the 261
            // mm row limit.
            AbsY = 270;
            Gp.DrawLine(p, 25, AbsY, 200, AbsY);
            AbsY += 2;
            Gp.DrawString(ClassLoc.Str("Page") + " " + Page.ToString(), f8, b, new System.Drawing.RectangleF(180f, AbsY, 20f, ShiftY), sfr);
        }

        //*********************** P R E V I E W *************************
        public bool Preview(BindingList<ClassPayment> objPayments)
        {
            this.Payments = objPayments;
            
            // Предварительный просмотр
            try
            {
                // Only the document's printer settings are checked before the preview opens; false
                // also covers any exception from showing it.
                if (!doc.PrinterSettings.IsValid) return false;
                dlg.ShowDialog();
            }
            catch
            {
                return false;
            }
            return true;
        }

        public bool Print(BindingList<ClassPayment> objPayments)
        {
            this.Payments = objPayments;
            
            // Печать
            PrintDialog pDlg = new PrintDialog();
            pDlg.Document = doc;
            DialogResult result = pDlg.ShowDialog();
            // A cancelled dialog returns true with nothing printed; false means invalid settings
            // or an exception.
            if (result != DialogResult.OK) return true;

            try
            {
                if (!doc.PrinterSettings.IsValid) return false;
                // The document, now carrying the printer chosen in the dialog, is handed to the
                // base class's PrintDoc.
                PrintDoc(doc);
            }
            catch
            {
                return false;
            }
            return true;
        }
    }
}
