/*
 * Models an order with a name, date, customer, description and a list of product parties. Setting
 * the name or description truncates it to a fixed length. GetComps builds the order's total
 * component list from the database through FormMain.DBase. It loads the order's complexes, scales
 * each product's component counts by the complex count, merges entries with the same ID and sorts
 * them by name.
 */
namespace Comp
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;

    public class ClassKit
    {
        private int _ID;
        private int _SN;
        private string _Name;
        private DateTime _Data;
        private ClassProvider _Customer;
        private string _Description;

        private List<ClassParty> _Parties;

        public int SN
        {
            get { return _SN; }
            set { _SN = value; }
        }

        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        /// <summary>
        /// The value must not be null. Text over 50 characters keeps its first 50; for example, a
        /// 60-character name is cut to 50.
        /// </summary>
        public string Name
        {
            get { return _Name; }
            set
            {
                _Name = value;
                if (_Name.Length > 50)
                {
                    _Name = _Name.Remove(50);
                }
            }
        }

        public DateTime Data
        {
            get { return _Data; }
            set { _Data = value; }
        }

        public ClassProvider Customer
        {
            get { return _Customer; }
            set { _Customer = value; }
        }

        /// <summary>
        /// The same rule applies here with a limit of 100 characters, and null is not accepted.
        /// </summary>
        public string Description
        {
            get { return _Description; }
            set
            {
                _Description = value;
                if (_Description.Length > 100)
                {
                    _Description = _Description.Remove(100);
                }
            }
        }

        /// <summary>
        /// Returns an empty string while the customer's ID is 0, meaning no customer has been
        /// chosen.
        /// </summary>
        public string CustomerName
        {
            get
            {
                if (_Customer.ID != 0)
                {
                    return _Customer.Name;
                }
                return "";
            }
        }

        public List<ClassParty> Parties
        {
            get { return _Parties; }
        }

        /// <summary>
        /// A new order gets ID 0, today's date without time, a localized default name and an empty
        /// customer.
        /// </summary>
        public ClassKit()
        {
            _SN = 0;
            _ID = 0;
            _Name = ClassLoc.St("Новый заказ|New Order");
            _Data = DateTime.Now.Date;
            _Customer = new ClassProvider();
            _Description = "";
            _Parties = new List<ClassParty>();
        }

        /// <summary>
        /// Keeps the first object seen for each ID and adds the Num of later duplicates to it,
        /// changing that object in place. Example: ID 5 with 2 and ID 5 with 3 become one entry
        /// with 5.
        /// </summary>
        private List<ClassComponentEx> MergeDuplicates(List<ClassComponentEx> Comps)
        {
            List<ClassComponentEx> merged = new List<ClassComponentEx>();
            foreach (ClassComponentEx item in Comps)
            {
                bool found = false;
                foreach (ClassComponentEx cur in merged)
                {
                    if (item.ID == cur.ID)
                    {
                        found = true;
                        cur.Num += item.Num;
                        break;
                    }
                }
                if (!found)
                {
                    merged.Add(item);
                }
            }
            return merged;
        }

        /// <summary>
        /// Example: a complex with Num 4 whose product lists component 7 twice gives one entry for
        /// 7 with the summed and scaled count. An order with no complexes returns an empty list.
        /// </summary>
        public List<ClassComponentEx> GetComps()
        {
            List<ClassComponentEx> comps = new List<ClassComponentEx>();
            BindingList<ClassComplex> complexes = new BindingList<ClassComplex>();
            FormMain.DBase.ComplexLoad(_ID, complexes);
            foreach (var complex in complexes)
            {
                List<ClassComponentEx> productComps = complex.Product.GetESI_Comps();
                foreach (ClassComponentEx comp in productComps)
                {
                    // The scaling is applied to the objects GetESI_Comps returned, before they are
                    // merged.
                    comp.Num *= complex.Num;
                }
                comps.AddRange(productComps);
            }
            comps = MergeDuplicates(comps);
            return comps.OrderBy(x => x.Name).ToList();
        }
    }

    /// <summary>
    /// Партия изделий в заказе: изделие и количество.
    /// </summary>
    public class ClassParty
    {
        private ClassProduct _Product;
        private int _Size;

        public ClassProduct Product { get { return _Product; } }
        public int Size { get { return _Size; } set { _Size = value; } }

        public ClassParty(ClassProduct objProduct, int size)
        {
            _Product = objProduct;
            _Size = size;
        }
    }
}
