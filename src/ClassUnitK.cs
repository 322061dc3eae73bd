/*
 * Pairs a base unit with an alternative unit and an integer factor between them that starts at 1,
 * and exposes both unit names for display. The name getters read the linked units each time. The
 * constructor gives both links a blank ClassUnit so the names can be read before real units are
 * set.
 */
namespace Comp
{
    public class ClassUnitK
    {
        private int _SN;
        public int SN
        {
            get { return _SN; }
            set { _SN = value; }
        }

        private int _ID;
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private ClassUnit _BaseUnit;
        public ClassUnit BaseUnit
        {
            get { return _BaseUnit; }
            set { _BaseUnit = value; }
        }

        private int _Koef;
        public int Koef
        {
            get { return _Koef; }
            set { _Koef = value; }
        }

        private ClassUnit _AltUnit;
        public ClassUnit AltUnit
        {
            get { return _AltUnit; }
            set { _AltUnit = value; }
        }

        public string BaseUnitName
        {
            get { return _BaseUnit.Name; }
        }

        public string AltUnitName
        {
            get { return _AltUnit.Name; }
        }

        public ClassUnitK()
        {
            _SN = 0;
            _ID = 0;
            _BaseUnit = new ClassUnit();
            _Koef = 1;
            _AltUnit = new ClassUnit();
        }
    }
}
