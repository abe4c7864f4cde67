/*
 * Holds one record as plain settable properties, mostly nullable decimals and strings, with
 * NGAY_Y_LENH as the one DateTime? field. No setter validates or converts its value, so date
 * fields such as NGAY_CHI_DINH stay raw strings. The only derived member is TRONG_DM_BHYT, a
 * read-only label recomputed from DM_BHYT on every read, so it always reflects the current
 * DM_BHYT.
 */
using System;

namespace HIS_v2.BO.Models.HIKH
{
    public class DUOC_KHO
    {
        public decimal? ID_CHI_DINH { get; set; }
        public string ID_LUOT_KHAM { get; set; }
        public decimal? ID_KHO_CD { get; set; }
        public decimal? ID_HANG_HOA { get; set; }
        public string MA_HANG { get; set; }
        public string TEN_HANG { get; set; }
        public string DM_BHYT { get; set; }
        /// <summary>
        /// TRONG_BHYT is an ordinary stored string; it is not linked to DM_BHYT or to
        /// TRONG_DM_BHYT, and setting one leaves the others unchanged.
        /// </summary>
        public string TRONG_BHYT { get; set; }
        public string TRONG_DM_BHYT
        {
            get
            {
                // The comparison is exact and case-sensitive: only "Y" gives the first label, so
                // "y", "N", an empty string or null all give "Ngoài danh mục BHYT".
                if (DM_BHYT == "Y") return "Trong danh mục BHYT";
                else return "Ngoài danh mục BHYT";
            }
        }
        public string CACH_DUNG { get; set; }
        public string GHI_CHU { get; set; }
        public decimal? SO_LUONG { get; set; }
        public decimal? LUONG_DUNG_SANG { get; set; }
        public decimal? LUONG_DUNG_CHIEU { get; set; }
        public decimal? LUONG_DUNG_TOI { get; set; }
        public decimal? UNIT_ID { get; set; }
        public decimal? DON_GIA { get; set; }
        public decimal? GIA_BV { get; set; }
        public decimal? DON_GIA_BH { get; set; }
        public decimal? DON_GIA_KHAC { get; set; }
        public string NGAY_AP_DUNG { get; set; }
        public string NGAY_CHI_DINH { get; set; }
        public string TRANG_THAI_CD { get; set; }
        public string SO_PHIEU_CD { get; set; }
        public decimal? LOAI_DON { get; set; }
        public string LOAI_PHIEU { get; set; }
        public decimal? ID_HOAT_CHAT { get; set; }
        public string MA_HC { get; set; }
        public string TEN_HC { get; set; }
        public decimal? ID_DVT { get; set; }
        public string MA_DVT { get; set; }
        public string MO_TA { get; set; }
        public decimal? SO_LUONG_NHAP { get; set; }
        public decimal? STT_CD { get; set; }
        public string TEN_BAC_SY_CD { get; set; }
        public string MA_BAC_SY { get; set; }
        public decimal? ID_BAC_SY_CD { get; set; }
        public string MA_ICD { get; set; }
        public string TEN_ICD { get; set; }
        public decimal? BHXH_CC_CHI_TRA { get; set; }
        public decimal? NGUON_KHAC_TRA { get; set; }
        public decimal? BHXH_TRA { get; set; }
        public decimal? TY_LE_BH { get; set; }
        public decimal? MUC_HUONG { get; set; }
        /// <summary>
        /// THANH_TIEN is stored as given; the class does not derive it from SO_LUONG or any price
        /// field such as DON_GIA, so changing those leaves it as it was.
        /// </summary>
        public decimal? THANH_TIEN { get; set; }
        public decimal? T_BNCCT { get; set; }
        public decimal? T_BNTT { get; set; }
        public string MA_NHOM_BYT { get; set; }
        public DateTime? NGAY_Y_LENH { get; set; }
        public decimal? DON_GIA_BN { get; set; }
        public string MA_GOI { get; set; }
        public string MA_KHOA { get; set; }
        public string MA_DICH_VU_GOI { get; set; }
    }
}
