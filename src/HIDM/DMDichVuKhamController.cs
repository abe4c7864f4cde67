/*
 * Reads, saves and deletes examination-service catalogue rows by calling stored procedures in the
 * HIDM_DANH_MUC_PART2 package through DatabaseOracle. Each method builds a fresh OracleParameter
 * list, runs one procedure and turns the outcome into either a typed list or a status string. The
 * calls share no state except the logger, so they can be made in any order. Errors are logged and
 * absorbed: the read falls back to an empty list, and the writes return the exception text in
 * place of "OK".
 */
using HIS_v2.BO.Models;
using System;
using System.Collections.Generic;
using System.Reflection;
using Oracle.ManagedDataAccess.Client;
using System.Data;
using DalmevexMES.Common.DBHelper;
using HIS_v2.BO.HIST;

namespace HIS_v2.BO.HIDM
{
    public class DMDichVuKhamController
    {
        /// <summary>
        /// One logger for the class, named after the declaring type found through reflection, so
        /// log lines from every method here carry this class name.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// The signed-in user, read from LoginController.userInfor on each use.
        /// </summary>
        private static HIST_USERS user { get { return LoginController.userInfor; } }

        /// <summary>
        /// Returns every row the GET procedure yields, mapped by ExecuteProcToList onto
        /// HIDM_DICH_VU_KHAM; takes no filter.
        /// </summary>
        public static IList<HIDM_DICH_VU_KHAM> LoadDichVu()
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                // The only parameter is an output ref cursor with a null starting value; the
                // procedure fills it and the helper reads the rows from it.
                lstParam.Add(new OracleParameter("p_OUT_DATA", OracleDbType.RefCursor, (object)null, ParameterDirection.Output));
                return DatabaseOracle.ExecuteProcToList<HIDM_DICH_VU_KHAM>("HIDM_DANH_MUC_PART2.PRC_HIDM_DICH_VU_KHAM_GET", lstParam);
            }
            catch (Exception err)
            {
                log.Error(err.Message);
                // An empty list comes back both when the procedure returns no rows and when it
                // fails, so callers cannot tell the two apart without the log.
                return new List<HIDM_DICH_VU_KHAM>();
            }
        }
        /// <summary>
        /// Sends the whole record to the UPDATE procedure and returns "OK" on success or a message
        /// string otherwise, so callers must compare against "OK" rather than expect an exception.
        /// </summary>
        public static string UpdateDichVu(HIDM_DICH_VU_KHAM dichVu)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                // ID_DICH_VU is sent as given; the message chosen at the end treats 0 as a new
                // record and any other value as an edit of an existing one.
                lstParam.Add(new OracleParameter("p_ID_DICH_VU", OracleDbType.Decimal, dichVu.ID_DICH_VU, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_MA_DICH_VU", OracleDbType.Varchar2, dichVu.MA_DICH_VU, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_TEN_DICH_VU", OracleDbType.Varchar2, dichVu.TEN_DICH_VU, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_TRONG_DMBH", OracleDbType.Varchar2, dichVu.TRONG_DMBH, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_MA_NHOM", OracleDbType.Varchar2, dichVu.MA_NHOM, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_TEN_TAT", OracleDbType.Varchar2, dichVu.TEN_TAT, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_TEN_KHONG_DAU", OracleDbType.Varchar2, dichVu.TEN_KHONG_DAU, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_MA_LOAI", OracleDbType.Varchar2, dichVu.MA_LOAI, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_LOAI", OracleDbType.Varchar2, dichVu.LOAI, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_LOAI_PHIEU", OracleDbType.Varchar2, dichVu.LOAI_PHIEU, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_GHI_CHU", OracleDbType.Varchar2, dichVu.GHI_CHU, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_LANG_CODE", OracleDbType.Varchar2, dichVu.LANG_CODE, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_DOMAIN_CODE", OracleDbType.Varchar2, dichVu.DOMAIN_CODE, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_UNIT_ID", OracleDbType.Decimal, dichVu.UNIT_ID, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_LAST_UPDATE_DATE", OracleDbType.Date, dichVu.LAST_UPDATE_DATE, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_LAST_UPDATED_BY", OracleDbType.Decimal, dichVu.LAST_UPDATED_BY, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ENABLED_FLAG", OracleDbType.Varchar2, dichVu.ENABLED_FLAG, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_DATA_SOURCE", OracleDbType.Varchar2, dichVu.DATA_SOURCE, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ID_DV_CAP_CHA", OracleDbType.Decimal, dichVu.ID_DV_CAP_CHA, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ID_DV_TINH", OracleDbType.Decimal, dichVu.ID_DV_TINH, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_DON_GIA_BH", OracleDbType.Decimal, dichVu.DON_GIA_BH, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_DON_GIA_BV", OracleDbType.Decimal, dichVu.DON_GIA_BV, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_DON_GIA_KHAC", OracleDbType.Decimal, dichVu.DON_GIA_KHAC, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_NGAY_AD_GIA_BH", OracleDbType.Varchar2, dichVu.NGAY_AD_GIA_BH, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_NGAY_AD_GIA_BV", OracleDbType.Varchar2, dichVu.NGAY_AD_GIA_BV, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_DON_GIA_BH_CU", OracleDbType.Decimal, dichVu.DON_GIA_BH_CU, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_DON_GIA_BV_CU", OracleDbType.Decimal, dichVu.DON_GIA_BV_CU, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_TY_LE_BH", OracleDbType.Decimal, dichVu.TY_LE_BH, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_MA_ANH_XA", OracleDbType.Varchar2, dichVu.MA_ANH_XA, ParameterDirection.Input));
                // The helper's integer result decides the outcome: only -1 counts as success.
                int err = DatabaseOracle.ExecuteProcNonQuery("HIDM_DANH_MUC_PART2.PRC_HIDM_DICH_VU_KHAM_UPDATE", lstParam);
                // Example: ID_DICH_VU 0 with a result of 1 gives "Thêm mới dịch vụ khám thất bại
                // !", while ID_DICH_VU 12 with the same result gives "Cập nhật thông tin dịch vụ
                // khám thất bại !".
                return err == -1 ? "OK" : (dichVu.ID_DICH_VU == 0 ? "Thêm mới " : "Cập nhật thông tin ") + "dịch vụ khám thất bại !";
            }
            catch (Exception err)
            {
                log.Error(err.Message);
                // The raw exception message is returned to the caller, so it can be shown in place
                // of the fixed failure text.
                return err.Message;
            }
        }
        /// <summary>
        /// Deletes all given IDs with a single procedure call instead of one call per ID.
        /// </summary>
        public static string DeleteDichVu(decimal[] id)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                // The IDs travel as one decimal associative array, so the whole batch reaches the
                // procedure in one round trip.
                lstParam.Add(DatabaseOracle.CreateDecimalAssociativeArray("p_ID_DICH_VU", id, ParameterDirection.Input));
                int err = DatabaseOracle.ExecuteProcNonQuery("HIDM_DANH_MUC_PART2.PRC_HIDM_DICH_VU_KHAM_DELETE", lstParam);
                // As with the update, only a result of -1 counts as success; any other value gives
                // one generic failure message for the whole batch.
                return err == -1 ? "OK" : "Xóa dịch vụ thất bại !";
            }
            catch (Exception err)
            {
                log.Error(err.Message);
                return err.Message;
            }
        }
    }
}
