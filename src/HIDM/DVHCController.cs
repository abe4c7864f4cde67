/*
 * Writes administrative-unit records and shared flex-value records to Oracle by calling stored
 * procedures in the HIDM_DVHC_PKG and HIDM_DANH_MUC_PKG packages. Each public static method builds
 * a fresh list of OracleParameter objects from model fields. It passes that list and a procedure
 * name to DatabaseOracle.ExecuteProcNonQuery and turns the outcome into a string: "OK", a fixed
 * failure message, or an exception's message. INSERT, UPDATE and DELETE count a helper result of
 * -1 as success. The three import methods instead call their procedure once per row and report
 * "OK" whenever no exception escapes. Besides the static logger and the user property, the methods
 * share no state.
 */
using HIS_v2.BO.HIST;
using HIS_v2.BO.Models;
using log4net;
using Oracle.ManagedDataAccess.Client;
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using DalmevexMES.Common.DBHelper;

namespace HIS_v2.BO.HIDM
{
    /// <summary>
    /// Every member is static and no method keeps data between calls, so the class is used without
    /// creating an instance.
    /// </summary>
    public class DVHCController
    {

        /// <summary>
        /// Logger named after DVHCController, resolved once through reflection when the class is
        /// first used. The catch blocks write only ex.Message to it, so stack traces are not logged
        /// here.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The signed-in user, read from LoginController.userInfor on each use.
        /// </summary>
        private static HIST_USERS user { get { return LoginController.userInfor; } }
        /// <summary>
        /// Sends every field of data except ID_DVHC to HIDM_DVHC_PKG.INSERT_HIDM_DVHC and returns
        /// "OK" when the helper returns -1. Any other result yields a failure message, and any
        /// exception is logged with its message returned. Callers must therefore compare the result
        /// to "OK" rather than expect an exception.
        /// </summary>
        public static string INSERT(HIDM_DVHC data)
        {
            // The list is local to the call, so concurrent calls never share parameter objects.
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                // If the helper binds by position, which is ODP.NET's default, the order of these
                // Adds must match the procedure's signature. Reordering them would shift values
                // into the wrong arguments.
                lstParam.Add(new OracleParameter("p_MA_DVHC", OracleDbType.Varchar2, data.MA_DVHC, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_TEN_DVHC", OracleDbType.Varchar2, data.TEN_DVHC, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_TEN_TAT", OracleDbType.Varchar2, data.TEN_TAT, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_TEN_KD", OracleDbType.Varchar2, data.TEN_KD, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_MA_CAP_CHA", OracleDbType.Varchar2, data.MA_CAP_CHA, ParameterDirection.Input));
                // CAP_DV, UNIT_ID and LAST_UPDATED_BY are sent as Decimal and LAST_UPDATE_DATE as
                // Date. The other fields go as Varchar2.
                lstParam.Add(new OracleParameter("p_CAP_DV", OracleDbType.Decimal, data.CAP_DV, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_MA_DON_VI", OracleDbType.Varchar2, data.MA_DON_VI, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_REF_ID", OracleDbType.Varchar2, data.REF_ID, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_LANG_CODE", OracleDbType.Varchar2, data.LANG_CODE, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_SCOPE", OracleDbType.Varchar2, data.SCOPE, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_DOMAIN_CODE", OracleDbType.Varchar2, data.DOMAIN_CODE, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_UNIT_ID", OracleDbType.Decimal, data.UNIT_ID, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_LAST_UPDATE_DATE", OracleDbType.Date, data.LAST_UPDATE_DATE, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_LAST_UPDATED_BY", OracleDbType.Decimal, data.LAST_UPDATED_BY, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ENABLED_FLAG", OracleDbType.Varchar2, data.ENABLED_FLAG, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_DATA_SOURCE", OracleDbType.Varchar2, data.DATA_SOURCE, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_MA_TINH", OracleDbType.Varchar2, data.MA_TINH, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_MA_HUYEN", OracleDbType.Varchar2, data.MA_HUYEN, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_MA_XA", OracleDbType.Varchar2, data.MA_XA, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_TEN_XA", OracleDbType.Varchar2, data.TEN_XA, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_TEN_HUYEN", OracleDbType.Varchar2, data.TEN_HUYEN, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_TEN_TINH", OracleDbType.Varchar2, data.TEN_TINH, ParameterDirection.Input));
                // Output parameter built without an input value, so the procedure is expected to
                // declare a matching OUT argument.
                lstParam.Add(new OracleParameter("p_out", OracleDbType.Decimal, ParameterDirection.Output));

                // The package procedure is named by a string, so a renamed or missing procedure
                // shows up only at run time, as an exception handled by the catch block.
                var result = DatabaseOracle.ExecuteProcNonQuery("HIDM_DVHC_PKG.INSERT_HIDM_DVHC", lstParam);
                // Only -1 counts as success; any other value, including a positive row count,
                // falls through to the failure message.
                if (result == -1) return "OK";
                // The prefix is chosen by ID_DVHC. An ID_DVHC of 0 starts the message with "Thêm
                // mới ", and any other value, say 15, starts it with "Cập nhật thông tin "; the
                // rest of the text is the same.
                return (data.ID_DVHC == 0 ? "Thêm mới " : "Cập nhật thông tin ") + "đơn vị hành chính thất bại !";
            }
            catch (Exception ex)
            {
                // This catches failures while building parameters as well as database errors. The
                // message is both logged and returned, so the caller gets the raw exception text
                // in place of "OK".
                log.Error(ex.Message);
                return ex.Message;
            }
        }
        /// <summary>
        /// Same flow as INSERT, but it targets HIDM_DVHC_PKG.UPDATE_HIDM_DVHC and adds no output
        /// parameter.
        /// </summary>
        public static string UPDATE(HIDM_DVHC data)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                // ID_DVHC is the one extra input compared with INSERT and comes first in the list,
                // so it identifies the row being changed.
                lstParam.Add(new OracleParameter("p_ID_DVHC", OracleDbType.Decimal, data.ID_DVHC, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_MA_DVHC", OracleDbType.Varchar2, data.MA_DVHC, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_TEN_DVHC", OracleDbType.Varchar2, data.TEN_DVHC, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_TEN_TAT", OracleDbType.Varchar2, data.TEN_TAT, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_TEN_KD", OracleDbType.Varchar2, data.TEN_KD, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_MA_CAP_CHA", OracleDbType.Varchar2, data.MA_CAP_CHA, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_CAP_DV", OracleDbType.Decimal, data.CAP_DV, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_MA_DON_VI", OracleDbType.Varchar2, data.MA_DON_VI, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_REF_ID", OracleDbType.Varchar2, data.REF_ID, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_LANG_CODE", OracleDbType.Varchar2, data.LANG_CODE, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_SCOPE", OracleDbType.Varchar2, data.SCOPE, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_DOMAIN_CODE", OracleDbType.Varchar2, data.DOMAIN_CODE, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_UNIT_ID", OracleDbType.Decimal, data.UNIT_ID, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_LAST_UPDATE_DATE", OracleDbType.Date, data.LAST_UPDATE_DATE, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_LAST_UPDATED_BY", OracleDbType.Decimal, data.LAST_UPDATED_BY, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ENABLED_FLAG", OracleDbType.Varchar2, data.ENABLED_FLAG, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_DATA_SOURCE", OracleDbType.Varchar2, data.DATA_SOURCE, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_MA_TINH", OracleDbType.Varchar2, data.MA_TINH, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_MA_HUYEN", OracleDbType.Varchar2, data.MA_HUYEN, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_MA_XA", OracleDbType.Varchar2, data.MA_XA, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_TEN_XA", OracleDbType.Varchar2, data.TEN_XA, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_TEN_HUYEN", OracleDbType.Varchar2, data.TEN_HUYEN, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_TEN_TINH", OracleDbType.Varchar2, data.TEN_TINH, ParameterDirection.Input));

