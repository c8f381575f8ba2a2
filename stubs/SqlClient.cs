// Stand-in for System.Data.SqlClient: SQL Server is not available here, so these classes hand
// the work on to PostgreSQL through Npgsql. Only the members the program calls are here.
// The connection string stays as the code writes it: "data source" is the host, "initial
// catalog" the database (lower-cased); the role and password come from the environment
// (PGUSER, PGPASSWORD, PGPORT). Translate() rewrites the T-SQL that PostgreSQL cannot take as
// it is; what PostgreSQL can do itself (+ on strings, bit columns compared and set with 0/1)
// is set up once per database by db/setup.sql.
// The source is compiled into every assembly that uses SqlClient and wins over System.Data's
// types there (warning CS0436).
namespace System.Data.SqlClient
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Data.SqlTypes;
	using System.Text;
	using Npgsql;
	using NpgsqlTypes;

	public class SqlConnection : IDisposable
	{
		internal NpgsqlConnection Inner;

		public SqlConnection(string connectionString)
		{
			NpgsqlConnectionStringBuilder b = new NpgsqlConnectionStringBuilder();
			foreach (string part in connectionString.Split(';'))
			{
				int eq = part.IndexOf('=');
				if (eq < 0) continue;
				string key = part.Substring(0, eq).Trim().ToLowerInvariant();
				string value = part.Substring(eq + 1).Trim();
				if (key == "data source" || key == "server") b.Host = value;
				else if (key == "initial catalog" || key == "database") b.Database = value.ToLowerInvariant();
			}
			b.Username = Environment.GetEnvironmentVariable("PGUSER") ?? "dtable";
			b.Password = Environment.GetEnvironmentVariable("PGPASSWORD") ?? "dtable";
			string port = Environment.GetEnvironmentVariable("PGPORT");
			if (!string.IsNullOrEmpty(port)) b.Port = int.Parse(port);
			Inner = new NpgsqlConnection(b.ConnectionString);
		}

		public void Open() { Inner.Open(); }
		public void Close() { Inner.Close(); }
		public void Dispose() { Inner.Dispose(); }

		// Rewrites T-SQL into PostgreSQL: [names] become "names" (ASCII lower-cased, as PostgreSQL
		// folds unquoted names), "top N" becomes "limit N" at the end of its select, convert()
		// becomes cast() or to_char() (style 120), nvarchar becomes varchar, and like becomes
		// ilike (SQL Server compares case-insensitively). String literals stay as they are.
		internal static string Translate(string sql)
		{
			StringBuilder sb = new StringBuilder();
			Stack<string> limits = new Stack<string>();
			Stack<int> depths = new Stack<int>();
			int depth = 0;
			int i = 0;
			while (i < sql.Length)
			{
				char c = sql[i];
				if (c == '\'')
				{
					int j = i + 1;
					while (j < sql.Length && (sql[j] != '\'' || (j + 1 < sql.Length && sql[j + 1] == '\''))) j += sql[j] == '\'' ? 2 : 1;
					sb.Append(sql, i, Math.Min(j + 1, sql.Length) - i);
					i = j + 1;
				}
				else if (c == '[')
				{
					int j = sql.IndexOf(']', i);
					if (j < 0) j = sql.Length;
					string name = sql.Substring(i + 1, j - i - 1);
					StringBuilder n = new StringBuilder();
					foreach (char ch in name) n.Append(ch < 128 ? char.ToLowerInvariant(ch) : ch);
					sb.Append('"').Append(n.ToString()).Append('"');
					i = j + 1;
				}
				else if (c == '(') { depth++; sb.Append(c); i++; }
				else if (c == ')')
				{
					if (depths.Count > 0 && depths.Peek() == depth) { depths.Pop(); sb.Append(" limit ").Append(limits.Pop()); }
					depth--; sb.Append(c); i++;
				}
				else if (char.IsLetter(c) || c == '_' || c == '@' || c == '"')
				{
					int j = i + 1;
					if (c == '"') { j = sql.IndexOf('"', i + 1) + 1; if (j == 0) j = sql.Length; }
					else while (j < sql.Length && (char.IsLetterOrDigit(sql[j]) || sql[j] == '_' || sql[j] == '@')) j++;
					string word = sql.Substring(i, j - i);
					string lower = word.ToLowerInvariant();
					i = j;
					if (lower == "select")
					{
						sb.Append(word);
						int k = i;
						while (k < sql.Length && char.IsWhiteSpace(sql[k])) k++;
						if (k + 3 < sql.Length && string.Compare(sql, k, "top", 0, 3, true) == 0 && char.IsWhiteSpace(sql[k + 3]))
						{
							int m = k + 3;
							while (m < sql.Length && char.IsWhiteSpace(sql[m])) m++;
							int n0 = m;
							while (m < sql.Length && char.IsDigit(sql[m])) m++;
							limits.Push(sql.Substring(n0, m - n0));
							depths.Push(depth);
							i = m;
						}
					}
					else if (lower == "convert" && i < sql.Length && sql[i] == '(')
					{
						int close = Close(sql, i);
						List<string> args = Split(sql.Substring(i + 1, close - i - 1));
						string type = Translate(args[0]);
						string value = Translate(args[1]);
						if (args.Count > 2 && args[2].Trim() == "120") sb.Append("to_char(").Append(value).Append(",'YYYY-MM-DD HH24:MI:SS')");
						else sb.Append("cast(").Append(value).Append(" as ").Append(type).Append(")");
						i = close + 1;
					}
					else if (lower == "nvarchar") sb.Append("varchar");
					else if (lower == "like") sb.Append("ilike");
					else sb.Append(word);
				}
				else { sb.Append(c); i++; }
			}
			while (limits.Count > 0) sb.Append(" limit ").Append(limits.Pop());
			return sb.ToString();
		}

		// The index of the parenthesis that closes the one at open.
		static int Close(string sql, int open)
		{
			int depth = 0;
			for (int i = open; i < sql.Length; i++)
			{
				if (sql[i] == '\'') { i++; while (i < sql.Length && sql[i] != '\'') i++; }
				else if (sql[i] == '(') depth++;
				else if (sql[i] == ')' && --depth == 0) return i;
			}
			return sql.Length - 1;
		}

		// Splits function arguments at the commas outside parentheses and strings.
		static List<string> Split(string args)
		{
			List<string> list = new List<string>();
			int depth = 0, start = 0;
			for (int i = 0; i < args.Length; i++)
			{
				if (args[i] == '\'') { i++; while (i < args.Length && args[i] != '\'') i++; }
				else if (args[i] == '(') depth++;
				else if (args[i] == ')') depth--;
				else if (args[i] == ',' && depth == 0) { list.Add(args.Substring(start, i - start)); start = i + 1; }
			}
			list.Add(args.Substring(start));
			return list;
		}
	}

	public class SqlParameter
	{
		public string ParameterName;
		public object Value;

		public SqlParameter(string parameterName, object value)
		{
			ParameterName = parameterName;
			Value = value;
		}

		// Strings go untyped, so that PostgreSQL reads them as the column they meet (SQL Server
		// converts a string compared with an int column by itself).
		internal NpgsqlParameter ToNpgsql()
		{
			NpgsqlParameter p = new NpgsqlParameter();
			p.ParameterName = ParameterName.TrimStart('@');
			if (Value == null || Value is DBNull || Value is string)
			{
				p.NpgsqlDbType = NpgsqlDbType.Unknown;
				p.Value = Value == null ? (object)DBNull.Value : Value;
			}
			else p.Value = Value;
			return p;
		}
	}

	public class SqlParameterCollection
	{
		internal List<SqlParameter> List = new List<SqlParameter>();

		public SqlParameter Add(SqlParameter value) { List.Add(value); return value; }
		public SqlParameter AddWithValue(string parameterName, object value) { return Add(new SqlParameter(parameterName, value)); }
		public void Clear() { List.Clear(); }
	}

	public class SqlCommand : IDisposable
	{
		public string CommandText;
		public SqlParameterCollection Parameters = new SqlParameterCollection();
		SqlConnection connection;

		public SqlCommand(string cmdText, SqlConnection connection)
		{
			CommandText = cmdText;
			this.connection = connection;
		}

		internal NpgsqlCommand Build()
		{
			NpgsqlCommand cmd = new NpgsqlCommand(SqlConnection.Translate(CommandText), connection.Inner);
			foreach (SqlParameter p in Parameters.List)
				if (CommandText.IndexOf(p.ParameterName, StringComparison.OrdinalIgnoreCase) >= 0) cmd.Parameters.Add(p.ToNpgsql());
			return cmd;
		}

		public SqlDataReader ExecuteReader() { return new SqlDataReader(Build().ExecuteReader()); }
		public int ExecuteNonQuery() { using (NpgsqlCommand cmd = Build()) return cmd.ExecuteNonQuery(); }
		public void Dispose() { }
	}

	public class SqlDataReader : IDisposable
	{
		NpgsqlDataReader inner;

		internal SqlDataReader(NpgsqlDataReader inner) { this.inner = inner; }

		public bool Read() { return inner.Read(); }
		public void Close() { inner.Close(); }
		public void Dispose() { inner.Dispose(); }
		public bool IsDBNull(int i) { return inner.IsDBNull(i); }
		public object GetValue(int i) { return inner.GetValue(i); }
		public string GetString(int i) { return Convert.ToString(inner.GetValue(i)); }
		public int GetInt32(int i) { return Convert.ToInt32(inner.GetValue(i)); }
		public long GetInt64(int i) { return Convert.ToInt64(inner.GetValue(i)); }
		public DateTime GetDateTime(int i) { return inner.GetDateTime(i); }
		public SqlDateTime GetSqlDateTime(int i) { return new SqlDateTime(inner.GetDateTime(i)); }
	}

	public class SqlDataAdapter : IDisposable
	{
		NpgsqlDataAdapter inner;

		public SqlDataAdapter(string selectCommandText, SqlConnection selectConnection)
		{
			inner = new NpgsqlDataAdapter(SqlConnection.Translate(selectCommandText), selectConnection.Inner);
		}

		public SqlDataAdapter(SqlCommand selectCommand)
		{
			inner = new NpgsqlDataAdapter(selectCommand.Build());
		}

		public int Fill(DataSet dataSet, string srcTable) { return inner.Fill(dataSet, srcTable); }
		public void Dispose() { inner.Dispose(); }
	}
}
