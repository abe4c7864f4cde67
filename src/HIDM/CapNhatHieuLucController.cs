/*
 * Sends a batch of row ids and a single value to one stored procedure per catalog in the Oracle
 * package HIDM_DANH_MUC_PART2, with one public static method per procedure. Every method follows
 * the same steps: it builds an input parameter list, wraps the ids as an associative array, adds
 * the value as a second input and runs the procedure without reading any result. On any exception
 * it logs the message and rethrows. Apart from the logger, the class keeps no state of its own
 * between calls. Two methods use different types: GOI_KTC_UPDATE takes string ids, and
 * DOI_TUONG_UPDATE takes string ids and a decimal value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DalmevexMES.Common.DBHelper;
using Oracle.ManagedDataAccess.Client;
namespace HIS_v2.BO.HIDM
{
    /// <summary>
    /// All members are static, and no method returns a value. A caller learns that an update failed
    /// only from the exception rethrown after logging.
    /// </summary>
    public class CapNhatHieuLucController
    {
        
        /// <summary>
        /// One logger is shared by every method and named after this class. The type is resolved by
        /// reflection during static initialization, so the logger name follows the class if it is
        /// renamed or moved.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// The signed-in user, read from LoginController.userInfor on each use.
        /// </summary>
        static Models.HIST_USERS user { get { return HIST.LoginController.userInfor; } }

        /// <summary>
        /// Updates rows through PRC_HIDM_DICH_VU_KCB_UPDATE_HL. The id array becomes the p_IDs
        /// associative array and hl is bound as VARCHAR2 p_HL. Success means only that no exception
        /// reached the caller.
        /// </summary>
        public static void DICH_VU_KHAM_Update(decimal[] id, string hl)
        {
            // The list is local to each call, so concurrent calls never share parameter objects.
            List<OracleParameter> lstParam = new List<OracleParameter>();
            // Everything that can fail sits inside the try, including reading id.Length, so the
            // catch handles argument errors and database errors alike.
            try
            {
                // If id is null, id.Length throws a NullReferenceException here, before any
                // database work, and it is logged and rethrown like a database error.
                string ids = (id.Length > 0) ? string.Join(",", id) : "";
                // The whole array travels as one associative-array parameter, so a batch of N ids
                // costs one procedure call rather than N calls.
                lstParam.Add(DatabaseOracle.CreateDecimalAssociativeArray("p_IDs", id, System.Data.ParameterDirection.Input));
                // The value is bound as text with no checks on this side, so whatever values the
                // column accepts are decided inside the procedure.
                lstParam.Add(new OracleParameter("p_HL", OracleDbType.Varchar2, hl, System.Data.ParameterDirection.Input));

                // The procedure runs exactly once per method call. The helper's return value is
                // discarded, so a procedure call that changes no rows still looks like success to
                // the caller.
                DatabaseOracle.ExecuteProcNonQuery("HIDM_DANH_MUC_PART2.PRC_HIDM_DICH_VU_KCB_UPDATE_HL", lstParam);
            }
            catch (Exception ex)
            {
                // Only the message is logged, without the ids or the value, so the log line alone
                // does not show which rows were involved.
                log.Error(ex.Message);
                // The exception is passed on after logging so that callers still see the failure.
                // Every method in the class repeats this pattern.
                throw ex;
            } 
        }

        /// <summary>
        /// Follows the same steps as DICH_VU_KHAM_Update and sends decimal ids and a text value to
        /// PRC_HIDM_BENH_VIEN_UPDATE_HL.
        /// </summary>
        public static void BENH_VIEN_Update(decimal[] id, string hl)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                string ids = (id.Length > 0) ? string.Join(",", id) : "";
                lstParam.Add(DatabaseOracle.CreateDecimalAssociativeArray("p_IDs", id, System.Data.ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_HL", OracleDbType.Varchar2, hl, System.Data.ParameterDirection.Input));

                DatabaseOracle.ExecuteProcNonQuery("HIDM_DANH_MUC_PART2.PRC_HIDM_BENH_VIEN_UPDATE_HL", lstParam);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Calls PRC_HIDM_ICD_CHUONG_UPDATE_HL, whose name lacks the 10 that the method name
        /// carries. The ids are decimals.
        /// </summary>
        public static void ICD10_CHUONG_Update(decimal[] id, string hl)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                string ids = (id.Length > 0) ? string.Join(",", id) : "";
                lstParam.Add(DatabaseOracle.CreateDecimalAssociativeArray("p_IDs", id, System.Data.ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_HL", OracleDbType.Varchar2, hl, System.Data.ParameterDirection.Input));

                DatabaseOracle.ExecuteProcNonQuery("HIDM_DANH_MUC_PART2.PRC_HIDM_ICD_CHUONG_UPDATE_HL", lstParam);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Sends decimal ids and a text value to PRC_HIDM_BENH_NHAN_UPDATE_HL in a single call.
        /// </summary>
        public static void BENH_NHAN_UPDATE(decimal[] id, string hl)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                string ids = (id.Length > 0) ? string.Join(",", id) : "";
                lstParam.Add(DatabaseOracle.CreateDecimalAssociativeArray("p_IDs", id, System.Data.ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_HL", OracleDbType.Varchar2, hl, System.Data.ParameterDirection.Input));

                DatabaseOracle.ExecuteProcNonQuery("HIDM_DANH_MUC_PART2.PRC_HIDM_BENH_NHAN_UPDATE_HL", lstParam);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Sends decimal ids and a text value to PRC_HIDM_FLEX_VALUES_UPDATE_HL.
        /// </summary>
        public static void FLEX_VALUES_UPDATE(decimal[] id, string hl)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                string ids = (id.Length > 0) ? string.Join(",", id) : "";
                lstParam.Add(DatabaseOracle.CreateDecimalAssociativeArray("p_IDs", id, System.Data.ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_HL", OracleDbType.Varchar2, hl, System.Data.ParameterDirection.Input));

                DatabaseOracle.ExecuteProcNonQuery("HIDM_DANH_MUC_PART2.PRC_HIDM_FLEX_VALUES_UPDATE_HL", lstParam);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Unlike most methods here, this one takes string ids, so the procedure receives text keys
        /// rather than numbers. The value is still text.
        /// </summary>
        public static void GOI_KTC_UPDATE(string[] id, string hl)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                string ids = (id.Length > 0) ? string.Join(",", id) : "";
                // The string counterpart of the decimal helper used elsewhere, so p_IDs reaches
                // PRC_HIDM_GOI_KTC_UPDATE_HL as an array of text keys.
                lstParam.Add(DatabaseOracle.CreateStringAssociativeArray("p_IDs", id, System.Data.ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_HL", OracleDbType.Varchar2, hl, System.Data.ParameterDirection.Input));

                DatabaseOracle.ExecuteProcNonQuery("HIDM_DANH_MUC_PART2.PRC_HIDM_GOI_KTC_UPDATE_HL", lstParam);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// The method name does not match the procedure it calls, PRC_HIDM_QL_BHYT_UPDATE_HL, so
        /// trace it in the database by that procedure name.
        /// </summary>
        public static void QUYEN_LOI_UPDATE(decimal[] id, string hl)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                string ids = (id.Length > 0) ? string.Join(",", id) : "";
                lstParam.Add(DatabaseOracle.CreateDecimalAssociativeArray("p_IDs", id, System.Data.ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_HL", OracleDbType.Varchar2, hl, System.Data.ParameterDirection.Input));

                DatabaseOracle.ExecuteProcNonQuery("HIDM_DANH_MUC_PART2.PRC_HIDM_QL_BHYT_UPDATE_HL", lstParam);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// This is the only method whose value is numeric. Its ids are strings and hl is a decimal,
        /// the reverse of the types every other decimal-id method uses.
        /// </summary>
        public static void DOI_TUONG_UPDATE(string[] id, decimal hl)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                string ids = (id.Length > 0) ? string.Join(",", id) : "";
                lstParam.Add(DatabaseOracle.CreateStringAssociativeArray("p_IDs", id, System.Data.ParameterDirection.Input));
                // Bound as OracleDbType.Decimal to match the decimal argument, so a caller holding
                // text must convert it before calling.
                lstParam.Add(new OracleParameter("p_HL", OracleDbType.Decimal, hl, System.Data.ParameterDirection.Input));

                DatabaseOracle.ExecuteProcNonQuery("HIDM_DANH_MUC_PART2.PRC_HIDM_DOI_TUONG_UPDATE_HL", lstParam);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Sends decimal ids and a text value to PRC_HIDM_DVT_UPDATE_HL, the shortened procedure
        /// name used for this catalog.
        /// </summary>
        public static void DON_VI_TINH_UPDATE(decimal[] id, string hl)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                string ids = (id.Length > 0) ? string.Join(",", id) : "";
                lstParam.Add(DatabaseOracle.CreateDecimalAssociativeArray("p_IDs", id, System.Data.ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_HL", OracleDbType.Varchar2, hl, System.Data.ParameterDirection.Input));

                DatabaseOracle.ExecuteProcNonQuery("HIDM_DANH_MUC_PART2.PRC_HIDM_DVT_UPDATE_HL", lstParam);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Sends decimal ids and a text value to PRC_HIDM_DUOC_UPDATE_HL.
        /// </summary>
        public static void DUOC_UPDATE(decimal[] id, string hl)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                string ids = (id.Length > 0) ? string.Join(",", id) : "";
                lstParam.Add(DatabaseOracle.CreateDecimalAssociativeArray("p_IDs", id, System.Data.ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_HL", OracleDbType.Varchar2, hl, System.Data.ParameterDirection.Input));

                DatabaseOracle.ExecuteProcNonQuery("HIDM_DANH_MUC_PART2.PRC_HIDM_DUOC_UPDATE_HL", lstParam);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Calls PRC_HIDM_GIUONG_DT_UPDATE_HL, whose name carries a DT suffix that the method name
        /// lacks. It is a different procedure from the one LOAI_GIUONG_UPDATE calls.
        /// </summary>
        public static void HIDM_GIUONG_UPDATE(decimal[] id, string hl)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                string ids = (id.Length > 0) ? string.Join(",", id) : "";
                lstParam.Add(DatabaseOracle.CreateDecimalAssociativeArray("p_IDs", id, System.Data.ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_HL", OracleDbType.Varchar2, hl, System.Data.ParameterDirection.Input));

                DatabaseOracle.ExecuteProcNonQuery("HIDM_DANH_MUC_PART2.PRC_HIDM_GIUONG_DT_UPDATE_HL", lstParam);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Sends decimal ids and a text value to PRC_HIDM_HANG_SX_UPDATE_HL.
        /// </summary>
        public static void HANG_SX_UPDATE(decimal[] id, string hl)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                string ids = (id.Length > 0) ? string.Join(",", id) : "";
                lstParam.Add(DatabaseOracle.CreateDecimalAssociativeArray("p_IDs", id, System.Data.ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_HL", OracleDbType.Varchar2, hl, System.Data.ParameterDirection.Input));

                DatabaseOracle.ExecuteProcNonQuery("HIDM_DANH_MUC_PART2.PRC_HIDM_HANG_SX_UPDATE_HL", lstParam);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Sends decimal ids and a text value to PRC_HIDM_HOAT_CHAT_UPDATE_HL.
        /// </summary>
        public static void HOAT_CHAT_UPDATE(decimal[] id, string hl)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                string ids = (id.Length > 0) ? string.Join(",", id) : "";
                lstParam.Add(DatabaseOracle.CreateDecimalAssociativeArray("p_IDs", id, System.Data.ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_HL", OracleDbType.Varchar2, hl, System.Data.ParameterDirection.Input));

                DatabaseOracle.ExecuteProcNonQuery("HIDM_DANH_MUC_PART2.PRC_HIDM_HOAT_CHAT_UPDATE_HL", lstParam);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Targets PRC_HIDM_ICD10_UPDATE_HL, which is separate from the procedures behind
        /// ICD10_CHUONG_Update and ICD10_NHOM_UPDATE.
        /// </summary>
        public static void ICD10_UPDATE(decimal[] id, string hl)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                string ids = (id.Length > 0) ? string.Join(",", id) : "";
                lstParam.Add(DatabaseOracle.CreateDecimalAssociativeArray("p_IDs", id, System.Data.ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_HL", OracleDbType.Varchar2, hl, System.Data.ParameterDirection.Input));

                DatabaseOracle.ExecuteProcNonQuery("HIDM_DANH_MUC_PART2.PRC_HIDM_ICD10_UPDATE_HL", lstParam);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Sends decimal ids and a text value to PRC_HIDM_KHOA_PHONG_UPDATE_HL.
        /// </summary>
        public static void KHOA_PHONG_UPDATE(decimal[] id, string hl)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                string ids = (id.Length > 0) ? string.Join(",", id) : "";
                lstParam.Add(DatabaseOracle.CreateDecimalAssociativeArray("p_IDs", id, System.Data.ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_HL", OracleDbType.Varchar2, hl, System.Data.ParameterDirection.Input));

                DatabaseOracle.ExecuteProcNonQuery("HIDM_DANH_MUC_PART2.PRC_HIDM_KHOA_PHONG_UPDATE_HL", lstParam);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Calls PRC_HIDM_LOAI_GIUONG_UPDATE_HL, which is separate from the procedure behind
        /// HIDM_GIUONG_UPDATE even though the names overlap.
        /// </summary>
        public static void LOAI_GIUONG_UPDATE(decimal[] id, string hl)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                string ids = (id.Length > 0) ? string.Join(",", id) : "";
                lstParam.Add(DatabaseOracle.CreateDecimalAssociativeArray("p_IDs", id, System.Data.ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_HL", OracleDbType.Varchar2, hl, System.Data.ParameterDirection.Input));

                DatabaseOracle.ExecuteProcNonQuery("HIDM_DANH_MUC_PART2.PRC_HIDM_LOAI_GIUONG_UPDATE_HL", lstParam);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Sends decimal ids and a text value to PRC_HIDM_NHA_CC_UPDATE_HL.
        /// </summary>
        public static void NHA_CC_UPDATE(decimal[] id, string hl)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                string ids = (id.Length > 0) ? string.Join(",", id) : "";
                lstParam.Add(DatabaseOracle.CreateDecimalAssociativeArray("p_IDs", id, System.Data.ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_HL", OracleDbType.Varchar2, hl, System.Data.ParameterDirection.Input));

                DatabaseOracle.ExecuteProcNonQuery("HIDM_DANH_MUC_PART2.PRC_HIDM_NHA_CC_UPDATE_HL", lstParam);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Sends decimal ids and a text value to PRC_HIDM_ICD10_NHOM_UPDATE_HL.
        /// </summary>
        public static void ICD10_NHOM_UPDATE(decimal[] id, string hl)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                string ids = (id.Length > 0) ? string.Join(",", id) : "";
                lstParam.Add(DatabaseOracle.CreateDecimalAssociativeArray("p_IDs", id, System.Data.ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_HL", OracleDbType.Varchar2, hl, System.Data.ParameterDirection.Input));

                DatabaseOracle.ExecuteProcNonQuery("HIDM_DANH_MUC_PART2.PRC_HIDM_ICD10_NHOM_UPDATE_HL", lstParam);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Sends decimal ids and a text value to PRC_HIDM_QUAN_NHAN_UPDATE_HL.
        /// </summary>
        public static void QUAN_NHAN_UPDATE(decimal[] id, string hl)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                string ids = (id.Length > 0) ? string.Join(",", id) : "";
                lstParam.Add(DatabaseOracle.CreateDecimalAssociativeArray("p_IDs", id, System.Data.ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_HL", OracleDbType.Varchar2, hl, System.Data.ParameterDirection.Input));

                DatabaseOracle.ExecuteProcNonQuery("HIDM_DANH_MUC_PART2.PRC_HIDM_QUAN_NHAN_UPDATE_HL", lstParam);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Sends decimal ids and a text value to PRC_HIDM_NUOC_SX_UPDATE_HL.
        /// </summary>
        public static void NUOC_SX_UPDATE(decimal[] id, string hl)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                string ids = (id.Length > 0) ? string.Join(",", id) : "";
                lstParam.Add(DatabaseOracle.CreateDecimalAssociativeArray("p_IDs", id, System.Data.ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_HL", OracleDbType.Varchar2, hl, System.Data.ParameterDirection.Input));

                DatabaseOracle.ExecuteProcNonQuery("HIDM_DANH_MUC_PART2.PRC_HIDM_NUOC_SX_UPDATE_HL", lstParam);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Sends decimal ids and a text value to PRC_HIDM_VAN_CHUYEN_UPDATE_HL.
        /// </summary>
        public static void VAN_CHUYEN_UPDATE(decimal[] id, string hl)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                string ids = (id.Length > 0) ? string.Join(",", id) : "";
                lstParam.Add(DatabaseOracle.CreateDecimalAssociativeArray("p_IDs", id, System.Data.ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_HL", OracleDbType.Varchar2, hl, System.Data.ParameterDirection.Input));

                DatabaseOracle.ExecuteProcNonQuery("HIDM_DANH_MUC_PART2.PRC_HIDM_VAN_CHUYEN_UPDATE_HL", lstParam);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Sends decimal ids and a text value to PRC_HIDM_DVHC_UPDATE_HL, with the same shape as
        /// the other decimal-id methods.
        /// </summary>
        public static void DVHC_UPDATE(decimal[] id, string hl)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                string ids = (id.Length > 0) ? string.Join(",", id) : "";
                lstParam.Add(DatabaseOracle.CreateDecimalAssociativeArray("p_IDs", id, System.Data.ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_HL", OracleDbType.Varchar2, hl, System.Data.ParameterDirection.Input));

                DatabaseOracle.ExecuteProcNonQuery("HIDM_DANH_MUC_PART2.PRC_HIDM_DVHC_UPDATE_HL", lstParam);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                throw ex;
            }
        }
    }
}
