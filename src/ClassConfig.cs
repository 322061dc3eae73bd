/*
 * Holds the program's settings and keeps them in an XML file next to the executable. The
 * constructor fills defaults and the file path, and SaveAs writes every public read/write property
 * with XmlSerializer. Create reads a file into a separate instance, and Load copies that
 * instance's values into this one. Five settings are also mirrored in public static fields by
 * SetStatic, which runs at the end of the constructor, Save and Load. Code without an instance
 * therefore sees the values from the last of these calls.
 */
using System;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.IO;

namespace Comp
{
    public class ClassConfig
    {
        /// <summary>
        /// The constructor does not set this, so it stays 0 until a file supplies a value.
        /// </summary>
        public int StartupForm {get; set;}

        private string _PathDB;
        /// <summary>
        /// Defaults to the database file in the program folder; Load replaces it with the full path
        /// stored in the file.
        /// </summary>
        public string PathDB
        {
            get
            {
                return _PathDB;
            }
            set
            {
                _PathDB = value;
            }
        }

        private string _PassDB;
        /// <summary>
        /// Holds the Base64 text produced by ClassCrypt.EncryptString, not the plain password, both
        /// by default and as written to the file.
        /// </summary>
        public string PassDB
        {
            get
            {
                return _PassDB;
            }
            set
            {
                _PassDB = value;
            }
        }

        private bool _StoreEx;
        public bool StoreEx
        {
            get
            {
                return _StoreEx;
            }
            set
            {
                _StoreEx = value;
            }
        }

        private int _PriceProcent;
        public int PriceProcent
        {
            get
            {
                return _PriceProcent;
            }
            set
            {
                _PriceProcent = value;
            }
        }

        private int _PriceMethod;
        public int PriceMethod
        {
            get
            {
                return _PriceMethod;
            }
            set
            {
                _PriceMethod = value;
            }
        }

        private bool _GOST;
        public bool GOST
        {
            get
            {
                return _GOST;
            }
            set
            {
                _GOST = value;
            }
        }

        private string _SymbolCSV;
        /// <summary>
        /// Defaults to ";". GetFieldValues compares one character at a time, so only a
        /// one-character value can be split on when reading.
        /// </summary>
        public string SymbolCSV
        {
            get
            {
                return _SymbolCSV;
            }
            set
            {
                _SymbolCSV = value;
            }
        }

        private bool _AutoNo;
        public bool AutoNo
        {
            get
            {
                return _AutoNo;
            }
            set
            {
                _AutoNo = value;
            }
        }

        private bool _BOMBody;
        public bool BOMBody
        {
            get
            {
                return _BOMBody;
            }
            set
            {
                _BOMBody = value;
            }
        }

        private float _PricePlate;
        public float PricePlate
        {
            get
            {
                return _PricePlate;
            }
            set
            {
                _PricePlate = value;
            }
        }

        private float _PriceDIP;
        public float PriceDIP
        {
            get
            {
                return _PriceDIP;
            }
            set
            {
                _PriceDIP = value;
            }
        }

        private float _PriceSMD;
        public float PriceSMD
        {
            get
            {
                return _PriceSMD;
            }
            set
            {
                _PriceSMD = value;
            }
        }

        /// <summary>
        /// Defaults are 22 for RowH and 40 for RowW; both are mirrored in glRowH and glRowW.
        /// </summary>
        public int RowH { get; set; }

        public int RowW { get; set; }

        public bool CompIDAuto { get; set; }

        private ClassFKeys _FKeys;
        /// <summary>
        /// Load assigns the loaded instance's object itself, so after Load this property refers to
        /// the ClassFKeys built during deserialization.
        /// </summary>
        public ClassFKeys FKeys
        {
            get
            {
                return _FKeys;
            }
            set
            {
                _FKeys = value;
            }
        }

        public bool ExportColNames { get; set; }
        public bool AutoCheckUpdate { get; set; }
        public bool AllowNegativeStocks { get; set; }
        public bool Log { get; set; }
        public int ReservePeriod { get; set; }
        public int VAT { get; set; }
        public bool OnlyOneInstance { get; set; }
        public bool DateMonthDigit { get; set; }

        /// <summary>
        /// These are stored as full paths. Load takes them from the file as they are, so they keep
        /// the folder that was current when the file was saved.
        /// </summary>
        public String ReportInvIn { get; set; }
        public String ReportInvOut { get; set; }
        public String ReportInvRestocking { get; set; }
        public String ReportBOM { get; set; }
        public String ReportStockSheet { get; set; }
        public String ReportPurchaseOrder { get; set; }
        public String ReportMovementReport { get; set; }
        public String ReportEventLog { get; set; }
        public String ReportPriceDynamics { get; set; }
        public String ReportReceiptsSuppliers { get; set; }
        public String ReportConsumptionProducts { get; set; }
        public String ReportUsedComponents { get; set; }
        public String ReportApplicabilityComponent { get; set; }
        public String ReportRangeSupplies { get; set; }
        public String ReportComponentsCatalog { get; set; }
        public String ReportProductCosting { get; set; }
        public String ReportKitCosting { get; set; }
        public String ReportTaskList { get; set; }

