/*
 * Holds a header record, not derived from ActionTitle, for one ID_BD_KHO slip from an ID_KHO_XUAT
 * store. It has optional ID_CHI_DINH and ID_KHOA_PHONG_CD links, text identifiers, people, account
 * fields, status and audit fields. It owns its HIKH_PHIEU_LINH_CT lines, which carry the same
 * ID_BD_KHO and a back reference.
 */
using System;
using System.Collections.Generic;
namespace HIS_v2.BO.Models
{
    public class HIKH_PHIEU_LINH
    {
        public HIKH_PHIEU_LINH()
        {
            // The line set starts empty, so lines can be added to a new slip without a null check.
            this.HIKH_PHIEU_LINH_CT = new HashSet<HIKH_PHIEU_LINH_CT>();
        }
    
        public decimal ID_BD_KHO { get; set; }
        public decimal UNIT_ID { get; set; }
        public decimal ID_KY { get; set; }
        public decimal ID_KHO_XUAT { get; set; }
        public Nullable<decimal> ID_CHI_DINH { get; set; }
        public Nullable<decimal> ID_KHOA_PHONG_CD { get; set; }
        /// <summary>
        /// ID_LUOT_KHAM and SO_HO_SO are strings, matching the same-named fields on
        /// HIKH_DUOC_DA_KE, so values can be compared between them without conversion.
        /// </summary>
        public string ID_LUOT_KHAM { get; set; }
        public string SO_HO_SO { get; set; }
        public string LOAI_PHIEU { get; set; }
        public string SO_PHIEU { get; set; }
        public string NGAY_LAM_VIEC { get; set; }
        public Nullable<decimal> ID_NGUOI_GIAO { get; set; }
        public string NGUOI_GIAO { get; set; }
        public Nullable<decimal> ID_NGUOI_NHAN { get; set; }
        public string NGUOI_NHAN { get; set; }
        public string TK_NO { get; set; }
        public string TK_CO { get; set; }
        public string LY_DO { get; set; }
        public string TRANG_THAI { get; set; }
        public Nullable<decimal> UPDATED_BY { get; set; }
        public Nullable<System.DateTime> UPDATE_DATE { get; set; }
        public Nullable<decimal> CREATED_BY { get; set; }
        public Nullable<System.DateTime> CREATION_DATE { get; set; }
        public Nullable<decimal> AUTH_BY { get; set; }
        public Nullable<System.DateTime> AUTH_DATE { get; set; }
    
        public virtual ICollection<HIKH_PHIEU_LINH_CT> HIKH_PHIEU_LINH_CT { get; set; }
    }
}
