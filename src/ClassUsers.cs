using System.Collections.Generic;

namespace Comp
{
    /// <summary>
    /// Класс для работы со списком пользователей
    /// </summary>
    public class ClassUsers
    {
        // Список пользователей
        private List<ClassUser> _Users;

        // Активный пользователь
        private ClassUser _ActiveUser;

        // Свойства
        /// <summary>
        /// Получить список пользователей
        /// </summary>
        public List<ClassUser> Items { get => _Users; } // Список пользователей

        // Количество пользователей в списке
        public int Count { get => _Users.Count; }

        // Активный пользователь
        public ClassUser ActiveUser { get => _ActiveUser; set => _ActiveUser = value; }

        /// <summary>
        /// Добавление пользователя
        /// </summary>
        /// <param name="User"></param>
        public void Add(ClassUser User)
        {
            // Neither null nor duplicate entries are rejected.
            _Users.Add(User);
        }

        /// <summary>
        /// Удаление пользователя
        /// </summary>
        /// <param name="User"></param>
        public void Remove(ClassUser User)
        {
            // ClassUser does not override Equals, so the same instance must be passed. A user not
            // in the list is ignored, and ActiveUser is left as it is even if it was removed.
            _Users.Remove(User);
        }

        /// <summary>
        /// Очистка
        /// </summary>
        public void Clear()
        {
            _Users.Clear();
        }

        /// <summary>
        /// Установка администратора по-умолчанию
        /// </summary>
        public void SetDefault()
        {
            // The first user with ID 1 becomes active. If there is none, ActiveUser keeps its
            // previous value, which may be null.
            for (int i = 0; i < _Users.Count; i++)
            {
                if (_Users[i].IsDefault)
                {
                    _ActiveUser = _Users[i];
                    break;
                }
            }
        }

        /// <summary>
		/// Конструктор по-умолчанию
		/// </summary>
		public ClassUsers()
        {
            _Users = new List<ClassUser>();
        }

    }
}
