/*
 * Holds a currency's ID, name, symbol and code. The setters cut each text to a fixed length: Name
 * to 20 characters, Symbol and Code to 3.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace Comp
{
    public class ClassCurrency
    {
        private int _ID;
        private string _Name;
        private string _Symbol;
        private string _Code;


        /// <summary>
        /// Marks ID as not editable in property-grid style editors; code can still set it.
        /// </summary>
        [ReadOnly(true)]
        public int ID
        {
            get
            {
                return _ID;
            }
            set
            {
                _ID = value;
            }
        }

        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
                // value must not be null, since its Length is read. A longer name keeps only its
                // first 20 characters.
                if (_Name.Length > 20)
                {
                    _Name = _Name.Remove(20);
                }
            }
        }

        public string Symbol
        {
            get
            {
                return _Symbol;
            }
            set
            {
                _Symbol = value;
                // Truncation example: EURO becomes EUR. The same rule applies to Code below.
                if (_Symbol.Length > 3)
                {
                    _Symbol = _Symbol.Remove(3);
                }
            }
        }

        public string Code
        {
            get
            {
                return _Code;
            }
            set
            {
                _Code = value;
                if (_Code.Length > 3)
                {
                    _Code = _Code.Remove(3);
                }
            }
        }


        /// <summary>
        /// Writes the fields directly, bypassing the truncating setters; the defaults already fit
        /// the limits.
        /// </summary>
        public ClassCurrency()
        {
            _ID = 0;
            _Name = ClassLoc.St("Новая валюта|New Currency");
            _Symbol = "AAA";
            _Code = "000";
        }
        
    }
}
