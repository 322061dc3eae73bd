/*
 * Saves and restores form layout between runs: position, size, splitter distances and grid column
 * settings, stored as XML in CompUI.xml in the application's startup folder. AdjustForm hooks a
 * form's Load and FormClosing events. On load the file is read again, and the form's entry is
 * found by form name and applied. On closing, the current layout is written back into that entry
 * and the whole file is saved. Two static fields carry state from LoadForm to LoadColumns within
 * one load, so the two must run in that order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Xml.Serialization;

using System.IO;

using System.Windows.Forms;

namespace Comp
{
    public class ClassUI
    {
        private const string FileName = "CompUI.xml";
        /// <summary>
        /// Holds every saved form entry; the static constructor starts it empty so lookups work
        /// before any file is read.
        /// </summary>
        public static ClassForms UI { get; set; }

        static ClassUI()
        {
            UI = new ClassForms();
        }

        public static bool Load()
        {
            // With no file, the method returns false and leaves UI as it was.
            if (!File.Exists(Application.StartupPath + "\\" + FileName))
            {
                return false;
            }

            XmlSerializer serializer = new XmlSerializer(typeof(ClassForms));
            TextReader reader = new StreamReader(Application.StartupPath + "\\" + FileName);
            // A parse error is swallowed and UI keeps its earlier value; the method still returns
            // true.
            try
            {
                UI = serializer.Deserialize(reader) as ClassForms;
            }
            catch
            {
            }
            reader.Close();

            // The as cast gives null when the result is not a ClassForms, and an empty collection
            // then replaces it.
            if (UI == null)
            {
                UI = new ClassForms();
            }
            return true;
        }

        public static bool Save()
        {
            // Any failure while creating, writing or closing the file returns false instead of
            // throwing.
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(ClassForms));
                TextWriter writer = new StreamWriter(Application.StartupPath + "\\" + FileName);
                serializer.Serialize(writer, UI);
                writer.Close();
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// FindControls sets this to each grid it meets, so it ends on the last grid, and only that
        /// grid's columns are restored on load.
        /// </summary>
        private static DataGridView pGridLoaded;
        private static void FindControls(Control.ControlCollection Controls, List<SplitContainer> Splitters, List<ClassColumn> Columns)
        {
            // Walks the control tree depth-first, adding every splitter and the columns of every
            // grid to the caller's lists.
            foreach (Control ctrl in Controls)
            {
                if (ctrl is SplitContainer)
                {
                    SplitContainer split = ctrl as SplitContainer;
                    if (split != null) Splitters.Add(split);
                }
                if (ctrl is DataGridView)
                {
                    DataGridView grid = ctrl as DataGridView;
                    if (grid != null)
                    {
                        pGridLoaded = grid;
                        foreach (DataGridViewColumn col in grid.Columns)
                        {
                            ClassColumn cls = new ClassColumn();
                            cls.Name = col.Name;
                            cls.Width = col.Width;
                            cls.DisplayIndex = col.DisplayIndex;
                            cls.Visible = col.Visible;
                            Columns.Add(cls);
                        }
                    }
                }
                if (ctrl.HasChildren)
                {
                    FindControls(ctrl.Controls, Splitters, Columns);
                }
            }
        }

        private static ClassForm FindForm(Form obj)
        {
            // Returns the first saved entry whose name equals the form's Name, or null when there
            // is none.
            for (int i = 0; i < UI.Forms.Count; i++)
            {
                if (UI.Forms[i].Name == obj.Name)
                {
                    return UI.Forms[i];
                }
            }
            return null;
        }

        /// <summary>
        /// LoadForm sets this to the matched entry, or to null when the form has none, and
        /// LoadColumns reads it.
        /// </summary>
        private static ClassForm pFormLoaded;
        private static void LoadColumns(DataGridView grid)
        {
            // Returning here also covers a pGridLoaded left over from an earlier form, since
            // LoadForm clears that field only after it finds an entry.
            if (pFormLoaded == null)
            {
                return;
            }

            foreach (DataGridViewColumn col in grid.Columns)
            {
                for (int i = 0; i < pFormLoaded.Columns.Count; i++)
                {
                    if (col.Name == pFormLoaded.Columns[i].Name)
                    {
                        col.Visible = pFormLoaded.Columns[i].Visible;
                        col.Width = pFormLoaded.Columns[i].Width;
                        // A saved position past the end is clamped to the last one: saved index 7
                        // on a grid of 5 columns becomes 4. Grid columns with no saved entry keep
                        // their current settings.
                        if (pFormLoaded.Columns[i].DisplayIndex < grid.Columns.Count)
                        {
                            col.DisplayIndex = pFormLoaded.Columns[i].DisplayIndex;
                        }
                        else
                        {
                            col.DisplayIndex = grid.Columns.Count - 1;
                        }
                        break;
                    }
                }
            }
        }

        // Колонки таблицы: имя, заголовок, свойство, ширина
        public static void SetColumns(DataGridView g, string[,] cols)
        {
            // Automatic columns are turned off so a bound source shows only these. The width text
            // goes through int.Parse, which throws FormatException on anything but a whole number.
            g.AutoGenerateColumns = false;
            g.RowHeadersVisible = false;
            for (int i = 0; i < cols.GetLength(0); i++)
            {
                g.Columns.Add(cols[i, 0], cols[i, 1]);
                g.Columns[cols[i, 0]].DataPropertyName = cols[i, 2];
                g.Columns[cols[i, 0]].Width = int.Parse(cols[i, 3]);
            }
        }

        public static void AdjustForm(Form obj)
        {
            obj.Load += new EventHandler(obj_Load);
            obj.FormClosing += new FormClosingEventHandler(obj_FormClosing);
        }

        private static void LoadForm(Form obj)
        {
            // Reloads the file on each form load, replacing UI with its contents.
            Load();

            ClassForm frm = FindForm(obj);
            if (frm == null)
            {
                pFormLoaded = null;
                return;
            }

            obj.Left = frm.Left;
            obj.Top = frm.Top;
            obj.Width = frm.Width;
            obj.Height = frm.Height;

            List<SplitContainer> ctrlSplit = new List<SplitContainer>();
            List<ClassColumn> Columns = new List<ClassColumn>();
            pGridLoaded = null;

            FindControls(obj.Controls, ctrlSplit, Columns);

            foreach (SplitContainer spl in ctrlSplit)
            {
                // A stored distance of 0 or less is skipped, and every splitter of one orientation
                // receives the same stored distance.
                if (spl.Orientation == Orientation.Horizontal && frm.SplitDistH > 0)
                {
                    spl.SplitterDistance = frm.SplitDistH;
                }
                if (spl.Orientation == Orientation.Vertical && frm.SplitDistV > 0)
                {
                    spl.SplitterDistance = frm.SplitDistV;
                }
            }
            pFormLoaded = frm;
        }

        static void obj_Load(object sender, EventArgs e)
        {
            LoadForm((Form)sender);
            if (pGridLoaded != null)
            {
                LoadColumns(pGridLoaded);
            }
        }

        static void obj_FormClosing(object sender, FormClosingEventArgs e)
        {
            SaveForm((Form)sender);
        }

        private static void SaveForm(Form obj)
        {
            ClassForm frm = FindForm(obj);
            bool isNew = frm == null;
            if (frm == null)
            {
                frm = new ClassForm();
                frm.Name = obj.Name;
                UI.Forms.Add(frm);
            }

            // A form closed minimized or maximized keeps the saved place and size of its normal
            // window; only a new entry takes the current ones.
            if (isNew || obj.WindowState == FormWindowState.Normal)
            {
                frm.Left = obj.Left;
                frm.Top = obj.Top;
                frm.Width = obj.Width;
                frm.Height = obj.Height;
            }

            List<SplitContainer> ctrlSplit = new List<SplitContainer>();
            List<ClassColumn> Columns = new List<ClassColumn>();

            FindControls(obj.Controls, ctrlSplit, Columns);

            // Only one distance per orientation is kept, so when there are several splitters of
            // one kind, the last one found wins.
            foreach (SplitContainer spl in ctrlSplit)
            {
                if (spl.Orientation == Orientation.Horizontal)
                {
                    frm.SplitDistH = spl.SplitterDistance;
                }
                if (spl.Orientation == Orientation.Vertical)
                {
                    frm.SplitDistV = spl.SplitterDistance;
                }
            }

            // The column list is replaced as a whole and holds the columns of every grid on the
            // form.
            frm.Columns = Columns;

            // save
            Save();
        }
    }
}
