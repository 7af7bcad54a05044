// Stand-in for SQL Server Compact (System.Data.SqlServerCe), a Windows-only engine that no
// registry serves. It keeps the type names and the members the program calls and hands the work
// on to SQLite through Mono.Data.Sqlite, keeping SQL CE's meaning where the program relies on it:
// "?" markers bind by position, a command whose Transaction is not set runs in autocommit,
// |DataDirectory| resolves from the AppDomain data "DataDirectory", and Database is the database
// file's path. Only the SQL CE forms the program's SQL uses and SQLite lacks are
// translated: TOP (n), @@identity, DELETE without FROM and IDENTITY columns.
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeConnection : IDisposable
    {
        readonly SqliteConnection inner;
        readonly string database;

        public SqlCeConnection(string connectionString)
        {
            database = DatabasePath(connectionString);
            inner = new SqliteConnection("Data Source=" + database);
        }

        public string Database { get { return database; } }

        internal SqliteConnection Inner { get { return inner; } }

        public void Open() { inner.Open(); }

        public void Close() { inner.Close(); }

        public SqlCeTransaction BeginTransaction() { return new SqlCeTransaction(database); }

        public SqlCeCommand CreateCommand() { return new SqlCeCommand { Connection = this }; }

        public void Dispose() { inner.Dispose(); }

        internal static string DatabasePath(string connectionString)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
            string path = (string)builder["Data Source"];
            object dataDirectory = AppDomain.CurrentDomain.GetData("DataDirectory");
            path = path.Replace("|DataDirectory|", dataDirectory == null ? AppDomain.CurrentDomain.BaseDirectory : dataDirectory.ToString());
            return path.Replace('\\', Path.DirectorySeparatorChar);
        }
    }

    /// <summary>
    /// Only the commands enlisted through SqlCeCommand.Transaction run in the transaction, as on
    /// SQL CE; they run on a connection of its own to the same file, opened when the first one is
    /// enlisted, so that every other command stays in autocommit. Disposing it without Commit
    /// rolls the enlisted commands back.
    /// </summary>
    public sealed class SqlCeTransaction : IDbTransaction
    {
        readonly string database;
        SqliteConnection connection;
        SqliteTransaction transaction;

        internal SqlCeTransaction(string database)
        {
            this.database = database;
        }

        public IDbConnection Connection { get { return null; } }

        public IsolationLevel IsolationLevel { get { return IsolationLevel.ReadCommitted; } }

        internal SqliteCommand CreateCommand(string sql)
        {
            if (connection == null)
            {
                connection = new SqliteConnection("Data Source=" + database);
                connection.Open();
                transaction = connection.BeginTransaction();
            }
            return new SqliteCommand(sql, connection, transaction);
        }

        public void Commit()
        {
            if (transaction != null)
                transaction.Commit();
        }

        public void Rollback()
        {
            if (transaction != null)
                transaction.Rollback();
        }

        public void Dispose()
        {
            if (connection != null)
            {
                transaction.Dispose();
                connection.Dispose();
            }
        }
    }

    public sealed class SqlCeEngine : IDisposable
    {
        readonly string database;

        public SqlCeEngine(string connectionString)
        {
            database = SqlCeConnection.DatabasePath(connectionString);
        }

        public void CreateDatabase()
        {
            if (File.Exists(database))
                throw new SqlCeException("The database file already exists: " + database);
            SqliteConnection.CreateFile(database);
        }

        public void Dispose() { }
    }

    public sealed class SqlCeException : DbException
    {
        public SqlCeException(string message) : base(message) { }
    }

    public sealed class SqlCeParameter
    {
        public SqlCeParameter(string parameterName, object value)
        {
            ParameterName = parameterName;
            Value = value;
        }

        public SqlCeParameter(string parameterName, SqlDbType dbType) : this(parameterName, null) { }

        public SqlCeParameter(string parameterName, SqlDbType dbType, int size) : this(parameterName, null) { }

        public string ParameterName { get; set; }

        public object Value { get; set; }
    }

    public sealed class SqlCeParameterCollection
    {
        readonly List<SqlCeParameter> parameters = new List<SqlCeParameter>();

        public SqlCeParameter Add(SqlCeParameter parameter)
        {
            parameters.Add(parameter);
            return parameter;
        }

        internal IEnumerable<SqlCeParameter> Items { get { return parameters; } }
    }

    public sealed class SqlCeCommand : IDisposable
    {
        readonly SqlCeParameterCollection parameters = new SqlCeParameterCollection();

        public SqlCeConnection Connection { get; set; }

        public SqlCeTransaction Transaction { get; set; }

        public string CommandText { get; set; }

        public SqlCeParameterCollection Parameters { get { return parameters; } }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand command = Build())
                return command.ExecuteNonQuery();
        }

        public object ExecuteScalar()
        {
            using (SqliteCommand command = Build())
                return command.ExecuteScalar();
        }

        public SqlCeDataReader ExecuteReader()
        {
            SqliteCommand command = Build();
            return new SqlCeDataReader(command, command.ExecuteReader());
        }

        public void Dispose() { }

        /// <summary>
        /// Parameters are handed on without names, so SQLite binds them to the "?" markers in the
        /// order they were added, as SQL CE does.
        /// </summary>
        SqliteCommand Build()
        {
            SqliteCommand command = Transaction == null ? new SqliteCommand(Translate(CommandText), Connection.Inner) : Transaction.CreateCommand(Translate(CommandText));
            foreach (SqlCeParameter parameter in parameters.Items)
                command.Parameters.Add(new SqliteParameter { Value = parameter.Value ?? DBNull.Value });
            return command;
        }

        internal static string Translate(string sql)
        {
            sql = Regex.Replace(sql, @"\bint\s+IDENTITY\s*\(\s*\d+\s*,\s*\d+\s*\)\s*PRIMARY\s+KEY", "INTEGER PRIMARY KEY AUTOINCREMENT", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"@@identity", "last_insert_rowid()", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"^(\s*DELETE)\s+(?!FROM\b)", "$1 FROM ", RegexOptions.IgnoreCase);
            Match top = Regex.Match(sql, @"^(\s*SELECT)\s+TOP\s*\(?\s*(\d+)\s*\)?", RegexOptions.IgnoreCase);
            if (top.Success)
                sql = top.Groups[1].Value + sql.Substring(top.Length).TrimEnd().TrimEnd(';') + " LIMIT " + top.Groups[2].Value + ";";
            return sql;
        }
    }

    public sealed class SqlCeDataReader : IDisposable
    {
        readonly SqliteCommand command;
        readonly SqliteDataReader reader;

        internal SqlCeDataReader(SqliteCommand command, SqliteDataReader reader)
        {
            this.command = command;
            this.reader = reader;
        }

        public bool Read() { return reader.Read(); }

        public int GetOrdinal(string name) { return reader.GetOrdinal(name); }

        public object GetValue(int i) { return reader.GetValue(i); }

        public string GetString(int i) { return reader.GetString(i); }

        public int GetInt32(int i) { return reader.GetInt32(i); }

        public double GetDouble(int i) { return reader.GetDouble(i); }

        public bool GetBoolean(int i) { return reader.GetBoolean(i); }

        public DateTime GetDateTime(int i) { return reader.GetDateTime(i); }

        public void Dispose()
        {
            reader.Dispose();
            command.Dispose();
        }
    }

    public sealed class SqlCeDataAdapter : IDisposable
    {
        readonly SqliteDataAdapter adapter;

        public SqlCeDataAdapter(string selectCommandText, SqlCeConnection connection)
        {
            adapter = new SqliteDataAdapter(new SqliteCommand(SqlCeCommand.Translate(selectCommandText), connection.Inner));
        }

        public int Fill(DataSet dataSet, string srcTable) { return adapter.Fill(dataSet, srcTable); }

        public int Fill(DataTable dataTable) { return adapter.Fill(dataTable); }

        public void Dispose() { adapter.Dispose(); }
    }
}
