/*
 * Writes a list of objects to a delimited text file the user picks, one object per line. The grid
 * overload turns the visible columns of a DataGridView into a list of property names, in column
 * order, and hands off to the list overload. That overload matches the names against the
 * properties of the first object's type. Only properties of type Boolean, DateTime, Int32, Single
 * or String become columns. The separator, and whether a header line is written, come from
 * FormMain.Conf.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Reflection;

namespace Comp
{
    public class ClassExport
    {
        public static bool Save(List<Object> objList, DataGridView grid )
        {
            List<string> propList = new List<string>();
            // Hidden columns are left out, so the export follows what the user sees; a column
            // whose DataPropertyName matches no property is dropped later.
            for (int v = 0; v < grid.Columns.Count; v++)
                if (grid.Columns[v].Visible)
                    propList.Add(grid.Columns[v].DataPropertyName);
            return Save(objList, propList);
        }

        public static bool Save(List<Object> objList, List<string> propList)     // objList - список объектов для экспорта, propList - отображаемые в объекте свойства
        {
            // An empty list returns false before any dialog opens, since the first object is
            // needed to find the property set.
            if (objList.Count == 0)
                return false;

            string FullPath = "Export";

            // FullPath goes in by ref as the default name so the dialog call can put the chosen
            // path in its place; a false result means nothing is written.
            if( !ClassCSV.SelectSaveFile(ref FullPath)) return false;

            StreamWriter sw = null;
            try
            {
                // Overwrites any existing file, since append is false, and writes in
                // Encoding.Default, the system's default code page.
                sw = new StreamWriter(FullPath, false, Encoding.Default);
                sw.AutoFlush = true;
                // All rows are read through the properties of the first object's type; a later
                // object of another type makes GetValue throw, which the catch turns into false.
                Type objType = objList[0].GetType();
                PropertyInfo[] propInfo = objType.GetProperties();
                List<PropertyInfo> propInfoDataGrid = new List<PropertyInfo>();
                string line = "";
                // Columns follow the order of propList, not the order of the class, and a name
                // with no matching property or with an unsupported type is dropped. With separator
                // ; and names Name, Photo, Qty, where Photo is an Image, the header becomes
                // Name;Qty.
                for (int v = 0; v < propList.Count; v++)                        // Наименования колонок (свойств)
                    for (int i = 0; i < propInfo.Length; i++)
                        if (propList[v] == propInfo[i].Name)
                        {
                            Type propType = propInfo[i].PropertyType;
                            if ( propType.Name == "Boolean" || 
                                propType.Name == "DateTime" ||
                                propType.Name == "Int32" ||
                                propType.Name == "Single" ||
                                propType.Name == "String")
                            {
                                if (line != "")
                                    line += FormMain.Conf.SymbolCSV;
                                line += propInfo[i].Name;
                                propInfoDataGrid.Add(propInfo[i]);
                            }
                            // Ends the search for this name once a property matched, whether or
                            // not its type was kept.
                            break;
                        }
                if (FormMain.Conf.ExportColNames)
                    sw.WriteLine(line);
                for (int i = 0; i < objList.Count; i++)                         // Значения
                {
                    line = "";
                    for (int j = 0; j < propInfoDataGrid.Count; j++)
                    {
                        if (j > 0)
                            line += FormMain.Conf.SymbolCSV;
                        // A null property value throws on ToString, and the whole export then
                        // returns false.
                        string s = propInfoDataGrid[j].GetValue(objList[i], null).ToString();
                        // Any value that has a quote is wrapped, its quotes doubled: say "5" becomes """5""".
                        line += ClassCSV.Field(s, FormMain.Conf.SymbolCSV);
                    }
                    sw.WriteLine(line);
                }

                sw.Close();
            }
            catch
            {
                // Файл, открытый до ошибки, закрывается
                if (sw != null) sw.Close();
                // Any failure closes the writer and returns false; lines already written stay in
                // the file.
                return false;
            }
            return true;
        }
    }
}
