/*
 * Maintains the ICD10 catalogue through Oracle stored procedures and reads ICD groups back as a
 * DataSet. UpdateICD10 and ImportToDB map record fields onto named input parameters and hand them
 * to DatabaseOracle. DeleteICD10 sends a whole id array in one call. NT_GET_hidm_icd10_nhom opens
 * its own connection from the configured string instead. The write methods return "OK" on success
 * and otherwise a message text, and they log exceptions instead of throwing, so callers must
 * compare the result with "OK". The only shared state is the static connection string and logger.
 */
using HIS_v2.BO.HIST;
using HIS_v2.BO.Models;
using HIS_v2.Common;
using Oracle.ManagedDataAccess.Client;
using System;
using System.Collections.Generic;
using System.Data;
using DalmevexMES.Common;
using DalmevexMES.Common.DBHelper;
using log4net;
using System.Configuration;
using OfficeOpenXml;

namespace HIS_v2.BO.HIDM
{    
    public class ICD10Controller
    {
        /// <summary>
        /// Read once when the type is initialised, from the appSettings key "connectionString"; in
        /// this class only NT_GET_hidm_icd10_nhom uses it directly.
        /// </summary>
        private static string oradb = ConfigurationManager.AppSettings["connectionString"];
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// The signed-in user, read from LoginController.userInfor on each use.
        /// </summary>
        private static HIST_USERS user { get { return LoginController.userInfor; } }