                var result = DatabaseOracle.ExecuteProcNonQuery("HIDM_DVHC_PKG.UPDATE_HIDM_DVHC", lstParam);
                if (result == -1) return "OK";
                // Same prefix choice as in INSERT: an ID_DVHC of 0 selects the "Thêm mới " wording
                // even on this update path.
                return (data.ID_DVHC == 0 ? "Thêm mới " : "Cập nhật thông tin ") + "đơn vị hành chính thất bại !";
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return ex.Message;
            }
        }

        /// <summary>
        /// The whole id array goes as a single PL/SQL associative array, so the procedure receives
        /// every id in one call rather than one call per id.
        /// </summary>
        public static string DELETE(decimal[] id)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                lstParam.Add(DatabaseOracle.CreateDecimalAssociativeArray("p_ID_DVHC", id, ParameterDirection.Input));
                var result = DatabaseOracle.ExecuteProcNonQuery("HIDM_DVHC_PKG.PRC_DELETE_DVHC", lstParam);
                // One -1 from the helper covers the whole batch. There is no per-id result, so a
                // failure reports a single message for all ids.
                if (result == -1) return "OK";
                return "Xóa đơn vị hành chính thất bại !";
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return ex.Message;
            }
        }

        /// <summary>
        /// Calls HIDM_DANH_MUC_PKG.PRC_HIDM_DVHC_IMPORT once per row in list order, sending only
        /// the import columns plus deleteAll. An empty list makes no database call and returns
        /// "OK". A null list throws at Count, and the catch turns that into the exception message.
        /// </summary>
        public static string ImportToDBDVHC(List<HIDM_DVHC> lstDVHC, int deleteAll = 0)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {

                // If row i throws, the loop stops there and the method returns the exception
                // message. Rows before i have already been sent, and rows after i are never sent.
                for (int i=0;i<lstDVHC.Count;i++)
                {
                    // The list is cleared before each row; otherwise the parameters of earlier
                    // rows would pile up and the procedure would get duplicate names.
                    lstParam.Clear();
                    lstParam.Add(new OracleParameter("p_MA_DVHC", OracleDbType.Varchar2, lstDVHC[i].MA_DVHC, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_TEN_DVHC", OracleDbType.Varchar2, lstDVHC[i].TEN_DVHC, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_TEN_XA", OracleDbType.Varchar2, lstDVHC[i].TEN_XA, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_TEN_HUYEN", OracleDbType.Varchar2, lstDVHC[i].TEN_HUYEN, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_TEN_TINH", OracleDbType.Varchar2, lstDVHC[i].TEN_TINH, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_UNIT_ID", OracleDbType.Decimal, lstDVHC[i].UNIT_ID, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_LANG_CODE", OracleDbType.Varchar2, lstDVHC[i].LANG_CODE, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_DOMAIN_CODE", OracleDbType.Varchar2, lstDVHC[i].DOMAIN_CODE, ParameterDirection.Input));
                    // ENABLED_FLAG is sent as Char here, while INSERT and UPDATE send it as
                    // Varchar2.
                    lstParam.Add(new OracleParameter("p_ENABLED_FLAG", OracleDbType.Char, lstDVHC[i].ENABLED_FLAG, ParameterDirection.Input));
                    // The same deleteAll value, 0 unless the caller passes another, goes with
                    // every row; what it triggers is decided by the procedure.
                    lstParam.Add(new OracleParameter("p_DELETE_ALL", OracleDbType.Decimal, deleteAll, ParameterDirection.Input));
                    
                    // The helper's return value is not examined, so every call that does not throw
                    // counts as success and "OK" follows the last row.
                    DatabaseOracle.ExecuteProcNonQuery("HIDM_DANH_MUC_PKG.PRC_HIDM_DVHC_IMPORT", lstParam);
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
        /// Row-by-row import of shared flex values into
        /// HIDM_DANH_MUC_PKG.PRC_HIDM_FLEX_VALUES_IMPORT, built like ImportToDBDVHC. It makes one
        /// call per list item and sends deleteAll with each. It returns "OK" if nothing throws and
        /// the exception message otherwise.
        /// </summary>
        public static string ImportToDBDMDCHUNG(List<HIDM_FLEX_VALUES> lstDungChung, int deleteAll = 0)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {

                for (int i = 0; i < lstDungChung.Count; i++)
                {
                    lstParam.Clear();
                    lstParam.Add(new OracleParameter("p_FLEX_VALUE_SET", OracleDbType.Varchar2, lstDungChung[i].FLEX_VALUE_SET, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_FLEX_VALUE", OracleDbType.Varchar2, lstDungChung[i].FLEX_VALUE, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_DESCRIPTION", OracleDbType.Varchar2, lstDungChung[i].DESCRIPTION, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_UNIT_ID", OracleDbType.Decimal, lstDungChung[i].UNIT_ID, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_LAST_UPDATED_BY", OracleDbType.Decimal, lstDungChung[i].LAST_UPDATED_BY, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_LANG_CODE", OracleDbType.Varchar2, lstDungChung[i].LANG_CODE, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_DOMAIN_CODE", OracleDbType.Varchar2, lstDungChung[i].DOMAIN_CODE, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_ENABLED_FLAG", OracleDbType.Char, lstDungChung[i].ENABLED_FLAG, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_DELETE_ALL", OracleDbType.Decimal, deleteAll, ParameterDirection.Input));

                    // As in ImportToDBDVHC, an exception partway through leaves earlier rows sent
                    // and later rows unsent.
                    DatabaseOracle.ExecuteProcNonQuery("HIDM_DANH_MUC_PKG.PRC_HIDM_FLEX_VALUES_IMPORT", lstParam);
                }
                // With an empty list the loop body never runs, so "OK" is returned without
                // contacting the database.
                return "OK";
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return ex.Message;
            }
        }
        /// <summary>
        /// Differs from ImportToDBDMDCHUNG only in sending FLEX_VALUE_CATEGORY in place of
        /// FLEX_VALUE and in calling PRC_HIDM_FLEX_CATE_IMPORT. The per-row flow, deleteAll
        /// handling and return values are the same.
        /// </summary>
        public static string ImportToDBDMDCHUNG2(List<HIDM_FLEX_VALUES> lstDungChung, int deleteAll = 0)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {

                for (int i = 0; i < lstDungChung.Count; i++)
                {
                    lstParam.Clear();
                    lstParam.Add(new OracleParameter("p_FLEX_VALUE_SET", OracleDbType.Varchar2, lstDungChung[i].FLEX_VALUE_SET, ParameterDirection.Input));
                    // This parameter name must match the category procedure's argument, and its
                    // value comes from FLEX_VALUE_CATEGORY, not FLEX_VALUE.
                    lstParam.Add(new OracleParameter("p_FLEX_VALUE_CATEGORY", OracleDbType.Varchar2, lstDungChung[i].FLEX_VALUE_CATEGORY, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_DESCRIPTION", OracleDbType.Varchar2, lstDungChung[i].DESCRIPTION, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_UNIT_ID", OracleDbType.Decimal, lstDungChung[i].UNIT_ID, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_LAST_UPDATED_BY", OracleDbType.Decimal, lstDungChung[i].LAST_UPDATED_BY, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_LANG_CODE", OracleDbType.Varchar2, lstDungChung[i].LANG_CODE, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_DOMAIN_CODE", OracleDbType.Varchar2, lstDungChung[i].DOMAIN_CODE, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_ENABLED_FLAG", OracleDbType.Char, lstDungChung[i].ENABLED_FLAG, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_DELETE_ALL", OracleDbType.Decimal, deleteAll, ParameterDirection.Input));

                    // Each row is a separate call whose result is ignored, so success here means
                    // only that no exception was thrown.
                    DatabaseOracle.ExecuteProcNonQuery("HIDM_DANH_MUC_PKG.PRC_HIDM_FLEX_CATE_IMPORT", lstParam);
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
