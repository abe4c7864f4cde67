/*
 * Holds one detail line as settable properties with no logic, tied to its parent
 * HIDT_BA_Y_LENH_THUOC in two ways: by the shared decimal ID_CHI_DINH and by the virtual reference
 * at the end. Neither link updates the other, so a caller that sets the reference must also keep
 * ID_CHI_DINH equal to the parent's value.
 */
using System;

namespace HIS_v2.BO.Models
{
    public class HIDT_BA_Y_LENH_THUOC_CT
    {
        /// <summary>
        /// Has the same type as the parent's ID_CHI_DINH; this and STT_CD are the only non-nullable
        /// numbers here, and both read 0 until set.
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
        /// Stored as given: no member derives THANH_TIEN or the amounts after it from SO_LUONG and
        /// the unit prices.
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
        public Nullable<decimal> SO_NGAY_DUNG { get; set; }
        public Nullable<decimal> SO_LUONG_DA_CAP { get; set; }
        public Nullable<decimal> SO_LUONG_DUYET { get; set; }
        public string LOAI_DUOC { get; set; }
    
        /// <summary>
        /// Defaults to null on a new instance.
        /// </summary>
        public virtual HIDT_BA_Y_LENH_THUOC HIDT_BA_Y_LENH_THUOC { get; set; }
    }
}
