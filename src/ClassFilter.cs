/*
 * Carries the settings of a search over components and of a search over records. In ClassFilter
 * each criterion is an Is flag plus its values, so a value such as StoreID or AmountMin is meant
 * to count only while its flag is true. Its constructor turns every flag off, sorts by name and
 * sets both ends of the period to today's date. ClassFilterRec has only IsPeriod as such a flag.
 * Its constructor creates Provider and Product, sets State to 1 and leaves the properties it does
 * not touch at their language defaults.
 */
using System;

namespace Comp
{
    public class ClassFilter
    {
        /// <summary>
        /// ByName is 0 and ByGroup is 1, the numbers used in the comment on _SortOrder.
        /// </summary>
        public enum Sort { ByName, ByGroup }
        /// <summary>
        /// True - фильтровать по названию
        /// </summary>
        private bool _IsName;
        /// <summary>
        /// Искомое имя
        /// </summary>
        private string _CompName;
        /// <summary>
        /// True - фильтровать по компоненту
        /// </summary>
        private bool _IsComp;
        /// <summary>
        /// Код компонента
        /// </summary>
        private int _CompID;
        /// <summary>
        /// True - фильтровать по группе
        /// </summary>
        private bool _IsGroup;
        /// <summary>
        /// Код группы
        /// </summary>
        private int _GroupID;
        /// <summary>
        /// Имя группы
        /// </summary>
        private string _GroupName;
        /// <summary>
        /// True = Поиск и в подгруппах
        /// </summary>
        private bool _GroupSubset;
        /// <summary>
        /// True - фильтровать по складу
        /// </summary>
        private bool _IsStore;
        /// <summary>
        /// Код склада
        /// </summary>
        private int _StoreID;
        /// <summary>
        /// Имя склада
        /// </summary>
        private string _StoreName;
        /// <summary>
        /// True - Поиск элемента на складах в подсклад
        /// </summary>
        private bool _StoreSubset;
        /// <summary>
        /// Сортировка вывода: 0-По имени 1-По группе
        /// </summary>
        private Sort _SortOrder;        

        /// <summary>
        /// True - установлены DTBegin и DTEnd
        /// </summary>
        private bool _IsPeriod;
        /// <summary>
        /// Начальная дата периода
        /// </summary>
        private DateTime _DTBegin;
        /// <summary>
        /// Конечная дата периода
        /// </summary>
        private DateTime _DTEnd;

        /// <summary>
        /// True - установлены AmountMin и AmountMax
        /// </summary>
        private bool _IsAmount;
        /// <summary>
        /// Минимальное значение
        /// </summary>
        private float _AmountMin;
        /// <summary>
        /// Максимальное значение
        /// </summary>
        private float _AmountMax;

        // Get и Set для локальных переменных
        public bool IsName
        {
            set { _IsName = value; }
            get { return _IsName; }
        }
        public string CompName
        {
            set { _CompName = value; }
            get { return _CompName; }
        }
        public bool IsComp
        {
            set { _IsComp = value; }
            get { return _IsComp; }
        }
        public int CompID
        {
            set { _CompID = value; }
            get { return _CompID; }
        }
        public bool IsGroup
        {
            set { _IsGroup = value; }
            get { return _IsGroup; }
        }
        public int GroupID
        {
            set { _GroupID = value; }
            get { return _GroupID; }
        }
        public string GroupName
        {
            set { _GroupName = value; }
            get { return _GroupName; }
        }        
        public bool GroupSubset
        {
            set { _GroupSubset = value; }
            get { return _GroupSubset; }
        }
        public bool IsStore
        {
            set { _IsStore = value; }
            get { return _IsStore; }
        }
        public int StoreID
        {
            set { _StoreID = value; }
            get { return _StoreID; }
        }
        public string StoreName
        {
            set { _StoreName = value; }
            get { return _StoreName; }
        }
        public bool StoreSubset
        {
            set { _StoreSubset = value; }
            get { return _StoreSubset; }
        }        
        public Sort SortOrder
        {
            set { _SortOrder = value; }
            get { return _SortOrder; }
        }
        public bool IsPeriod
        {
            set { _IsPeriod = value; }
            get { return _IsPeriod; }
        }
        public DateTime DTBegin
        {
            set { _DTBegin = value; }
            get { return _DTBegin; }
        }
        public DateTime DTEnd
        {
            set { _DTEnd = value; }
            get { return _DTEnd; }
        }
        public bool IsAmount
        {
            set { _IsAmount = value; }
            get { return _IsAmount; }
        }
        public float AmountMin
        {
            set { _AmountMin = value; }
            get { return _AmountMin; }
        }
        public float AmountMax
        {
            set { _AmountMax = value; }
            get { return _AmountMax; }
        }

