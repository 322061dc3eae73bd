/*
 * Holds the data objects for components, packages, bills of materials, production batches and
 * substitute parts, plus ClassAuto, which plans stock issues for one BOM line. Constructors create
 * empty nested objects so that name properties can read them, and a nested object whose ID is zero
 * is shown as an empty string or a placeholder instead of a name. ClassAuto.Find loads stock rows
 * through FormMain.DBase and, when stock is short, tries substitutes loaded as ClassAlt rows,
 * turning the chosen stock into ClassRec issue records. ClassBatch.Calc builds one ClassBatchPos
 * per component of its product and fills quantities from the database, and each position then
 * derives how much is still needed and how much must be ordered.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Comp
{
    /// <summary>
    /// One substitution row: AltComp may stand in for BaseComp, with Product and PosBOM narrowing
    /// where it applies; ClassAuto.Find reads AltComp and AllQty from lists of these rows in the
    /// order they are loaded.
    /// </summary>
    public class ClassAlt
    {
        private int _SN;
        private int _ID;
        private ClassComponent _BaseComp;
        private ClassComponent _AltComp;
        private ClassProduct _Product;
        private ClassBOM _PosBOM;
        /// <summary>
        /// When true, Find uses this substitute only if it alone covers the whole required
        /// quantity; when false, its stock is pooled with the base component's and other partial
        /// substitutes.
        /// </summary>
        private bool _AllQty;
        private int _Priority;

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

        public ClassComponent BaseComp
        {
            get { return _BaseComp; }
            set { _BaseComp = value; }
        }

        public ClassComponent AltComp
        {
            get { return _AltComp; }
            set { _AltComp = value; }
        }

        public ClassProduct Product
        {
            get { return _Product; }
            set { _Product = value; }
        }

        public ClassBOM PosBOM
        {
            get { return _PosBOM; }
            set { _PosBOM = value; }
        }

        public bool AllQty
        {
            get { return _AllQty; }
            set { _AllQty = value; }
        }

        public int Priority
        {
            get { return _Priority; }
            set { _Priority = value; }
        }

        /// <summary>
        /// Reads through to the nested component and relies on BaseComp being non-null, which the
        /// constructor provides for new rows.
        /// </summary>
        public string BaseCompName
        {
            get { return _BaseComp.Name; }
        }

        public string AltCompName
        {
            get { return _AltComp.Name; }
        }

        /// <summary>
        /// A product ID of zero is shown as the all placeholder from ClassLoc.St rather than the
        /// empty default product's name.
        /// </summary>
        public string ProductName
        {
            get
            {
                if (_Product.ID != 0)
                    return _Product.Name;

                else
                    return ClassLoc.St("<Все>|<All>");
            }
        }

        /// <summary>
        /// Same zero-ID rule as ProductName, applied to the BOM line, whose Position text is shown
        /// when the line is set.
        /// </summary>
        public string PosName
        {
            get
            {
                if (_PosBOM.ID != 0)
                    return _PosBOM.Position;

                else
                    return ClassLoc.St("<Все>|<All>");
            }
        }

        /// <summary>
        /// Returns the Yes text from ClassLoc.St when AllQty is set and an empty string otherwise,
        /// not a No text.
        /// </summary>
        public string sAllQty
        {
            get
            {
                if (_AllQty)
                    return ClassLoc.St("Да|Yes");

                else
                    return "";
            }
        }

        /// <summary>
        /// Fills every reference field with an empty object so the name properties work on a fresh
        /// row; Priority starts at 1.
        /// </summary>
        public ClassAlt()
        {
            _SN = 0;
            _ID = 0;
            _BaseComp = new ClassComponent();
            _AltComp = new ClassComponent();
            _Product = new ClassProduct();
            _PosBOM = new ClassBOM();
            _AllQty = false;
            _Priority = 1;            
        }
    }

    /// <summary>
    /// Chooses which stock rows to issue for one BOM requirement and keeps the outcome in fields
    /// read afterwards through Recs, Result and FlagAlt. Find never clears _Recs, so repeated calls
    /// on one instance append to the same list and keep numbering on.
    /// </summary>
    public class ClassAuto
    {
        /// <summary>
        /// Takes the database object from FormMain.DBase when the instance is created.
        /// </summary>
        private ClassDB DB = FormMain.DBase;
        /// <summary>
        /// _Stocks, _QtyStocks and _QtyAvailable describe whichever component FindStocks loaded
        /// last; Find overwrites them for each substitute it checks.
        /// </summary>
        private BindingList<ClassComponentEx> _Stocks;
        private int _QtyStocks;
        private int _QtyAvailable;
        private BindingList<ClassRec> _Recs = new BindingList<ClassRec>();
        private ClassList<ClassAlt> _Alts;
        enumResult _Result;
        /// <summary>
        /// Set once a substitute's stock is taken into account: an AllQty substitute that covers
        /// the need alone, or any partial substitute with stock, even if the final result is
        /// NotEnough.
        /// </summary>
        private bool _FlagAlt;
        /// <summary>
        /// Pool of stock rows, base component first and then partial substitutes in load order,
        /// that AddRecs walks when several components are combined.
        /// </summary>
        private BindingList<ClassComponentEx> _AllStocks = new BindingList<ClassComponentEx>();

        public BindingList<ClassRec> Recs
        {
            get { return _Recs; }
        }

        public enumResult Result
        {
            get { return _Result; }
        }

        public bool FlagAlt
        {
            get { return _FlagAlt; }
        }

        /// <summary>
        /// Loads every stock row of one component through a component filter into a new list, then
        /// sums on-hand Num and AvailableQty (Num minus ReservedQty). Example: rows with Num 5
        /// reserved 1 and Num 3 reserved 0 give _QtyStocks 8 and _QtyAvailable 7.
        /// </summary>
        private BindingList<ClassComponentEx> FindStocks(int CompID)
        {
            _Stocks = new BindingList<ClassComponentEx>();
            ClassFilter Filter = new ClassFilter();
            Filter.IsComp = true;
            Filter.CompID = CompID;
            DB.StocksLoadByFilter(Filter, _Stocks);

            _QtyStocks = 0;
            _QtyAvailable = 0;

            for (int i = 0; i < _Stocks.Count; i++)
            {
                _QtyStocks += _Stocks[i].Num;
                _QtyAvailable += _Stocks[i].AvailableQty;
            }
            return _Stocks;
        }

        /// <summary>
        /// Appends the rows of the last FindStocks call to the pool; the row objects themselves are
        /// added, not copies.
        /// </summary>
        private void AddStocks()
        {
            for (int i = 0; i < _Stocks.Count; i++)
                _AllStocks.Add(_Stocks[i]);
        }

        /// <summary>
        /// Issues QtyBOM from _Stocks in list order, taking from each row the smaller of the
        /// remaining need and that row's available quantity, and adds one Issue record per row
        /// visited. Example: need 10 against available 4, 3 and 8 gives records with Num 4, 3 and 3
        /// and stops; if the rows run out first, the leftover need is not issued.
        /// </summary>
        private void AddRecs(int QtyBOM)
        {
            for (int i = 0; i < _Stocks.Count; i++)
            {
                int Num = (QtyBOM <= _Stocks[i].AvailableQty) ? QtyBOM : _Stocks[i].AvailableQty;

                QtyBOM -= Num;

                ClassRec Rec = new ClassRec();
                Rec.EventCode = ClassRec.enumEvent.Issue;
                // Numbers records after those already in _Recs, so numbering continues across Find
                // calls on the same instance.
                Rec.SN = _Recs.Count + 1;
                // Qty keeps the row's whole on-hand count, while Num holds the amount issued from
                // that row.
                Rec.Qty = _Stocks[i].Num;
                Rec.Num = Num;
                Rec.Price = _Stocks[i].Price;
                Rec.Comp.ID = _Stocks[i].ID;
                Rec.Comp.Name = _Stocks[i].Name;
                Rec.Comp.Body = _Stocks[i].Body;
                Rec.Comp.ManufactName = _Stocks[i].ManufactName;
                Rec.Comp.Store = _Stocks[i].Store;
                Rec.Comp.StockID = _Stocks[i].StockID;

                _Recs.Add(Rec);

                // The check follows the Add, so the row that brings the need to zero is still
                // recorded before the loop stops.
                if (QtyBOM == 0)
                    return;
            }
        }

        /// <summary>
        /// Covers QtyBOM of component CompID for the given product and BOM position, filling Recs
        /// and setting Result. If the component's own available stock suffices it is issued alone;
        /// otherwise substitutes are tried in load order, and whatever was gathered is issued as
        /// NotEnough, or Absent when nothing is there. Example: need 10, base available 2, an
        /// AllQty substitute with 6, then a partial one with 5: the AllQty one is skipped as 6 is
        /// below 10, the pool reaches 7, and records of 2 and 5 are added with NotEnough and
        /// FlagAlt set.
        /// </summary>
        public void Find(int CompID, int ProductID, int PosID, int QtyBOM)
        {
            // Запасы аналогов и признак замены - только для этого компонента
            _AllStocks.Clear();
            // Every branch below assigns _Result, so only the pool and the flag need resetting
            // here.
            _FlagAlt = false;
            FindStocks(CompID);

            // Compares against available, not on-hand, stock, so reserved units count as missing.
            if (QtyBOM > _QtyAvailable)
            {
                // Если на складе не хватает компонентов

                _Alts = new ClassList<ClassAlt>(); DB.AltCompsLoad(CompID, ProductID, PosID, _Alts);

                if (_Alts.Count > 0)
                {
                    // Starts the running total from the base component's own availability so
                    // partial substitutes only need to cover the remainder; its stock is issued first.
                    int QtyTotalAvailable = _QtyAvailable;
                    if (_QtyAvailable > 0)
                        AddStocks();

                    // Если есть аналоги

                    for (int i = 0; i < _Alts.Count; i++)
                    {
                        // Overwrites _Stocks and _QtyAvailable with the substitute's own figures;
                        // the base component's values are no longer held there after this call.
                        FindStocks(_Alts[i].AltComp.ID);

                        // Substitutes with no available stock are passed over without setting
                        // FlagAlt.
                        if (_QtyAvailable == 0)
                            continue;

                        else if (_Alts[i].AllQty)
                        {
                            // An AllQty substitute is judged alone: its stock never joins the
                            // pool, and if it cannot cover the full quantity the loop simply moves
                            // on.
                            if (_QtyAvailable >= QtyBOM)
                            {
                                // _Stocks holds only this substitute's rows, so the whole quantity
                                // is issued from it and none from the base component, even when
                                // the base had some stock in the pool.
                                AddRecs(QtyBOM);
                                _Result = enumResult.Enough;
                                _FlagAlt = true;
                                return;
                            }
                        }
                        else
                        {
                            _FlagAlt = true;
                            // Partial substitutes accumulate into _AllStocks after the base
                            // component's own stock.
                            AddStocks();
                            QtyTotalAvailable += _QtyAvailable;

                            if (QtyTotalAvailable >= QtyBOM)
                            {
                                // Swapping the list makes AddRecs spread the quantity across every
                                // accumulated stock in the order it was added.
                                _Stocks = _AllStocks;
                                AddRecs(QtyBOM);
                                _Result = enumResult.Enough;
                                return;
                            }
                        }
                    }

                    // Reached when no substitute closed the gap; the pool may hold base stock,
                    // partial substitutes, both, or nothing.
                    if (QtyTotalAvailable > 0)
                    {
                        // The need exceeds the pool here, so AddRecs issues every pooled row in
                        // full and Result records the shortfall.
                        _Stocks = _AllStocks;
                        AddRecs(QtyBOM);
                        _Result = enumResult.NotEnough;
                    }
                    else
                    {
                        // Neither the base component nor any partial substitute had stock, so no
                        // records are added.
                        _Result = enumResult.Absent;
                    }
                }
                else
                {
                    // Нет аналогов

                    if (_QtyAvailable > 0)
                    {
                        // _Stocks still holds the base component's rows, so all of its available
                        // stock is issued against the larger need.
                        AddRecs(QtyBOM);
                        _Result = enumResult.NotEnough;
                    }
                    else
                    {
                        _Result = enumResult.Absent;
                    }
                }
            }
            else
            {
                // Если на складе достаточно компонентов

                AddRecs(QtyBOM);
                // The base component's rows cover the need alone, so no substitutes are loaded and
                // FlagAlt stays false.
                _Result = enumResult.Enough;
            }
        }

        /// <summary>
        /// Outcome of Find: Absent when nothing could be issued, NotEnough when less than the need
        /// was issued, Enough when the need is covered.
        /// </summary>
        public enum enumResult { Absent, NotEnough, Enough }
    }

    /// <summary>
    /// A batch of Qty units of one product for one customer; its BatchPos list is rebuilt by Calc.
    /// </summary>
    public class ClassBatch
    {
        private int _SN;
        private int _ID;
        private DateTime _Data;
        private string _Num;
        private ClassProduct _Product;
        private int _Qty;
        private string _Note;
        private ClassProvider _Customer;
        private ClassList<ClassBatchPos> _BatchPos = new ClassList<ClassBatchPos>();

        public ClassList<ClassBatchPos> BatchPos
        {
            get { return _BatchPos; }
        }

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

        public DateTime Data
        {
            get { return _Data; }
            set { _Data = value; }
        }

        public string Num
        {
            get { return _Num; }
            set
            {
                _Num = value;

                // Longer text is cut to 12 characters without an error; Note below is cut the same
                // way at 30.
                if (_Num.Length > 12)
                    _Num = _Num.Remove(12);
            }
        }

        public ClassProduct Product
        {
            get { return _Product; }
            set { _Product = value; }
        }

        public int Qty
        {
            get { return _Qty; }
            set { _Qty = value; }
        }

        public string Note
        {
            get { return _Note; }
            set
            {
                _Note = value;

                if (_Note.Length > 30)
                    _Note = _Note.Remove(30);
            }
        }

        public ClassProvider Customer
        {
            get { return _Customer; }
            set { _Customer = value; }
        }

        /// <summary>
        /// An unset product, ID zero, shows as an empty string; CustomerName follows the same rule.
        /// </summary>
        public string ProductName
        {
            get
            {
                if (_Product.ID != 0)
                    return _Product.Name;

                else
                    return "";
            }
        }

        public string CustomerName
        {
            get
            {
                if (_Customer.ID != 0)
                    return _Customer.Name;

                else
                    return "";
            }
        }

        /// <summary>
        /// A new batch is dated today with the time part cleared and has a quantity of 1.
        /// </summary>
        public ClassBatch()
        {
            _SN = 0;
            _ID = 0;
            _Data = DateTime.Now.Date;
            _Product = new ClassProduct();
            _Qty = 1;
            _Note = "";
            _Customer = new ClassProvider();
        }

        /// <summary>
        /// Rebuilds the position list: one position per component returned by the product's
        /// GetESI_Comps, numbered from 1, with the per-product count scaled by the batch quantity.
        /// Example: a component used 3 times per product in a batch of 5 gives BatchQty 15. Qty and
        /// ID must be set first, as both are read here.
        /// </summary>
        public void Calc()
        {
            _BatchPos.Clear();

            List<ClassComponentEx> Comps = _Product.GetESI_Comps();

            foreach (ClassComponentEx C in Comps)
            {
                ClassBatchPos BatchPos = new ClassBatchPos();
                BatchPos.SN = _BatchPos.Count + 1;
                BatchPos.Comp = C;
                BatchPos.BatchQty = C.Num;
                _BatchPos.Add(BatchPos);
            }

            for (int i = 0; i < _BatchPos.Count; i++)
            {
                _BatchPos[i].BatchQty *= _Qty;
                // StockQty is the component's stock count and ProductQty the quantity already
                // recorded for this batch ID and component; RequestQty and OrderQty are derived
                // from these on read.
                _BatchPos[i].StockQty = FormMain.DBase.StockCompCount(_BatchPos[i].Comp.ID);
                _BatchPos[i].ProductQty = FormMain.DBase.RecsGetQtyCompByBatch(_ID, _BatchPos[i].Comp.ID);
            }
        }

        /// <summary>
        /// Counts positions that still need some quantity, not the total units; GetQtyOrder counts
        /// the positions that still must be ordered in the same way.
        /// </summary>
        public int GetQtyReq()
        {
            int Result = 0;

            for (int i = 0; i < _BatchPos.Count; i++)
                if (_BatchPos[i].RequestQty > 0)
                    Result++;

            return Result;
        }

        public int GetQtyOrder()
        {
            int Result = 0;

            for (int i = 0; i < _BatchPos.Count; i++)
                if (_BatchPos[i].OrderQty > 0)
                    Result++;

            return Result;
        }
    }

    /// <summary>
    /// One component line of a batch, storing the required, already recorded and in-stock
    /// quantities; the shortfalls are computed on read.
    /// </summary>
    public class ClassBatchPos
    {
        private int _SN;
        private ClassComponent _Comp;
        private int _BatchQty;
        private int _ProductQty;
        private int _StockQty;

        public int SN
        {
            get { return _SN; }
            set { _SN = value; }
        }

        public ClassComponent Comp
        {
            get { return _Comp; }
            set { _Comp = value; }
        }

        public int BatchQty
        {
            get { return _BatchQty; }
            set { _BatchQty = value; }
        }

        public int ProductQty
        {
            get { return _ProductQty; }
            set { _ProductQty = value; }
        }

        /// <summary>
        /// Required minus already recorded, floored at zero. Example: BatchQty 15 and ProductQty 4
        /// give 11; ProductQty 20 gives 0 rather than a negative.
        /// </summary>
        public int RequestQty
        {
            get
            {
                int Result = _BatchQty - _ProductQty;

                if (Result > 0)
                    return Result;

                else
                    return 0;
            }
        }

        public int StockQty
        {
            get { return _StockQty; }
            set { _StockQty = value; }
        }

        /// <summary>
        /// Also subtracts stock. Example: BatchQty 15, ProductQty 4 and StockQty 8 give 3; with
        /// StockQty 20 the result is 0.
        /// </summary>
        public int OrderQty
        {
            get
            {
                int Result = _BatchQty - _ProductQty - _StockQty;

                if (Result > 0)
                    return Result;

                else
                    return 0;
            }
        }

        public string CompName
        {
            get { return _Comp.Name; }
        }

        public ClassBatchPos()
        {
            _SN = 0;
            _Comp = new ClassComponent();
            _BatchQty = 0;
            _ProductQty = 0;
            _StockQty = 0;
        }
    }

    /// <summary>
    /// A component package with name, pin count, mounting flag, description and image, edited
    /// through property attributes; SMD and SMT are two forms of one flag kept in step by their
    /// setters.
    /// </summary>
    public class ClassBody : GlobalizedObject
    {
        int _ID;
        string _Name;
        int _Pins;
        bool _SMD;
        int _SMT;
        string _Description;
        ClassImage _Img;

        [ReadOnly(true)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        public string Name
        {
            get { return _Name; }
            set
            {
                _Name = value;

                // Package names are capped at 20 characters.
                if (_Name.Length > 20)
                    _Name = _Name.Remove(20);
            }
        }

        public int Pins
        {
            get { return _Pins; }
            set { _Pins = value; }
        }

        [TypeConverter(typeof(ClassConvertBool))]
        public bool SMD
        {
            get { return _SMD; }
            set
            {
                // Keeps SMT in step: true stores 1 and false stores 0.
                _SMD = value;

                if (_SMD)
                    _SMT = 1;

                else
                    _SMT = 0;
            }
        }

        /// <summary>
        /// Hidden from property grids; SMD is the browsable form of the same flag.
        /// </summary>
        [Browsable(false)]
        public int SMT
        {
            get { return _SMT; }
            set
            {
                // Only the value 1 sets SMD; any other number, such as 2, clears SMD while SMT
                // keeps that number.
                _SMT = value;

                if (_SMT == 1)
                    _SMD = true;

                else
                    _SMD = false;
            }
        }

        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        [Browsable(false)]
        public ClassImage Img
        {
            get { return _Img; }
        }

        public Image miniPhoto
        {
            get { return _Img.miniPhoto; }
        }

        /// <summary>
        /// The default name appends the current millisecond, 0 to 999, to the ClassLoc.Str text, so
        /// new packages differ only by that number.
        /// </summary>
        public ClassBody()
        {
            _ID = 0;
            _Name = ClassLoc.Str("NewPackage") + " #" + System.DateTime.Now.Millisecond.ToString();
            _Pins = 0;
            _SMD = false;
            _SMT = 0;
            _Description = "";
            _Img = new ClassImage();
        }
    }

    /// <summary>
    /// One line of a product's bill of materials: a component, its count Num, a Position text of up
    /// to 2000 characters and a Note of up to 20; Product holds the product's ID as an int.
    /// </summary>
    public class ClassBOM
    {
        int _ID;
        int _Product;
        int _SN;
        string _Position;
        int _Num;
        string _Note;
        ClassComponent _Comp;
        bool _Blocked;
        float _Price;

        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        public int Product
        {
            get { return _Product; }
            set { _Product = value; }
        }

        public int SN
        {
            get { return _SN; }
            set { _SN = value; }
        }

        public string Position
        {
            get { return _Position; }
            set
            {
                _Position = value;

                if (_Position.Length > 2000)
                    _Position = _Position.Remove(2000);
            }
        }

        public int Num
        {
            get { return _Num; }
            set { _Num = value; }
        }

        public string Note
        {
            get { return _Note; }
            set
            {
                _Note = value;

                if (_Note.Length > 20)
                    _Note = _Note.Remove(20);
            }
        }

        public bool Blocked
        {
            get { return _Blocked; }
            set { _Blocked = value; }
        }

        public float Price
        {
            get { return _Price; }
            set { _Price = value; }
        }

        public ClassComponent Comp
        {
            get { return _Comp; }
            set { _Comp = value; }
        }

        /// <summary>
        /// When ClassConfig.glBOMBody is set the package name follows after a space, so R1 in
        /// package 0805 shows as R1 0805; a component with no package then ends in a trailing
        /// space.
        /// </summary>
        public string PartName
        {
            get
            {
                if (ClassConfig.glBOMBody)
                    return _Comp.Name + " " + _Comp.BodyName;

                else
                    return _Comp.Name;
            }
        }

        /// <summary>
        /// Delegates to the component, which returns an empty string when no unit is set.
        /// </summary>
        public string sUnit
        {
            get { return _Comp.sUnit; }
        }

        public ClassBOM()
        {
            _ID = 0;
            _Product = 0;
            _SN = 0;
            _Position = "";
            _Num = 0;
            _Note = "";
            _Comp = new ClassComponent();
            _Blocked = false;
            _Price = 0;
        }
    }

    /// <summary>
    /// Layout settings of one column; Visible starts as true while the other properties keep their
    /// type defaults.
    /// </summary>
    public class ClassColumn
    {
        public string Name { get; set; }
        public int Width { get; set; }
        public int DisplayIndex { get; set; }
        public bool Visible { get; set; }

        public ClassColumn()
        {
            Visible = true;
        }
    }

    /// <summary>
    /// Holds a product reference with KitID and Num values; the name and description read through
    /// to Product, which the constructor sets to an empty product.
    /// </summary>
    public class ClassComplex
    {
        private int _SN;
        private int _ID;
        private int _KitID;
        private int _Num;
        private ClassProduct _Product;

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

        public int KitID
        {
            get { return _KitID; }
            set { _KitID = value; }
        }

        public int Num
        {
            get { return _Num; }
            set { _Num = value; }
        }

        public ClassProduct Product
        {
            get { return _Product; }
            set { _Product = value; }
        }

        public string ProductName
        {
            get { return _Product.Name; }
        }

        public string ProductDescription
        {
            get { return _Product.Description; }
        }

        public ClassComplex()
        {
            _SN = 0;
            _ID = 0;
            _KitID = 0;
            _Num = 0;
            _Product = new ClassProduct();
        }
    }

    /// <summary>
    /// A component record with catalog fields, pricing rule, store, package and image. The
    /// DisplayName, Category and Description attributes give Russian labels for property grids, and
    /// XmlIgnore keeps the image and order-code members out of XML serialization.
    /// </summary>
    public class ClassComponent
    {
        private int _ID;
        private ClassGroup _Group;
        private string _Code;
        private string _Name;
        private ClassUnit _Unit;
        private int _ManufacturerID;
        private string _ManufactName;
        private string _PartNumber;
        private string _Description;

        private ePriceMethod _PriceMethod;
        private float _PriceValue;

        private ClassStore _Store;
        private ClassBody _Body;
        private int _MinQty;
        private ClassImage _Img;
        private int _Multiple;
        private List<ClassOrderCode> _OrderCodes;
        private string _DataSheet;

        /// <summary>
        /// Selects how ClassComponentEx.SalePrice is derived: the global percent markup, this
        /// component's own percent in PriceValue, or PriceValue as a fixed price.
        /// </summary>
        public enum ePriceMethod { StandardProcent, SpecialProcent, FixPrice }

        [DisplayName("ID"), Category("Общие"), Description("Идентификатор электронного компонента"), ReadOnly(true)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        [Browsable(false)]
        public ClassGroup Group
        {
            get { return _Group; }
            set { _Group = value; }
        }

        [DisplayName("Код"), Category("Общие"), Description("Код электронного компонента")]
        public string Code
        {
            get { return _Code; }
            set
            {
                // Code is capped at 15 characters; Name, PartNumber and Description below are
                // capped at 100, 22 and 200.
                _Code = value;

                if (_Code.Length > 15)
                    _Code = _Code.Remove(15);
            }
        }

        [DisplayName("Наименование"), Category("Общие"), Description("Наименование электронного компонента")]
        public string Name
        {
            get { return _Name; }
            set
            {
                _Name = value;

                if (_Name.Length > 100)
                    _Name = _Name.Remove(100);
            }
        }

        public ClassUnit Unit
        {
            get { return _Unit; }
            set { _Unit = value; }
        }

        [Browsable(false)]
        public int ManufacturerID
        {
            get { return _ManufacturerID; }
            set { _ManufacturerID = value; }
        }

        [DisplayName("Производитель"), Category("Общие"), Description("Производитель электронного компонента")]
        public string ManufactName
        {
            get { return _ManufactName; }
            set { _ManufactName = value; }
        }

        [DisplayName("Номер по каталогу"), Category("Общие"), Description("Номер по каталогу производителя электронного компонента")]
        public string PartNumber
        {
            get { return _PartNumber; }
            set
            {
                _PartNumber = value;

                if (_PartNumber.Length > 22)
                    _PartNumber = _PartNumber.Remove(22);
            }
        }

        [DisplayName("Описание"), Category("Общие"), Description("Описание электронного компонента")]
        public string Description
        {
            get { return _Description; }
            set
            {
                _Description = value;

                if (_Description.Length > 200)
                    _Description = _Description.Remove(200);
            }
        }

        [Browsable(false)]
        public ePriceMethod PriceMethod
        {
            get { return _PriceMethod; }
            set { _PriceMethod = value; }
        }

        [Browsable(false)]
        public float PriceValue
        {
            get { return _PriceValue; }
            set { _PriceValue = value; }
        }

        [Browsable(false)]
        public ClassStore Store
        {
            get { return _Store; }
            set { _Store = value; }
        }

        [Browsable(false)]
        public ClassBody Body
        {
            get { return _Body; }
            set { _Body = value; }
        }

        public int MinQty
        {
            get { return _MinQty; }
            set { _MinQty = value; }
        }

        /// <summary>
        /// This and the next three name properties return an empty string when the nested object's
        /// ID is zero.
        /// </summary>
        public string StoreName
        {
            get
            {
                if (_Store.ID != 0)
                    return _Store.Name;

                else
                    return "";
            }
        }

        public string GroupName
        {
            get
            {
                if (_Group.ID != 0)
                    return _Group.Name;

                else
                    return "";
            }
        }

        public string BodyName
        {
            get
            {
                if (_Body.ID != 0)
                    return _Body.Name;

                else
                    return "";
            }
        }

        public string sUnit
        {
            get
            {
                if (_Unit.ID != 0)
                    return _Unit.Symbol;

                else
                    return "";
            }
        }

        [XmlIgnore]
        public ClassImage Img
        {
            get { return _Img; }
        }

        [XmlIgnore]
        public Image miniPhoto
        {
            get { return _Img.miniPhoto; }
        }

        public int Multiple
        {
            get { return _Multiple; }
            set { _Multiple = value; }
        }

        [XmlIgnore]
        public List<ClassOrderCode> OrderCodes
        {
            get { return _OrderCodes; }
        }

        /// <summary>
        /// Queries the database on every read, unlike OrderCodes, which returns the list held by
        /// this object.
        /// </summary>
        [XmlIgnore]
        public List<ClassOrderCode> DBOrderCodes
        {
            get { return FormMain.DBase.Links.GetOrderCodes(_ID); }
        }

        /// <summary>
        /// Joins the database order codes with commas, adding the provider name after a code when
        /// its provider ID is nonzero. Example: A1 from provider X and B2 without provider give A1
        /// X, B2.
        /// </summary>
        [XmlIgnore]
        public string sOrderCodes
        {
            get
            {
                string Result = "";
                List<ClassOrderCode> LstOrderCodes = FormMain.DBase.Links.GetOrderCodes(_ID);

                for (int i = 0; i < LstOrderCodes.Count; i++)
                {
                    if (i > 0)
                        Result += ", ";

                    Result += LstOrderCodes[i].Code;

                    if (LstOrderCodes[i].Provider.ID != 0)
                        Result += " " + LstOrderCodes[i].Provider.Name;
                }

                return Result;
            }
        }

        public string DataSheet
        {
            get { return _DataSheet; }
            set { _DataSheet = value; }
        }

        /// <summary>
        /// Starts with the StandardProcent price rule, Multiple 1 so PurchaseNum leaves counts
        /// unchanged, and empty nested objects so the name properties can read them.
        /// </summary>
        public ClassComponent()
        {
            _ID = 0;
            _Group = new ClassGroup();
            _Code = "";
            _Name = ClassLoc.Str("NewComponent");
            _Unit = new ClassUnit();
            _ManufacturerID = 0;
            _ManufactName = "";
            _PartNumber = "";
            _Description = "";
            _PriceMethod = ePriceMethod.StandardProcent;
            _PriceValue = 0;
            _Store = new ClassStore();
            _Body = new ClassBody();
            _MinQty = 0;
            _Img = new ClassImage();
            _Multiple = 1;
            _OrderCodes = new List<ClassOrderCode>();
            _DataSheet = "";
        }

        /// <summary>
        /// Copies field values from another component; Body and the OrderCodes list are the same
        /// objects as in the source, so changes to them show through both.
        /// </summary>
        public ClassComponent(ClassComponent obj)
        {
            _ID = obj.ID;
            _Group = obj.Group;
            _Code = obj.Code;
            _Name = obj.Name;
            _Unit = obj.Unit;
            _ManufacturerID = obj.ManufacturerID;
            _ManufactName = obj.ManufactName;
            _PartNumber = obj.PartNumber;
            _Description = obj.Description;

            _PriceMethod = obj.PriceMethod;
            _PriceValue = obj.PriceValue;

            _Store = obj.Store;
            _Body = obj.Body;
            _MinQty = obj.MinQty;
            _Img = obj.Img;
            _Multiple = obj.Multiple;
            _OrderCodes = obj.OrderCodes;
            _DataSheet = obj.DataSheet;
        }

        /// <summary>
        /// Returns the first database order code whose provider name matches exactly; when none
        /// matches it falls back to the full joined list from sOrderCodes, which reads the database
        /// again.
        /// </summary>
        public string GetOrderCodeByProvName(string ProviderName)
        {
            List<ClassOrderCode> LstOrderCodes = FormMain.DBase.Links.GetOrderCodes(_ID);

            for (int i = 0; i < LstOrderCodes.Count; i++)
                if (LstOrderCodes[i].Provider.Name == ProviderName)
                    return LstOrderCodes[i].Code;

            return sOrderCodes;
        }
    }

    /// <summary>
    /// A component together with one stock row's data: on-hand quantity, purchase price,
    /// reservation and derived sale and purchase figures. Both constructors call Reset, so building
    /// one from a component keeps its catalog fields but starts every stock field at zero.
    /// </summary>
    public class ClassComponentEx : ClassComponent
    {
        private int _SN;
        private int _StockID;
        private int _Num;
        private float _Price;
        private DateTime _InventoryDate;
        private string _ProviderName;
        private int _PrioritySection;
        private int _StockQty;
        private int _RequiredQty;
        private int _ReservedQty;

        public int SN
        {
            get { return _SN; }
            set { _SN = value; }
        }

        public int StockID
        {
            get { return _StockID; }
            set { _StockID = value; }
        }

        public int Num
        {
            get { return _Num; }
            set { _Num = value; }
        }

        public float Price
        {
            get { return _Price; }
            set { _Price = value; }
        }

        public DateTime InventoryDate
        {
            get { return _InventoryDate; }
            set { _InventoryDate = value; }
        }

        public string ProviderName
        {
            get { return _ProviderName; }
            set { _ProviderName = value; }
        }

        public int PrioritySection
        {
            get { return _PrioritySection; }
            set { _PrioritySection = value; }
        }

        public int StockQty
        {
            get { return _StockQty; }
            set { _StockQty = value; }
        }

        public int RequiredQty
        {
            get { return _RequiredQty; }
            set { _RequiredQty = value; }
        }

        public int ReservedQty
        {
            get { return _ReservedQty; }
            set { _ReservedQty = value; }
        }

        /// <summary>
        /// On-hand quantity times purchase price; sSumma formats the same product with two decimals
        /// using the current culture.
        /// </summary>
        public float Summa
        {
            get { return _Num * _Price; }
        }

        public string sPrice
        {
            get { return _Price.ToString("0.00"); }
        }

        public string sSumma
        {
            get { return (_Num * _Price).ToString("0.00"); }
        }

        /// <summary>
        /// Example: Num 10 with ReservedQty 3 gives 7; ClassAuto uses this, not Num, to decide what
        /// can be issued.
        /// </summary>
        public int AvailableQty
        {
            get { return _Num - _ReservedQty; }
        }

        /// <summary>
        /// Example with Price 10: StandardProcent with ClassConfig.glPriceProcent 20 gives 12,
        /// SpecialProcent with PriceValue 50 gives 15, and FixPrice with PriceValue 14 gives 14
        /// whatever Price is.
        /// </summary>
        public float SalePrice
        {
            get
            {
                switch (PriceMethod)
                {
                    case ePriceMethod.StandardProcent:
                        return (1 + ClassConfig.glPriceProcent / 100f) * _Price;

                    case ePriceMethod.SpecialProcent:
                        return (1 + PriceValue / 100f) * _Price;

                    case ePriceMethod.FixPrice:
                        return PriceValue;

                    default:
                        return _Price;
                }
            }
        }

        /// <summary>
        /// Rounds Num up to the next multiple of Multiple. Example: Num 7 with Multiple 5 gives 7 /
        /// 5 = 1, incremented to 2, times 5 = 10; Num 10 stays 10.
        /// </summary>
        public int PurchaseNum
        {
            get
            {
                if (_Num % Multiple == 0)

                    return _Num;

                else
                {
                    int N = _Num / Multiple;

                    N++;

                    return (N * Multiple);
                }
            }
        }

        public string sInventoryDate
        {
            get
            {
                // DateTime.MinValue, which is where the date stays after construction since Reset
                // does not set it, is shown as an empty string.
                if (_InventoryDate == DateTime.MinValue)
                    return "";

                else
                    return _InventoryDate.ToShortDateString();
            }
        }

        public ClassComponentEx()
        {
            Reset();
        }

        public ClassComponentEx(ClassComponent obj)
            : base(obj)
        {
            Reset();
        }

        private void Reset()
        {
            _SN = 0;
            _StockID = 0;
            _Num = 0;
            _Price = 0;
            _ProviderName = "";
            _PrioritySection = 0;
            _StockQty = 0;
            _RequiredQty = 0;
            _ReservedQty = 0;
        }
    }
}
