using System.Drawing;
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
        protected Font f8 = new Font("Arial", 8f);
        protected Font f8b = new Font("Arial", 8f, FontStyle.Bold);
        protected Font f8bi = new Font("Arial", 8f, FontStyle.Bold | FontStyle.Italic);
        protected Font f10b = new Font("Arial", 10f, FontStyle.Bold);
        // По центру, влево, вправо - по вертикали по центру ячейки
        protected StringFormat sfc = NewFormat(StringAlignment.Center);
        protected StringFormat sfl = NewFormat(StringAlignment.Near);
        protected StringFormat sfr = NewFormat(StringAlignment.Far);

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
