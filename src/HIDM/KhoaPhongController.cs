/*
 * Sends department/ward records (HIDM_KHOA_PHONG) to stored procedures in the HIDM_DANH_MUC_PKG
 * Oracle package and reads them back. Each public static method builds its own OracleParameter
 * list from model properties, calls one procedure through DBHelper.DatabaseOracle, and turns the
 * outcome into a value for the caller. Write methods return the string "OK" on success, or a
 * Vietnamese failure message or the exception text otherwise, so callers must compare against
 * "OK". The read method returns the mapped rows, or an empty list on error. No instance state is
 * kept; the only shared members are the static logger and the logged-in user accessor.
 */
using Oracle.ManagedDataAccess.Client;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using log4net;
using DalmevexMES.Common.DBHelper;
using DBHelper = DalmevexMES.Common.DBHelper;
using HIS_v2.BO.Models;
using DalmevexMES.Common;
using HIS_v2.BO.HIST;

namespace HIS_v2.BO.HIDM
{
    /// <summary>
    /// Static-only class, so callers never need an instance. Every method catches its own
    /// exceptions and logs the message before reporting failure through its return value.
    /// </summary>
    public class KhoaPhongController
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Reads LoginController.userInfor on every access, so it reflects whoever is logged in at
        /// the time of the call rather than a cached value.
        /// </summary>
        private static HIST_USERS user { get { return LoginController.userInfor; } }

        public static string UpdateKhoaPhong(HIDM_KHOA_PHONG khoaPhong)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                lstParam.Add(new OracleParameter("p_ID_BO_PHAN", OracleDbType.Decimal, khoaPhong.ID_BO_PHAN, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_MA_BP", OracleDbType.Varchar2, khoaPhong.MA_BP, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_TEN_BP", OracleDbType.Varchar2, khoaPhong.TEN_BP, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ID_BP_CHA", OracleDbType.Decimal, khoaPhong.ID_BP_CHA, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_LOAI_BP", OracleDbType.Varchar2, khoaPhong.LOAI_BP, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_CHUYEN_KHOA", OracleDbType.Varchar2, khoaPhong.CHUYEN_KHOA, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_GHI_CHU", OracleDbType.Varchar2, khoaPhong.GHI_CHU, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ID_TRUONG_KHOA", OracleDbType.Decimal, khoaPhong.ID_TRUONG_KHOA, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_NHOM", OracleDbType.Varchar2, khoaPhong.NHOM, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_MA_KHOA_TT", OracleDbType.Varchar2, khoaPhong.MA_KHOA_TT, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_MA_KHOA_BHXH", OracleDbType.Varchar2, khoaPhong.MA_KHOA_BHXH, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_UNIT_ID", OracleDbType.Decimal, khoaPhong.UNIT_ID, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_LANG_CODE", OracleDbType.Varchar2, khoaPhong.LANG_CODE, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ENABLED_FLAG", OracleDbType.Varchar2, khoaPhong.ENABLED_FLAG, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_UPDATED_BY", OracleDbType.Decimal, khoaPhong.UPDATED_BY, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_IS_CHILD", OracleDbType.Varchar2, khoaPhong.IS_CHILD, ParameterDirection.Input));

                // The wrapper's return value is the only success signal here: -1 is treated as
                // success, and any other count is treated as failure.
                int result = DBHelper.DatabaseOracle.ExecuteProcNonQuery("HIDM_DANH_MUC_PKG.PRC_HIDM_KHOA_PHONG_UPDATE", lstParam);
                // ID_BO_PHAN picks the wording of the failure message: 0 produces "Thêm mới khoa
                // phòng thất bại !" (add failed), while any other value such as 12 produces "Cập
                // nhật thông tin khoa phòng thất bại !" (update failed).
                return result == -1 ? "OK" : (khoaPhong.ID_BO_PHAN == 0 ? "Thêm mới " : "Cập nhật thông tin ") + "khoa phòng thất bại !";
            }
            catch (Exception ex)
            {
                // Only the message is logged, not the stack trace, and the same text is returned
                // so the caller can show it.
                log.Error(ex.Message);
                return ex.Message;
            }
        }

