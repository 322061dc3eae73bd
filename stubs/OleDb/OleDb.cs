// Stand-in for the Jet OLE DB provider (System.Data.OleDb with Microsoft.Jet.OLEDB.4.0): not Microsoft's code.
// Jet exists only on Windows and Mono's OleDb only throws, so ClassDB's database goes to SQLite through
// Mono.Data.Sqlite. Compiled into Comp, these types take the place of System.Data's (warning CS0436).
// Only the members ClassDB calls are here. What it does as Jet does:
//   the SQL stays as ClassDB writes it and is rewritten at run time (JetSql.cs); result columns get Jet's names;
//   values come back as Jet's types: Int32 (Long, counters, COUNT, @@IDENTITY), float (Single), bool (Yes/No),
//   DateTime, string, byte[]; NULL is DBNull;
//   parameters bind by position to the distinct @names in order of first appearance; extra values are ignored;
//   a C# null value fails, as in OleDb; DateTime values are kept as the text 'yyyy-MM-dd HH:mm:ss';
//   text compares, sorts (collation NOCASE, see src/Comp.sql) and LIKEs without regard to case, Cyrillic too;
//   LIKE knows only % and _ (Jet's [...] sets inside a pattern are taken literally);
//   Data Source is the path as the code builds it, with backslashes, read by the connection-string rules (a quoted
//   value keeps its semicolons); a missing file is an error and no empty
//   database is made in its place;
//   a command must carry the pending transaction; a completed transaction on a command counts as none;
//   Commit or Rollback of a completed transaction and a second BeginTransaction throw, as in .NET.
// Not as Jet: SQLite has no password, so "Jet OLEDB:Database Password" is not checked at all.
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	// Соединение
	public class OleDbConnection
	{
		internal SqliteConnection Db;
		internal OleDbTransaction Pending;
		private string _ConnectionString;
		private Dictionary<string, List<string>> _Columns = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);

		static OleDbConnection()
		{
			SqliteFunction.RegisterFunction(typeof(JetLike));
			SqliteFunction.RegisterFunction(typeof(JetCollation));
		}

		public OleDbConnection(string ConnectionString)
		{
			_ConnectionString = ConnectionString;
		}

		public ConnectionState State
		{ get { return Db != null && Db.State == ConnectionState.Open ? ConnectionState.Open : ConnectionState.Closed; } }

		public void Open()
		{
			// Data Source=...; пароль не проверяется (у SQLite его нет)
			DbConnectionStringBuilder values = new DbConnectionStringBuilder();
			values.ConnectionString = _ConnectionString;
			string source = values.ContainsKey("Data Source") ? ((string)values["Data Source"]).Trim() : "";
			string path = Path.DirectorySeparatorChar == '\\' ? source : source.Replace('\\', Path.DirectorySeparatorChar);
			if (!File.Exists(path))
				throw new FileNotFoundException("Could not find file '" + source + "'.", source);
			SqliteConnectionStringBuilder b = new SqliteConnectionStringBuilder();
			b.DataSource = path;
			b.FailIfMissing = true;
			SqliteConnection db = new SqliteConnection(b.ToString());
			try
			{
				db.Open();
				// Не база данных - ошибка здесь, а не при первом запросе
				new SqliteCommand("SELECT COUNT(*) FROM sqlite_master", db).ExecuteScalar();
			}
			catch
			{
				db.Dispose();
				throw;
			}
			Db = db;
		}

		public void Close()
		{
			if (Db != null)
				Db.Close();
			Pending = null;
		}

		public OleDbTransaction BeginTransaction()
		{
			if (Pending != null)
				throw new InvalidOperationException("OleDbConnection does not support parallel transactions.");
			Pending = new OleDbTransaction(this, Db.BeginTransaction());
			return Pending;
		}

		// Столбцы таблицы по порядку (для * и T.*)
		internal List<string> Columns(string Table)
		{
			List<string> l;
			if (_Columns.TryGetValue(Table, out l))
				return l;
			l = new List<string>();
			using (SqliteCommand c = new SqliteCommand("PRAGMA table_info(\"" + Table.Replace("\"", "\"\"") + "\")", Db))
			using (SqliteDataReader r = c.ExecuteReader())
				while (r.Read())
					l.Add((string)r["name"]);
			if (l.Count == 0)
				throw new InvalidOperationException("The Microsoft Jet database engine cannot find the input table or query '" + Table + "'.");
			_Columns[Table] = l;
			return l;
		}
	}

	// Транзакция
	public class OleDbTransaction
	{
		private OleDbConnection _Connection;
		internal SqliteTransaction Inner;

		internal OleDbTransaction(OleDbConnection Connection, SqliteTransaction Inner)
		{
			_Connection = Connection;
			this.Inner = Inner;
		}

		// Завершённая транзакция (Commit или Rollback)
		internal bool Done { get { return _Connection == null; } }

		public void Commit() { End(true); }

		public void Rollback() { End(false); }

		private void End(bool Commit)
		{
			if (Done)
				throw new InvalidOperationException("This OleDbTransaction has completed; it is no longer usable.");
			if (Commit) Inner.Commit(); else Inner.Rollback();
			_Connection.Pending = null;
			_Connection = null;
		}
	}

	// Параметр
	public class OleDbParameter
	{
		public string ParameterName;
		public object Value { get; set; }
	}

	// Параметры команды: значения связываются по порядку
	public class OleDbParameterCollection : List<OleDbParameter>
	{
		public OleDbParameter AddWithValue(string Name, object Value)
		{
			OleDbParameter p = new OleDbParameter { ParameterName = Name, Value = Value };
			Add(p);
			return p;
		}

		public OleDbParameter Add(string Name, OleDbType Type)
		{
			return AddWithValue(Name, null);
		}

		public OleDbParameter this[string Name]
		{ get { return Find(p => string.Equals(p.ParameterName, Name, StringComparison.OrdinalIgnoreCase)); } }
	}

	// Команда
	public class OleDbCommand
	{
		private OleDbConnection _Connection;
		private OleDbParameterCollection _Parameters = new OleDbParameterCollection();
		public string CommandText { get; set; }
		public OleDbTransaction Transaction { get; set; }
		public OleDbParameterCollection Parameters { get { return _Parameters; } }

		public OleDbCommand(string CommandText, OleDbConnection Connection)
		{
			this.CommandText = CommandText;
			_Connection = Connection;
		}

		public int ExecuteNonQuery()
		{
			using (SqliteCommand c = Make())
				return c.ExecuteNonQuery();
		}

		public object ExecuteScalar()
		{
			using (SqliteCommand c = Make())
			using (SqliteDataReader r = c.ExecuteReader())
				return r.Read() ? JetValue(r.GetValue(0)) : null;
		}

		// Команда SQLite с переведённым текстом, транзакцией и параметрами
		internal SqliteCommand Make()
		{
			if (_Connection == null || _Connection.State != ConnectionState.Open)
				throw new InvalidOperationException("The command requires an open and available Connection.");
			OleDbTransaction tx = Transaction != null && !Transaction.Done ? Transaction : null;
			if (tx != _Connection.Pending)
				throw new InvalidOperationException("The command requires a transaction when the connection is in a pending local transaction.");
			JetSql sql = new JetSql(CommandText, _Connection.Columns);
			if (_Parameters.Count < sql.Params.Count)
				throw new InvalidOperationException("No value given for one or more required parameters.");
			SqliteCommand c = new SqliteCommand(sql.Text, _Connection.Db);
			if (tx != null)
				c.Transaction = tx.Inner;
			for (int i = 0; i < sql.Params.Count; i++)
			{
				object v = _Parameters[i].Value;
				if (v == null)
					throw new InvalidOperationException("Parameter " + _Parameters[i].ParameterName + " has no default value.");
				if (v is bool) v = (bool)v ? 1 : 0;
				else if (v is DateTime) v = ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
				else if (v is Enum) v = Convert.ToInt32(v);
				else if (v is float) v = (double)(float)v;
				c.Parameters.Add(new SqliteParameter(sql.Params[i], v));
			}
			return c;
		}

		// Значение SQLite -> тип Jet: целые - Int32 (в Jet нет 64-битных)
		internal static object JetValue(object v)
		{
			if (v is long) return Convert.ToInt32((long)v);
			return v ?? DBNull.Value;
		}
	}

	// Адаптер: заполняет одну таблицу
	public class OleDbDataAdapter
	{
		public OleDbCommand SelectCommand { get; set; }

		public int Fill(DataSet DataSet)
		{
			DataTable table = new DataTable("Table");
			List<object[]> rows = new List<object[]>();
			using (SqliteCommand c = SelectCommand.Make())
			using (SqliteDataReader r = c.ExecuteReader())
			{
				while (r.Read())
				{
					object[] row = new object[r.FieldCount];
					for (int i = 0; i < row.Length; i++)
						row[i] = OleDbCommand.JetValue(r.GetValue(i));
					rows.Add(row);
				}
				// Тип столбца - по объявленному типу (src/Comp.sql), для выражений - по первому непустому значению
				for (int i = 0; i < r.FieldCount; i++)
				{
					string d = r.GetDataTypeName(i).ToUpperInvariant();
					object v = rows.Find(x => x[i] != DBNull.Value)?[i];
					Type t = d.StartsWith("INT") ? typeof(int) : d == "REAL" ? typeof(float) : d == "BIT" ? typeof(bool)
						: d == "DATETIME" ? typeof(DateTime) : d.StartsWith("TEXT") ? typeof(string) : d == "BLOB" ? typeof(byte[])
						: v != null ? v.GetType() : typeof(object);
					table.Columns.Add(r.GetName(i), t);
				}
			}
			foreach (object[] row in rows)
				table.Rows.Add(row);
			DataSet.Tables.Add(table);
			return rows.Count;
		}
	}

	// LIKE без учёта регистра (и для кириллицы); в шаблоне % и _
	[SqliteFunction(Name = "like", Arguments = 2, FuncType = FunctionType.Scalar)]
	internal class JetLike : SqliteFunction
	{
		public override object Invoke(object[] args)
		{
			if (args[0] == null || args[0] == DBNull.Value || args[1] == null || args[1] == DBNull.Value)
				return DBNull.Value;
			string re = "^" + Regex.Escape(Convert.ToString(args[0], CultureInfo.InvariantCulture)).Replace("%", ".*").Replace("_", ".") + "$";
			return Regex.IsMatch(Convert.ToString(args[1], CultureInfo.InvariantCulture), re, RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.CultureInvariant) ? 1 : 0;
		}
	}

	// Сравнение и порядок текста без учёта регистра, по правилам языка (заменяет NOCASE SQLite)
	[SqliteFunction(Name = "NOCASE", FuncType = FunctionType.Collation)]
	internal class JetCollation : SqliteFunction
	{
		public override int Compare(string a, string b)
		{
			return string.Compare(a, b, CultureInfo.CurrentCulture, CompareOptions.IgnoreCase);
		}
	}
}
