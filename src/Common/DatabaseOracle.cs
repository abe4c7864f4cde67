/*
 * Static helpers over the Oracle client: each call opens its own connection from the
 * "connectionString" app setting, runs one command and disposes the connection before returning.
 * Stored procedures go through CreateCommand, which binds the caller's OracleParameter list.
 * ExecuteProcToList chains ExecuteProcDataSet, ExecuteProcTable and CreateListFromTable to turn
 * the first cursor's rows into objects matched by column name. ExecuteProcNonQuery is the only
 * method that catches and logs exceptions; every other method lets them reach the caller.
 */
using log4net;
using Oracle.ManagedDataAccess.Client;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Reflection;

namespace DalmevexMES.Common.DBHelper
{
    /// <summary>
    /// Runs stored procedures and SQL on the connection string of the "connectionString" setting.
    /// The callers' own OracleParameter objects are bound, so output values can be read back from them.
    /// </summary>
    public static class DatabaseOracle
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private static string ConnectionString
        {
            get { return ConfigurationManager.AppSettings["connectionString"]; }
        }

        /// <summary>
        /// Returns the result of ExecuteNonQuery (-1 for a procedure), or 0 when the call fails.
        /// </summary>
        public static int ExecuteProcNonQuery(string procName, List<OracleParameter> parameters)
        {
            // The catch covers opening, binding and running alike, so a connection failure, an
            // unknown procedure and a database error all return 0 with only the message logged. A
            // successful procedure call returns -1, so 0 marks failure.
            try
            {
                using (OracleConnection conn = new OracleConnection(ConnectionString))
                {
                    conn.Open();
                    OracleCommand cmd = CreateCommand(conn, procName, parameters);
                    try
                    {
                        return cmd.ExecuteNonQuery();
                    }
                    finally
                    {
                        // This runs in finally, so the caller's parameters are detached from the
                        // command even when it throws; the objects themselves, with any output
                        // values, stay in the caller's list.
                        cmd.Parameters.Clear();
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(procName + ": " + ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// One table per ref cursor, in the order of the cursor parameters.
        /// </summary>
        public static DataSet ExecuteProcDataSet(string procName, List<OracleParameter> parameters)
        {
            using (OracleConnection conn = new OracleConnection(ConnectionString))
            {
                conn.Open();
                OracleCommand cmd = CreateCommand(conn, procName, parameters);
                try
                {
                    DataSet ds = new DataSet();
                    new OracleDataAdapter(cmd).Fill(ds);
                    return ds;
                }
                finally
                {
                    cmd.Parameters.Clear();
                }
            }
        }

        /// <summary>
        /// The rows of the first ref cursor, or an empty table when the procedure returns none.
        /// </summary>
        public static DataTable ExecuteProcTable(string procName, List<OracleParameter> parameters)
        {
            DataSet ds = ExecuteProcDataSet(procName, parameters);
            // When Fill produced no table, an empty one without columns is returned, so
            // ExecuteProcToList then gives an empty list.
            return ds.Tables.Count > 0 ? ds.Tables[0] : new DataTable();
        }

        public static List<T> ExecuteProcToList<T>(string procName, List<OracleParameter> parameters) where T : new()
        {
            // Exceptions from the procedure reach the caller here, unlike ExecuteProcNonQuery.
            return CreateListFromTable<T>(ExecuteProcTable(procName, parameters));
        }

        /// <summary>
        /// Runs SQL text as given, a query or a statement; a statement gives an empty table.
        /// </summary>
        public static DataTable ExecuteTable(string sql)
        {
            // No parameters can be passed, so every value must already be in the SQL text; errors
            // are not caught.
            using (OracleConnection conn = new OracleConnection(ConnectionString))
            {
                conn.Open();
                OracleCommand cmd = conn.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = sql;
                DataTable dt = new DataTable();
                new OracleDataAdapter(cmd).Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// Maps each row to a new T, setting the writable properties named like the columns.
        /// </summary>
        public static List<T> CreateListFromTable<T>(DataTable table) where T : new()
        {
            List<T> list = new List<T>();
            List<KeyValuePair<DataColumn, PropertyInfo>> map = new List<KeyValuePair<DataColumn, PropertyInfo>>();
            // The map is built once per table. IgnoreCase lets a column UNIT_NAME fill a property
            // Unit_Name. Columns without a writable match are skipped, and properties without a
            // column keep their defaults.
            foreach (DataColumn column in table.Columns)
            {
                PropertyInfo prop = typeof(T).GetProperty(column.ColumnName,
                    BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (prop != null && prop.CanWrite)
                    map.Add(new KeyValuePair<DataColumn, PropertyInfo>(column, prop));
            }
            foreach (DataRow row in table.Rows)
            {
                T item = new T();
                foreach (KeyValuePair<DataColumn, PropertyInfo> pair in map)
                {
                    object value = row[pair.Key];
                    if (value == DBNull.Value) continue;
                    // Nullable types convert to their underlying type, so a decimal 5 fills a
                    // decimal? property with 5. A string property takes ToString of any value, so
                    // a number 12 becomes "12". A value that ChangeType can't convert throws and
                    // loses the whole list.
                    Type type = Nullable.GetUnderlyingType(pair.Value.PropertyType) ?? pair.Value.PropertyType;
                    pair.Value.SetValue(item, type == typeof(string) ? value.ToString() : Convert.ChangeType(value, type));
                }
                list.Add(item);
            }
            return list;
        }

        public static List<T> ConvertDataTableToList<T>(DataTable table) where T : new()
        {
            return CreateListFromTable<T>(table);
        }

        public static OracleParameter CreateDecimalAssociativeArray(string name, decimal[] values, ParameterDirection direction)
        {
            return CreateAssociativeArray(name, OracleDbType.Decimal, values, direction);
        }

        public static OracleParameter CreateStringAssociativeArray(string name, string[] values, ParameterDirection direction)
        {
            return CreateAssociativeArray(name, OracleDbType.Varchar2, values, direction);
        }

        /// <summary>
        /// Value is the array itself and Size its length, so three decimals give Size 3.
        /// </summary>
        private static OracleParameter CreateAssociativeArray(string name, OracleDbType type, Array values, ParameterDirection direction)
        {
            OracleParameter param = new OracleParameter(name, type, direction);
            param.CollectionType = OracleCollectionType.PLSQLAssociativeArray;
            param.Value = values;
            param.Size = values.Length;
            return param;
        }

        private static OracleCommand CreateCommand(OracleConnection conn, string procName, List<OracleParameter> parameters)
        {
            // Parameters are added in list order. ODP.NET binds by position unless BindByName is
            // set, which is never done here, so the list must follow the procedure's signature.
            OracleCommand cmd = conn.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = procName;
            foreach (OracleParameter param in parameters)
                cmd.Parameters.Add(param);
            return cmd;
        }
    }
}
