/*
 * Wraps Oracle stored-procedure calls for the insurance-benefit catalogue (HIDM_QL_BHYT), plus a
 * bulk import of department rows (HIDM_KHOA_PHONG). Every method builds its own OracleParameter
 * list, calls a procedure through DatabaseOracle and reports "OK" or a failure string. Single
 * updates and deletes treat a return of -1 as success. The row-by-row import judges success only
 * by the absence of an exception. All exceptions are logged through the static logger and returned
 * as their message text.
 */
using HIS_v2.BO.Models;
using log4net;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using Oracle.ManagedDataAccess.Client;
using HIS_v2.BO.HIST;
using DalmevexMES.Common.DBHelper;

namespace HIS_v2.BO.HIDM
{
    public class QuyenLoiController
    {
        /// <summary>
        /// The logger is resolved once per class through reflection. Catch blocks log only the
        /// exception message.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Reads LoginController.userInfor each time it is accessed, so it always reflects the
        /// current login.
        /// </summary>
        private static HIST_USERS user { get { return LoginController.userInfor; } }

        /// <summary>
        /// Sends one benefit record to the update procedure with its ID unchanged. The failure text
        /// treats ID_QUYEN_LOI equal to 0 as a new record and any other value as an update.
        /// </summary>
        public static string UpdateQuyenLoi(HIDM_QL_BHYT ql)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                lstParam.Add(new OracleParameter("p_ID_QUYEN_LOI", OracleDbType.Decimal, ql.ID_QUYEN_LOI, ParameterDirection.Input));
                // OracleDbType is set per field: MA_QL, QL_CHUNG, QL_DV_KTC and GH_LUONGTT are
                // decimals, and the rest are strings. Changing a model property's type means
                // changing its OracleDbType here and in ImportToDBQL.
                lstParam.Add(new OracleParameter("p_MA_QL", OracleDbType.Decimal, ql.MA_QL, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_QL_CHUNG", OracleDbType.Decimal, ql.QL_CHUNG, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_QL_DVKT_CAO", OracleDbType.Varchar2, ql.QL_DVKT_CAO, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_QL_VAN_CHUYEN", OracleDbType.Varchar2, ql.QL_VAN_CHUYEN, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_DOI_TUONG", OracleDbType.Varchar2, ql.DOI_TUONG, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_DIEN_GIAI", OracleDbType.Varchar2, ql.DIEN_GIAI, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_QL_DV_KTC", OracleDbType.Decimal, ql.QL_DV_KTC, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_GH_LUONGTT", OracleDbType.Decimal, ql.GH_LUONGTT, ParameterDirection.Input));
                // NGAY_AP_DUNG goes to the database as Varchar2, so the date format is whatever
                // string the model holds.
                lstParam.Add(new OracleParameter("p_NGAY_AP_DUNG", OracleDbType.Varchar2, ql.NGAY_AP_DUNG, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_AP_TY_LE", OracleDbType.Varchar2, ql.AP_TY_LE, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ENABLED_FLAG", OracleDbType.Varchar2, ql.ENABLED_FLAG, ParameterDirection.Input));

                int kq = DatabaseOracle.ExecuteProcNonQuery("HIDM_DANH_MUC_PKG.PRC_HIDM_QL_BHYT_UPDATE", lstParam);
                // A count of -1 returns "OK". Otherwise the message's first part depends on
                // whether ID_QUYEN_LOI is 0.
                return kq == -1 ? "OK" : (ql.ID_QUYEN_LOI == 0 ? "Thêm mới " : "Cập nhật thông tin ") + "quyền lợi thất bại !";
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return ex.Message;
            }
        }

