// Stand-in del provider Jet OLE DB (System.Data.OleDb), che Mono non ha: compilato al posto di quello di
// System.Data fuori da Windows. Il file indicato da "Data Source" è il database, aperto con Mono.Data.Sqlite
// (sotto questo stand-in un file .mdb è un file SQLite); il Jet SQL scritto dal codice è tradotto in quello di SQLite.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	public sealed class OleDbConnection : IDisposable
	{
		internal SqliteConnection sqlite;

		public OleDbConnection(string connectionString)
		{
			SqliteConnectionStringBuilder builder = new SqliteConnectionStringBuilder();
			builder.DataSource = DataSource(connectionString);
			builder.FailIfMissing = true;
			sqlite = new SqliteConnection(builder.ConnectionString);
		}

		/// <summary>
		/// Il file indicato da "Data Source" in una stringa di connessione Jet.
		/// </summary>
		internal static string DataSource(string connectionString)
		{
			DbConnectionStringBuilder jet = new DbConnectionStringBuilder();
			jet.ConnectionString = connectionString;
			return Convert.ToString(jet["Data Source"]);
		}

		public ConnectionState State
		{
			get { return sqlite.State; }
		}

		public void Open()
		{
			sqlite.Open();
		}

		public void Close()
		{
			sqlite.Close();
		}

		public void Dispose()
		{
			sqlite.Dispose();
		}

		/// <summary>
		/// Traduce il Jet SQL scritto dal codice in quello di SQLite.
		/// </summary>
		internal static string ToSqlite(string jetSql)
		{
			string sql = Regex.Replace(jetSql, @"#(\d{4})/(\d{2})/(\d{2})([^#]*)#", "'$1-$2-$3$4'");
			sql = Regex.Replace(sql, @"\bYEAR\(([^)]*)\)", "CAST(strftime('%Y', $1) AS INTEGER)", RegexOptions.IgnoreCase);
			sql = Regex.Replace(sql, @"SELECT\s+@@IDENTITY", "SELECT last_insert_rowid()", RegexOptions.IgnoreCase);
			sql = Regex.Replace(sql, @"^\s*ALTER\s+TABLE\s+(\S+)\s+ADD\s+CONSTRAINT\s+(\S+)\s+PRIMARY\s+KEY\s*(\([^)]*\))", "CREATE UNIQUE INDEX $2 ON $1 $3", RegexOptions.IgnoreCase);
			return sql.Replace("' & chr(124) & '", "' || char(124) || '");
		}
	}

	public sealed class OleDbCommand : IDisposable
	{
		SqliteCommand _command;

		public OleDbCommand(string commandText, OleDbConnection connection)
		{
			_command = new SqliteCommand(OleDbConnection.ToSqlite(commandText), connection.sqlite);
		}

		public CommandType CommandType
		{
			get { return _command.CommandType; }
			set { _command.CommandType = value; }
		}

		public int CommandTimeout
		{
			get { return _command.CommandTimeout; }
			set { _command.CommandTimeout = value; }
		}

		public OleDbDataReader ExecuteReader(CommandBehavior behavior)
		{
			using (SqliteDataReader reader = _command.ExecuteReader(behavior))
			{
				return new OleDbDataReader(reader);
			}
		}

		public int ExecuteNonQuery()
		{
			return _command.ExecuteNonQuery();
		}

		public void Dispose()
		{
			_command.Dispose();
		}
	}

	/// <summary>
	/// Le righe sono lette tutte all'apertura: il reader non tiene impegnato il database.
	/// </summary>
	public sealed class OleDbDataReader : IDisposable
	{
		List<string> _names = new List<string>();
		List<object[]> _rows = new List<object[]>();
		int _current = -1;

		internal OleDbDataReader(SqliteDataReader reader)
		{
			for (int i = 0; i < reader.FieldCount; i++)
			{
				_names.Add(reader.GetName(i));
			}
			while (reader.Read())
			{
				object[] row = new object[reader.FieldCount];
				reader.GetValues(row);
				_rows.Add(row);
			}
		}

		public bool HasRows
		{
			get { return _rows.Count > 0; }
		}

		public bool IsClosed { get; private set; }

		public object this[int ordinal]
		{
			get { return _rows[_current][ordinal]; }
		}

		public object this[string name]
		{
			get { return _rows[_current][_names.FindIndex(n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase))]; }
		}

		public bool Read()
		{
			_current++;
			return _current < _rows.Count;
		}

		public void Close()
		{
			IsClosed = true;
		}

		public void Dispose()
		{
			Close();
		}
	}

	public sealed class OleDbDataAdapter : IDisposable
	{
		SqliteDataAdapter _adapter;

		public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
		{
			_adapter = new SqliteDataAdapter(OleDbConnection.ToSqlite(selectCommandText), selectConnection.sqlite);
		}

		public MissingSchemaAction MissingSchemaAction
		{
			get { return _adapter.MissingSchemaAction; }
			set { _adapter.MissingSchemaAction = value; }
		}

		public int Fill(DataSet dataSet)
		{
			return _adapter.Fill(dataSet);
		}

		public void Dispose()
		{
			_adapter.Dispose();
		}
	}
}
