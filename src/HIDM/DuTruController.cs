/*
 * Saves, rebuilds and deletes slips and their detail lines through stored procedures in the
 * HIKH_DU_TRU_PKG Oracle package. Update writes the slip header, takes the slip ID that the
 * procedure returns in p_OUT, and passes it to InsertDuTruCT. InsertDuTruCT deletes that slip's
 * lines and recreates them from a stock report for the month before the period in VALUE_KY.
 * UpdateIgnoreDetail writes the header alone, UpdateCT writes one line as given, and Delete
 * removes a slip by ID. Every write stamps the signed-in user, read from LoginController, and each
 * string-returning method returns "OK" only when its procedure call returns -1.
 */
using HIS_v2.BO.HIST;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using DBHelper = DalmevexMES.Common.DBHelper;
using HIS_v2.Common;
using HIS_v2.BO.Models;

using log4net;
using System.Reflection;

using Oracle.ManagedDataAccess.Client;
using System.Data.Entity;
using System.Collections;

namespace HIS_v2.BO.HIDM
{
    /// <summary>
    /// Holds only static members, so every caller shares the same logger and reads the same
    /// signed-in user from LoginController at the moment of each call.
    /// </summary>
    public class DuTruController
    {
        #region Khai báo

        /// <summary>
        /// The logger is named after the declaring type, so entries from every method here appear
        /// under this class's name.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// The signed-in user, read from LoginController.userInfor on each use.
        /// </summary>
        private static HIST_USERS user { get { return LoginController.userInfor; } }


