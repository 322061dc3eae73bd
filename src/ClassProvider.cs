/*
 * Holds a counterparty's details as plain properties backed by fields: names, contact data, login,
 * banking data, VAT flag, order limit and type. It also maps the numeric type to a localized
 * caption. The constructor sets every string to empty and the type to 1, so a new instance has no
 * null strings and shows as a vendor.
 */
using System.ComponentModel;

namespace Comp
{
    #region Provider

    /// <summary>
    /// Only ID is marked Browsable(false), so a property grid shows every other property, with
    /// sType shown as read-only.
    /// </summary>
    public class ClassProvider : GlobalizedObject
    {
        private int _ID;
        private string _Name;
        private string _FullName;

        private string _City;
        private string _Address;
        private string _Site;
        private string _Login;
        private string _Password;
        /// <summary>
        /// _Summa is stored as a whole number, so an order limit has no fractional part.
        /// </summary>
        private int _Summa;

        private string _INN;
        private string _Bank;
        private string _Account;
        private string _KPP;
        private bool _VAT;
        /// <summary>
        /// _Type is exposed as iType and turned into text by GetTypeName; only the values 1 and 2
        /// have captions.
        /// </summary>
        private int _Type;

        private string _Email;
        private string _Phone;

        private string _Note;


        // ID
        [Browsable(false)]
        public int ID { get { return _ID; } set { _ID = value; } }
        // Наименование
        public string Name { get { return _Name; } set { _Name = value; } }
        // Полное наименование
        public string FullName { get { return _FullName; } set { _FullName = value; } }

        // Город
        public string City { get { return _City; } set { _City = value; } }
        // Адрес
        public string Address { get { return _Address; } set { _Address = value; } }
        // Интернет сайт
        public string Site { get { return _Site; } set { _Site = value; } }
        // Логин
        public string Login { get { return _Login; } set { _Login = value; } }
        // Пароль
        public string Password { get { return _Password; } set { _Password = value; } }
        // Максимальная сумма заказа
        public int Summa { get { return _Summa; } set { _Summa = value; } }
        
        // ИНН
        public string INN { get { return _INN; } set { _INN = value; } }
        // Банк
        public string Bank { get { return _Bank; } set { _Bank = value; } }
        // Расчетный счет
        public string Account { get { return _Account; } set { _Account = value; } }
        // КПП
        public string KPP { get { return _KPP; } set { _KPP = value; } }  
        // НДС
        public bool VAT { get { return _VAT; } set { _VAT = value; } }
        // Тип предприятия      Его поставщик или заказчик или и тот и другой
        public int iType { get { return _Type; } set { _Type = value; } }
        // E-mail
        public string Email { get { return _Email; } set { _Email = value; } }
        // Телефон
        public string Phone { get { return _Phone; } set { _Phone = value; } }

        // Description
        public string Note { get { return _Note; } set { _Note = value; } }

        // Тип предприяти      Его поставщик или заказчик или и тот и другой
        public static int GetTypesCount()
        {
            // Returns the number of type values that have a caption, 1 and 2, so a loop from 1 to
            // this count covers every captioned type.
            return 2;
        }

        // Строка типа
        public string sType { get { return GetTypeName(_Type); } }

        // Строка типа
        public static string GetTypeName(int N)
        {
            // Type codes outside 1 and 2, including 0, give an empty string rather than an error.
            switch (N)
            {
                // ClassLoc.St receives both captions in one string, separated by a vertical bar.
                case 1: return ClassLoc.St("Поставщик|Vendor");
                case 2: return ClassLoc.St("Заказчик|Customer");
            }
            return "";
        }

        // Конструктор
        public ClassProvider()
        {
            _ID = 0;
            _Name = "";
            _FullName = "";
            _City = "";
            _Address = "";
            _Site = "";
            _Login = "";
            _Password = "";
            _Summa = 0;
            _INN = "";
            _Bank = "";
            _Account = "";
            _KPP = "";
            _VAT = false;
            // Type 1 makes a new counterparty a vendor by default.
            _Type = 1;
            _Email = "";
            _Phone = "";
            _Note = "";
        }
    }
    #endregion
}