        #region 1. ICD10
        //cật nhật ICD10
        //trả về OK nếu thao tác thành công, MSG nếu gặp lỗi
        public static string UpdateICD10(HIDM_ICD10 icd)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                // Keep these parameters in the same order as the procedure's signature, because
                // ODP.NET commands bind by position unless BindByName is switched on.
                lstParam.Add(new OracleParameter("p_ID_DM", OracleDbType.Decimal, icd.ID_DM, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_MA_ICD", OracleDbType.Varchar2, icd.MA_ICD, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_TEN_ICD", OracleDbType.Varchar2, icd.TEN_ICD, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_GHI_CHU", OracleDbType.Varchar2, icd.GHI_CHU, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_BENH_THUONG_GAP", OracleDbType.Varchar2, icd.BENH_THUONG_GAP, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_BENH_DAI_NGAY", OracleDbType.Varchar2, icd.BENH_DAI_NGAY, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_BENH_MAN_TINH", OracleDbType.Varchar2, icd.BENH_MAN_TINH, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_MA_KHOA", OracleDbType.Varchar2, icd.MA_KHOA, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_NGOAI_DINH_SUAT", OracleDbType.Varchar2, icd.NGOAI_DINH_SUAT, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_GIOI_TINH", OracleDbType.Decimal, icd.GIOI_TINH, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_NHOM_BENH", OracleDbType.Varchar2, icd.NHOM_BENH, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_LANG_CODE", OracleDbType.Varchar2, icd.LANG_CODE, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_DOMAIN_CODE", OracleDbType.Varchar2, icd.DOMAIN_CODE, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_UNIT_ID", OracleDbType.Decimal, icd.UNIT_ID, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_LAST_UPDATED_BY", OracleDbType.Decimal, icd.LAST_UPDATED_BY, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ENABLED_FLAG", OracleDbType.Varchar2, icd.ENABLED_FLAG, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_DATA_SOURCE", OracleDbType.Varchar2, icd.DATA_SOURCE, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ID_ICD_CHUONG", OracleDbType.Decimal, icd.ID_ICD_CHUONG, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ID_ICD_NHOM", OracleDbType.Decimal, icd.ID_ICD_NHOM, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_MA_ICD_ANH_XA", OracleDbType.Varchar2, icd.MA_ICD_ANH_XA, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_BENH_YHCT", OracleDbType.Varchar2, icd.BENH_YHCT, ParameterDirection.Input));
                // The same procedure serves both insert and update; which case applies is
                // signalled only through p_ID_DM.
                var res = DatabaseOracle.ExecuteProcNonQuery("HIDM_DANH_MUC_PART2.PRC_HIDM_ICD10_UPDATE", lstParam);
                // Only -1 counts as success; any other result falls through to a failure message.
                if (res == -1) return "OK";
                // ID_DM picks the message: for example, a failing call with ID_DM = 0 returns the
                // add-failed text, while ID_DM = 15 returns the update-failed text.
                return icd.ID_DM != 0 ? "Cập nhật thông tin ICD10 thất bại !" : "Thêm mới ICD10 thất bại !";
            }
            catch (Exception ex)
            {
                // Only the message is logged, and the same text is returned, so a database error
                // reaches the caller as a plain string rather than an exception.
                log.Error(ex.Message);
                return ex.Message;
            }
        }

        public static string DeleteICD10(decimal[] id)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                // All ids go in a single associative-array parameter, so one round trip handles
                // any number of rows.
                lstParam.Add(DatabaseOracle.CreateDecimalAssociativeArray("p_ID_DM", id, ParameterDirection.Input));
                var res = DatabaseOracle.ExecuteProcNonQuery("HIDM_DANH_MUC_PART2.PRC_HIDM_ICD10_DELETE", lstParam);
                // The same -1 rule as UpdateICD10 decides success.
                return res == -1 ? "OK" : "Xóa ICD10 thất bại !";
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return ex.Message;
            }
        }

        #endregion

        #region 2. icd10 import
        /// <summary>
        /// Calls the import procedure once per record, in list order. An empty list makes no call
        /// and still returns "OK". An exception stops the loop at the failing record and returns
        /// its message, and the calls for earlier records have already run.
        /// </summary>
        public static string ImportToDB(List<HIDM_ICD10> lstdichVu, int deleteAll = 0)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                for (int i = 0; i < lstdichVu.Count; i++)
                {
                    // The parameter list is reused across iterations, so it must be cleared each
                    // time; otherwise each call would carry every earlier record's parameters
                    // again under duplicate names.
                    lstParam.Clear();
                    lstParam.Add(new OracleParameter("p_MA_ICD", OracleDbType.Varchar2, lstdichVu[i].MA_ICD, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_TEN_ICD", OracleDbType.Varchar2, lstdichVu[i].TEN_ICD, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_ID_ICD_NHOM", OracleDbType.Decimal, lstdichVu[i].ID_ICD_NHOM, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_UNIT_ID", OracleDbType.Decimal, lstdichVu[i].UNIT_ID, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_LAST_UPDATED_BY", OracleDbType.Decimal, lstdichVu[i].LAST_UPDATED_BY, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_DOMAIN_CODE", OracleDbType.Varchar2, lstdichVu[i].DOMAIN_CODE, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_LANG_CODE", OracleDbType.Varchar2, lstdichVu[i].LANG_CODE, ParameterDirection.Input));
                    // The flag fields are bound here as Char, whereas UpdateICD10 binds the same
                    // fields as Varchar2.
                    lstParam.Add(new OracleParameter("p_ENABLED_FLAG", OracleDbType.Char, lstdichVu[i].ENABLED_FLAG, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_BENH_MAN_TINH", OracleDbType.Char, lstdichVu[i].BENH_MAN_TINH, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_GHI_CHU", OracleDbType.Varchar2, lstdichVu[i].GHI_CHU, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_BENH_THUONG_GAP", OracleDbType.Char, lstdichVu[i].BENH_THUONG_GAP, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_NGOAI_DINH_SUAT", OracleDbType.Char, lstdichVu[i].NGOAI_DINH_SUAT, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_MA_KHOA", OracleDbType.Varchar2, lstdichVu[i].MA_KHOA, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_BENH_YHCT", OracleDbType.Char, lstdichVu[i].BENH_YHCT, ParameterDirection.Input));
                    // deleteAll goes unchanged with every record; for example, three records with
                    // deleteAll = 1 send 1 three times, and any meaning is left to the procedure.
                    lstParam.Add(new OracleParameter("p_DELETE_ALL", OracleDbType.Decimal, deleteAll, ParameterDirection.Input));
                    // The result is not checked, so only an exception marks a record as failed.
                    var res = DatabaseOracle.ExecuteProcNonQuery("HIDM_DICH_VU_PKG.HIDM_IDC_IMPORT", lstParam);
                }
                return "OK";
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return ex.Message;
            }
        }

        #endregion

        #region 3.Get nhom icd 
        /// <summary>
        /// Uses a dedicated connection instead of DatabaseOracle and returns whatever tables the
        /// procedure's ref cursor yields; maNhom is bound to OID_CHUONG.
        /// </summary>
        public static DataSet NT_GET_hidm_icd10_nhom(int maNhom)
        {
            OracleDataAdapter da = new OracleDataAdapter();
            DataSet ds = new DataSet();
            OracleConnection oCnn = new OracleConnection(oradb);
            try
            {
                // Connect to DB
                if (oCnn.State != ConnectionState.Open)
                {
                    // The connection was just created, so it is always closed at this point and
                    // this branch always runs.
                    oCnn.Open();
                }
                // Setup command
                da.SelectCommand = oCnn.CreateCommand();
                da.SelectCommand.CommandType = CommandType.StoredProcedure;
                da.SelectCommand.CommandText = "NT_GET_HIDM_ICD_NHOM";
                // The ref-cursor output is declared first to match positional binding; Fill reads
                // that cursor into a table of the DataSet.
                da.SelectCommand.Parameters.Add("CURPARAM", OracleDbType.RefCursor, null, ParameterDirection.Output);
                da.SelectCommand.Parameters.Add("OID_CHUONG", OracleDbType.Int32, maNhom, ParameterDirection.Input);


                da.Fill(ds);

                return ds;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                // On failure callers get an empty DataSet with no tables rather than null.
                return new DataSet();
            }
            finally
            {
                // Runs on both success and failure, after the return value has been computed, so
                // the connection is closed and the adapter disposed on every path.
                oCnn.Close();
                da.Dispose();
            }
        }
        #endregion

    }
}
