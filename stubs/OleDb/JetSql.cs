// Stand-in for the Jet OLE DB provider (Microsoft.Jet.OLEDB.4.0): not Microsoft's code.
// This part rewrites the Jet SQL that ClassDB writes into SQLite's dialect, and names the result columns
// as Jet does. It knows only the constructs that ClassDB uses:
//   [T.C] names, SELECT @@IDENTITY, SELECT TOP n, DELETE * FROM, @Name parameters bound by position,
//   nested joins with aliases.
using System;
using System.Collections.Generic;
using System.Text;

namespace System.Data.OleDb
{
	internal class JetSql
	{
		// Текст для SQLite
		public string Text;
		// Имена параметров в порядке первого появления: i-е значение идёт i-му имени
		public List<string> Params = new List<string>();

		private class Tok
		{
			public char Kind;		// w - слово, q - имя в скобках, p - параметр, s - строка, n - число, o - знак
			public string Text;
			public bool Bracket;	// часть [T.C]
			public bool Name;		// слово - имя, а не ключевое слово
			public override string ToString()
			{
				if (Name) return "\"" + Text.Replace("\"", "\"\"") + "\"";
				return Text;
			}
		}

		private static readonly HashSet<string> Keywords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
		{
			"SELECT", "FROM", "WHERE", "AND", "OR", "NOT", "NULL", "IS", "IN", "LIKE", "AS", "ON", "LEFT", "JOIN",
			"ORDER", "GROUP", "BY", "HAVING", "ASC", "DESC", "INSERT", "INTO", "VALUES", "UPDATE", "SET", "DELETE",
			"TOP", "COUNT", "SUM", "MAX", "MIN"
		};

		// Перевести текст Jet; Columns даёт столбцы таблицы (для * и T.*)
		public JetSql(string Sql, Func<string, List<string>> Columns)
		{
			List<Tok> t = Tokenize(Sql);
			// DELETE * FROM -> DELETE FROM
			if (t.Count > 1 && Is(t[0], "DELETE") && t[1].Text == "*")
				t.RemoveAt(1);
			string limit = "";
			if (t.Count > 2 && Is(t[0], "SELECT") && Is(t[1], "TOP"))
			{
				limit = " LIMIT " + t[2].Text;
				t.RemoveRange(1, 2);
			}
			if (Is(t[0], "SELECT"))
				t = Select(t, Columns);
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < t.Count; i++)
			{
				if (i > 0 && t[i].Text != "." && t[i - 1].Text != "." && t[i].Text != "," && t[i].Text != ")" && t[i - 1].Text != "(")
					sb.Append(' ');
				sb.Append(t[i].ToString());
			}
			Text = sb.ToString() + limit;
		}

		private static bool Is(Tok t, string Word)
		{
			return t.Kind == 'w' && !t.Name && string.Equals(t.Text, Word, StringComparison.OrdinalIgnoreCase);
		}

		private List<Tok> Tokenize(string s)
		{
			List<Tok> l = new List<Tok>();
			int i = 0;
			while (i < s.Length)
			{
				char c = s[i];
				int j = i + 1;
				if (char.IsWhiteSpace(c)) { i++; continue; }
				if (c == '\'')
				{
					// '' внутри строки - кавычка
					while (j < s.Length && !(s[j] == '\'' && (j + 1 == s.Length || s[j + 1] != '\''))) j += s[j] == '\'' ? 2 : 1;
					j++;
					l.Add(new Tok { Kind = 's', Text = s.Substring(i, Math.Min(j, s.Length) - i) });
				}
				else if (c == '[')
				{
					j = s.IndexOf(']', i);
					if (j < 0) throw new InvalidOperationException("Syntax error in query: missing ].");
					string[] parts = s.Substring(i + 1, j - i - 1).Split('.');
					for (int k = 0; k < parts.Length; k++)
					{
						if (k > 0) l.Add(new Tok { Kind = 'o', Text = ".", Bracket = true });
						l.Add(new Tok { Kind = 'q', Text = parts[k], Bracket = parts.Length > 1, Name = true });
					}
					j++;
				}
				else if (c == '@')
				{
					while (j < s.Length && (char.IsLetterOrDigit(s[j]) || s[j] == '_' || s[j] == '@')) j++;
					string p = s.Substring(i, j - i);
					if (string.Equals(p, "@@IDENTITY", StringComparison.OrdinalIgnoreCase))
						l.Add(new Tok { Kind = 'o', Text = "last_insert_rowid()" });
					else
					{
						l.Add(new Tok { Kind = 'p', Text = p });
						if (!Params.Exists(x => string.Equals(x, p, StringComparison.OrdinalIgnoreCase)))
							Params.Add(p);
					}
				}
				else if (char.IsLetter(c) || c == '_')
				{
					while (j < s.Length && (char.IsLetterOrDigit(s[j]) || s[j] == '_')) j++;
					string w = s.Substring(i, j - i);
					// Слово после точки - всегда имя (Component.Group)
					bool afterDot = l.Count > 0 && l[l.Count - 1].Text == ".";
					l.Add(new Tok { Kind = 'w', Text = w, Name = afterDot || !Keywords.Contains(w) });
				}
				else if (char.IsDigit(c))
				{
					while (j < s.Length && (char.IsDigit(s[j]) || s[j] == '.')) j++;
					l.Add(new Tok { Kind = 'n', Text = s.Substring(i, j - i) });
				}
				else
				{
					if (j < s.Length && (c == '<' || c == '>') && (s[j] == '=' || s[j] == '>')) j++;
					l.Add(new Tok { Kind = 'o', Text = s.Substring(i, j - i) });
				}
				i = j;
			}
			return l;
		}

