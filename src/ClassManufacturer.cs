/*
 * Plain data holders for catalog rows: a manufacturer, a manufacturer-to-provider link held as a
 * pair of IDs, and an order code that ties a component, a provider and a currency to a price.
 * ClassLinks keeps the loaded link and order-code lists and filters the order codes by component
 * ID.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace Comp
{
	#region Manufacturer

	/// <summary>
	/// Производитель компонентов (таблица Manufact).
	/// </summary>
	public class ClassManufacturer : GlobalizedObject
	{
		private int _ID;
		private string _Name;
		private string _FullName;
		private string _Site;
		private string _Note;

		/// <summary>
		/// ReadOnly(true) marks the ID as not editable in a property grid, but code can still set
		/// it.
		/// </summary>
		[ReadOnly(true)]
		public int ID { get { return _ID; } set { _ID = value; } }
		public string Name { get { return _Name; } set { _Name = value; } }
		public string FullName { get { return _FullName; } set { _FullName = value; } }
		public string Site { get { return _Site; } set { _Site = value; } }
		public string Note { get { return _Note; } set { _Note = value; } }

		/// <summary>
		/// Text fields start as empty strings rather than null, and the name gets a localized
		/// default.
		/// </summary>
		public ClassManufacturer()
		{
			_Name = ClassLoc.St("Новый производитель|New Manufacturer");
			_FullName = "";
			_Site = "";
			_Note = "";
		}
	}

	/// <summary>
	/// Связь производителя с поставщиком (таблица ManPro).
	/// </summary>
	public class ClassManPro
	{
		private int _ID;
		private int _ManID;
		private int _ProID;

		public int ID { get { return _ID; } set { _ID = value; } }
		public int ManID { get { return _ManID; } set { _ManID = value; } }
		public int ProID { get { return _ProID; } set { _ProID = value; } }
	}

	#endregion

	#region Order code

	/// <summary>
	/// Код заказа компонента у поставщика (таблица ComSupLink).
	/// </summary>
	public class ClassOrderCode
	{
		private int _SN;
		private int _ID;
		private ClassComponent _Comp;
		private ClassProvider _Provider;
		private string _Code;
		private float _Price;
		private ClassCurrency _Curr;
		private string _Note;

		public int SN { get { return _SN; } set { _SN = value; } }
		public int ID { get { return _ID; } set { _ID = value; } }
		public ClassComponent Comp { get { return _Comp; } }
		public ClassProvider Provider { get { return _Provider; } }
		public string Code { get { return _Code; } set { _Code = value; } }
		public float Price { get { return _Price; } set { _Price = value; } }
		public ClassCurrency Curr { get { return _Curr; } }
		public string Note { get { return _Note; } set { _Note = value; } }

		/// <summary>
		/// The referenced objects are created empty so Comp, Provider and Curr are never null, and
		/// because they have no setters, callers fill in those objects' fields instead of replacing
		/// them.
		/// </summary>
		public ClassOrderCode()
		{
			_Comp = new ClassComponent();
			_Provider = new ClassProvider();
			_Code = "";
			_Curr = new ClassCurrency();
			_Note = "";
		}
	}

	#endregion

	#region Links

	/// <summary>
	/// Таблицы связей, загруженные из базы: производитель-поставщик и коды заказа.
	/// </summary>
	public class ClassLinks
	{
		private List<ClassManPro> _ManPros;
		private List<ClassOrderCode> _OrderCodes;

		public List<ClassManPro> ManPros { get { return _ManPros; } }
		public List<ClassOrderCode> OrderCodes { get { return _OrderCodes; } }

		// Коды заказа одного компонента
		public List<ClassOrderCode> GetOrderCodes(int compID)
		{
			// Matches on the component's ID and returns a new list, which is empty rather than
			// null when no code matches.
			return _OrderCodes.FindAll(x => x.Comp.ID == compID);
		}

		public ClassLinks()
		{
			_ManPros = new List<ClassManPro>();
			_OrderCodes = new List<ClassOrderCode>();
		}
	}

	#endregion
}
