/*
 * Reads and writes the treatment-bed catalogue and imports service records through Oracle stored
 * procedures. Listing, updating, deleting and both imports go through the shared
 * DBHelper.DatabaseOracle helper with OracleParameter lists, while the two name-to-id lookups open
 * their own OracleConnection from the "connectionString" app setting. No call order or shared
 * state is needed beyond the static logger, since every method builds its own parameters. Most
 * failures are logged and turned into return values instead of being rethrown: an empty list, -1,
 * or the exception text, with the string "OK" marking success for the write methods.
 */
using HIS_v2.BO.Models;
using Oracle.ManagedDataAccess.Client;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using HIS_v2.Common;
using System.Collections;
using System.Configuration;
using HIS_v2.BO.HIST;
using System.Data.Common;
using DalmevexMES.Common.DBHelper;
using DBHelper = DalmevexMES.Common.DBHelper;

namespace HIS_v2.BO.HIDM
{
    /// <summary>
    /// Stateless static facade; every public method is independent and can be called in any order.
    /// </summary>
    public class GiuongDTController
    {
        /// <summary>
        /// Shared logger; each catch block records only ex.Message here, so stack traces are not
        /// logged.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private static HIST_USERS user { get { return LoginController.userInfor; } }
        /// <summary>
        /// Sends the two text filters and a ref-cursor output to PRC_HIDM_GIUONG_DT_GET, and
        /// ExecuteProcToList maps the cursor rows to HIDM_GIUONG_DT items. Because any exception is
        /// logged and replaced by an empty list, a caller cannot tell a database failure from a
        /// query with no matching rows.
        /// </summary>
        public static IList<HIDM_GIUONG_DT> LoadGiuongDT(string maTen,string hieuluc)
        {
            try
            {
                List<OracleParameter> parameters = new List<OracleParameter>();
                parameters.Add(new OracleParameter("p_MA_TEN", OracleDbType.Varchar2, maTen, ParameterDirection.Input));
                parameters.Add(new OracleParameter("p_ENABLED_FLAG", OracleDbType.Varchar2, hieuluc, ParameterDirection.Input));
                // The result set comes back only through this ref-cursor output parameter; without
                // it there would be nothing for ExecuteProcToList to map.
                parameters.Add(new OracleParameter("p_OUT_DATA", OracleDbType.RefCursor, ParameterDirection.Output));

                return DBHelper.DatabaseOracle.ExecuteProcToList<HIDM_GIUONG_DT>("HIDM_DICH_VU_PKG.PRC_HIDM_GIUONG_DT_GET", parameters);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return new List<HIDM_GIUONG_DT>();
            }
        }

