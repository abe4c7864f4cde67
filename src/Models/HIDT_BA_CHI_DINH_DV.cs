/*
 * Holds one HIDT_BA_CHI_DINH_DV row: key and identifier fields, a block of nullable decimal
 * amounts, many string flag and text fields, four IMAG_PATH slots and a back-reference to the
 * owning HIDT_BA_HS. Nothing here calculates or validates anything; each value is whatever a
 * caller assigns.
 */
using System;

namespace HIS_v2.BO.Models
{
    public class HIDT_BA_CHI_DINH_DV
    {

        public decimal ID_CHI_DINH { get; set; }
        public string SO_VAO_VIEN { get; set; }
        /// <summary>
        /// ID_BENH_NHAN and SO_VAO_VIEN are strings, with the same names and types that HIDT_BA_HS
        /// uses, while ID_DICH_VU is a nullable decimal.
        /// </summary>
        public string ID_BENH_NHAN { get; set; }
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
        /// <summary>
        /// THANH_TIEN is stored, not computed, so this class does not keep it in step with the
        /// DON_GIA fields and SO_LUONG. Each of these amounts stays null until set.
        /// </summary>
        public decimal? THANH_TIEN { get; set; }
        public decimal? BHXH_CC_CHI_TRA { get; set; }
        public decimal? BHXH_TRA { get; set; }
        public decimal? NGUON_KHAC_TRA { get; set; }
        /// <summary>
        /// DA_IN_PHIEU_CD, BHYT_TAM_THU, DA_THANH_TOAN and similar fields are free strings, so the
        /// type accepts any text or null.
        /// </summary>
        public string DA_IN_PHIEU_CD { get; set; }
        public string BHYT_TAM_THU { get; set; }
        public string DA_THANH_TOAN { get; set; }
        public string MA_NHOM_CLS { get; set; }
        public string SO_PHIEU_CD { get; set; }
        public string LOAI_PHIEU { get; set; }
        public string GHI_CHU { get; set; }
        public decimal? UNIT_ID { get; set; }
        public DateTime? LAST_UPDATE_DATE { get; set; }
        public decimal? LAST_UPDATED_BY { get; set; }
        public string ENABLED_FLAG { get; set; }
        public decimal? ID_KHOA_CD { get; set; }
        public decimal? ID_BAC_SY_CD { get; set; }
        public string TEN_BAC_SY_CD { get; set; }
        /// <summary>
        /// NGAY_GIO, NGAY_THUC_HIEN and NGAY_TRA_KQ are strings rather than DateTime, so no format
        /// is enforced, whereas LAST_UPDATE_DATE is a DateTime?.
        /// </summary>
        public string NGAY_GIO { get; set; }
        public string TRANG_THAI_CD { get; set; }
        public string DA_LAY_MAU { get; set; }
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
        /// <summary>
        /// There are four fixed slots; a fifth path would need another property.
        /// </summary>
        public string IMAG_PATH1 { get; set; }
        public string IMAG_PATH2 { get; set; }
        public string IMAG_PATH3 { get; set; }
        public string IMAG_PATH4 { get; set; }
        public string MA_NHOM_VP { get; set; }
        public string MA_NHOM_VP_CHA { get; set; }
        public string LOAI { get; set; }

        /// <summary>
        /// Back-reference to the HIDT_BA_HS whose HIDT_BA_CHI_DINH_DV collection can hold this row;
        /// it is null until assigned.
        /// </summary>
        public virtual HIDT_BA_HS HIDT_BA_HS { get; set; }
    }
}
