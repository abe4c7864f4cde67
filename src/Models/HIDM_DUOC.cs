/*
 * A plain data holder with two child collections and four single references. The constructor fills
 * both collections with empty HashSets so rows can be added at once, while the four references
 * start null. Its scalar properties match HIDM_DUOC_EX one for one, and Formula is its only extra
 * member that is not a navigation property.
 */
using System;
using System.Collections.Generic;

namespace HIS_v2.BO.Models
{
    public class HIDM_DUOC
    {
        public HIDM_DUOC()
        {
            // Each HIDM_DON_THUOC_MAU_CT and HIDM_DUOC_TU_TRUC also points back here through its
            // own HIDM_DUOC property. Adding to these sets does not set that back reference.
            this.HIDM_DON_THUOC_MAU_CT = new HashSet<HIDM_DON_THUOC_MAU_CT>();
            this.HIDM_DUOC_TU_TRUC = new HashSet<HIDM_DUOC_TU_TRUC>();
        }
    
        public decimal ID_HANG_HOA { get; set; }
        public string MA_HANG { get; set; }
        public string TEN_HANG { get; set; }
        public string LANG_CODE { get; set; }
        public string DOMAIN_CODE { get; set; }
        public Nullable<decimal> UNIT_ID { get; set; }
        public Nullable<decimal> ID_HOAT_CHAT { get; set; }
        public string QUY_CACH { get; set; }
        public string HAM_LUONG { get; set; }
        public Nullable<decimal> ID_NHOM { get; set; }
        public string MA_NHOM_BYT { get; set; }
        public Nullable<decimal> ID_LOAI { get; set; }
        public Nullable<decimal> ID_LOAI_DUOC { get; set; }
        public string BAR_CODE { get; set; }
        public Nullable<decimal> ID_DUONG_DUNG { get; set; }
        public Nullable<decimal> LUONG_DUNG_SANG { get; set; }
        public Nullable<decimal> LUONG_DUNG_CHIEU { get; set; }
        public Nullable<decimal> LUONG_DUNG_TOI { get; set; }
        public string CACH_DUNG { get; set; }
        public string GHI_CHU { get; set; }
        public Nullable<decimal> ID_DV_TINH { get; set; }
        public Nullable<decimal> ID_DV_DUNG { get; set; }
        /// <summary>
        /// TRONG_DM_BHYT is a string and TY_LE_BHYT is a nullable decimal. HIDM_DUOC_EXPORT holds
        /// both as strings, so building an export needs a formatting choice for the rate.
        /// </summary>
        public string TRONG_DM_BHYT { get; set; }
        public Nullable<decimal> TY_LE_BHYT { get; set; }
        public string SO_DANG_KY { get; set; }
        public string THIET_YEU { get; set; }
        public Nullable<decimal> ID_NUOC_SX { get; set; }
        public Nullable<decimal> ID_HANG_SX { get; set; }
        public Nullable<decimal> ID_NHA_CC { get; set; }
        public string MA_ANH_XA { get; set; }
        public string ENABLED_FLAG { get; set; }
        public Nullable<decimal> UPDATED_BY { get; set; }
        public Nullable<System.DateTime> UPDATE_DATE { get; set; }
        public Nullable<decimal> DON_GIA { get; set; }
        public Nullable<decimal> GIA_BV { get; set; }
        /// <summary>
        /// NGAY_AP_DUNG is a string while UPDATE_DATE is a DateTime, so only the latter can be
        /// compared as a date without parsing.
        /// </summary>
        public string NGAY_AP_DUNG { get; set; }
        public Nullable<decimal> CANH_BAO_HH { get; set; }
        public string TEN_TAT { get; set; }
        public string MA_LOAI { get; set; }
        public string THONG_TIN_THAU { get; set; }
        public Nullable<decimal> TRAN_THANH_TOAN { get; set; }
        /// <summary>
        /// IS_STENT and IS_BY are nullable decimals rather than bools, so values other than 0 and 1
        /// can be stored.
        /// </summary>
        public Nullable<decimal> IS_STENT { get; set; }
        public Nullable<decimal> IS_BY { get; set; }
        public string MA_KHOA { get; set; }
    
        public virtual ICollection<HIDM_DON_THUOC_MAU_CT> HIDM_DON_THUOC_MAU_CT { get; set; }
        public virtual ICollection<HIDM_DUOC_TU_TRUC> HIDM_DUOC_TU_TRUC { get; set; }
        /// <summary>
        /// Nothing here ties the four single references to ID_DV_TINH, ID_HANG_SX, ID_HOAT_CHAT or
        /// ID_NHA_CC.
        /// </summary>
        public virtual HIDM_DVT HIDM_DVT { get; set; }
        public virtual HIDM_HANG_SX HIDM_HANG_SX { get; set; }
        public virtual HIDM_HOAT_CHAT HIDM_HOAT_CHAT { get; set; }
        public virtual HIDM_NHA_CC HIDM_NHA_CC { get; set; }
        /// <summary>
        /// Plain text with no evaluation in this class, and it has no counterpart in HIDM_DUOC_EX.
        /// </summary>
        public string Formula { get; set; }
    }
}
