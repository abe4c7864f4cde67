// Stand-in for the Oracle database and its ODP.NET client (Oracle.ManagedDataAccess.Client).
// No Oracle server can run here: each call is handed on to PostgreSQL through Npgsql.
// A stored procedure PKG.PRC_X runs the function pkg.prc_x with the input parameters passed by name;
// its OUT parameters come back into the caller's output parameters, and each ref cursor (an OUT
// refcursor) is one result of the reader and the data adapter, in the order of the parameters.
// Associative arrays go as PostgreSQL arrays; empty strings go as NULL, as in Oracle.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using Npgsql;
using NpgsqlTypes;

namespace Oracle.ManagedDataAccess.Client
{
    /// <summary>
    /// Only seven of ODP.NET's many OracleDbType members, with different underlying numbers.
    /// </summary>
    public enum OracleDbType { Char, Date, Decimal, Int32, NVarchar2, RefCursor, Varchar2 }

    public enum OracleCollectionType { None, PLSQLAssociativeArray }

    public sealed class OracleParameter : DbParameter
    {
        private OracleDbType? oracleDbType;

        public OracleParameter() { }

        public OracleParameter(string name, object value)
        {
            ParameterName = name;
            Value = value;
        }

        public OracleParameter(string name, OracleDbType type)
        {
            ParameterName = name;
            oracleDbType = type;
        }

        public OracleParameter(string name, OracleDbType type, ParameterDirection direction) : this(name, type)
        {
            Direction = direction;
        }

        public OracleParameter(string name, OracleDbType type, object value, ParameterDirection direction) : this(name, type, direction)
        {
            Value = value;
        }

        public OracleParameter(string name, OracleDbType type, int size, object value, ParameterDirection direction) : this(name, type, value, direction)
        {
            Size = size;
        }

        /// <summary>Set, or inferred from the value as ODP.NET does.</summary>
        public OracleDbType OracleDbType
        {
            get
            {
                if (oracleDbType.HasValue) return oracleDbType.Value;
                object v = Value is Array a && a.Length > 0 ? a.GetValue(0) : Value;
                // Inference folds double, float and long into Decimal, and short and byte into
                // Int32. ODP.NET infers its own Double, Single, Int64, Int16 and Byte types for
                // these.
                if (v is decimal || v is double || v is float || v is long) return OracleDbType.Decimal;
                if (v is int || v is short || v is byte) return OracleDbType.Int32;
                if (v is DateTime) return OracleDbType.Date;
                return OracleDbType.Varchar2;
            }
            set { oracleDbType = value; }
        }

        public OracleCollectionType CollectionType { get; set; }

        public override DbType DbType
        {
            get
            {
                switch (OracleDbType)
                {
                    case OracleDbType.Decimal: return DbType.Decimal;
                    case OracleDbType.Int32: return DbType.Int32;
                    case OracleDbType.Date: return DbType.DateTime;
                    case OracleDbType.RefCursor: return DbType.Object;
                    default: return DbType.String;
                }
            }
            set
            {
                switch (value)
                {
                    case DbType.Decimal: case DbType.Double: case DbType.Single: case DbType.Int64: case DbType.Byte:
                        oracleDbType = OracleDbType.Decimal; break;
                    case DbType.Int32: case DbType.Int16: oracleDbType = OracleDbType.Int32; break;
                    case DbType.Date: case DbType.DateTime: case DbType.DateTime2: oracleDbType = OracleDbType.Date; break;
                    default: oracleDbType = OracleDbType.Varchar2; break;
                }
            }
        }

        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; }
        /// <summary>
        /// Size is stored but never used when binding, so output strings need no buffer size here.
        /// ODP.NET uses Size for output buffers and for array element counts.
        /// </summary>
        public override int Size { get; set; }
        public override string SourceColumn { get; set; }
        public override bool SourceColumnNullMapping { get; set; }
        public override object Value { get; set; }
        public override void ResetDbType() { oracleDbType = null; }

        internal bool IsOutput
        {
            get { return Direction != ParameterDirection.Input; }
        }

