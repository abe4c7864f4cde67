/*
 * Wraps three HIDM_DANH_MUC_PKG procedures for ICD-10 group records: one reads all rows, one saves
 * a single record, and one deletes a batch by ID. Save and delete report success as the string
 * "OK" and failure as a message string. Reading returns null on error. Every caught exception is
 * logged before the method returns.
 */
using System;
using System.Collections.Generic;
using HIS_v2.BO.Models;
using System.Data;
using System.Data.OleDb;
using DalmevexMES.Common;
using Oracle.ManagedDataAccess.Client;
using DalmevexMES.Common.DBHelper;
using System.Reflection;

namespace HIS_v2.BO.HIDM
{
    /// <summary>
    /// Lists, saves and deletes ICD-10 disease groups. Every method builds its own parameter list.
    /// </summary>
    public class NhomICDController
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        public static IList<HIDM_ICD10_NHOM> GetList()
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();

            try
            {



                // The only parameter is the ref cursor output, and ExecuteProcToList maps its rows
                // to HIDM_ICD10_NHOM.
                lstParam.Add(new OracleParameter("p_OUT_DATA",OracleDbType.RefCursor,ParameterDirection.Output));

                return DatabaseOracle.ExecuteProcToList<HIDM_ICD10_NHOM>("HIDM_DANH_MUC_PKG.PRC_HIDM_ICD10_NHOM_GET", lstParam);
            }
            catch (Exception ex)
            {

                log.Error(ex.Message);
                // Unlike a successful read, failure yields null rather than an empty list, so
                // callers must check for null.
                return null;
            }

        }
        public static string UpdateNhomICD(HIDM_ICD10_NHOM NhomICD)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                // ID_DM also selects the failure message below: 0 is reported as an insert and any
                // other value as an update.
                lstParam.Add(new OracleParameter("p_ID_DM", OracleDbType.Decimal, NhomICD.ID_DM, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ID_CHUONG", OracleDbType.Varchar2, NhomICD.ID_CHUONG, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_MA", OracleDbType.Varchar2, NhomICD.MA, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_TEN", OracleDbType.Varchar2, NhomICD.TEN, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_LANG_CODE", OracleDbType.Varchar2, NhomICD.LANG_CODE, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_DOMAIN_CODE", OracleDbType.Varchar2, NhomICD.DOMAIN_CODE, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_UNIT_ID", OracleDbType.Decimal, NhomICD.UNIT_ID,ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_LAST_UPDATED_BY", OracleDbType.Decimal, NhomICD.LAST_UPDATED_BY, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ENABLED_FLAG", OracleDbType.Varchar2, NhomICD.ENABLED_FLAG, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_DATA_SOURCE", OracleDbType.Varchar2, NhomICD.DATA_SOURCE, ParameterDirection.Input));


                int result = DatabaseOracle.ExecuteProcNonQuery("HIDM_DANH_MUC_PKG.PRC_HIDM_ICD10_NHOM_UPDATE", lstParam);
                // Only a return of -1 counts as success. For example, with ID_DM 0 and a return of
                // 1, the result is "Thêm mới nhóm ICD thất bại !".
                return (result == -1) ? "OK" : ((NhomICD.ID_DM == 0) ? "Thêm mới " : "Cập nhật thông tin ") + "nhóm ICD thất bại !";
            }
            catch (Exception ex)
            {

                log.Error(ex.Message);
                // The exception is not rethrown. Its message becomes the return value, so a caller
                // that compares the result with "OK" treats it as a failure.
                return ex.Message;
            }

        }

        public static string DeleteQL(decimal[] id)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                // All IDs go to the procedure in one call, as a decimal associative array bound to
                // p_ID_DM.
                lstParam.Add(DatabaseOracle.CreateDecimalAssociativeArray("p_ID_DM", id, ParameterDirection.Input));

                int result = DatabaseOracle.ExecuteProcNonQuery("HIDM_DANH_MUC_PKG.PRC_HIDM_ICD10_NHOM_DELETE", lstParam);
                return (result == -1) ? "OK" : ("Xóa nhóm ICD thất bại !");
            }
            catch (Exception ex)
            {

                log.Error(ex.Message);
                return ex.Message;
            }

        }
    }
}
