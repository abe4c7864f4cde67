/*
 * Reads and writes the transfer-form data for one examination visit through Oracle stored
 * procedures. GetReport fills a Report01_02 from a ref cursor returned by a reporting procedure.
 * Insert and Update send the same 22 fields of a HIKH_PHIEU_CHUYEN_VIEN, one to an insert
 * procedure and one to an update procedure. All three methods are static, and the class logger is
 * the only state they share. Errors are logged rather than thrown: GetReport falls back to an
 * empty report, and Insert and Update return the exception text in place of their status string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using HIS_v2.BO.Models;
using DalmevexMES.Common.DBHelper;
using log4net;
using Oracle.ManagedDataAccess.Client;
using HIS_v2.BO.Models.Reports;
using HIS_v2.BO.Models.HIKH;

namespace HIS_v2.BO.HIDM
{
    public class GiayChuyenVienController
    {
        /// <summary>
        /// One logger for the class, named after the declaring type so that log lines from these
        /// methods can be filtered by the class's full name.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Returns the 01/02 cost-listing report row for the visit id given in luotKham. The result
        /// is never null: a new Report01_02 is created up front and is only replaced when the query
        /// yields at least one row.
        /// </summary>
        public static Report01_02 GetReport(string luotKham)
        {
            Report01_02 res = new Report01_02();
            try
            {
                List<OracleParameter> lstParam = new List<OracleParameter>();
                lstParam.Add(new OracleParameter("p_id_luot_kham", OracleDbType.Varchar2, luotKham, ParameterDirection.Input));
                // The procedure's result set comes back through this output ref cursor, not as a
                // return value, so the parameter carries no input value.
                lstParam.Add(new OracleParameter("FV_RP_CURSOR", OracleDbType.RefCursor, ParameterDirection.Output));
                DataTable dt = DatabaseOracle.ExecuteProcTable("HIKB_REPORT_PKG.PRC_RP_BANG_KE_CHI_PHI_01_02", lstParam);
                // The table is converted into a typed list. A list that is null or empty leaves
                // res as the blank report created above.
                List<Report01_02> lst = DatabaseOracle.CreateListFromTable<Report01_02>(dt);
                // Only the first row is kept. If the procedure returns several rows for one visit,
                // the rest are dropped.
                if (lst != null && lst.Count > 0) res = lst.FirstOrDefault();
            }
            catch (Exception ex)
            {
                // Only the message is logged, with no stack trace, and the caller still gets the
                // blank report. A failed query therefore looks the same to callers as a visit with
                // no data.
                log.Error(ex.Message);
            }
            return res;
        }

        /// <summary>
        /// Creates the transfer form for data.ID_LUOT_KHAM and returns "OK" or a failure message. A
        /// null data throws on the first field read inside the try, so the caller gets the
        /// exception text instead.
        /// </summary>
        public static string Insert(HIKH_PHIEU_CHUYEN_VIEN data)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                int res = 0;
                // Parameters use the same names and order as in Update. ID_KHOA_PHONG, MA_BAC_SI
                // and ID_LY_DO_CHUYEN go as Decimal, NGAY_CHUYEN goes as Date, and the rest go as
                // Varchar2.
                lstParam.Add(new OracleParameter("p_id_luot_kham", OracleDbType.Varchar2, data.ID_LUOT_KHAM, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_id_dan_toc", OracleDbType.Varchar2, data.ID_DAN_TOC, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_dan_toc", OracleDbType.Varchar2, data.DAN_TOC, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ngoai_kieu", OracleDbType.Varchar2, data.NGOAI_KIEU, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_nghe_nghiep", OracleDbType.Varchar2, data.NGHE_NGHIEP, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_noi_lam_viec", OracleDbType.Varchar2, data.NOI_LAM_VIEC, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_id_khoa_phong", OracleDbType.Decimal, data.ID_KHOA_PHONG, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_khoa_phong", OracleDbType.Varchar2, data.KHOA_PHONG, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ma_bac_si", OracleDbType.Decimal, data.MA_BAC_SI, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_bac_si", OracleDbType.Varchar2, data.BAC_SI, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ngay_chuyen", OracleDbType.Date, data.NGAY_CHUYEN, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_nguoi_dua", OracleDbType.Varchar2, data.NGUOI_DUA, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ma_benh_vien", OracleDbType.Varchar2, data.MA_BENH_VIEN, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_benh_vien", OracleDbType.Varchar2, data.BENH_VIEN, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_phuong_tien", OracleDbType.Varchar2, data.PHUONG_TIEN, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_dau_hieu_ls", OracleDbType.Varchar2, data.DAU_HIEU_LS, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_xet_nghiem", OracleDbType.Varchar2, data.XET_NGHIEM, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_chan_doan", OracleDbType.Varchar2, data.CHAN_DOAN, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_thuoc", OracleDbType.Varchar2, data.THUOC, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_tinh_trang", OracleDbType.Varchar2, data.TINH_TRANG, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_id_ly_do_chuyen", OracleDbType.Decimal, data.ID_LY_DO_CHUYEN, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ly_do_chuyen", OracleDbType.Varchar2, data.LY_DO_CHUYEN, ParameterDirection.Input));
                res = DatabaseOracle.ExecuteProcNonQuery("HIKB_KHAM_PKG.PR_INSERT_PHIEU_CHUYEN_VIEN", lstParam);
                // Success is read as a return value of exactly -1 from ExecuteProcNonQuery. For
                // example, a return of 0 or 1 gives "Thêm mới thất bại !".
                return res == -1 ? "OK" : "Thêm mới thất bại !";
            }
            catch (Exception ex)
            {
                log.Error(ex);
                // The full exception text, stack trace included, is returned in place of a status.
                // Callers comparing against "OK" therefore see it as a failure.
                return ex.ToString();
            }
        }

        /// <summary>
        /// Mirrors Insert field for field; only the procedure name and the failure message differ.
        /// A field added to one parameter list needs the same entry, position and type in the
        /// other.
        /// </summary>
        public static string Update(HIKH_PHIEU_CHUYEN_VIEN data)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                int res = 0;
                lstParam.Add(new OracleParameter("p_id_luot_kham", OracleDbType.Varchar2, data.ID_LUOT_KHAM, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_id_dan_toc", OracleDbType.Varchar2, data.ID_DAN_TOC, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_dan_toc", OracleDbType.Varchar2, data.DAN_TOC, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ngoai_kieu", OracleDbType.Varchar2, data.NGOAI_KIEU, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_nghe_nghiep", OracleDbType.Varchar2, data.NGHE_NGHIEP, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_noi_lam_viec", OracleDbType.Varchar2, data.NOI_LAM_VIEC, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_id_khoa_phong", OracleDbType.Decimal, data.ID_KHOA_PHONG, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_khoa_phong", OracleDbType.Varchar2, data.KHOA_PHONG, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ma_bac_si", OracleDbType.Decimal, data.MA_BAC_SI, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_bac_si", OracleDbType.Varchar2, data.BAC_SI, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ngay_chuyen", OracleDbType.Date, data.NGAY_CHUYEN, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_nguoi_dua", OracleDbType.Varchar2, data.NGUOI_DUA, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ma_benh_vien", OracleDbType.Varchar2, data.MA_BENH_VIEN, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_benh_vien", OracleDbType.Varchar2, data.BENH_VIEN, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_phuong_tien", OracleDbType.Varchar2, data.PHUONG_TIEN, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_dau_hieu_ls", OracleDbType.Varchar2, data.DAU_HIEU_LS, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_xet_nghiem", OracleDbType.Varchar2, data.XET_NGHIEM, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_chan_doan", OracleDbType.Varchar2, data.CHAN_DOAN, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_thuoc", OracleDbType.Varchar2, data.THUOC, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_tinh_trang", OracleDbType.Varchar2, data.TINH_TRANG, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_id_ly_do_chuyen", OracleDbType.Decimal, data.ID_LY_DO_CHUYEN, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ly_do_chuyen", OracleDbType.Varchar2, data.LY_DO_CHUYEN, ParameterDirection.Input));
                res = DatabaseOracle.ExecuteProcNonQuery("HIKB_KHAM_PKG.PR_UPDATE_PHIEU_CHUYEN_VIEN", lstParam);
                // As in Insert, only -1 counts as success, and any other value returns "Cập nhật
                // thất bại !".
                return res == -1 ? "OK" : "Cập nhật thất bại !";
            }
            catch (Exception ex)
            {
                log.Error(ex);
                return ex.ToString();
            }
        }

    }
}