        /// <summary>The value as PostgreSQL text of unknown type, converted as Oracle would for this type.</summary>
        internal static string ToText(object value, OracleDbType type)
        {
            if (value == null || value == DBNull.Value) return null;
            if (value is bool flag) value = flag ? 1 : 0;
            switch (type)
            {
                case OracleDbType.Decimal:
                case OracleDbType.Int32:
                    return Convert.ToDecimal(value, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
                case OracleDbType.Date:
                    return Convert.ToDateTime(value, CultureInfo.InvariantCulture).ToString("yyyy-MM-dd HH:mm:ss.FFFFFFF", CultureInfo.InvariantCulture);
                default:
                    string text = Convert.ToString(value, CultureInfo.InvariantCulture);
                    return text.Length == 0 ? null : text;
            }
        }

        internal NpgsqlParameter ToNpgsql(string name)
        {
            NpgsqlParameter p = new NpgsqlParameter { ParameterName = name };
            if (CollectionType == OracleCollectionType.PLSQLAssociativeArray)
            {
                IEnumerable<object> values = ((IEnumerable)Value ?? new object[0]).Cast<object>();
                if (OracleDbType == OracleDbType.Decimal || OracleDbType == OracleDbType.Int32)
                {
                    p.NpgsqlDbType = NpgsqlDbType.Array | NpgsqlDbType.Numeric;
                    p.Value = values.Select(v => v == null ? (decimal?)null : Convert.ToDecimal(v, CultureInfo.InvariantCulture)).ToArray();
                }
                else
                {
                    p.NpgsqlDbType = NpgsqlDbType.Array | NpgsqlDbType.Text;
                    p.Value = values.Select(v => ToText(v, OracleDbType)).ToArray();
                }
            }
            else
            {
                p.NpgsqlDbType = NpgsqlDbType.Unknown;
                p.Value = (object)ToText(Value, OracleDbType) ?? DBNull.Value;
            }
            return p;
        }
    }

    public sealed class OracleParameterCollection : DbParameterCollection
    {
        private readonly List<OracleParameter> items = new List<OracleParameter>();

        public OracleParameter Add(OracleParameter parameter)
        {
            items.Add(parameter);
            return parameter;
        }

        public OracleParameter Add(string name, OracleDbType type)
        {
            return Add(new OracleParameter(name, type));
        }

        public OracleParameter Add(string name, OracleDbType type, object value, ParameterDirection direction)
        {
            return Add(new OracleParameter(name, type, value, direction));
        }

        public override int Count { get { return items.Count; } }
        public override object SyncRoot { get { return ((ICollection)items).SyncRoot; } }
        public override int Add(object value) { items.Add((OracleParameter)value); return items.Count - 1; }
        public override void AddRange(Array values) { foreach (object v in values) Add(v); }
        public override void Clear() { items.Clear(); }
        public override bool Contains(object value) { return items.Contains(value); }
        public override bool Contains(string value) { return IndexOf(value) >= 0; }
        public override void CopyTo(Array array, int index) { ((ICollection)items).CopyTo(array, index); }
        public override IEnumerator GetEnumerator() { return items.GetEnumerator(); }
        public override int IndexOf(object value) { return items.IndexOf((OracleParameter)value); }
        public override int IndexOf(string parameterName) { return items.FindIndex(p => string.Equals(p.ParameterName, parameterName, StringComparison.OrdinalIgnoreCase)); }
        public override void Insert(int index, object value) { items.Insert(index, (OracleParameter)value); }
        public override void Remove(object value) { items.Remove((OracleParameter)value); }
        public override void RemoveAt(int index) { items.RemoveAt(index); }
        public override void RemoveAt(string parameterName) { items.RemoveAt(IndexOf(parameterName)); }
        protected override DbParameter GetParameter(int index) { return items[index]; }
        protected override DbParameter GetParameter(string parameterName) { return items[IndexOf(parameterName)]; }
        protected override void SetParameter(int index, DbParameter value) { items[index] = (OracleParameter)value; }
        protected override void SetParameter(string parameterName, DbParameter value) { items[IndexOf(parameterName)] = (OracleParameter)value; }
    }

    public sealed class OracleConnection : DbConnection
    {
        internal readonly NpgsqlConnection Inner = new NpgsqlConnection();
        internal OracleTransaction Transaction;

        public OracleConnection()
        {
            Inner.StateChange += (sender, e) => OnStateChange(e);
        }

        public OracleConnection(string connectionString) : this()
        {
            ConnectionString = connectionString;
        }

        /// <summary>
        /// The string goes to Npgsql unchanged, so it must be a PostgreSQL connection string rather
        /// than an Oracle one; ServerVersion and Database likewise report the PostgreSQL server.
        /// </summary>
        public override string ConnectionString
        {
            get { return Inner.ConnectionString; }
            set { Inner.ConnectionString = value; }
        }

