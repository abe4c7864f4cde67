/*
 * Wraps three stored procedures for the patient-category catalogue: a filtered list read, an edit
 * that renames a code, and a bulk import. The import walks the input list and makes one procedure
 * call per row, reusing a single parameter list that it clears before each row. Failures are
 * logged; the read then returns an empty list and the writes return the exception message instead
 * of "OK".
 */
using HIS_v2.BO.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using Oracle.ManagedDataAccess.Client;
using DalmevexMES.Common.DBHelper;

namespace HIS_v2.BO.HIDM
{
    /// <summary>
    /// Lists, edits and imports patient categories through stored procedures. Each call builds its
    /// own parameter list.
    /// </summary>
    public class DoiTuongController
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// maTen and hieuluc are passed straight to the GET procedure as filters, and the rows come
        /// back through the output ref cursor.
        /// </summary>
        public static IList<HIDM_DOI_TUONG> GetListDT(string maTen, bool? hieuluc)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                lstParam.Add(new OracleParameter("p_MA_TEN", OracleDbType.Varchar2, maTen, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ENABLED_FLAG", OracleDbType.Decimal, hieuluc, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_OUT_DATA", OracleDbType.RefCursor, ParameterDirection.Output));
                return DatabaseOracle.ExecuteProcToList<HIDM_DOI_TUONG>("HIDM_DANH_MUC_PART2.HIDM_DOI_TUONG_GET", lstParam);
            }
            catch (Exception err)
            {
                log.Error(err.Message);
                // An empty list here can mean either no matches or a failed call; only the log
                // tells which.
                return new List<HIDM_DOI_TUONG>();
            }
        }

        /// <summary>
        /// DM_Ma is the code currently stored and TT_Ma the code to write, so an edit can also
        /// rename the code; ACTIVE is bound as a decimal parameter.
        /// </summary>
        public static string UpdateDT(string DM_Ma, string TT_Ma, string diendai, bool ACTIVE)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                lstParam.Add(new OracleParameter("p_MA_DOI_TUONG_CU", OracleDbType.Varchar2, DM_Ma, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_MA_DOI_TUONG", OracleDbType.Varchar2, TT_Ma, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_DIEN_GIAI", OracleDbType.Varchar2, diendai, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_IS_ACTIVE", OracleDbType.Decimal, ACTIVE, ParameterDirection.Input));
                int err = DatabaseOracle.ExecuteProcNonQuery("HIDM_DOI_TUONG_DMUPDATE", lstParam);
                // The failure text is the add-new wording whatever the edit was; only a result of
                // -1 returns "OK".
                return err == -1 ? "OK" : "Thêm mới thất bại !";
            }
            catch (Exception err)
            {
                log.Error(err.Message);
                return err.Message;
            }
        }

        /// <summary>
        /// Imports each row with its own call; deleteAll is sent with every row, not only the
        /// first.
        /// </summary>
        public static string ImportToDBDT(List<HIDM_DOI_TUONG> lstDT, int deleteAll = 0)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                for (int i = 0; i < lstDT.Count; i++)
                {
                    // Clearing before each row keeps the previous row's parameters from piling up
                    // in the reused list.
                    lstParam.Clear();
                    lstParam.Add(new OracleParameter("p_MA_DOI_TUONG", OracleDbType.Varchar2, lstDT[i].MA_DOI_TUONG, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_DIEN_GIAI", OracleDbType.Varchar2, lstDT[i].DIEN_GIAI, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_IS_ACTIVE", OracleDbType.Decimal, lstDT[i].IS_ACTIVE, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_DELETE_ALL", OracleDbType.Decimal, deleteAll, ParameterDirection.Input));
                    // The result of each call is ignored, so a row the procedure rejects without
                    // throwing still lets the loop go on.
                    DatabaseOracle.ExecuteProcNonQuery("HIDM_DANH_MUC_PKG.PRC_HIDM_DTUONG_IMPORT", lstParam);
                }
                // Reached after the loop finishes, so an empty list also returns "OK".
                return "OK";
            }
            catch (Exception err)
            {
                log.Error(err.Message);
                // An exception stops the loop at the failing row; this method does nothing to undo
                // the rows sent before it. A null lstDT also ends up here, through its Count.
                return err.Message;
            }
        }
    }
}
