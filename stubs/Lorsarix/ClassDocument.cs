// A stand-in for the Lorsarix report engine's document, written from the program's callers:
// it draws a template (Report, see Report.cs) into a PrintDocument, asking its subscribers for
// every value: report fields through EventFieldReport, table cells (one row per RowIndex
// 0..RowCount-1) and group headers through EventFieldTable, and whether a group header opens a
// row through EventGroupHeader, asked once per row, in row order. Each print starts afresh.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Text.RegularExpressions;

namespace Lorsarix
{
    /// <summary>
    /// Документ отчета
    /// </summary>
    public class ClassDocument
    {
        public delegate void EventHandlerFieldReport(string Field, ref string Value);
        public delegate void EventHandlerFieldTable(string Field, int RowIndex, ref string Value);
        public delegate void EventHandlerGroupHeader(int RowIndex, out bool FlagPrint);

        public event EventHandlerFieldReport EventFieldReport;
        public event EventHandlerFieldTable EventFieldTable;
        public event EventHandlerGroupHeader EventGroupHeader;

        private const string FontName = "Arial";
        // Поля страницы, сотые доли дюйма
        private const int Margin = 40;
        // Отступ текста в ячейке
        private const float Pad = 2f;
        private static readonly Regex reField = new Regex(@"\{(\w+)\}");

        private Report _Rep;
        public Report Rep { set { _Rep = value; } }

        private int _RowCount;
        public int RowCount { set { _RowCount = value; } }

        private PrintDocument _Document;
        public PrintDocument Document
        {
            get
            {
                // Mono's preview dialog leaves its own (wrapped) preview controller on the document,
                // so a later Print() would only preview again.
                PrintController pc = _Document.PrintController;
                if (pc.IsPreview && !(pc is PreviewPrintController)) _Document.PrintController = new StandardPrintController();
                return _Document;
            }
        }

        private static readonly bool Mono = System.Type.GetType("Mono.Runtime") != null;
        // Mono's printing (not its preview) draws text at 100/72 of its place and size.
        private float TextScale = 1f;

        // State of one print run, reset in BeginPrint
        private int PageNum;
        private int Row;
        private int GroupAsked;
        private bool GroupPrint;
        private bool TableDone;

        public ClassDocument()
        {
            _Document = new PrintDocument();
            _Document.BeginPrint += new PrintEventHandler(Document_BeginPrint);
            _Document.PrintPage += new PrintPageEventHandler(Document_PrintPage);
        }

        private void Document_BeginPrint(object sender, PrintEventArgs e)
        {
            PageNum = 0;
            Row = 0;
            GroupAsked = -1;
            GroupPrint = false;
            TableDone = false;
            if (_Rep == null) return;
            _Document.DocumentName = _Rep.Title;
            PageSettings s = _Document.DefaultPageSettings;
            bool landscape = _Rep.Page.Orientation == ClassPage.ePage.Landscape;
            if (Mono)
            {
                // Mono's preview keeps a landscape page upright, so the sheet itself is turned.
                PaperSize ps = s.PaperSize;
                if ((ps.Width > ps.Height) != landscape) s.PaperSize = new PaperSize(ps.PaperName, ps.Height, ps.Width);
                s.Landscape = false;
            }
            else s.Landscape = landscape;
            s.Margins = new Margins(Margin, Margin, Margin, Margin);
        }

        private void Document_PrintPage(object sender, PrintPageEventArgs e)
        {
            PageNum++;
            if (_Rep == null) return;

            Graphics g = e.Graphics;
            TextScale = Mono && !_Document.PrintController.IsPreview ? 0.72f : 1f;
            // The page's own unit, that of MarginBounds (hundredths of an inch)
            RectangleF m = e.MarginBounds;
            float y = m.Top;
            // Something besides column titles is on this page, so what does not fit may go on
            // the next one.
            bool drawn = false;

            // Заголовок - на первой странице
            if (PageNum == 1 && _Rep.Header.Count > 0)
            {
                y = DrawLines(g, Prepare(g, _Rep.Header, m.Width), m, y) + 10f;
                drawn = true;
            }

            // Таблица
            if (_Rep.Columns.Count > 0 && !TableDone)
            {
                int n = _Rep.Columns.Count;
                float[] w = new float[n];
                float sum = 0f;
                foreach (ClassColumn col in _Rep.Columns) sum += col.Width;
                for (int i = 0; i < n; i++) w[i] = m.Width * _Rep.Columns[i].Width / sum;

                using (Font f = new Font(FontName, _Rep.TableSize))
                using (Font fb = new Font(FontName, _Rep.TableSize, FontStyle.Bold))
                {
                    string[] titles = new string[n];
                    for (int i = 0; i < n; i++) titles[i] = _Rep.Columns[i].Title;
                    y = DrawCells(g, titles, w, fb, m.Left, y, true);

                    while (Row < _RowCount)
                    {
                        if (GroupAsked < Row)
                        {
                            GroupAsked = Row;
                            GroupPrint = false;
                            if (_Rep.Group != null && EventGroupHeader != null) EventGroupHeader(Row, out GroupPrint);
                        }
                        List<ClassLine> group = new List<ClassLine>();
                        if (GroupPrint)
                        {
                            ClassLine line = new ClassLine();
                            line.Text = FillTable(_Rep.Group.Text, Row);
                            line.Size = _Rep.Group.Size;
                            line.Bold = _Rep.Group.Bold;
                            line.Align = _Rep.Group.Align;
                            group.Add(line);
                        }
                        string[] cells = new string[n];
                        for (int i = 0; i < n; i++)
                        {
                            string value = _Rep.Columns[i].Default;
                            if (EventFieldTable != null) EventFieldTable(_Rep.Columns[i].Field, Row, ref value);
                            cells[i] = value ?? "";
                        }

                        List<KeyValuePair<ClassLine, float>> gl = Prepare(g, group, m.Width);
                        float gh = gl.Count > 0 ? gl[0].Value + 2 * Pad : 0f;
                        float rh = DrawCells(g, cells, w, f, m.Left, y, false) - y;
                        if (drawn && y + gh + rh > m.Bottom)
                        {
                            e.HasMorePages = true;
                            return;
                        }
                        if (gl.Count > 0)
                        {
                            DrawLines(g, gl, new RectangleF(m.Left + Pad, y, m.Width - 2 * Pad, gh), y + Pad);
                            using (Pen p = new Pen(Color.Black, 0.5f)) g.DrawRectangle(p, m.Left, y, m.Width, gh);
                            y += gh;
                        }
                        y = DrawCells(g, cells, w, f, m.Left, y, true);
                        GroupPrint = false;
                        Row++;
                        drawn = true;
                    }
                }
                TableDone = true;
                y += 10f;
            }

            // Итоги - после таблицы
            List<KeyValuePair<ClassLine, float>> footer = Prepare(g, _Rep.Footer, m.Width);
            float fh = 0f;
            foreach (KeyValuePair<ClassLine, float> l in footer) fh += l.Value;
            if (drawn && y + fh > m.Bottom)
            {
                e.HasMorePages = true;
                return;
            }
            DrawLines(g, footer, m, y);
        }