        /// <summary>
        /// Saves a slip header and then rebuilds its lines. Returns "OK" or an error text instead
        /// of throwing, so callers must compare the result with "OK". Failures from InsertDuTruCT
        /// reach the catch below and come back as that text.
        /// </summary>
        public static string Update(HIKH_DU_TRU_DT data, DateTime NgayLap)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                string trangthai = "";
                // Only an existing slip (ID above zero) is looked up first. If no row comes back,
                // FirstOrDefault gives null and reading TRANG_THAI throws, and the catch returns
                // that message without saving.
                if (data.ID_DU_TRU > 0)
                {
                    HIKH_DU_TRU_DT saved;
                    lstParam.Add(new OracleParameter("p_id_du_tru", OracleDbType.Decimal, data.ID_DU_TRU, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_CUR", OracleDbType.RefCursor, ParameterDirection.Output));
                    saved = DBHelper.DatabaseOracle.ExecuteProcToList<HIKH_DU_TRU_DT>("HIKH_DU_TRU_PKG.PRC_HIKH_DT_GET_BY_ID", lstParam).FirstOrDefault();
                    trangthai = saved.TRANG_THAI;
                }


                // The list is reused, so the lookup's two parameters must be cleared, or they
                // would also be sent to the update procedure.
                lstParam.Clear();
                lstParam.Add(new OracleParameter("p_id_du_tru", OracleDbType.Decimal, data.ID_DU_TRU, ParameterDirection.Input));
                // The unit and all three user stamps come from the signed-in user. They are sent
                // on every call, for new and existing slips alike, and each DateTime.Now is read
                // separately.
                lstParam.Add(new OracleParameter("p_UNIT_ID", OracleDbType.Decimal, user.UNIT_ID, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_SO_PHIEU", OracleDbType.Varchar2, data.SO_PHIEU, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ngay_lap", OracleDbType.Varchar2, data.NGAY_LAP, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_TRANG_THAI", OracleDbType.Varchar2, data.TRANG_THAI, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_CREATED_BY", OracleDbType.Decimal, user.USER_ID, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_CREATION_DATE", OracleDbType.Date, DateTime.Now, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_UPDATED_BY", OracleDbType.Decimal, user.USER_ID, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_UPDATE_DATE", OracleDbType.Date, DateTime.Now, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_AUTH_BY", OracleDbType.Decimal, user.USER_ID, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_AUTH_DATE", OracleDbType.Date, DateTime.Now, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_value_ky", OracleDbType.Varchar2, data.VALUE_KY, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_Ty_Le", OracleDbType.Decimal, data.TY_LE, ParameterDirection.Input));
                // An output parameter that receives the ID of the saved slip, the new ID when the
                // slip was new.
                lstParam.Add(new OracleParameter("p_OUT", OracleDbType.Decimal, ParameterDirection.Output));



                // The ID is read back and the lines are rebuilt before result is checked. So lines
                // are recreated whenever p_OUT is above zero, even when result is not -1 and the
                // method then reports failure.
                int result = DBHelper.DatabaseOracle.ExecuteProcNonQuery("HIKH_DU_TRU_PKG.PRC_HIKH_DU_TRU_DT_UDPATE", lstParam);
                // Overwrites the caller's object with the returned ID, so after a new slip is
                // saved, data.ID_DU_TRU holds its database ID.
                data.ID_DU_TRU = int.Parse(lstParam.Where(x => x.ParameterName == "p_OUT").FirstOrDefault().Value.ToString());
                if (data.ID_DU_TRU > 0)
                {
                    // TY_LE is converted through its string form with the current culture in both
                    // directions. A value whose text does not parse as a decimal throws here,
                    // after the header has been written.
                    InsertDuTruCT(data.ID_DU_TRU, data.VALUE_KY, decimal.Parse(data.TY_LE.ToString()));
                }

                // The success check depends on the slip's procedure returning -1 from
                // ExecuteProcNonQuery. Any other value is treated as a failure. The "Thêm mới"
                // prefix only appears when the returned ID is 0.
                return result == -1 ? "OK" : (data.ID_DU_TRU == 0 ? "Thêm mới " : "Cập nhật ") + "phiếu dự trù thất bại !";
            }
            catch (Exception ex)
            {
                // Only the message is logged, not the stack trace. The same message becomes the
                // return value.
                log.Error(ex.Message);
                return ex.Message;
            }
        }

        /// <summary>
        /// Same header save as Update with the same parameters, but InsertDuTruCT is not called, so
        /// the slip's saved lines are left as they are.
        /// </summary>
        public static string UpdateIgnoreDetail(HIKH_DU_TRU_DT data, DateTime NgayLap)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                string trangthai = "";
                // Same lookup as in Update: a missing row makes saved null and the next line
                // throws into the catch.
                if (data.ID_DU_TRU > 0)
                {
                    HIKH_DU_TRU_DT saved;
                    lstParam.Add(new OracleParameter("p_id_du_tru", OracleDbType.Decimal, data.ID_DU_TRU, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_CUR", OracleDbType.RefCursor, ParameterDirection.Output));
                    saved = DBHelper.DatabaseOracle.ExecuteProcToList<HIKH_DU_TRU_DT>("HIKH_DU_TRU_PKG.PRC_HIKH_DT_GET_BY_ID", lstParam).FirstOrDefault();
                    trangthai = saved.TRANG_THAI;
                }


                // Clears the lookup parameters before the update parameters are added, for the
                // same reason as in Update.
                lstParam.Clear();
                lstParam.Add(new OracleParameter("p_id_du_tru", OracleDbType.Decimal, data.ID_DU_TRU, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_UNIT_ID", OracleDbType.Decimal, user.UNIT_ID, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_SO_PHIEU", OracleDbType.Varchar2, data.SO_PHIEU, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ngay_lap", OracleDbType.Varchar2, data.NGAY_LAP, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_TRANG_THAI", OracleDbType.Varchar2, data.TRANG_THAI, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_CREATED_BY", OracleDbType.Decimal, user.USER_ID, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_CREATION_DATE", OracleDbType.Date, DateTime.Now, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_UPDATED_BY", OracleDbType.Decimal, user.USER_ID, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_UPDATE_DATE", OracleDbType.Date, DateTime.Now, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_AUTH_BY", OracleDbType.Decimal, user.USER_ID, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_AUTH_DATE", OracleDbType.Date, DateTime.Now, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_VALUE_KY", OracleDbType.Varchar2, data.VALUE_KY, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_Ty_Le", OracleDbType.Decimal, data.TY_LE, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_OUT", OracleDbType.Decimal, ParameterDirection.Output));

                int result = DBHelper.DatabaseOracle.ExecuteProcNonQuery("HIKH_DU_TRU_PKG.PRC_HIKH_DU_TRU_DT_UDPATE", lstParam);
                // Copies the returned slip ID back onto data, so a new slip gets its database ID
                // even though no lines are built.
                data.ID_DU_TRU = int.Parse(lstParam.Where(x => x.ParameterName == "p_OUT").FirstOrDefault().Value.ToString());

                return result == -1 ? "OK" : (data.ID_DU_TRU == 0 ? "Thêm mới " : "Cập nhật ") + "phiếu dự trù thất bại !";
            }
            catch (Exception ex)
            {
                // Logged by message only and returned to the caller as the result text.
                log.Error(ex.Message);
                return ex.Message;
            }
        }

        /// <summary>
        /// Rebuilds every line of a slip from the previous month's stock report. An error, or a line
        /// the procedure does not save, is logged and thrown on to the caller, so Update reports it.
        /// </summary>
        public static void InsertDuTruCT(decimal IDPhieu, string valKy, decimal TyLe)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                string[] thang = valKy.Split('/');
                IList<HIKH_DU_TRU_DT_CT> lst;
                // valKy must be "month/year", as in "3/2024": index 0 is the month and index 1 is
                // the year. The start date is the first day of the previous month, so "3/2024"
                // reads the report for 01/02/2024 to 29/02/2024. A value without "/" or with
                // non-numeric parts throws.
                DateTime start = new DateTime(int.Parse(thang[1]), int.Parse(thang[0]), 1).AddMonths(-1);
                // The end is the last day of the start month. For example, "1/2025" gives a start
                // of 01/12/2024 after AddMonths crosses the year, and an end of 31/12/2024.
                DateTime end = start.AddMonths(1).AddDays(-1);
                lstParam.Add(new OracleParameter("p_ID_DU_TRU", OracleDbType.Decimal, IDPhieu, ParameterDirection.Input));
                // Every existing line of the slip is deleted before the report is read, so the
                // slip ends up with only the lines created in the loop below.
                DBHelper.DatabaseOracle.ExecuteProcNonQuery("HIKH_DU_TRU_PKG.PRC_HIKH_DT_CT_DELETE_BY_DT", lstParam);
                
                lstParam.Clear();
                // Both bounds are sent as text. In a custom format string, "/" is the current
                // culture's date separator, so the text follows the culture the process runs
                // under.
                lstParam.Add(new OracleParameter("p_TU_NGAY", OracleDbType.Varchar2, start.ToString("dd/MM/yyyy"), ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_DEN_NGAY", OracleDbType.Varchar2, end.ToString("dd/MM/yyyy"), ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_CUR", OracleDbType.RefCursor, ParameterDirection.Output));
                lst = DBHelper.DatabaseOracle.ExecuteProcToList<HIKH_DU_TRU_DT_CT>("HIKH_DU_TRU_PKG.PRC_GET_TON", lstParam);
                
                // One saved line per report row. An empty report leaves the slip with no lines and
                // does not throw.
                foreach (HIKH_DU_TRU_DT_CT item in lst)
                {
                    item.ID_DU_TRU = IDPhieu;
                    // Required quantity is period issues times TyLe minus the report's SO_LUONG
                    // plus opening stock, floored at zero. The right side reads SO_LUONG before it
                    // is overwritten. Example: 100 issued, TyLe 1.2, SO_LUONG 30, opening 50 gives
                    // 120 − 80 = 40. With SO_LUONG 100 it gives −30, so 0.
                    item.SO_LUONG = (item.XUAT_TRONG_KY * TyLe) - (item.SO_LUONG + item.TON_DAU_KY) < 0 ? 0 : (((item.XUAT_TRONG_KY * TyLe) - (item.SO_LUONG + item.TON_DAU_KY)));
                    lstParam.Clear();
                    lstParam.Add(new OracleParameter("p_id_du_tru_ct", OracleDbType.Decimal, item.ID_DU_TRU_CT, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_id_du_tru", OracleDbType.Decimal, item.ID_DU_TRU, ParameterDirection.Input));
                    // The same fixed value 1 is sent for p_id_kho_cd on every line, whatever the
                    // report row holds.
                    lstParam.Add(new OracleParameter("p_id_kho_cd", OracleDbType.Decimal, 1, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_id_hang", OracleDbType.Decimal, item.ID_HANG, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_ma_hang", OracleDbType.Varchar2, item.MA_HANG, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_ten_hang", OracleDbType.Varchar2, item.TEN_HANG, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_hoat_chat", OracleDbType.Varchar2, item.HOAT_CHAT, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_trong_dmbh", OracleDbType.Varchar2, item.TRONG_DMBH, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_ty_le_bh_tra", OracleDbType.Decimal, item.TY_LE_BH_TRA, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_id_dv_tinh", OracleDbType.Decimal, item.ID_DV_TINH, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_don_vi_tinh", OracleDbType.Varchar2, item.DON_VI_TINH, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_id_duong_dung", OracleDbType.Decimal, item.ID_DUONG_DUNG, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_so_luong", OracleDbType.Decimal, item.SO_LUONG, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_don_gia_bh", OracleDbType.Decimal, item.DON_GIA_BH, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_don_gia_bv", OracleDbType.Decimal, item.DON_GIA_BV, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_last_update_date", OracleDbType.Date, DateTime.Now, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_last_updated_by", OracleDbType.Decimal, user.USER_ID, ParameterDirection.Input));
                    // Each rebuilt line gets status "A", and the two counts below are reset to 0.
                    lstParam.Add(new OracleParameter("p_trang_thai", OracleDbType.Varchar2, "A", ParameterDirection.Input));
                    // The sum is quantity times hospital price, or 0 when there is no price.
                    // Example: 40 × 2500 gives 100000.
                    lstParam.Add(new OracleParameter("p_chk_sum_str", OracleDbType.Decimal, item.DON_GIA_BV == null ? 0 : (item.SO_LUONG * item.DON_GIA_BV), ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_so_luong_da_cap", OracleDbType.Decimal, 0, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_so_luong_duyet", OracleDbType.Decimal, 0, ParameterDirection.Input));
                    // The rate passed in for the whole slip is stored on every line, not a per-row
                    // value.
                    lstParam.Add(new OracleParameter("p_Ty_Le", OracleDbType.Decimal, TyLe, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_HAM_LUONG", OracleDbType.Varchar2, item.HAM_LUONG, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_QUY_CACH", OracleDbType.Varchar2, item.QUY_CACH, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_ID_HANG_SX", OracleDbType.Decimal, item.ID_HANG_SX, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_TEN_HANG_SX", OracleDbType.Varchar2, item.TEN_HANG_SX, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_ID_NUOC_SX", OracleDbType.Decimal, item.ID_NUOC_SX, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_TEN_NUOC_SX", OracleDbType.Varchar2, item.TEN_NUOC_SX, ParameterDirection.Input));
                    
                    // Each line must return -1. The first line that does not stops the loop with
                    // an exception, and lines after it are not written.
                    int resultdt = DBHelper.DatabaseOracle.ExecuteProcNonQuery("HIKH_DU_TRU_PKG.PRC_HIKH_DU_TRU_DT_CT_UPDATE", lstParam);
                    if (resultdt != -1)
                        throw new Exception("Cập nhật chi tiết phiếu dự trù thất bại !");
                }
               

            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                // A bare throw keeps the original stack trace while passing the error on to
                // Update.
                throw;
            }
        }

        /// <summary>
        /// Saves one line exactly as given. SO_LUONG is not recalculated, and the rate comes from
        /// the item's own TY_LE. Errors are returned as text, not thrown.
        /// </summary>
        public static string UpdateCT(HIKH_DU_TRU_DT_CT item)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {


                lstParam.Add(new OracleParameter("p_id_du_tru_ct", OracleDbType.Decimal, item.ID_DU_TRU_CT, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_id_du_tru", OracleDbType.Decimal, item.ID_DU_TRU, ParameterDirection.Input));
                // Uses the same fixed p_id_kho_cd value as InsertDuTruCT, so lines saved either
                // way carry the same value.
                lstParam.Add(new OracleParameter("p_id_kho_cd", OracleDbType.Decimal, 1, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_id_hang", OracleDbType.Decimal, item.ID_HANG, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ma_hang", OracleDbType.Varchar2, item.MA_HANG, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ten_hang", OracleDbType.Varchar2, item.TEN_HANG, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_hoat_chat", OracleDbType.Varchar2, item.HOAT_CHAT, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_trong_dmbh", OracleDbType.Varchar2, item.TRONG_DMBH, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ty_le_bh_tra", OracleDbType.Decimal, item.TY_LE_BH_TRA, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_id_dv_tinh", OracleDbType.Decimal, item.ID_DV_TINH, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_don_vi_tinh", OracleDbType.Varchar2, item.DON_VI_TINH, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_id_duong_dung", OracleDbType.Decimal, item.ID_DUONG_DUNG, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_so_luong", OracleDbType.Decimal, item.SO_LUONG, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_don_gia_bh", OracleDbType.Decimal, item.DON_GIA_BH, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_don_gia_bv", OracleDbType.Decimal, item.DON_GIA_BV, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_last_update_date", OracleDbType.Date, DateTime.Now, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_last_updated_by", OracleDbType.Decimal, user.USER_ID, ParameterDirection.Input));
                // Saving a line this way also sets its status to "A" and resets both counts below
                // to 0, whatever they held before.
                lstParam.Add(new OracleParameter("p_trang_thai", OracleDbType.Varchar2, "A", ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_chk_sum_str", OracleDbType.Decimal, item.DON_GIA_BV == null ? 0 : (item.SO_LUONG * item.DON_GIA_BV), ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_so_luong_da_cap", OracleDbType.Decimal, 0, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_so_luong_duyet", OracleDbType.Decimal, 0, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_Ty_Le", OracleDbType.Decimal, item.TY_LE, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_HAM_LUONG", OracleDbType.Varchar2, item.HAM_LUONG, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_QUY_CACH", OracleDbType.Varchar2, item.QUY_CACH, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ID_HANG_SX", OracleDbType.Decimal, item.ID_HANG_SX, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_TEN_HANG_SX", OracleDbType.Varchar2, item.TEN_HANG_SX, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ID_NUOC_SX", OracleDbType.Decimal, item.ID_NUOC_SX, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_TEN_NUOC_SX", OracleDbType.Varchar2, item.TEN_NUOC_SX, ParameterDirection.Input));

                int result = DBHelper.DatabaseOracle.ExecuteProcNonQuery("HIKH_DU_TRU_PKG.PRC_HIKH_DU_TRU_DT_CT_UPDATE", lstParam);
                // Success again means the procedure call returned exactly -1. Any other count is
                // reported as a failed update.
                return result == -1 ? "OK" : "Cập nhật phiếu dự trù thất bại !";

            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return ex.Message;
            }
        }


        /// <summary>
        /// Deletes a slip by ID and returns "OK" or an error text. It calls only the slip delete
        /// procedure; InsertDuTruCT is the only code here that calls the line delete procedure.
        /// </summary>
        public static string Delete(decimal IdPhieu)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                lstParam.Add(new OracleParameter("p_id_du_tru", OracleDbType.Decimal, IdPhieu, ParameterDirection.Input));
                int result = DBHelper.DatabaseOracle.ExecuteProcNonQuery("HIKH_DU_TRU_PKG.PRC_HIKH_DT_DELETE", lstParam);
                // As elsewhere, only -1 counts as success, and any other result gives the fixed
                // failure text.
                return result == -1 ? "OK" : "Xóa phiếu thất bại !";
            }
            catch (Exception ex)
            {
                // Logged by message only and returned, so a database error reaches the caller as
                // its text.
                log.Error(ex.Message);
                return ex.Message;
            }
        }

        #endregion Khai báo

    }
}
