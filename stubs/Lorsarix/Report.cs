// A stand-in for the Lorsarix report engine, written from the program's callers: a report
// template (Report) read from this stand-in's own simple XML format, and its page (ClassPage).
// The format (see src/Reports/*.xml):
//   <Report Title="..." Orientation="Portrait|Landscape">
//     <Header> <Line Size="12" Bold="true" Align="Center">Text {Field} text</Line> ... </Header>
//     <Table Size="8"> <Column Field="SN" Title="No" Width="5" Align="Right" Default=""/> ... </Table>
//     <GroupHeader Bold="true">{GroupName}</GroupHeader>
//     <Footer> <Line>...</Line> ... </Footer>
//   </Report>
// {Field} in Header/Footer lines is filled through EventFieldReport, in GroupHeader and table
// cells through EventFieldTable; Width is a share of the page width.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Xml;

namespace Lorsarix
{
    /// <summary>
    /// Страница отчета
    /// </summary>
    public class ClassPage
    {
        public enum ePage { Portrait, Landscape }

        private ePage _Orientation = ePage.Portrait;
        public ePage Orientation { get { return _Orientation; } internal set { _Orientation = value; } }
    }

    /// <summary>
    /// A line of a band: text with {Field} places.
    /// </summary>
    internal class ClassLine
    {
        public string Text = "";
        public float Size = 9f;
        public bool Bold;
        public StringAlignment Align = StringAlignment.Near;
    }

    /// <summary>
    /// A table column.
    /// </summary>
    internal class ClassColumn
    {
        public string Field = "";
        public string Title = "";
        public string Default = "";
        public float Width = 1f;
        public StringAlignment Align = StringAlignment.Near;
    }

    /// <summary>
    /// Шаблон отчета
    /// </summary>
    public class Report
    {
        private ClassPage _Page = new ClassPage();
        public ClassPage Page { get { return _Page; } }

        internal string Title = "";
        internal List<ClassLine> Header = new List<ClassLine>();
        internal List<ClassLine> Footer = new List<ClassLine>();
        internal List<ClassColumn> Columns = new List<ClassColumn>();
        internal float TableSize = 8f;
        // null: the template has no group header
        internal ClassLine Group;

        /// <summary>
        /// Reads a template; null when the file is missing, unreadable or not a template.
        /// Backslashes in the path are taken as folder separators.
        /// </summary>
        public static Report Load(string FileName)
        {
            try
            {
                if (Path.DirectorySeparatorChar != '\\') FileName = FileName.Replace('\\', Path.DirectorySeparatorChar);
                XmlDocument xml = new XmlDocument();
                using (FileStream fs = File.OpenRead(FileName)) xml.Load(fs);
                XmlElement root = xml.DocumentElement;
                if (root.Name != "Report") return null;

                Report rep = new Report();
                rep.Title = root.GetAttribute("Title");
                if (rep.Title == "") rep.Title = Path.GetFileNameWithoutExtension(FileName);
                if (root.HasAttribute("Orientation"))
                    rep._Page.Orientation = (ClassPage.ePage)Enum.Parse(typeof(ClassPage.ePage), root.GetAttribute("Orientation"), true);

                foreach (XmlElement band in root.SelectNodes("*"))
                {
                    if (band.Name == "Header" || band.Name == "Footer")
                    {
                        List<ClassLine> lines = band.Name == "Header" ? rep.Header : rep.Footer;
                        foreach (XmlElement el in band.SelectNodes("Line")) lines.Add(ReadLine(el, 9f));
                    }
                    else if (band.Name == "GroupHeader") rep.Group = ReadLine(band, rep.TableSize);
                    else if (band.Name == "Table")
                    {
                        if (band.HasAttribute("Size")) rep.TableSize = ReadFloat(band, "Size", 8f);
                        foreach (XmlElement el in band.SelectNodes("Column"))
                        {
                            ClassColumn col = new ClassColumn();
                            col.Field = el.GetAttribute("Field");
                            col.Title = el.GetAttribute("Title");
                            col.Default = el.GetAttribute("Default");
                            col.Width = ReadFloat(el, "Width", 1f);
                            col.Align = ReadAlign(el);
                            rep.Columns.Add(col);
                        }
                    }
                }
                return rep;
            }
            catch
            {
                return null;
            }
        }

        private static ClassLine ReadLine(XmlElement el, float size)
        {
            ClassLine line = new ClassLine();
            line.Text = el.InnerText.Trim();
            line.Size = ReadFloat(el, "Size", size);
            line.Bold = el.GetAttribute("Bold").ToLower() == "true";
            line.Align = ReadAlign(el);
            return line;
        }

        private static float ReadFloat(XmlElement el, string name, float def)
        {
            if (!el.HasAttribute(name)) return def;
            return float.Parse(el.GetAttribute(name), System.Globalization.CultureInfo.InvariantCulture);
        }

        private static StringAlignment ReadAlign(XmlElement el)
        {
            switch (el.GetAttribute("Align").ToLower())
            {
                case "center": return StringAlignment.Center;
                case "right": return StringAlignment.Far;
                default: return StringAlignment.Near;
            }
        }
    }
}
