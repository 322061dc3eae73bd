/*
 * Describes a unit of measure: a name kept to 20 characters, a symbol kept to 5, and a factor that
 * starts at 1. In a property grid the ID shows read-only and the factor is hidden.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace Comp
{
    public class ClassUnit
    {
        private int _ID;
        [ReadOnly(true)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private string _Name;
        public string Name
        {
            get { return _Name; }
            set { _Name = value; if (_Name.Length > 20) { _Name = _Name.Remove(20); } }
        }

        private string _Symbol;
        public string Symbol
        {
            get { return _Symbol; }
            set { _Symbol = value; if (_Symbol.Length > 5) { _Symbol = _Symbol.Remove(5); } }
        }

        private int _Koef;
        [Browsable(false)]
        public int Koef
        {
            get { return _Koef; }
            set { _Koef = value; }
        }

        public ClassUnit()
        {
            _ID = 0;
            // The constructor sets the name directly, so the 20-character cut does not apply to
            // the default.
            _Name = ClassLoc.St("Новая ЕИ|New UOM");
            _Symbol = "";
            _Koef = 1;
        }
    }
}
