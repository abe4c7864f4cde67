/*
 * Wraps Oracle stored procedures for HIDM_NHA_CC records: saving one record, deleting a batch by
 * ID and importing a list row by row. Saving and deleting call HIDM_DANH_MUC_DUOC_PKG, while the
 * import calls HIDM_DANH_MUC_PKG. Each method builds a parameter list whose names and types must
 * match the procedure and passes it to DatabaseOracle. Write methods return "OK" on success.
 * Otherwise they return a fixed message or the logged exception text.
 */
using System;
using System.Collections.Generic;
using HIS_v2.BO.Models;
using Oracle.ManagedDataAccess.Client;
using System.Data;
using DalmevexMES.Common.DBHelper;
using System.Reflection;
using log4net;
using System.Data.SqlClient;

namespace HIS_v2.BO.HIDM
{
    public class NhaCCController
    {
        /// <summary>
        /// Logger for this class. The catch blocks log only the exception message.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The signed-in user, read from LoginController.userInfor on each use.
        /// </summary>
        private static HIS_v2.BO.Models.HIST_USERS user { get { return HIS_v2.BO.HIST.LoginController.userInfor; } }

        /// <summary>
        /// Sends all supplier fields as inputs to the UPDATE procedure in one call. The ID is
        /// checked afterwards only to word the failure message.
        /// </summary>
        public static string UpdateNhaCC(HIS_v2.BO.Models.HIDM_NHA_CC NHaCC)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                // ID_NHA_CC is both sent to the procedure and used below to choose the wording of
                // the failure message.
                lstParam.Add(new OracleParameter { ParameterName = "p_Id_Nha_Cc", OracleDbType = OracleDbType.Decimal, Value = NHaCC.ID_NHA_CC, Direction = ParameterDirection.Input });
                lstParam.Add(new OracleParameter { ParameterName = "p_MA_NHA_CC", OracleDbType = OracleDbType.Varchar2, Value = NHaCC.MA_NHA_CC, Direction = ParameterDirection.Input });
                lstParam.Add(new OracleParameter { ParameterName = "p_TEN_NHA_CC", OracleDbType = OracleDbType.Varchar2, Value = NHaCC.TEN_NHA_CC, Direction = ParameterDirection.Input });
                lstParam.Add(new OracleParameter { ParameterName = "p_LANG_CODE", OracleDbType = OracleDbType.Varchar2, Value = NHaCC.LANG_CODE, Direction = ParameterDirection.Input });
                lstParam.Add(new OracleParameter { ParameterName = "p_DOMAIN_CODE", OracleDbType = OracleDbType.Varchar2, Value = NHaCC.DOMAIN_CODE, Direction = ParameterDirection.Input });
                lstParam.Add(new OracleParameter { ParameterName = "p_UNIT_ID", OracleDbType = OracleDbType.Decimal, Value = NHaCC.UNIT_ID, Direction = ParameterDirection.Input });
                lstParam.Add(new OracleParameter { ParameterName = "p_ID_NUOC", OracleDbType = OracleDbType.Decimal, Value = NHaCC.ID_NUOC, Direction = ParameterDirection.Input });
                lstParam.Add(new OracleParameter { ParameterName = "p_ID_TINH_TP", OracleDbType = OracleDbType.Decimal, Value = NHaCC.ID_TINH_TP, Direction = ParameterDirection.Input });
                // The model's SO_TAI_KHOAN is bound as p_MSO_TAI_KHOAN here. The import below
                // binds the same field as p_SO_TAI_KHOAN, so each name must match its own
                // procedure.
                lstParam.Add(new OracleParameter { ParameterName = "p_MSO_TAI_KHOAN", OracleDbType = OracleDbType.Varchar2, Value = NHaCC.SO_TAI_KHOAN, Direction = ParameterDirection.Input });
                lstParam.Add(new OracleParameter { ParameterName = "p_MA_SO_THUE", OracleDbType = OracleDbType.Varchar2, Value = NHaCC.MA_SO_THUE, Direction = ParameterDirection.Input });
                lstParam.Add(new OracleParameter { ParameterName = "p_DIA_CHI", OracleDbType = OracleDbType.Varchar2, Value = NHaCC.DIA_CHI, Direction = ParameterDirection.Input });
                lstParam.Add(new OracleParameter { ParameterName = "p_SO_DT", OracleDbType = OracleDbType.Varchar2, Value = NHaCC.SO_DT, Direction = ParameterDirection.Input });
                lstParam.Add(new OracleParameter { ParameterName = "p_NGUOI_LH", OracleDbType = OracleDbType.Varchar2, Value = NHaCC.NGUOI_LH, Direction = ParameterDirection.Input });
                lstParam.Add(new OracleParameter { ParameterName = "p_GHI_CHU", OracleDbType = OracleDbType.Varchar2, Value = NHaCC.GHI_CHU, Direction = ParameterDirection.Input });
                lstParam.Add(new OracleParameter { ParameterName = "p_ENABLED_FLAG", OracleDbType = OracleDbType.Varchar2, Value = NHaCC.ENABLED_FLAG, Direction = ParameterDirection.Input });
                // UPDATED_BY comes from the model, so the caller must fill it in before calling.
                lstParam.Add(new OracleParameter { ParameterName = "p_UPDATED_BY", OracleDbType = OracleDbType.Decimal, Value = NHaCC.UPDATED_BY, Direction = ParameterDirection.Input });
                
