/*
 * Holds a header record, derived from ActionTitle, that groups three child sets:
 * HIDT_BA_Y_LENH_THUOC, HIKH_DU_TRU_DT_CT detail lines and HIKH_PHIEU_LINH_DT records. The last
 * two child types carry ID_DU_TRU and a HIKH_DU_TRU_DT back reference, so one header fans out both
 * to its detail lines and to the HIKH_PHIEU_LINH_DT headers built on it.
 */
using System;
using System.Collections.Generic;
namespace HIS_v2.BO.Models
{
    public class HIKH_DU_TRU_DT : ActionTitle
    {
        /// <summary>
        /// All three collections start as empty HashSets so a new header can take children at once,
        /// though the setters still allow a later null.
        /// </summary>
        public HIKH_DU_TRU_DT()
        {
            this.HIDT_BA_Y_LENH_THUOC = new HashSet<HIDT_BA_Y_LENH_THUOC>();
            this.HIKH_DU_TRU_DT_CT = new HashSet<HIKH_DU_TRU_DT_CT>();
            this.HIKH_PHIEU_LINH_DT = new HashSet<HIKH_PHIEU_LINH_DT>();
        }
    
        public decimal ID_DU_TRU { get; set; }
        public decimal UNIT_ID { get; set; }
        public decimal ID_KY { get; set; }
        public decimal ID_KHOA_CD { get; set; }
        public Nullable<decimal> LOAI_PHIEU { get; set; }
        /// <summary>
        /// TY_LE is a plain decimal here and reads 0 on a new object, while the detail lines' TY_LE
        /// is decimal? and reads null.
        /// </summary>
        public decimal TY_LE { get; set; }
        public string SO_PHIEU { get; set; }
        public Nullable<decimal> NHOM { get; set; }
        public string NGAY_LAP { get; set; }
        public string TRANG_THAI { get; set; }
        public Nullable<decimal> CREATED_BY { get; set; }
        public Nullable<System.DateTime> CREATION_DATE { get; set; }
        public Nullable<decimal> UPDATED_BY { get; set; }
        public Nullable<System.DateTime> UPDATE_DATE { get; set; }
        public Nullable<decimal> AUTH_BY { get; set; }
        /// <summary>
        /// NGAY_LAP is text but AUTH_DATE is DateTime?, so date checks across the two need
        /// different handling.
        /// </summary>
        public Nullable<System.DateTime> AUTH_DATE { get; set; }
        public Nullable<decimal> ID_PHIEU_IN { get; set; }
        public string VALUE_KY { get; set; }
        public Nullable<decimal> STT { get; set; }
    
        public virtual ICollection<HIDT_BA_Y_LENH_THUOC> HIDT_BA_Y_LENH_THUOC { get; set; }
        public virtual ICollection<HIKH_DU_TRU_DT_CT> HIKH_DU_TRU_DT_CT { get; set; }
        public virtual ICollection<HIKH_PHIEU_LINH_DT> HIKH_PHIEU_LINH_DT { get; set; }
    }
}
