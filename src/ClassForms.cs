/*
 * Describes saved window layouts: each form has a name, position, size, two splitter distances and
 * its columns, and ClassForms holds the list of forms and an interface language number.
 */
using System.Collections.Generic;

namespace Comp
{
    public class ClassForm
    {
        public string Name { get; set; }
        public int Left { get; set; }
        public int Top { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public int SplitDistH { get; set; }
        public int SplitDistV { get; set; }
        /// <summary>
        /// A public field, not a property, and nothing in this class creates it, so whoever builds
        /// a ClassForm must assign the list before using it.
        /// </summary>
        public List<ClassColumn> Columns;

    }

    public class ClassForms
    {
        public List<ClassForm> Forms;                       // Формы окна
        public int Lang { get; set; }                       // Языки интерфейса

        public ClassForms()
        {
            // Only the form list is created; Lang stays 0 until set.
            Forms = new List<ClassForm>();
        }
    }
}