        public override string Database { get { return Inner.Database; } }
        public override string DataSource { get { return Inner.DataSource; } }
        public override string ServerVersion { get { return Inner.ServerVersion; } }
        public override ConnectionState State { get { return Inner.State; } }
        protected override DbProviderFactory DbProviderFactory { get { return OracleClientFactory.Instance; } }

        public override void ChangeDatabase(string databaseName) { Inner.ChangeDatabase(databaseName); }
        public override void Open() { Inner.Open(); }

        public override void Close()
        {
            Transaction = null;
            Inner.Close();
        }

        public new OracleTransaction BeginTransaction()
        {
            return (OracleTransaction)BeginDbTransaction(IsolationLevel.ReadCommitted);
        }

        public new OracleCommand CreateCommand()
        {
            return new OracleCommand { Connection = this };
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            Transaction = new OracleTransaction(this, Inner.BeginTransaction(isolationLevel));
            return Transaction;
        }

        protected override DbCommand CreateDbCommand() { return CreateCommand(); }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Inner.Dispose();
            base.Dispose(disposing);
        }
    }

    public sealed class OracleTransaction : DbTransaction
    {
        private readonly OracleConnection connection;
        internal readonly NpgsqlTransaction Inner;

        internal OracleTransaction(OracleConnection connection, NpgsqlTransaction inner)
        {
            this.connection = connection;
            Inner = inner;
        }

        public override IsolationLevel IsolationLevel { get { return Inner.IsolationLevel; } }
        protected override DbConnection DbConnection { get { return connection; } }

        public override void Commit()
        {
            Inner.Commit();
            connection.Transaction = null;
        }

        public override void Rollback()
        {
            Inner.Rollback();
            connection.Transaction = null;
        }
    }

    public sealed class OracleCommand : DbCommand
    {
        private readonly OracleParameterCollection parameters = new OracleParameterCollection();

        public override string CommandText { get; set; }
        /// <summary>
        /// Kept at 30 but never applied to any command run; ODP.NET's default is 0, meaning no
        /// limit.
        /// </summary>
        public override int CommandTimeout { get; set; } = 30;
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        public new OracleConnection Connection { get; set; }
        public new OracleTransaction Transaction { get; set; }
        public new OracleParameterCollection Parameters { get { return parameters; } }

        protected override DbConnection DbConnection
        {
            get { return Connection; }
            set { Connection = (OracleConnection)value; }
        }

        protected override DbTransaction DbTransaction
        {
            get { return Transaction; }
            set { Transaction = (OracleTransaction)value; }
        }

        protected override DbParameterCollection DbParameterCollection { get { return parameters; } }

        /// <summary>
        /// Both do nothing here, while ODP.NET's Cancel stops a running command.
        /// </summary>
        public override void Cancel() { }
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() { return new OracleParameter(); }

        /// <summary>A stored procedure gives -1, as Oracle's does.</summary>
        public override int ExecuteNonQuery()
        {
            if (CommandType != CommandType.StoredProcedure)
                using (NpgsqlCommand cmd = CreateTextCommand()) return cmd.ExecuteNonQuery();
            RunProcedure();
            return -1;
        }

        public override object ExecuteScalar()
        {
            using (DbDataReader reader = ExecuteDbDataReader(CommandBehavior.Default))
                return reader.Read() ? reader.GetValue(0) : null;
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            if (CommandType != CommandType.StoredProcedure)
                using (NpgsqlCommand cmd = CreateTextCommand()) return cmd.ExecuteReader(behavior);
            List<DataTable> cursors = RunProcedure();
            // A reader needs one result at least: a procedure with no cursor gives one without columns.
            return new DataTableReader(cursors.Count > 0 ? cursors.ToArray() : new[] { new DataTable() });
        }

        /// <summary>
        /// Text commands and procedures alike bind parameters by name here, so their order in the
        /// collection doesn't matter. ODP.NET binds by position unless BindByName is set, and this
        /// class has no BindByName.
        /// </summary>
        private NpgsqlCommand CreateTextCommand()
        {
            NpgsqlCommand cmd = new NpgsqlCommand(CommandText, Connection.Inner);
            foreach (OracleParameter p in parameters)
            {
                NpgsqlParameter np = new NpgsqlParameter(p.ParameterName, p.Value ?? DBNull.Value);
                if (p.Value == null || p.Value == DBNull.Value) np.DbType = p.DbType;
                cmd.Parameters.Add(np);
            }
            return cmd;
        }

        /// <summary>
        /// Runs "SELECT * FROM pkg.prc_x(name => value, ...)", sets the output parameters from the row
        /// and fetches each ref cursor, inside the connection's transaction or one of its own.
        /// </summary>
        private List<DataTable> RunProcedure()
        {
            NpgsqlConnection conn = Connection.Inner;
            NpgsqlTransaction own = Connection.Transaction == null ? conn.BeginTransaction() : null;
            try
            {
                List<DataTable> cursors = new List<DataTable>();
                using (NpgsqlCommand cmd = new NpgsqlCommand { Connection = conn })
                {
                    List<string> args = new List<string>();
                    foreach (OracleParameter p in parameters)
                    {
                        if (p.Direction == ParameterDirection.Output || p.Direction == ParameterDirection.ReturnValue) continue;
                        string name = "p" + args.Count;
                        args.Add("\"" + p.ParameterName.ToLowerInvariant() + "\" => @" + name);
                        cmd.Parameters.Add(p.ToNpgsql(name));
                    }
                    bool hasOutput = parameters.Cast<OracleParameter>().Any(p => p.IsOutput);
                    cmd.CommandText = "SELECT " + (hasOutput ? "*" : "1") + " FROM " + CommandText.ToLowerInvariant() + "(" + string.Join(", ", args) + ")";
                    Dictionary<string, object> row = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                    using (NpgsqlDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                            for (int i = 0; i < reader.FieldCount; i++) row[reader.GetName(i)] = reader.GetValue(i);
                    }
                    // Outputs receive plain .NET values from Npgsql, such as decimal, string,
                    // DateTime or DBNull. ODP.NET fills them with its own types such as
                    // OracleDecimal and OracleString. A ref cursor parameter's Value is left
                    // untouched here, where ODP.NET sets an OracleRefCursor.
                    foreach (OracleParameter p in parameters)
                    {
                        object value;
                        if (!p.IsOutput || !row.TryGetValue(p.ParameterName, out value)) continue;
                        if (p.OracleDbType == OracleDbType.RefCursor)
                            cursors.Add(value == DBNull.Value ? new DataTable() : Fetch(conn, (string)value));
                        else
                            p.Value = value;
                    }
                }
                if (own != null) own.Commit();
                return cursors;
            }
            catch
            {
                if (own != null) own.Rollback();
                throw;
            }
        }

        /// <summary>The rows of an open cursor, with upper-case column names as Oracle gives them.</summary>
        private static DataTable Fetch(NpgsqlConnection conn, string cursor)
        {
            DataTable table = new DataTable();
            using (NpgsqlCommand cmd = new NpgsqlCommand("FETCH ALL FROM \"" + cursor.Replace("\"", "\"\"") + "\"", conn))
            using (NpgsqlDataReader reader = cmd.ExecuteReader())
            {
                for (int i = 0; i < reader.FieldCount; i++)
                    table.Columns.Add(reader.GetName(i).ToUpperInvariant(), reader.GetFieldType(i));
                object[] values = new object[reader.FieldCount];
                while (reader.Read())
                {
                    reader.GetValues(values);
                    table.Rows.Add(values);
                }
            }
            return table;
        }
    }

    public sealed class OracleDataAdapter : DbDataAdapter
    {
        public OracleDataAdapter() { }

        public OracleDataAdapter(OracleCommand selectCommand)
        {
            SelectCommand = selectCommand;
        }

        public new OracleCommand SelectCommand
        {
            get { return (OracleCommand)base.SelectCommand; }
            set { base.SelectCommand = value; }
        }
    }

    /// <summary>
    /// CreateDataAdapter is not overridden, so it gives null here, while ODP.NET's factory gives an
    /// OracleDataAdapter.
    /// </summary>
    public sealed class OracleClientFactory : DbProviderFactory
    {
        public static readonly OracleClientFactory Instance = new OracleClientFactory();

        public override DbCommand CreateCommand() { return new OracleCommand(); }
        public override DbConnection CreateConnection() { return new OracleConnection(); }
        public override DbParameter CreateParameter() { return new OracleParameter(); }
    }
}
