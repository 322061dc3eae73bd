/*
 * Models a product with its name, plate dimensions, photo and cost figures, and gathers the
 * products of a tree view into a flat list. GetESI expands a product into its structure list
 * through the database. GetESI_Comps and GetESI_BOM walk that list and load each entry's bill of
 * materials. They merge lines by component ID, with quantities scaled by ClassStructures.FullQty.
 * CalcCost uses the merged BOM to fill the element counts, amount and pin totals, and
 * ClassProducts.GetList walks the tree under its root node depth first, recording each product's
 * parent ID on the way.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms.Design;
using System.Drawing.Design;

namespace Comp
{
    #region Product

    // Product
    public class ClassProduct
    {
        private int _SN;
        private int _ID;
        private int _Parent;

        private string _Name;
        private string _Description;
        private int _Plan;
        private int _PlateX;
        private int _PlateY;

        /// <summary>
        /// These five totals are set only by CalcCost, which overwrites them; until then they keep
        /// the default of zero.
        /// </summary>
        private int _ElementsTypes;
        private int _ElementsQuantity;
        private float _ElementsAmount;

        private int _PointsDIP;
        private int _PointsSMD;

        private ClassImage _Img;

        private string _Project;
        private int _Height;
        private string _Annex;


        // Колич. изделий
        public int Qty { get; set; }


        // Index
        public int SN { get { return _SN; } set { _SN = value; } }
        // ID
        [Browsable(false)]
        public int ID { get { return _ID; } set { _ID = value; } }

        // Родительское ID
        [Browsable(false)]
        public int Parent { get { return _Parent; } set { _Parent = value; } }
        // Имя
        public string Name { get { return _Name; } set { _Name = value; if (_Name.Length > 50) { _Name = _Name.Remove(50); } } }
        // Описание
        public string Description { get { return _Description; } set { _Description = value; if (_Description.Length > 100) { _Description = _Description.Remove(100); } } }
        // Планируемое колич.
        public int Plan { get { return _Plan; } set { _Plan = value; } }
        // Размер шаблона по X
        public int PlateX { get { return _PlateX; } set { _PlateX = value; } }
        // Размер шаблона по Y
        public int PlateY { get { return _PlateY; } set { _PlateY = value; } }
        // Размер шаблона
        [Browsable(false)]
        public float PlateSize { get { return (float)_PlateX * _PlateY / 10000; } }
        
        // Размер шаблона с учетом подключаемых изделий
        [Browsable(false)]
        public float PlateSizeESI
        {
            get
            {
                // For example, an own plate of 3.0 and one structure entry with plate size 1.5 and
                // FullQty 2 give 3.0 + 1.5 × 2 = 6.0.
                float PlateSizeAll = PlateSize;
                // The first entry of GetESI is this product itself holding only its ID, so its
                // plate size there is 0 and its own area is not added a second time.
                List<ClassStructure> ESI = GetESI();

                foreach (ClassStructure objStruct in ESI)
                {
                    // Each entry's plate area is multiplied by the quantity FullQty computes for
                    // it within the whole list.
                    PlateSizeAll += objStruct.Product.PlateSize * ClassStructures.FullQty(ESI, objStruct);
                }

                return PlateSizeAll;
            }
        }

        // Типы компонентов в изделии
        [Browsable(false)]
        public int ElementsTypes { get { return _ElementsTypes; } set { _ElementsTypes = value; } }
        // Колич. компонентов в изделии
        [Browsable(false)]
        public int ElementsQuantity { get { return _ElementsQuantity; } set { _ElementsQuantity = value; } }
        // Стоимость компонентов в изделии
        [Browsable(false)]
        public float ElementsAmount { get { return _ElementsAmount; } set { _ElementsAmount = value; } }
        // Колич. контактов DIP
        [Browsable(false)]
        public int PointsDIP { get { return _PointsDIP; } set { _PointsDIP = value; } }
        // Колич. контактов SMD
        [Browsable(false)]
        public int PointsSMD { get { return _PointsSMD; } set { _PointsSMD = value; } }
        // Колич. контактов
        [Browsable(false)]
        public int PointsAll { get { return _PointsDIP + _PointsSMD; } }
                
        // Фотография
        [Browsable(false)]
        public ClassImage Img { get { return _Img; } }
        public Image miniPhoto { get { return _Img.miniPhoto; } }
               
        // Проект
        public string Project { get { return _Project; } set { _Project = value; if (_Project.Length > 20) { _Project = _Project.Remove(20); } } }
        // Высота изделия
        public int Height { get { return _Height; } set { _Height = value; } }
        // Чертеж
        [Editor(typeof(FileNameEditor), typeof(UITypeEditor))]
        public string Annex { get { return _Annex; } set { _Annex = value; if (_Annex.Length > 100) { _Annex = _Annex.Remove(100); } } }


        // Конструктор
        public ClassProduct()
        {
            // Strings start empty, never null. The Name, Description, Project and Annex setters
            // read Length, so values assigned to them must not be null, and they cut longer input
            // to 50, 100, 20 and 100 characters.
            _SN = 0;
            _ID = 0;
            _Parent = 0;
            _Name = "";
            _Description = "";
            _Plan = 0;
            _PlateX = 0;
            _PlateY = 0;
            _Img = new ClassImage();
            _Project = "";
            _Height = 0;
            _Annex = "";
        }


        // Деструктор
        ~ClassProduct()
        {
            _Img = null;
        }


        // Взять состав изделия
        public BindingList<ClassBOM> GetBOM()
        {
            BindingList<ClassBOM> BOMs = new BindingList<ClassBOM>();
            // Loads the bill of materials for this product's ID into a list created here, so each
            // call returns a separate list.
            FormMain.DBase.ComplectLoadByProduct(_ID, false, false, true, BOMs);

            return BOMs;
        }


        // Взять разборку изделия по структуре
        public List<ClassStructure> GetESI()
        {
            List<ClassStructure> ESI = new List<ClassStructure>();
            ClassStructure objStruct = new ClassStructure();

            // The root entry carries this product's ID and quantity 1.
            objStruct.Product.ID = _ID;
            objStruct.Qty = 1;
            ESI.Add(objStruct);
            
            // ProductStructLoad appends the structure entries to ESI after the root; the TreeNode
            // passed in is created only for this call and is not kept.
            FormMain.DBase.ProductStructLoad(new TreeNode(), objStruct.Product.ID, true, ESI);

            return ESI;
        }


        // Взять список компонентов, входящих в разборку изделия по структуре        
        public List<ClassComponentEx> GetESI_Comps()
        {
            List<ClassComponentEx> ESI_Comps = new List<ClassComponentEx>();
            List<ClassStructure> ESI = GetESI();

            foreach (ClassStructure objStruct in ESI)
            {
                BindingList<ClassBOM> BOMs = objStruct.Product.GetBOM();

                foreach (ClassBOM objBOM in BOMs)
                {
                    bool FlagComp = false;
                    // The scaled quantity is the BOM line count times the entry's full quantity;
                    // for example, 2 per unit with FullQty 3 gives 6.
                    int Qty = objBOM.Num * ClassStructures.FullQty(ESI, objStruct);

                    // Blocked BOM lines are skipped, so they add neither a component nor a
                    // quantity.
                    if(objBOM.Blocked) continue;

                    // Components are merged by ID with a linear search. A component already in the
                    // list gets the quantity added, so 6 and then 4 become one entry of 10.
                    foreach (ClassComponentEx objComp in ESI_Comps)
                    {
                        if (objBOM.Comp.ID == objComp.ID)
                        {
                            FlagComp = true;
                            objComp.Num += Qty;
                            break;
                        }
                    }
                    if (FlagComp == false)
                    {
                        // A new entry copies only ID and Name from the BOM component; the other
                        // ClassComponentEx members keep their defaults.
                        ClassComponentEx objComp = new ClassComponentEx();
                        objComp.ID = objBOM.Comp.ID;
                        objComp.Name = objBOM.Comp.Name;
                        objComp.Num = Qty;

                        ESI_Comps.Add(objComp);
                    }
                }
            }

            // The merged list is returned sorted by component name.
            return ESI_Comps.OrderBy(x => x.Name).ToList();
        }


        // Взять список DBOM
        public List<ClassBOM> GetESI_BOM()
        {
            List<ClassBOM> ESI_BOM = new List<ClassBOM>();
            List<ClassStructure> ESI = GetESI();

            foreach (ClassStructure objStruct in ESI)
            {
                BindingList<ClassBOM> BOMs = objStruct.Product.GetBOM();

                foreach (ClassBOM objBOM in BOMs)
                {
                    bool FlagComp = false;

                    if (objBOM.Blocked)
                        continue;

                    int Qty = objBOM.Num * ClassStructures.FullQty(ESI, objStruct);

                    foreach (ClassBOM objCompBOM in ESI_BOM)
                    {
                        if (objBOM.Comp.ID == objCompBOM.Comp.ID)
                        {
                            FlagComp = true;
                            objCompBOM.Num += Qty;
                            break;
                        }
                    }
                    if (FlagComp == false)
                    {
                        // The first BOM line for a component is stored as it is, with its Num
                        // overwritten by the scaled quantity. Later lines for the same component
                        // add into that object, so the BOM objects loaded here are changed.
                        objBOM.Num = Qty;

                        ESI_BOM.Add(objBOM);
                    }
                }
            }

            return ESI_BOM.OrderBy(x => x.Comp.Name).ToList();
        }


        // Калькуляция
        public void CalcCost()
        {
            List<ClassBOM> ESI_BOM = GetESI_BOM();
            // Each merged line is one distinct component, so the line count is the number of
            // component types.
            _ElementsTypes = ESI_BOM.Count;
            _ElementsQuantity = 0;
            _ElementsAmount = 0;
            _PointsDIP = 0;
            _PointsSMD = 0;

            for (int i = 0; i < ESI_BOM.Count; i++)
            {
                _ElementsQuantity += ESI_BOM [i].Num;

                float fPrice = 0.0f;
                ClassRec objRec = new ClassRec();
                // When RecLoadForPrice returns true, the price comes from the record it fills;
                // otherwise the highest stock price from StockMaxPrice is used.
                if (FormMain.DBase.RecLoadForPrice(ESI_BOM[i].Comp.ID, 0, objRec))
                {
                    fPrice = objRec.Price;              // Только актуальные
                }
                else
                {
                    fPrice = FormMain.DBase.StockMaxPrice(ESI_BOM[i].Comp.ID);
                }
                _ElementsAmount += ESI_BOM[i].Num * fPrice;

                // Pins are counted per unit times quantity, so 10 parts of an 8-pin body add 80
                // pins to the SMD or the DIP total, depending on the body's SMD flag.
                int Pins = ESI_BOM[i].Num * ESI_BOM[i].Comp.Body.Pins;

                if (ESI_BOM[i].Comp.Body.SMD) { _PointsSMD += Pins; } else { _PointsDIP += Pins; }
            }
        }
    }
    #endregion 
    
    #region Products

    /// <summary>
    /// Holds the root TreeNode under which the product nodes hang, plus a Count that is only stored
    /// here, never computed.
    /// </summary>
    public class ClassProducts
    {
        private TreeNode _Node;
        private int _Count;


        // Коренной TreeNode
        public TreeNode Node { get { return _Node; } set { _Node = value; } }
        // Количество
        public int Count { get { return _Count; } set { _Count = value; } }


        #region Конструктор

        // Конструктор
        public ClassProducts()
        {
            _Node = new TreeNode();
            // The root gets the name and image key "z" and a localized caption. Its Tag stays
            // null, so Scan treats it as no product.
            _Node.Name = "z";
            _Node.Text = ClassLoc.Str("Products");
            _Node.ImageKey = "z";
            _Node.SelectedImageKey = "z";
            _Count = 0;
        }
        #endregion

        #region Get

        // Взять "рабочий" список
        public List<ClassProduct> GetList()
        {
            List<ClassProduct> listProducts = new List<ClassProduct>();
            // Only the root's children are scanned, so the root itself never appears in the list.
            Scan(listProducts, _Node.Nodes);

            return listProducts;
        }
        #endregion

        #region Внутренние функции

        // Пройти дерево, фильтруя и заполняя
        private void Scan(List<ClassProduct> listProducts, TreeNodeCollection Nodes)
        {
            foreach (TreeNode objNode in Nodes)
            {
                // Nodes with a null Tag are not added, but their children are still scanned by the
                // recursive call below.
                if (objNode.Tag != null)
                {
                    ClassProduct objProduct = (ClassProduct)objNode.Tag;
                    // Parent is set only when the parent node carries a product; children of a
                    // node without a Tag, such as the root, keep whatever Parent they held.
                    if(objNode.Parent.Tag != null)
                    {
                        objProduct.Parent = ((ClassProduct)objNode.Parent.Tag).ID;
                    }

                    listProducts.Add(objProduct);
                }
                // Recursing after adding puts each parent before its children: for A with children
                // B and C, the list is A, B, C.
                Scan(listProducts, objNode.Nodes);
            }
        }
        #endregion
    }
    #endregion
}
