/*
 * Describes one storage place in a tree of stores: a parent link, a name kept to 20 characters, a
 * description, a volume and two flags. The System.ComponentModel attributes set the flags and the
 * hidden IDs up for display in a property grid.
 */
using System.Collections.Generic;

using System.ComponentModel;

namespace Comp
{
    public class ClassStore: GlobalizedObject
    {
        private int _ID;
        /// <summary>
        /// Browsable(false) keeps the ID and the parent link out of a property grid, so only code
        /// can change them.
        /// </summary>
        [Browsable(false)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private int _Parent;
        [Browsable(false)]
        public int Parent
        {
            get { return _Parent; }
            set { _Parent = value; }
        }

        private string _Name;
        public string Name
        {
            get { return _Name; }
            set { _Name = value; if (_Name.Length > 20) { _Name = _Name.Remove(20); } }
        }

        private string _Description;
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        private int _Volume;
        public int Volume
        {
            get { return _Volume; }
            set { _Volume = value; }
        }

        private bool _Full;
        [TypeConverter(typeof(ClassConvertBool))]
        public bool Full
        {
            get { return _Full; }
            set { _Full = value; }
        }

        private bool _Block;
        [TypeConverter(typeof(ClassConvertBool))]
        public bool Block
        {
            get { return _Block; }
            set { _Block = value; }
        }

        public ClassStore()
        {
            _ID = 0;
            _Parent = 0;
            // A new store takes its name from ClassLoc.Str. This line bypasses the Name setter, so
            // the 20-character cut does not apply to the default.
            _Name = ClassLoc.Str("NewStorage"); 
            _Description = "";
            _Volume = 0;
            _Full = false;
            _Block = false;
        }
    }
}
