/*
 * Provides static methods that call Oracle stored procedures through DatabaseOracle to page, save
 * and delete patient records and to bulk-import service rows. Each method builds a list of
 * OracleParameter objects whose names and order follow the target procedure's signature, runs the
 * procedure, and turns the outcome into a return value. The paging query returns a list, while the
 * write methods return "OK" on success or a message otherwise. Exceptions raised inside the try
 * blocks are caught, and their message is written to the class logger. The caller then gets an
 * empty list or the message text rather than an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using HIS_v2.BO.Models;
using HIS_v2.BO.HIST;
using Entity = HIS_v2.BO.Models;
using DalmevexMES.Common.DBHelper;
using System.Collections;
using Oracle.ManagedDataAccess.Client;
using System.Reflection;
using log4net;
using System.Data.SqlClient;

namespace HIS_v2.BO.HIDM
{
    /// <summary>
    /// Holds no instance state: every member is static, and the only thing the methods share is the
    /// logger.
    /// </summary>
    public class BenhNhanController
    {        
        /// <summary>
        /// The logger is named after the declaring type, found through reflection when the type
        /// initializes. The catch blocks pass it only ex.Message, so stack traces are not logged.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger
                                            (MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// The signed-in user, read from LoginController.userInfor on each use.
        /// </summary>
        private static HIST_USERS user { get { return LoginController.userInfor; } }
        /// <summary>
        /// Returns one page of patients filtered by idTen, gioiTinh and diaChi. The index and
        /// pageSize values go to the procedure unchanged, so the procedure alone decides whether
        /// index counts from zero or one.
        /// </summary>
        public static IList<HIDM_BENH_NHAN> LoadBenhNhan(String idTen, String gioiTinh, string diaChi, decimal index, decimal pageSize)
        {
            try
            {
                // Parameters are added in the same order and with the same names as the
                // procedure's arguments. Keep both in step with the procedure when adding or
                // removing one.
                List<OracleParameter> paramCollection = new List<OracleParameter>();
                paramCollection.Add(new OracleParameter("p_ID_TEN", OracleDbType.Varchar2, idTen, ParameterDirection.Input));
                paramCollection.Add(new OracleParameter("p_GIOI_TINH", OracleDbType.Varchar2, gioiTinh, ParameterDirection.Input));
                paramCollection.Add(new OracleParameter("p_DIA_CHI", OracleDbType.Varchar2, diaChi, ParameterDirection.Input));
                paramCollection.Add(new OracleParameter("p_PAGE_INDEX", OracleDbType.Decimal, index, ParameterDirection.Input));
                paramCollection.Add(new OracleParameter("p_PAGE_SIZE", OracleDbType.Decimal, pageSize, ParameterDirection.Input));
                // The ref cursor is declared with no value because the procedure opens it.
                // ExecuteProcToList is given the HIDM_BENH_NHAN type to build the returned list.
                paramCollection.Add(new OracleParameter("p_OUT_DATA", OracleDbType.RefCursor, ParameterDirection.Output));
                paramCollection.Add(new OracleParameter("p_TOTAL_PAGE", OracleDbType.Decimal, ParameterDirection.Output));
                return DatabaseOracle.ExecuteProcToList<HIDM_BENH_NHAN>("HIDM_DANH_MUC_PART2.PRC_HIDM_BENH_NHAN_PAGING", paramCollection);
            }
            catch (Exception ex)
            {
                // Any failure, including a connection or mapping error, ends here.
                log.Error(ex.Message);
                // Returns an empty list on failure, so callers cannot tell "no matching patients"
                // apart from a database error except through the log.
                return new List<HIDM_BENH_NHAN>();
            }
        }

        /// <summary>
        /// Sends every field of benhNhan to one procedure, which handles both new and existing
        /// records. The failure text below changes its prefix depending on whether ID_BENH_NHAN is
        /// null or empty.
        /// </summary>
        public static string UpdateBenhNhan(HIDM_BENH_NHAN benhNhan)
        {
            // Declared outside the try so the list exists before any parameter is built; only the
            // calls inside the try are covered by the catch.
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                lstParam.Add(new OracleParameter("p_ID_BENH_NHAN", OracleDbType.Varchar2, benhNhan.ID_BENH_NHAN, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_UNIT_ID", OracleDbType.Decimal, benhNhan.UNIT_ID, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_DOMAIN_CODE", OracleDbType.Varchar2, benhNhan.DOMAIN_CODE, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_HO_TEN", OracleDbType.Varchar2, benhNhan.HO_TEN, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_TEN_KHONG_DAU", OracleDbType.Varchar2, benhNhan.TEN_KHONG_DAU, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_SO_BHYT", OracleDbType.Varchar2, benhNhan.SO_BHYT, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_GIOI_TINH", OracleDbType.Varchar2, benhNhan.GIOI_TINH, ParameterDirection.Input));
                // NGAY_SINH and the other date-like fields, such as HAN_BHYT_TU and
                // NGAY_DOI_THE_BHYT, are bound as Varchar2. They are sent as the text held on
                // benhNhan, not as Oracle dates.
                lstParam.Add(new OracleParameter("p_NGAY_SINH", OracleDbType.Varchar2, benhNhan.NGAY_SINH, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_DIA_CHI", OracleDbType.Varchar2, benhNhan.DIA_CHI, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_DIA_CHI_HC", OracleDbType.Varchar2, benhNhan.DIA_CHI_HC, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_SO_DT", OracleDbType.Varchar2, benhNhan.SO_DT, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_HAN_BHYT_TU", OracleDbType.Varchar2, benhNhan.HAN_BHYT_TU, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_HAN_BHYT_DEN", OracleDbType.Varchar2, benhNhan.HAN_BHYT_DEN, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_MA_DKKBD", OracleDbType.Varchar2, benhNhan.MA_DKKBD, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_NOI_DKKBD", OracleDbType.Varchar2, benhNhan.NOI_DKKBD, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_CO_BHYT", OracleDbType.Decimal, benhNhan.CO_BHYT, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_DAN_TOC", OracleDbType.Varchar2, benhNhan.DAN_TOC, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_QUOC_TICH", OracleDbType.Varchar2, benhNhan.QUOC_TICH, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_IMG_PATH", OracleDbType.Varchar2, benhNhan.IMG_PATH, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_NGUOI_THAN", OracleDbType.Varchar2, benhNhan.NGUOI_THAN, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ID_BN_HT_CU", OracleDbType.Varchar2, benhNhan.ID_BN_HT_CU, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_THUOC_VUNG_KK", OracleDbType.Varchar2, benhNhan.THUOC_VUNG_KK, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_NGHE_NGHIEP", OracleDbType.Varchar2, benhNhan.NGHE_NGHIEP, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_SO_CMT_HC", OracleDbType.Varchar2, benhNhan.SO_CMT_HC, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_GHI_CHU", OracleDbType.Varchar2, benhNhan.GHI_CHU, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_NGAY_DOI_THE_BHYT", OracleDbType.Varchar2, benhNhan.NGAY_DOI_THE_BHYT, ParameterDirection.Input));
                // LAST_UPDATED_BY is read from benhNhan, not from the signed-in user property
                // above, so the caller must set it before saving.
                lstParam.Add(new OracleParameter("p_LAST_UPDATED_BY", OracleDbType.Decimal, benhNhan.LAST_UPDATED_BY, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ENABLED_FLAG", OracleDbType.Varchar2, benhNhan.ENABLED_FLAG, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_DU_5_NAM_BH", OracleDbType.Varchar2, benhNhan.DU_5_NAM_BH, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_DU_6_THANG_LT", OracleDbType.Varchar2, benhNhan.DU_6_THANG_LT, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_KHONG_CUNG_CT", OracleDbType.Varchar2, benhNhan.KHONG_CUNG_CT, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_NGAY_BD_KO_CCT", OracleDbType.Varchar2, benhNhan.NGAY_BD_KO_CCT, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ID_DAN_TOC", OracleDbType.Decimal, benhNhan.ID_DAN_TOC, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ID_QUOC_TICH", OracleDbType.Decimal, benhNhan.ID_QUOC_TICH, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ID_QH_NGUOI_THAN", OracleDbType.Decimal, benhNhan.ID_QH_NGUOI_THAN, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_SO_DT_NGUOI_THAN", OracleDbType.Varchar2, benhNhan.SO_DT_NGUOI_THAN, ParameterDirection.Input));
                // Only a result of -1 counts as success. Any other value, including a positive
                // count, produces the failure message.
                int result = DatabaseOracle.ExecuteProcNonQuery("HIDM_DANH_MUC_PART2.PRC_HIDM_BENH_NHAN_UPDATE", lstParam);
                // For example, a result of 0 with an empty ID_BENH_NHAN returns "Thêm mới "
                // followed by the shared suffix. With a non-empty ID, the prefix is "Cập nhật
                // thông tin " instead.
                return result == -1 ? "OK" : (string.IsNullOrEmpty(benhNhan.ID_BENH_NHAN) ? "Thêm mới " : "Cập nhật thông tin ") + "bệnh nhân thất bại !";
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                // Returns the raw exception text, so callers must compare the result with "OK" to
                // detect success rather than check for an empty or null string.
                return ex.Message;
            }
        }

        /// <summary>
        /// Removes every id in the array with a single procedure call. The whole array is bound as
        /// one PL/SQL associative array instead of one call per patient.
        /// </summary>
        public static string DeleteBenhNhan(string[] id)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                lstParam.Add(DatabaseOracle.CreateStringAssociativeArray("p_ID_BENH_NHAN", id, ParameterDirection.Input));
                int result = DatabaseOracle.ExecuteProcNonQuery("HIDM_DANH_MUC_PART2.PRC_HIDM_BENH_NHAN_DELETE", lstParam);
                // Uses the same -1 success rule as UpdateBenhNhan.
                return result == -1 ? "OK" : "Xóa bệnh nhân thất bại !";
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return ex.Message;
            }
        }

        /// <summary>
        /// Bulk-imports HIDM_DICH_VU_KCB rows into a different package from the patient procedures.
        /// The list is turned column by column into parallel arrays, so element i of each array
        /// belongs to lstdichVu[i].
        /// </summary>
        public static string ImportToDB(List<HIDM_DICH_VU_KCB> lstdichVu)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                string[] _MA_DICH_VU = lstdichVu.Select(x => x.MA_DICH_VU).ToArray();
                string[] _TEN_DICH_VU = lstdichVu.Select(x => x.TEN_DICH_VU).ToArray();
                // Calling .Value on a nullable field throws InvalidOperationException when any row
                // lacks it. The same applies to ID_DV_TINH, DON_GIA_BH, UNIT_ID and
                // LAST_UPDATED_BY. The catch then returns that message, and the procedure is never
                // called.
                decimal[] _ID_DV_TINH = lstdichVu.Select(x => x.ID_DV_TINH.Value).ToArray();
                decimal[] _DON_GIA_BH = lstdichVu.Select(x => x.DON_GIA_BH.Value).ToArray();
                string[] _NGAY_AD_GIA_BH = lstdichVu.Select(x => x.NGAY_AD_GIA_BH).ToArray();
                string[] _MA_NHOM = lstdichVu.Select(x => x.MA_NHOM).ToArray();
                string[] _MA_LOAI = lstdichVu.Select(x => x.MA_LOAI).ToArray();
                string[] _MA_TT = lstdichVu.Select(x => x.MA_TT).ToArray();
                string[] _MA_QD = lstdichVu.Select(x => x.MA_QD).ToArray();
                string[] _LANG_CODE = lstdichVu.Select(x => x.LANG_CODE).ToArray();
                string[] _DOMAIN_CODE = lstdichVu.Select(x => x.DOMAIN_CODE).ToArray();
                decimal[] _UNIT_ID = lstdichVu.Select(x => x.UNIT_ID.Value).ToArray();
                decimal[] _LAST_UPDATED_BY = lstdichVu.Select(x => x.LAST_UPDATED_BY.Value).ToArray();
                string[] _ENABLED_FLAG = lstdichVu.Select(x => x.ENABLED_FLAG).ToArray();
                // All fourteen arrays are projected from the same list in the same order, so they
                // share one length and row alignment. A new column must be built the same way to
                // stay aligned.
                lstParam.Add(DatabaseOracle.CreateStringAssociativeArray("p_MA_DICH_VU", _MA_DICH_VU, ParameterDirection.Input));
                lstParam.Add(DatabaseOracle.CreateStringAssociativeArray("p_TEN_DICH_VU", _TEN_DICH_VU, ParameterDirection.Input));
                // Decimal columns use CreateDecimalAssociativeArray and text columns use
                // CreateStringAssociativeArray. The helper must match the array's element type.
                lstParam.Add(DatabaseOracle.CreateDecimalAssociativeArray("p_ID_DV_TINH", _ID_DV_TINH, ParameterDirection.Input));
                lstParam.Add(DatabaseOracle.CreateDecimalAssociativeArray("p_DON_GIA_BH", _DON_GIA_BH, ParameterDirection.Input));
                lstParam.Add(DatabaseOracle.CreateStringAssociativeArray("p_NGAY_AD_GIA_BH", _NGAY_AD_GIA_BH, ParameterDirection.Input));
                lstParam.Add(DatabaseOracle.CreateStringAssociativeArray("p_MA_NHOM", _MA_NHOM, ParameterDirection.Input));
                lstParam.Add(DatabaseOracle.CreateStringAssociativeArray("p_MA_LOAI", _MA_LOAI, ParameterDirection.Input));
                lstParam.Add(DatabaseOracle.CreateStringAssociativeArray("p_MA_TT", _MA_TT, ParameterDirection.Input));
                lstParam.Add(DatabaseOracle.CreateStringAssociativeArray("p_MA_QD", _MA_QD, ParameterDirection.Input));
                lstParam.Add(DatabaseOracle.CreateStringAssociativeArray("p_LANG_CODE", _LANG_CODE, ParameterDirection.Input));
                lstParam.Add(DatabaseOracle.CreateStringAssociativeArray("p_DOMAIN_CODE", _DOMAIN_CODE, ParameterDirection.Input));
                lstParam.Add(DatabaseOracle.CreateDecimalAssociativeArray("p_UNIT_ID", _UNIT_ID, ParameterDirection.Input));
                lstParam.Add(DatabaseOracle.CreateDecimalAssociativeArray("p_LAST_UPDATED_BY", _LAST_UPDATED_BY, ParameterDirection.Input));
                lstParam.Add(DatabaseOracle.CreateStringAssociativeArray("p_ENABLED_FLAG", _ENABLED_FLAG, ParameterDirection.Input));
                // One call sends the entire import, so success or failure is reported for the
                // batch as a whole, not per row.
                int result = DatabaseOracle.ExecuteProcNonQuery("HIDM_DICH_VU_PKG.PRC_HIDM_DICH_VU_KCB_IMPORT", lstParam);
                // Uses the same -1 success rule. Any other value returns a single failure message
                // for the whole batch.
                return result == -1 ? "OK" : "Nhập thông tin từ excel thất bại !";
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                // As with the other write methods, any exception text, such as one from a missing
                // nullable value above, comes back in place of "OK".
                return ex.Message;
            }
        }
    }
}
