/*
 * Sends HIDM_HOAT_CHAT edits, deletions and imports, and HIDM_DICH_VU_KCB imports, to Oracle
 * stored procedures through DatabaseOracle.ExecuteProcNonQuery. Each public static method builds
 * its own OracleParameter list from its input, runs one or more procedure calls and reports back
 * as a string. That string is "OK" on success, a fixed failure message, or the exception's message
 * after it has been logged. No method keeps data between calls, so they can be called in any
 * order.
 */
using HIS_v2.BO.HIST;
using HIS_v2.BO.Models;
using log4net;
using Oracle.ManagedDataAccess.Client;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using DalmevexMES.Common.DBHelper;

namespace HIS_v2.BO.HIDM
{
    public class HoatChatController
    {
        /// <summary>
        /// Shared by all methods; each catch block logs only ex.Message, not the exception object.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// The signed-in user, read from LoginController.userInfor on each use.
        /// </summary>
        private static HIST_USERS user { get { return LoginController.userInfor; } }

        /// <summary>
        /// Binds twelve scalar inputs from one HIDM_HOAT_CHAT and makes a single call to
        /// PRC_HIDM_HOAT_CHAT_UPDATE. Callers must compare the returned string with "OK", because
        /// failures come back as text rather than as exceptions.
        /// </summary>
        public static string UpdateHoatChat(HIDM_HOAT_CHAT hoatChat)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                lstParam.Add(new OracleParameter("p_ID_HOAT_CHAT", OracleDbType.Decimal, hoatChat.ID_HOAT_CHAT, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_MA_HC", OracleDbType.Varchar2, hoatChat.MA_HC, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_TEN_HC", OracleDbType.Varchar2, hoatChat.TEN_HC, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_LANG_CODE", OracleDbType.Varchar2, hoatChat.LANG_CODE, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_DOMAIN_CODE", OracleDbType.Varchar2, hoatChat.DOMAIN_CODE, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_UNIT_ID", OracleDbType.Decimal, hoatChat.UNIT_ID, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_NHOM", OracleDbType.Varchar2, hoatChat.NHOM, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_MA_ATC", OracleDbType.Varchar2, hoatChat.MA_ATC, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_MA_THONG_TU", OracleDbType.Varchar2, hoatChat.MA_THONG_TU, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_GHI_CHU", OracleDbType.Varchar2, hoatChat.GHI_CHU, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ENABLED_FLAG", OracleDbType.Varchar2, hoatChat.ENABLED_FLAG, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_UPDATED_BY", OracleDbType.Decimal, hoatChat.UPDATED_BY, ParameterDirection.Input));

                int result = DatabaseOracle.ExecuteProcNonQuery("HIDM_DANH_MUC_DUOC_PKG.PRC_HIDM_HOAT_CHAT_UPDATE", lstParam);
                // Only -1 is treated as success. On failure, ID_HOAT_CHAT picks the wording: with
                // ID 0 and any other result, the text is "Thêm mới hoạt chất thất bại !", while
                // with ID 5 it becomes "Cập nhật thông tin hoạt chất thất bại !".
                return result == -1 ? "OK" : (hoatChat.ID_HOAT_CHAT == 0 ? "Thêm mới " : "Cập nhật thông tin ") + "hoạt chất thất bại !";
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                // The exception is swallowed, so the caller receives its message in place of a
                // failure text and cannot tell the two apart except by content.
                return ex.Message;
            }
        }

        /// <summary>
        /// Deletes a batch in one procedure call by passing the whole id array as a single
        /// associative-array parameter, instead of looping per id.
        /// </summary>
        public static string DeleteHoatChat(decimal[] id)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                lstParam.Add(DatabaseOracle.CreateDecimalAssociativeArray("p_ID_HOAT_CHAT", id, ParameterDirection.Input));

