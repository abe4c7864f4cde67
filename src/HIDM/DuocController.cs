/*
 * Maintains the drug catalogue in an Oracle database through stored procedures. One method inserts
 * or updates a single HIDM_DUOC record, depending on whether its ID_HANG_HOA is 0. Others fetch
 * records by id, delete a batch of ids in one call, and push imported rows one procedure call per
 * row. A separate group of lookups resolves a name or code to a numeric id through procedures that
 * return a ref cursor. Write methods report "OK" or an error text, the fetch reports null on
 * error, and lookups report 0 for no match and -1 for a caught error.
 */
using Oracle.ManagedDataAccess.Client;
using System;
using System.Data;
using System.Collections.Generic;
using System.Reflection;
using log4net;
using HIS_v2.BO.Models;
using DalmevexMES.Common.DBHelper;
using System.Configuration;

namespace HIS_v2.BO.HIDM
{
    /// <summary>
    /// Has only static members and keeps no state between calls apart from the logger; each method
    /// builds its own parameter list or connection.
    /// </summary>
    public class DuocController
    {
        #region CÁC PHƯƠNG THỨC THÊM - SỬA - XÓA - TÌM


        /// <summary>
        /// One logger for the class, named after DuocController through reflection; every catch
        /// block below writes only the exception message to it, not the stack trace.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);