        /// <summary>
        /// Protected, so XmlSerializer does not write it. Every instance, including one built by
        /// deserialization, gets this path from the constructor, and Save writes to it.
        /// </summary>
        protected string _FileName;

        /// <summary>
        /// Setting StoreEx, PriceProcent, BOMBody, RowH or RowW does not update these copies. For
        /// example, setting RowH to 30 leaves glRowH at its old value until the next Save or Load.
        /// XmlSerializer skips static fields, so these never appear in the file.
        /// </summary>
        public static bool glStoreEx;
        public static int glPriceProcent;
        public static bool glBOMBody;
        public static int glRowH;
        public static int glRowW;


        /// <summary>
        /// XmlSerializer calls this constructor before filling an instance and only overwrites
        /// elements present in the XML. These defaults therefore stay for any setting a file lacks.
        /// </summary>
        public ClassConfig()
        {
            _FileName = Application.StartupPath + @"\Comp.xml";
            _PathDB   = Application.StartupPath + @"\Comp.mdb";
            _PassDB   = ClassCrypt.EncryptString("<DB_PASSWORD>");
            _StoreEx        = false;
            _PriceProcent   = 0;
            _PriceMethod    = 0;
            _GOST           = false;
            _SymbolCSV      = ";";
            _AutoNo         = true;
            _PricePlate     = 0;
            _PriceDIP       = 0;
            _PriceSMD       = 0;
            RowH            = 22;
            RowW            = 40;
            CompIDAuto      = false;

            // Ключи быстрого доступа
            _FKeys = new ClassFKeys();

            // Выгрузка в CSV
            this.ExportColNames  = false;
            // Проверять обновления при запуске
            this.AutoCheckUpdate = false;
            // Разрешить отрицательные остатки на складах компонентов
            this.AllowNegativeStocks = false;
            // Журнал событий
            this.Log = false;
            // Период резервирования
            this.ReservePeriod = 1;
            // НДС
            this.VAT = 18;
            //Разрешить только одну копию программы
            this.OnlyOneInstance = false;
            this.DateMonthDigit = false;

            // All report template paths share this folder, and each file name is fixed here.
            String ReportsPath = Application.StartupPath + @"\Reports\";
            //////// ОТЧЕТЫ
            ReportInvIn = ReportsPath + @"ReportIncomingInvoice.xml";
            ReportInvOut = ReportsPath + @"ReportOutgoingInvoice.xml";
            ReportInvRestocking = ReportsPath + @"ReportRestockingInvoice.xml";
            ReportBOM = ReportsPath + @"ReportBOM.xml";
            ReportStockSheet = ReportsPath + @"ReportStockSheet.xml";
            ReportPurchaseOrder = ReportsPath + @"ReportPurchaseOrder.xml";
            ReportMovementReport = ReportsPath + @"ReportMovementReport.xml";
            ReportEventLog = ReportsPath + @"ReportEventLog.xml";
            ReportPriceDynamics = ReportsPath + @"ReportPriceDynamics.xml";
            ReportReceiptsSuppliers = ReportsPath + @"ReportReceiptsSuppliers.xml";
            ReportConsumptionProducts = ReportsPath + @"ReportConsumptionProducts.xml";
            ReportUsedComponents = ReportsPath + @"ReportUsedComponents.xml";
            ReportApplicabilityComponent = ReportsPath + @"ReportApplicabilityComponent.xml";
            ReportRangeSupplies = ReportsPath + @"ReportRangeSupplies.xml";
            ReportComponentsCatalog = ReportsPath + @"ReportComponentsCatalog.xml";
            ReportProductCosting = ReportsPath + @"ReportProductCosting.xml";
            ReportKitCosting = ReportsPath + @"ReportKitCosting.xml";
            ReportTaskList = ReportsPath + @"ReportTaskList.xml";
            
            // Runs last so the static copies take the defaults set above.
            SetStatic();
        }
        

        /// <summary>
        /// Only these five settings have static copies; every other setting must be read through an
        /// instance.
        /// </summary>
        private void SetStatic()
        {
            glStoreEx = StoreEx;
            glPriceProcent = PriceProcent;
            glBOMBody = BOMBody;
            glRowH = RowH;
            glRowW = RowW;
        }

        /// <summary>
        /// Returns false when SaveAs fails. The static copies are refreshed whether or not the
        /// write succeeded.
        /// </summary>
        public bool Save()
        {
            bool Saved = SaveAs(_FileName);
            SetStatic();
            return Saved;
        }

