/*
 * Links a quantity of a stock item to a reservation as one line of it. The read-only properties
 * are shortcuts that read the linked ClassReserve and ClassComponentEx each time, so they reflect
 * later changes to those objects. The constructor supplies blank ones so the shortcuts can be read
 * before real objects are set.
 */
using System;

namespace Comp
{
    public class ClassResItem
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

        private ClassReserve _Reserve;
        public ClassReserve Reserve
        {
            get { return _Reserve; }
            set { _Reserve = value; }
        }

        private ClassComponentEx _Stock;
        public ClassComponentEx Stock
        {
            get { return _Stock; }
            set { _Stock = value; }
        }

        private int _Qty;
        public int Qty
        {
            get { return _Qty; }
            set { _Qty = value; }
        }

        public string CompName
        {
            get { return _Stock.Name; }
        }

        public string sUnit
        {
            get { return _Stock.sUnit; }
        }

        public string StoreName
        {
            get { return _Stock.StoreName; }
        }

        public DateTime ReserveData
        {
            get { return _Reserve.Data; }
        }

        public string ReserveNum
        {
            get { return _Reserve.Num; }
        }

        public DateTime ReserveDataEnd
        {
            get { return _Reserve.DataEnd; }
        }

        /// <summary>
        /// The state text comes from the reservation's own mapping and is an empty string for a
        /// state with no name.
        /// </summary>
        public string StateName 
        {
            get { return _Reserve.sState; }
        }

        public ClassResItem()
        {
            _SN = 0;
            _ID = 0;
            _Reserve = new ClassReserve();
            _Stock = new ClassComponentEx();
            _Qty = 0;
        }
    }
}
