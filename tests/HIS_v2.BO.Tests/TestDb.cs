using System;
using System.Data;
using DalmevexMES.Common.DBHelper;

namespace HIS_v2.BO.Tests
{
    /// <summary>SQL on the test database, for the rows a test starts from and the rows it checks.</summary>
    static class TestDb
    {
        public static DataTable Query(string sql)
        {
            return DatabaseOracle.ExecuteTable(sql);
        }

        public static object Scalar(string sql)
        {
            DataTable table = Query(sql);
            return table.Rows.Count > 0 && table.Rows[0][0] != DBNull.Value ? table.Rows[0][0] : null;
        }
    }
}
