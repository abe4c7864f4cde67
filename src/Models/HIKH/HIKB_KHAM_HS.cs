/*
 * Declares two row types, HIKB_KHAM_HS and HIKB_KHAM_HS_EX, with the same properties under the
 * same names and types, except TEN_BENH, which only HIKB_KHAM_HS has. Neither inherits from the
 * other and neither has behaviour. Moving data between them means assigning each property by hand,
 * and a column added to one must be added to the other to keep them aligned. Most dates are
 * strings with no format enforced, while the audit fields DATE_CREATED and LAST_MODIFIED are
 * DateTime?.
 */
using System;

namespace HIS_v2.BO.Models.HIKH
{
    #region ********* KHAM_HS **********

    /// <summary>
    /// Plain settable properties with no constructor, so every field starts at its type default:
    /// null for strings and nullable values, and 0 for SO_THU_TU_TN and UNIT_ID.
    /// </summary>
    public class HIKB_KHAM_HS
    {
        public string ID_LUOT_KHAM { get; set; }
        /// <summary>
        /// NGAY_KHAM, NGAY_SINH and the other NGAY_ dates are strings whose format is not enforced
        /// here, unlike the yyyyMMddHHmmss parsing done in HIDT_BA_CHI_DINH_DV.
        /// </summary>
        public string NGAY_KHAM { get; set; }
        public string ID_BENH_NHAN { get; set; }
        public string HO_TEN { get; set; }
        public string HO_TEN_KO_DAU { get; set; }
        public string NGAY_SINH { get; set; }
        public string GIOI_TINH { get; set; }
        public string DIA_CHI { get; set; }
        /// <summary>
        /// ID_DIA_CHI_HC and DIA_CHI_HC are separate fields, and setting one does not update the
        /// other, so callers must keep the numeric id and its text in step.
        /// </summary>
        public decimal? ID_DIA_CHI_HC { get; set; }
        public string DIA_CHI_HC { get; set; }
        public string SO_CMT_HC { get; set; }
        public string CO_BHYT { get; set; }
        public string SO_BHYT { get; set; }
        /// <summary>
        /// HAN_BHYT_TU and HAN_BHYT_DEN are strings, so no ordering between them is checked here.
        /// </summary>
        public string HAN_BHYT_TU { get; set; }
        public string HAN_BHYT_DEN { get; set; }
        public string MA_NOI_DKKBD { get; set; }
        public decimal? MA_LY_DO_VV { get; set; }
        public string NOI_GIOI_THIEU { get; set; }
        /// <summary>
        /// Each ICD slot (ID_ICD_NGT, ID_ICD, ID_ICD_BENH_PHU and ID_ICD_BENH_PHU2) comes with a
        /// matching code and name field. All three are independently nullable, and nothing here
        /// keeps id, code and name consistent.
        /// </summary>
        public decimal? ID_ICD_NGT { get; set; }
        public string MA_ICD_NGT { get; set; }
        public string TEN_ICD_NGT { get; set; }
        public string TRIEU_CHUNG { get; set; }
        public decimal? ID_ICD { get; set; }
        public string MA_ICD { get; set; }
        public string TEN_ICD { get; set; }
        public decimal? ID_PHONG_KHAM { get; set; }
        public string TEN_PHONG_KHAM { get; set; }
        public decimal? SO_THU_TU_KHAM { get; set; }
        public decimal? ID_NHOM_UU_TIEN { get; set; }
        public decimal? XU_TRI_SAU_KHAM { get; set; }
        public decimal? CO_GIU_THE_BH { get; set; }
        public decimal? BAN_KHAM { get; set; }
        public string NGAY_RA_VIEN { get; set; }
        public decimal? TIEN_CONG_KHAM { get; set; }
        public decimal? TIEN_VAN_CHUYEN { get; set; }
        public decimal? ID_ICD_BENH_PHU { get; set; }
        public string MA_ICD_BENH_PHU { get; set; }
        public string TEN_BENH_PHU { get; set; }
        public decimal? ID_ICD_BENH_PHU2 { get; set; }
        public string MA_ICD_BENH_PHU2 { get; set; }
        public string TEN_BENH_PHU2 { get; set; }
        public string LOI_DAN { get; set; }
        public string GHI_CHU { get; set; }
        public string KET_LUAN { get; set; }
        /// <summary>
        /// MUC_HUONG and MUC_HUONG_RA_VIEN are separate decimal? values; nothing here derives one
        /// from the other.
        /// </summary>
        public decimal? MUC_HUONG { get; set; }
        public string DU_5_NAM_BH { get; set; }
        public string DU_6_THANG_LT { get; set; }
        public string THUOC_VUNG_KK { get; set; }
        /// <summary>
        /// AP_TY_LE and NOI_TRU_CD are short? rather than bool or decimal, and the values they may
        /// hold are not constrained here.
        /// </summary>
        public short? AP_TY_LE { get; set; }
        public string KHONG_CUNG_CT { get; set; }
        public string NGAY_BD_KO_CCT { get; set; }
        public string MA_CONG_KHAM { get; set; }
        public decimal? TIEN_CONG_KHAM_BH { get; set; }
        public string TRANG_THAI_HS { get; set; }
        public decimal? MUC_HUONG_RA_VIEN { get; set; }
        public short? NOI_TRU_CD { get; set; }
        public string SO_HO_SO { get; set; }
        public string ID_TIEP_NHAN { get; set; }
        public string NGUOI_TIEP_NHAN { get; set; }
        public string NGAY_TIEP_NHAN { get; set; }
        public decimal? ID_BAC_SY_KHAM { get; set; }
        public string BAC_SY_KHAM { get; set; }
        public string MA_NOI_CHUYEN { get; set; }
        public decimal? ID_KET_QUA_DT { get; set; }
        public decimal? ID_TINH_TRANG_RV { get; set; }
        public string TEN_DICH_VU_KHAM { get; set; }
        /// <summary>
        /// SO_THU_TU_TN is the only non-nullable decimal besides UNIT_ID, so an unassigned row
        /// reads 0 rather than null.
        /// </summary>
        public decimal SO_THU_TU_TN { get; set; }
        public decimal? SO_LAN_IN_PHIEU { get; set; }
        public decimal? ID_QH_NGUOI_THAN { get; set; }
        public string TEN_NGUOI_THAN { get; set; }
        public string SO_DT_NGUOI_THAN { get; set; }
        public string CHAN_DOAN_SB { get; set; }
        public string TRANG_THAI_PK { get; set; }
        public string USER_CREATED { get; set; }
        /// <summary>
        /// DATE_CREATED and LAST_MODIFIED are DateTime?, while USER_CREATED and USER_MODIFIED are
        /// strings; nothing in this class fills them in.
        /// </summary>
        public DateTime? DATE_CREATED { get; set; }
        public DateTime? LAST_MODIFIED { get; set; }
        public string USER_MODIFIED { get; set; }
        public string IP_CLIENT { get; set; }
        public decimal UNIT_ID { get; set; }
        /// <summary>
        /// CHK_SUM_STR is a plain string, and no checksum is computed or verified in this class.
        /// </summary>
        public string CHK_SUM_STR { get; set; }
        public string IS_CHECK_SERVICE_BHXH { get; set; }
        public string MO_TA_SERVICE_BHXH { get; set; }
        public string XAC_NHAN_BP_VP { get; set; }
        public decimal? ID_CONG_KHAM { get; set; }
        public decimal? BHXH_TRA { get; set; }
        public string MA_TAI_NAN { get; set; }
        public string NGAY_TTOAN { get; set; }
        public decimal? TAM_UNG { get; set; }
        public string KHOA_DU_LIEU { get; set; }
        /// <summary>
        /// TEN_BENH exists only on this class, so a hand copy into HIKB_KHAM_HS_EX has nowhere to
        /// put it.
        /// </summary>
        public string TEN_BENH { get; set; }
    }
    #endregion
    /// <summary>
    /// Mirrors HIKB_KHAM_HS member for member, without TEN_BENH and without a shared base type, so
    /// a change to one list has to be repeated in the other.
    /// </summary>
    public class HIKB_KHAM_HS_EX
    {
        public string ID_LUOT_KHAM { get; set; }
        public string NGAY_KHAM { get; set; }
        public string ID_BENH_NHAN { get; set; }
        public string HO_TEN { get; set; }
        public string HO_TEN_KO_DAU { get; set; }
        public string NGAY_SINH { get; set; }
        public string GIOI_TINH { get; set; }
        public string DIA_CHI { get; set; }
        public decimal? ID_DIA_CHI_HC { get; set; }
        public string DIA_CHI_HC { get; set; }
        public string SO_CMT_HC { get; set; }
        public string CO_BHYT { get; set; }
        public string SO_BHYT { get; set; }
        public string HAN_BHYT_TU { get; set; }
        public string HAN_BHYT_DEN { get; set; }
        public string MA_NOI_DKKBD { get; set; }
        public decimal? MA_LY_DO_VV { get; set; }
        public string NOI_GIOI_THIEU { get; set; }
        public decimal? ID_ICD_NGT { get; set; }
        public string MA_ICD_NGT { get; set; }
        public string TEN_ICD_NGT { get; set; }
        public string TRIEU_CHUNG { get; set; }
        public decimal? ID_ICD { get; set; }
        public string MA_ICD { get; set; }
        public string TEN_ICD { get; set; }
        public decimal? ID_PHONG_KHAM { get; set; }
        public string TEN_PHONG_KHAM { get; set; }
        public decimal? SO_THU_TU_KHAM { get; set; }
        public decimal? ID_NHOM_UU_TIEN { get; set; }
        public decimal? XU_TRI_SAU_KHAM { get; set; }
        public decimal? CO_GIU_THE_BH { get; set; }
        public decimal? BAN_KHAM { get; set; }
        public string NGAY_RA_VIEN { get; set; }
        public decimal? TIEN_CONG_KHAM { get; set; }
        public decimal? TIEN_VAN_CHUYEN { get; set; }
        public decimal? ID_ICD_BENH_PHU { get; set; }
        public string MA_ICD_BENH_PHU { get; set; }
        public string TEN_BENH_PHU { get; set; }
        public decimal? ID_ICD_BENH_PHU2 { get; set; }
        public string MA_ICD_BENH_PHU2 { get; set; }
        public string TEN_BENH_PHU2 { get; set; }
        public string LOI_DAN { get; set; }
        public string GHI_CHU { get; set; }
        public string KET_LUAN { get; set; }
        public decimal? MUC_HUONG { get; set; }
        public string DU_5_NAM_BH { get; set; }
        public string DU_6_THANG_LT { get; set; }
        public string THUOC_VUNG_KK { get; set; }
        public short? AP_TY_LE { get; set; }
        public string KHONG_CUNG_CT { get; set; }
        public string NGAY_BD_KO_CCT { get; set; }
        public string MA_CONG_KHAM { get; set; }
        public decimal? TIEN_CONG_KHAM_BH { get; set; }
        public string TRANG_THAI_HS { get; set; }
        public decimal? MUC_HUONG_RA_VIEN { get; set; }
        public short? NOI_TRU_CD { get; set; }
        public string SO_HO_SO { get; set; }
        public string ID_TIEP_NHAN { get; set; }
        public string NGUOI_TIEP_NHAN { get; set; }
        public string NGAY_TIEP_NHAN { get; set; }
        public decimal? ID_BAC_SY_KHAM { get; set; }
        public string BAC_SY_KHAM { get; set; }
        public string MA_NOI_CHUYEN { get; set; }
        public decimal? ID_KET_QUA_DT { get; set; }
        public decimal? ID_TINH_TRANG_RV { get; set; }
        public string TEN_DICH_VU_KHAM { get; set; }
        /// <summary>
        /// As in HIKB_KHAM_HS, SO_THU_TU_TN and UNIT_ID are non-nullable decimals that default to
        /// 0.
        /// </summary>
        public decimal SO_THU_TU_TN { get; set; }
        public decimal? SO_LAN_IN_PHIEU { get; set; }
        public decimal? ID_QH_NGUOI_THAN { get; set; }
        public string TEN_NGUOI_THAN { get; set; }
        public string SO_DT_NGUOI_THAN { get; set; }
        public string CHAN_DOAN_SB { get; set; }
        public string TRANG_THAI_PK { get; set; }
        public string USER_CREATED { get; set; }
        public DateTime? DATE_CREATED { get; set; }
        public DateTime? LAST_MODIFIED { get; set; }
        public string USER_MODIFIED { get; set; }
        public string IP_CLIENT { get; set; }
        public decimal UNIT_ID { get; set; }
        public string CHK_SUM_STR { get; set; }
        public string IS_CHECK_SERVICE_BHXH { get; set; }
        public string MO_TA_SERVICE_BHXH { get; set; }
        public string XAC_NHAN_BP_VP { get; set; }
        public decimal? ID_CONG_KHAM { get; set; }
        public decimal? BHXH_TRA { get; set; }
        public string MA_TAI_NAN { get; set; }
        public string NGAY_TTOAN { get; set; }
        public decimal? TAM_UNG { get; set; }
        /// <summary>
        /// KHOA_DU_LIEU is the last member here, while HIKB_KHAM_HS adds TEN_BENH after it.
        /// </summary>
        public string KHOA_DU_LIEU { get; set; }

    }
}
