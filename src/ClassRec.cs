/*
 * Holds one line of a stock movement: a quantity and price of a component, tied to a document,
 * currency, unit, store and event kind. Most read-only properties are worked out from these fields
 * on each read, either by arithmetic on Num, Price and TaxRate or by passing through to the linked
 * objects. A record is filled through its setters and then read for display. The constructor gives
 * every link a blank object, and the pass-through getters depend on that.
 */
using System;

namespace Comp
{
    public class ClassRec
    {
        public int TaxVariant{get; set;}

        public enum enumEvent
        {
            None = 0,
            Receipt = 1,
            Issue = 2,
            Restock = 3
        }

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

        private int _Num;
        public int Num
        {
            get { return _Num; }
            set { _Num = value; }
        }

        private float _Price;
        public float Price
        {
            get { return _Price; }
            set { _Price = value; }
        }

        /// <summary>
        /// Computed in float from the int quantity and float price on every read and never stored;
        /// Num 3 and Price 2.5 give 7.5.
        /// </summary>
        public float Summa { get { return _Num * _Price; } }

        public string sPrice
        {
            // Formats with two decimals using the current culture's separator, so 2.5 reads as
            // "2.50" or "2,50".
            get { return _Price.ToString("0.00"); }
        }

        public string sSumma
        {
            get { return (_Num * _Price).ToString("0.00"); }
        }

        private ClassDoc _Doc;
        /// <summary>
        /// Left out of XML serialization, so a deserialized record holds the blank document its
        /// constructor made, and DT, Data, DocNumber and VendorName read from that blank document
        /// until Doc is set.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public ClassDoc Doc
        {
            get { return _Doc; }
            set { _Doc = value; }
        }

        /// <summary>
        /// These pass-through getters read the component on every call instead of copying its
        /// values, so they follow later changes to Comp.
        /// </summary>
        public string CompName
        {
            get { return _Comp.Name; }
        }

        public string CompCode
        {
            get { return _Comp.Code; }
        }

        public string BodyName
        {
            get { return _Comp.BodyName; }
        }

        public string Manufact
        {
            get { return _Comp.ManufactName; }
        }

        public string StoreName
        {
            get { return _Comp.StoreName; }
        }

        public DateTime DT
        {
            get { return _Doc.Data; }
        }

        /// <summary>
        /// Drops the time part of the document timestamp, while DT returns it whole.
        /// </summary>
        public DateTime Data
        {
            get { return _Doc.Data.Date; }
        }

        public string DocNumber
        {
            get { return _Doc.DocN; }
        }

        public string VendorName
        {
            get { return _Doc.ProviderName; }
        }

        public string sUnit
        {
            get { return _Comp.sUnit; }
        }

        public string sVAT
        {
            // VAT is the net amount times TaxRate percent: Num 3, Price 2.5 and TaxRate 20 give
            // 7.5 * 20 / 100 = "1.50". TaxRate is an int, so a fractional rate cannot be held.
            get { return (_Num * _Price * _TaxRate / 100f).ToString("0.00"); }
        }

        public string sGrossAmount
        {
            // Gross repeats the net and VAT arithmetic instead of adding the rounded strings, so
            // the same numbers give 7.5 + 1.5 = "9.00".
            get { return (_Num * _Price + _Num * _Price * _TaxRate / 100f).ToString("0.00"); }
        }

        public string EventName
        {
            get
            {
                // None and any value outside the enum fall to the default and give an empty
                // string; each listed case passes a two-part text to ClassLoc.St.
                switch (_EventCode)
                {
                    case enumEvent.Receipt:
                        return ClassLoc.St("Приход|Receipt");
                    case enumEvent.Issue:
                        return ClassLoc.St("Расход|Issue");
                    case enumEvent.Restock:
                        return ClassLoc.St("Возврат|Restock");
                    default:
                        return "";
                }
            }
        }

        private string _UserName;
        public string UserName
        {
            get { return _UserName; }
            set { _UserName = value; }
        }

        private enumEvent _EventCode;
        public enumEvent EventCode
        {
            get { return _EventCode; }
            set { _EventCode = value; }
        }

        private ClassComponentEx _Comp;
        public ClassComponentEx Comp
        {
            get { return _Comp; }
            set { _Comp = value; }
        }

        private int _Qty;
        public int Qty
        {
            get { return _Qty; }
            set { _Qty = value; }
        }

        private ClassCurrency _Curr;
        public ClassCurrency Curr
        {
            get { return _Curr; }
            set { _Curr = value; }
        }

        public string CurrSymbol
        {
            get
            {
                // A currency with ID 0 falls back to the symbol of the base currency held by
                // FormMain.DBase.
                if (_Curr.ID != 0)
                {
                    return _Curr.Symbol;
                }
                return FormMain.DBase.BaseCurrency.Symbol; 
            }
        }

        private int _TaxRate;
        public int TaxRate
        {
            get { return _TaxRate; }
            set { _TaxRate = value; }
        }

        private ClassUnit _Unit;
        public ClassUnit Unit
        {
            get { return _Unit; }
            set { _Unit = value; }
        }

        public string UnitSymbol
        {
            // A unit with ID 0 gives an empty string instead of its own symbol.
            get { if (_Unit.ID != 0) { return _Unit.Symbol; } else return ""; }
        }

        private ClassStore _Store;
        public ClassStore Store
        {
            get { return _Store; }
            set { _Store = value; }
        }

        public string StoreName2
        {
            // A store with ID 0 gives an empty string, unlike StoreName, which reads the
            // component's store text.
            get { if (_Store.ID != 0) { return _Store.Name; } else return ""; }
        }

        /// <summary>
        /// Every reference field gets a fresh object so the pass-through getters can be read before
        /// anything is assigned; a setter given null brings back a NullReferenceException on those
        /// reads.
        /// </summary>
        public ClassRec()
        {
            _SN = 0;
            _ID = 0;
            _Num = 0;
            _Price = 0f;
            _Doc = new ClassDoc();
            _Comp = new ClassComponentEx();
            _UserName = "";
            _EventCode = enumEvent.None;
            _Qty = 0;
            _Curr = new ClassCurrency();
            _TaxRate = 0;
            _Unit = new ClassUnit();
            _Store = new ClassStore();
        }
    }
}
