/*
 * Holds one HIDT_BA_TT_DIEU_TRI row with SO_VAO_VIEN and ID_BENH_NHAN strings, ID_KHOA_DT and
 * ID_BAC_SY_DT values, an ICD10 id, code and name set, several free-text fields and a
 * back-reference to HIDT_BA_HS.
 */
using System;

namespace HIS_v2.BO.Models
{
    public class HIDT_BA_TT_DIEU_TRI
    {
        public decimal ID_DIEU_TRI { get; set; }
        public string SO_VAO_VIEN { get; set; }
        public string ID_BENH_NHAN { get; set; }
        public decimal UNIT_ID { get; set; }
        /// <summary>
        /// ID_KHOA_DT is a non-nullable decimal that reads as 0 when unset, while ID_BAC_SY_DT can
        /// be null.
        /// </summary>
        public decimal ID_KHOA_DT { get; set; }
        public string TEN_KHOA_DT { get; set; }
        public decimal? ID_BAC_SY_DT { get; set; }
        public string TEN_BAC_SY_DT { get; set; }
        public string NGAY_GIO { get; set; }
        public string SO_PHIEU { get; set; }
        /// <summary>
        /// ID_ICD10, MA_ICD10 and TEN_ICD10 are stored separately and are not checked against one
        /// another here.
        /// </summary>
        public decimal? ID_ICD10 { get; set; }
        public string MA_ICD10 { get; set; }
        public string TEN_ICD10 { get; set; }
        public string DIEN_BIEN_BENH { get; set; }
        public string HUONG_DIEU_TRI { get; set; }
        public string Y_LENH_CHAM_SOC { get; set; }
        public string Y_LENH_DINH_DUONG { get; set; }
        public string Y_LENH_THEO_DOI { get; set; }
        public DateTime? LAST_MODIFIED { get; set; }
        public string USER_MODIFIED { get; set; }
        public string ENABLED_FLAG { get; set; }

        public virtual HIDT_BA_HS HIDT_BA_HS { get; set; }
    }
}
