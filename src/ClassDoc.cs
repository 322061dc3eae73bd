/*
 * Holds one stock document: its kind, date, number, product, note, store, batch, provider, order
 * and a list of record lines. The constructor gives every reference field a new empty object.
 * BatchNumber, ProviderName and OrderNum therefore read through Batch, Provider and Order with no
 * null check, which holds as long as no caller later assigns null to one of them. Recs has no
 * setter, so callers fill the list the constructor creates, and XmlSerializer skips it because of
 * XmlIgnore.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace Comp
{
    public class ClassDoc
    {
        /// <summary>
        /// Numbering starts at 1, so Input is 1, Output 2 and Restock 3; the default value 0
        /// matches none of them.
        /// </summary>
        public enum enumKind { Input = 1, Output, Restock }

        private int _ID;
        private enumKind _Kind;
        private System.DateTime _Data;
        private string _DocN;
        private int _Product;                               // Код изделия
        private string _ProductName;                        // Название изделия
        private string _Note;
        private ClassStore _Store;
        private ClassBatch _Batch;
        private BindingList<ClassRec> _Recs;                // Записи
        private ClassProvider _Provider;                    // Поставщик
        private ClassOrder _Order;                         // Заказ

        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        public enumKind Kind
        {
            get { return _Kind; }
            set { _Kind = value; }
        }
        public System.DateTime Data
        {
            get { return _Data; }
            set { _Data = value; }
        }
        public string DocN
        {
            get { return _DocN; }
            set
            {
                // Keeps at most 20 characters, so a 25-character number is cut to its first 20; a
                // null value throws, since its Length is read.
                _DocN = value;
                if (_DocN.Length > 20)
                    _DocN = _DocN.Remove(20);
            }
        }
        /// <summary>
        /// Код изделия
        /// </summary>
        public int Product
        {
            get { return _Product; }
            set { _Product = value; }
        }
        public string ProductName
        {
            get { return _ProductName; }
            set { _ProductName = value; }
        }
        public string Note
        {
            get { return _Note; }
            set { _Note = value; }
        }
        public ClassStore Store
        {
            get { return _Store; }
            set { _Store = value; }
        }
        public ClassBatch Batch
        {
            get { return _Batch; }
            set { _Batch = value; }
        }
        public string BatchNumber
        {
            get
            {
                // A batch whose ID is 0 counts as no batch and yields an empty string; any other
                // ID, negative included, returns the batch number.
                if (_Batch.ID != 0)
                    return _Batch.Num;
                else return "";
            }
        }
        [XmlIgnore]
        public BindingList<ClassRec> Recs { get { return _Recs; } }

        public ClassProvider Provider
        {
            get { return _Provider; }
            set { _Provider = value; }
        }
        public ClassOrder Order
        {
            get { return _Order; }
            set { _Order = value; }
        }
        public string ProviderName { get { return _Provider.Name; } }
        /// <summary>
        /// Unlike BatchNumber, only a positive order ID counts as set; 0 or a negative ID gives an
        /// empty string.
        /// </summary>
        public string OrderNum { get { if (_Order.ID > 0) return _Order.Num; else return ""; } }

        public ClassDoc()
        {
            // Kind starts as 0, which is none of the named enumKind values, until a caller assigns
            // one.
            _Kind = 0;
            // The date defaults to the moment of creation, time of day included.
            _Data = System.DateTime.Now;
            _DocN = "";                         // Номер документа
            _Product = 0;                       // Код изделия
            _ProductName = "";
            _Note = "";                     // Примечание
            _Store = new ClassStore();
            _Batch = new ClassBatch();
            _Recs = new BindingList<ClassRec>();    // Записи
            _Provider = new ClassProvider();
            _Order = new ClassOrder();
        }
    }
}