        /// <summary>
        /// Sends the whole list in one procedure call as Oracle associative arrays, instead of one
        /// call per row as ImportToDBKPhong does.
        /// </summary>
        public static string ImportToDB(List<HIDM_KHOA_PHONG> lstKP)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                // The arrays are parallel: index i in every array comes from lstKP[i], so all of
                // them have the same length and row order.
                string[] p_MA_BP = lstKP.Select(x => x.MA_BP).ToArray();
                string[] p_TEN_BP = lstKP.Select(x => x.TEN_BP).ToArray();
                string[] p_GHI_CHU = lstKP.Select(x => x.GHI_CHU).ToArray();
                string[] p_LANG_CODE = lstKP.Select(x => x.LANG_CODE).ToArray();
                decimal[] p_UNIT_ID = lstKP.Select(x => x.UNIT_ID).ToArray();
                // UPDATED_BY is read with .Value, so any row with a null UPDATED_BY throws
                // InvalidOperationException. The catch then returns that exception's message, and
                // the procedure is never called.
                decimal[] p_UPDATED_BY = lstKP.Select(x => x.UPDATED_BY.Value).ToArray();
                string[] p_ENABLED_FLAG = lstKP.Select(x => x.ENABLED_FLAG).ToArray();

                lstParam.Add(DBHelper.DatabaseOracle.CreateStringAssociativeArray("p_MA_BP", p_MA_BP, ParameterDirection.Input));
                lstParam.Add(DBHelper.DatabaseOracle.CreateStringAssociativeArray("p_TEN_BP", p_TEN_BP, ParameterDirection.Input));
                lstParam.Add(DBHelper.DatabaseOracle.CreateStringAssociativeArray("p_GHI_CHU", p_GHI_CHU, ParameterDirection.Input));
                lstParam.Add(DBHelper.DatabaseOracle.CreateDecimalAssociativeArray("p_UNIT_ID", p_UNIT_ID, ParameterDirection.Input));
                lstParam.Add(DBHelper.DatabaseOracle.CreateStringAssociativeArray("p_LANG_CODE", p_LANG_CODE, ParameterDirection.Input));
                lstParam.Add(DBHelper.DatabaseOracle.CreateStringAssociativeArray("p_ENABLED_FLAG", p_ENABLED_FLAG, ParameterDirection.Input));
                lstParam.Add(DBHelper.DatabaseOracle.CreateDecimalAssociativeArray("p_UPDATED_BY", p_UPDATED_BY, ParameterDirection.Input));

