/*
 * Holds one header record with IDs, slip number, text working date, people fields, status and
 * audit fields, plus the set of HIKH_DIEU_CHUYEN_CT detail rows that belong to it. Each detail row
 * points back twice, through its own ID_BD_KHO value and through its HIKH_DIEU_CHUYEN reference,
 * and nothing in either class keeps the two in step.
 */
using System;
using System.Collections.Generic;
namespace HIS_v2.BO.Models
{
    public class HIKH_DIEU_CHUYEN
    {
        public HIKH_DIEU_CHUYEN()
        {
            // Starting with an empty HashSet lets callers add detail rows to a new header without
            // a null check, and adding the same row instance twice stores it once.
            this.HIKH_DIEU_CHUYEN_CT = new HashSet<HIKH_DIEU_CHUYEN_CT>();
        }
    
        public decimal ID_BD_KHO { get; set; }
        public decimal UNIT_ID { get; set; }
        public decimal ID_KY { get; set; }
        public decimal ID_KHO_DC { get; set; }
        public decimal ID_KHO_NHAN { get; set; }
        public decimal LOAI_DC { get; set; }
        public string SO_PHIEU { get; set; }
        public string NGAY_LAM_VIEC { get; set; }
        public Nullable<decimal> ID_NGUOI_GIAO { get; set; }
        public string NGUOI_GIAO { get; set; }
        public Nullable<decimal> ID_NGUOI_NHAN { get; set; }
        public string NGUOI_NHAN { get; set; }
        public Nullable<decimal> ID_NGUOI_DUYET { get; set; }
        public string NGUOI_DUYET { get; set; }
        public string LY_DO { get; set; }
        public string TRANG_THAI { get; set; }
        public Nullable<decimal> UPDATED_BY { get; set; }
        public Nullable<System.DateTime> UPDATE_DATE { get; set; }
        public Nullable<decimal> CREATED_BY { get; set; }
        public Nullable<System.DateTime> CREATION_DATE { get; set; }
        public string AUTH_DATE { get; set; }
    
        public virtual ICollection<HIKH_DIEU_CHUYEN_CT> HIKH_DIEU_CHUYEN_CT { get; set; }
    }
}