        /// <summary>
        /// Bulk-imports departments in a single call. Each field becomes a parallel array with one
        /// element per row, so index i of every array describes the same department.
        /// </summary>
        public static string ImportToDB(List<HIDM_KHOA_PHONG> lstKP)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                var MA_BP = lstKP.Select(x => x.MA_BP).ToArray();
                var TEN_BP = lstKP.Select(x => x.TEN_BP).ToArray();
                var GHI_CHU = lstKP.Select(x => x.GHI_CHU).ToArray();
                var LANG_CODE = lstKP.Select(x => x.LANG_CODE).ToArray();
                var UNIT_ID = lstKP.Select(x => x.UNIT_ID).ToArray();
                // UPDATED_BY is unwrapped with .Value, so one row without it throws
                // InvalidOperationException. The catch returns that message before any database
                // call is made.
                var UPDATED_BY = lstKP.Select(x => x.UPDATED_BY.Value).ToArray();
                var ENABLED_FLAG = lstKP.Select(x => x.ENABLED_FLAG).ToArray();
                lstParam.Add(DatabaseOracle.CreateStringAssociativeArray("p_MA_BP", MA_BP, ParameterDirection.Input));
                lstParam.Add(DatabaseOracle.CreateStringAssociativeArray("p_TEN_BP", TEN_BP, ParameterDirection.Input));
                lstParam.Add(DatabaseOracle.CreateStringAssociativeArray("p_GHI_CHU", GHI_CHU, ParameterDirection.Input));
                // Parameters are added in a different order from the arrays built above: UNIT_ID
                // comes before LANG_CODE, and UPDATED_BY comes last. Keep this order matched to
                // the procedure's arguments.
                lstParam.Add(DatabaseOracle.CreateDecimalAssociativeArray("p_UNIT_ID", UNIT_ID, ParameterDirection.Input));
                lstParam.Add(DatabaseOracle.CreateStringAssociativeArray("p_LANG_CODE", LANG_CODE, ParameterDirection.Input));
                lstParam.Add(DatabaseOracle.CreateStringAssociativeArray("p_ENABLED_FLAG", ENABLED_FLAG, ParameterDirection.Input));
                lstParam.Add(DatabaseOracle.CreateDecimalAssociativeArray("p_UPDATED_BY", UPDATED_BY, ParameterDirection.Input));

                // A count of -1 means success. Anything else returns the import failure message.
                int kq = DatabaseOracle.ExecuteProcNonQuery("HIDM_DANH_MUC_PKG.PRC_HIDM_KHOA_PHONG_IMPORT", lstParam);
                return kq == -1 ? "OK" : "Nhập thông tin từ excel thất bại !";
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return ex.Message;
            }
        }
        /// <summary>
        /// Deletes several benefit records in one round trip by passing all IDs as a single decimal
        /// associative array.
        /// </summary>
        public static string DeleteQL(decimal[] id)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                var ids = id.Length > 0 ? string.Join(",", id) : "";
                lstParam.Add(DatabaseOracle.CreateDecimalAssociativeArray("p_ID_QUYEN_LOI", id, System.Data.ParameterDirection.Input));
                // Uses the same -1 success rule as UpdateQuyenLoi.
                int kq = DatabaseOracle.ExecuteProcNonQuery("HIDM_DANH_MUC_PKG.PRC_HIDM_QL_BHYT_DELETE", lstParam);
                return kq == -1 ? "OK" : "Xóa quyền lợi thất bại !";
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return ex.Message;
            }
        }
        /// <summary>
        /// Imports benefits with one procedure call per row through a reused parameter list.
        /// deleteAll is forwarded unchanged with every row for the procedure to interpret.
        /// </summary>
        public static string ImportToDBQL(List<HIDM_QL_BHYT> lstQLBH, int deleteAll = 0)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {

                // An empty list makes no database call and still returns "OK".
                for (int i = 0; i < lstQLBH.Count; i++)
                {
                    // Clearing is required because the list is refilled for each row. Without it,
                    // parameters from earlier rows would pile up.
                    lstParam.Clear();
                    lstParam.Add(new OracleParameter("p_MA_QL", OracleDbType.Decimal, lstQLBH[i].MA_QL, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_QL_CHUNG", OracleDbType.Decimal, lstQLBH[i].QL_CHUNG, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_QL_DVKT_CAO", OracleDbType.Varchar2, lstQLBH[i].QL_DVKT_CAO, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_QL_VAN_CHUYEN", OracleDbType.Varchar2, lstQLBH[i].QL_VAN_CHUYEN, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_DOI_TUONG", OracleDbType.Varchar2, lstQLBH[i].DOI_TUONG, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_DIEN_GIAI", OracleDbType.Varchar2, lstQLBH[i].DIEN_GIAI, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_QL_DV_KTC", OracleDbType.Decimal, lstQLBH[i].QL_DV_KTC, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_GH_LUONGTT", OracleDbType.Decimal, lstQLBH[i].GH_LUONGTT, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_NGAY_AP_DUNG", OracleDbType.Varchar2, lstQLBH[i].NGAY_AP_DUNG, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_AP_TY_LE", OracleDbType.Varchar2, lstQLBH[i].AP_TY_LE, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_ENABLED_FLAG", OracleDbType.Char, lstQLBH[i].ENABLED_FLAG, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_DELETE_ALL", OracleDbType.Decimal, deleteAll, ParameterDirection.Input));

                    // kqNuoc is not checked, so a row counts as imported unless the call throws.
                    // An exception stops the loop and leaves any later rows unsent.
                    int kqNuoc = DatabaseOracle.ExecuteProcNonQuery("HIDM_DANH_MUC_PKG.PRC_HIDM_QL_BHYT_IMPORT", lstParam);

                }
                return "OK";
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return ex.Message;
            }
        }

    }
}
