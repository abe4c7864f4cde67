/*
 * Wraps the HIDM_DANH_MUC_PKG stored procedures for HIDM_LOAI_GIUONG records: a filtered read, a
 * single-record save, a batch delete by ID and a row-by-row import. Each static method builds its
 * own list of OracleParameter objects, whose names and types must match the procedure signature,
 * and passes it to DatabaseOracle. Apart from the class logger, no state is shared, so the methods
 * can be called in any order. Errors are caught and logged. The read then returns null, while the
 * write methods return the exception text, or "OK" on success.
 */
using System;
using System.Collections.Generic;

using HIS_v2.BO.Models;
using Oracle.ManagedDataAccess.Client;
using System.Data;
using DalmevexMES.Common.DBHelper;
using System.Reflection;
using log4net;

namespace HIS_v2.BO.HIDM
{
    public class LoaiGiuongController
    {
        /// <summary>
        /// The logger is keyed to the declaring type. Every catch block below passes only
        /// ex.Message, so log entries carry the message text and no stack trace.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Binds btnSearch to p_MA_TEN and hieuluc to p_ENABLED_FLAG. The procedure returns its
        /// rows through the ref cursor, which ExecuteProcToList maps onto HIDM_LOAI_GIUONG objects.
        /// </summary>
        public static IList<HIDM_LOAI_GIUONG> GetList(string btnSearch, string hieuluc)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                lstParam.Add(new OracleParameter { ParameterName = "p_MA_TEN", OracleDbType = OracleDbType.Varchar2, Value = btnSearch, Direction = ParameterDirection.Input });
                lstParam.Add(new OracleParameter { ParameterName = "p_ENABLED_FLAG", OracleDbType = OracleDbType.Varchar2, Value = hieuluc, Direction = ParameterDirection.Input });
                // The output cursor has no Value. The procedure fills it, and ExecuteProcToList
                // reads it to build the list.
                lstParam.Add(new OracleParameter { ParameterName = "p_OUT_DATA", OracleDbType = OracleDbType.RefCursor, Direction = ParameterDirection.Output });
                return DatabaseOracle.ExecuteProcToList<HIDM_LOAI_GIUONG>("HIDM_DANH_MUC_PKG.PRC_HIDM_LOAI_GIUONG_GET", lstParam);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                // On any exception the caller gets null instead of a list, so callers must check
                // for null before they iterate.
                return null;
            }
        }
        /// <summary>
        /// Sends every field of the model as an input to the UPDATE procedure in a single call. The
        /// ID is used again after the call to choose the wording of the failure message.
        /// </summary>
        public static string UpdateLoaiGiuong(HIDM_LOAI_GIUONG loaiGiuong)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                // An ID of 0 makes the failure message below read as an add instead of an update.
                lstParam.Add(new OracleParameter { ParameterName = "p_ID_LOAI_GIUONG", OracleDbType = OracleDbType.Decimal, Value = loaiGiuong.ID_LOAI_GIUONG, Direction = ParameterDirection.Input });
                lstParam.Add(new OracleParameter { ParameterName = "p_MA_DICH_VU", OracleDbType = OracleDbType.Varchar2, Value = loaiGiuong.MA_DICH_VU, Direction = ParameterDirection.Input });
                lstParam.Add(new OracleParameter { ParameterName = "p_TEN_DICH_VU", OracleDbType = OracleDbType.Varchar2, Value = loaiGiuong.TEN_DICH_VU, Direction = ParameterDirection.Input });
                lstParam.Add(new OracleParameter { ParameterName = "p_ID_DV_TINH", OracleDbType = OracleDbType.Decimal, Value = loaiGiuong.ID_DV_TINH, Direction = ParameterDirection.Input });
                // All price fields are bound as OracleDbType.Decimal, each from its own model
                // property. The values are not changed or checked here.
                lstParam.Add(new OracleParameter { ParameterName = "p_DON_GIA_BH", OracleDbType = OracleDbType.Decimal, Value = loaiGiuong.DON_GIA_BH, Direction = ParameterDirection.Input });
                lstParam.Add(new OracleParameter { ParameterName = "p_DON_GIA_BV", OracleDbType = OracleDbType.Decimal, Value = loaiGiuong.DON_GIA_BV, Direction = ParameterDirection.Input });
                lstParam.Add(new OracleParameter { ParameterName = "p_DON_GIA_BH_TT15", OracleDbType = OracleDbType.Decimal, Value = loaiGiuong.DON_GIA_BH_TT15, Direction = ParameterDirection.Input });
                lstParam.Add(new OracleParameter { ParameterName = "p_DON_GIA_BV_TT15", OracleDbType = OracleDbType.Decimal, Value = loaiGiuong.DON_GIA_BV_TT15, Direction = ParameterDirection.Input });
                lstParam.Add(new OracleParameter { ParameterName = "p_DON_GIA_KHAC", OracleDbType = OracleDbType.Decimal, Value = loaiGiuong.DON_GIA_KHAC, Direction = ParameterDirection.Input });
                lstParam.Add(new OracleParameter { ParameterName = "p_DON_GIA_BH_CU", OracleDbType = OracleDbType.Decimal, Value = loaiGiuong.DON_GIA_BH_CU, Direction = ParameterDirection.Input });
                lstParam.Add(new OracleParameter { ParameterName = "p_DON_GIA_BV_CU", OracleDbType = OracleDbType.Decimal, Value = loaiGiuong.DON_GIA_BV_CU, Direction = ParameterDirection.Input });
                lstParam.Add(new OracleParameter { ParameterName = "p_MA_NHOM", OracleDbType = OracleDbType.Varchar2, Value = loaiGiuong.MA_NHOM, Direction = ParameterDirection.Input });
                lstParam.Add(new OracleParameter { ParameterName = "p_TY_LE_BH", OracleDbType = OracleDbType.Decimal, Value = loaiGiuong.TY_LE_BH, Direction = ParameterDirection.Input });
                lstParam.Add(new OracleParameter { ParameterName = "p_MA_LOAI", OracleDbType = OracleDbType.Varchar2, Value = loaiGiuong.MA_LOAI, Direction = ParameterDirection.Input });
                lstParam.Add(new OracleParameter { ParameterName = "p_LOAI", OracleDbType = OracleDbType.Varchar2, Value = loaiGiuong.LOAI, Direction = ParameterDirection.Input });
                lstParam.Add(new OracleParameter { ParameterName = "p_LOAI_PHIEU", OracleDbType = OracleDbType.Varchar2, Value = loaiGiuong.LOAI_PHIEU, Direction = ParameterDirection.Input });
                lstParam.Add(new OracleParameter { ParameterName = "p_GHI_CHU", OracleDbType = OracleDbType.Varchar2, Value = loaiGiuong.GHI_CHU, Direction = ParameterDirection.Input });
                lstParam.Add(new OracleParameter { ParameterName = "p_MA_TT", OracleDbType = OracleDbType.Varchar2, Value = loaiGiuong.MA_TT, Direction = ParameterDirection.Input });
                lstParam.Add(new OracleParameter { ParameterName = "p_TEN_TT", OracleDbType = OracleDbType.Varchar2, Value = loaiGiuong.TEN_TT, Direction = ParameterDirection.Input });
                lstParam.Add(new OracleParameter { ParameterName = "p_MA_QD", OracleDbType = OracleDbType.Varchar2, Value = loaiGiuong.MA_QD, Direction = ParameterDirection.Input });
                lstParam.Add(new OracleParameter { ParameterName = "p_TEN_QD", OracleDbType = OracleDbType.Varchar2, Value = loaiGiuong.TEN_QD, Direction = ParameterDirection.Input });
                lstParam.Add(new OracleParameter { ParameterName = "p_LANG_CODE", OracleDbType = OracleDbType.Varchar2, Value = loaiGiuong.LANG_CODE, Direction = ParameterDirection.Input });
                lstParam.Add(new OracleParameter { ParameterName = "p_DOMAIN_CODE", OracleDbType = OracleDbType.Varchar2, Value = loaiGiuong.DOMAIN_CODE, Direction = ParameterDirection.Input });
                lstParam.Add(new OracleParameter { ParameterName = "p_UNIT_ID", OracleDbType = OracleDbType.Decimal, Value = loaiGiuong.UNIT_ID, Direction = ParameterDirection.Input });
                // The editor ID comes from the model, so the caller must set LAST_UPDATED_BY
                // before calling.
                lstParam.Add(new OracleParameter { ParameterName = "p_LAST_UPDATED_BY", OracleDbType = OracleDbType.Decimal, Value = loaiGiuong.LAST_UPDATED_BY, Direction = ParameterDirection.Input });
                lstParam.Add(new OracleParameter { ParameterName = "p_ENABLED_FLAG", OracleDbType = OracleDbType.Varchar2, Value = loaiGiuong.ENABLED_FLAG, Direction = ParameterDirection.Input });
                lstParam.Add(new OracleParameter { ParameterName = "p_DATA_SOURCE", OracleDbType = OracleDbType.Varchar2, Value = loaiGiuong.DATA_SOURCE, Direction = ParameterDirection.Input });
                lstParam.Add(new OracleParameter { ParameterName = "p_ID_DV_CAP_CHA", OracleDbType = OracleDbType.Decimal, Value = loaiGiuong.ID_DV_CAP_CHA, Direction = ParameterDirection.Input });
                lstParam.Add(new OracleParameter { ParameterName = "p_MA_NHOM_CHA", OracleDbType = OracleDbType.Varchar2, Value = loaiGiuong.MA_NHOM_CHA, Direction = ParameterDirection.Input });
                lstParam.Add(new OracleParameter { ParameterName = "p_MA_ANH_XA", OracleDbType = OracleDbType.Varchar2, Value = loaiGiuong.MA_ANH_XA, Direction = ParameterDirection.Input });
                lstParam.Add(new OracleParameter { ParameterName = "p_MA_TIEN_GIUONG", OracleDbType = OracleDbType.Varchar2, Value = loaiGiuong.MA_TIEN_GIUONG, Direction = ParameterDirection.Input });
                // ExecuteProcNonQuery's return value is the only success signal. The method does
                // not check whether the procedure changed a row.
                var result = DatabaseOracle.ExecuteProcNonQuery("HIDM_DANH_MUC_PKG.PRC_HIDM_LOAI_GIUONG_UPDATE", lstParam);
                // Only -1 counts as success. For example, a failed call with ID_LOAI_GIUONG 0
                // returns "Thêm mới loại giường thất bại !", and with ID 5 it returns "Cập nhật
                // thông tin loại giường thất bại !".
                return result == -1 ? "OK" : ((loaiGiuong.ID_LOAI_GIUONG == 0 ? "Thêm mới " : "Cập nhật thông tin ") + "loại giường thất bại !");
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                // Returns the raw exception text. Callers that compare the result with "OK" treat
                // it as a failure, the same as the fixed messages.
                return ex.Message;
            }
        }
        /// <summary>
        /// Deletes all the given IDs with one procedure call, so the caller gets one result for the
        /// whole batch and not one per ID.
        /// </summary>
        public static string DeleteQL(decimal[] id)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {

                // The whole decimal array goes into a single associative-array parameter. The
                // procedure receives the full ID list in one call.
                lstParam.Add(DatabaseOracle.CreateDecimalAssociativeArray("p_ID_LOAI_GIUONG", id, ParameterDirection.Input));
                var result = DatabaseOracle.ExecuteProcNonQuery("HIDM_DANH_MUC_PKG.PRC_HIDM_LOAI_GIUONG_DELETE", lstParam);
                // Any result other than -1 gives one generic message. It does not say which ID was
                // affected.
                return result == -1 ? "OK" : ("Xóa loại giường thất bại !");
            }
            catch (Exception ex)
            {                
                log.Error(ex.Message);
                return ex.Message;
            }
        }
        /// <summary>
        /// Calls the IMPORT procedure once per row, in list order, and sends the same deleteAll
        /// value each time. An empty list makes no call and returns "OK". A null list throws inside
        /// the try, so its exception message is returned.
        /// </summary>
        public static string ImportToDBLOAIGIUONG(List<HIDM_LOAI_GIUONG> lstdichVu, int deleteAll = 0)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                // An exception on any row ends the loop. Rows before it have already been sent to
                // the procedure and rows after it are never sent. The caller gets only the
                // exception message, with no row index.
                for (int i = 0; i < lstdichVu.Count; i++)
                {
                    // Each row needs a fresh parameter set.
                    lstParam.Clear();
                    // The import sends only a subset of the fields that UpdateLoaiGiuong binds,
                    // and no ID. The procedure therefore receives codes, names, prices and flags
                    // for each row but no key.
                    lstParam.Add(new OracleParameter { ParameterName = "p_MA_DICH_VU", OracleDbType = OracleDbType.Varchar2, Value = lstdichVu[i].MA_DICH_VU, Direction = ParameterDirection.Input });
                    lstParam.Add(new OracleParameter { ParameterName = "p_TEN_DICH_VU", OracleDbType = OracleDbType.Varchar2, Value = lstdichVu[i].TEN_DICH_VU, Direction = ParameterDirection.Input });
                    lstParam.Add(new OracleParameter { ParameterName = "p_DON_GIA_BH", OracleDbType = OracleDbType.Decimal, Value = lstdichVu[i].DON_GIA_BH, Direction = ParameterDirection.Input });
                    lstParam.Add(new OracleParameter { ParameterName = "p_DON_GIA_BV", OracleDbType = OracleDbType.Decimal, Value = lstdichVu[i].DON_GIA_BV, Direction = ParameterDirection.Input });
                    lstParam.Add(new OracleParameter { ParameterName = "p_DON_GIA_BH_TT15", OracleDbType = OracleDbType.Decimal, Value = lstdichVu[i].DON_GIA_BH_TT15, Direction = ParameterDirection.Input });
                    lstParam.Add(new OracleParameter { ParameterName = "p_DON_GIA_BV_TT15", OracleDbType = OracleDbType.Decimal, Value = lstdichVu[i].DON_GIA_BV_TT15, Direction = ParameterDirection.Input });
                    lstParam.Add(new OracleParameter { ParameterName = "p_LANG_CODE", OracleDbType = OracleDbType.Varchar2, Value = lstdichVu[i].LANG_CODE, Direction = ParameterDirection.Input });
                    lstParam.Add(new OracleParameter { ParameterName = "p_DOMAIN_CODE", OracleDbType = OracleDbType.Varchar2, Value = lstdichVu[i].DOMAIN_CODE, Direction = ParameterDirection.Input });
                    lstParam.Add(new OracleParameter { ParameterName = "p_UNIT_ID", OracleDbType = OracleDbType.Decimal, Value = lstdichVu[i].UNIT_ID, Direction = ParameterDirection.Input });
                    lstParam.Add(new OracleParameter { ParameterName = "p_LAST_UPDATED_BY", OracleDbType = OracleDbType.Decimal, Value = lstdichVu[i].LAST_UPDATED_BY, Direction = ParameterDirection.Input });
                    lstParam.Add(new OracleParameter { ParameterName = "P_TY_LE_BH", OracleDbType = OracleDbType.Decimal, Value = lstdichVu[i].TY_LE_BH, Direction = ParameterDirection.Input });
                    lstParam.Add(new OracleParameter { ParameterName = "P_MA_TIEN_GIUONG", OracleDbType = OracleDbType.Varchar2, Value = lstdichVu[i].MA_TIEN_GIUONG, Direction = ParameterDirection.Input });
                    lstParam.Add(new OracleParameter { ParameterName = "p_ID_DV_TINH", OracleDbType = OracleDbType.Decimal, Value = lstdichVu[i].ID_DV_TINH, Direction = ParameterDirection.Input });
                    // Here ENABLED_FLAG is bound as OracleDbType.Char, while UpdateLoaiGiuong
                    // binds it as Varchar2.
                    lstParam.Add(new OracleParameter { ParameterName = "p_ENABLED_FLAG", OracleDbType = OracleDbType.Char, Value = lstdichVu[i].ENABLED_FLAG, Direction = ParameterDirection.Input });
                    // deleteAll defaults to 0 and is sent unchanged with every row, so each call
                    // to the procedure sees the same value.
                    lstParam.Add(new OracleParameter { ParameterName = "p_DELETE_ALL", OracleDbType = OracleDbType.Decimal, Value = deleteAll, Direction = ParameterDirection.Input });
                    // The return value is ignored. Only an exception stops the import or changes
                    // its result.
                    DatabaseOracle.ExecuteProcNonQuery("HIDM_DANH_MUC_PKG.PRC_HIDM_LOAI_GIUONG_IMPORT", lstParam);
                }
                // "OK" means only that no row threw. It does not mean every row was written.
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