                var result = DatabaseOracle.ExecuteProcNonQuery("HIDM_DANH_MUC_DUOC_PKG.PRC_HIDM_NHA_CC_UPDATE", lstParam);
                // Only -1 means success. Example: ID 0 failing gives "Thêm mới nhà cung cấp thất
                // bại !".
                return result == -1 ? "OK" : ((NHaCC.ID_NHA_CC == 0 ? "Thêm mới " : "Cập nhật thông tin ") + "nhà cung cấp thất bại !");
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                // The exception text is returned as the result. Callers treat any string other
                // than "OK" as a failure.
                return ex.Message;
            }
        }
        /// <summary>
        /// Deletes all the given supplier IDs with one procedure call, which gives a single result
        /// for the whole batch.
        /// </summary>
        public static string DeleteNhaCC(decimal[] id)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {

                // The full ID array is passed as one associative-array parameter and not as one
                // call per ID.
                lstParam.Add(DatabaseOracle.CreateDecimalAssociativeArray("p_ID_NHA_CC", id, ParameterDirection.Input));
                var result = DatabaseOracle.ExecuteProcNonQuery("HIDM_DANH_MUC_DUOC_PKG.PRC_HIDM_NHA_CC_DELETE", lstParam);
                // Any result other than -1 gives one generic message. It does not say which ID was
                // affected.
                return result == -1 ? "OK" : ("Xóa nhà cung cấp thất bại !");
            }
            catch (Exception ex)
            { 
                log.Error(ex.Message);
                return ex.Message;
            }
        }
        /// <summary>
        /// Calls the IMPORT procedure once per supplier row, in list order, with the same deleteAll
        /// value each time. An empty list makes no call and returns "OK".
        /// </summary>
        public static string ImportToDBNhaCC(List<HIS_v2.BO.Models.HIDM_NHA_CC> lstNhaCC, int deleteAll = 0)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                for (int i = 0; i < lstNhaCC.Count; i++)
                {
                    // The same list object is reused for every row. Without Clear, the second row
                    // would carry two sets of parameters with duplicate names.
                    lstParam.Clear();
                    lstParam.Add(new OracleParameter { ParameterName = "p_MA_NHA_CC", OracleDbType = OracleDbType.Varchar2, Value = lstNhaCC[i].MA_NHA_CC, Direction = ParameterDirection.Input });
                    lstParam.Add(new OracleParameter { ParameterName = "p_TEN_NHA_CC", OracleDbType = OracleDbType.Varchar2, Value = lstNhaCC[i].TEN_NHA_CC, Direction = ParameterDirection.Input });
                    lstParam.Add(new OracleParameter { ParameterName = "p_SO_TAI_KHOAN", OracleDbType = OracleDbType.Varchar2, Value = lstNhaCC[i].SO_TAI_KHOAN, Direction = ParameterDirection.Input });
                    lstParam.Add(new OracleParameter { ParameterName = "p_DIA_CHI", OracleDbType = OracleDbType.Varchar2, Value = lstNhaCC[i].DIA_CHI, Direction = ParameterDirection.Input });
                    lstParam.Add(new OracleParameter { ParameterName = "p_UNIT_ID", OracleDbType = OracleDbType.Decimal, Value = lstNhaCC[i].UNIT_ID, Direction = ParameterDirection.Input });
                    lstParam.Add(new OracleParameter { ParameterName = "p_UPDATED_BY", OracleDbType = OracleDbType.Decimal, Value = lstNhaCC[i].UPDATED_BY, Direction = ParameterDirection.Input });
                    lstParam.Add(new OracleParameter { ParameterName = "p_LANG_CODE", OracleDbType = OracleDbType.Varchar2, Value = lstNhaCC[i].LANG_CODE, Direction = ParameterDirection.Input });
                    lstParam.Add(new OracleParameter { ParameterName = "p_DOMAIN_CODE", OracleDbType = OracleDbType.Varchar2, Value = lstNhaCC[i].DOMAIN_CODE, Direction = ParameterDirection.Input });
                    // ENABLED_FLAG is bound as OracleDbType.Char here, while UpdateNhaCC binds it
                    // as Varchar2.
                    lstParam.Add(new OracleParameter { ParameterName = "p_ENABLED_FLAG", OracleDbType = OracleDbType.Char, Value = lstNhaCC[i].ENABLED_FLAG, Direction = ParameterDirection.Input });
                    lstParam.Add(new OracleParameter { ParameterName = "p_DELETE_ALL", OracleDbType = OracleDbType.Decimal, Value = deleteAll, Direction = ParameterDirection.Input });
                    // The return value is ignored. An exception on a row stops the loop, leaving
                    // the earlier rows already sent and the later rows unsent.
                    DatabaseOracle.ExecuteProcNonQuery("HIDM_DANH_MUC_PKG.PRC_HIDM_NHA_CC_IMPORT", lstParam);

                }
                // Reached only when no row threw. Per-row results are not checked.
                return "OK";

            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                // Returns the exception message without saying which row failed.
                return ex.Message;
            }
        }
    }
}
