namespace Comp
{
    /// <summary>
    /// Класс для работы со свойствами пользователя
    /// </summary>
    public class ClassUser
    {
        // ИД записи
        private int _ID;
        // Имя входа
        private string _Name;
        // Пароль
        private string _Password;
        // Набор разрешений
        private int _Grants;

        // Свойства
        public int ID { get => _ID; set => _ID = value; }   // ИД пользователя
        public string Name { get => _Name; set => _Name = value; }  // Имя входа
        public string Password { get => _Password; set => _Password = value; } // Пароль
        /// <summary>
        /// Grants is a bit mask: 0x1 add, 0x2 delete, 0x4 edit, 0x8 admin, 0x10 cancel, 0x20
        /// catalogs. For example, 0x0D = 13 = add + edit + admin.
        /// </summary>
        public int Grants { get => _Grants; set => _Grants = value; } // Набор разрешений

        /// <summary>
        /// Является пользователь предустановленным (по ИД)
        /// </summary>
        public bool IsDefault
        {
            get
            {
                // Only ID 1 counts as the preset user. ClassUsers.SetDefault selects the active
                // user by this test.
                if (_ID == 1)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// Добавление компонента
        /// </summary>
        public bool GrantAdd
        {
            get
            {
                // Each Grant property tests one bit. Bits above 0x20 are ignored by all of them.
                if ((_Grants & 0x1) != 0)
                    return true;
                else
                    return false;
            }
        }
        /// <summary>
        /// Удаление компонента
        /// </summary>
        public bool GrantDel
        {
            get
            {
                if ((_Grants & 0x2) != 0)
                    return true;
                else
                    return false;
            }
        }
        /// <summary>
        /// Изменение компонента
        /// </summary>
        public bool GrantEdit
        {
            get
            {
                if ((_Grants & 0x4) != 0)
                    return true;
                else
                    return false;
            }
        }
        /// <summary>
        /// Администрирование
        /// </summary>
        public bool GrantAdm
        {
            get
            {
                if ((_Grants & 0x8) != 0)
                    return true;
                else
                    return false;
            }
        }
        /// <summary>
        /// Отмена выполненного
        /// </summary>
        public bool GrantCancel
        {
            get
            {
                if ((_Grants & 0x10) != 0)
                    return true;
                else
                    return false;
            }
        }
        /// <summary>
        /// Редактирование справочников
        /// </summary>
        public bool GrantEditCatalogs
        {
            get
            {
                if ((_Grants & 0x20) != 0)
                    return true;
                else
                    return false;
            }
        }


        /// <summary>
        /// Конструктор по-умолчанию
        /// </summary>
        public ClassUser()
        {
            // A new user has ID 0 and no grants, so it is neither the preset user nor allowed
            // anything until these are set.
            _ID = 0;
            _Name = "";
            _Password = "";
            _Grants = 0;
        }

    }
}
