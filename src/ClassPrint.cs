using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
namespace Comp {
    /// <summary>
    /// Базовый класс печати отчетов: загрузка шаблона отчета, а также перья, шрифты и форматы,
    /// которыми рисуют отчеты без шаблона (ClassPrintElG, ClassPrintPay; единица - миллиметр).
    /// </summary>
    public class ClassPrint {
        // Номер печатаемой страницы
        protected int Page;
        // Первая строка следующей страницы
        protected int Index;
        // Тонкое и толстое перо
        protected Pen p = new Pen(Color.Black, 0.2f);
        protected Pen pb = new Pen(Color.Black, 0.6f);
        protected Brush b = Brushes.Black;
        // Размер шрифтов задан в единицах страницы (мм) - 8 и 10 пт и под .NET, и под Mono (см. PageMillimeter)
        protected Font f8 = new Font("Arial", Pt(8f), FontStyle.Regular, GraphicsUnit.World);
        protected Font f8b = new Font("Arial", Pt(8f), FontStyle.Bold, GraphicsUnit.World);
        protected Font f8bi = new Font("Arial", Pt(8f), FontStyle.Bold | FontStyle.Italic, GraphicsUnit.World);
        protected Font f10b = new Font("Arial", Pt(10f), FontStyle.Bold, GraphicsUnit.World);
        // По центру, влево, вправо - по вертикали по центру ячейки
        protected StringFormat sfc = NewFormat(StringAlignment.Center);
        protected StringFormat sfl = NewFormat(StringAlignment.Near);
        protected StringFormat sfr = NewFormat(StringAlignment.Far);

        private static readonly bool Mono = System.Type.GetType("Mono.Runtime") != null;

        private static float Pt(float size) {
            return size * 25.4f / 72f;
        }

        /// <summary>
        /// Единица страницы - миллиметр. Mono (libgdiplus) places text without the page unit, so there
        /// the page keeps its device unit, a hundredth of an inch (pixel of the preview or of
        /// MonoPrint's picture), and is scaled to millimetres.
        /// </summary>
        protected static void PageMillimeter(Graphics g) {
            if (!Mono) {
                g.PageUnit = GraphicsUnit.Millimeter;
                return;
            }
            g.PageUnit = GraphicsUnit.Display;
            g.ScaleTransform(100f / 25.4f, 100f / 25.4f);
        }

        /// <summary>
        /// Печать документа. Mono's printing lays text out in whole world units (millimetres here,
        /// so letters jump about), so under Mono the pages are drawn as pictures and those printed.
        /// </summary>
        protected static void PrintDoc(PrintDocument doc) {
            if (Mono) doc.PrintController = new MonoPrint();
            doc.Print();
        }

        /// <summary>
        /// The preview toolbar (a ToolStrip, Controls[1]) gets its first button swapped for one
        /// that opens a PrintDialog, reusing the stock icon. Mono's preview has a ToolBar
        /// (Controls[0]) instead, whose stock print button does nothing: it is swapped likewise.
        /// </summary>
        protected static void PrintButton(PrintPreviewDialog dlg, EventHandler click) {
            ToolStripButton Btn = new ToolStripButton();
            Btn.DisplayStyle = ToolStripItemDisplayStyle.Image;
            ToolStrip Bar = dlg.Controls[1] as ToolStrip;
            ToolBar MonoBar = dlg.Controls[0] as ToolBar;
            if (Bar != null) Btn.Image = Bar.ImageList.Images[0];
            Btn.ToolTipText  = ClassLoc.St("Print|Print") + "...";
            Btn.Click       += click;
            if (Bar != null) { Bar.Items.RemoveAt(0); Bar.Items.Insert(0,Btn); }
            else if (MonoBar != null)
            {
                ToolBarButton MonoBtn = new ToolBarButton();
                MonoBtn.ImageIndex = 0;
                MonoBtn.ToolTipText = Btn.ToolTipText;
                // Set in place: Mono lays out no button put in by Insert
                MonoBar.Buttons[0] = MonoBtn;
                MonoBar.ButtonClick += delegate(object s, ToolBarButtonClickEventArgs ev) { if (ev.Button == MonoBtn) click(s, ev); };
            }
        }

        /// <summary>
        /// Prints each page as a 300 dpi picture of it, drawn as in the preview.
        /// </summary>
        private class MonoPrint : PrintController {
            private const int Dpi = 300;
            private PrintController _Printer = new StandardPrintController();
            private Graphics _Page;
            private Bitmap _Image;

            public override void OnStartPrint(PrintDocument document, PrintEventArgs e) {
                _Printer.OnStartPrint(document, e);
            }

            public override Graphics OnStartPage(PrintDocument document, PrintPageEventArgs e) {
                _Page = _Printer.OnStartPage(document, e);
                _Image = new Bitmap(e.PageBounds.Width * Dpi / 100, e.PageBounds.Height * Dpi / 100);
                Graphics g = Graphics.FromImage(_Image);
                g.Clear(Color.White);
                g.ScaleTransform(Dpi / 100f, Dpi / 100f);
                return g;
            }

            public override void OnEndPage(PrintDocument document, PrintPageEventArgs e) {
                e.Graphics.Dispose();
                _Page.DrawImage(_Image, e.PageBounds);
                _Image.Dispose();
                _Printer.OnEndPage(document, e);
            }

            public override void OnEndPrint(PrintDocument document, PrintEventArgs e) {
                _Printer.OnEndPrint(document, e);
            }
        }

        private static StringFormat NewFormat(StringAlignment align) {
            StringFormat sf = new StringFormat();
            sf.Alignment = align;
            sf.LineAlignment = StringAlignment.Center;
            return sf;
        }

        /// <summary>
        /// Загрузка шаблона отчета; null, если файл недоступен или поврежден.
        /// </summary>
        public static Lorsarix.Report LoadReport(string FileName) {
            return Lorsarix.Report.Load(FileName);
        }
    }
}
