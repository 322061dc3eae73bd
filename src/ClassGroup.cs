/*
 * Holds one component category: its code, the code and name of its parent category, a display name
 * and a description. The ReadOnly and Browsable attributes set how a PropertyGrid shows it: the
 * code is shown but cannot be edited, and the parent fields are hidden.
 */
using System.ComponentModel;
using System.Windows.Forms;
namespace Comp
{
    public class ClassGroup : GlobalizedObject
    {
        private int _ID;                    // Код группы
        private int _Parent;                // Код родительской группы
        private string _Name;               // Вывод в грид
        private string _Description;        // Описание группы
        private string _ParentName;         // Имя родительской группы
        /// <summary>
        /// Код группы
        /// </summary>
        [ReadOnly(true)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        [Browsable(false)]
        public int Parent
        {
            get { return _Parent; }
            set { _Parent = value; }
        }
        public string Name
        {
            get { return this._Name; }
            set
            {
                // Keeps at most 30 characters, so longer names are cut; a null value throws, since
                // its Length is read.
                _Name = value;
                if (_Name.Length > 30)
                    _Name = _Name.Remove(30);
            }
        }        
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }
        [Browsable(false)]
        public string ParentName                // Имя родительской группы
        {
            get { return _ParentName; }
            set { _ParentName = value; }
        }
        //====================================================================================
        public ClassGroup()         // Конструктор
        {
            _ID = 0;
            _Parent = 0;
            // A new group gets its default name from ClassLoc.Str with the key NewCategory, and
            // code 0 for itself and its parent.
            _Name = ClassLoc.Str("NewCategory");
            _Description = "";            
            _ParentName = "";
        }
    }
}
