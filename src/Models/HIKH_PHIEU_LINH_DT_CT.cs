/*
 * Holds one line under a HIKH_PHIEU_LINH_DT header, joined by ID_PHIEU_LINH and the virtual back
 * reference. It shares many field names with HIKH_DU_TRU_DT_CT, including ID_HANG for the item,
 * and adds lot, expiry text, source, a per-line store, an extra price and an amount.
 */
using System;
namespace HIS_v2.BO.Models
{
    public class HIKH_PHIEU_LINH_DT_CT
    {
        public decimal ID_DB_KHO_CT { get; set; }
        public decimal ID_PHIEU_LINH { get; set; }
        public decimal ID_KHO { get; set; }
        public Nullable<decimal> ID_NGUON { get; set; }
        public decimal ID_HANG { get; set; }
        public string MA_HANG { get; set; }
        public string TEN_HANG { get; set; }
        public string HOAT_CHAT { get; set; }
        public string SO_LO { get; set; }
        public string HAN_DUNG { get; set; }
        /// <summary>
        /// SO_LUONG is int? here but decimal? on HIKH_DU_TRU_DT_CT, so copying a value such as 2.5
        /// across needs an explicit cast, which drops it to 2.
        /// </summary>
        public Nullable<int> SO_LUONG { get; set; }
        public string TRONG_DMBH { get; set; }
        public Nullable<decimal> TY_LE_BH_TRA { get; set; }
        public Nullable<decimal> ID_DV_TINH { get; set; }
        public string DON_VI_TINH { get; set; }
        public Nullable<decimal> DON_GIA_BH { get; set; }
        public Nullable<decimal> DON_GIA_BV { get; set; }
        public Nullable<decimal> DON_GIA_KHAC { get; set; }
        public Nullable<decimal> THANH_TIEN { get; set; }
        public Nullable<System.DateTime> LAST_UPDATE_DATE { get; set; }
        public Nullable<decimal> LAST_UPDATED_BY { get; set; }
        public string TRANG_THAI { get; set; }
        /// <summary>
        /// CHK_SUM_STR is text here, unlike the decimal? field of the same name on
        /// HIKH_DU_TRU_DT_CT.
        /// </summary>
        public string CHK_SUM_STR { get; set; }
    
        public virtual HIKH_PHIEU_LINH_DT HIKH_PHIEU_LINH_DT { get; set; }
    }
}