        /// <summary>
        /// Returns false on any serialization or I/O error; the writer is closed either way, and
        /// the file may then be left truncated.
        /// </summary>
        public bool SaveAs(string FileName)
        {
            // Each call builds a new serializer for ClassConfig, and the StreamWriter replaces any
            // existing file at that path.
            try
            {
                // Объявляем сериализатор
                XmlSerializer formatter = new XmlSerializer(typeof(ClassConfig));
                // Получаем поток, куда будем записывать сериализованный объект
                using (TextWriter file = new StreamWriter(FileName))
                {
                    // Writes every public read/write property, including the nested FKeys object,
                    // but not _FileName or the static fields.
                    formatter.Serialize(file, this);
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true only when Create produced an instance. Each public property is copied here
        /// one by one, so a property added to the class must also be added to this list, or Load
        /// will not take it from the file.
        /// </summary>
        public bool Load(string FileName)
        {
            // Create returns a separate instance, and its values are copied below into this
            // object. Anything holding a reference to this instance therefore sees the new values.
            ClassConfig cfg = ClassConfig.Create(FileName);
            // A missing or unreadable file leaves every current value unchanged. The deserializer
            // runs the constructor, which resets the static copies, so they are set from this
            // instance again.
            if (cfg == null)
            {
                SetStatic();
                return false;
            }
            else
            {
                this._PathDB    = cfg.PathDB;
                this._PassDB    = cfg.PassDB;
                this._StoreEx   = cfg.StoreEx;
                this._PriceProcent = cfg.PriceProcent;
                this._PriceMethod = cfg.PriceMethod;
                this._GOST      = cfg.GOST;
                this._SymbolCSV = cfg.SymbolCSV;
                this._AutoNo    = cfg.AutoNo;
                this._BOMBody   = cfg.BOMBody;
                this.PricePlate = cfg.PricePlate;
                this.PriceDIP   = cfg.PriceDIP;
                this.PriceSMD   = cfg.PriceSMD;
                this.StartupForm= cfg.StartupForm;
                this.RowH       = cfg.RowH;
                this.RowW       = cfg.RowW;
                this.CompIDAuto = cfg.CompIDAuto;
                this.FKeys      = cfg.FKeys;
                this.ExportColNames  = cfg.ExportColNames;
                this.AutoCheckUpdate = cfg.AutoCheckUpdate;
                this.AllowNegativeStocks = cfg.AllowNegativeStocks;
                this.Log           = cfg.Log;
                this.ReservePeriod = cfg.ReservePeriod;
                this.VAT           = cfg.VAT;
                this.OnlyOneInstance = cfg.OnlyOneInstance;
                this.DateMonthDigit = cfg.DateMonthDigit;

                this.ReportInvIn = cfg.ReportInvIn;
                this.ReportInvOut = cfg.ReportInvOut;
                this.ReportInvRestocking = cfg.ReportInvRestocking;
                this.ReportBOM = cfg.ReportBOM;
                this.ReportStockSheet = cfg.ReportStockSheet;
                this.ReportPurchaseOrder = cfg.ReportPurchaseOrder;
                this.ReportMovementReport = cfg.ReportMovementReport;
                this.ReportEventLog = cfg.ReportEventLog;
                this.ReportPriceDynamics = cfg.ReportPriceDynamics;
                this.ReportReceiptsSuppliers = cfg.ReportReceiptsSuppliers;
                this.ReportConsumptionProducts = cfg.ReportConsumptionProducts;
                this.ReportUsedComponents = cfg.ReportUsedComponents;
                this.ReportApplicabilityComponent = cfg.ReportApplicabilityComponent;
                this.ReportRangeSupplies = cfg.ReportRangeSupplies;
                this.ReportComponentsCatalog = cfg.ReportComponentsCatalog;

                this.ReportProductCosting = cfg.ReportProductCosting;
                this.ReportKitCosting = cfg.ReportKitCosting;
                this.ReportTaskList = cfg.ReportTaskList;

                SetStatic();
                return true;
            }
        }


        /// <summary>
        /// Returns null when the file is missing, cannot be opened or the XML cannot be
        /// deserialized; the reader is closed either way.
        /// </summary>
        public static ClassConfig Create(string FileName)
        {
            if (!File.Exists(FileName))
            {
                return null;
            }
            else
            {
                // Объявляем сериализатор
                XmlSerializer formatter = new XmlSerializer(typeof(ClassConfig));
                ClassConfig cfg;

                try
                {
                    // Получаем поток, откуда будет считываться документ
                    using (TextReader file = new StreamReader(FileName))
                    {
                        // The as cast yields null instead of throwing if the result is not a
                        // ClassConfig, and the caller handles that like a failed read.
                        cfg = formatter.Deserialize(file) as ClassConfig;
                    }
                }
                catch
                {
                    return null;
                }

                return cfg;
            }
        }
        
    }
}
