/*
 * Wraps Oracle stored procedures for a hospital catalogue: saving one record, deleting a batch by
 * id, importing a list row by row, and two lookups that read ref cursors. The write methods build
 * OracleParameter lists and hand them to DatabaseOracle.ExecuteProcNonQuery. The read methods open
 * their own connection from the "connectionString" app setting and close it in a finally block.
 * Errors caught inside the try blocks are logged with log4net and turned into a return value (a
 * message string, -1 or an empty DataSet) instead of being rethrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using HIS_v2.BO.Models;
using Oracle.ManagedDataAccess.Client;
using DalmevexMES.Common.DBHelper;
using HIS_v2.BO.HIST;
namespace HIS_v2.BO.HIDM
{
    public class BenhVienController
    {
        /// <summary>
        /// Read once when the class is first used; NT_GET_hidm_BenhVien_nhom connects with this
        /// value, while GetHangbvId reads the same setting again on every call.
        /// </summary>
        private static string oradb = System.Configuration.ConfigurationManager.AppSettings["connectionString"];

        private static readonly log4net.ILog log =
                      log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The signed-in user, read from LoginController.userInfor on each use.
        /// </summary>
        static HIST_USERS user { get { return LoginController.userInfor; } }


        #region Cập nhật thông tin

        /// <summary>
        /// Returns the string "OK" on success; any other value is a message to show, either a fixed
        /// failure text or the caught exception's message, so callers must test for "OK".
        /// </summary>
        public static string UpdateBenhVien(HIDM_BENH_VIEN bv)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                lstParam.Add(new OracleParameter("p_ID_BENH_VIEN", OracleDbType.Decimal, bv.ID_BENH_VIEN, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ma_tinh", OracleDbType.Varchar2, bv.MA_TINH, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ma_benh_vien", OracleDbType.Varchar2, bv.MA_BENH_VIEN, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ma_huyen", OracleDbType.Varchar2, bv.MA_HUYEN, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ten_benh_vien", OracleDbType.Varchar2, bv.TEN_BENH_VIEN, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_hang_bv", OracleDbType.Decimal, bv.HANG_BV, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_tuyen_bv", OracleDbType.Decimal, bv.TUYEN_BV, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_dia_chi", OracleDbType.Varchar2, bv.DIA_CHI, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_loai_bv", OracleDbType.Decimal, bv.LOAI_BV, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ma_cap_tren", OracleDbType.Varchar2, bv.MA_CAP_TREN, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ma_xa", OracleDbType.Varchar2, bv.MA_XA, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_quoc_gia", OracleDbType.Varchar2, bv.QUOC_GIA, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_LANG_CODE", OracleDbType.Varchar2, bv.LANG_CODE, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_scope", OracleDbType.Varchar2, bv.SCOPE, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_DOMAIN_CODE", OracleDbType.Varchar2, bv.DOMAIN_CODE, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_UNIT_ID", OracleDbType.Decimal, bv.UNIT_ID, ParameterDirection.Input));
                // Audit fields come straight from bv and are not filled in here, so the caller
                // must set LAST_UPDATE_DATE and LAST_UPDATED_BY before calling.
                lstParam.Add(new OracleParameter("p_LAST_UPDATE_DATE", OracleDbType.Date, bv.LAST_UPDATE_DATE, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_LAST_UPDATED_BY", OracleDbType.Decimal, bv.LAST_UPDATED_BY, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ENABLED_FLAG", OracleDbType.Varchar2, bv.ENABLED_FLAG, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_DATA_SOURCE", OracleDbType.Varchar2, bv.DATA_SOURCE, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ten_tieng_anh", OracleDbType.Varchar2, bv.TEN_TIENG_ANH, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ghi_chu", OracleDbType.Varchar2, bv.GHI_CHU, ParameterDirection.Input));
                // p_stt is always sent as 0 rather than taken from bv.
                lstParam.Add(new OracleParameter("p_stt", OracleDbType.Decimal, 0, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ten_khong_dau", OracleDbType.Varchar2, bv.TEN_KHONG_DAU, ParameterDirection.Input));


                // Only a return of exactly -1 from the helper counts as success; any other number
                // falls through to the failure message.
                int execRes = DatabaseOracle.ExecuteProcNonQuery("HIDM_DANH_MUC_PART2.PRC_HIDM_BENH_VIEN_UPDATE", lstParam);
                if (execRes == -1)
                {
                    return "OK";
                }
                else
                {
                    // The wording depends on the id: ID_BENH_VIEN 0 gives the add-new text, any
                    // other id gives the update text, both ending in the same failed suffix.
                    return (bv.ID_BENH_VIEN == 0 ? "Thêm mới " : "Cập nhật thông tin ") + "bệnh viện thất bại !";
                }
            }
            catch (Exception ex)
            {

                log.Error(ex.Message);
                // The exception text is returned in the same slot as the success string, so it
                // reaches the caller as an ordinary result.
                return (ex.Message);
            }
        }
        #endregion

        #region Xóa thông tin

        /// <summary>
        /// Sends all ids as one associative-array parameter, so a single procedure call handles the
        /// whole batch; "OK" has the same -1 rule as UpdateBenhVien.
        /// </summary>
        public static string Delete(decimal[] id)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                lstParam.Add(DatabaseOracle.CreateDecimalAssociativeArray("p_id_benh_vien", id, ParameterDirection.Input));

                int execRes = DatabaseOracle.ExecuteProcNonQuery("HIDM_DANH_MUC_PART2.PRC_HIDM_BENH_VIEN_DELETE", lstParam);
                if (execRes == -1)
                {
                    return "OK";
                }
                else
                {
                    return "Xóa bệnh viện thất bại !";
                }
            }
            catch (Exception ex)
            {

                log.Error(ex.Message);
                return (ex.Message);
            }

        }

        #endregion

        #region Nhập excel
        /// <summary>
        /// Calls the import procedure once per list item and ignores each call's return value. An
        /// empty list makes no calls and returns "OK". If row 3 of 5 throws, rows 1 and 2 have
        /// already been sent and the exception message is returned.
        /// </summary>
        public static string ImportToDBBenhvien(List<HIDM_BENH_VIEN> lstBENHVIEN, int deleteAll = 0)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                for (int i = 0; i < lstBENHVIEN.Count; i++)
                {
                    // The list is reused across rows, so it is cleared first; otherwise the second
                    // call would carry 22 parameters, the first row's 11 plus its own.
                    lstParam.Clear();
                    // The hospital code and name are bound to parameters named p_MA_NHA_CC and
                    // p_TEN_NHA_CC, which differ from the property names.
                    lstParam.Add(new OracleParameter("p_MA_NHA_CC", OracleDbType.Varchar2, lstBENHVIEN[i].MA_BENH_VIEN, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_TEN_NHA_CC", OracleDbType.Varchar2, lstBENHVIEN[i].TEN_BENH_VIEN, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_HANG_BV", OracleDbType.Decimal, lstBENHVIEN[i].HANG_BV, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_LOAI_BV", OracleDbType.Decimal, lstBENHVIEN[i].LOAI_BV, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_TUYEN_BV", OracleDbType.Decimal, lstBENHVIEN[i].TUYEN_BV, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_DIA_CHI", OracleDbType.Varchar2, lstBENHVIEN[i].DIA_CHI, ParameterDirection.Input));
                    // ENABLED_FLAG is sent as Char here but as Varchar2 by UpdateBenhVien.
                    lstParam.Add(new OracleParameter("p_ENABLED_FLAG", OracleDbType.Char, lstBENHVIEN[i].ENABLED_FLAG, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_UNIT_ID", OracleDbType.Decimal, lstBENHVIEN[i].UNIT_ID, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_DOMAIN_CODE", OracleDbType.Varchar2, lstBENHVIEN[i].DOMAIN_CODE, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_LAST_UPDATED_BY", OracleDbType.Decimal, lstBENHVIEN[i].LAST_UPDATED_BY, ParameterDirection.Input));
                    // The same deleteAll value goes with every row; what the procedure does with
                    // it happens on the database side.
                    lstParam.Add(new OracleParameter("p_DELETE_ALL", OracleDbType.Decimal, deleteAll, ParameterDirection.Input));
                    DatabaseOracle.ExecuteProcNonQuery("HIDM_DANH_MUC_PKG.PRC_HIDM_BENH_VIEN_BV_IMPORT", lstParam);
                }
                return "OK";
            }
            catch (Exception ex)
            {

                log.Error(ex.Message);
                return (ex.Message);
            }
            #endregion

        }
        /// <summary>
        /// Returns the first column of the first row as an int. It returns 0 when the cursor yields
        /// no rows and -1 when the query or conversion throws. The connection is opened before the
        /// try block, so a failure to open is not caught here.
        /// </summary>
        public static int GetHangbvId(string Code)
        {

            string connectionString = System.Configuration.ConfigurationManager.AppSettings["connectionString"];
            OracleConnection cnn = new OracleConnection(connectionString);
            DataTable dataBenhVien = new DataTable();

            if (cnn.State != ConnectionState.Open) cnn.Open();
            try
            {
                OracleCommand cmd = cnn.CreateCommand();
                // The unqualified name is resolved by Oracle against the schema of the connected
                // user.
                cmd.CommandText = "GetIdHANG_BV";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add(new OracleParameter("p_name", Code));
                cmd.Parameters.Add(new OracleParameter("p_cursor", OracleDbType.RefCursor)
                {
                    Direction = ParameterDirection.Output
                });
                OracleDataAdapter da = new OracleDataAdapter(cmd);
                da.Fill(dataBenhVien);

                if (dataBenhVien.Rows.Count > 0)
                    return Convert.ToInt32(dataBenhVien.Rows[0][0].ToString());
                return 0;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return -1;
            }
            finally
            {
                // Runs on all three exits from the try/catch, closing the connection this method
                // opened.
                cnn.Close();
            }
        }


        /// <summary>
        /// Fills a DataSet from the procedure's ref cursor, passing maNhom as the OID_CHUONG input.
        /// </summary>
        public static DataSet NT_GET_hidm_BenhVien_nhom(int maNhom)
        {
            OracleDataAdapter da = new OracleDataAdapter();
            DataSet ds = new DataSet();
            OracleConnection oCnn = new OracleConnection(oradb);
            try
            {
                if (oCnn.State != ConnectionState.Open)
                {
                    oCnn.Open();
                }
                da.SelectCommand = oCnn.CreateCommand();
                da.SelectCommand.CommandType = CommandType.StoredProcedure;
                da.SelectCommand.CommandText = "NT_GET_HIDM_bv_NHOM";

                // ODP.NET binds parameters by position unless BindByName is set, so the output
                // cursor must stay first to match the procedure's parameter order.
                da.SelectCommand.Parameters.Add("CURPARAM", OracleDbType.RefCursor, null, ParameterDirection.Output);

                da.SelectCommand.Parameters.Add("OID_CHUONG", OracleDbType.Int32, maNhom, ParameterDirection.Input);
                da.Fill(ds);
                return ds;

            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                // On error the caller gets a new DataSet with no tables rather than an exception.
                return new DataSet();


            }
            finally
            {
                // The connection is closed and the adapter disposed on both the success and the
                // error path.
                oCnn.Close();
                da.Dispose();
            }
        }
    }
}
