/*
 * Holds a header record for one ID_PHIEU_LINH slip built under a HIKH_DU_TRU_DT, linked by
 * ID_DU_TRU and the back reference. It has unit, ID_KY, ID_KHOA_LAP, type, number, group, text
 * date, people, account, status and audit fields. It owns its HIKH_PHIEU_LINH_DT_CT lines, which
 * point back by ID_PHIEU_LINH.
 */
using System;
using System.Collections.Generic;
namespace HIS_v2.BO.Models
{
    public class HIKH_PHIEU_LINH_DT
    {
        public HIKH_PHIEU_LINH_DT()
        {
            // The line set starts empty, while the HIKH_DU_TRU_DT reference stays null until
            // assigned.
            this.HIKH_PHIEU_LINH_DT_CT = new HashSet<HIKH_PHIEU_LINH_DT_CT>();
        }
    
        public decimal ID_PHIEU_LINH { get; set; }
        public decimal ID_DU_TRU { get; set; }
        public decimal UNIT_ID { get; set; }
        public decimal ID_KY { get; set; }
        public decimal ID_KHOA_LAP { get; set; }
        public string LOAI_PHIEU { get; set; }
        public string SO_PHIEU { get; set; }
        /// <summary>
        /// NHOM is text here but decimal? on HIKH_DU_TRU_DT, so copying it from the parent needs a
        /// conversion, such as 2 becoming "2".
        /// </summary>
        public string NHOM { get; set; }
        public string NGAY_LAP { get; set; }
        public Nullable<decimal> ID_NGUOI_GIAO { get; set; }
        public string NGUOI_GIAO { get; set; }
        public Nullable<decimal> ID_NGUOI_NHAN { get; set; }
        public string NGUOI_NHAN { get; set; }
        public string TK_NO { get; set; }
        public string TK_CO { get; set; }
        public string LY_DO { get; set; }
        public string TRANG_THAI { get; set; }
        public Nullable<decimal> CREATED_BY { get; set; }
        public Nullable<System.DateTime> CREATION_DATE { get; set; }
        public Nullable<decimal> UPDATED_BY { get; set; }
        public Nullable<System.DateTime> UPDATE_DATE { get; set; }
        public Nullable<decimal> AUTH_BY { get; set; }
        public Nullable<System.DateTime> AUTH_DATE { get; set; }
        public Nullable<decimal> ID_KHO { get; set; }
        /// <summary>
        /// ID_PHIEU_IN also exists on HIKH_DU_TRU_DT, and nothing here copies one value into the
        /// other.
        /// </summary>
        public Nullable<decimal> ID_PHIEU_IN { get; set; }
    
        public virtual HIKH_DU_TRU_DT HIKH_DU_TRU_DT { get; set; }
        public virtual ICollection<HIKH_PHIEU_LINH_DT_CT> HIKH_PHIEU_LINH_DT_CT { get; set; }
    }
}