        #region Hàm lấy giá trị combo , khi chọn 1 giá trị trong combo có tên cần tim ID
        /// <summary>
        /// Hàm lấy idkhoa , tim các id khoa phòng khi chọn chuỗi khoa
        /// </summary>
        public static int GetKhoaPhongByName(String Name)
        {
            // The connection is opened before the try block, so an exception from Open, such as an
            // unreachable database, reaches the caller instead of being logged and mapped to -1.
            string connString = ConfigurationManager.AppSettings["connectionString"];
            OracleConnection conn = new OracleConnection(connString);
            DataTable dt = new DataTable();
            if (conn.State != ConnectionState.Open)
            {
                conn.Open();
            }
            try
            {
                OracleCommand cmd = conn.CreateCommand();
                cmd.CommandText = "GetIKhoaPhong";
                cmd.CommandType = CommandType.StoredProcedure;
                // BindByName is not set on this command, so ODP.NET binds by position: p_Names
                // then CURPARAM must match the order of the procedure's parameters, whatever their
                // names.
                cmd.Parameters.Add(new OracleParameter("p_Names", Name));
                cmd.Parameters.Add(new OracleParameter("CURPARAM", OracleDbType.RefCursor) { Direction = ParameterDirection.Output });
                OracleDataAdapter oda = new OracleDataAdapter(cmd);
                oda.Fill(dt);
                // The id is read from the first column of the first row and parsed from its string
                // form. A value of "12" returns 12, no rows returns 0, and a non-numeric or null
                // value throws inside the try, so it returns -1. Callers should therefore treat 0
                // as not found and -1 as an error.
                if (dt.Rows.Count > 0)
                {
                    return Convert.ToInt32(dt.Rows[0][0].ToString());
                }
                return 0;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return -1;
            }
            finally
            {
                // Runs on every exit from the try, including the early returns, so the connection
                // opened above is closed after both success and failure.
                conn.Close();
            }
        }
        /// <summary>
        /// Hàm lấy Id loại giường khi chọn loại giường trong combo
        /// </summary>
        public static int GetLoaiGiuongByName(String Name)
        {
            // Same pattern as GetKhoaPhongByName but against GetIdLoaiGiuong: Open runs outside
            // the try, positional binding applies, and the results are 0 for no row, -1 for any
            // error, otherwise the first cell parsed as int.
            string connString = ConfigurationManager.AppSettings["connectionString"];
            OracleConnection conn = new OracleConnection(connString);
            DataTable dt = new DataTable();
            if (conn.State != ConnectionState.Open)
            {
                conn.Open();
            }
            try
            {
                OracleCommand cmd = conn.CreateCommand();
                cmd.CommandText = "GetIdLoaiGiuong";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add(new OracleParameter("p_Names", Name));
                cmd.Parameters.Add(new OracleParameter("CURPARAM", OracleDbType.RefCursor) { Direction = ParameterDirection.Output });
                OracleDataAdapter oda = new OracleDataAdapter(cmd);
                oda.Fill(dt);
                if (dt.Rows.Count > 0)
                {
                    // For example, a first cell of "3" returns 3; an empty or non-numeric cell
                    // fails Convert.ToInt32 and the catch maps it to -1.
                    return Convert.ToInt32(dt.Rows[0][0].ToString());
                }
                return 0;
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

        #endregion
        /// <summary>
        /// Maps every editable field of the bed onto PRC_HIDM_GIUONG_DT_UPDATE and turns the
        /// outcome into a message string. The same procedure is used whether ID_GIUONG is 0 or not;
        /// that id only picks the wording of the failure message.
        /// </summary>
        public static String UpdateGiuong(HIDM_GIUONG_DT giuong)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                string returnValue = "";
                lstParam.Add(new OracleParameter("p_ID_GIUONG", OracleDbType.Decimal, giuong.ID_GIUONG, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ID_BO_PHAN", OracleDbType.Varchar2, giuong.ID_BO_PHAN, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_UNIT_ID", OracleDbType.Decimal, giuong.UNIT_ID, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_MA_GIUONG", OracleDbType.Varchar2, giuong.MA_GIUONG, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_TEN_GIUONG", OracleDbType.Varchar2, giuong.TEN_GIUONG, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_TRONG_DMBH", OracleDbType.Varchar2, giuong.TRONG_DMBH, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_TY_LE_BH", OracleDbType.Decimal, giuong.TY_LE_BH, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ID_DV_TINH", OracleDbType.Decimal, giuong.ID_DV_TINH, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_DON_GIA_BH", OracleDbType.Decimal, giuong.DON_GIA_BH, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_DON_GIA_BV", OracleDbType.Decimal, giuong.DON_GIA_BV, ParameterDirection.Input));
                // The extra price and the two apply-date parameters are always sent as null,
                // whatever the giuong object holds.
                lstParam.Add(new OracleParameter("p_DON_GIA_KHAC", OracleDbType.Decimal, null, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_NGAY_AD_GIA_BH", OracleDbType.Varchar2, null, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_NGAY_AD_GIA_BV", OracleDbType.Varchar2, null, ParameterDirection.Input));
                // Old insurance and hospital prices are passed along with the new ones, so the
                // caller must fill DON_GIA_BH_CU and DON_GIA_BV_CU before calling.
                lstParam.Add(new OracleParameter("p_DON_GIA_BH_CU", OracleDbType.Decimal, giuong.DON_GIA_BH_CU, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_DON_GIA_BV_CU", OracleDbType.Decimal, giuong.DON_GIA_BV_CU, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ID_LOAI_GIUONG", OracleDbType.Decimal, giuong.ID_LOAI_GIUONG, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_MA_NHOM", OracleDbType.Varchar2, giuong.MA_NHOM, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_SL_GHEP_MAX", OracleDbType.Decimal, giuong.SL_GHEP_MAX, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_DATA_SOURCE", OracleDbType.Varchar2, giuong.DATA_SOURCE, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_LANG_CODE", OracleDbType.Varchar2, giuong.LANG_CODE, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ENABLED_FLAG", OracleDbType.Varchar2, giuong.ENABLED_FLAG, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_UPDATED_BY", OracleDbType.Decimal, giuong.UPDATED_BY, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_DOMAIN_CODE", OracleDbType.Varchar2, giuong.DOMAIN_CODE, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_MA_GIUONG_4210", OracleDbType.Varchar2, giuong.MA_GIUONG_4210, ParameterDirection.Input));

                int result = DBHelper.DatabaseOracle.ExecuteProcNonQuery("HIDM_DICH_VU_PKG.PRC_HIDM_GIUONG_DT_UPDATE", lstParam);
                // Only -1 from ExecuteProcNonQuery counts as success; any other count, including 0
                // or a positive row count, produces a failure message.
                if (result == -1)
                {
                    returnValue = "OK";
                }
                else
                {
                    // Example: ID_GIUONG 0 gives "Thêm mới giường điều trị thất bại !", while any
                    // other id gives "Cập nhật thông tin giường điều trị thất bại !".
                    returnValue = giuong.ID_GIUONG == 0 ? "Thêm mới " : "Cập nhật thông tin ";
                    returnValue += "giường điều trị thất bại !";
                }
                return returnValue;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                // The raw exception message is returned instead of "OK", so callers that compare
                // against "OK" see this as a failure.
                return ex.Message;
            }
        }
        /// <summary>
        /// Sends all ids in one decimal associative array, so a single PRC_HIDM_GIUONG_DT_DELETE
        /// call covers the whole batch. The result is "OK" only for a -1 return; otherwise it is
        /// the delete-failure text, or the exception message if the call throws.
        /// </summary>
        public static String DeleteDichVu(decimal[] id)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            string returnValue = "";
            try
            {
                lstParam.Add(DBHelper.DatabaseOracle.CreateDecimalAssociativeArray("p_ID_GIUONG", id, ParameterDirection.Input));
                int result = DBHelper.DatabaseOracle.ExecuteProcNonQuery("HIDM_DICH_VU_PKG.PRC_HIDM_GIUONG_DT_DELETE", lstParam);
                returnValue = result == -1 ? "OK" : "Xóa dịch vụ thất bại !";
                return returnValue;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return ex.Message;
            }
        }
        /// <summary>
        /// Imports beds one row at a time, with one PRC_HIDM_GIUONG_DT_IMPORT call per list element
        /// in the HIDM_DANH_MUC_PKG package. Each call's return value is ignored, so "OK" means
        /// only that no call threw. An empty list makes no calls and still returns "OK". If row i
        /// throws, rows 0 to i-1 have already been sent, and the method returns the exception
        /// message.
        /// </summary>
        public static String ImportToDBGIUONGDT(List<HIDM_GIUONG_DT> lstGIUONGDT, int deleteAll= 0)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                for (int i = 0; i < lstGIUONGDT.Count; i++)
                {
                    // The same parameter list is reused for every row, so it must be cleared
                    // first; otherwise each call would carry every earlier row's parameters as
                    // well.
                    lstParam.Clear();

                    lstParam.Add(new OracleParameter("p_MA_GIUONG", OracleDbType.Varchar2, lstGIUONGDT[i].MA_GIUONG, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_MA_GIUONG_4210", OracleDbType.Varchar2, lstGIUONGDT[i].MA_GIUONG_4210, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_TEN_GIUONG", OracleDbType.Varchar2, lstGIUONGDT[i].TEN_GIUONG, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_ID_BO_PHAN", OracleDbType.Varchar2, lstGIUONGDT[i].ID_BO_PHAN, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_TRONG_DMBH", OracleDbType.Varchar2, lstGIUONGDT[i].TRONG_DMBH, ParameterDirection.Input));
                    // Both prices come from the nested HIDM_LOAI_GIUONG object, not from the row's
                    // own DON_GIA fields. A row whose HIDM_LOAI_GIUONG is null throws
                    // NullReferenceException, which ends the loop through the catch.
                    lstParam.Add(new OracleParameter("p_DON_GIA_BH", OracleDbType.Decimal, lstGIUONGDT[i].HIDM_LOAI_GIUONG.DON_GIA_BH, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_DON_GIA_BV", OracleDbType.Decimal, lstGIUONGDT[i].HIDM_LOAI_GIUONG.DON_GIA_BV, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_TY_LE_BH", OracleDbType.Decimal, lstGIUONGDT[i].TY_LE_BH, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_ID_LOAI_GIUONG", OracleDbType.Decimal, lstGIUONGDT[i].ID_LOAI_GIUONG, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_SL_GHEP_MAX", OracleDbType.Decimal, lstGIUONGDT[i].SL_GHEP_MAX, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_UNIT_ID", OracleDbType.Decimal, lstGIUONGDT[i].UNIT_ID, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_UPDATED_BY", OracleDbType.Decimal, lstGIUONGDT[i].UPDATED_BY, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_LANG_CODE", OracleDbType.Varchar2, lstGIUONGDT[i].LANG_CODE, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_DOMAIN_CODE", OracleDbType.Varchar2, lstGIUONGDT[i].DOMAIN_CODE, ParameterDirection.Input));
                    // The flag is bound as OracleDbType.Char here, whereas the update and load
                    // methods send it as Varchar2.
                    lstParam.Add(new OracleParameter("p_ENABLED_FLAG", OracleDbType.Char, lstGIUONGDT[i].ENABLED_FLAG, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_ID_DV_TINH", OracleDbType.Decimal, lstGIUONGDT[i].ID_DV_TINH, ParameterDirection.Input));
                    // The same deleteAll value (default 0) is sent with every row, not just the
                    // first, so the procedure receives it on each call.
                    lstParam.Add(new OracleParameter("p_DELETE_ALL", OracleDbType.Decimal, deleteAll, ParameterDirection.Input));

                    DBHelper.DatabaseOracle.ExecuteProcNonQuery("HIDM_DANH_MUC_PKG.PRC_HIDM_GIUONG_DT_IMPORT", lstParam);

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
        /// Bulk-imports service records in a single procedure call by turning the list into
        /// parallel arrays, one per column. Index i of every array belongs to lstdichVu[i], and
        /// each array has the list's length because it is a straight projection of it.
        /// </summary>
        public static String ImportToDB(List<HIDM_DICH_VU_KCB> lstdichVu)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            string returnValue = "";
            try
            {
                string[] psMaDichVu = lstdichVu.Select(x => x.MA_DICH_VU).ToArray();
                string[] psTenDichVu = lstdichVu.Select(x => x.TEN_DICH_VU).ToArray();
                // The explicit decimal casts are applied row by row. If any row's value cannot be
                // converted, for example a null in a nullable property, the projection throws
                // before any parameter is built, and the exception message is returned.
                decimal[] pnDonVitinh = lstdichVu.Select(x => (decimal)x.ID_DV_TINH).ToArray();
                decimal[] pnDonGia = lstdichVu.Select(x => (decimal)x.DON_GIA_BH).ToArray();
                string[] psNgayADGia = lstdichVu.Select(x => x.NGAY_AD_GIA_BH).ToArray();
                string[] psMaNhom = lstdichVu.Select(x => x.MA_NHOM).ToArray();
                string[] psMaLoai = lstdichVu.Select(x => x.MA_LOAI).ToArray();
                string[] psMaTT = lstdichVu.Select(x => x.MA_TT).ToArray();
                string[] psMaQD = lstdichVu.Select(x => x.MA_QD).ToArray();
                string[] psLangCode = lstdichVu.Select(x => x.LANG_CODE).ToArray();
                string[] psDomainCode = lstdichVu.Select(x => x.DOMAIN_CODE).ToArray();
                decimal[] psUnitiID = lstdichVu.Select(x => (decimal)x.UNIT_ID).ToArray();
                decimal[] psLastUpdateBy = lstdichVu.Select(x => (decimal)x.LAST_UPDATED_BY).ToArray();
                string[] psEnableFlag = lstdichVu.Select(x => x.ENABLED_FLAG).ToArray();
                // Each array is wrapped as an associative-array parameter, which lets
                // PRC_HIDM_DICH_VU_KCB_IMPORT receive the whole batch column by column instead of
                // through one call per row.
                lstParam.Add(DBHelper.DatabaseOracle.CreateStringAssociativeArray("p_MA_DICH_VU", psMaDichVu, ParameterDirection.Input));
                lstParam.Add(DBHelper.DatabaseOracle.CreateStringAssociativeArray("p_TEN_DICH_VU", psTenDichVu, ParameterDirection.Input));
                lstParam.Add(DBHelper.DatabaseOracle.CreateDecimalAssociativeArray("p_ID_DV_TINH", pnDonVitinh, ParameterDirection.Input));
                lstParam.Add(DBHelper.DatabaseOracle.CreateDecimalAssociativeArray("p_DON_GIA_BH", pnDonGia, ParameterDirection.Input));
                lstParam.Add(DBHelper.DatabaseOracle.CreateStringAssociativeArray("p_NGAY_AD_GIA_BH", psNgayADGia, ParameterDirection.Input));
                lstParam.Add(DBHelper.DatabaseOracle.CreateStringAssociativeArray("p_MA_NHOM", psMaNhom, ParameterDirection.Input));
                lstParam.Add(DBHelper.DatabaseOracle.CreateStringAssociativeArray("p_MA_LOAI", psMaLoai, ParameterDirection.Input));
                lstParam.Add(DBHelper.DatabaseOracle.CreateStringAssociativeArray("p_MA_TT", psMaTT, ParameterDirection.Input));
                lstParam.Add(DBHelper.DatabaseOracle.CreateStringAssociativeArray("p_MA_QD", psMaQD, ParameterDirection.Input));
                lstParam.Add(DBHelper.DatabaseOracle.CreateStringAssociativeArray("p_LANG_CODE", psLangCode, ParameterDirection.Input));
                lstParam.Add(DBHelper.DatabaseOracle.CreateStringAssociativeArray("p_DOMAIN_CODE", psDomainCode, ParameterDirection.Input));
                lstParam.Add(DBHelper.DatabaseOracle.CreateDecimalAssociativeArray("p_UNIT_ID", psUnitiID, ParameterDirection.Input));
                lstParam.Add(DBHelper.DatabaseOracle.CreateDecimalAssociativeArray("p_LAST_UPDATED_BY", psLastUpdateBy, ParameterDirection.Input));
                lstParam.Add(DBHelper.DatabaseOracle.CreateStringAssociativeArray("p_ENABLED_FLAG", psEnableFlag, ParameterDirection.Input));
                int result = DBHelper.DatabaseOracle.ExecuteProcNonQuery("HIDM_DICH_VU_PKG.PRC_HIDM_DICH_VU_KCB_IMPORT", lstParam);
                // As with the other write methods, only a -1 return counts as success; any other
                // value maps to the Excel-import failure text.
                returnValue = result == -1 ? "OK" : "Nhập thông tin từ excel thất bại !";
                return returnValue;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return ex.Message;
            }
        }
    }
}
