/*
 * Places a product at one spot in a product structure, with its parent ID and the quantity it
 * takes under that parent. The name, description and FullName are read from the linked product
 * each time.
 */
using System;

using System.ComponentModel;

namespace Comp
{
    public class ClassStructure: GlobalizedObject
    {
        private int _ID;
        [Browsable(false)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private int _ParentID;
        [Browsable(false)]
        public int ParentID
        {
            get { return _ParentID; }
            set { _ParentID = value; }
        }

        private int _Qty;
        public int Qty
        {
            get { return _Qty; }
            // Any value below 1 is stored as 1. The constructor writes the field directly, so a
            // fresh item has Qty 0 until it is set.
            set { _Qty = value; if (_Qty < 1) { _Qty = 1; } }
        }

        private ClassProduct _Product;
        [Browsable(false)]
        public ClassProduct Product
        {
            get { return _Product; }
            set { _Product = value; }
        }

        public string Name
        {
            get { return _Product.Name; }
        }

        public string Description
        {
            get { return _Product.Description; }
        }

        [Browsable(false)]
        public string FullName 
        {
            get
            {
                string st = _Product.Name;
                if (_Product.Description.Trim().Length > 0)
                {
                    st += " : " + _Product.Description;
                }
                // The quantity suffix appears only for items with a parent. A product "Board" with
                // a blank description, ParentID 5 and Qty 3 reads "Board [3 " plus the localized
                // unit text and "]".
                if (_ParentID > 0)
                {
                    st += " [" + _Qty + " " + ClassLoc.St("шт|pcs") + "]";
                }
                return st; 
            }
        }

        public ClassStructure()
        {
            _ID = 0;
            _ParentID = 0;
            _Qty = 0;
            _Product = new ClassProduct();
        }
    }
}
