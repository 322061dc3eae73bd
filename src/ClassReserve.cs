/*
 * Describes a reservation: its dates, a short number and note, a state, a count of positions and a
 * linked order. Text setters cut input to a fixed length. The state is a plain integer turned into
 * text by the static GetStateName, which also serves callers that list the states through
 * GetStatesCount.
 */
using System;
using System.Collections.Generic;

namespace Comp
{
    public class ClassReserve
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

        private DateTime _Data;
        public DateTime Data
        {
            get { return _Data; }
            set { _Data = value; }
        }

        private string _Num;
        public string Num
        {
            get { return _Num; }
            // Cuts the number to its first 10 characters, so "ABCDEFGHIJKL" is stored as
            // "ABCDEFGHIJ". The value must not be null, because its Length is read; Note follows
            // the same rule with 30 characters.
            set { _Num = value; if (_Num.Length > 10) { _Num = _Num.Remove(10); } }
        }

        private DateTime _DataEnd;
        public DateTime DataEnd
        {
            get { return _DataEnd; }
            set { _DataEnd = value; }
        }

        private int _State;
        public int State
        {
            get { return _State; }
            set { _State = value; }
        }

        private string _Note;
        public string Note
        {
            get { return _Note; }
            set { _Note = value; if (_Note.Length > 30) { _Note = _Note.Remove(30); } }
        }

        private int _PosQty;
        public int PosQty
        {
            get { return _PosQty; }
            set { _PosQty = value; }
        }

        /// <summary>
        /// States are numbered from 1 up to this count; 1 and 2 are the only values with a name.
        /// </summary>
        public static int GetStatesCount()
        {
            return 2;
        }

        public static string GetStateName(int N)
        {
            switch (N)
            {
                case 1:
                    return ClassLoc.St("Активен|Active");
                case 2:
                    return ClassLoc.St("Отменен|Cancel");
                // Any other number, including 0, gives an empty string.
                default:
                    return "";
            }
        }

        public string sState
        {
            get
            {
                return GetStateName(_State);
            }
        }

        private ClassKit _Order;
        public ClassKit Order
        {
            get { return _Order; }
            set { _Order = value; }
        }

        public string OrderName 
        {
            get
            {
                // An order with ID 0 shows as no order at all.
                if (_Order.ID == 0)
                {
                    return "";
                }
                return _Order.Name;
            }
        }

        public ClassReserve()
        {
            _SN = 0;
            _ID = 0;
            // Both dates start at today's date with no time part, and the state starts at 1.
            _Data = DateTime.Now.Date;
            _Num = "";
            _DataEnd = DateTime.Now.Date;
            _State = 1;
            _Note = "";
            _PosQty = 0;
            _Order = new ClassKit();
        }
    }
}