        // Конструктор
        public ClassFilter()
        {
            // Every criterion starts switched off, so a new filter has no criterion in force until
            // a flag is set.
            _IsName = false;
            _CompName = "";
            _IsComp = false;
            // IDs start at 0 and names at empty strings rather than null.
            _CompID = 0;
            _IsGroup = false;
            _GroupID = 0;
            _GroupName = "";            
            _GroupSubset = false;
            _IsStore = false;
            _StoreID = 0;
            _StoreName = "";
            _StoreSubset = false;
            _SortOrder = Sort.ByName;            
            _IsPeriod = false;
            // Date drops the time part, so both ends of the period start at midnight of today.
            _DTBegin = DateTime.Now.Date;
            _DTEnd = DateTime.Now.Date;
            _IsAmount = false;
            // Both bounds start at 0; they count as set only once IsAmount is true.
            _AmountMin = 0;
            _AmountMax = 0;
        }
    }
    /// <summary>
    /// Settings for listing records: a period, component, document, user, event, store, provider,
    /// order, product and reserve, plus sort order and a document flag. Auto-properties the
    /// constructor does not set keep their defaults: CompName, UserName and StoreName are null,
    /// OrderID is 0, SortOrder is ByDate and DocFlag is DocAll.
    /// </summary>
    public class ClassFilterRec
    {
        public enum EnumSort { ByDate, ByName }
        /// <summary>
        /// The values are given explicitly as 0, 1 and 2, so the stored numbers stay fixed if the
        /// members are reordered.
        /// </summary>
        public enum EnumDoc { DocAll = 0, DocWith = 1, DocWithout = 2 }
        public string CompName { get; set; }
        public EnumSort SortOrder { get; set; }
        public int UserID { get; set; }
        public int Event { get; set; }
        public string UserName { get; set; }
        public int StoreID { get; set; }
        public string StoreName { get; set; }
        public EnumDoc DocFlag { get; set; }
        public ClassProvider Provider { get; set; }
        public int State { get; set; }
        public int Order { get; set; }
        public ClassProduct Product { get; set; }
        public int ReserveID { get; set; }
        public int OrderID { get; set; }
        private int _DocID;
        private int _CompID;
        private bool _IsPeriod;        
        private DateTime _DTBegin;
        private DateTime _DTEnd;

        /// <summary>
        /// Unlike the auto-properties above, these five wrap explicit fields, all of which the
        /// constructor sets.
        /// </summary>
        public int DocID { set { _DocID = value; } get { return _DocID; } }
        public int CompID { set { _CompID = value; } get { return _CompID; } }
        public bool IsPeriod { set { _IsPeriod = value; } get { return _IsPeriod; } }
        public DateTime DTBegin { set { _DTBegin = value; } get { return _DTBegin; } }        
        public DateTime DTEnd { set { _DTEnd = value; } get { return _DTEnd; } }

        public ClassFilterRec()
        {
            _DocID = 0;
            _CompID = 0;
            _IsPeriod = false;
            // As in ClassFilter, the period starts switched off, with both ends at today's
            // midnight.
            _DTBegin = DateTime.Now.Date;
            _DTEnd = DateTime.Now.Date;
            UserID = 0;
            Event = 0;
            StoreID = 0;
            // Provider and Product are objects rather than IDs; creating them here lets readers
            // use their members without a null check unless a caller assigns null.
            Provider = new ClassProvider();
            // State alone starts at 1 rather than 0.
            State = 1;
            Order = 0;
            Product = new ClassProduct();
            ReserveID = 0;
        }
    }
}
