/*
 * Static helpers that read and write manufacturer records and import a service catalogue, each
 * through one Oracle stored procedure. The country lookup opens its own connection from the
 * configured connection string and fills a DataSet from a ref cursor. The write methods build
 * OracleParameter lists, scalar or array-valued, and hand them to
 * DatabaseOracle.ExecuteProcNonQuery. Every method catches exceptions and logs the message, so
 * failure comes back as a value: an empty DataSet, or a string that is either a message or the
 * exception text instead of "OK".
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Configuration;
using Oracle.ManagedDataAccess.Client;
using HIS_v2.BO.Models;
using DalmevexMES.Common.DBHelper;
using log4net;
using System.Reflection;
using System.Data.Entity.Validation;
using HIS_v2.BO.HIST;

namespace HIS_v2.BO.HIDM
{
    public class HangSXController
    {
        /// <summary>
        /// Read once, when the class is first used, and shared by every call that opens its own
        /// connection.
        /// </summary>
        private static string oradb = ConfigurationManager.AppSettings["connectionString"];
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Reads the login info again on each access rather than keeping a copy.
        /// </summary>
        private static HIST_USERS user { get { return LoginController.userInfor; } }
        #region LoadCombo
        /// <summary>
        /// Returns the country list for a combo box; on any error it returns a new, empty DataSet
        /// rather than null, so binding code gets zero tables instead of an exception.
        /// </summary>
        public static DataSet NT_GET_hidm_HangSX_NUOC()
        {
            OracleDataAdapter adap = new OracleDataAdapter();
            DataSet data = new DataSet();
            OracleConnection conn = new OracleConnection(oradb);
            try
            {
                // The connection was just created, so it is opened here; because Fill then finds
                // it already open, Fill leaves it open and the finally block has to close it.
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }
                adap.SelectCommand = conn.CreateCommand();
                adap.SelectCommand.CommandType = CommandType.StoredProcedure;
                adap.SelectCommand.CommandText = "NT_GET_hidm__Nuoc_Sx";
                // The cursor comes back through this output parameter, so its name must match the
                // procedure's; the value is null because nothing is sent in.
                adap.SelectCommand.Parameters.Add("CURPARAM", OracleDbType.RefCursor, null, ParameterDirection.Output);
                // Fill adds one DataTable to the set for the rows of the returned cursor.
                adap.Fill(data);
                return data;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return new DataSet();
            }
            finally
            {
                // Runs after the return value is chosen, on both the success and the error path,
                // so the connection is closed and the adapter disposed either way.
                conn.Close();
                adap.Dispose();
            }
        }
        #endregion

        #region Update Database
        /// <summary>
        /// One procedure handles both insert and update; the ID only changes the wording of the
        /// failure message.
        /// </summary>
        public static string UpdateHangSX(HIDM_HANG_SX HangSX)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                lstParam.Add(new OracleParameter("p_ID_HANG_SX", OracleDbType.Decimal, HangSX.ID_HANG_SX, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_MA_HC", OracleDbType.Varchar2, HangSX.MA_HANG_SX, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_TEN_HC", OracleDbType.Varchar2, HangSX.TEN_HANG_SX, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_LANG_CODE", OracleDbType.Varchar2, HangSX.LANG_CODE, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_DOMAIN_CODE", OracleDbType.Varchar2, HangSX.DOMAIN_CODE, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_UNIT_ID", OracleDbType.Decimal, HangSX.UNIT_ID, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ID_NUOC_SX", OracleDbType.Varchar2, HangSX.ID_NUOC_SX, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_GHI_CHU", OracleDbType.Varchar2, HangSX.GHI_CHU, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ENABLED_FLAG", OracleDbType.Varchar2, HangSX.ENABLED_FLAG, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_UPDATED_BY", OracleDbType.Decimal, HangSX.UPDATED_BY, ParameterDirection.Input));

                int result = DatabaseOracle.ExecuteProcNonQuery("HIDM_DANH_MUC_DUOC_PKG.PRC_HIDM_HANG_SX_UPDATE", lstParam);
                // Only -1 counts as success. Example: ID_HANG_SX 0 and a result of 1 gives "Thêm
                // mới hãng sản xuất thất bại !", while a non-zero ID gives the "Cập nhật thông
                // tin" form.
                return result == -1 ? "OK" : (HangSX.ID_HANG_SX == 0 ? "Thêm mới " : "Cập nhật thông tin ") + "hãng sản xuất thất bại !";
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                // The exception text replaces "OK", so callers must test for exactly "OK" to tell
                // success from any other string.
                return ex.Message;
            }
        }

        /// <summary>
        /// Sends all IDs to the procedure in one call as a single decimal associative array, under
        /// the parameter name p_ID_HOAT_CHAT.
        /// </summary>
        public static string DeleteHangSX(decimal[] id)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                lstParam.Add(DatabaseOracle.CreateDecimalAssociativeArray("p_ID_HOAT_CHAT", id, ParameterDirection.Input));

                int result = DatabaseOracle.ExecuteProcNonQuery("HIDM_DANH_MUC_DUOC_PKG.PRC_HIDM_HANG_SX_DELETE", lstParam);
                return result == -1 ? "OK" : "Xóa hãng sản xuất thất bại !";
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return ex.Message;
            }
        }
        /// <summary>
        /// Calls the import procedure once per row, passing the same deleteAll value with every
        /// row. The procedure's result is ignored, so "OK" only means no exception was thrown. If
        /// row 3 of 5 throws, rows 1 and 2 have already been passed to the procedure, and the
        /// exception text is returned.
        /// </summary>
        public static string ImportToDBHSX(List<HIDM_HANG_SX> lstHangSX, int deleteAll = 0)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                for (int i = 0; i < lstHangSX.Count; i++)
                {
                    // The list is reused for every row, so it is cleared first; without this the
                    // second call would carry 18 parameters, the first row's nine followed by its
                    // own.
                    lstParam.Clear();
                    lstParam.Add(new OracleParameter("p_MA_HANG_SX", OracleDbType.Varchar2, lstHangSX[i].MA_HANG_SX, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_TEN_HANG_SX", OracleDbType.Varchar2, lstHangSX[i].TEN_HANG_SX, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_ID_NUOC_SX", OracleDbType.Decimal, lstHangSX[i].ID_NUOC_SX, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_UNIT_ID", OracleDbType.Decimal, lstHangSX[i].UNIT_ID, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_UPDATED_BY", OracleDbType.Decimal, lstHangSX[i].UPDATED_BY, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_LANG_CODE", OracleDbType.Varchar2, lstHangSX[i].LANG_CODE, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_DOMAIN_CODE", OracleDbType.Varchar2, lstHangSX[i].DOMAIN_CODE, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_ENABLED_FLAG", OracleDbType.Char, lstHangSX[i].ENABLED_FLAG, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_DELETE_ALL", OracleDbType.Decimal, deleteAll, ParameterDirection.Input));

                    int result = DatabaseOracle.ExecuteProcNonQuery("HIDM_DANH_MUC_PKG.PRC_HIDM_HANG_SX_IMPORT", lstParam);
                }
                return "OK";
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return ex.Message;
            }
        }

        /// <summary>
        /// Sends the whole list in one procedure call as parallel associative arrays, one array per
        /// column, so index i of every array describes lstdichVu[i]. All arrays are built from the
        /// same list and therefore have equal length; an empty list yields zero-length arrays.
        /// </summary>
        public static string ImportToDB(List<HIDM_DICH_VU_KCB> lstdichVu)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {

                string[] arrMaDV = lstdichVu.Select(x => x.MA_DICH_VU).ToArray(),
                    arrTenDV = lstdichVu.Select(x => x.TEN_DICH_VU).ToArray();

                // The explicit casts turn the numeric fields into decimals, the element type the
                // decimal array helper takes.
                decimal[] arrDVTinh = lstdichVu.Select(x => (decimal)x.ID_DV_TINH).ToArray();
                decimal[] arrDonGiaBH = lstdichVu.Select(x => (decimal)x.DON_GIA_BH).ToArray();

                string[] arrNgayADGiaBH = lstdichVu.Select(x => x.NGAY_AD_GIA_BH).ToArray(),
                    arrMaNhom = lstdichVu.Select(x => x.MA_NHOM).ToArray(),
                    arrMaLoai = lstdichVu.Select(x => x.MA_LOAI).ToArray(),
                    arrMaTT = lstdichVu.Select(x => x.MA_TT).ToArray(),
                    arrMaQD = lstdichVu.Select(x => x.MA_QD).ToArray();

                string[] arrLanCode = lstdichVu.Select(x => x.LANG_CODE).ToArray(),
                    arrDOMAINCODE = lstdichVu.Select(x => x.DOMAIN_CODE).ToArray();

                decimal[] arrUnitId = lstdichVu.Select(x => (decimal)x.UNIT_ID).ToArray();
                decimal[] arrLastUpdateById = lstdichVu.Select(x => (decimal)x.LAST_UPDATED_BY).ToArray();
                string[] arrEnableFlag = lstdichVu.Select(x => x.ENABLED_FLAG).ToArray();

                // Each array becomes one input parameter under the name the procedure expects;
                // names and element types must match the procedure's array types.
                lstParam.Add(DatabaseOracle.CreateStringAssociativeArray("p_MA_DICH_VU", arrMaDV, ParameterDirection.Input));
                lstParam.Add(DatabaseOracle.CreateStringAssociativeArray("p_TEN_DICH_VU", arrTenDV, ParameterDirection.Input));
                lstParam.Add(DatabaseOracle.CreateDecimalAssociativeArray("p_ID_DV_TINH", arrDVTinh, ParameterDirection.Input));
                lstParam.Add(DatabaseOracle.CreateDecimalAssociativeArray("p_DON_GIA_BH", arrDonGiaBH, ParameterDirection.Input));
                lstParam.Add(DatabaseOracle.CreateStringAssociativeArray("p_NGAY_AD_GIA_BH", arrNgayADGiaBH, ParameterDirection.Input));
                lstParam.Add(DatabaseOracle.CreateStringAssociativeArray("p_MA_NHOM", arrMaNhom, ParameterDirection.Input));
                lstParam.Add(DatabaseOracle.CreateStringAssociativeArray("p_MA_LOAI", arrMaLoai, ParameterDirection.Input));
                lstParam.Add(DatabaseOracle.CreateStringAssociativeArray("p_MA_TT", arrMaTT, ParameterDirection.Input));
                lstParam.Add(DatabaseOracle.CreateStringAssociativeArray("p_MA_QD", arrMaQD, ParameterDirection.Input));
                lstParam.Add(DatabaseOracle.CreateStringAssociativeArray("p_LANG_CODE", arrLanCode, ParameterDirection.Input));
                lstParam.Add(DatabaseOracle.CreateStringAssociativeArray("p_DOMAIN_CODE", arrDOMAINCODE, ParameterDirection.Input));
                lstParam.Add(DatabaseOracle.CreateDecimalAssociativeArray("p_UNIT_ID", arrUnitId, ParameterDirection.Input));
                lstParam.Add(DatabaseOracle.CreateDecimalAssociativeArray("p_LAST_UPDATED_BY", arrLastUpdateById, ParameterDirection.Input));
                lstParam.Add(DatabaseOracle.CreateStringAssociativeArray("p_ENABLED_FLAG", arrEnableFlag, ParameterDirection.Input));

                // A single call imports every row; success is judged only by the -1 result, and
                // any other value returns the generic failure message.
                int result = DatabaseOracle.ExecuteProcNonQuery("HIDM_DICH_VU_PKG.PRC_HIDM_DICH_VU_KCB_IMPORT", lstParam);
                return result == -1 ? "OK" : "Nhập thông tin từ excel thất bại !";
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return ex.Message;
            }
        }
        #endregion      
    }
}
