/*
 * Holds one detail line as plain settable properties, linked to its HIKB_KHAM_KE_DON by a virtual
 * reference and by the shared decimal ID_CHI_DINH. It repeats several header values, such as
 * SO_PHIEU_CD, LOAI_PHIEU, UNIT_ID and MA_VACH, so a change on the header does not show here
 * unless the caller copies it.
 */
using System;

namespace HIS_v2.BO.Models
{
    public class HIKB_KHAM_KE_DON_CT
    {
        /// <summary>
        /// ID_CHI_DINH and STT_CD are the only non-nullable numbers; a line that was never assigned
        /// reads 0 for both.
        /// </summary>
        public decimal ID_CHI_DINH { get; set; }
        public Nullable<decimal> ID_KHO_CD { get; set; }
        public Nullable<decimal> ID_THUOC { get; set; }
        public string MA_THUOC { get; set; }
        public string TEN_THUOC { get; set; }
        public string TRONG_DMBH { get; set; }
        public Nullable<decimal> TY_LE_BH_TRA { get; set; }
        public Nullable<decimal> ID_DV_TINH { get; set; }
        public string DON_VI_TINH { get; set; }
        public Nullable<decimal> SO_LUONG { get; set; }
        public string DUONG_DUNG { get; set; }
        public string DON_VI_DUNG { get; set; }
        public Nullable<decimal> LUONG_DUNG_SANG { get; set; }
        public Nullable<decimal> LUONG_DUNG_CHIEU { get; set; }
        public Nullable<decimal> LUONG_DUNG_TOI { get; set; }
        public string CACH_DUNG { get; set; }
        public string GHI_CHU { get; set; }
        public Nullable<decimal> DON_GIA_BH { get; set; }
        public Nullable<decimal> DON_GIA_BV { get; set; }
        public Nullable<decimal> DON_GIA_KHAC { get; set; }
        /// <summary>
        /// No member derives this from SO_LUONG and the prices; with lifted arithmetic, one null
        /// operand makes any computed total null.
        /// </summary>
        public Nullable<decimal> THANH_TIEN { get; set; }
        public Nullable<decimal> BHXH_CC_CHI_TRA { get; set; }
        public Nullable<decimal> BHXH_TRA { get; set; }
        public Nullable<decimal> NGUON_KHAC_TRA { get; set; }
        public Nullable<System.DateTime> LAST_UPDATE_DATE { get; set; }
        public Nullable<decimal> LAST_UPDATED_BY { get; set; }
        public string TRANG_THAI_CD { get; set; }
        public Nullable<decimal> ID_DUONG_DUNG { get; set; }
        public Nullable<decimal> ID_DV_DUNG { get; set; }
        public decimal STT_CD { get; set; }
        public string CHK_SUM_STR { get; set; }
        public string MA_VACH { get; set; }
        public string DA_IN_PHIEU_CD { get; set; }
        public string DA_THANH_TOAN { get; set; }
        public string SO_PHIEU_CD { get; set; }
        public string LOAI_PHIEU { get; set; }
        public Nullable<decimal> UNIT_ID { get; set; }
        /// <summary>
        /// Present on the line but not on the header.
        /// </summary>
        public Nullable<decimal> MUC_HUONG { get; set; }
    
        public virtual HIKB_KHAM_KE_DON HIKB_KHAM_KE_DON { get; set; }
    }
}
