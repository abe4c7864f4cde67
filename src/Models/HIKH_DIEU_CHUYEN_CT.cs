/*
 * Holds one detail line under a HIKH_DIEU_CHUYEN header, with item identity and description
 * fields, lot and expiry as text, an optional source, a quantity and two money fields.
 */
using System;
namespace HIS_v2.BO.Models
{
    public class HIKH_DIEU_CHUYEN_CT
    {
        public decimal ID_DB_KHO_CT { get; set; }
        public decimal ID_BD_KHO { get; set; }
        public string TRANG_THAI { get; set; }
        public Nullable<decimal> ID_NGUON { get; set; }
        public decimal ID_HANG_HOA { get; set; }
        public string MA_HANG { get; set; }
        public string TEN_HANG { get; set; }
        public string HAM_LUONG { get; set; }
        public string HOAT_CHAT { get; set; }
        public string QUY_CACH { get; set; }
        public string DVT { get; set; }
        public string SO_LO { get; set; }
        public string HAN_DUNG { get; set; }
        /// <summary>
        /// SO_LUONG_TT is int? while the money fields are decimal?, so a product of the two is
        /// decimal? and is null whenever either side is null.
        /// </summary>
        public Nullable<int> SO_LUONG_TT { get; set; }
        public Nullable<decimal> DON_GIA_CO_VAT { get; set; }
        public Nullable<decimal> THANH_TIEN_CO_VAT { get; set; }
    
        /// <summary>
        /// Back reference to the header, and ID_BD_KHO holds the same key as a plain value; setting
        /// one does not update the other.
        /// </summary>
        public virtual HIKH_DIEU_CHUYEN HIKH_DIEU_CHUYEN { get; set; }

    }
}