		// Разбить на части по запятым верхнего уровня
		private static List<List<Tok>> Split(List<Tok> t)
		{
			List<List<Tok>> r = new List<List<Tok>> { new List<Tok>() };
			int depth = 0;
			foreach (Tok x in t)
			{
				if (x.Text == "(") depth++;
				if (x.Text == ")") depth--;
				if (depth == 0 && x.Text == ",") r.Add(new List<Tok>());
				else r[r.Count - 1].Add(x);
			}
			return r;
		}

		private List<Tok> Select(List<Tok> t, Func<string, List<string>> Columns)
		{
			// Границы списка выборки и FROM на верхнем уровне
			int from = -1, end = t.Count, depth = 0;
			for (int i = 0; i < t.Count; i++)
			{
				if (t[i].Text == "(") depth++;
				if (t[i].Text == ")") depth--;
				if (depth != 0) continue;
				if (from < 0 && Is(t[i], "FROM")) from = i;
				else if (from >= 0 && end == t.Count && (Is(t[i], "WHERE") || Is(t[i], "GROUP") || Is(t[i], "ORDER") || Is(t[i], "HAVING"))) end = i;
			}
			List<Tok> fromList = from < 0 ? new List<Tok>() : t.GetRange(from + 1, end - from - 1);

			// Источники (таблица, имя в запросе) в порядке FROM
			List<string[]> src = new List<string[]>();
			for (int i = 0; i < fromList.Count; i++)
			{
				if (fromList[i].Kind != 'w' && fromList[i].Kind != 'q' || !fromList[i].Name) continue;
				if (i + 1 < fromList.Count && fromList[i + 1].Text == ".") continue;
				string prev = i == 0 ? "FROM" : fromList[i - 1].Text;
				if (!(prev == "FROM" || prev == "(" || prev == "," || prev.Equals("JOIN", StringComparison.OrdinalIgnoreCase))) continue;
				string alias = fromList[i].Text;
				if (i + 2 < fromList.Count && Is(fromList[i + 1], "AS")) alias = fromList[i + 2].Text;
				if (!src.Exists(x => string.Equals(x[1], alias, StringComparison.OrdinalIgnoreCase)))
					src.Add(new string[] { fromList[i].Text, alias });
			}

			// Столбцы результата: выражение и имя по правилам Jet
			List<List<Tok>> exprs = new List<List<Tok>>();
			List<string> names = new List<string>();
			List<string> plain = new List<string>();	// имя столбца без таблицы для простых ссылок, иначе null
			int expr = 1000;
			foreach (List<Tok> item in Split(t.GetRange(1, (from < 0 ? t.Count : from) - 1)))
			{
				int n = item.Count;
				if (n == 1 && item[0].Text == "*" || n == 3 && item[2].Text == "*")
				{
					foreach (string[] s in src)
					{
						if (n == 3 && !string.Equals(s[1], item[0].Text, StringComparison.OrdinalIgnoreCase)) continue;
						foreach (string c in Columns(s[0]))
						{
							exprs.Add(new List<Tok> { new Tok { Kind = 'q', Text = s[1], Name = true }, new Tok { Kind = 'o', Text = "." }, new Tok { Kind = 'q', Text = c, Name = true } });
							names.Add(s[1] + "." + c);
							plain.Add(c);
						}
					}
					continue;
				}
				if (n > 2 && Is(item[n - 2], "AS"))
				{
					exprs.Add(item.GetRange(0, n - 2));
					names.Add(item[n - 1].Text);
					plain.Add(null);
				}
				else if (n == 3 && item[1].Text == "." && item[0].Name && item[2].Name)
				{
					exprs.Add(item);
					names.Add(item[0].Text + "." + item[2].Text);
					// [T.C] сохраняет имя "T.C"; T.C называется C, если C не повторяется
					plain.Add(item[0].Bracket ? null : item[2].Text);
				}
				else if (n == 1 && item[0].Name)
				{
					exprs.Add(item);
					string t0 = src.Count > 0 ? src.Find(s => Columns(s[0]).Exists(c => string.Equals(c, item[0].Text, StringComparison.OrdinalIgnoreCase)))?[1] : null;
					names.Add((t0 ?? "") + "." + item[0].Text);
					plain.Add(item[0].Text);
				}
				else
				{
					exprs.Add(item);
					names.Add("Expr" + expr++);
					plain.Add(null);
				}
			}

			List<Tok> r = new List<Tok> { t[0] };
			for (int i = 0; i < exprs.Count; i++)
			{
				string name = names[i];
				if (plain[i] != null && plain.FindAll(x => string.Equals(x, plain[i], StringComparison.OrdinalIgnoreCase)).Count == 1)
					name = plain[i];
				if (i > 0) r.Add(new Tok { Kind = 'o', Text = "," });
				r.AddRange(exprs[i]);
				r.Add(new Tok { Kind = 'w', Text = "AS" });
				r.Add(new Tok { Kind = 'q', Text = name, Name = true });
			}
			if (from >= 0)
			{
				r.Add(t[from]);
				r.AddRange(fromList);
				r.AddRange(t.GetRange(end, t.Count - end));
			}
			return r;
		}
	}
}