                int result = DatabaseOracle.ExecuteProcNonQuery("HIDM_DANH_MUC_DUOC_PKG.PRC_HIDM_HOAT_CHAT_DELETE", lstParam);
                // As in UpdateHoatChat, only a result of -1 counts as success.
                return result == -1 ? "OK" : "Xóa hoạt chất thất bại !";
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return ex.Message;
            }
        }

        /// <summary>
        /// Turns the row list into parallel column arrays, one per field, so that position i in
        /// every array describes the i-th HIDM_DICH_VU_KCB. All rows then go to
        /// PRC_HIDM_DICH_VU_KCB_IMPORT in a single call.
        /// </summary>
        public static string ImportToDB(List<HIDM_DICH_VU_KCB> lstdichVu)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                var ma_dich_vu = lstdichVu.Select(x => x.MA_DICH_VU).ToArray();
                var ten_dich_vu = lstdichVu.Select(x => x.TEN_DICH_VU).ToArray();
                // Numeric fields are cast to decimal because the arrays are passed through
                // CreateDecimalAssociativeArray; the same cast is applied at the next line and to
                // UNIT_ID and LAST_UPDATED_BY.
                var id_dich_vu_tinh = lstdichVu.Select(x => (decimal)x.ID_DV_TINH).ToArray();
                var don_gia_bh = lstdichVu.Select(x => (decimal)x.DON_GIA_BH).ToArray();
                // NGAY_AD_GIA_BH goes through the string-array builder below, so the procedure
                // receives it as text.
                var ngay_ad_bh = lstdichVu.Select(x => x.NGAY_AD_GIA_BH).ToArray();
                var ma_nhom = lstdichVu.Select(x => x.MA_NHOM).ToArray();
                var ma_loai = lstdichVu.Select(x => x.MA_LOAI).ToArray();
                var ma_tt = lstdichVu.Select(x => x.MA_TT).ToArray();
                var ma_qd = lstdichVu.Select(x => x.MA_QD).ToArray();
                var lang_code = lstdichVu.Select(x => x.LANG_CODE).ToArray();
                var domain_code = lstdichVu.Select(x => x.DOMAIN_CODE).ToArray();
                var unit = lstdichVu.Select(x => (decimal)x.UNIT_ID).ToArray();
                var lastUpdatedBy = lstdichVu.Select(x => (decimal)x.LAST_UPDATED_BY).ToArray();
                var enableFlag = lstdichVu.Select(x => x.ENABLED_FLAG).ToArray();
                // Each column array is built from the same list in the same order, so all fourteen
                // arrays have equal length and stay aligned row by row.
                lstParam.Add(DatabaseOracle.CreateStringAssociativeArray("p_MA_DICH_VU", ma_dich_vu, ParameterDirection.Input));
                lstParam.Add(DatabaseOracle.CreateStringAssociativeArray("p_TEN_DICH_VU", ten_dich_vu, ParameterDirection.Input));
                lstParam.Add(DatabaseOracle.CreateDecimalAssociativeArray("p_ID_DV_TINH", id_dich_vu_tinh, ParameterDirection.Input));
                lstParam.Add(DatabaseOracle.CreateDecimalAssociativeArray("p_DON_GIA_BH", don_gia_bh, ParameterDirection.Input));
                lstParam.Add(DatabaseOracle.CreateStringAssociativeArray("p_NGAY_AD_GIA_BH", ngay_ad_bh, ParameterDirection.Input));
                lstParam.Add(DatabaseOracle.CreateStringAssociativeArray("p_MA_NHOM", ma_nhom, ParameterDirection.Input));
                lstParam.Add(DatabaseOracle.CreateStringAssociativeArray("p_MA_LOAI", ma_loai, ParameterDirection.Input));
                lstParam.Add(DatabaseOracle.CreateStringAssociativeArray("p_MA_TT", ma_tt, ParameterDirection.Input));
                lstParam.Add(DatabaseOracle.CreateStringAssociativeArray("p_MA_QD", ma_qd, ParameterDirection.Input));
                lstParam.Add(DatabaseOracle.CreateStringAssociativeArray("p_LANG_CODE", lang_code, ParameterDirection.Input));
                lstParam.Add(DatabaseOracle.CreateStringAssociativeArray("p_DOMAIN_CODE", domain_code, ParameterDirection.Input));
                lstParam.Add(DatabaseOracle.CreateDecimalAssociativeArray("p_UNIT_ID", unit, ParameterDirection.Input));
                lstParam.Add(DatabaseOracle.CreateDecimalAssociativeArray("p_LAST_UPDATED_BY", lastUpdatedBy, ParameterDirection.Input));
                lstParam.Add(DatabaseOracle.CreateStringAssociativeArray("p_ENABLED_FLAG", enableFlag, ParameterDirection.Input));

                int result = DatabaseOracle.ExecuteProcNonQuery("HIDM_DICH_VU_PKG.PRC_HIDM_DICH_VU_KCB_IMPORT", lstParam);
                // A result other than -1 yields one generic failure message for the whole batch,
                // with no indication of which row caused it.
                return result == -1 ? "OK" : "Nhập thông tin từ excel thất bại !";
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return ex.Message;
            }
        }

        /// <summary>
        /// Unlike ImportToDB, this sends the rows one procedure call at a time, with eleven scalar
        /// parameters per call. An empty list makes no calls and still returns "OK".
        /// </summary>
        public static string ImportToDBHoatChat(List<HIDM_HOAT_CHAT> lstHoatChat,int deleteAll = 0)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {

                for (int i = 0; i < lstHoatChat.Count; i++)
                {
                    // The list is reused for every row, so it is cleared on each pass. Without
                    // this, each call would carry the previous rows' parameters as well.
                    lstParam.Clear();
                    lstParam.Add(new OracleParameter("p_MA_HC", OracleDbType.Varchar2, lstHoatChat[i].MA_HC, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_TEN_HC", OracleDbType.Varchar2, lstHoatChat[i].TEN_HC, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_MA_ATC", OracleDbType.Varchar2, lstHoatChat[i].MA_ATC, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_NHOM", OracleDbType.Varchar2, lstHoatChat[i].NHOM, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_MA_THONG_TU", OracleDbType.Varchar2, lstHoatChat[i].MA_THONG_TU, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_UNIT_ID", OracleDbType.Decimal, lstHoatChat[i].UNIT_ID, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_UPDATED_BY", OracleDbType.Decimal, lstHoatChat[i].UPDATED_BY, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_LANG_CODE", OracleDbType.Varchar2, lstHoatChat[i].LANG_CODE, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_DOMAIN_CODE", OracleDbType.Varchar2, lstHoatChat[i].DOMAIN_CODE, ParameterDirection.Input));
                    // ENABLED_FLAG is bound as OracleDbType.Char here, whereas UpdateHoatChat
                    // binds it as Varchar2.
                    lstParam.Add(new OracleParameter("p_ENABLED_FLAG", OracleDbType.Char, lstHoatChat[i].ENABLED_FLAG, ParameterDirection.Input));
                    // The same deleteAll value (default 0) is sent with every row, not just the
                    // first, so whatever the procedure does with it is applied on each of the
                    // calls.
                    lstParam.Add(new OracleParameter("p_DELETE_ALL", OracleDbType.Decimal, deleteAll, ParameterDirection.Input));

                    // The return value is discarded, so the loop only stops when a call throws. In
                    // that case the earlier rows have already been passed to the procedure and the
                    // later ones are not sent.
                    DatabaseOracle.ExecuteProcNonQuery("HIDM_DANH_MUC_PKG.PRC_HIDM_HOAT_CHAT_IMPORT", lstParam);
                }
                // Reached only when no call threw, which means "OK" here does not reflect each
                // call's result.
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
