/*
 * A plain data holder for one line that points back to its HIDM_DON_THUOC_MAU and to an HIDM_DUOC.
 * ID_DON_THUOC and ID_THUOC are non-nullable decimals carried next to those references. Nothing
 * here keeps each id equal to its object's key.
 */
using System;

namespace HIS_v2.BO.Models
{
    public class HIDM_DON_THUOC_MAU_CT
    {
        public decimal ID_DON_THUOC { get; set; }
        public decimal ID_THUOC { get; set; }
        public string MA_THUOC { get; set; }
        public string TEN_THUOC { get; set; }
        public Nullable<decimal> ID_DV_TINH { get; set; }
        public string DON_VI_TINH { get; set; }
        public Nullable<decimal> SO_LUONG { get; set; }
        public string DUONG_DUNG { get; set; }
        public string DON_VI_DUNG { get; set; }
        /// <summary>
        /// The three LUONG_DUNG values are independent nullable decimals, where null is distinct
        /// from 0, and no total is derived from them.
        /// </summary>
        public Nullable<decimal> LUONG_DUNG_SANG { get; set; }
        public Nullable<decimal> LUONG_DUNG_CHIEU { get; set; }
        public Nullable<decimal> LUONG_DUNG_TOI { get; set; }
        public string CACH_DUNG { get; set; }
        public string GHI_CHU { get; set; }
        public string ENABLED_FLAG { get; set; }
        public Nullable<System.DateTime> LAST_UPDATE_DATE { get; set; }
        public Nullable<decimal> LAST_UPDATED_BY { get; set; }
    
        /// <summary>
        /// Adding this row to the parent's collection does not set this back reference, and setting
        /// it does not add the row there.
        /// </summary>
        public virtual HIDM_DON_THUOC_MAU HIDM_DON_THUOC_MAU { get; set; }
        public virtual HIDM_DUOC HIDM_DUOC { get; set; }
    }
}
