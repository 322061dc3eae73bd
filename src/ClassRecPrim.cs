/*
 * Carries one row of aggregated figures for a component as plain settable fields: names, counts
 * and sums coming in and going out, plus vendor and unit text. Nothing here computes or checks a
 * value, so whoever fills the row must set each field. The constructor starts strings at empty and
 * numbers at zero, so a partly filled row never holds null text.
 */
namespace Comp
{
    public class ClassRecPrim
    {
        private int _SN;
        public int SN
        {
            get { return _SN; }
            set { _SN = value; }
        }

        private string _CompName;
        public string CompName
        {
            get { return _CompName; }
            set { _CompName = value; }
        }

        private string _BodyName;
        public string BodyName
        {
            get { return _BodyName; }
            set { _BodyName = value; }
        }

        private string _ProductName;
        public string ProductName
        {
            get { return _ProductName; }
            set { _ProductName = value; }
        }

        private string _Position;
        public string Position
        {
            get { return _Position; }
            set { _Position = value; }
        }

        private int _Products;
        public int Products
        {
            get { return _Products; }
            set { _Products = value; }
        }

        /// <summary>
        /// Count is stored apart from CountIn and CountOut, and the class keeps no relation between
        /// them; a caller that changes one must set the others itself.
        /// </summary>
        private int _Count;
        public int Count
        {
            get { return _Count; }
            set { _Count = value; }
        }

        private int _CountIn;
        public int CountIn
        {
            get { return _CountIn; }
            set { _CountIn = value; }
        }

        private int _CountOut;
        public int CountOut
        {
            get { return _CountOut; }
            set { _CountOut = value; }
        }

        /// <summary>
        /// The sums are float, so large totals lose precision beyond about seven significant
        /// digits.
        /// </summary>
        private float _SummaIn;
        public float SummaIn
        {
            get { return _SummaIn; }
            set { _SummaIn = value; }
        }

        private float _SummaOut;
        public float SummaOut
        {
            get { return _SummaOut; }
            set { _SummaOut = value; }
        }

        private string _VendorName;
        public string VendorName
        {
            get { return _VendorName; }
            set { _VendorName = value; }
        }

        private string _sUnit;
        public string sUnit
        {
            get { return _sUnit; }
            set { _sUnit = value; }
        }

        public ClassRecPrim()
        {
            _SN = 0;
            _BodyName = "";
            _CompName = "";
            _ProductName = "";
            _Position = "";
            _Products = 0;
            _Count = 0;
            _CountIn = 0;
            _CountOut = 0;
            _SummaIn = 0f;
            _SummaOut = 0f;
            _VendorName = "";
            _sUnit = "";
        }
    }
}