        // Sua
        // Update Duoc
        public static String UpdateDrug(HIDM_DUOC duoc)
        {
            // Chooses the procedure from duoc.ID_HANG_HOA: 0 means the drug has no id yet and it
            // goes to PRC_INSERT_DM_HANG, while any other value goes to PRC_UPDATE_DM_DUOC with
            // that id as the first parameter. Every path returns a string, so callers must compare
            // it with "OK" to learn whether the write went through.
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                int result = 0;

                //Kiểm tra tồn tại trong danh mục duoc hay chưa
                if (duoc.ID_HANG_HOA == 0)
                {
                    // Insert
                    lstParam.Add(new OracleParameter("p_MA_HANG", OracleDbType.Varchar2, duoc.MA_HANG, ParameterDirection.Input));
                    // Insert parameters; this list sends P_DOMAIN_CODE and p_UNIT_ID, which the
                    // update list leaves out, so a change to either list should be checked against
                    // the other procedure's signature as well.
                    lstParam.Add(new OracleParameter("p_TEN_HANG", OracleDbType.Varchar2, duoc.TEN_HANG, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("P_DOMAIN_CODE", OracleDbType.Varchar2, duoc.DOMAIN_CODE, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_UNIT_ID", OracleDbType.Decimal, duoc.UNIT_ID, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_ID_HOAT_CHAT", OracleDbType.Decimal, duoc.ID_HOAT_CHAT, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("P_QUY_CACH", OracleDbType.Varchar2, duoc.QUY_CACH, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("P_HAM_LUONG", OracleDbType.Varchar2, duoc.HAM_LUONG, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("P_ID_NHOM", OracleDbType.Decimal, duoc.ID_NHOM, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_MA_NHOM_BYT", OracleDbType.Varchar2, duoc.MA_NHOM_BYT, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("P_ID_LOAI", OracleDbType.Decimal, duoc.ID_LOAI, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("P_ID_DUONG_DUNG", OracleDbType.Decimal, duoc.ID_DUONG_DUNG, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("P_GHI_CHU", OracleDbType.Varchar2, duoc.GHI_CHU, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("P_ID_DV_TINH", OracleDbType.Decimal, duoc.ID_DV_TINH, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("P_ID_DV_DUNG", OracleDbType.Decimal, duoc.ID_DV_DUNG, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("TRONG_DM_BHYT", OracleDbType.Char, duoc.TRONG_DM_BHYT, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("P_TY_LE_BHYT", OracleDbType.Decimal, duoc.TY_LE_BHYT, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("P_SO_DANG_KY", OracleDbType.Varchar2, duoc.SO_DANG_KY, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_ID_HANG_SX", OracleDbType.Decimal, duoc.ID_HANG_SX, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_ID_NUOC_SX", OracleDbType.Decimal, duoc.ID_NUOC_SX, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_ID_NHA_CC", OracleDbType.Decimal, duoc.ID_NHA_CC, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_ENABLED_FLAG", OracleDbType.Char, duoc.ENABLED_FLAG, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("P_CANH_BAO_HH", OracleDbType.Decimal, duoc.CANH_BAO_HH, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_TRAN_THANH_TOAN", OracleDbType.Decimal, duoc.TRAN_THANH_TOAN, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_THONG_TIN_THAU", OracleDbType.Varchar2, duoc.THONG_TIN_THAU, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_LUONG_DUNG_CHIEU", OracleDbType.Decimal, duoc.LUONG_DUNG_CHIEU, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_LUONG_DUNG_SANG", OracleDbType.Decimal, duoc.LUONG_DUNG_SANG, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_LUONG_DUNG_TOI", OracleDbType.Decimal, duoc.LUONG_DUNG_TOI, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_DON_GIA", OracleDbType.Decimal, duoc.DON_GIA, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_CACH_DUNG", OracleDbType.Varchar2, duoc.CACH_DUNG, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_MA_ANH_XA", OracleDbType.Varchar2, duoc.MA_ANH_XA, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_Gia_Bv", OracleDbType.Decimal, duoc.GIA_BV, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_IS_STENT", OracleDbType.Decimal, duoc.IS_STENT, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_IS_BY", OracleDbType.Decimal, duoc.IS_BY, ParameterDirection.Input));
                    // p_err_code is declared as a Varchar2 output of size 250 and sits before
                    // p_MA_KHOA; the outcome string below is chosen from the call's return value,
                    // not from this parameter.
                    lstParam.Add(new OracleParameter("p_err_code", OracleDbType.Varchar2, 250, ParameterDirection.Output));
                    lstParam.Add(new OracleParameter("p_MA_KHOA", OracleDbType.Varchar2, duoc.MA_KHOA, ParameterDirection.Input));

                    // A return value of -1 from the helper is taken as success; any other value
                    // yields the insert failure text instead of "OK".
                    result = DatabaseOracle.ExecuteProcNonQuery("HIDM_DANH_MUC_DUOC_PKG.PRC_INSERT_DM_HANG", lstParam);
                    return (result == -1) ? "OK" : "Thêm mới thất bại !";
                }
                else
                {
                    // Update
                    lstParam.Clear();
                    // Update parameters start with the existing ID_HANG_HOA, then follow the
                    // insert order from p_MA_HANG onward, minus P_DOMAIN_CODE and p_UNIT_ID;
                    // everything else, including p_err_code before p_MA_KHOA, keeps the same
                    // relative position.
                    lstParam.Add(new OracleParameter("p_ID_HANG_HOA", OracleDbType.Decimal, duoc.ID_HANG_HOA, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_MA_HANG", OracleDbType.Varchar2, duoc.MA_HANG, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_TEN_HANG", OracleDbType.Varchar2, duoc.TEN_HANG, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_ID_HOAT_CHAT", OracleDbType.Decimal, duoc.ID_HOAT_CHAT, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("P_QUY_CACH", OracleDbType.Varchar2, duoc.QUY_CACH, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("P_HAM_LUONG", OracleDbType.Varchar2, duoc.HAM_LUONG, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("P_ID_NHOM", OracleDbType.Decimal, duoc.ID_NHOM, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_MA_NHOM_BYT", OracleDbType.Varchar2, duoc.MA_NHOM_BYT, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("P_ID_LOAI", OracleDbType.Decimal, duoc.ID_LOAI, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("P_ID_DUONG_DUNG", OracleDbType.Decimal, duoc.ID_DUONG_DUNG, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("P_GHI_CHU", OracleDbType.Varchar2, duoc.GHI_CHU, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("P_ID_DV_TINH", OracleDbType.Decimal, duoc.ID_DV_TINH, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("P_ID_DV_DUNG", OracleDbType.Decimal, duoc.ID_DV_DUNG, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("TRONG_DM_BHYT", OracleDbType.Char, duoc.TRONG_DM_BHYT, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("P_TY_LE_BHYT", OracleDbType.Decimal, duoc.TY_LE_BHYT, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("P_SO_DANG_KY", OracleDbType.Varchar2, duoc.SO_DANG_KY, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_ID_HANG_SX", OracleDbType.Decimal, duoc.ID_HANG_SX, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_ID_NUOC_SX", OracleDbType.Decimal, duoc.ID_NUOC_SX, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_ID_NHA_CC", OracleDbType.Decimal, duoc.ID_NHA_CC, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_ENABLED_FLAG", OracleDbType.Char, duoc.ENABLED_FLAG, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("P_CANH_BAO_HH", OracleDbType.Decimal, duoc.CANH_BAO_HH, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_TRAN_THANH_TOAN", OracleDbType.Decimal, duoc.TRAN_THANH_TOAN, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_THONG_TIN_THAU", OracleDbType.Varchar2, duoc.THONG_TIN_THAU, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_LUONG_DUNG_CHIEU", OracleDbType.Decimal, duoc.LUONG_DUNG_CHIEU, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_LUONG_DUNG_SANG", OracleDbType.Decimal, duoc.LUONG_DUNG_SANG, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_LUONG_DUNG_TOI", OracleDbType.Decimal, duoc.LUONG_DUNG_TOI, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_DON_GIA", OracleDbType.Decimal, duoc.DON_GIA, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_CACH_DUNG", OracleDbType.Varchar2, duoc.CACH_DUNG, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_MA_ANH_XA", OracleDbType.Varchar2, duoc.MA_ANH_XA, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_Gia_Bv", OracleDbType.Decimal, duoc.GIA_BV, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_IS_STENT", OracleDbType.Decimal, duoc.IS_STENT, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_IS_BY", OracleDbType.Decimal, duoc.IS_BY, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_err_code", OracleDbType.Varchar2, 250, ParameterDirection.Output));
                    lstParam.Add(new OracleParameter("p_MA_KHOA", OracleDbType.Varchar2, duoc.MA_KHOA, ParameterDirection.Input));

                    // Same -1 success rule as the insert branch; a different value yields the
                    // update failure text.
                    result = DatabaseOracle.ExecuteProcNonQuery("HIDM_DANH_MUC_DUOC_PKG.PRC_UPDATE_DM_DUOC", lstParam);
                    return (result == -1) ? "OK" : "cập nhật thông tin thất bại !";
                }
            }
            catch (Exception ex)
            {
                // Parameter building, the database call and driver errors all end here; the
                // message is logged and returned in place of "OK", so a caller showing the result
                // to a user shows the raw exception text.
                log.Error(ex.Message);
                return ex.Message;
            }
        }

        public static IList<HIDM_DUOC> GetListDuoc(int ID_HANG_HOA)
        {
            // Fetches records by ID_HANG_HOA through PRC_HIDM_DUOC_By_IDHH; the procedure hands
            // its rows back through the CURPARAM ref cursor, and the helper maps them to HIDM_DUOC
            // objects.
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                lstParam.Add(new OracleParameter("p_ID_HANG_HOA", OracleDbType.Decimal, ID_HANG_HOA, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("CURPARAM", OracleDbType.RefCursor, ParameterDirection.Output));
                return DatabaseOracle.ExecuteProcToList<HIDM_DUOC>("HIDM_DANH_MUC_DUOC_PKG.PRC_HIDM_DUOC_By_IDHH", lstParam);
            }
            catch (Exception ex)
            {
                // On any exception the method returns null rather than a list, so callers must
                // check for null before using the result.
                log.Error(ex.Message);
                return null;
            }
        }

        // Xoa
        //Xoa duoc
        public static String DeleteDrugs(decimal[] id)
        {
            // All ids go into one decimal associative-array parameter, so a single call to
            // PRC_DELETE_DM_HANG receives the whole batch rather than one call per id.
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                lstParam.Add(DatabaseOracle.CreateDecimalAssociativeArray("p_ID_HANG_HOA", id, ParameterDirection.Input));
                int result = DatabaseOracle.ExecuteProcNonQuery("HIDM_DANH_MUC_DUOC_PKG.PRC_DELETE_DM_HANG", lstParam);
                // Same convention as the writes above: -1 from the helper means success and gives
                // "OK", and any other value gives the delete failure text.
                return (result == -1) ? "OK" : "Xóa thuốc thất bại !";

            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return ex.Message;
            }
        }

        //Import excel
        public static String ImportToDB(List<HIDM_DUOC> lstImport, int deleteAll = 0)
        {
            // Sends each imported row in its own call to PRC_HIDM_DUOC_IMPORT, reusing one
            // parameter list across passes. The deleteAll flag is passed unchanged with every row
            // as p_DELETE_ALL, so the procedure sees the same value on the first row and on the
            // last.
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                for (int i = 0; i < lstImport.Count; i++)
                {
                    // The list is shared across iterations; without this Clear the second row
                    // would also send every parameter of the first row, and the parameter count
                    // would keep growing.
                    lstParam.Clear();
                    // NGAY_AP_DUNG is set to "" when null so that the Trim() below cannot throw;
                    // for example null becomes "" here, while "  " is not empty, stays as it is,
                    // and is trimmed to "" below. The change is written back into the caller's
                    // object in lstImport.
                    if (String.IsNullOrEmpty(lstImport[i].NGAY_AP_DUNG))
                    {
                        lstImport[i].NGAY_AP_DUNG = "";
                    }
                    lstParam.Add(new OracleParameter("p_MA_HANG", OracleDbType.Varchar2, lstImport[i].MA_HANG, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_TEN_HANG", OracleDbType.Varchar2, lstImport[i].TEN_HANG, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_LANG_CODE", OracleDbType.Varchar2, lstImport[i].LANG_CODE, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_DOMAIN_CODE", OracleDbType.Varchar2, lstImport[i].DOMAIN_CODE, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_UNIT_ID", OracleDbType.Decimal, lstImport[i].UNIT_ID, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_QUY_CACH", OracleDbType.Varchar2, lstImport[i].QUY_CACH, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_HAM_LUONG", OracleDbType.Varchar2, lstImport[i].HAM_LUONG, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_SO_DANG_KY", OracleDbType.Varchar2, lstImport[i].SO_DANG_KY, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_ENABLED_FLAG", OracleDbType.Char, lstImport[i].ENABLED_FLAG, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_UPDATED_BY", OracleDbType.Decimal, lstImport[i].UPDATED_BY, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_DON_GIA", OracleDbType.Decimal, lstImport[i].DON_GIA, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_NGAY_AP_DUNG", OracleDbType.Varchar2, lstImport[i].NGAY_AP_DUNG.Trim(), ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_DELETE_ALL", OracleDbType.Decimal, deleteAll, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_ID_NHOM", OracleDbType.Decimal, lstImport[i].ID_NHOM, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_ID_NUOC_SX", OracleDbType.Decimal, lstImport[i].ID_NUOC_SX, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_ID_HANG_SX", OracleDbType.Decimal, lstImport[i].ID_HANG_SX, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_ID_DV_TINH", OracleDbType.Decimal, lstImport[i].ID_DV_TINH, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_ID_HOAT_CHAT", OracleDbType.Decimal, lstImport[i].ID_HOAT_CHAT, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_MA_ANH_XA", OracleDbType.Varchar2, lstImport[i].MA_ANH_XA, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_THONG_TIN_THAU", OracleDbType.Varchar2, lstImport[i].THONG_TIN_THAU, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_ID_NHA_CC", OracleDbType.Decimal, lstImport[i].ID_NHA_CC, ParameterDirection.Input));
                    // The route id is bound here under p_DUONGDUNG, a different name from the
                    // P_ID_DUONG_DUNG used by the insert and update calls.
                    lstParam.Add(new OracleParameter("p_DUONGDUNG", OracleDbType.Decimal, lstImport[i].ID_DUONG_DUNG, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_TY_LE_BHYT", OracleDbType.Decimal, lstImport[i].TY_LE_BHYT, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_IS_BY", OracleDbType.Decimal, lstImport[i].IS_BY, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_MA_KHOA", OracleDbType.Varchar2, lstImport[i].MA_KHOA, ParameterDirection.Input));


                    // An exception on row n leaves the loop at once, with rows 0 to n-1 already
                    // passed to the procedure, and the catch returns the message instead of "OK".
                    int result = DatabaseOracle.ExecuteProcNonQuery("HIDM_DANH_MUC_DUOC_PKG.PRC_HIDM_DUOC_IMPORT", lstParam);
                }
                // Reached only when every row's call returned without throwing; an empty lstImport
                // makes no calls and also returns "OK".
                return "OK";
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return ex.Message;
            }
        }

        public static int GetNuocSanXuatByName(string Name)
        {
            // Resolves a name to an id. It opens its own connection from the connectionString app
            // setting and runs GetIdNuocSanXuat, which returns rows through the CURPARAM ref
            // cursor, then fills a DataTable from it. The connection is opened before the try
            // block, so a failure to open escapes to the caller instead of returning -1.
            string connectString = ConfigurationManager.AppSettings["connectionString"];
            OracleConnection conn = new OracleConnection(connectString);
            DataTable dt = new DataTable();
            if (conn.State != ConnectionState.Open) conn.Open();
            try
            {
                OracleCommand cmd = conn.CreateCommand();
                cmd.CommandText = "GetIdNuocSanXuat";
                cmd.CommandType = CommandType.StoredProcedure;
                // A plain OracleCommand binds parameters by position unless BindByName is set, so
                // p_Names must stay first and the cursor second to match the procedure's argument
                // order.
                cmd.Parameters.Add(new OracleParameter("p_Names", Name));
                cmd.Parameters.Add(new OracleParameter("CURPARAM", OracleDbType.RefCursor) { Direction = ParameterDirection.Output });

                OracleDataAdapter adapter = new OracleDataAdapter(cmd);
                // Fill executes the procedure and reads the ref cursor returned in the output
                // parameter into dt.
                adapter.Fill(dt);
                // Only the first column of the first row is used, and a cell holding 42 becomes
                // "42" and then 42. No row gives 0. A null cell turns into "", and Convert.ToInt32
                // throws on it, which the catch turns into -1; a value outside the int range ends
                // the same way.
                if (dt.Rows.Count > 0) return Convert.ToInt32(dt.Rows[0][0].ToString());
                else return 0;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return -1;
            }
            finally
            {
                // Runs after a result, after a caught error and after an uncaught one alike, so
                // every call that opened its connection also closes it.
                conn.Close();
            }
        }

        public static int GetHangSanXuat(string Name)
        {
            // Same pattern as GetNuocSanXuatByName, calling GetHangSanXuatbyName with the name in
            // p_name and the cursor in p_Cusor. The return is 0 for no row and -1 for an error
            // raised after the connection opened.
            string connectString = ConfigurationManager.AppSettings["connectionString"];
            OracleConnection conn = new OracleConnection(connectString);
            DataTable dt = new DataTable();
            if (conn.State != ConnectionState.Open) conn.Open();
            try
            {
                OracleCommand cmd = conn.CreateCommand();
                cmd.CommandText = "GetHangSanXuatbyName";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add(new OracleParameter("p_name", Name));
                cmd.Parameters.Add(new OracleParameter("p_Cusor", OracleDbType.RefCursor) { Direction = ParameterDirection.Output });

                OracleDataAdapter adapter = new OracleDataAdapter(cmd);
                adapter.Fill(dt);
                // First column of the first row, converted through its string form; an empty or
                // non-numeric cell throws and becomes -1.
                if (dt.Rows.Count > 0) return Convert.ToInt32(dt.Rows[0][0].ToString());
                else return 0;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return -1;
            }
            finally
            {
                conn.Close();
            }

        }

        public static int GetDonviTinhId(string Name)
        {
            // Same lookup pattern against GetIdDonViTinhByName, with the name in p_name and the
            // cursor in p_cursor; positional binding again fixes that order.
            string connectString = ConfigurationManager.AppSettings["connectionString"];
            OracleConnection conn = new OracleConnection(connectString);
            DataTable dt = new DataTable();
            if (conn.State != ConnectionState.Open) conn.Open();
            try
            {
                OracleCommand cmd = conn.CreateCommand();
                cmd.CommandText = "GetIdDonViTinhByName";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add(new OracleParameter("p_name", Name));
                cmd.Parameters.Add(new OracleParameter("p_cursor", OracleDbType.RefCursor) { Direction = ParameterDirection.Output });

                OracleDataAdapter adapter = new OracleDataAdapter(cmd);
                adapter.Fill(dt);
                // As in the other lookups, 0 means the cursor returned no rows and -1 means a
                // caught error, so a caller can tell an unknown name from a failed query.
                if (dt.Rows.Count > 0) return Convert.ToInt32(dt.Rows[0][0].ToString());
                else return 0;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return -1;
            }
            finally
            {
                conn.Close();
            }

        }

        public static int GetĐuongungId(string Code)
        {
            // Takes a code rather than a name but binds it to a parameter called p_name for
            // GetIdDuongDung; it opens and closes its own connection, and the 0 and -1 results
            // follow the other lookups.
            string connectString = ConfigurationManager.AppSettings["connectionString"];
            OracleConnection conn = new OracleConnection(connectString);
            DataTable dt = new DataTable();
            if (conn.State != ConnectionState.Open) conn.Open();
            try
            {
                OracleCommand cmd = conn.CreateCommand();
                cmd.CommandText = "GetIdDuongDung";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add(new OracleParameter("p_name", Code));
                cmd.Parameters.Add(new OracleParameter("p_cursor", OracleDbType.RefCursor) { Direction = ParameterDirection.Output });

                OracleDataAdapter adapter = new OracleDataAdapter(cmd);
                adapter.Fill(dt);
                // The first cell of the first row is converted through its string form, so "7"
                // gives 7, while a null or non-numeric cell throws and is reported as -1.
                if (dt.Rows.Count > 0) return Convert.ToInt32(dt.Rows[0][0].ToString());
                else return 0;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return -1;
            }
            finally
            {
                conn.Close();
            }

        }

        public static int GetHoatChatId(string Code)
        {
            // Same lookup pattern against GetIdHoatChat, passing the code in p_name and reading
            // the first cell of the p_cursor result.
            string connectString = ConfigurationManager.AppSettings["connectionString"];
            OracleConnection conn = new OracleConnection(connectString);
            DataTable dt = new DataTable();
            if (conn.State != ConnectionState.Open) conn.Open();
            try
            {
                OracleCommand cmd = conn.CreateCommand();
                cmd.CommandText = "GetIdHoatChat";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add(new OracleParameter("p_name", Code));
                cmd.Parameters.Add(new OracleParameter("p_cursor", OracleDbType.RefCursor) { Direction = ParameterDirection.Output });

                OracleDataAdapter adapter = new OracleDataAdapter(cmd);
                adapter.Fill(dt);
                // No row gives 0; a conversion or database error inside the try gives -1, and an
                // error while opening the connection reaches the caller instead.
                if (dt.Rows.Count > 0) return Convert.ToInt32(dt.Rows[0][0].ToString());
                else return 0;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return -1;
            }
            finally
            {
                conn.Close();
            }

        }

        public static int GetNhaCungCapId(string Code)
        {
            // Same lookup pattern against GetIdNhaCC, passing the code in p_name and returning the
            // first cell of the p_cursor result as an int, 0 when no row matches.
            string connectString = ConfigurationManager.AppSettings["connectionString"];
            OracleConnection conn = new OracleConnection(connectString);
            DataTable dt = new DataTable();
            if (conn.State != ConnectionState.Open) conn.Open();
            try
            {
                OracleCommand cmd = conn.CreateCommand();
                cmd.CommandText = "GetIdNhaCC";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add(new OracleParameter("p_name", Code));
                cmd.Parameters.Add(new OracleParameter("p_cursor", OracleDbType.RefCursor) { Direction = ParameterDirection.Output });

                OracleDataAdapter adapter = new OracleDataAdapter(cmd);
                adapter.Fill(dt);
                if (dt.Rows.Count > 0) return Convert.ToInt32(dt.Rows[0][0].ToString());
                else return 0;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return -1;
            }
            finally
            {
                // Closes this call's connection on every path through the try block, including the
                // -1 error return.
                conn.Close();
            }

        }
        #endregion
    }
}
