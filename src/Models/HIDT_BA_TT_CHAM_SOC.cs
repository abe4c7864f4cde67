/*
 * Holds one HIDT_BA_TT_CHAM_SOC row: identifiers such as SO_VAO_VIEN and ID_BENH_NHAN, a
 * back-reference to HIDT_BA_HS, a set of nullable measurement fields and free-text fields, with no
 * logic.
 */
using System;

namespace HIS_v2.BO.Models
{
    public class HIDT_BA_TT_CHAM_SOC
    {
        public decimal ID_CHAM_SOC { get; set; }
        public string SO_VAO_VIEN { get; set; }
        public string ID_BENH_NHAN { get; set; }
        public decimal UNIT_ID { get; set; }
        public decimal ID_KHOA_DT { get; set; }
        public string TEN_KHOA_DT { get; set; }
        /// <summary>
        /// ID_DIEU_DUONG is non-nullable here and reads as 0 when unset, while HIDT_BA_GIUONG keeps
        /// its ID_DIEU_DUONG nullable.
        /// </summary>
        public decimal ID_DIEU_DUONG { get; set; }
        public string TEN_DIEU_DUONG { get; set; }
        public string NGAY_LAP { get; set; }
        public string SO_PHIEU { get; set; }
        /// <summary>
        /// Each measurement field is nullable, so a value that was never entered stays null rather
        /// than 0.
        /// </summary>
        public decimal? NHIP_THO { get; set; }
        public decimal? NHIET_DO { get; set; }
        public decimal? MACH { get; set; }
        public decimal? CHIEU_CAO { get; set; }
        public decimal? CAN_NANG { get; set; }
        public string NHOM_MAU { get; set; }
        /// <summary>
        /// HUYET_AP_MAX and HUYET_AP_MIN are independent, and no check keeps MAX at or above MIN.
        /// </summary>
        public decimal? HUYET_AP_MAX { get; set; }
        public decimal? HUYET_AP_MIN { get; set; }
        public string DIEN_BIEN { get; set; }
        public string CHAM_SOC { get; set; }
        public string CHE_DO_KHAC { get; set; }
        public string GHI_CHU { get; set; }
        public DateTime? LAST_MODIFIED { get; set; }
        public string USER_MODIFIED { get; set; }
        public string ENABLED_FLAG { get; set; }

        public virtual HIDT_BA_HS HIDT_BA_HS { get; set; }
    }
}
