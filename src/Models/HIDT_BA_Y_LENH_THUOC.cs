/*
 * Holds one record as plain settable properties with no logic. It is keyed by a non-nullable
 * decimal ID_CHI_DINH and linked by virtual references to one HIDT_BA_HS and one HIKH_DU_TRU_DT
 * object. HIDT_BA_Y_LENH_THUOC_CT points back to this class, but this side has no collection
 * listing those detail lines.
 */
using System;

namespace HIS_v2.BO.Models
{
    public class HIDT_BA_Y_LENH_THUOC
    {
        /// <summary>
        /// Non-nullable, so an instance that was never assigned reads 0 here.
        /// </summary>
        public decimal ID_CHI_DINH { get; set; }
        public string SO_VAO_VIEN { get; set; }
        public string ID_BENH_NHAN { get; set; }
        public decimal UNIT_ID { get; set; }
        public Nullable<decimal> ID_KHO_CD { get; set; }
        public string SO_PHIEU_CD { get; set; }
        public string LOAI_PHIEU { get; set; }
        public Nullable<System.DateTime> LAST_UPDATE_DATE { get; set; }
        public Nullable<decimal> LAST_UPDATED_BY { get; set; }
        public Nullable<decimal> ID_KHOA_CD { get; set; }
        public Nullable<decimal> ID_BAC_SY_CD { get; set; }
        public string TEN_BAC_SY_CD { get; set; }
        /// <summary>
        /// NGAY_GIO and NGAY_THUC_HIEN are plain strings, so the type checks no date format, and
        /// ordering them compares characters, not dates.
        /// </summary>
        public string NGAY_GIO { get; set; }
        public string TRANG_THAI_CD { get; set; }
        public string CHK_SUM_STR { get; set; }
        public Nullable<decimal> LOAI_DON { get; set; }
        public string NGAY_THUC_HIEN { get; set; }
        public Nullable<decimal> ID_NGUOI_TH { get; set; }
        public string TEN_NGUOI_TH { get; set; }
        public string DA_IN_PHIEU_CD { get; set; }
        public string DA_THANH_TOAN { get; set; }
        public Nullable<decimal> ID_DU_TRU { get; set; }
        public string DA_LAP_DU_TRU { get; set; }
        public string DA_CAP { get; set; }
        public Nullable<decimal> ID_DIEU_DUONG { get; set; }
        public string TEN_DIEU_DUONG { get; set; }
    
        /// <summary>
        /// Both references default to null on a new instance, and nothing in the class fills them.
        /// </summary>
        public virtual HIDT_BA_HS HIDT_BA_HS { get; set; }
        public virtual HIKH_DU_TRU_DT HIKH_DU_TRU_DT { get; set; }
    }
}