        /// <summary>
        /// Fills the report fields of the lines and measures them.
        /// </summary>
        private List<KeyValuePair<ClassLine, float>> Prepare(Graphics g, List<ClassLine> lines, float width)
        {
            List<KeyValuePair<ClassLine, float>> list = new List<KeyValuePair<ClassLine, float>>();
            foreach (ClassLine src in lines)
            {
                ClassLine line = new ClassLine();
                line.Text = reField.Replace(src.Text, FieldReport);
                line.Size = src.Size;
                line.Bold = src.Bold;
                line.Align = src.Align;
                using (Font f = LineFont(line))
                {
                    float h = line.Text == "" ? f.GetHeight(g) : g.MeasureString(line.Text, f, new SizeF(width, 10000f)).Height;
                    list.Add(new KeyValuePair<ClassLine, float>(line, h));
                }
            }
            return list;
        }

        private string FieldReport(Match m)
        {
            string value = "";
            if (EventFieldReport != null) EventFieldReport(m.Groups[1].Value, ref value);
            return value ?? "";
        }

        private string FillTable(string text, int row)
        {
            return reField.Replace(text, delegate(Match m)
            {
                string value = "";
                if (EventFieldTable != null) EventFieldTable(m.Groups[1].Value, row, ref value);
                return value ?? "";
            });
        }

        private static Font LineFont(ClassLine line)
        {
            return new Font(FontName, line.Size, line.Bold ? FontStyle.Bold : FontStyle.Regular);
        }

        private float DrawLines(Graphics g, List<KeyValuePair<ClassLine, float>> lines, RectangleF m, float y)
        {
            foreach (KeyValuePair<ClassLine, float> l in lines)
            {
                using (Font f = LineFont(l.Key))
                using (StringFormat sf = new StringFormat(StringFormatFlags.NoClip))
                {
                    sf.Alignment = l.Key.Align;
                    DrawText(g, l.Key.Text, f, new RectangleF(m.Left, y, m.Width, l.Value), sf);
                }
                y += l.Value;
            }
            return y;
        }

        private void DrawText(Graphics g, string text, Font f, RectangleF r, StringFormat sf)
        {
            if (TextScale != 1f) g.ScaleTransform(TextScale, TextScale);
            g.DrawString(text, f, Brushes.Black, r, sf);
            if (TextScale != 1f) g.ResetTransform();
        }

        /// <summary>
        /// Draws one table row (or only measures it); returns its lower edge.
        /// </summary>
        private float DrawCells(Graphics g, string[] cells, float[] w, Font f, float x, float y, bool draw)
        {
            float h = f.GetHeight(g);
            for (int i = 0; i < cells.Length; i++)
            {
                float ch = g.MeasureString(cells[i], f, new SizeF(w[i] - 2 * Pad, 10000f)).Height;
                if (ch > h) h = ch;
            }
            h += 2 * Pad;
            if (!draw) return y + h;

            using (Pen p = new Pen(Color.Black, 0.5f))
            {
                for (int i = 0; i < cells.Length; i++)
                {
                    using (StringFormat sf = new StringFormat(StringFormatFlags.NoClip))
                    {
                        sf.Alignment = _Rep.Columns[i].Align;
                        DrawText(g, cells[i], f, new RectangleF(x + Pad, y + Pad, w[i] - 2 * Pad, h - 2 * Pad), sf);
                    }
                    g.DrawRectangle(p, x, y, w[i], h);
                    x += w[i];
                }
            }
            return y + h;
        }
    }
}
