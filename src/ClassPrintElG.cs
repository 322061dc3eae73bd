/*
 * Draws a bill of materials by hand into a fixed frame on A4 portrait, without the report layout
 * the other printers use. The PrintDocument and preview dialog are built once in the constructor
 * and reused. Preview or Print stores the product and the BOM list, and PrintPage then draws one
 * page per call. Page and Index carry state between PrintPage calls: Page selects the large title
 * block for the first sheet or the small one for later sheets, and Index is the first BOM row of
 * the current page. BeginPrint clears them, so every preview or print pass restarts from the first
 * row.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
namespace Comp {
    /// <summary>
    /// Класс печати перечня элементов - рамка 185 x 287
    /// </summary>
    public class ClassPrintElG : ClassPrint {
        private System.Drawing.Printing.PrintDocument doc;
        private System.Windows.Forms.PrintPreviewDialog dlg;
        //Перечень элементов
        ClassProduct Product;
        //Компоненты (детали)
        List<ClassBOM> Complects;
        //Настройки
        ClassConfig Config;
        // Счетчик компонентов
        private int Count;
        #region Инициализация приложения
        public ClassPrintElG(ClassConfig objConfig) {
            Config = objConfig;
            doc = new System.Drawing.Printing.PrintDocument();
            doc.BeginPrint+= new System.Drawing.Printing.PrintEventHandler(this.doc_BeginPrint);
            doc.PrintPage+= new System.Drawing.Printing.PrintPageEventHandler(this.doc_PrintPage);
            // PaperSize takes hundredths of an inch, so 826 × 1169 is about 210 × 297 mm.
            doc.DefaultPageSettings.PaperSize= new System.Drawing.Printing.PaperSize("PaperA4",826,1169);
            doc.DefaultPageSettings.Landscape= false;
            doc.DocumentName = "Перечень элементов";
            dlg = new System.Windows.Forms.PrintPreviewDialog();
            dlg.Width= 860;
            dlg.Height= 660;
            dlg.UseAntiAlias= true;
            dlg.PrintPreviewControl.Zoom= 1;
            dlg.Document = doc;
        }
        #endregion

        /// <summary>
        /// Runs at the start of each pass. Without it, a print after a preview would start at the
        /// last page and row instead of the first.
        /// </summary>
        private void doc_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e) {
            Page = 0;
            Index = 0;
            Count = 0;
        }

        private void doc_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e) {

            int yTitle;
            int y;

            Graphics gr = e.Graphics;
            // All coordinates below are drawn after PageMillimeter has been applied to this
            // Graphics. The frame is 185 × 287 from (20, 5), so its right edge is 205 and its
            // bottom is 292.
            PageMillimeter(gr);

            Page++;
            gr.DrawRectangle(pb, 20, 5, 185, 287);

            int x0 = 20;
            // x1 = 85, the right edge of the five signature columns: 7 + 10 + 23 + 15 + 10 from
            // the frame's left side at 20.
            int x1 = x0 + 7 + 10 + 23 + 15 + 10;
            int dx = 5;

            if (Page == 1) {
                // -----------------------
                int xSheet = 155;
                // The first sheet's title block is 40 high, running from 252 to the frame bottom
                // at 292, drawn as eight rows 5 high.
                yTitle = 252;
                // The title block top is also the lower end of the table's column lines.
                y = yTitle;
                // 1 линия
                gr.DrawLine(pb, x0, y, x0 + 185, y);
                // 2 линия
                y += 5;
                gr.DrawLine(p, x0, y, x1, y);
                y += 5;
                gr.DrawLine(pb, x0, y, x1, y);
                y += 5;
                gr.DrawLine(pb, x0, y, x0 + 185, y);
                y += 5;
                gr.DrawLine(p, x0, y, x1, y);
                gr.DrawLine(pb, xSheet, y, xSheet + 50, y);
                y += 5;
                gr.DrawLine(p, x0, y, x1, y);
                gr.DrawLine(pb, xSheet, y, xSheet + 50, y);
                y += 5;
                gr.DrawLine(p, x0, y, x1, y);
                y += 5;
                gr.DrawLine(p, x0, y, x1, y);

                y = yTitle;
                // Vertical lines of the signature columns. The first divider, at 27, spans only
                // the top three rows; the rest run the full 40.
                x0 = x0 + 7; gr.DrawLine(pb, x0, y, x0, y + 15);
                x0 = x0 + 10; gr.DrawLine(pb, x0, y, x0, y + 40);
                x0 = x0 + 23; gr.DrawLine(pb, x0, y, x0, y + 40);
                x0 = x0 + 15; gr.DrawLine(pb, x0, y, x0, y + 40);
                x0 = x0 + 10; gr.DrawLine(pb, x0, y, x0, y + 40);
                y = y + 15;
                x0 = xSheet;
                // From 267 down, the part right of xSheet = 155 holds the cells headed Лит., Лист
                // and Листов. The two short lines at 160 and 165 split the Лит. cell in its lower
                // row.
                gr.DrawLine(pb, x0, y, x0, y + 25);
                x0 = x0 + 5; gr.DrawLine(p, x0, y + 5, x0, y + 10);
                x0 = x0 + 5; gr.DrawLine(p, x0, y + 5, x0, y + 10);
                x0 = x0 + 5; gr.DrawLine(pb, x0, y, x0, y + 10);
                x0 = x0 + 15; gr.DrawLine(pb, x0, y, x0, y + 10);

                y = 263;
                x0 = 20;
                gr.DrawString("Изм.", f8b, b, new RectangleF(x0, y, 7, dx), sfc);
                x0 = x0 + 7;
                gr.DrawString("Лист", f8b, b, new RectangleF(x0, y, 10, dx), sfc);
                x0 = x0 + 10;
                gr.DrawString("№ докум.", f8b, b, new RectangleF(x0, y, 23, dx), sfc);
                x0 = x0 + 23;
                gr.DrawString("Подп.", f8b, b, new RectangleF(x0, y, 15, dx), sfc);
                x0 = x0 + 15;
                gr.DrawString("Дата", f8b, b, new RectangleF(x0, y, 10, dx), sfc);
                y = y + 5;
                x0 = xSheet;
                gr.DrawString("Лит.", f8b, b, new RectangleF(x0, y, 15, dx), sfc);
                x0 = x0 + 15;
                gr.DrawString("Лист", f8b, b, new RectangleF(x0, y, 15, dx), sfc);
                x0 = x0 + 15;
                gr.DrawString("Листов", f8b, b, new RectangleF(x0, y, 20, dx), sfc);
                x0 = 20;
                gr.DrawString("Разраб.", f8b, b, new RectangleF(x0, y, 17, dx), sfc);
                y = y + 5;
                gr.DrawString("Пров.", f8b, b, new RectangleF(x0, y, 17, dx), sfc);
                y = y + 10;
                gr.DrawString("Н. контр.", f8b, b, new RectangleF(x0, y, 17, dx), sfc);
                y = y + 5;
                gr.DrawString("Утв.", f8b, b, new RectangleF(x0, y, 17, dx), sfc);

                // The product name and the caption sit between x1 = 85 and xSheet = 155, which
                // makes them 70 wide.
                gr.DrawString(Product.Name, f8b, b, new RectangleF(x1, 276, xSheet - x1, dx), sfc);
                gr.DrawString("Перечень элементов", f8b, b, new RectangleF(x1, 282, xSheet - x1, dx), sfc);
                // The page number goes in the row below the Лист heading at 268.
                gr.DrawString(Page.ToString(), f8b, b, new RectangleF(xSheet + 15, 273, 15, dx), sfc);
            }
            else {
                //Рамка документа, столбцы
                int xSheet = 195;
                // Later sheets get a 15-high title block from 277 to 292. It has only the
                // signature columns and a 10-wide sheet number cell at 195–205.
                yTitle = 277;
                y = yTitle;
                // 1 линия
                gr.DrawLine(pb, x0, y, x0 + 185, y);
                // 2 линия
                y += 5;
                gr.DrawLine(p, x0, y, x1, y);
                y += 5;
                gr.DrawLine(pb, x0, y, x1, y);
                //Вторая половина заголовка
                y = 284;
                // Splits the sheet number cell: the heading goes above 284 and the page number
                // below it.
                gr.DrawLine(pb, xSheet, y, xSheet + 10, y);
                y = yTitle;
                x0 = x0 + 7; gr.DrawLine(pb, x0, y, x0, y + 15);
                x0 = x0 + 10; gr.DrawLine(pb, x0, y, x0, y + 15);
                x0 = x0 + 23; gr.DrawLine(pb, x0, y, x0, y + 15);
                x0 = x0 + 15; gr.DrawLine(pb, x0, y, x0, y + 15);
                x0 = x0 + 10; gr.DrawLine(pb, x0, y, x0, y + 15);
                // 85 + 110 = 195 mm, the left side of the sheet number cell at xSheet.
                x0 = x0 + 110; gr.DrawLine(pb, x0, y, x0, y + 15);

                y = 288;
                x0 = 20;
                gr.DrawString("Изм.", f8b, b, new RectangleF(x0, y, 7, dx), sfc);
                x0 = x0 + 7;
                gr.DrawString("Лист", f8b, b, new RectangleF(x0, y, 10, dx), sfc);
                x0 = x0 + 10;
                gr.DrawString("№ докум.", f8b, b, new RectangleF(x0, y, 23, dx), sfc);
                x0 = x0 + 23;
                gr.DrawString("Подп.", f8b, b, new RectangleF(x0, y, 15, dx), sfc);
                x0 = x0 + 15;
                gr.DrawString("Дата", f8b, b, new RectangleF(x0, y, 10, dx), sfc);
                x0 = x0 + 15;
                gr.DrawString("Лист", f8b, b, new RectangleF(xSheet, y - 9, 10, dx), sfc);

                gr.DrawString(Page.ToString(), f8b, b, new RectangleF(xSheet, 287, 10, dx), sfc);
            }

            // Заголовок таблицы
            y = 5;
            x0 = 40;
            // Column lines at 40, 150 and 160 run from the frame top down to the title block. This
            // gives widths of 20 for position, 110 for name, 10 for quantity and 45 for note.
            gr.DrawLine(pb, x0, y, x0, yTitle);
            x0 = x0 + 110; gr.DrawLine(pb, x0, y, x0, yTitle);
            x0 = x0 + 10; gr.DrawLine(pb, x0, y, x0, yTitle);

            y = y + 4;
            gr.DrawString("Поз.", f8b, b, new RectangleF(20, y, 20, dx), sfc);
            y = y + 2;
            gr.DrawString("Наименование", f8b, b, new RectangleF(40, y, 110, dx), sfc);
            gr.DrawString("Кол.", f8b, b, new RectangleF(150, y, 10, dx), sfc);
            gr.DrawString("Примечание", f8b, b, new RectangleF(160, y, 45, dx), sfc);
            y = y + 3;
            gr.DrawString("обозначение", f8b, b, new RectangleF(20, y, 20, dx), sfc);

            // Рисование линий разметки
            y = 20;
            gr.DrawLine(pb, 20, y, 205, y);
            // Draws rules every 8 below the header line at 20 until reaching yTitle − 12. The last
            // rule is at 244 on the first sheet and at 268 on later ones.
            while (y < yTitle - 12) {
                y = y + 8;
                gr.DrawLine(p, 20, y, 205, y);
            }

            // Вывод перечня компонентов
            y = 23;
            // Continues from Index, the first row not yet drawn on an earlier page.
            for (int j = Index; j < Complects.Count; j++) {
                gr.DrawString(Complects[j].Position, f8bi, b, new RectangleF(20, y, 20, dx), sfc);
                // Name and note start 2 inside their column lines.
                gr.DrawString(Complects[j].PartName, f8bi, b, new RectangleF(42, y, 108, dx), sfl);
                gr.DrawString(Complects[j].Num.ToString(), f8bi, b, new RectangleF(150, y, 10, dx), sfc);
                gr.DrawString(Complects[j].Note, f8bi, b, new RectangleF(162, y, 43, dx), sfl);
                Count = Count + Complects[j].Num;
                y = y + 8;
                // Breaks once y reaches 250 mm on page 1 or 275 mm after, keeping rows above the
                // title block; the next page resumes at j + 1. After the last row no page follows.
                if (j + 1 < Complects.Count && (Page == 1 && y >= 250 || (Page != 1 && y >= 275))) {
                    // Page 1 holds rows 0–28, because the row at y 247 pushes y to 255. Page 2
                    // then starts at Index 29 and holds 32 rows, the last at y 271.
                    Index = j + 1;
                    e.HasMorePages = true;
                    return;
                }
            }

        }


        /// <summary>
        /// Предварительный просмотр печати
        /// </summary>
        public bool Preview(ClassProduct objProduct, List<ClassBOM> objComplects) {
            Product = objProduct;
            Complects = objComplects;
            try {
                if (doc.PrinterSettings.IsValid) {
                    dlg.ShowDialog();
                }
                else {
                    return false;
                }
            }
            catch {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Печать перечня элементов - формат А4
        /// </summary>
        public bool Print(ClassProduct objProduct, List<ClassBOM> objComplects) {

            Product = objProduct;
            Complects = objComplects;

            PrintDialog dlg = new PrintDialog();
            dlg.Document = doc;
            DialogResult result = dlg.ShowDialog();
            // Cancelling the printer dialog returns true; otherwise the document is handed to
            // PrintDoc.
            if (result != DialogResult.OK) return true;
            try {
                if (doc.PrinterSettings.IsValid) PrintDoc(doc);
                else return false;
            }
            catch {
                return false;
            }
            
            return true;            

        }
    }
}
