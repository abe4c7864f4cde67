/*
 * Holds one HIDT_BA_GIUONG row with identifiers, the same nullable amount block as
 * HIDT_BA_CHI_DINH_DV, change-tracking fields and a back-reference to HIDT_BA_HS; it has no logic.
 */
using System;

namespace HIS_v2.BO.Models
{
    public class HIDT_BA_GIUONG
    {
        public decimal ID_BD_GIUONG { get; set; }
        public decimal? ID_GIUONG_DT { get; set; }
        public string MA_DICH_VU { get; set; }
        public string TEN_DICH_VU { get; set; }
        public decimal? ID_LOAI_GIUONG { get; set; }
        public string TRANG_THAI { get; set; }
        /// <summary>
        /// UNIT_ID and ID_KHOA_DT are non-nullable, so an unset value reads as 0 rather than null,
        /// unlike the nullable ID_BAC_SY and ID_DIEU_DUONG.
        /// </summary>
        public decimal UNIT_ID { get; set; }
        public string ID_BENH_NHAN { get; set; }
        public decimal ID_KHOA_DT { get; set; }
        public decimal? ID_BAC_SY { get; set; }
        public string TEN_BAC_SY { get; set; }
        public decimal? ID_DIEU_DUONG { get; set; }
        public string TEN_DIEU_DUONG { get; set; }
        public string NGAY_NHAN { get; set; }
        public string NGAY_TRA { get; set; }
        public string TRONG_DMBH { get; set; }
        public decimal? TY_LE_BH_TRA { get; set; }
        public decimal? ID_DV_TINH { get; set; }
        public decimal? DON_GIA_BH { get; set; }
        public decimal? DON_GIA_BV { get; set; }
        public decimal? DON_GIA_KHAC { get; set; }
        public decimal? SO_LUONG { get; set; }
        public decimal? THANH_TIEN { get; set; }
        public decimal? BHXH_CC_CHI_TRA { get; set; }
        public decimal? BHXH_TRA { get; set; }
        public decimal? NGUON_KHAC_TRA { get; set; }
        /// <summary>
        /// Stored as given; this class neither computes nor checks CHK_SUM_STR.
        /// </summary>
        public string CHK_SUM_STR { get; set; }
        public DateTime? DATE_CREATED { get; set; }
        /// <summary>
        /// CREATED_BY is a nullable decimal while USER_MODIFIED is a string, so the two do not
        /// share a type and cannot be compared directly.
        /// </summary>
        public decimal? CREATED_BY { get; set; }
        public DateTime? LAST_MODIFIED { get; set; }
        public string USER_MODIFIED { get; set; }
        public string IP_CLIENT { get; set; }
        public string SO_VAO_VIEN { get; set; }

        public virtual HIDT_BA_HS HIDT_BA_HS { get; set; }
    }
}
