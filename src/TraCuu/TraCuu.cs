/*
 * Runs statistics and lookup queries against Oracle stored procedures and returns each result set
 * as a DataTable. Every public method follows the same pattern. It reads the connection string
 * from the appSettings key connectionString and opens a new OracleConnection. It then builds a
 * stored-procedure command whose REF CURSOR output the OracleDataAdapter reads into the table, and
 * closes the connection in finally. Errors raised after the connection opens are logged by message
 * only, and the table is returned as it stood, so callers cannot tell a failure from an empty
 * result. The methods share no state beyond the static logger.
 */
using System;
using System.Data;
using Oracle.ManagedDataAccess.Client;
using System.Configuration;
using log4net;
using System.Reflection;

namespace HIS_v2.BO.TraCuu
{
    public class TraCuu
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Filters are forwarded unchanged to PCK_THONGKE.PRC_THONGKE_LUOT_KHAM; dates and month
        /// travel as strings, so their format must be whatever the procedure accepts.
        /// </summary>
        public DataTable GetLuotKham(string ma_khoa, string ma_benh, string noi_ngoai, string co_bhyt, string tu_ngay, string den_ngay, string thang, int? nam, string input, int search_kind)
        {
            string ConnectionString = ConfigurationManager.AppSettings["connectionString"];
            OracleConnection conn = new OracleConnection(ConnectionString);
            DataTable dt = new DataTable();
            // A newly created connection is always closed, so this check always opens it; Open
            // runs outside the try, so a bad connection string or an unreachable server throws to
            // the caller instead of being logged.
            if (conn.State != ConnectionState.Open)
                conn.Open();
            try
            {

                OracleCommand cmd = conn.CreateCommand();
                cmd.CommandText = "PCK_THONGKE.PRC_THONGKE_LUOT_KHAM";
                cmd.CommandType = CommandType.StoredProcedure;
                // OracleCommand binds parameters by position unless BindByName is set, which it is
                // not here. The order of these Add calls must therefore match the procedure's
                // argument order, and the names are not used for matching. Here the cursor is the
                // first argument.
                cmd.Parameters.Add(new OracleParameter("P_CURSOR", OracleDbType.RefCursor)
                {
                    Direction = ParameterDirection.Output
                });
                cmd.Parameters.Add(new OracleParameter("p_ma_khoa", ma_khoa));
                cmd.Parameters.Add(new OracleParameter("p_ma_benh", ma_benh));
                cmd.Parameters.Add(new OracleParameter("p_NOI_NGOAI", noi_ngoai));
                cmd.Parameters.Add(new OracleParameter("p_BHYT", co_bhyt));
                cmd.Parameters.Add(new OracleParameter("p_tungay", tu_ngay));
                cmd.Parameters.Add(new OracleParameter("p_den_ngay", den_ngay));
                cmd.Parameters.Add(new OracleParameter("p_thang", thang));
                cmd.Parameters.Add(new OracleParameter("p_nam", nam));
                cmd.Parameters.Add(new OracleParameter("P_Input", input));
                cmd.Parameters.Add(new OracleParameter("p_search_kind", search_kind));
                // Fill executes the command and reads the REF CURSOR output into dt, creating
                // columns from the cursor's shape.
                OracleDataAdapter da = new OracleDataAdapter(cmd);
                da.Fill(dt);

                return dt;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                // Returns the same table that Fill was writing to, which may hold no rows or only
                // the rows read before the error.
                return dt;
            }
            finally
            {
                // Closing in finally releases the connection after both the normal return and the
                // error return.
                conn.Close();
            }
        }
        /// <summary>
        /// Same filter set as GetLuotKham plus loai and doituong, sent to PRC_THONG_KE_192021;
        /// positional binding means these twelve values must stay in this order.
        /// </summary>
        public DataTable ThongKe192021(string ma_khoa, string ma_benh, string noi_ngoai, string co_bhyt, string tu_ngay, string den_ngay, string thang, int? nam, string input, int loai, int search_kind,string doituong)
        {
            string ConnectionString = ConfigurationManager.AppSettings["connectionString"];
            OracleConnection conn = new OracleConnection(ConnectionString);
            DataTable dt = new DataTable();
            if (conn.State != ConnectionState.Open)
                conn.Open();
            try
            {

                OracleCommand cmd = conn.CreateCommand();
                cmd.CommandText = "PCK_THONGKE.PRC_THONG_KE_192021";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add(new OracleParameter("P_CURSOR", OracleDbType.RefCursor)
                {
                    Direction = ParameterDirection.Output
                });
                cmd.Parameters.Add(new OracleParameter("p_ma_khoa", ma_khoa));
                cmd.Parameters.Add(new OracleParameter("p_ma_benh", ma_benh));
                cmd.Parameters.Add(new OracleParameter("p_NOI_NGOAI", noi_ngoai));
                cmd.Parameters.Add(new OracleParameter("p_BHYT", co_bhyt));
                cmd.Parameters.Add(new OracleParameter("p_tungay", tu_ngay));
                cmd.Parameters.Add(new OracleParameter("p_den_ngay", den_ngay));
                cmd.Parameters.Add(new OracleParameter("p_thang", thang));
                cmd.Parameters.Add(new OracleParameter("p_nam", nam));
                cmd.Parameters.Add(new OracleParameter("P_Input", input));
                cmd.Parameters.Add(new OracleParameter("p_loai", loai));
                cmd.Parameters.Add(new OracleParameter("p_doituong", doituong));
                OracleDataAdapter da = new OracleDataAdapter(cmd);
                da.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return dt;
            }
            finally
            {
                conn.Close();
            }
        }
        public DataTable KhamNhieuLan(int thang, int nam, decimal unitId)
        {
            string ConnectionString = ConfigurationManager.AppSettings["connectionString"];
            OracleConnection conn = new OracleConnection(ConnectionString);
            DataTable dt = new DataTable();
            if (conn.State != ConnectionState.Open)
                conn.Open();
            try
            {

                OracleCommand cmd = conn.CreateCommand();
                cmd.CommandText = "PCK_THONGKE.PRC_KHAM_NHIEU_LAN";
                cmd.CommandType = CommandType.StoredProcedure;
                // unitId is converted to int through its string form: 12 becomes "12" and parses
                // to 12. A value with a fraction such as 12.5 gives "12.5", which int.Parse
                // rejects with a FormatException; the catch logs it and an empty table is
                // returned.
                cmd.Parameters.Add(new OracleParameter("p_unit_id", int.Parse(unitId.ToString())));
                cmd.Parameters.Add(new OracleParameter("p_thang", thang));
                cmd.Parameters.Add(new OracleParameter("p_nam", nam));
                // Unlike the other methods, the cursor is bound last here, so with positional
                // binding it fills the procedure's fourth argument.
                cmd.Parameters.Add(new OracleParameter("p_CUR", OracleDbType.RefCursor)
                {
                    Direction = ParameterDirection.Output
                });
                OracleDataAdapter da = new OracleDataAdapter(cmd);
                da.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return dt;
            }
            finally
            {
                conn.Close();
            }
        }
        /// <summary>
        /// Extended visit search sent to the same procedure name as GetLuotKham but with thirteen
        /// positional values: the cursor, then the unit id, the shared filters, the hospital code
        /// and tuyen. The list must keep this order and length to line up with the procedure's
        /// arguments.
        /// </summary>
        public DataTable TraCuTongHop(string ma_khoa, string ma_benh, string noi_ngoai, 
                                    string co_bhyt, string tu_ngay, string den_ngay, 
                                    string thang, int? nam, string input, int search_kind, 
                                    int tuyen, string maBV, decimal unitId)
        {
            string ConnectionString = ConfigurationManager.AppSettings["connectionString"];
            OracleConnection conn = new OracleConnection(ConnectionString);
            DataTable dt = new DataTable();
            if (conn.State != ConnectionState.Open)
                conn.Open();
            try
            {
                OracleCommand cmd = conn.CreateCommand();
                cmd.CommandText = "PCK_THONGKE.PRC_THONGKE_LUOT_KHAM";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add(new OracleParameter("P_CUSOR", OracleDbType.RefCursor)
                {
                    Direction = ParameterDirection.Output
                });
                // unitId is passed as a decimal here, whereas KhamNhieuLan converts it to int
                // first.
                cmd.Parameters.Add(new OracleParameter("p_unit_id", unitId));
                cmd.Parameters.Add(new OracleParameter("p_ma_khoa", ma_khoa));
                cmd.Parameters.Add(new OracleParameter("p_ma_benh", ma_benh));
                cmd.Parameters.Add(new OracleParameter("p_NOI_NGOAI", noi_ngoai));
                cmd.Parameters.Add(new OracleParameter("p_BHYT", co_bhyt));
                cmd.Parameters.Add(new OracleParameter("p_tungay", tu_ngay));
                cmd.Parameters.Add(new OracleParameter("p_den_ngay", den_ngay));
                cmd.Parameters.Add(new OracleParameter("p_thang", thang));
                cmd.Parameters.Add(new OracleParameter("p_nam", nam));
                cmd.Parameters.Add(new OracleParameter("P_Input", input));
                cmd.Parameters.Add(new OracleParameter("p_search_kind", search_kind));
                cmd.Parameters.Add(new OracleParameter("p_mabv", maBV));
                cmd.Parameters.Add(new OracleParameter("p_tuyen", tuyen));
              
                OracleDataAdapter da = new OracleDataAdapter(cmd);
                da.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return dt;
            }
            finally
            {
                conn.Close();
            }
        }
        /// <summary>
        /// Looks up an item by idhanghoa through HIDM_DANH_MUC_DUOC_PKG.PRC_GETINFOBY_ID_HANGHOA
        /// and forwards the shared filters as well. The item id is sent as a string, and the
        /// cursor, p_OUT_DATA, is bound last.
        /// </summary>
        public DataTable GetInfobyIDHangHoa(string idhanghoa,string ma_khoa, string ma_benh, string noi_ngoai, string co_bhyt, string tu_ngay, string den_ngay, string thang, int? nam, string input, int loai, int search_kind, string doituong)
        {
            string ConnectionString = ConfigurationManager.AppSettings["connectionString"];
            OracleConnection conn = new OracleConnection(ConnectionString);
            DataTable dt = new DataTable();
            if (conn.State != ConnectionState.Open)
                conn.Open();
            try
            {

                OracleCommand cmd = conn.CreateCommand();
                cmd.CommandText = "HIDM_DANH_MUC_DUOC_PKG.PRC_GETINFOBY_ID_HANGHOA";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add(new OracleParameter("p_ID_HANG_HOA", idhanghoa));
                cmd.Parameters.Add(new OracleParameter("p_ma_khoa", ma_khoa));
                cmd.Parameters.Add(new OracleParameter("p_ma_benh", ma_benh));
                cmd.Parameters.Add(new OracleParameter("p_NOI_NGOAI", noi_ngoai));
                cmd.Parameters.Add(new OracleParameter("p_BHYT", co_bhyt));
                cmd.Parameters.Add(new OracleParameter("p_tungay", tu_ngay));
                cmd.Parameters.Add(new OracleParameter("p_den_ngay", den_ngay));
                cmd.Parameters.Add(new OracleParameter("p_thang", thang));
                cmd.Parameters.Add(new OracleParameter("p_nam", nam));
                cmd.Parameters.Add(new OracleParameter("P_Input", input));
                cmd.Parameters.Add(new OracleParameter("p_loai", loai));
                cmd.Parameters.Add(new OracleParameter("p_doituong", doituong));
                cmd.Parameters.Add(new OracleParameter("p_OUT_DATA", OracleDbType.RefCursor)
                {
                    Direction = ParameterDirection.Output
                });

                OracleDataAdapter da = new OracleDataAdapter(cmd);
                da.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return dt;
            }
            finally
            {
                conn.Close();
            }
        }
        /// <summary>
        /// Holds ID_BENH_NHAN as a non-nullable decimal and TONG_CHI, BHTT and BNTT as nullable
        /// decimals, so those three can carry null instead of zero; NGAY_KHAM is kept as a string,
        /// not a DateTime.
        /// </summary>
        public class KhamNhieuLanCL
        {
            public decimal ID_BENH_NHAN { get; set; }
            public string MA_THE { get; set; }
            public string HO_TEN { get; set; }
            public string MA_BENH { get; set; }
            public string KCBBD { get; set; }
            public string NGAY_KHAM { get; set; }
            public decimal? TONG_CHI { get; set; }
            public decimal? BHTT { get; set; }
            public decimal? BNTT { get; set; }
        }
    }
}
