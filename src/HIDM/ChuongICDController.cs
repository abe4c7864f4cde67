/*
 * Reads, saves and deletes rows of an ICD chapter catalog through three procedures in the Oracle
 * package HIDM_DANH_MUC_PKG. Unlike CapNhatHieuLucController, no method here lets an exception
 * escape. Errors are logged and turned into a null list or into the message text, so callers must
 * compare the returned string with "OK".
 */
using System;
using System.Collections.Generic;
using System.Collections;
using DalmevexMES.Common.DBHelper;
using HIS_v2.BO.HIST;
using HIS_v2.BO.Models;
using Oracle.ManagedDataAccess.Client;
namespace HIS_v2.BO.HIDM
{
    public class ChuongICDController
    {

        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Binds one ref-cursor output and lets the helper map its rows to HIDM_ICD10_CHUONG. If
        /// anything throws, the method returns null rather than an empty list.
        /// </summary>
        public static IList<HIDM_ICD10_CHUONG> GetList()
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                lstParam.Add(new OracleParameter("p_OUT_DATA", OracleDbType.RefCursor, System.Data.ParameterDirection.Output));
                return DatabaseOracle.ExecuteProcToList<HIDM_ICD10_CHUONG>("HIDM_DANH_MUC_PKG.PRC_HIDM_ICD10_CHUONG_GET", lstParam);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Insert and update go through the same procedure, and every field of the object is sent
        /// as an input. In this method ID_DM only chooses the wording of the failure message.
        /// </summary>
        public static string UpdateChuongICD(HIDM_ICD10_CHUONG ChuongICD)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                lstParam.Add(new OracleParameter("p_ID_DM", OracleDbType.Decimal, ChuongICD.ID_DM, System.Data.ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_MA", OracleDbType.Varchar2, ChuongICD.MA, System.Data.ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_TEN", OracleDbType.Varchar2, ChuongICD.TEN, System.Data.ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_LANG_CODE", OracleDbType.Varchar2, ChuongICD.LANG_CODE, System.Data.ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_DOMAIN_CODE", OracleDbType.Varchar2, ChuongICD.DOMAIN_CODE, System.Data.ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_UNIT_ID", OracleDbType.Decimal, ChuongICD.UNIT_ID, System.Data.ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_LAST_UPDATED_BY", OracleDbType.Decimal, ChuongICD.LAST_UPDATED_BY, System.Data.ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ENABLED_FLAG", OracleDbType.Varchar2, ChuongICD.ENABLED_FLAG, System.Data.ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_DATA_SOURCE", OracleDbType.Varchar2, ChuongICD.DATA_SOURCE, System.Data.ParameterDirection.Input));
                int iResult = DatabaseOracle.ExecuteProcNonQuery("HIDM_DANH_MUC_PKG.PRC_HIDM_ICD10_CHUONG_UPDATE", lstParam);

                // Only a helper result of -1 counts as success. For example, ID_DM = 0 with a
                // result of 1 returns "Thêm mới chương ICD thất bại !", while ID_DM = 5 with the
                // same result returns "Cập nhật thông tin chương ICD thất bại !".
                return iResult == -1 ? "OK" : ((ChuongICD.ID_DM == 0 ? "Thêm mới " : "Cập nhật thông tin ") + "chương ICD thất bại !");
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                // The caller gets the raw exception message, which has the same type as "OK" and
                // the failure texts.
                return ex.Message;
            }
        }

        /// <summary>
        /// Deletes all the listed chapters in one call by sending the ids as the p_ID_DM
        /// associative array. As with saving, only a result of -1 is reported as "OK".
        /// </summary>
        public static string DeleteQL(decimal[] id)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                lstParam.Add(DatabaseOracle.CreateDecimalAssociativeArray("p_ID_DM", id, System.Data.ParameterDirection.Input));
                int iResult = DatabaseOracle.ExecuteProcNonQuery("HIDM_DANH_MUC_PKG.PRC_HIDM_ICD10_CHUONG_DELETE", lstParam);

                return iResult == -1 ? "OK" : ("Xóa chương ICD thất bại !");
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return ex.Message;
            }
        }
    }
}
