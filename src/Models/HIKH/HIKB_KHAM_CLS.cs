/*
 * Carries one ordered-service row keyed by ID_CHI_DINH and linked by the string ID_LUOT_KHAM, with
 * no computed members. Many fields share names with HIDT_BA_CHI_DINH_DV but differ in type. Flags
 * such as DA_IN_PHIEU_CD are bool? here where that class uses strings, and LAST_UPDATE_DATE is
 * DateTime? rather than a string, so values cannot be copied across without conversion.
 */
using System;

namespace HIS_v2.BO.Models.HIKH
{
    public class HIKB_KHAM_CLS
    {
        #region Properties

        /// <summary>
        /// Non-nullable decimal, so a new row reads 0 until a key is assigned.
        /// </summary>
        public decimal ID_CHI_DINH { get; set; }
        public string ID_LUOT_KHAM { get; set; }
        public decimal? ID_DICH_VU { get; set; }
        public string MA_DICH_VU { get; set; }
        public string TEN_DICH_VU { get; set; }
        public string TRONG_DMBH { get; set; }
        public decimal? TY_LE_BH_TRA { get; set; }
        public decimal? ID_DV_TINH { get; set; }
        public decimal? DON_GIA_BH { get; set; }
        public decimal? DON_GIA_BV { get; set; }
        public decimal? DON_GIA_KHAC { get; set; }
        public decimal? SO_LUONG { get; set; }
        public decimal? THANH_TIEN { get; set; }
        public decimal? BHXH_CC_CHI_TRA { get; set; }
        public decimal? BHXH_TRA { get; set; }
        public decimal? T_BNTT { get; set; }
        public decimal? T_BNCCT { get; set; }
        public decimal? NGUON_KHAC_TRA { get; set; }
        /// <summary>
        /// bool? holds three states, and null stays distinct from false.
        /// </summary>
        public bool? DA_IN_PHIEU_CD { get; set; }
        public bool? BHYT_TAM_THU { get; set; }
        public string DA_THANH_TOAN { get; set; }
        public string MA_NHOM_CLS { get; set; }
        public string SO_PHIEU_CD { get; set; }
        public string LOAI_PHIEU { get; set; }
        public string GHI_CHU { get; set; }
        public decimal? UNIT_ID { get; set; }
        public DateTime? LAST_UPDATE_DATE { get; set; }
        public decimal? LAST_UPDATED_BY { get; set; }
        public string ENABLED_FLAG { get; set; }
        public decimal? ID_BAC_SY_CD { get; set; }
        public string TEN_BAC_SY_CD { get; set; }
        /// <summary>
        /// NGAY_CHI_DINH and the other NGAY_ fields stay strings with no parsing here, while
        /// NGAY_Y_LENH further down is DateTime?.
        /// </summary>
        public string NGAY_CHI_DINH { get; set; }
        /// <summary>
        /// Both TRANG_THAI and TRANG_THAI_CD are present, and this class gives neither one a label.
        /// </summary>
        public string TRANG_THAI { get; set; }
        public string TRANG_THAI_CD { get; set; }
        public bool? DA_LAY_MAU { get; set; }
        public string ID_MAU { get; set; }
        public string NGAY_THUC_HIEN { get; set; }
        public decimal? ID_BAC_SY_TH { get; set; }
        public string TEN_BAC_SY_TH { get; set; }
        public decimal? ID_NOI_TH { get; set; }
        public string TEN_NOI_TH { get; set; }
        public string NGAY_TRA_KQ { get; set; }
        public string KET_QUA { get; set; }
        public decimal? ID_BS_CHAN_DOAN { get; set; }
        public string TEN_BS_CHAN_DOAN { get; set; }
        public string KET_LUAN { get; set; }
        public decimal? ID_BS_KET_LUAN { get; set; }
        public string TEN_BS_KET_LUAN { get; set; }
        public string IMAG_PATH1 { get; set; }
        public string IMAG_PATH2 { get; set; }
        public string IMAG_PATH3 { get; set; }
        public string IMAG_PATH4 { get; set; }
        public string MA_NHOM_VP { get; set; }
        public string MA_NHOM_VP_CHA { get; set; }
        public string LOAI { get; set; }
        /// <summary>
        /// Typed DateTime? here but string in HIKB_DICH_VU, so moving a value between the two needs
        /// a parse or format step.
        /// </summary>
        public DateTime? NGAY_Y_LENH { get; set; }
        public string MA_GOI { get; set; }
        public string MA_KHOA { get; set; }
        public string MA_DICH_VU_GOI { get; set; }
        public decimal? LUONG_DUNG_SANG { get; set; }
        public decimal? LUONG_DUNG_CHIEU { get; set; }
        public decimal? LUONG_DUNG_TOI { get; set; }
        public string CACH_DUNG { get; set; }

        #endregion
    }
}