                // Only seven columns are sent in this import; fields such as ID_BP_CHA, LOAI_BP
                // and IS_CHILD are not passed to the procedure.
                int result = DBHelper.DatabaseOracle.ExecuteProcNonQuery("HIDM_DANH_MUC_PKG.PRC_HIDM_KHOA_PHONG_IMPORT", lstParam);
                return result == -1 ? "OK" : "Nhập thông tin từ excel thất bại !";
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return ex.Message;
            }
        }

        /// <summary>
        /// Insert data khoa phòng
        /// </summary>
        public static string ImportToDBKPhong(List<HIDM_KHOA_PHONG> lstKHOAPHONG, int deleteAll = 0)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                for ( int i=0;i<lstKHOAPHONG.Count;i++)
                {
                    // The same list object is reused, so it must be cleared before each row;
                    // otherwise the second call would carry 22 parameters instead of 11.
                    lstParam.Clear();
                    lstParam.Add(new OracleParameter("p_MA_BP", OracleDbType.Varchar2, lstKHOAPHONG[i].MA_BP, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_TEN_BP", OracleDbType.Varchar2, lstKHOAPHONG[i].TEN_BP, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_ID_BO_PHAN", OracleDbType.Decimal, lstKHOAPHONG[i].ID_BO_PHAN, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_LOAI_BP", OracleDbType.Varchar2, lstKHOAPHONG[i].LOAI_BP, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_CHUYEN_KHOA", OracleDbType.Varchar2, lstKHOAPHONG[i].CHUYEN_KHOA, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_NHOM", OracleDbType.Varchar2, lstKHOAPHONG[i].NHOM, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_UNIT_ID", OracleDbType.Decimal, lstKHOAPHONG[i].UNIT_ID, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_UPDATED_BY", OracleDbType.Decimal, lstKHOAPHONG[i].UPDATED_BY, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_LANG_CODE", OracleDbType.Varchar2, lstKHOAPHONG[i].LANG_CODE, ParameterDirection.Input));
                    // ENABLED_FLAG is bound as Char here, whereas UpdateKhoaPhong binds it as
                    // Varchar2.
                    lstParam.Add(new OracleParameter("p_ENABLED_FLAG", OracleDbType.Char, lstKHOAPHONG[i].ENABLED_FLAG, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_DELETE_ALL", OracleDbType.Decimal, deleteAll, ParameterDirection.Input));
                    // The per-row result is not checked. A row counts as failed only if the call
                    // throws, which exits the loop; rows before it have already been sent to the
                    // procedure.
                    DBHelper.DatabaseOracle.ExecuteProcNonQuery("HIDM_DANH_MUC_PKG.PRC_HIDM_KP_IMPORT", lstParam);
                }
                // "OK" means every row's call returned without throwing. An empty list also
                // reaches this line and returns "OK" without calling the procedure.
                return "OK";
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return ex.Message;
            }
        }
        /// <summary>
        /// Lấy khoa phòng
        /// </summary>
        /// <param name="idbophan"> ID_BO_PHAN</param>
        public static IList<HIDM_KHOA_PHONG> GetListKP(decimal idbophan)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                lstParam.Add(new OracleParameter("p_ID_BO_PHAN", OracleDbType.Decimal, idbophan, ParameterDirection.Input));
                // Output ref cursor that ExecuteProcToList reads and maps into HIDM_KHOA_PHONG
                // objects.
                lstParam.Add(new OracleParameter("FV_PV_CURSOR", OracleDbType.RefCursor, ParameterDirection.Output));
                return DBHelper.DatabaseOracle.ExecuteProcToList<HIDM_KHOA_PHONG>("HIDM_DANH_MUC_PKG.PRC_GET_HIDM_KHOA_PHONG", lstParam);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                // On error the caller gets an empty list, so a failure cannot be told apart from a
                // query that found no rows.
                return new List<HIDM_KHOA_PHONG>();
            }
        }

        /// <summary>
        /// Sends only the ID, language, updater and IS_CHILD, leaving the wider field set of
        /// UpdateKhoaPhong out of this call.
        /// </summary>
        public static string UpdateKhoaPhong_ISCHILD(HIDM_KHOA_PHONG khoaphong)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                lstParam.Add(new OracleParameter("p_ID_BO_PHAN", OracleDbType.Decimal, khoaphong.ID_BO_PHAN, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_LANG_CODE", OracleDbType.Varchar2, khoaphong.LANG_CODE, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_UPDATED_BY", OracleDbType.Varchar2, khoaphong.UPDATED_BY, ParameterDirection.Input));
                
                lstParam.Add(new OracleParameter("p_IS_CHILD", OracleDbType.Varchar2, khoaphong.IS_CHILD, ParameterDirection.Input));


                int result = DBHelper.DatabaseOracle.ExecuteProcNonQuery("HIDM_DANH_MUC_PKG.PRC_HIDM_KHOA_PHONG_ISCHILD", lstParam);
                // Uses the same -1 success rule as UpdateKhoaPhong, but always returns the
                // update-failed wording, whatever ID_BO_PHAN is.
                return result == -1 ? "OK" : "Cập nhật thông tin khoa phòng thất bại !";
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return ex.Message;
            }
        }

    }
}
