/*
 * Keeps one Jet OLE DB connection to an Access database, along with in-memory lists of users,
 * bodies, manufacturers, providers and link records that mirror its tables. Open builds the
 * connection string and opens the connection. LoadData then fills the shared Info structure and
 * each list in a fixed order. Each loader clears its list, fills a new DataSet through the one
 * shared adapter and turns the rows into objects. Add and delete methods run parameterised
 * commands on the same connection and change the matching list only after the command succeeds;
 * edit methods write only to the database. Write methods report a failed command as false or a
 * zero ID, while errors from filling a DataSet are not caught.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;

namespace Comp
{
	#region Class: ClassDB

	// База данных
	public partial class ClassDB
	{
		// База данных совместима с Version
		public const int Version = 40;
		// Префикс строки подключения и ключ пароля
		private const string ConnectionStringPrefix = "Provider=Microsoft.Jet.OLEDB.4.0;";
		/// <summary>
		/// The path and the password are added through a connection-string builder, which quotes
		/// them where needed, so a semicolon in either does not start further keywords.
		/// </summary>
		private const string PasswordKey = "Jet OLEDB:Database Password";
		// Последняя ошибка
		private string _LastError;
		/// <summary>
		/// Only Open sets this message; the other methods catch their errors without recording them
		/// here.
		/// </summary>
		public string LastError { get { return _LastError; } }

		// Соединение
		private OleDbConnection Connection;
		// Транзакция
		private OleDbTransaction Transaction;
		// Адаптер
		private OleDbDataAdapter Adapter;
		// Общие данные
		private structInfo _Info;
		/// <summary>
		/// This stays null until Open runs, because Open is the only place that assigns the
		/// connection.
		/// </summary>
		public OleDbConnection Conn { get { return Connection; } }
		/// <summary>
		/// InfoLoad fills this from the database, and InfoEdit and InfoEditCurr change it after a
		/// successful update.
		/// </summary>
		public structInfo Info { get { return _Info; } }
		// Таблицы
		private ClassUsers _Users;								// Пользователи
		private ClassList<ClassUnit> _Units;					// Единицы измерения
		private ClassList<ClassCurrency> _Currencies;			// Валюты
		private ClassList<ClassBody> _Bodies;					// Корпуса
		private ClassList<ClassManufacturer> _Manufacturers;	// Производители
		private ClassList<ClassProvider> _Providers;			// Поставщики
		private ClassList<ClassKit> _Kits;						// Комплекты
		private ClassGroups _Groups;							// Группы компонентов
		private ClassProducts _Products;						// Изделия
		private ClassStores _Stores;							// Склады
		private ClassLinks _Links;								// Связи
		/// <summary>
		/// Each property returns the list created in the constructor. The loaders clear and refill
		/// that same instance and never replace it, so a reference a caller holds stays valid
		/// across reloads.
		/// </summary>
		public ClassUsers Users { get { return _Users; } }
		public ClassList<ClassUnit> Units { get { return _Units; } }
		public ClassList<ClassCurrency> Currencies { get { return _Currencies; } }
		public ClassList<ClassBody> Bodies { get { return _Bodies; } }
		public ClassList<ClassManufacturer> Manufacturers { get { return _Manufacturers; } }
		public ClassList<ClassProvider> Providers { get { return _Providers; } }
		public ClassList<ClassKit> Kits { get { return _Kits; } }
		public ClassGroups Groups { get { return _Groups; } }
		public ClassProducts Products { get { return _Products; } }
		public ClassStores Stores { get { return _Stores; } }
		public ClassLinks Links { get { return _Links; } }
		// Основная валюта
		public ClassCurrency BaseCurrency
		{ get { foreach (ClassCurrency cur in _Currencies) if (cur.ID == _Info.CurrID) return cur; return _Currencies[0]; } }

		// Конструктор
		public ClassDB()
		{
			// Every loader uses this one adapter and replaces its SelectCommand before calling
			// Fill, so two loads running at the same time would overwrite each other's command.
			Adapter = new OleDbDataAdapter();
			// The lists are created empty here, so they exist and can be read before any database
			// is opened.
			_Users = new ClassUsers();
			_Units = new ClassList<ClassUnit>();
			_Currencies = new ClassList<ClassCurrency>();
			_Bodies = new ClassList<ClassBody>();
			_Manufacturers = new ClassList<ClassManufacturer>();
			_Providers = new ClassList<ClassProvider>();
			_Kits = new ClassList<ClassKit>();
			_Groups = new ClassGroups();
			_Products = new ClassProducts();
			_Stores = new ClassStores();
			_Links = new ClassLinks();
		}

		// Открыть базу данных
		public bool Open(string PathDB, string Password)
		{
			// Строка соединения
			System.Data.Common.DbConnectionStringBuilder Values = new System.Data.Common.DbConnectionStringBuilder();
			// The file path goes under the Data Source key. The builder joins the keys as
			// key=value pairs separated by semicolons, and the fixed provider part is put in front
			// of them.
			Values["Data Source"] = PathDB;
			Values[PasswordKey] = Password;
			string sConnection = ConnectionStringPrefix + Values.ConnectionString;

			// Соединение
			Connection = new OleDbConnection(sConnection);

			// Открыть
			try { Connection.Open(); }
			catch (Exception e) { _LastError = e.Message; return false; }
			
			// This returns true only when the open succeeded. On failure the exception message is
			// kept in LastError, and the connection object stays assigned but not open.
			return true;
		}

		// Закрыть БД
		public void Close()
		{
			// Open must have run first, since Connection is assigned only there. Closing leaves
			// the in-memory lists as they are.
			Connection.Close();
		}

		// Открыта ли в данный момент база данных
		public bool IsDBOpen()
		{
			// Like Close, this reads Connection and so needs Open to have run. After a failed
			// Open, the connection reports a state other than Open and this returns false.
			if (Connection.State == ConnectionState.Open)
				return true;
			return false;
		}

		// Загрузить данные
		public void LoadData()
		{
			// Общие данные
			InfoLoad();

			// Пользователи
			UsersLoad();

			// Единицы измерения
			UnitsLoad();

			// Валюты
			CurrenciesLoad();

			// Корпуса
			BodiesLoad();

			// Производители
			ManufacturersLoad();

			// Поставщики
			ProvidersLoad(0, null);

			// Комплекты
			KitsLoad();

			// Группы
			GroupsLoad();

			// Изделия
			ProductsLoad();

			// Склады
			StoresLoad();

			// Связи
			ManProsLoad();
			// ComSupLoad runs last. Like the other list loaders in this class, it clears its list
			// before checking the connection, so calling LoadData on a closed database empties
			// these lists instead of throwing.
			ComSupLoad();
		}



		#region Общие данные

		// Загрузить общие данные
		public bool InfoLoad()
		{
			// Unlike the list loaders, this returns before touching _Info when the connection is
			// closed, so the earlier values remain.
			if (Connection.State != ConnectionState.Open)
				return false;

			// SQL-команда и её привязка к открытому соединению
			string SQLstr = "SELECT * FROM [Info]";
			OleDbCommand SQLcom = new OleDbCommand(SQLstr, Connection);
			// В адаптер - SQL-команда
			Adapter.SelectCommand = SQLcom;

			// A new DataSet on every call makes sure Tables[0] holds only this query's result.
			DataSet dsRecordSet = new DataSet();
			Adapter.Fill(dsRecordSet);
			// An empty Info table is reported as false, and _Info keeps its previous values.
			if (dsRecordSet.Tables[0].Rows.Count == 0)
				return false;

			// Only the first row is read. Version and Login are cast directly, so both must be set
			// in that row.
			DataRow row = dsRecordSet.Tables[0].Rows[0];
			_Info.Version = (int)row["Version"];
			_Info.Login = (bool)row["Login"];
			// Mode and CurrID are read only when their columns exist, so an Info table without
			// them still loads and the fields keep the values _Info already held.
			if (dsRecordSet.Tables[0].Columns.Contains("Mode"))
				if (!row.IsNull("Mode"))
					_Info.Mode = (bool)row["Mode"];
			// Unlike Mode, a present CurrID column is not checked for null, so it must hold a
			// value.
			if (dsRecordSet.Tables[0].Columns.Contains("CurrID"))
				_Info.CurrID = (int)row["CurrID"];
			
			return true;
		}

		// Изменить общие данные
		public bool InfoEdit(bool Login, bool Mode)
		{
			// With no WHERE clause, every Info row receives these values, while InfoLoad reads
			// only the first row.
			string SQLstr = "UPDATE [Info] SET [Login] = @Login, [Mode] = @Mode";
			OleDbCommand SQLcom = new OleDbCommand(SQLstr, Connection);
			// OleDb binds parameters by position rather than by name, so the AddWithValue calls
			// must follow the order of the placeholders in the SQL text: Login, then Mode.
			SQLcom.Parameters.AddWithValue("@Login", Login);
			SQLcom.Parameters.AddWithValue("@Mode", Mode);

			try { SQLcom.ExecuteNonQuery(); }
			catch { return false; }

			// The cached values change only after the update ran without error, so after a false
			// result _Info still matches the database.
			_Info.Login = Login;
			_Info.Mode = Mode;

			return true;
		}

		// Изменить общие данные
		public bool InfoEditCurr(int CurrID)
		{
			// BaseCurrency looks up the currency whose ID equals _Info.CurrID and falls back to
			// the first currency when none matches.
			string SQLstr = "UPDATE [Info] SET [CurrID] = @CurrID";
			OleDbCommand SQLcom = new OleDbCommand(SQLstr, Connection);
			SQLcom.Parameters.AddWithValue("@CurrID", CurrID);
			try { SQLcom.ExecuteNonQuery(); }
			catch { return false; }
			// Updating the cached ID right away makes BaseCurrency return the new currency without
			// a reload.
			_Info.CurrID = CurrID;
			return true;
		}

		#endregion // Общие данные



		#region Пользователи

		// Загрузить пользователей
		public bool UsersLoad()
		{
			// The list is cleared before the connection check, so a closed connection leaves the
			// list empty and returns false.
			_Users.Clear();

			if (Connection.State != ConnectionState.Open)
				return false;

			// SQL-команда и её привязка к открытому соединению
			string SQLstr = "SELECT * FROM [Users] ORDER BY [Name]";
			OleDbCommand SQLcom = new OleDbCommand(SQLstr, Connection);
			// В адаптер - SQL-команда
			Adapter.SelectCommand = SQLcom;

			DataSet dsRecordSet = new DataSet();
			Adapter.Fill(dsRecordSet);
			// Rows come back sorted by Name and are added in that order.
			foreach (DataRow row in dsRecordSet.Tables[0].Rows)
			{
				ClassUser obj = new ClassUser();

				// All four columns are cast without null checks, so every user row must have them
				// set.
				obj.ID = (int)row["ID"];
				obj.Name = (string)row["Name"];
				obj.Password = (string)row["Password"];
				obj.Grants = (int)row["Grants"];
				_Users.Add(obj);
			}
			return true;
		}

		// Добавить пользователя
		public int UserAdd(ClassUser obj)
		{
			// SQL-команда и её привязка к открытому соединению
			string SQLstr = "INSERT INTO [Users] ([Name], [Password], [Grants]) VALUES (@Name, @Password, @Grants)";
			OleDbCommand SQLcom = new OleDbCommand(SQLstr, Connection);

			// Параметры команды
			SQLcom.Parameters.AddWithValue("@Name", obj.Name);
			SQLcom.Parameters.AddWithValue("@Password", obj.Password);
			SQLcom.Parameters.AddWithValue("@Grants", obj.Grants);

			// Выполнение команды
			try { SQLcom.ExecuteNonQuery(); }
			catch { return 0; }

			// Новый ID
			SQLcom.CommandText = "SELECT @@IDENTITY";
			// The same command object is reused, which keeps the same connection; @@IDENTITY
			// returns the last autonumber generated on that connection. A zero result is treated
			// as failure, and the user is then not added to the list.
			int ID = (int)SQLcom.ExecuteScalar();
			if (ID == 0)
				return 0;

			// The caller's object takes the new database ID and is itself added, so that instance
			// becomes the cached one.
			obj.ID = ID;
			_Users.Add(obj);

			return ID;
		}
		
		// Изменить пользователя
		public bool UserEdit(ClassUser obj)
		{
			// SQL-команда и её привязка к открытому соединению
			string SQLstr = "UPDATE [Users] SET [Name] = @Name, [Password] = @Password, [Grants] = @Grants WHERE [ID] = @ID";
			OleDbCommand SQLcom = new OleDbCommand(SQLstr, Connection);

			// Параметры команды
			SQLcom.Parameters.AddWithValue("@Name", obj.Name);
			SQLcom.Parameters.AddWithValue("@Password", obj.Password);
			SQLcom.Parameters.AddWithValue("@Grants", obj.Grants);
			// @ID is added last because its placeholder in the WHERE clause comes after the SET
			// values.
			SQLcom.Parameters.AddWithValue("@ID", obj.ID);

			// Выполнение команды
			try { SQLcom.ExecuteNonQuery(); }
			catch { return false; }

			// Only the database row changes. Users shows the edit only if obj is the instance held
			// there, or after UsersLoad runs again.
			return true;
		}
		
		// Удалить пользователя
		public bool UserDel(ClassUser obj)
		{
			// SQL-команда и её привязка к открытому соединению
			string SQLstr = "DELETE FROM [Users] WHERE [ID] = @ID";
			OleDbCommand SQLcom = new OleDbCommand(SQLstr, Connection);

			// Параметры команды
			SQLcom.Parameters.AddWithValue("@ID", obj.ID);

			// Выполнение команды
			try { SQLcom.ExecuteNonQuery(); }
			catch { return false; }

			// The user is removed from the list whenever the DELETE ran without error, even if no
			// row had that ID.
			_Users.Remove(obj);

			return true;
		}

		#endregion // Пользователи



		#region Корпуса

		// Загрузить корпуса
		public bool BodiesLoad()
		{
			_Bodies.Clear();

			if (Connection.State != ConnectionState.Open)
				return false;

			// SQL-команда и её привязка к открытому соединению
			string SQLstr = "SELECT * FROM [Body] ORDER BY [Name]";
			OleDbCommand SQLcom = new OleDbCommand(SQLstr, Connection);
			// В адаптер - SQL-команда
			Adapter.SelectCommand = SQLcom;

			DataSet dsRecordSet = new DataSet();
			Adapter.Fill(dsRecordSet);
			foreach (DataRow row in dsRecordSet.Tables[0].Rows)
			{
				ClassBody obj = new ClassBody();

				obj.ID = (int)row["ID"];
				obj.Name = (string)row["Name"];
				// Pins, SMT and Photo may be null, in which case the object keeps its defaults.
				// Name and Description are cast directly and must be set.
				if (!row.IsNull("Pins")) obj.Pins = (int)row["Pins"];
				if (!row.IsNull("SMT")) obj.SMT = (int)row["SMT"];
				obj.Description = (string)row["Description"];
				// The raw Photo bytes are stored in Img.olePhoto. BodyAdd and BodyEdit never write
				// this column; only BodyPhotoSave does.
				if (!row.IsNull("Photo")) obj.Img.olePhoto = (byte[])row["Photo"];
				_Bodies.Add(obj);
			}
			return true;
		}

		// Добавить корпус
		public int BodyAdd(ClassBody obj)
		{
			// SQL-команда и её привязка к открытому соединению
			string SQLstr = "INSERT INTO Body ([Name], [Pins], [SMT], [Description]) VALUES (@Name, @Pins, @SMT, @Description)";
			OleDbCommand SQLcom = new OleDbCommand(SQLstr, Connection);

			// Параметры команды
			SQLcom.Parameters.AddWithValue("@Name", obj.Name);
			SQLcom.Parameters.AddWithValue("@Pins", obj.Pins);
			SQLcom.Parameters.AddWithValue("@SMT", obj.SMT);
			SQLcom.Parameters.AddWithValue("@Description", obj.Description);
			
			// Выполнение команды
			try { SQLcom.ExecuteNonQuery(); }
			catch { return 0; }

			// Новый ID
			SQLcom.CommandText = "SELECT @@IDENTITY";
			int ID = (int)SQLcom.ExecuteScalar();
			// A zero ID leaves the list unchanged and is returned as the failure value, the same
			// value a failed INSERT returns.
			if (ID != 0) { obj.ID = ID; _Bodies.Add(obj); }
			return ID;
		}
		
		// Изменить корпус
		public bool BodyEdit(ClassBody obj)
		{
			// SQL-команда и её привязка к открытому соединению
			string SQLstr = "UPDATE Body SET [Name] = @Name, [Pins] = @Pins, [SMT] = @SMT, [Description] = @Description WHERE [ID] = @ID";
			OleDbCommand SQLcom = new OleDbCommand(SQLstr, Connection);

			// Параметры команды
			SQLcom.Parameters.AddWithValue("@Name", obj.Name);
			SQLcom.Parameters.AddWithValue("@Pins", obj.Pins);
			SQLcom.Parameters.AddWithValue("@SMT", obj.SMT);
			SQLcom.Parameters.AddWithValue("@Description", obj.Description);
			SQLcom.Parameters.AddWithValue("@ID", obj.ID);

			// Выполнение команды
			try { SQLcom.ExecuteNonQuery(); }
			catch { return false; }

			return true;
		}

		// Удалить все корпуса
		public bool BodyDelAll()
		{
			string SQLstr = "DELETE FROM Body";
			OleDbCommand SQLcom = new OleDbCommand(SQLstr, Connection);

			try { SQLcom.ExecuteNonQuery(); }
			catch { return false; }

			// The list is cleared only after the DELETE succeeded, so on failure the cached bodies
			// remain.
			_Bodies.Clear();
			return true;
		}
		
		// Удалить корпус
		public bool BodyDel(ClassBody obj)
		{
			string SQLstr = "DELETE FROM Body WHERE [ID] = @ID";
			OleDbCommand SQLcom = new OleDbCommand(SQLstr, Connection);
			SQLcom.Parameters.AddWithValue("@ID", obj.ID);

			try { SQLcom.ExecuteNonQuery(); }
			catch { return false; }

			_Bodies.Remove(obj);
			return true;
		}

		// Сохранить фото корпуса
		public bool BodyPhotoSave(int ID, byte[] Img)
		{
			string SQLstr = "UPDATE [Body] SET [Photo] = @Img WHERE [ID] = @ID";
			OleDbCommand SQLcom = new OleDbCommand(SQLstr, Connection);
			// The binary type is set before the value, so the same parameter can carry either the
			// image bytes or DBNull, and DBNull clears the stored photo.
			SQLcom.Parameters.Add("@Img", OleDbType.VarBinary);
			if (Img != null)
				SQLcom.Parameters["@Img"].Value = Img;
			else
				SQLcom.Parameters["@Img"].Value = DBNull.Value;
			// @ID comes after @Img to match the order of the placeholders in the UPDATE text.
			SQLcom.Parameters.AddWithValue("@ID", ID);
			try { SQLcom.ExecuteNonQuery(); }
			catch { return false; }

			// Only the database changes here; the Img of the cached body is left as it was.
			return true;
		}

		// Найти корпус по имени
		public int BodyFindIDByName(string Name)
		{
			// SQL-команда и её привязка к открытому соединению
			string SQLstr = "SELECT * FROM [Body] WHERE [Name] = @Name";
			OleDbCommand SQLcom = new OleDbCommand(SQLstr, Connection);
			// This is an exact match on Name, not a LIKE search.
			SQLcom.Parameters.AddWithValue("@Name", Name);
			// В адаптер - SQL-команда
			Adapter.SelectCommand = SQLcom;
			// Реализация
			DataSet dsRecordSet = new DataSet();
			Adapter.Fill(dsRecordSet);
			// A result of 0 means no body has this name. When several rows match, the first row
			// returned supplies the ID.
			if (dsRecordSet.Tables[0].Rows.Count == 0)
				return 0;

			DataRow row = dsRecordSet.Tables[0].Rows[0];
			int ID = (int)row["ID"];
			return ID;
		}

		#endregion // Корпуса



		#region Производители

		// Загрузить производителей
		public bool ManufacturersLoad(string Name = "")
		{
			_Manufacturers.Clear();

			if (Connection.State != ConnectionState.Open)
				return false;

			// SQL-команда и её привязка к открытому соединению
			string SQLstr = "SELECT * FROM Manufact";
			// A non-empty Name turns the query into a substring search: for example, ana becomes
			// %ana% and matches any name containing it. The default empty string loads every
			// manufacturer.
			if (Name != "")
				SQLstr += " WHERE [Name] LIKE @Name";
			SQLstr += " ORDER BY [Name]";
			OleDbCommand SQLcom = new OleDbCommand(SQLstr, Connection);
			// Параметры команды
			if (Name != "")
				SQLcom.Parameters.AddWithValue("@Name", "%" + Name + "%");
			// В адаптер - SQL-команда
			Adapter.SelectCommand = SQLcom;

			// Реализация
			DataSet dsRecordSet = new DataSet();
			Adapter.Fill(dsRecordSet);
			// Each call replaces the whole list, so after a filtered load Manufacturers holds only
			// the matches until the next load without a name.
			foreach (DataRow row in dsRecordSet.Tables[0].Rows)
			{
				ClassManufacturer obj = new ClassManufacturer();

				obj.ID = (int)row["ID"];
				obj.Name = (string)row["Name"];
				// FullName must be set because it is cast directly. Site and Note are optional and
				// stay at their defaults when null.
				obj.FullName = (string)row["FullName"];
				if(!row.IsNull("Site")) obj.Site = (string)row["Site"];
				if (!row.IsNull("Note")) obj.Note = (string)row["Note"];

				_Manufacturers.Add(obj);
			}
			return true;
		}
				
		// Добавить производителя
		public int ManufacturerAdd(ClassManufacturer m)
		{
			// SQL-команда и её привязка к открытому соединению
			string SQLstr = "INSERT INTO Manufact ([Name], [FullName], [Site], [Note]) VALUES (@Name, @FullName, @Site, @Note)";
			OleDbCommand SQLcom = new OleDbCommand(SQLstr, Connection);

			// Параметры команды
			SQLcom.Parameters.AddWithValue("@Name", m.Name);
			SQLcom.Parameters.AddWithValue("@FullName", m.FullName);
			SQLcom.Parameters.AddWithValue("@Site", m.Site);
			SQLcom.Parameters.AddWithValue("@Note", m.Note);

			// Выполнение команды
			try { SQLcom.ExecuteNonQuery(); }
			catch { return 0; }

			// Новый ID
			SQLcom.CommandText = "SELECT @@IDENTITY";
			int ID = (int)SQLcom.ExecuteScalar();
			// This follows the same ID rule as BodyAdd: the manufacturer is cached only when a
			// non-zero ID came back.
			if (ID != 0) { m.ID = ID; _Manufacturers.Add(m); }
			return ID;
		}
		
		// Изменить производителя
		public bool ManufacturerEdit(ClassManufacturer m)
		{
			// SQL-команда и её привязка к открытому соединению
			string SQLstr = "UPDATE Manufact SET [Name] = @Name, [FullName] = @FullName, [Site] = @Site, [Note] = @Note WHERE [ID] = @ID";
			OleDbCommand SQLcom = new OleDbCommand(SQLstr, Connection);

			// Параметры команды
			SQLcom.Parameters.AddWithValue("@Name", m.Name);
			SQLcom.Parameters.AddWithValue("@FullName", m.FullName);
			SQLcom.Parameters.AddWithValue("@Site", m.Site);
			SQLcom.Parameters.AddWithValue("@Note", m.Note);
			SQLcom.Parameters.AddWithValue("@ID", m.ID);

			// Выполнение команды
			try { SQLcom.ExecuteNonQuery(); }
			catch { return false; }

			return true;
		}
				
		// Удалить всех производителей
		public bool ManufacturersDel()
		{
			// Запрос
			string SQLstr = "DELETE FROM Manufact";
			OleDbCommand SQLcom = new OleDbCommand(SQLstr, Connection);

			// Выполнение
			try { SQLcom.ExecuteNonQuery(); }
			catch { return false; }

			// The cache is cleared only after the database delete succeeded.
			_Manufacturers.Clear();
			return true;
		}

		// Удалить производителя
		public bool ManufacturerDel(ClassManufacturer m)
		{
			// SQL-команда и её привязка к открытому соединению
			string SQLstr = "DELETE FROM Manufact WHERE [ID] = @ID";
			OleDbCommand SQLcom = new OleDbCommand(SQLstr, Connection);

			// Параметры команды
			SQLcom.Parameters.AddWithValue("@ID", m.ID);

			// Выполнение команды
			try { SQLcom.ExecuteNonQuery(); }
			catch { return false; }

			_Manufacturers.Remove(m);
			return true;
		}

		// Найти производителя по имени
		public int ManufacturerFindIDByName(string Name)
		{
			// SQL-команда и её привязка к открытому соединению
			string SQLstr = "SELECT * FROM [Manufact] WHERE [Name] = @Name";
			OleDbCommand SQLcom = new OleDbCommand(SQLstr, Connection);
			SQLcom.Parameters.AddWithValue("@Name", Name);
			// В адаптер - SQL-команда
			Adapter.SelectCommand = SQLcom;
			// Реализация
			DataSet dsRecordSet = new DataSet();
			Adapter.Fill(dsRecordSet);
			if (dsRecordSet.Tables[0].Rows.Count == 0)
				return 0;

			DataRow row = dsRecordSet.Tables[0].Rows[0];
			// This is the same first-exact-match lookup as BodyFindIDByName, run on the Manufact
			// table.
			int ID = (int)row["ID"];
			return ID;
		}

		#endregion // Производители



		#region Поставщики / Распределители

		// Загрузить поставщиков или распределителей
		public bool ProvidersLoad(int Type, ClassFilter Filter = null)
		{
			_Providers.Clear();

			if (Connection.State != ConnectionState.Open)
				return false;

			// SQL-команда и её привязка к открытому соединению
			string SQLstr = "SELECT * FROM Providers WHERE [ID] > 0";
			// A Type of 0 or less adds no type condition. LoadData calls with 0 and no filter, so
			// it loads every provider.
			if (Type > 0)
			{
				SQLstr += " AND [Type] = @Type";
			}
			// The filter applies only when one is passed and its IsName flag is set; its CompName
			// text is then searched in five columns.
			bool isFilter = Filter != null && Filter.IsName;
			if (isFilter)
			{
				SQLstr += " AND ([Name] LIKE @Filter1 OR [FullName] LIKE @Filter2 OR [Phone] LIKE @Filter3 OR [Email] LIKE @Filter4 OR [Note] LIKE @Filter5)";
			}
			SQLstr += " ORDER BY [Name]";
			OleDbCommand SQLcom = new OleDbCommand(SQLstr, Connection);
			// Параметры команды
			if (Type > 0)
			{
				SQLcom.Parameters.AddWithValue("@Type", Type);
			}
			if (isFilter)
			{
				// The same pattern is bound five times because parameters match placeholders by
				// position, one each. For example, a CompName of abc puts %abc% into all five.
				string pattern = "%" + Filter.CompName + "%";
				SQLcom.Parameters.AddWithValue("@Filter1", pattern);
				SQLcom.Parameters.AddWithValue("@Filter2", pattern);
				SQLcom.Parameters.AddWithValue("@Filter3", pattern);
				SQLcom.Parameters.AddWithValue("@Filter4", pattern);
				SQLcom.Parameters.AddWithValue("@Filter5", pattern);
			}
			// В адаптер - SQL-команда
			Adapter.SelectCommand = SQLcom;

			// Реализация
			DataSet dsRecordSet = new DataSet();
			Adapter.Fill(dsRecordSet);
			foreach (DataRow row in dsRecordSet.Tables[0].Rows)
			{
				ClassProvider p = new ClassProvider();

				// Name, FullName, City, Address, Site and Summa are cast without null checks, so
				// they must be present. The remaining columns are optional.
				p.ID = (int)row["ID"];
				p.Name = (string)row["Name"];
				p.FullName = (string)row["FullName"];
				p.City = (string)row["City"];
				p.Address = (string)row["Address"];
				p.Site = (string)row["Site"];

				if (!row.IsNull("Login")) p.Login = (string)row["Login"];
				if (!row.IsNull("Password")) p.Password = (string)row["Password"];
				p.Summa = (int)row["Summa"];

				if (!row.IsNull("INN")) p.INN = (string)row["INN"];
				if (!row.IsNull("Bank")) p.Bank = (string)row["Bank"];
				if (!row.IsNull("Account")) p.Account = (string)row["Account"];
				if (!row.IsNull("KPP")) p.KPP = (string)row["KPP"];
				if (!row.IsNull("VAT")) p.VAT = (bool)row["VAT"];

				// The Type column is stored in iType, which ProviderAdd and ProviderEdit write
				// back to Type.
				if (!row.IsNull("Type")) p.iType = (int)row["Type"];
				if (!row.IsNull("Email")) p.Email = (string)row["Email"];
				if (!row.IsNull("Phone")) p.Phone = (string)row["Phone"];
				if (!row.IsNull("Note")) p.Note = (string)row["Note"];

				_Providers.Add(p);
			}
			return true;
		}

		// Добавить поставщика
		public int ProviderAdd(ClassProvider p)
		{
			// SQL-команда и её привязка к открытому соединению
			string SQLstr = "INSERT INTO Providers ([Name], [FullName], [City], [Address], [Site], [Login], [Password], [Summa], [INN], [Bank], [Account], [KPP], [VAT], [Type], [Email], [Phone], [Note]) VALUES (@Name, @FullName, @City, @Address, @Site, @Login, @Password, @Summa, @INN, @Bank, @Account, @KPP, @VAT, @Type, @Email, @Phone, @Note)";
			// The seventeen values below must stay in the same order as the column list, because
			// binding by position would otherwise put them into the wrong columns.
			OleDbCommand SQLcom = new OleDbCommand(SQLstr, Connection);

			// Параметры команды
			SQLcom.Parameters.AddWithValue("@Name", p.Name);
			SQLcom.Parameters.AddWithValue("@FullName", p.FullName);
			SQLcom.Parameters.AddWithValue("@City", p.City);
			SQLcom.Parameters.AddWithValue("@Address", p.Address);
			SQLcom.Parameters.AddWithValue("@Site", p.Site);
			SQLcom.Parameters.AddWithValue("@Login", p.Login);
			SQLcom.Parameters.AddWithValue("@Password", p.Password);
			SQLcom.Parameters.AddWithValue("@Summa", p.Summa);
			SQLcom.Parameters.AddWithValue("@INN", p.INN);
			SQLcom.Parameters.AddWithValue("@Bank", p.Bank);
			SQLcom.Parameters.AddWithValue("@Account", p.Account);
			SQLcom.Parameters.AddWithValue("@KPP", p.KPP);
			SQLcom.Parameters.AddWithValue("@VAT", p.VAT);
			SQLcom.Parameters.AddWithValue("@Type", p.iType);
			SQLcom.Parameters.AddWithValue("@Email", p.Email);
			SQLcom.Parameters.AddWithValue("@Phone", p.Phone);
			SQLcom.Parameters.AddWithValue("@Note", p.Note);

			// Выполнение команды
			try { SQLcom.ExecuteNonQuery(); }
			catch { return 0; }

			// Новый ID
			SQLcom.CommandText = "SELECT @@IDENTITY";
			int ID = (int)SQLcom.ExecuteScalar();
			// As in BodyAdd, a zero ID means the provider is not cached and 0 is returned.
			if (ID != 0) { p.ID = ID; _Providers.Add(p); }
			return ID;
		}

		// Изменить поставщика
		public bool ProviderEdit(ClassProvider p)
		{
			// SQL-команда и её привязка к открытому соединению
			string SQLstr = "UPDATE Providers SET [Name] = @Name, [FullName] = @FullName, [City] = @City, [Address] = @Address, [Site] = @Site, [Login] = @Login, [Password] = @Password, [Summa] = @Summa, [INN] = @INN, [Bank] = @Bank, [Account] = @Account, [KPP] = @KPP, [VAT] = @VAT, [Type] = @Type, [Email] = @Email, [Phone] = @Phone, [Note] = @Note WHERE [ID] = @ID";
			OleDbCommand SQLcom = new OleDbCommand(SQLstr, Connection);

			// Параметры команды
			SQLcom.Parameters.AddWithValue("@Name", p.Name);
			SQLcom.Parameters.AddWithValue("@FullName", p.FullName);
			SQLcom.Parameters.AddWithValue("@City", p.City);
			SQLcom.Parameters.AddWithValue("@Address", p.Address);
			SQLcom.Parameters.AddWithValue("@Site", p.Site);
			SQLcom.Parameters.AddWithValue("@Login", p.Login);
			SQLcom.Parameters.AddWithValue("@Password", p.Password);
			SQLcom.Parameters.AddWithValue("@Summa", p.Summa);
			SQLcom.Parameters.AddWithValue("@INN", p.INN);
			SQLcom.Parameters.AddWithValue("@Bank", p.Bank);
			SQLcom.Parameters.AddWithValue("@Account", p.Account);
			SQLcom.Parameters.AddWithValue("@KPP", p.KPP);
			SQLcom.Parameters.AddWithValue("@VAT", p.VAT);
			SQLcom.Parameters.AddWithValue("@Type", p.iType);
			SQLcom.Parameters.AddWithValue("@Email", p.Email);
			SQLcom.Parameters.AddWithValue("@Phone", p.Phone);
			SQLcom.Parameters.AddWithValue("@Note", p.Note);
			// @ID comes last, after the seventeen SET values, to match the placeholder in the
			// WHERE clause.
			SQLcom.Parameters.AddWithValue("@ID", p.ID);

			// Выполнение команды
			try { SQLcom.ExecuteNonQuery(); }
			catch { return false; }

			return true;
		}
				
		// Удалить всех поставщиков
		public bool ProvidersDel()
		{
			// SQL-команда и её привязка к открытому соединению
			string SQLstr = "DELETE FROM Providers";
			OleDbCommand SQLcom = new OleDbCommand(SQLstr, Connection);

			// Выполнение команды
			try { SQLcom.ExecuteNonQuery(); }
			catch { return false; }
			
			_Providers.Clear();
			return true;
		}

		// Удалить поставщика
		public bool ProviderDel(ClassProvider obj)
		{
			// SQL-команда и её привязка к открытому соединению
			string SQLstr = "DELETE FROM Providers WHERE [ID] = @ID";
			OleDbCommand SQLcom = new OleDbCommand(SQLstr, Connection);

			// Параметры команды
			SQLcom.Parameters.AddWithValue("@ID", obj.ID);

			// Выполнение команды
			try { SQLcom.ExecuteNonQuery(); }
			catch { return false; }
			
			// The provider is removed from the list whenever the DELETE ran without error, whether
			// or not a row matched.
			_Providers.Remove(obj);
			return true;
		}
				
		// Пустые логины и пароли всем поставщикам
		public bool ProvidersClearLogins()
		{
			// SQL-команда и её привязка к открытому соединению
			string SQLstr = "UPDATE Providers SET [Login] = '', [Password] = ''";
			OleDbCommand SQLcom = new OleDbCommand(SQLstr, Connection);

			// Выполнение команды
			try { SQLcom.ExecuteNonQuery(); }
			catch { return false; }
			
			// After every provider's Login and Password are blanked, the list is reloaded with no
			// type or filter, so any earlier filtered view is replaced by all providers.
			return ProvidersLoad(0);
		}

		// Найти поставщика по имени
		public int ProviderFindIDByName(string Name)
		{
			// SQL-команда и её привязка к открытому соединению
			string SQLstr = "SELECT * FROM [Providers] WHERE [Name] = @Name";
			OleDbCommand SQLcom = new OleDbCommand(SQLstr, Connection);
			SQLcom.Parameters.AddWithValue("@Name", Name);
			// В адаптер - SQL-команда
			Adapter.SelectCommand = SQLcom;
			// Реализация
			DataSet dsRecordSet = new DataSet();
			Adapter.Fill(dsRecordSet);
			if (dsRecordSet.Tables[0].Rows.Count == 0)
				return 0;

			DataRow row = dsRecordSet.Tables[0].Rows[0];
			int ID = (int)row["ID"];
			return ID;
		}

		#endregion // Поставщики / Распределители



		#region Производители - поставщики

		// Загрузить связи производители - поставщики
		public bool ManProsLoad()
		{
			_Links.ManPros.Clear();

			if (Connection.State != ConnectionState.Open)
				return false;

			// SQL-команда и её привязка к открытому соединению
			string SQLstr = "SELECT * FROM [ManPro]";
			OleDbCommand SQLcom = new OleDbCommand(SQLstr, Connection);
			// В адаптер - SQL-команда
			Adapter.SelectCommand = SQLcom;

			// Реализация
			DataSet dsRecordSet = new DataSet();
			Adapter.Fill(dsRecordSet);
			foreach (DataRow row in dsRecordSet.Tables[0].Rows)
			{
				ClassManPro obj = new ClassManPro();

				// Each link row pairs one manufacturer ID with one provider ID and has its own ID.
				obj.ID = (int)row["ID"];
				obj.ManID = (int)row["ManID"];
				obj.ProID = (int)row["ProID"];
				_Links.ManPros.Add(obj);
			}
			return true;
		}

		// Добавить производителя к поставщику
		public int ManProAdd(ClassManPro obj)
		{
			// SQL-команда и её привязка к открытому соединению
			string SQLstr = "INSERT INTO ManPro ([ManID], [ProID]) VALUES (@ManID, @ProID)";
			OleDbCommand SQLcom = new OleDbCommand(SQLstr, Connection);

			// Параметры команды
			SQLcom.Parameters.AddWithValue("@ManID", obj.ManID);
			SQLcom.Parameters.AddWithValue("@ProID", obj.ProID);

			// Выполнение команды
			try { SQLcom.ExecuteNonQuery(); }
			catch { return 0; }

			// Новый ID
			SQLcom.CommandText = "SELECT @@IDENTITY";
			int ID = (int)SQLcom.ExecuteScalar();
			// On success the new link is appended to Links.ManPros without a reload.
			if (ID != 0) { obj.ID = ID; _Links.ManPros.Add(obj); }
			return ID;
		}

		// Удалить производителя и поставщика из их связи
		public bool ManProDel(int ManID, int ProID)
		{
			// SQL-команда и её привязка к открытому соединению
			string SQLstr = "DELETE FROM [ManPro] WHERE [ManID] = @ManID AND [ProID] = @ProID";
			OleDbCommand SQLcom = new OleDbCommand(SQLstr, Connection);

			// Параметры команды
			SQLcom.Parameters.AddWithValue("@ManID", ManID);
			SQLcom.Parameters.AddWithValue("@ProID", ProID);

			// Выполнение команды
			try { SQLcom.ExecuteNonQuery(); }
			catch { return false; }

			// The whole link list is reloaded instead of removing entries in memory, because the
			// DELETE removes every row with this pair.
			ManProsLoad();
			return true;
		}

		// Удалить все связи ID производителя
		public bool ManProDelByMan(int ManID)
		{
			// SQL-команда и её привязка к открытому соединению
			string SQLstr = "DELETE FROM [ManPro] WHERE [ManID] = @ManID";
			OleDbCommand SQLcom = new OleDbCommand(SQLstr, Connection);

			// Параметры команды
			SQLcom.Parameters.AddWithValue("@ManID", ManID);

			// Выполнение команды
			try { SQLcom.ExecuteNonQuery(); }
			catch { return false; }

			// This reloads for the same reason, since every link of this manufacturer is removed
			// at once.
			ManProsLoad();
			return true;
		}

		// Удалить все связи ID поставщика
		public bool ManProDelByPro(int ProID)
		{
			// SQL-команда и её привязка к открытому соединению
			string SQLstr = "DELETE FROM [ManPro] WHERE [ProID] = @ProID";
			OleDbCommand SQLcom = new OleDbCommand(SQLstr, Connection);

			// Параметры команды
			SQLcom.Parameters.AddWithValue("@ProID", ProID);

			// Выполнение команды
			try { SQLcom.ExecuteNonQuery(); }
			catch { return false; }

			// This reloads after removing every link of this provider, which keeps Links.ManPros
			// matching the table.
			ManProsLoad();
			return true;
		}

		#endregion // Производители - поставщики



		#region Компоненты - поставщики

		// Загрузить компоненты - поставщики
		public void ComSupLoad()
		{
			// Zero for both IDs means no filter, so every component–provider link goes into
			// Links.OrderCodes.
			ComSupLoad(0, 0, _Links.OrderCodes);
		}

		// Загрузить компоненты - поставщики
		public bool ComSupLoad(int CompID, int SuppID, List<ClassOrderCode> lst)
		{
			// The caller's list is filled in place, so a filtered load can target a separate list
			// and leave Links.OrderCodes as it is.
			lst.Clear();
			
			if (Connection.State != ConnectionState.Open)
				return false;

			// SQL-команда с Join и её привязка к открытому соединению
			string SQLstr = "SELECT ComSupLink.*, Component.Name, Providers.Name, [Unit.ID], [Unit.Symbol], [Curr.Symbol] FROM (((ComSupLink LEFT JOIN Component ON (ComSupLink.CompID = Component.ID)) LEFT JOIN Providers ON (ComSupLink.SuppID = Providers.ID)) LEFT JOIN Curr ON (ComSupLink.CurrID = Curr.ID)) LEFT JOIN Unit ON (Component.UnitID = Unit.ID) WHERE [ComSupLink.ID] > 0";
			// The left joins keep a link row even when its provider, currency or unit has no
			// match. Those columns then come back null, which the reads below check. Joined
			// columns that share a name are read back by table-qualified names such as
			// Component.Name and Providers.Name.
			if (CompID > 0)
			{
				SQLstr += " AND [CompID] = @CompID";
			}
			if (SuppID > 0)
			{
				SQLstr += " AND [SuppID] = @SuppID";
			}
			OleDbCommand SQLcom = new OleDbCommand(SQLstr, Connection);
			// Параметры команды
			if (CompID > 0)
			{
				// Parameters are added in the same order the conditions were appended, CompID
				// before SuppID, as binding by position requires.
				SQLcom.Parameters.AddWithValue("@CompID", CompID);
			}
			if (SuppID > 0)
			{
				SQLcom.Parameters.AddWithValue("@SuppID", SuppID);
			}
			// В адаптер - эта SQL-команда
			Adapter.SelectCommand = SQLcom;
			
			// Запуск SQL-скрипта
			DataSet dsRecordSet = new DataSet();
			Adapter.Fill(dsRecordSet);
			// Поочерёдный перебор
			foreach (DataRow row in dsRecordSet.Tables[0].Rows)
			{
				ClassOrderCode obj = new ClassOrderCode();

				// SN is a running number starting at 1, in load order, taken from the list size,
				// which is zero after the Clear above. For example, the first row gets 1 and the
				// third gets 3.
				obj.SN = lst.Count + 1;
				obj.ID = (int)row["ID"];
				obj.Comp.ID = (int)row["CompID"];
				// The component name is cast without a null check, so each link row must join to a
				// component with a name.
				obj.Comp.Name = (string)row["Component.Name"];
				if (!row.IsNull("SuppID")) obj.Provider.ID = (int)row["SuppID"];
				if (!row.IsNull("Providers.Name")) obj.Provider.Name = (string)row["Providers.Name"];
				if (!row.IsNull("OrderCode")) obj.Code = (string)row["OrderCode"];
				// Unboxing to float needs the Price value to be a single-precision number. A null
				// price leaves the object's default.
				if (!row.IsNull("Price")) obj.Price = (float)row["Price"];
				if (!row.IsNull("Unit.ID")) obj.Comp.Unit.ID = (int)row["Unit.ID"];
				if (!row.IsNull("Unit.Symbol")) obj.Comp.Unit.Symbol = (string)row["Unit.Symbol"];
				if (!row.IsNull("CurrID")) obj.Curr.ID = (int)row["CurrID"];
				if (!row.IsNull("Curr.Symbol")) obj.Curr.Symbol = (string)row["Curr.Symbol"];
				if (!row.IsNull("Note")) obj.Note = (string)row["Note"];
				lst.Add(obj);
			}
			return true;
		}

		#endregion // Компоненты - поставщики



		#region Делегаты обновления

		// Обновление результатов выполнения плановых расходов
		public event DelegatePayOrderRefresh EventPayOrderRefresh;
		// Обновление списка позиций заказа
		public event DelegateOrderPosRefresh EventOrderPosRefresh;

		#endregion // Делегаты обновления
	}

	#endregion // Class: ClassDB
}
