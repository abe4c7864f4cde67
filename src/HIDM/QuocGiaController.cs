/*
 * Wraps Oracle stored-procedure calls for the country-of-manufacture catalogue (HIDM_NUOC_SX),
 * plus one bulk import of HIDM_DICH_VU_KCB rows. Each public static method builds a new list of
 * OracleParameter objects and passes it, with a package-qualified procedure name, to
 * DatabaseOracle. The outcome comes back as a string or a list. Write methods return the literal
 * "OK" on success and otherwise return a failure message or the caught exception's message, so
 * callers compare the result with "OK" instead of catching exceptions. Exceptions are written to
 * the shared static logger before they are swallowed.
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
using System.Collections;
using DalmevexMES.Common.DBHelper;

namespace HIS_v2.BO.HIDM
{
    public class QuocGiaController
    {
        /// <summary>
        /// The logger is named after the declaring type, which reflection resolves once when the
        /// class initialises. Every catch block logs only ex.Message, so stack traces are not
        /// recorded.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Reads the logged-in user from LoginController on each access instead of caching it.
        /// </summary>
        private static HIST_USERS user { get { return LoginController.userInfor; } }
        /// <summary>
        /// Sends one country record to the update procedure with its ID unchanged. The failure text
        /// treats ID_NUOC_SX equal to 0 as a new record and any other value as an update.
        /// </summary>
        public static string UpdateQuocGia(HIDM_NUOC_SX quocgia)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                // Keep these parameter names and their order in step with the procedure's argument
                // list when fields are added or removed.
                lstParam.Add(new OracleParameter("p_ID_NUOC_SX", OracleDbType.Decimal, quocgia.ID_NUOC_SX, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_MA_NUOC_SX", OracleDbType.Varchar2, quocgia.MA_NUOC_SX, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_TEN_NUOC_SX", OracleDbType.Varchar2, quocgia.TEN_NUOC_SX, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_GHI_CHU", OracleDbType.Varchar2, quocgia.GHI_CHU, ParameterDirection.Input));                
                lstParam.Add(new OracleParameter("p_ENABLED_FLAG", OracleDbType.Varchar2, quocgia.ENABLED_FLAG, ParameterDirection.Input));

                int kq = DatabaseOracle.ExecuteProcNonQuery("HIDM_DANH_MUC_DUOC_PKG.PRC_HIDM_QUOC_GIA_UPDATE", lstParam);
                // Only a return value of -1 counts as success. Any other value, for example 1,
                // produces the failure message, whose first part is the add wording when
                // ID_NUOC_SX is 0 and the update wording otherwise.
                return kq == -1 ? "OK" : (quocgia.ID_NUOC_SX == 0 ? "Thêm mới" : "Cập nhật thông tin ") + " quốc gia thất bại !";
            }
            catch (Exception ex)
            {
                // The exception message is returned in place of "OK", so callers see database
                // errors as ordinary result text.
                log.Error(ex.Message);
                return ex.Message;
            }
        }

        /// <summary>
        /// Opens a ref cursor from HIDM_QUOC_GIA_byid for the given ID and maps its rows to
        /// HIDM_NUOC_SX objects. On any exception it returns null rather than an empty list, so
        /// callers must check for null.
        /// </summary>
        public static IList<HIDM_NUOC_SX> GetListNuoc(int ID_NUOC_SX)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                // The output cursor is added before the ID input. Keep this order aligned with the
                // procedure's arguments.
                lstParam.Add(new OracleParameter("CURPARAM", OracleDbType.RefCursor, ParameterDirection.Output));
                lstParam.Add(new OracleParameter("p_ID_NUOC_SX", OracleDbType.Decimal, ID_NUOC_SX, ParameterDirection.Input));
                return DatabaseOracle.ExecuteProcToList<HIDM_NUOC_SX>("HIDM_QUOC_GIA_byid", lstParam);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Deletes several countries in one round trip by sending all IDs as a single decimal
        /// associative array instead of making one call per ID.
        /// </summary>
        public static string DeleteQuocGia(decimal[] id)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                lstParam.Add(DatabaseOracle.CreateDecimalAssociativeArray("p_ID_NUOC_SX", id, System.Data.ParameterDirection.Input));
                int kq = DatabaseOracle.ExecuteProcNonQuery("HIDM_DANH_MUC_DUOC_PKG.PRC_HIDM_QUOC_GIA_DELETE", lstParam);
                return kq == -1 ? "OK" : "Xóa quốc gia thất bại !";
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return ex.Message;
            }
        }
        /// <summary>
        /// Imports countries with one procedure call per row, reusing one parameter list. deleteAll
        /// is forwarded unchanged with every row, and the import procedure decides what it does.
        /// </summary>
        public static string ImportToDBQG(List<HIDM_NUOC_SX> lstQuocgia,int deleteAll =0)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                // An empty list makes no database call and falls through to return "OK".
                for (int i = 0; i < lstQuocgia.Count; i++)
                {
                    // Clearing is required because the same list is refilled for each row. Without
                    // it, the second call would carry ten parameters instead of five.
                    lstParam.Clear();
                    lstParam.Add(new OracleParameter("p_MA_NUOC_SX", OracleDbType.Varchar2, lstQuocgia[i].MA_NUOC_SX, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_TEN_NUOC_SX", OracleDbType.Varchar2, lstQuocgia[i].TEN_NUOC_SX, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_GHI_CHU", OracleDbType.Varchar2, lstQuocgia[i].GHI_CHU, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_ENABLED_FLAG", OracleDbType.Char, lstQuocgia[i].ENABLED_FLAG, ParameterDirection.Input));                    
                    lstParam.Add(new OracleParameter("p_DELETE_ALL", OracleDbType.Decimal, deleteAll, ParameterDirection.Input));

                    // kqNuoc is never compared with -1, so only an exception stops the loop. Rows
                    // sent before an exception are not undone here.
                    int kqNuoc = DatabaseOracle.ExecuteProcNonQuery("HIDM_DANH_MUC_PKG.PRC_HIDM_NUOC_SX_IMPORT", lstParam);                    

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
        /// Bulk-imports service rows in a single call. Each field becomes a parallel array with one
        /// element per row, so index i of every array describes the same row.
        /// </summary>
        public static string ImportToDB(List<HIDM_DICH_VU_KCB> lstdichVu)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                var MA_DICH_VU = lstdichVu.Select(x => x.MA_DICH_VU).ToArray();
                var TEN_DICH_VU = lstdichVu.Select(x => x.TEN_DICH_VU).ToArray();
                // .Value on a nullable field throws InvalidOperationException if any row lacks
                // ID_DV_TINH, DON_GIA_BH, UNIT_ID or LAST_UPDATED_BY. The catch then returns that
                // message, and the procedure is never called.
                var ID_DV_TINH = lstdichVu.Select(x => x.ID_DV_TINH.Value).ToArray();
                var DON_GIA_BH = lstdichVu.Select(x => x.DON_GIA_BH.Value).ToArray();
                var NGAY_AD_GIA_BH = lstdichVu.Select(x => x.NGAY_AD_GIA_BH).ToArray();
                var MA_NHOM = lstdichVu.Select(x => x.MA_NHOM).ToArray();
                var MA_LOAI = lstdichVu.Select(x => x.MA_LOAI).ToArray();
                var MA_TT = lstdichVu.Select(x => x.MA_TT).ToArray();
                var MA_QD = lstdichVu.Select(x => x.MA_QD).ToArray();
                var LANG_CODE = lstdichVu.Select(x => x.LANG_CODE).ToArray();
                var DOMAIN_CODE = lstdichVu.Select(x => x.DOMAIN_CODE).ToArray();
                var UNIT_ID = lstdichVu.Select(x => x.UNIT_ID.Value).ToArray();
                var LAST_UPDATED_BY = lstdichVu.Select(x => x.LAST_UPDATED_BY.Value).ToArray();
                var ENABLED_FLAG = lstdichVu.Select(x => x.ENABLED_FLAG).ToArray();
                // String and decimal arrays go through separate helpers. Each array's element type
                // must match the helper it is passed to.
                lstParam.Add(DatabaseOracle.CreateStringAssociativeArray("p_MA_DICH_VU", MA_DICH_VU, ParameterDirection.Input));
                lstParam.Add(DatabaseOracle.CreateStringAssociativeArray("p_TEN_DICH_VU", TEN_DICH_VU, ParameterDirection.Input));
                lstParam.Add(DatabaseOracle.CreateDecimalAssociativeArray("p_ID_DV_TINH", ID_DV_TINH, ParameterDirection.Input));
                lstParam.Add(DatabaseOracle.CreateDecimalAssociativeArray("p_DON_GIA_BH", DON_GIA_BH, ParameterDirection.Input));
                lstParam.Add(DatabaseOracle.CreateStringAssociativeArray("p_NGAY_AD_GIA_BH", NGAY_AD_GIA_BH, ParameterDirection.Input));
                lstParam.Add(DatabaseOracle.CreateStringAssociativeArray("p_MA_NHOM", MA_NHOM, ParameterDirection.Input));
                lstParam.Add(DatabaseOracle.CreateStringAssociativeArray("p_MA_LOAI", MA_LOAI, ParameterDirection.Input));
                lstParam.Add(DatabaseOracle.CreateStringAssociativeArray("p_MA_TT", MA_TT, ParameterDirection.Input));
                lstParam.Add(DatabaseOracle.CreateStringAssociativeArray("p_MA_QD", MA_QD, ParameterDirection.Input));
                lstParam.Add(DatabaseOracle.CreateStringAssociativeArray("p_LANG_CODE", LANG_CODE, ParameterDirection.Input));
                lstParam.Add(DatabaseOracle.CreateStringAssociativeArray("p_DOMAIN_CODE", DOMAIN_CODE, ParameterDirection.Input));
                lstParam.Add(DatabaseOracle.CreateDecimalAssociativeArray("p_UNIT_ID", UNIT_ID, ParameterDirection.Input));
                lstParam.Add(DatabaseOracle.CreateDecimalAssociativeArray("p_LAST_UPDATED_BY", LAST_UPDATED_BY, ParameterDirection.Input));
                lstParam.Add(DatabaseOracle.CreateStringAssociativeArray("p_ENABLED_FLAG", ENABLED_FLAG, ParameterDirection.Input));

                // Uses the same rule as the other writes: -1 means success, and any other count
                // returns the import failure message.
                int kq = DatabaseOracle.ExecuteProcNonQuery("HIDM_DICH_VU_PKG.PRC_HIDM_DICH_VU_KCB_IMPORT", lstParam);
                return kq == -1 ? "OK" : "Nhập thông tin từ excel thất bại !";
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return ex.Message;
            }
        }
    }
}
